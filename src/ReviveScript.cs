using AlneZo;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Revive flow. It either ends the run, or counts down, clears the obstacles and resumes play.
/// </summary>
public class ReviveScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one stored.
    /// </summary>
    public static ReviveScript Instance;
    public GameObject RevivePanel;
    public GameObject CountDownPanel;
    public GameObject Obstacls;
    public Image CountDownImage;
    public Sprite[] CounterImg;
    bool isHeartBeat;
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Goes straight to game over, so no revive panel is opened from here.
    /// </summary>
    public void ShowReviveUI()
    {
        DirectGameOver();
    }
    public void DirectGameOver()
    {
        isHeartBeat = false;
        // The chained assignment sets both counters to 1 before the game ends.
        PlayerManagment.RevivePlayerCounter = PlayerManagment.ScoreMultipler = 1;
        GameManager.Instance.GameOver();
    }
    
    #region Ad Fuction
    public void ShowReviveVideo()
    {
    }
    #endregion
    #region Button Fuction
    public void ReviveClose()
    {
        isHeartBeat = false;
        PlayerManagment.RevivePlayerCounter = PlayerManagment.ScoreMultipler = 1;
        GameManager.Instance.GameOver();
        RevivePanel.SetActive(false);
    }
    public void CompleteRevive()
    {
        isHeartBeat = false;
        SoundManager.Instance.AudioSource.volume = 1.0f;
        SoundManager.Instance.ClockAudioSource.volume = 1.0f;
        StartCoroutine(CRRevivePlayer());
    }

    private IEnumerator CRRevivePlayer()
    {
        CountDownPanel.SetActive(true);
        // Shows CounterImg[2], [1], [0] one second apart, so CounterImg needs at least three
        // sprites. Play resumes about three seconds after the call.
        int count = 2;
        while (count >= 0)
        {
            CountDownImage.GetComponent<Image>().sprite = CounterImg[count];
            count--;
            yield return new WaitForSeconds(1f);
        }
        SoundManager.Instance.StopClockSound();
        // Only direct children of Obstacls are turned off. Deeper objects are hidden along with
        // their parent.
        foreach (Transform item in Obstacls.transform)
        {
            item.gameObject.SetActive(false);
        }
        CountDownPanel.SetActive(false);
        GameManager.Instance.Playing();
        PlayerManagment.IsReviveRecording = false;
    }
    private IEnumerator ReviveHeartBeat()
    {
        while (isHeartBeat)
        {
            yield return new WaitForSeconds(1f);
        }
    }
    #endregion
}
