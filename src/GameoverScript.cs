using UnityEngine;
using UnityEngine.UI;
using AlneZo;
using UnityEngine.SocialPlatforms;

public class GameoverScript : MonoBehaviour
{
    public static GameoverScript Instance;
    public GameObject GameoverPanel;
    public Text LevelText;
    public Text StageText;
      
    private void Awake()
    {
        Instance = this;
    }
    public void ShowGameoverUI()
    {
        PhoenixAds.Instance.InterstitialForNormalUser();
        // The player and the playing panel are hidden so nothing stays live behind the game over
        // panel.
        GameManager.Instance.Player.SetActive(false);
        PlayingScirpt.Instance.PlayingPanel.SetActive(false);
        StageText.text = LevelManager.Instance.m_Path;
        // m_LevelIndex is zero-based, so index 0 is shown as "1".
        LevelText.text = (LevelManager.Instance.m_LevelIndex + 1).ToString();
        GameoverPanel.SetActive(true);
    }
    public void LeaderBoardButton()
    {
        CommonScript.Instance.LeaderBoard();

    }
    public void FacebookButton()
    {
        CommonScript.Instance.Facebook();
    }
    public void ShareButton()
    {
        CommonScript.Instance.ButtonClickSound();
        CommonScript.Instance.ShareMessage();
    }
    public void HomeButton()
    {
        CommonScript.Instance.ButtonClickSound();
        GameoverPanel.SetActive(false);
        HomeScript.Instance.ShowHomeUI();
    }
    public void AdblockButton()
    {
        CommonScript.Instance.ActivateAdblock();
    }
    public void RestartButton()
    {
        // The score is reset before Restart, so the new run starts from zero.
        ScoreManager.Instance.Reset();
        CommonScript.Instance.Restart();
        GameoverPanel.SetActive(false);
    }
    public void SettingButton()
    {
        CommonScript.Instance.Setting(CommonScript.SettingOpenBack.GameOver);
    }
    public void RateUsButton()
    {
        CommonScript.Instance.RateUs();
    }
}
