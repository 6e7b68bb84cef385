using System;
using UnityEngine;

namespace AlneZo
{
    /// <summary>
    /// Keeps a separate run score and saved best score for each mode. The first mode flag that is
    /// true picks the mode; if none is set, AddScore and UpdateHighScore do nothing.
    /// </summary>
    public class ScoreManager : MonoBehaviour
    {
        public static ScoreManager Instance { get; private set; }

        public int ClassicScore { get; private set; }
        public int ExpansionScore { get; private set; }
        public int TerminationScore { get; private set; }
        public int GoRoundScore { get; private set; }

        public int ClassicHighScore { get; private set; }
        public int ExpansionHighScore { get; private set; }
        public int TerminationHighScore { get; private set; }
        public int GoRoundHighScore { get; private set; }
        
        /// <summary>
        /// These are the PlayerPrefs keys. Renaming one starts that mode's best score again from 0.
        /// </summary>
        private const string CLASSICHIGHSCORE = "CLASSICHIGHSCORE";
        private const string EXPANSIONHIGHSCORE = "EXPANSIONHIGHSCORE";
        private const string TERMINATIONHIGHSCORE = "TERMINATIONHIGHSCORE";
        private const string GOROUNDHIGHSCORE = "GOROUNDHIGHSCORE";

         public bool HasNewHighScore { get; private set; }

        /// <summary>
        /// Empty handlers mean these events can be raised with no subscribers.
        /// </summary>
        public static event Action<int> ScoreUpdated = (int a) => { };
        public static event Action<int> HighscoreUpdated =(int a) => { };


        void Awake ()
        {
            Instance = this;
        }

        void Start ()
        {
            Reset();
        }

        public void Reset()
        {
            ClassicScore = 0;
            ExpansionScore = 0;
            TerminationScore = 0;
            GoRoundScore = 0;

            // The best scores are reloaded from storage on every Reset, defaulting to 0 when
            // nothing has been saved.
            ClassicHighScore = PlayerPrefs.GetInt(CLASSICHIGHSCORE, 0);
            ExpansionHighScore = PlayerPrefs.GetInt(EXPANSIONHIGHSCORE, 0);
            TerminationHighScore = PlayerPrefs.GetInt(TERMINATIONHIGHSCORE, 0);
            GoRoundHighScore = PlayerPrefs.GetInt(GOROUNDHIGHSCORE, 0);

            HasNewHighScore = false;
        }

        public void AddScore(int amount)
        {
            // The flags are checked in the same order as in UpdateHighScore, so both methods act
            // on the same mode.
            if (StageScript.ClassicMode)
            {
                ClassicScore += amount;
                // Listeners get the new score before any HighscoreUpdated event.
                ScoreUpdated(ClassicScore);

                if (ClassicScore > ClassicHighScore)
                {
                    UpdateHighScore(ClassicScore);
                    // This flag only describes the latest call. With a best of 10, reaching 11
                    // sets it and raises the best to 11; a later AddScore(0) then finds 11 is not
                    // greater than 11 and clears it.
                    HasNewHighScore = true;
                }else
                    HasNewHighScore = false;
            }
            else if (StageScript.TerminationMode)
            {
                TerminationScore += amount;
                ScoreUpdated(TerminationScore);

                if (TerminationScore > TerminationHighScore)
                {
                    UpdateHighScore(TerminationScore);
                    HasNewHighScore = true;
                }
                else
                    HasNewHighScore = false;
            }
            else if (StageScript.ExpansionMode)
            {
                ExpansionScore += amount;
                ScoreUpdated(ExpansionScore);

                if (ExpansionScore > ExpansionHighScore)
                {
                    UpdateHighScore(ExpansionScore);
                    HasNewHighScore = true;
                }
                else
                    HasNewHighScore = false;
            }
            else if (StageScript.GoRoundMode)
            {
                GoRoundScore += amount;
                ScoreUpdated(GoRoundScore);

                if (GoRoundScore > GoRoundHighScore)
                {
                    UpdateHighScore(GoRoundScore);
                    HasNewHighScore = true;
                }
                else
                    HasNewHighScore = false;
            }
        }

        /// <summary>
        /// The best score can only go up; a value that is equal or lower leaves the stored best and
        /// the event untouched.
        /// </summary>
        public void UpdateHighScore(int newHighScore)
        {
            if (StageScript.ClassicMode)
            {
                if (newHighScore > ClassicHighScore)
                {
                    ClassicHighScore = newHighScore;
                    PlayerPrefs.SetInt(CLASSICHIGHSCORE, ClassicHighScore);
                    HighscoreUpdated(ClassicHighScore);
                }
            }
            else if (StageScript.TerminationMode)
            {
                if (newHighScore > TerminationHighScore)
                {
                    TerminationHighScore = newHighScore;
                    PlayerPrefs.SetInt(TERMINATIONHIGHSCORE, TerminationHighScore);
                    HighscoreUpdated(TerminationHighScore);
                }
            }
            else if (StageScript.ExpansionMode)
            {
                if (newHighScore > ExpansionHighScore)
                {
                    ExpansionHighScore = newHighScore;
                    PlayerPrefs.SetInt(EXPANSIONHIGHSCORE, ExpansionHighScore);
                    HighscoreUpdated(ExpansionHighScore);
                } 
            }
            else if (StageScript.GoRoundMode)
            {
                if (newHighScore > GoRoundHighScore)
                {
                    GoRoundHighScore = newHighScore;
                    PlayerPrefs.SetInt(GOROUNDHIGHSCORE, GoRoundHighScore);
                    HighscoreUpdated(GoRoundHighScore);
                }        
            }
        }
    }
}
