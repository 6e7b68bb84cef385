using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows each queued notice on the toast panel for two seconds, one after another.
/// </summary>
public class LocalToastScript : MonoBehaviour
{
    public static LocalToastScript Instance;
    internal static List<LocalNoti> notiInfo = new List<LocalNoti>();
    public GameObject ToastPanel;
    public Text ToastText;
    private bool isShowing;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (!isShowing && notiInfo.Count > 0)
        {
            isShowing = true;
            StartCoroutine(ShowToast());
        }
    }

    private IEnumerator ShowToast()
    {
        LocalNoti shown = notiInfo[0];
        ToastText.text = shown.Message;
        ToastPanel.SetActive(true);
        yield return new WaitForSeconds(2f);
        ToastPanel.SetActive(false);
        // MissonConfig may have replaced the list meanwhile, so only the shown notice is removed.
        notiInfo.Remove(shown);
        isShowing = false;
    }
}

public class LocalNoti
{
    public bool IsMission;
    public MissonConfig.Character Character;
    public string Message;
    public int CharacterIndex;
}
