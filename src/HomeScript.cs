using UnityEngine;
using AlneZo;

public class HomeScript : MonoBehaviour
{
    public static HomeScript Instance;
    public GameObject HomePanel;
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Returns to home from any screen. It hides gameplay and shows the banner, and adds an
    /// interstitial only once IsAPILoad is set.
    /// </summary>
    public void ShowHomeUI()
    {
        PlayingScirpt.Instance.PlayingPanel.SetActive(false);
        GameManager.Instance.Player.SetActive(false);
        HomePanel.SetActive(true);
        PhoenixAds.Instance.ShowBanner();
        if (PlayerManagment.IsAPILoad)
        {
            PhoenixAds.Instance.InterstitialForNormalUser();
        }
            
    }
    public void PlayButton()
    {
        CommonScript.Instance.ButtonClickSound();
        // When the package check passes, play continues directly. Otherwise play continues only if
        // NotPlayingUntilRateUs returns true.
        if (MarketingScript.checkClickPackageAppIsPresent())
        {
                
        }   
        else if (!PhoenixNativeSystem.Instance.NotPlayingUntilRateUs())
        {
            return;
        }
        HomePanel.SetActive(false);
        StageScript.Instance.ShowStageUI();
    }
    public void Setting()
    {
        CommonScript.Instance.Setting(CommonScript.SettingOpenBack.Home);
    }
    public void ShareButton()
    {
        CommonScript.Instance.ButtonClickSound();
        CommonScript.Instance.ShareMessage();
    }
    public void LeaderBoard()
    {
        CommonScript.Instance.LeaderBoard();
    }
    public void Achievement()
    {
        CommonScript.Instance.Achievement();
    }
    public void Adblock()
    {
        CommonScript.Instance.ActivateAdblock();
    }
    public void RateUs()
    {
        CommonScript.Instance.RateUs();
    }
    public void Facebook()
    {
        CommonScript.Instance.Facebook();
    }

    public void MoreGames()
    {
        CommonScript.Instance.MoreGames();
    }
}
