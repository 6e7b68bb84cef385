using AlneZo;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings screen. isPauseOpen records which panel opened it, so closing can bring that panel
/// back.
/// </summary>
public class SettingScript : MonoBehaviour
{
    public static SettingScript Instance;
    public GameObject SettingPanel;
    public Image MusicOn, MusicOff, SoundOn, SoundOff;
    public GameObject RestoreBtn;
    /// <summary>
    /// Set by the caller before ShowSettingUI. It goes back to None on close.
    /// </summary>
    internal static CommonScript.SettingOpenBack isPauseOpen = CommonScript.SettingOpenBack.None;
    private void Awake()
    {
        Instance = this;
    }

    #region Function
    /// <summary>
    /// With isChange false this only syncs the icons to the current mute state, which is how
    /// ShowSettingUI calls it. The click sound plays either way.
    /// </summary>
    public void SFXButtons(bool isChange = false)
    {
        if (isChange)
        {
            SoundManager.Instance.ToggleMute();
        }
        if (SoundManager.Instance.IsMuted())
        {
            SoundOn.gameObject.SetActive(false); SoundOff.gameObject.SetActive(true);
        }
        else
        {
            SoundOn.gameObject.SetActive(true); SoundOff.gameObject.SetActive(false);
        }
        CommonScript.Instance.ButtonClickSound();
    }
    /// <summary>
    /// Same pattern as SFXButtons, for music.
    /// </summary>
    public void MusicButtons(bool isChange = false)
    {
        if (isChange)
        {
            SoundManager.Instance.ToggleMusic();
        }
        if (SoundManager.Instance.IsMusicOff())
        {
            MusicOff.gameObject.SetActive(true); MusicOn.gameObject.SetActive(false);
        }
        else
        {
            MusicOff.gameObject.SetActive(false); MusicOn.gameObject.SetActive(true);
        }
        CommonScript.Instance.ButtonClickSound();
    }
    #endregion
    #region Button Function
    public void AdblockButton()
    {
        CommonScript.Instance.ActivateAdblock();
    }
    public void RestorePurchaseButton()
    {
        CommonScript.Instance.RestorePurchase();
    }
    public void RateUsButton()
    {
        CommonScript.Instance.RateUs();
    }
    public void FacebookButton()
    {
        CommonScript.Instance.Facebook();
    }
    public void MoreGameButton()
    {
        CommonScript.Instance.MoreGames();
    }
    #endregion
    #region ON and OFF Setting UI
    public void ShowSettingUI()
    {
        // The restore button is hidden on Android and shown on every other platform.
        if (Application.platform == RuntimePlatform.Android)
        {
            RestoreBtn.SetActive(false);
        }
        else
        {
            RestoreBtn.SetActive(true);
        }
        // Hides whichever panel opened settings. None hides nothing.
        if (isPauseOpen == CommonScript.SettingOpenBack.Pause)
        {
            PauseScript.Instance.PausePanel.SetActive(false);
        }
        else if (isPauseOpen == CommonScript.SettingOpenBack.Home)
        {
            HomeScript.Instance.HomePanel.SetActive(false);
        }
        else if (isPauseOpen == CommonScript.SettingOpenBack.GameOver)
        {
            GameoverScript.Instance.GameoverPanel.SetActive(false);
        }
        // Icons are synced before the panel is shown.
        SFXButtons();
        MusicButtons();
        SettingPanel.SetActive(true);
    }
    public void CloseSettingUI()
    {
        CommonScript.Instance.ButtonClickSound();
        if (isPauseOpen == CommonScript.SettingOpenBack.Pause)
        {
            PauseScript.Instance.PausePanel.SetActive(true);
        }
        else if (isPauseOpen == CommonScript.SettingOpenBack.Home)
        {
            HomeScript.Instance.HomePanel.SetActive(true);
            // An interstitial is requested when returning to Home or GameOver, not to Pause.
            PhoenixAds.Instance.InterstitialForNormalUser();
        }
        else if (isPauseOpen == CommonScript.SettingOpenBack.GameOver)
        {
            GameoverScript.Instance.GameoverPanel.SetActive(true);
            PhoenixAds.Instance.InterstitialForNormalUser();
        }
        SettingPanel.SetActive(false);
        // Reset after restoring the opener, so the next opening has to set it again.
        isPauseOpen = CommonScript.SettingOpenBack.None;
    }
    /// <summary>
    /// Hides settings and goes home as CommonScript.Home does; the opener panel stays hidden.
    /// </summary>
    public void HomeButton()
    {
        SettingPanel.SetActive(false);
        CommonScript.Instance.Home();
    }
    #endregion
}
