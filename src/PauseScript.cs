using UnityEngine;
using UnityEngine.UI;

public class PauseScript : MonoBehaviour
{
    public static PauseScript Instance;
    public GameObject PausePanel;
    public Image[] ThemeImage;
    public Text[] ThemeText;
    private void Awake()
    {
        Instance = this;
    }
    public void ShowPauseUI()
    {
        // The game is paused before the panel shows.
        GameManager.Instance.Pause();
        PausePanel.SetActive(true);
        // An interstitial is requested only when all five ad checks pass.
        if (PlayerManagment.IsAdsShow && PlayerManagment.IsAdminAdsShow && AlneZo.PhoenixAds.Instance.InterstitialAdsMinmumTime() && 
            !AlneZo.PhoenixAds.Instance.AdblockDeactived() &&
            AlneZo.PhoenixAds.Instance.InterstitialAdsTimeAchieve())
        {
            // The type is set before the request so the request is tagged as coming from Pause.
            GoogleAdsScript.Instance.type = GoogleAdsScript.DelayPanelType.Pause;
            GoogleAdsScript.Instance.RequestInterstitial();
        }
    }
    public void ResumeButton()
    {
        CommonScript.Instance.ButtonClickSound();
        CommonScript.Instance.Resume();
    }
    public void SettingButton()
    {
        CommonScript.Instance.ButtonClickSound();
        CommonScript.Instance.Setting(CommonScript.SettingOpenBack.Pause);
    }
    public void RestartButton()
    {
        PausePanel.SetActive(false);
        CommonScript.Instance.Restart();
    }
    public void HomeButton()
    {
        CommonScript.Instance.Home();
    }
}
