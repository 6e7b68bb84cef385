/*
 * Button handlers for the home, pause, settings and game-over screens, published through Instance
 * in Awake. Most handlers play the click sound through ButtonClickSound and then pass the request
 * to another singleton: MobileNativeRequest for pop-ups, the IAP classes for purchases, and
 * SettingScript, PauseScript, HomeScript, GameManager and LevelManager for screen and state
 * changes. Social actions branch on Application.platform and reach Android through
 * AndroidJavaClass JNI calls. Persistent flags and the install timestamp are read and written
 * through DatabaseScript with PhoenixDatabaseKey keys.
 */
using UnityEngine;
using AlneZo;
using System;

public class CommonScript : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so it is null until this component has awoken, and a later instance
    /// overwrites it.
    /// </summary>
    public static CommonScript Instance;

    /// <summary>
    /// Names the screen that opened settings; Setting copies it into SettingScript.isPauseOpen
    /// before the settings UI is shown.
    /// </summary>
    public enum SettingOpenBack
    {
        Home,
        Pause,
        GameOver,
        None
    };

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// On Android the app link is opened only if the Facebook package is installed. In the Unity
    /// editor the page link is always opened. On any other platform the iOS app link depends on
    /// CheckiOSFacebookInstalled, which returns false, so the page link is opened there too.
    /// </summary>
    public void Facebook()
    {
        ButtonClickSound();
        if (Application.platform == RuntimePlatform.Android)
        {
            if (CheckAndroidFacebookInstalled())
            {
                Application.OpenURL(PlayerManagment.FbAppAndroidId);
            }
            else
            {
                Application.OpenURL(PlayerManagment.FacebookPageLink);
            }
        }
        else if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            Application.OpenURL(PlayerManagment.FacebookPageLink);
        }
        else
        {
            if (CheckiOSFacebookInstalled())
            {
                Application.OpenURL(PlayerManagment.FbAppiOSId);
            }
            else
            {
                Application.OpenURL(PlayerManagment.FacebookPageLink);
            }
        }
    }

    /// <summary>
    /// Gets the PackageManager from Unity's current activity and asks it for the installed package
    /// list. It compares each packageName with the target and returns true at the first match. The
    /// using declarations release every Java reference when its scope ends, including each per-item
    /// appInfo on every pass and on the early return. It is only called inside the Android branch.
    /// </summary>
    bool CheckAndroidFacebookInstalled()
    {
        //Fb Package name : com.facebook.katana
        string package = "com.facebook.katana";
        using AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        using AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        using AndroidJavaObject appList = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int size = appList.Call<int>("size");
        for (int i = 0; i < size; i++)
        {
            using AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", i);
            string packageNew = appInfo.Get<string>("packageName");
            // CompareTo returns 0 when the strings match, so this is the equality test.
            if (packageNew.CompareTo(package) == 0)
            {
                return true;
            }
        }
        return false; //Application not found
    }

    public static bool CheckiOSFacebookInstalled()
    {
        return false;
    }

    public void MoreGames()
    {
        ButtonClickSound();
        MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.MoreGamesShow);
    }

    /// <summary>
    /// A stored KIsAdsShow value of "false", in any letter case, means ads are already off, so the
    /// already-activated pop-up is shown. Any other value, including an empty one, offers
    /// activation instead.
    /// </summary>
    public void ActivateAdblock()
    {
        ButtonClickSound();
        string data = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KIsAdsShow);
        if (data.ToUpper() == "FALSE")
        {
            MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.AdblockAlreadyActivate);
        }
        else
        {
            MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.AdblockActivate);
        }
    }

    public void RestorePurchase()
    {
        ButtonClickSound();
        PhoenixIAPManager.Instatnce.RestorePurchases();
    }

    public void RateUs()
    {
        ButtonClickSound();
        MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.RatingButton);
    }

    public void Tutorial()
    {
    }

    public void LeaderBoard()
    {
        ButtonClickSound();
        AlneZoervice.ShowLeaderboardUI();
    }

    public void SetLeaderBoard(PlayerManagment.LeaderBoardNames LeaderName)
    {
        PlayerManagment.LeaderboardName = LeaderName.ToString();
    }

    public void Achievement()
    {
        ButtonClickSound();
    }

    /// <summary>
    /// The origin is written before ShowSettingUI runs.
    /// </summary>
    public void Setting(SettingOpenBack oBack)
    {
        ButtonClickSound();
        SettingScript.isPauseOpen = oBack;
        SettingScript.Instance.ShowSettingUI();
    }

    public void WatchVideoAndEarn()
    {
        ButtonClickSound();
    }

    public void WatchVideoAndRevivePlayer()
    {
        ButtonClickSound();
    }

    /// <summary>
    /// Hides the pause panel, lets GameManager prepare a new game, then shows the home UI, in that
    /// order.
    /// </summary>
    public void Home()
    {
        ButtonClickSound();
        PauseScript.Instance.PausePanel.SetActive(false);
        GameManager.Instance.Prepare();
        HomeScript.Instance.ShowHomeUI();
    }

    /// <summary>
    /// Restarts the current level. The score is reset before GameManager enters the playing state,
    /// the player object is reactivated, and LevelManager reloads the level from its stored m_Path
    /// and m_LevelIndex.
    /// </summary>
    public void Restart()
    {
        ButtonClickSound();
        ScoreManager.Instance.Reset();
        GameManager.Instance.Playing();
        PlayingScirpt.Instance.ShowPlayingUI();
        GameManager.Instance.Player.SetActive(true);
        LevelManager.Instance.GetLevelInfo(LevelManager.Instance.m_Path, LevelManager.Instance.m_LevelIndex);
    }

    /// <summary>
    /// Unlike most handlers this plays no click sound; it only hides the pause panel and returns
    /// GameManager to playing.
    /// </summary>
    public void Resume()
    {
        PauseScript.Instance.PausePanel.SetActive(false);
        GameManager.Instance.Playing();
    }

    public void TapToShare()
    {
            ButtonClickSound();
        ShareUIController.Instance.Share();
    }

    /// <summary>
    /// Any non-empty stored KIsUnlockAllObject value counts as already unlocked, and only an empty
    /// value starts the UnlockAll purchase.
    /// </summary>
    public void UnlockAll()
    {
        ButtonClickSound();
        string data = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KIsUnlockAllObject);
        if (data != string.Empty)
        {
            MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.UnlockAlready);
        }
        else
        {
            PhoenixIAPSystem.Instance.PurchaseButton(PhoenixIAPSystem.TypePurchase.UnlockAll);
        }
    }

    public void Unlock()
    {
        ButtonClickSound();
        MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.CharacterUnlock, true);
    }

    public void Character()
    {
        ButtonClickSound();
    }

    public void ButtonClickSound()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.button, true);
    }

    /// <summary>
    /// On Android this builds an ACTION_SEND intent of type text/plain, with shareMsgAndroid as
    /// EXTRA_TEXT, and starts it from Unity's current activity. Every other platform passes
    /// shareMsgiOS to MobileNativeShare.ShareText.
    /// </summary>
    public void ShareMessage()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent"))
            {
                using (AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent"))
                {
                   
                    // setAction, putExtra and setType each return a Java reference to the intent,
                    // and these empty using blocks only dispose those returned references.
                    using (intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND")))
                    {

                    }
                    using (intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), PlayerManagment.shareMsgAndroid))
                    {

                    }
                    using (intentObject.Call<AndroidJavaObject>("setType", "text/plain"))
                    {

                    }
                    AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
                    currentActivity.Call("startActivity", intentObject);
                }
            }
        }
        else
        {
            MobileNativeShare.ShareText(PlayerManagment.shareMsgiOS);
        }
    }

    /// <summary>
    /// Returns true once at least the configured number of seconds has passed since the first call.
    /// The first call stores the current DateTime ticks as the install time. It also copies
    /// PlayerManagment.InterSkipLoadSec into storage, so a later change to that default does not
    /// reach devices that already stored a value.
    /// </summary>
    public bool IsPhoenixPopLoadSec()
    {
        string AppInstalledTime = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime);
        if (AppInstalledTime == string.Empty)
        {
            AppInstalledTime = DateTime.Now.Ticks + string.Empty;
            DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime, AppInstalledTime);
        }
        DateTime installedTime = new DateTime(Convert.ToInt64(AppInstalledTime));

        string skipLoadSec = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KInterSkipLoadSec);
        if(skipLoadSec == string.Empty)
        {
            skipLoadSec = PlayerManagment.InterSkipLoadSec;
            DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KInterSkipLoadSec, skipLoadSec);
        }

        // Example: with a stored threshold of "300" and an install time 200 seconds ago this
        // returns false, and from 300 seconds on it returns true. Both stored strings must parse
        // as numbers, or Convert throws.
        if(DateTime.Now.Subtract(installedTime).TotalSeconds >= Convert.ToDouble(skipLoadSec))
        {
            return true;
        }
        else
            return false;
    }
}
