// Stand-in for the ad network's promoted-app impressions: no promoted app on this machine.
public static class MarketingScript
{
    public static int InterstitialCount, MarketInterCount;

    public static bool checkClickPackageAppIsPresent()
    {
        return false;
    }
}
