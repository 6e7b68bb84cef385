/*
 * Runs the in-game screen of a ball game with four modes, chosen by the string
 * LevelManager.Instance.m_Path. It shows the playing panel, turns a tap into ball movement and
 * keeps the score label current. An accepted tap sets IsMove on every ball under BallManager's
 * BallBasement. In the Classic, Termination and Expansion modes it may also start the NewBall
 * coroutine, which 0.2 s later clones that mode's template ball into the basement and reopens the
 * Tap flag. The score label is redrawn through ScoreManager's static ScoreUpdated event while this
 * component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AlneZo;

public class PlayingScirpt : MonoBehaviour {

    /// <summary>
    /// Static handle set in Awake; if several instances exist, the last one to wake is the one
    /// reached through it.
    /// </summary>
    public static PlayingScirpt Instance;
    public GameObject PlayingPanel;
    public Text LevelIndex;
    public Text FinishGametxt;
    public GameObject Level;
    public GameObject TargetPartical;
    public GameObject GameoverParical;
    public GameObject LevelComPartical;
    public Text Score;
    /// <summary>
    /// Clone made and template position captured by the latest NewBall run; only NewBall reads or
    /// writes these two fields.
    /// </summary>
    private GameObject gm;
    private Vector3 pos;
    /// <summary>
    /// Gate for BallTap: cleared on each accepted tap and set back to true only at the end of
    /// NewBall, so further taps are ignored until a new ball has been placed.
    /// </summary>
    public bool Tap = true;

    private void Awake()
    {
        Instance = this;
    }
    public void ShowPlayingUI()
    {
        PlayingPanel.SetActive(true);
        GameManager.Instance.Playing();
        // The 0 is not read by OnScoreUpdated; the call only redraws the label from ScoreManager,
        // and it writes nothing unless GameState is Playing.
        OnScoreUpdated(0);
        LevelSelectionScript.Instance.ClassicPanel.SetActive(false);
    }
    public void BackButton()
    {
        CommonScript.Instance.ButtonClickSound();
        // Hides the player and this panel before handing the screen back to the stage selection
        // UI.
        GameManager.Instance.Player.SetActive(false);
        PlayingPanel.SetActive(false);
        StageScript.Instance.ShowStageUI();
    }
    public void BallTap()
    {
        if (GameManager.Instance.GameState == GameState.Playing && Tap)
        {
            // The text animation plays only on the first accepted tap, because the flag that
            // guards it is stored on LevelManager and cleared here.
            if (LevelManager.Instance.FirstTimeClick)
            {
                LevelManager.Instance.textAnim.GetComponent<Animator>().Play("TextAnim");
                LevelManager.Instance.FirstTimeClick = false;
            }
            Tap = false;
            // Declared outside the child loop so the limit holds across every ball in the basement
            // rather than per ball.
            bool newBallStarted = false;
            // Each ball already in the basement is set moving; the controller type looked up on it
            // depends on m_Path.
            foreach (Transform child in BallManager.Instance.BallBasement.transform)
            {
                if (LevelManager.Instance.m_Path == "Classic")
                {
                    child.GetComponent<ClassicBallController>().IsMove = true;
                    // One tap starts at most one NewBall, and only while BallCounter exceeds the
                    // child count. The new ball is parented 0.2 s later, so the count checked here
                    // does not include it yet.
                    for (var i = 0; i < GameManager.Instance.BallCounter; i++)
                    {
                        if (!newBallStarted && GameManager.Instance.BallCounter > BallManager.Instance.BallBasement.transform.childCount)
                        {
                            newBallStarted = true;
                            StartCoroutine(NewBall());
                            break;
                            
                        }
                        
                    }
                }
                else if (LevelManager.Instance.m_Path == "Termination")
                {
                    child.GetComponent<TerminationBallController>().IsMove = true;
                    for (var i = 0; i < GameManager.Instance.BallCounter; i++)
                    {
                        if (!newBallStarted && GameManager.Instance.BallCounter > BallManager.Instance.BallBasement.transform.childCount)
                        {
                            newBallStarted = true;
                            StartCoroutine(NewBall());
                            break;
                            
                        }
                        
                    }
                }
                else if (LevelManager.Instance.m_Path == "Expansion")
                {
                    child.GetComponent<ExpansionBallController>().IsMove = true;
                    for (var i = 0; i < GameManager.Instance.BallCounter; i++)
                    {
                        if (!newBallStarted && GameManager.Instance.BallCounter > BallManager.Instance.BallBasement.transform.childCount)
                        {
                            newBallStarted = true;
                            StartCoroutine(NewBall());
                            break;
                            
                        }
                        
                    }
                }
                else if (LevelManager.Instance.m_Path == "GoRound")
                {
                    // GoRound balls carry their controller on their first child, and this branch
                    // never starts NewBall.
                    child.GetChild(0).GetComponent<GoRoundBallController>().IsMove = true;

                }

            }
        }
    }
    IEnumerator NewBall()
    {
        // A clone of the current mode's template ball is made at the template's position, with its
        // rotation reset to identity rather than copied.
        yield return new WaitForSeconds(0.2f);
        if (LevelManager.Instance.m_Path == "Classic")
        {
            pos = BallManager.Instance.ClassicBall.transform.position;
            gm = Instantiate(BallManager.Instance.ClassicBall, new Vector3(BallManager.Instance.ClassicBall.transform.position.x,
                                                                           BallManager.Instance.ClassicBall.transform.position.y,
                                                                           BallManager.Instance.ClassicBall.transform.position.z
                                                                            ), Quaternion.identity);

        }
        else if (LevelManager.Instance.m_Path == "Termination")
        {
            pos = BallManager.Instance.TerminationBall.transform.position;
            gm = Instantiate(BallManager.Instance.TerminationBall, new Vector3(BallManager.Instance.TerminationBall.transform.position.x,
                                                                           BallManager.Instance.TerminationBall.transform.position.y,
                                                                           BallManager.Instance.TerminationBall.transform.position.z
                                                                               ), Quaternion.identity);
        }
        else if (LevelManager.Instance.m_Path == "Expansion")
        {
            pos = BallManager.Instance.ExpansionBall.transform.position;
            gm = Instantiate(BallManager.Instance.ExpansionBall, new Vector3(BallManager.Instance.ExpansionBall.transform.position.x,
                                                                           BallManager.Instance.ExpansionBall.transform.position.y,
                                                                           BallManager.Instance.ExpansionBall.transform.position.z
                                                                               ), Quaternion.identity);
        }
        else if (LevelManager.Instance.m_Path == "GoRound")
        {
            pos = BallManager.Instance.GoRoundBall.transform.position;
            gm = Instantiate(BallManager.Instance.GoRoundBall, new Vector3(BallManager.Instance.GoRoundBall.transform.position.x,
                                                                           BallManager.Instance.GoRoundBall.transform.position.y,
                                                                           BallManager.Instance.GoRoundBall.transform.position.z
                                                                               ), Quaternion.identity);
        }


        // Parenting under BallBasement is what lets the next BallTap count this ball and set it
        // moving; the position is then reassigned to the captured template position.
        gm.transform.parent = BallManager.Instance.BallBasement.transform;
        // Activated explicitly so the clone is live even if the template object is kept inactive.
        gm.SetActive(true);
        gm.transform.position = pos;
        Tap = true;
    }
    private void OnEnable()
    {
        // Subscribing on enable and removing on disable stops the static event from calling this
        // component while it is inactive or after it is destroyed.
        ScoreManager.ScoreUpdated += OnScoreUpdated;
    }

    private void OnDisable()
    {
        ScoreManager.ScoreUpdated -= OnScoreUpdated;
    }
    private void OnScoreUpdated(int newScore)
    {
        // The newScore argument is not used. The label shows the stored score of the first
        // StageScript flag that is true, checked in the order Classic, Termination, Expansion,
        // GoRound. It stays unchanged if no flag is set.
        if (GameManager.Instance.GameState == GameState.Playing)
        {
            if (StageScript.ClassicMode)
            {
                this.Score.text = "Score : " + ScoreManager.Instance.ClassicScore.ToString();
            }
            else if (StageScript.TerminationMode)
            {
                this.Score.text = "Score : " + ScoreManager.Instance.TerminationScore.ToString();
            }
            else if (StageScript.ExpansionMode)
            {
                this.Score.text = "Score : " + ScoreManager.Instance.ExpansionScore.ToString();
            }
            else if (StageScript.GoRoundMode)
            {
                this.Score.text = "Score : " + ScoreManager.Instance.GoRoundScore.ToString();
            }
        }
    }
}
