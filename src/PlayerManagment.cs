using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;//------- For build

#if UNITY_IPHONE
using NotificationServices = UnityEngine.iOS.NotificationServices;
#endif

public class PlayerManagment : MonoBehaviour 
{

    //For UICanvas Script
    internal static bool IsPhoenixLoad = false;

    #region Game Constants Values

    // Characters Index No.
    internal static int charIndex = 0;

    internal static bool isOneTimeButtonPressed = false;

    #endregion

    #region LeaderBoard Constants

    public enum LeaderBoardNames
    {
        HighScore
    }
    #endregion
    #region Game Info Constants

    // For System
    internal static string GameName = "Color Armor";
    internal static string BundleId = "com.alnezo.armor";

    internal static string IosAppId = string.Empty;

    //----- -----

    // For Our Store
    internal static string OurAPIGetLink = "https://api.example:3000/admin/pkeyword/unity_colorarmor";

    internal static bool IsOurStoreLoad = false;
    internal static string APIOurStoreLink = string.Empty;
    internal static int OurStoreItemLenght = 0;
    internal static List<MoreGameDetails> moreList = new List<MoreGameDetails>();

    internal static bool IsAPILoad = false;
    //----- -----

    // For LocalNotification Constants
    internal static string LocalNotiLeaveMsg = string.Empty;
    //----- -----

    // For AdminPanel Notification Constants

    internal static bool IsAdsShow = true;
    internal static bool IsBannerShow = true;
    internal static bool IsAdminAdsShow = true;

    internal static string AdblockTimeInSec = "0";
    internal static string MinimumInterstitialShowInSec = "0";
    internal static string MinimumInterstitialShowInGamePlay = "5";
    internal static string InterstitialInterval = "30";

    internal static string GameStartTime = string.Empty;
    internal static string GameInterstitialTime = string.Empty;
    internal static string RemoveAdsPopupShowInSec = "900";
    internal static string RemoveAdsPopupShowGamePlay = "5";
    internal static int GamePlayLastInterstitialLoad = 0;
    internal static bool IsPlayingScreenBannerShow = false;
    //---------
    internal static int GamePlayCounter = 0;
    internal static int InterstitialCounter = 0;

    internal static string InterCloseSkipPopUp = "0";

    internal static bool isGameOpenFirstTime = false;

    internal static string InterstitialSkipAfterLoad = "0";

    internal static string PageInterstitialDelay = "4"; // For Game Play Counter for Interstitial

    internal static string BannerAdsSec = "0";

    internal static string AdsAndroidBannerId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
    internal static string AdsAndroidInterstitialId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
    internal static string AdsAndroidVideoId = "ca-app-pub-3940256099942544/1033173712";

    internal static string p_AdsAndroidTestBannerId = "ca-app-pub-3940256099942544/6300978111";
    internal static string p_AdsAndroidTestInterstitialId = "ca-app-pub-3940256099942544/1033173712";
    internal static string p_AdsAndroidTestVideoId = "ca-app-pub-3940256099942544/1033173712"; // Working Id

    internal static string AdsiOSBannerId = "YOUR_IOS_BANNER_AD_UNIT_ID";
    internal static string AdsiOSInterstitialId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
    internal static string AdsiOSVideoId = "ca-app-pub-3940256099942544/4411468910";

    internal static string p_AdsiOSTestBannerId = "ca-app-pub-3940256099942544/2934735716";
    internal static string p_AdsiOSTestInterstitialId = "ca-app-pub-3940256099942544/4411468910";
    internal static string p_AdsiOSTestVideoId = "ca-app-pub-3940256099942544/4411468910"; // Working Id

    internal static string PhoenixAdblockColor = "#68A8E7FF";

    internal static string InterSkipLoadSec = "604800";
    //----- -----

    // For Share Game Constants
    internal static string shareMsgAndroid = string.Empty;
    internal static string shareMsgiOS = string.Empty;


    internal static string FacebookPageLink = "https://www.facebook.com/examplestudio/";
    internal static string FbAppAndroidId = "fb://page/000000000000000";
    internal static string FbAppiOSId = "fb://profile/000000000000000";
    //----- -----

    // For Rate Game Constants


    internal static string PlayStoreHomepage = "https://play.google.com/store/apps/developer?id=Example+Studio&hl=en";
    internal static string AppStoreHomepage = "itms-apps://itunes.apple.com/artist/id0000000000";

    internal static string RemoveAdsPrice = string.Empty;

    internal static string RateCompulsoryTimeSec = "900";

    //---------
    //----- -----

    // For PlayerLogin
    internal static string LeaderboardName = "Easy";

    internal static bool IsGPGSDebug = true;
    internal static int AndroidMaxLoginRequests = 5;
    //----- -----

    // For Force Update
    internal static string HardiOS = "0";
    internal static string HardAndroid = "0";
    internal static string VersioniOS = "1.0";
    internal static string VersionAndroid = "1.0";
    internal static string HardiOSMsg = "We've made changes to the game that will improve your experience!";
    internal static string HardAnroidMsg = "We've made changes to the game that will improve your experience!";
    //-----------

    #region PopUpButtonScript

    internal static PopUpButtonSript.BtnCondition BtnCondition = PopUpButtonSript.BtnCondition.None;
    internal static PopUpButtonSript.BtnType BtnType = PopUpButtonSript.BtnType.OneButton;

    #endregion

    #region Camera

    internal static int RevivePlayerCounter = 1;

    #endregion

    #region PhoneDisconnectScript

    internal static string FailedImpMessage = string.Empty;

    #endregion

    #region PlayingScreenScript

    internal static bool IsReviveRecording = false;

    #endregion


    #endregion

    internal static bool isHardUpdate = false;

    #region Shop

    #region Coin

    internal static int ScoreMultipler = 1;

    #endregion

    #endregion

}

public class MoreGameDetails
{
    public string imagePath { get; set; }
    public string gameName { get; set; }
    public string storeLink { get; set; }
}
