/*
 * Checks the game flow from launch through stage and level choice, the four play modes and the
 * score, by driving the scene with named button commands, taps and waits and then reading the text
 * screen or singleton state. Each test calls Start first and then issues commands in sequence, so
 * each step relies on the panel the previous one left open. The score assertions trace one
 * pattern: a shell hit is worth one point and a centre hit finishes the level and adds more, which
 * moves LevelIndex on. Restart is used to prove that progress and best scores persist while the
 * running score does not.
 */
using System.Globalization;
using AlneZo;
using UnityEngine;
using Xunit;

/// <summary>Start, play, stage pick, the four modes, score.</summary>
public class PlayTests : SceneTest
{
    [Fact]
    public void StartShowsHomeWithPopupsAndMissionsSetUp()
    {
        Start();

        // Carriage returns are stripped so the comparison holds whatever line ending the screen
        // text uses.
        Assert.Equal("[HomePanel]\n", Screen.Replace("\r", ""));
        Assert.Contains(PopUpButtonSript.msgList, m => m.btnCondition == PopUpButtonSript.BtnCondition.CompulsoryRating);
        // These counts pin the mission and ball tables loaded at start, so adding or removing an
        // entry breaks this test on purpose.
        Assert.Equal(15, MissonConfig.missionInfo.Count);
        Assert.Equal(10, MissonConfig.charInfo.Count);
    }

    [Fact]
    public void PlayShowsEachModesCounterFromItsOwnFolder()
    {
        Start();

        string screen = Run("HomeScript.PlayButton");

        // Each counter reads as current level over level count, and the counts differ per mode,
        // showing each mode reads its own folder rather than a shared one.
        Assert.Contains("[StagePanel] | Classic: 1/2 | Termination: 1/2 | Expansion: 1/3 | GoRound: 1/2", screen);
        Assert.DoesNotContain("[HomePanel]", Screen);
    }

    [Fact]
    public void StagePickShowsOneButtonPerLevelWithTheLaterOnesLockedAndBackReturns()
    {
        Start();

        string screen = Run("HomeScript.PlayButton", "StageScript.StageSelect 2");
        // Expansion has three levels, so one open button plus two locked ones shows that only the
        // first level is open on a fresh start.
        Assert.Contains("[LevelPanel] | Level: 1 | Lock: locked | Lock: locked", screen);

        // Choosing a locked level must leave the level panel in place rather than starting play.
        Run("level 2");
        Assert.Contains("[LevelPanel]", Screen);

        Run("LevelSelectionScript.BackButton");
        Assert.StartsWith("[StagePanel]", Screen);

        // One shell tap and one centre tap clear Classic level 1, and backing out shows the
        // counter raised to 2/2.
        Run("StageScript.StageSelect 0", "level 1", Tap, "wait 1", Tap, "wait 1", "PlayingScirpt.BackButton");
        Assert.StartsWith("[StagePanel] | Classic: 2/2", Screen);
    }

    [Fact]
    public void ClassicCountsShellsAndCentreSavesProgressAcrossARestart()
    {
        // A culture with a comma decimal separator makes sure saving and reloading progress still
        // works when number formatting changes.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Start();
        Run("HomeScript.PlayButton", "StageScript.StageSelect 0", "level 1", Tap, "wait 1");
        // The first tap hits a shell for one point while the level stays at 1.
        Assert.Contains("Score : 1 | Stage: Classic | LevelIndex: 1", Screen);
        Assert.Equal("TextAnim", LevelManager.Instance.textAnim.GetComponent<Animator>().stateName);

        Run(Tap, "wait 1");
        // The centre tap lifts the score from 1 to 6, so it is worth five, and moves play on to
        // level 2.
        Assert.Contains("Score : 6 | Stage: Classic | LevelIndex: 2", Screen);

        Restart();
        Assert.Contains("Classic: 2/2", Run("HomeScript.PlayButton"));
        // After the restart both Classic levels are listed without a lock, so the unlock was
        // saved.
        Assert.Contains("[LevelPanel] | Level: 1 | Level: 2\n", Run("StageScript.StageSelect 0").Replace("\r", ""));
    }

    [Fact]
    public void TerminationClearsItsStageOfBlackShellsThenTheCentreCompletes()
    {
        Start();
        Run("HomeScript.PlayButton", "StageScript.StageSelect 1", "level 1");
        // Level 1 of Termination has four shells, which sets the loop bound below.
        Assert.Equal(4, LevelManager.Instance.ColorCount);

        for (int shell = 1; shell <= 4; shell++)
        {
            Run(Tap, "wait 1");
            Assert.Contains("Score : " + shell + " ", Screen);
        }
        // After the fourth shell the score is 4, and the second stage object is active for the
        // centre hit.
        Assert.True(LevelManager.Instance.StageObject[1].activeSelf);

        Run(Tap, "wait 1");
        // The centre tap adds five to the four shell points, giving 9, and moves on to level 2.
        Assert.Contains("Score : 9 | Stage: Termination | LevelIndex: 2", Screen);
    }

    [Fact]
    public void ATapWhileTheLastBallFliesBringsOneNewBall()
    {
        Start();
        // The second tap comes 0.22 seconds after the first, while that ball is still in flight.
        Run("HomeScript.PlayButton", "StageScript.StageSelect 1", "level 1", Tap, "wait 0.22", Tap, "wait 0.22");

        // Exactly two balls under the basement means the tap during flight added one new ball and
        // no more.
        Assert.Equal(2, BallManager.Instance.BallBasement.transform.childCount);
    }

    [Fact]
    public void ExpansionCountsTheCentreDownGrowingAndOpeningRings()
    {
        Start();
        Run("HomeScript.PlayButton", "StageScript.StageSelect 2", "level 1");
        // In Expansion the centre starts with a count of 2 that each hit lowers.
        Assert.Contains("[Player] | Count: 2", Screen);
        Transform firstRing = LevelManager.Instance.StageObject[0].transform;

        Run("wait 1", Tap, "wait 1");

        Assert.Contains("[Player] | Count: 1", Screen);
        // The first ring has grown to 1.5 times its width after one hit.
        Assert.Equal(1.5f, firstRing.localScale.x, 3);
        Assert.True(LevelManager.Instance.StageObject[1].activeSelf);

        Run(Tap, "wait 1");
        Assert.Contains("Score : 5 | Stage: Expansion | LevelIndex: 2", Screen);
    }

    /// <summary>
    /// In GoRound the ball circles the centre at radius 2.5 and then returns to that circle after
    /// hitting a black shell.
    /// </summary>
    [Fact]
    public void GoRoundBallCirclesGoesInOnTapAndABlackShellSendsItBack()
    {
        Start();
        Run("HomeScript.PlayButton", "StageScript.StageSelect 3", "level 1");
        Transform ball = BallManager.Instance.BallBasement.transform.GetChild(0).GetChild(0);
        Vector3 centre = LevelManager.Instance.mainObject.transform.position;
        Vector3 before = ball.position;

        Run("wait 0.5");
        Assert.NotEqual(before, ball.position);
        // The ball has moved yet stays 2.5 units from the centre, so it travels on a circle.
        Assert.Equal(2.5f, Vector3.Distance(ball.position, centre), 2);

        Run(Tap, "wait 1");
        Assert.Contains("Score : 1 ", Screen);
        // After the shell hit the ball is back on the same circle, within one decimal place.
        Assert.Equal(2.5f, Vector3.Distance(ball.position, centre), 1);
        Assert.True(PlayingScirpt.Instance.Tap);

        Run(Tap, "wait 1");
        Assert.Contains("Score : 6 | Stage: GoRound | LevelIndex: 2", Screen);
    }

    [Fact]
    public void ScoreGoesToTheChosenModeAndItsBestOnlyRisesAndIsKept()
    {
        Start();
        // Only the mode is chosen here, so the score added next must go to Termination before any
        // level starts.
        Run("HomeScript.PlayButton", "StageScript.StageSelect 1");
        ScoreManager.Instance.AddScore(3);
        Assert.Equal(3, ScoreManager.Instance.TerminationScore);
        Assert.Equal(0, ScoreManager.Instance.ClassicScore);
        Assert.Contains("Score : 3 | Stage: Termination", Run("level 1"));

        // A lower value than the current best of 3 is offered, and the best must stay at 3.
        ScoreManager.Instance.UpdateHighScore(2);
        Assert.Equal(3, ScoreManager.Instance.TerminationHighScore);

        Restart();
        Assert.Equal(3, ScoreManager.Instance.TerminationHighScore);
        // After a restart the best is kept and the running score is back at 0.
        Assert.Equal(0, ScoreManager.Instance.TerminationScore);
    }

    [Fact]
    public void TheLastLevelMarksTheModeDoneAndGoesBackToLevelOne()
    {
        Start();
        Run("HomeScript.PlayButton", "StageScript.StageSelect 3", "level 1");
        // Setting the index to 1 makes the next change pass the last of GoRound's two levels.
        LevelManager.Instance.m_LevelIndex = 1;

        LevelManager.Instance.LevelChange();
        Run("wait 1");

        // The mode is stored as done and its level entry as "2", while play starts again at level
        // 1.
        Assert.Equal("True", DatabaseScript.GetDataWithoutKey("GoRound"));
        Assert.Equal("2", DatabaseScript.GetDataWithoutKey("GoRound_Level"));
        Assert.Contains("Stage: GoRound | LevelIndex: 1", Screen);

        LevelManager.Instance.GetLevelInfo("GoRound", 2);
        // Asking for level 2 again reports that every level is done on the next frame.
        Assert.Contains("FinishGame: ALL LEVELS DONE", Run("wait 0.02"));
    }
}
