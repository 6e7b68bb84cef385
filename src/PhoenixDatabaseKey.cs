/// <summary>
/// Names of the saved-data keys; DatabaseScript stores each under its enum name as text.
/// </summary>
public static class PhoenixDatabaseKey
{
    public enum DatabaseKey
    {
        KHardPopUpVersion,
        KIsAdsShow,
        KIsUnlockAllObject,
        KAppInstalledTime,
        KInterSkipLoadSec,
        KActiveMission,
        KRateUsVersion
    }
}
