// Stand-in for the ad network SDK: no ads on this machine; prints what the device would show.
using UnityEngine;

namespace AlneZo
{
    public class PhoenixAds : MonoBehaviour
    {
        public static PhoenixAds Instance;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// True once adblock is bought (KIsAdsShow is "FALSE").
        /// </summary>
        public bool AdblockDeactived()
        {
            return DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KIsAdsShow).ToUpper() == "FALSE";
        }

        public void InterstitialForNormalUser()
        {
            if (!AdblockDeactived())
            {
                Debug.Log("ad: interstitial");
            }
        }

        public void ShowBanner()
        {
            if (!AdblockDeactived())
            {
                Debug.Log("ad: banner");
            }
        }

        public void WaitForInterstitialAds()
        {
            Debug.Log("ad: interstitial");
        }

        public bool InterstitialAdsMinmumTime()
        {
            return true;
        }

        public bool InterstitialAdsTimeAchieve()
        {
            return true;
        }
    }
}
