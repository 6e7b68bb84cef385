using System;
using UnityEngine;

public class PhoenixNativeSystem : MonoBehaviour
{
    public static PhoenixNativeSystem Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// False, with the compulsory rating popup opened, once RateCompulsoryTimeSec has passed since
    /// the first start and this version is not rated yet; true otherwise.
    /// </summary>
    public bool NotPlayingUntilRateUs()
    {
        string appInstalledTime = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime);
        if (appInstalledTime == string.Empty)
        {
            appInstalledTime = DateTime.Now.Ticks + string.Empty;
            DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime, appInstalledTime);
        }
        DateTime installed = new DateTime(Convert.ToInt64(appInstalledTime));

        if (DateTime.Now.Subtract(installed).TotalSeconds >= Convert.ToDouble(PlayerManagment.RateCompulsoryTimeSec)
            && DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KRateUsVersion) != Application.version)
        {
            MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.CompulsoryRating);
            return false;
        }
        return true;
    }
}
