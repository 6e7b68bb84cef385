/*
 * Holds the current game state as a singleton and raises a static event on each real change,
 * passing the new state first and then the old one. Start sets the frame rate and moves into
 * Prepare. GameOver deletes the balls and blocks tapping. After a short coroutine delay it turns
 * tapping back on, clears the effects and shows the game-over UI.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    /// <summary>
    /// Starts with an empty handler, so raising it needs no null check.
    /// </summary>
    public static event Action<GameState, GameState> GameStateChanged = (newState, oldState) => { };

    public bool m_isShare;
    public bool m_isRate;
    public int BallCounter;
    public GameObject Player;

    public Color ClassicThemeclr;
    public Color TerminationThemeclr;
    public Color ExpansionThemeclr;
    public Color GoRoundThemeclr;

    public GameObject effect;

    public int FrameRate = 60;

    /// <summary>
    /// Starts as Playing, so the switch to Prepare in Start raises the event.
    /// </summary>
    private GameState _gameState = GameState.Playing;

    public GameState GameState
    {
        get
        {
            return _gameState;
        }
        private set
        {
            // Setting the same state again raises nothing.
            if (value != _gameState)
            {
                GameState oldState = _gameState;
                _gameState = value;
                GameStateChanged(_gameState, oldState);
            }
        }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Application.targetFrameRate = FrameRate;
        GameState = GameState.Prepare;
    }

    public void GameOver()
    {
        GameState = GameState.GameOver;

        foreach (Transform ball in BallManager.Instance.BallBasement.transform)
        {
            Destroy(ball.gameObject);
        }

        PlayingScirpt.Instance.Tap = false;
        StartCoroutine(DelayGameover());
    }

    private IEnumerator DelayGameover()
    {
        // Tapping stays off for these 0.65 seconds.
        yield return new WaitForSeconds(0.65f);

        PlayingScirpt.Instance.Tap = true;

        foreach (Transform child in effect.transform)
        {
            Destroy(child.gameObject);
        }

        GameoverScript.Instance.ShowGameoverUI();
    }

    public void Revive()
    {
        GameState = GameState.Revive;
        // Revive and Pause pass true to SetMixer, while Playing and Prepare pass false.
        AlneZo.SoundManager.Instance.SetMixer(true);
    }

    public void Playing()
    {
        GameState = GameState.Playing;
        AlneZo.SoundManager.Instance.SetMixer(false);
    }

    public void Prepare()
    {
        GameState = GameState.Prepare;
        AlneZo.SoundManager.Instance.SetMixer(false);
    }

    public void Pause()
    {
        GameState = GameState.Paused;
        AlneZo.SoundManager.Instance.SetMixer(true);
    }
}
