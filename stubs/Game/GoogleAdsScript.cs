// Stand-in for the ad network SDK's interstitial requests: no ads on this machine; prints what the device would show.
using UnityEngine;

public class GoogleAdsScript : MonoBehaviour
{
    public static GoogleAdsScript Instance;

    public enum DelayPanelType
    {
        Pause
    }

    public DelayPanelType type;

    void Awake()
    {
        Instance = this;
    }

    public void RequestInterstitial()
    {
        Debug.Log("ad: interstitial (" + type + ")");
    }
}
