using System;
using UnityEngine;

public class PhoenixNativeSystem : MonoBehaviour
{
    public static PhoenixNativeSystem Instance;

    void Awake()
    {
        Instance = this;
        // The first start is recorded here, so the compulsory rating counts from it.
        if (DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime) == string.Empty)
        {
            DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime, DateTime.Now.Ticks + string.Empty);
        }
    }

    /// <summary>
    /// False, with the compulsory rating popup opened, once RateCompulsoryTimeSec has passed since
    /// the first start and this version is not rated yet; true otherwise.
    /// </summary>
    public bool NotPlayingUntilRateUs()
    {
        DateTime installed = new DateTime(Convert.ToInt64(DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime)));

        if (DateTime.Now.Subtract(installed).TotalSeconds >= Convert.ToDouble(PlayerManagment.RateCompulsoryTimeSec)
            && DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KRateUsVersion) != Application.version)
        {
            MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.CompulsoryRating);
            return false;
        }
        return true;
    }
}
