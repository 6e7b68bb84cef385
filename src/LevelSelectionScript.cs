using AlneZo;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour
{
    public static LevelSelectionScript Instance;
    public GameObject ClassicPanel;
    public GameObject LevelScrollBasement;
    public GameObject LevelPrefab;
    string SName = string.Empty;
        
    private void Awake()
    {
        Instance = this;
    }
    public void ShowLevelSelectionUI(string stageName)
    {
        SName = stageName;
        // Destroy is deferred to the end of the frame, so childCount stays fixed and index i
        // reaches every old button.
        for (int i = 0; i < LevelScrollBasement.transform.childCount; i++)
        {
            Destroy(LevelScrollBasement.transform.GetChild(i).transform.gameObject);
        }
        // One button is made per TextAsset in the stage's Resources folder. An empty folder gives
        // no buttons.
        Object[] levels = Resources.LoadAll("Admin/" + stageName, typeof(TextAsset));
        // Saved index of the highest unlocked level. Empty means nothing is saved, so only level 0
        // opens.
        string levelValue = DatabaseScript.GetDataWithoutKey(stageName + "_Level");
        int levelValue_Int = 0;
        if (levelValue != string.Empty)
        {
            // Throws FormatException if the saved value is not a whole number.
            levelValue_Int = System.Convert.ToInt32(levelValue);
        }
        for (var i = 0; i < levels.Length; i++)
        {
            GameObject goButton = Instantiate(LevelPrefab);
            goButton.transform.SetParent(LevelScrollBasement.transform, false);
            goButton.transform.localScale = new Vector3(1,1,1);
            LevelSelectionIndex levelSelection = goButton.GetComponent<LevelSelectionIndex>();
            Button button = goButton.GetComponent<Button>();
            levelSelection.ButtonIndex = i;
            // Levels 0 up to the saved index are open. A saved 2 unlocks the buttons showing 1, 2
            // and 3.
            if (levelValue_Int >=i)
            {
                levelSelection.LevelText.text = (i + 1).ToString();
                levelSelection.LevelText.gameObject.SetActive(true);
                levelSelection.LockedImage.SetActive(false);
                
                // goButton is declared inside the loop, so each listener captures its own button.
                // Locked buttons get no listener.
                button.onClick.AddListener(() => ButtonClicked(goButton));   
       
            }
            else
            {
                levelSelection.LevelText.gameObject.SetActive(false);
                levelSelection.LockedImage.SetActive(true);
            }
        }
        ClassicPanel.SetActive(true);
        PhoenixAds.Instance.InterstitialForNormalUser();
    }
    void ButtonClicked(GameObject goButton)
    {
        CommonScript.Instance.ButtonClickSound();
        int index = goButton.GetComponent<LevelSelectionIndex>().ButtonIndex;
        LevelManager.Instance.GetLevelInfo(SName, index);
    }
    public void BackButton()
    {
        CommonScript.Instance.ButtonClickSound();
        ClassicPanel.SetActive(false);
        StageScript.Instance.StagePanel.SetActive(true);
    }
}
