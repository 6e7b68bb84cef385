/*
 * Holds the character unlock table and the mission list, and updates the player's progress when a
 * game ends. Awake publishes the instance and fills both static lists through StartMisson, and
 * while the component is enabled it listens to GameManager.GameStateChanged. On a switch to
 * GameOver it clears LocalToastScript.notiInfo, then runs CheckMissionComplete and
 * CheckCharacterUnlock, each of which appends a LocalNoti for anything newly achieved. Progress
 * lives in DatabaseScript: the zero-based active mission index under KActiveMission, and a "true"
 * entry per unlocked character stored through the WithoutKey calls under the character's enum
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using AlneZo;

public class MissonConfig : MonoBehaviour
{
    

    /// <summary>
    /// Declaration order matters because IsMissionComplete walks Enum.GetValues from position 2,
    /// which skips None and Dot. Member names also serve as storage keys and toast text, so
    /// renaming a member changes which stored entry it reads.
    /// </summary>
    public enum Character
    {
        None,
        Dot,
        Fred,
        Cnaker,
        Vance,
        Auditore,
        Marston,
        Cole,
        Fenix,
        Scorpion,
        Eleanor
    }

    public static MissonConfig Instance;
    /// <summary>
    /// Both lists are static and are rebuilt from scratch by StartMisson on every Awake; the
    /// lookups below search them by Index.
    /// </summary>
    internal static List<CharacterInfo> charInfo = new List<CharacterInfo>();
    internal static List<MissionInfo> missionInfo = new List<MissionInfo>();


    void Awake()
    {
        Instance = this;
        StartMisson();
    }

    /// <summary>
    /// This subscription is paired with the removal in OnDisable, which keeps the handler from
    /// being registered twice when the component is toggled and stops callbacks while it is
    /// disabled.
    /// </summary>
    void OnEnable()
    {
        GameManager.GameStateChanged += GameManager_GameStateChanged ;
    }

    void OnDisable()
    {
        GameManager.GameStateChanged -= GameManager_GameStateChanged;
    }

    void GameManager_GameStateChanged(GameState newState, GameState oldState)
    {
        // Only GameOver triggers any work; every other state leaves the switch without action.
        switch (newState)
        {
            case GameState.GameOver:
                // A fresh list is made before the checks, so the toasts cover only this game over,
                // and a mission toast, if any, comes before the unlock toasts.
                LocalToastScript.notiInfo = new List<LocalNoti>();
                CheckMissionComplete();
                CheckCharacterUnlock();

                break;
        }
    }

    /// <summary>
    /// Unlocks every character whose Score is at or below this run's ClassicScore and that has no
    /// stored value yet, writing "true" and queuing a toast. Example: a score of 480 matches Dot
    /// (0), Fred (50), Cnaker (200) and Vance (450). Dot is skipped by its Index 0, and of the
    /// other three only those not already stored produce a toast, so a second run scoring 480 adds
    /// none.
    /// </summary>
    public void CheckCharacterUnlock()
    {
        float score = ScoreManager.Instance.ClassicScore;

        List<CharacterInfo> values = charInfo.Where(a => a.Score <= score).ToList();
        if (values.Count() > 0)
        {
            foreach (CharacterInfo item in values)
            {
                // Index 0 is the starting character with Score 0, so it matches every run; the
                // Index check means it is never written or announced.
                if (item.Index != 0)
                {
                    string value = DatabaseScript.GetDataWithoutKey(item.Character.ToString());
                    // An empty value means the character is not unlocked yet, so each character is
                    // written and announced at most once.
                    if (value == string.Empty)
                    {
                        DatabaseScript.SetDataWithoutKey(item.Character.ToString(), "true");
                        LocalToastScript.notiInfo.Add(new LocalNoti()
                        {
                            IsMission = false,
                            Character = item.Character,
                            Message = item.Character.ToString() + " Ball Unlock",
                            CharacterIndex = item.Index
                        });
                    }
                }
            }
        }

    }

    /// <summary>
    /// Reads the zero-based active mission index, treating an empty value as 0, and finds the
    /// mission with that Index. If IsMissionComplete approves, it stores index + 1 and queues a
    /// one-based toast. Example: a stored "3" selects Index 3, "Mission 4"; on success "4" is
    /// stored and the toast reads "Mission 4 Complete". Once the stored index is past the last
    /// Index, no entry matches and nothing happens. A non-integer stored value makes
    /// Convert.ToInt32 throw.
    /// </summary>
    public void CheckMissionComplete()
    {
        int misIndex = 0;
        string getMission = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KActiveMission);
        if (getMission == string.Empty)
        {
            misIndex = 0;
        }
        else
        {
            misIndex =Convert.ToInt32(getMission);
        }
        // If several missions shared an Index, only the first would be checked.
        List<MissionInfo> values = missionInfo.Where(a => a.Index == misIndex).ToList();
        if(values.Count()>0)
        {
            if (IsMissionComplete(
                    values.First().Sec,
                    values.First().BallDestroy,
                    values.First().GameOver,
                    values.First().Character,values.First().IsUnlockAll)
                )
            {
                DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KActiveMission, (misIndex + 1).ToString());
                LocalToastScript.notiInfo.Add(new LocalNoti()
                {
                    IsMission = true,
                    Character = MissonConfig.Character.None,
                    Message = "Mission " + (misIndex + 1) + " Complete",
                    CharacterIndex = 0
                });
            }
        }
    }

    /// <summary>
    /// Uses the same index lookup as CheckMissionComplete, but returns the mission's MissionDetail.
    /// It returns an empty string when no mission has that Index, for example after the last
    /// mission is complete.
    /// </summary>
    public string GetActiveMissionInfo()
    {
        int misIndex = 0;
        string getMission = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KActiveMission);
        if (getMission == string.Empty)
        {
            misIndex = 0;
        }
        else
        {
            misIndex = Convert.ToInt32(getMission);
        }
        List<MissionInfo> values = missionInfo.Where(a => a.Index == misIndex).ToList();
        if (values.Count() > 0)
        {
            return values.First().MissionDetail;
        }
        else
            return string.Empty;
    }

    /// <summary>
    /// The result is decided by _character and isunlockall alone. Any Character other than None
    /// gives false. With isunlockall set, it returns true only if every Character member from enum
    /// position 2 to the end has a non-empty stored value, and it stops at the first empty one.
    /// Otherwise it returns true, so Index 0 (Character None, IsUnlockAll false) completes at the
    /// first game over.
    /// </summary>
    public bool IsMissionComplete(float _timer, int _balldestroy, int _gameover, MissonConfig.Character _character,bool isunlockall)
    {
        if (_timer != 0)
        {
        }
        if (_balldestroy != 0)
        {
        }
        if (_gameover != 0)
        {
        }
        if (_character != Character.None)
        {
            List<MissonConfig.Character> Characters = ((MissonConfig.Character[])
               Enum.GetValues(typeof(MissonConfig.Character))).ToList();

            return false;
        }
        if (isunlockall)
        {
            List<MissonConfig.Character> Characters = ((MissonConfig.Character[])
               Enum.GetValues(typeof(MissonConfig.Character))).ToList();
            // Position 0 is None and position 1 is Dot, the starting character, so the check
            // begins at Fred and follows declaration order to Eleanor.
            for (int i = 2; i < Characters.Count; i++)
            {
                string value = DatabaseScript.GetDataWithoutKey(Characters[i].ToString());
                if (value == string.Empty)
                {
                    return false;
                }
            }
            return true;
        }
        return true;
    }

    /// <summary>
    /// Rebuilds both tables and replaces any earlier lists. Mission Index values run from 0 to 14
    /// with no gaps, which CheckMissionComplete relies on because it advances the stored index by
    /// one and finds the next mission by Index. The unlock check reads a character's Score, not its
    /// CharacterDetail text.
    /// </summary>
    public void StartMisson()
    {
        charInfo = new List<CharacterInfo>();
        charInfo.Add(new CharacterInfo()
        {
            Index = 0,
            CharacterDetail = "Score 25 to Unlock",
            Character = Character.Dot,
            Islocked = false,           
            Score = 0.0f
        });
        charInfo.Add(new CharacterInfo()
        {
            Index = 1,
            CharacterDetail = "Score 50 to Unlock",
            Character = Character.Fred,
            Islocked = true,
            Score = 50f
        });
        charInfo.Add(new CharacterInfo()
        {
            Index = 2,
            CharacterDetail = "Score 200 to Unlock",
            Character = Character.Cnaker,
            Islocked = true,
            Score = 200f
        });
        charInfo.Add(new CharacterInfo()
        {
            Index = 3,
            CharacterDetail = "Score 450 to Unlock",
            Character = Character.Vance,
            Islocked = true,
            Score = 450f
        });
        charInfo.Add(new CharacterInfo()
        {
            Index = 4,
            CharacterDetail = "Score 700 to Unlock",
            Character = Character.Auditore,
            Islocked = true,
            Score = 700f
        });
        charInfo.Add(new CharacterInfo()
        {
            Index = 5,
            CharacterDetail = "Score 1000 to Unlock",
            Character = Character.Marston,
            Islocked = true,
            Score = 1000f
        });
        charInfo.Add(new CharacterInfo()
        {
            Index = 6,
            CharacterDetail = "Score 1250 to Unlock",
            Character = Character.Cole,
            Islocked = true,
            Score = 1250f
        });
        charInfo.Add(new CharacterInfo()
        {
            Index = 7,
            CharacterDetail = "Score 1500 to Unlock",
            Character = Character.Fenix,
            Islocked = true,
            Score = 1500f
        });
        charInfo.Add(new CharacterInfo()
        {
            Index = 8,
            CharacterDetail = "Score 1750 to Unlock",
            Character = Character.Scorpion,
            Islocked = true,
            Score = 1750f
        });
        charInfo.Add(new CharacterInfo()
        {
            Index = 9,
            CharacterDetail = "Score 2000 to Unlock",
            Character = Character.Eleanor,
            Islocked = true,
            Score = 2000f
        });

        // Each mission's Sec, BallDestroy, GameOver, Character and IsUnlockAll are passed to
        // IsMissionComplete, and its MissionDetail is what GetActiveMissionInfo returns for the
        // active index.
        missionInfo = new List<MissionInfo>();
        missionInfo.Add(new MissionInfo()
        {
            Index = 0,
            MissionName = "Mission 1",
            MissionDetail = "Play game atleast 1 min to complete mission 1",
            IsTimer = true,
            Sec = 60,
            BallDestroy = 0,
            GameOver = 0,
            Character = Character.None,IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 1,
            MissionName = "Mission 2",
            MissionDetail = "Destroy 10 balls to complete mission 2",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 10,
            GameOver = 0,
            Character = Character.None,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 2,
            MissionName = "Mission 3",
            MissionDetail = "Gameover 5 times to complete mission 3",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 0,
            GameOver = 5,
            Character = Character.None,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 3,
            MissionName = "Mission 4",
            MissionDetail = "Destroy 15 balls in 1 min using fred to complete mission 4",
            IsTimer = true,
            Sec = 60,
            BallDestroy = 15,
            GameOver = 0,
            Character = Character.Fred,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 4,
            MissionName = "Mission 5",
            MissionDetail = "Destroy 15 balls using cnaker to compete mission 5",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 15,
            GameOver = 0,
            Character = Character.Cnaker,IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 5,
            MissionName = "Mission 6",
            MissionDetail = "Unlock Auitore and play ",
            IsTimer = false,
            Sec = 0,
            BallDestroy =0,
            GameOver =0,
            Character = Character.None,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 6,
            MissionName = "Mission 7",
            MissionDetail = "Unlock Auitore and play",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 0,
            GameOver = 0,
            Character = Character.None,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 7,
            MissionName = "Mission 8",
            MissionDetail = "Unlock Auitore and play",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 0,
            GameOver = 0,
            Character = Character.None,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 8,
            MissionName = "Mission 9",
            MissionDetail = "Unlock Auitore and play",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 0,
            GameOver = 0,
            Character = Character.None,
            IsUnlockAll=false
         });
        missionInfo.Add(new MissionInfo()
        {
            Index = 9,
            MissionName = "Mission 10",
            MissionDetail = "Unlock Auitore and play",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 0,
            GameOver = 0,
            Character = Character.None,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 10,
            MissionName = "Mission 11",
            MissionDetail = "Unlock Auitore and play",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 0,
            GameOver = 0,
            Character = Character.None,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 11,
            MissionName = "Mission 12",
            MissionDetail = "Unlock Auitore and play",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 0,
            GameOver = 0,
            Character = Character.None,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 12,
            MissionName = "Mission 13",
            MissionDetail = "Unlock Auitore and play",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 0,
            GameOver = 0,
            Character = Character.None,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 13,
            MissionName = "Mission 14",
            MissionDetail = "Unlock Auitore and play",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 0,
            GameOver = 0,
            Character = Character.None,
            IsUnlockAll=false
        });
        missionInfo.Add(new MissionInfo()
        {
            Index = 14,
            MissionName = "Mission 15",
            MissionDetail = "Unlock Auitore and play",
            IsTimer = false,
            Sec = 0,
            BallDestroy = 0,
            GameOver = 0,
            Character = Character.None,
            IsUnlockAll=false
        });
    }

}

/// <summary>
/// Holds one row of the unlock table built in StartMisson. CheckCharacterUnlock compares Score with
/// the run's ClassicScore and uses Character's name both as the storage key and in the toast text.
/// </summary>
public class CharacterInfo
{
    public int Index { get; set; }
    public bool Islocked { get; set; }
    public MissonConfig.Character Character { get; set; }
    public string CharacterDetail { get; set; }
    public float Score { get; set; }
}

/// <summary>
/// Holds one mission built in StartMisson; lookups match the stored active index against Index.
/// </summary>
public class MissionInfo
{
    public int Index { get; set; }
    public string MissionName { get; set; }
    public string MissionDetail { get; set; }
    public bool IsTimer { get; set; }
    /// <summary>
    /// This value is passed to IsMissionComplete as _timer.
    /// </summary>
    public float Sec { get; set; }
    public int BallDestroy { get; set; }
    public int GameOver { get; set; }
    public MissonConfig.Character Character { get; set; }
    public bool IsUnlockAll { get; set; }
}
