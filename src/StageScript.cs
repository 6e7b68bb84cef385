using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stage selection. Shows an unlock count per mode and records the chosen mode in static flags.
/// </summary>
public class StageScript : MonoBehaviour
{
    public static StageScript Instance = null;
    public GameObject StagePanel;
    public StageInfo[] SInfo;
    /// <summary>
    /// StageSelect sets exactly one of these for index 0 to 3.
    /// </summary>
    internal static bool ClassicMode, ExpansionMode, TerminationMode, GoRoundMode;

    /// <summary>
    /// Filled in the Inspector. SInfo order must be Classic, Termination, Expansion, GoRound to
    /// match the indices used below and in StageSelect.
    /// </summary>
    [Serializable]
    public struct StageInfo
    {
        public string StageName;
        public Button StageButton;
        public Text UnlockCounterText;
    }
    private void Awake()
    {
        Instance = this;
    }
    public void ShowStageUI()
    {
        AlneZo.PhoenixAds.Instance.InterstitialForNormalUser();
        StagePanel.SetActive(true);
        // The saved level is a string and an empty value counts as 0. Convert.ToInt32 throws on
        // non-numeric text.
        string levelCounter = DatabaseScript.GetDataWithoutKey("Classic_Level");
        if (levelCounter == string.Empty)
        {
            levelCounter = "0";
        }
        // The total is the number of TextAssets loaded from this Resources folder.
        UnityEngine.Object[] objArr = Resources.LoadAll("Admin/Classic", typeof(TextAsset));
        string totalLevelCounter = objArr.Length.ToString();
        // Example: saved 3 with 10 files shows "4/10", while saved 9 or more shows "10/10". With
        // no files and nothing saved, 0 < -1 is false and it shows "0/0".
        if (Convert.ToInt32(levelCounter) < objArr.Length - 1)
        {
            SInfo[0].UnlockCounterText.text = (Convert.ToInt32(levelCounter) + 1).ToString() + "/" + totalLevelCounter;
        }
        else
        {
            SInfo[0].UnlockCounterText.text = totalLevelCounter + "/" + totalLevelCounter;
        }
        // Only the Classic button is enabled here.
        SInfo[0].StageButton.enabled = true;

        levelCounter = DatabaseScript.GetDataWithoutKey("Termination_Level");
        if (levelCounter == string.Empty)
        {
            levelCounter = "0";
        }
        objArr = Resources.LoadAll("Admin/Termination", typeof(TextAsset));
        totalLevelCounter = objArr.Length.ToString();
        if (Convert.ToInt32(levelCounter) < objArr.Length - 1)
        {
            SInfo[1].UnlockCounterText.text = (Convert.ToInt32(levelCounter) + 1).ToString() + "/" + totalLevelCounter;
        }
        else
        {
            SInfo[1].UnlockCounterText.text = totalLevelCounter + "/" + totalLevelCounter;
        }


        levelCounter = DatabaseScript.GetDataWithoutKey("Expansion_Level");
        if (levelCounter == string.Empty)
        {
            levelCounter = "0";
        }
        objArr = Resources.LoadAll("Admin/Expansion", typeof(TextAsset));
        totalLevelCounter = objArr.Length.ToString();
        if (Convert.ToInt32(levelCounter) < objArr.Length - 1)
        {
            SInfo[2].UnlockCounterText.text = (Convert.ToInt32(levelCounter) + 1).ToString() + "/" + totalLevelCounter;
        }
        else
        {
            SInfo[2].UnlockCounterText.text = totalLevelCounter + "/" + totalLevelCounter;
        }


        levelCounter = DatabaseScript.GetDataWithoutKey("GoRound_Level");
        if (levelCounter == string.Empty)
        {
            levelCounter = "0";
        }
        objArr = Resources.LoadAll("Admin/GoRound", typeof(TextAsset));
        totalLevelCounter = objArr.Length.ToString();
        if (Convert.ToInt32(levelCounter) < objArr.Length - 1)
        {
            SInfo[3].UnlockCounterText.text = (Convert.ToInt32(levelCounter) + 1).ToString() + "/" + totalLevelCounter;
        }
        else
        {
            SInfo[3].UnlockCounterText.text = totalLevelCounter + "/" + totalLevelCounter;
        }

        HomeScript.Instance.HomePanel.SetActive(false);
    }
    public void StageSelect(int index)
    {
        // The score is reset on every stage pick.
        AlneZo.ScoreManager.Instance.Reset();
        CommonScript.Instance.ButtonClickSound();
        // An index outside SInfo throws here, before any flag changes.
        string StageName = SInfo[index].StageName;
        StagePanel.SetActive(false);
        // The mode flags are set after this call, so level selection still sees the previous
        // choice.
        LevelSelectionScript.Instance.ShowLevelSelectionUI(StageName);
        ClassicMode = false; TerminationMode = false; ExpansionMode = false; GoRoundMode = false;
        if (index == 0)
        {
            ClassicMode = true;
        }
        else if (index == 1)
        {
            TerminationMode = true;
        }
        else if (index == 2)
        {
            ExpansionMode = true;
        }
        else if (index == 3)
        {
            GoRoundMode = true;
        }
    }
    public void BackButton()
    {
        CommonScript.Instance.ButtonClickSound();
        StagePanel.SetActive(false);
        HomeScript.Instance.HomePanel.SetActive(true);
    }
    public void HomeButton()
    {
        CommonScript.Instance.ButtonClickSound();
        StagePanel.SetActive(false);
        HomeScript.Instance.ShowHomeUI();
    }
}
