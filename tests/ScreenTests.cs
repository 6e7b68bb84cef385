/*
 * Checks the screens around play: game over, pause, settings, popups, update prompts, missions and
 * revive, along with purchases, ads, camera fitting, spawned targets and small scene helpers. Each
 * test starts the scene, reaches the screen it needs through button commands, taps and waits, and
 * then checks the text screen, the stored data keys or static fields. Popups are answered with
 * numbered commands, and a pending popup shows up in PlayerManagment.BtnCondition until it is
 * answered. Tests that change shared static values restore them so later tests see the usual
 * state.
 */
using System;
using System.Linq;
using AlneZo;
using UnityEngine;
using Xunit;

/// <summary>The screens around play, popups, updates, missions, services, scene parts.</summary>
public class ScreenTests : SceneTest
{
    void PlayClassicToGameOver()
    {
        // Two taps clear Classic level 1 with a shell and the centre; the two further taps on
        // level 2 end the run.
        Run("HomeScript.PlayButton", "StageScript.StageSelect 0", "level 1", Tap, "wait 1", Tap, "wait 1", Tap, "wait 1", Tap, "wait 1");
    }

    [Fact]
    public void AColouredShellEndsTheRunOnTheGameOverScreenAndItsButtonsWork()
    {
        Start();
        PlayClassicToGameOver();
        // The game over screen names the mode and the level that was reached, here level 2.
        Assert.StartsWith("[GameoverPanel] | Stage: Classic | Level: 2", Screen);
        Assert.Equal(GameState.GameOver, GameManager.Instance.GameState);

        Assert.Contains("share: ", Run("GameoverScript.ShareButton"));
        // Without a sign-in the leaderboard button reports that state rather than opening a board.
        Assert.Contains("leaderboard: not signed in", Run("GameoverScript.LeaderBoardButton"));
        Run("CommonScript.SetLeaderBoard HighScore");
        Assert.Equal("HighScore", PlayerManagment.LeaderboardName);
        Assert.Contains("open: https://www.facebook.com/examplestudio/", Run("GameoverScript.FacebookButton"));
        Assert.Contains("popup: AdBlock Forerever", Run("GameoverScript.AdblockButton"));
        Assert.Contains("popup: Rate Color Armor", Run("GameoverScript.RateUsButton"));

        // Restart replays the same level with a fresh score of 0 and sets the state back to
        // Playing.
        Run("GameoverScript.RestartButton");
        Assert.Contains("Stage: Classic | LevelIndex: 2", Screen);
        Assert.Equal(GameState.Playing, GameManager.Instance.GameState);
        Assert.Equal(0, ScoreManager.Instance.ClassicScore);

        // Two more tap and wait pairs on level 2 end the run again so the home button can be
        // checked from game over.
        Run(Tap, "wait 1", Tap, "wait 1", "GameoverScript.HomeButton");
        Assert.StartsWith("[HomePanel]", Screen);
    }

    [Fact]
    public void PauseStopsTheRingsUntilResume()
    {
        Start();
        // Opening the pause screen shows an interstitial marked for pause.
        Assert.Contains("ad: interstitial (Pause)", Run("HomeScript.PlayButton", "StageScript.StageSelect 0", "level 1", "wait 1", "PauseScript.ShowPauseUI"));
        Transform ring = LevelManager.Instance.ElementBasement.transform.GetChild(1);
        Quaternion paused = ring.rotation;

        Run("wait 1");
        Assert.Contains("[PausePanel] | Title: PAUSED", Screen);
        // A second passing while paused must leave the ring's rotation unchanged.
        Assert.Equal(paused, ring.rotation);

        Run("PauseScript.ResumeButton", "wait 1");
        // After resuming and waiting, the ring has turned again.
        Assert.NotEqual(paused, ring.rotation);
        Assert.DoesNotContain("[PausePanel]", Screen);

        Run("PauseScript.ShowPauseUI", "PauseScript.RestartButton");
        Assert.Equal(GameState.Playing, GameManager.Instance.GameState);
        Assert.DoesNotContain("[PausePanel]", Screen);

        Run("PauseScript.ShowPauseUI", "PauseScript.HomeButton");
        Assert.Equal("[HomePanel]", Screen.Trim());
        // Going home from pause sets the state to Prepare as well as showing the home panel.
        Assert.Equal(GameState.Prepare, GameManager.Instance.GameState);
    }

    [Theory]
    [InlineData("HomeScript.Setting", "HomePanel")]
    [InlineData("PauseScript.SettingButton", "PausePanel")]
    [InlineData("GameoverScript.SettingButton", "GameoverPanel")]
    public void SettingsHideTheScreenThatOpenedThemAndCloseRestoresIt(string open, string opener)
    {
        Start();
        // Settings are opened from three places, so each case first reaches its own opener screen.
        if (opener == "PausePanel")
        {
            Run("HomeScript.PlayButton", "StageScript.StageSelect 0", "level 1", "PauseScript.ShowPauseUI");
        }
        else if (opener == "GameoverPanel")
        {
            PlayClassicToGameOver();
        }

        Run(open);
        Assert.Contains("[SettingPanel] | MusicOn: music on | SoundOn: sound on", Screen);
        // The opener's panel is hidden while settings are shown.
        Assert.DoesNotContain(opener, Screen);

        Run("SettingScript.CloseSettingUI");
        Assert.Contains("[" + opener + "]", Screen);
        Assert.DoesNotContain("[SettingPanel]", Screen);
        // Closing settings restores the opener and clears the record of where settings came from,
        // so a later close cannot reopen the wrong screen.
        Assert.Equal(CommonScript.SettingOpenBack.None, SettingScript.isPauseOpen);

        Run(open, "SettingScript.HomeButton");
        Assert.StartsWith("[HomePanel]", Screen);
        // When the opener is the home panel it is visible again after going home, so the check
        // turns to the settings panel being gone.
        Assert.DoesNotContain(opener == "HomePanel" ? "[SettingPanel]" : opener, Screen);
        Assert.Equal(GameState.Prepare, GameManager.Instance.GameState);
    }

    [Fact]
    public void SoundAndMusicTogglesAreSavedAndMutingSilencesClicks()
    {
        Start();
        // With sound on, a button press plays the button sound.
        Assert.Contains("sound: button", Run("HomeScript.Setting"));

        string toggled = Run("SettingScript.SFXButtons true", "SettingScript.MusicButtons true");
        // Once both are muted, the toggle presses themselves make no sound.
        Assert.DoesNotContain("sound: ", toggled);
        Assert.Contains("MusicOff: music off | SoundOff: sound off", Screen);

        Restart();
        // After a restart the music stays silent and both settings read as off, so the toggles
        // were saved.
        Assert.False(SoundManager.Instance.MusicAudioSource.isPlaying);
        Assert.Contains("MusicOff: music off | SoundOff: sound off", Run("HomeScript.Setting"));
    }

    [Fact]
    public void EachPopupButtonReachesItsHandlerAndClearsThePendingPopup()
    {
        Start();
        Assert.Contains("popup: [1] Ok,Proceed [2] No", Run("HomeScript.MoreGames"));
        // The pending popup is recorded until a button answers it.
        Assert.Equal(PopUpButtonSript.BtnCondition.MoreGamesShow, PlayerManagment.BtnCondition);
        Assert.Contains("open: http://www.gamestudio.example/", Run("popup 1"));
        Assert.Equal(PopUpButtonSript.BtnCondition.None, PlayerManagment.BtnCondition);

        Run("HomeScript.RateUs", "popup 2");
        // Declining the rating stores no version; accepting stores "1.0".
        Assert.Equal(string.Empty, DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KRateUsVersion));
        Run("HomeScript.RateUs", "popup 1");
        Assert.Equal("1.0", DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KRateUsVersion));

        Assert.Contains("purchase: Adblock: not paid", Run("HomeScript.Adblock", "popup 1"));

        // The permission popup is raised directly to reach its handler without a prompt that leads
        // to it.
        PopUpButtonSript.UpdateItem(PopUpButtonSript.BtnCondition.Permission, "Allow storage", true);
        Assert.Contains("open: app permission settings", Run("popup 1"));

        MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.OneImp);
        Assert.Contains("ad: interstitial", Run("popup 1"));
        // Showing the interstitial from the popup records when it was shown and clears the pending
        // popup.
        Assert.NotEqual(string.Empty, PlayerManagment.GameInterstitialTime);
        Assert.Equal(PopUpButtonSript.BtnCondition.None, PlayerManagment.BtnCondition);
    }

    [Fact]
    public void CompulsoryRatingHoldsPlayBackUntilRateIsPressed()
    {
        Start();
        // Start records the install time, and a fresh install goes straight to stage choice.
        Assert.NotEqual(string.Empty, DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime));
        Assert.Contains("[StagePanel]", Run("HomeScript.PlayButton"));

        // Backdating the install by an hour is enough for play to be held behind a compulsory
        // rating.
        DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime, DateTime.Now.AddHours(-1).Ticks.ToString());
        Run("StageScript.HomeButton");
        Assert.Contains("popup: Rate Color Armor", Run("HomeScript.PlayButton"));
        Assert.Equal("[HomePanel]", Screen.Trim());

        // Declining and trying again brings the rating popup back.
        Run("popup 2", "HomeScript.PlayButton");
        Assert.Equal(PopUpButtonSript.BtnCondition.CompulsoryRating, PlayerManagment.BtnCondition);

        Run("popup 1");
        // Only after rate is pressed does play open the stage panel.
        Assert.Contains("[StagePanel]", Run("HomeScript.PlayButton"));
    }

    [Fact]
    public void UpdateCheckAtStartAndOnReturnSoftSkipStoresTheVersionHardStoresNothing()
    {
        // A game version below the stored one makes the start-up check offer a soft update.
        Environment.SetEnvironmentVariable("GAME_VERSION", "0.9");
        Start();
        Assert.Equal(PopUpButtonSript.BtnCondition.VersionSoft, PlayerManagment.BtnCondition);

        Run("popup 2");
        // Skipping the soft update stores the version so the prompt is not offered again.
        Assert.Equal("1.0", DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion));

        string hardBefore = PlayerManagment.HardiOS;
        // HardiOS is a shared static value, set here to force the hard update path and restored in
        // the finally block.
        PlayerManagment.HardiOS = "1";
        try
        {
            // The stored version is cleared so the check runs again on return.
            DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, string.Empty);
            // Going to the background shows nothing; the check runs on returning to the
            // foreground.
            Assert.DoesNotContain("popup:", Run("background"));
            // The hard prompt offers a single button, so the player cannot skip it.
            Assert.Contains("popup: [1] Go,Proceed\n", Run("foreground").Replace("\r", ""));
            Assert.Equal(PopUpButtonSript.BtnCondition.VersionHard, PlayerManagment.BtnCondition);

            Run("popup 1");
            // The hard update stores no version but sets the hard update flag.
            Assert.Equal(string.Empty, DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion));
            Assert.True(PlayerManagment.isHardUpdate);
        }
        finally
        {
            PlayerManagment.HardiOS = hardBefore;
            // Both static values are reset even on failure, since later tests share them.
            PlayerManagment.isHardUpdate = false;
        }
    }

    [Fact]
    public void GameOverCompletesTheActiveMissionAndUnlocksBallsShownAsToastsInTurn()
    {
        Start();
        Run("HomeScript.PlayButton", "StageScript.StageSelect 0", "level 1");
        // Fifty points are enough to meet the first mission when the run ends.
        ScoreManager.Instance.AddScore(50);

        // Reaching the revive screen ends the run and checks missions; one ball is unlocked and
        // the next stays locked.
        Run("ReviveScript.ShowReviveUI");

        Assert.Equal("1", DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KActiveMission));
        Assert.Equal("true", DatabaseScript.GetDataWithoutKey("Fred"));
        Assert.Equal(string.Empty, DatabaseScript.GetDataWithoutKey("Cnaker"));
        Assert.Contains("[ToastPanel] | Toast: Mission 1 Complete", Screen);
        // Toasts show one at a time, each about two seconds, mission first and then the ball
        // unlock.
        Assert.Contains("[ToastPanel] | Toast: Fred Ball Unlock", Run("wait 2"));

        Run("GameoverScript.RestartButton", "ReviveScript.ReviveClose");
        Assert.Equal("2", DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KActiveMission));
        // A restarted run closed at the revive screen completes the second mission, and after its
        // toast no toast panel remains.
        Assert.Contains("Toast: Mission 2 Complete", Run("wait 2"));
        Assert.DoesNotContain("[ToastPanel]", Run("wait 2"));
    }

    [Fact]
    public void ReviveCountsDownClearsObstaclesAndResumesPlay()
    {
        Start();
        // A spawned obstacle is created first so the revive can be seen clearing it.
        Run("HomeScript.PlayButton", "StageScript.StageSelect 0", "level 1", "SpawnGenerator.GenerateSpawn");
        GameObject obstacle = SpawnGenerator.Instance.SpawnParent.transform.GetChild(0).gameObject;
        GameManager.Instance.Revive();

        Run("ReviveScript.CompleteRevive");
        Assert.Contains("[CountDownPanel]", Screen);
        // The countdown starts at 3 and runs for three seconds.
        Assert.Equal("3", ReviveScript.Instance.CountDownImage.sprite.name);

        Run("wait 3");
        Assert.DoesNotContain("[CountDownPanel]", Screen);
        // After the countdown the obstacle is inactive and play resumes.
        Assert.False(obstacle.activeSelf);
        Assert.Equal(GameState.Playing, GameManager.Instance.GameState);
    }

    [Fact]
    public void PurchasesStayUnpaidAndChangeNothing()
    {
        Start();
        Assert.Contains("purchase: UnlockAll: not paid", Run("CommonScript.UnlockAll"));
        // The unlock purchase is not paid, so the unlock key stays empty.
        Assert.Equal(string.Empty, DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KIsUnlockAllObject));
        Assert.Contains("purchase: restore: nothing to restore", Run("SettingScript.RestorePurchaseButton"));
        Assert.Contains("share: screenshot of the game", Run("CommonScript.TapToShare"));
    }

    [Fact]
    public void AdsShowUntilAdblockIsActive()
    {
        Start();
        Assert.Contains("ad: interstitial", Run("HomeScript.PlayButton"));
        Assert.Contains("ad: banner", Run("StageScript.HomeButton"));

        // Setting the ads key to "FALSE" acts as an active ad block, so neither interstitial nor
        // banner appears.
        DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KIsAdsShow, "FALSE");
        Assert.DoesNotContain("ad: ", Run("HomeScript.PlayButton", "StageScript.HomeButton"));
        Assert.Contains("popup: Adblock: Adblock already activated.", Run("HomeScript.Adblock"));
    }

    [Fact]
    public void CameraAndEdgeCollidersFitTheScreen()
    {
        Start();
        Camera camera = Camera.main;
        // With size 6.5 and a 1080 by 1920 screen, the half width is 6.5 × 0.5625 = 3.65625.
        Assert.Equal(6.5f, camera.orthographicSize);
        Transform[] edges = camera.transform.Cast<Transform>().ToArray();
        Assert.Equal(new[] { "TopCollider", "BottomCollider", "RightCollider", "LeftCollider" }, edges.Select(e => e.name));
        // The top edge sits half a unit above the view, at 6.5 + 0.5 = 7.
        Assert.Equal(6.5f + 0.5f, edges[0].position.y, 3);
        // The top edge spans the full width, 2 × 3.65625 = 7.3125.
        Assert.Equal(6.5f * 1080 / 1920 * 2, edges[0].localScale.x, 3);
        // The left edge sits half a unit beyond the view, at -3.65625 - 0.5 = -4.15625.
        Assert.Equal(-6.5f * 1080 / 1920 - 0.5f, edges[3].position.x, 3);
        Assert.All(edges, edge => Assert.NotNull(edge.GetComponent<BoxCollider2D>()));
    }

    [Fact]
    public void SpawnedTargetsMoveBetweenTheirRowWhilePlayingAndTheDestroyerRemovesThem()
    {
        Start();
        Run("SpawnGenerator.GenerateSpawn");
        Transform target = SpawnGenerator.Instance.SpawnParent.transform.GetChild(0);
        Vector3 waiting = target.position;
        Run("wait 1");
        // Before play the spawned target stays where it was made.
        Assert.Equal(waiting, target.position);

        Run("HomeScript.PlayButton", "StageScript.StageSelect 0", "level 1", "wait 1");
        float row = target.position.y;
        Assert.True(row == 3 || row == 4);
        // 150 steps of 0.02 seconds give three seconds, long enough for a sweep past x = ±2.5 in
        // both directions.
        float[] xs = Enumerable.Range(0, 150).Select(_ => { Run("wait 0.02"); return target.position.x; }).ToArray();
        Assert.True(xs.Min() < -2.5f && xs.Max() > 2.5f);

        // Moving the target below the screen lets the destroyer remove it within one frame.
        target.position = new Vector3(0, -9, 0);
        Run("wait 0.02");
        Assert.Equal(0, SpawnGenerator.Instance.SpawnParent.transform.childCount);
    }

    [Fact]
    public void SceneHelpersSpinRampAndAddTheirRequiredParts()
    {
        Start();
        float speed = SpeedController.Speed;
        Transform spinning = HomeScript.Instance.HomePanel.transform.GetChild(0);
        Vector3 before = spinning.position;
        Run("wait 1");

        // The speed rises by about 0.02 per second.
        Assert.InRange(SpeedController.Speed - speed, 0.019f, 0.021f);
        Assert.NotEqual(before, spinning.position);
        Assert.NotNull(GameManager.Instance.Player.GetComponent<InputManager>());

        var image = new GameObject("Image").AddComponent<UnityEngine.UI.Image>();
        image.color = new Color(1, 0, 0, 0.2f);
        // The helpers change only alpha: 0.2 goes to 1 while red stays, then alpha drops to 0.
        image.ColorNonTransparent();
        Assert.Equal(new Color(1, 0, 0, 1), image.color);
        image.ColorTransparent();
        Assert.Equal(0, image.color.a);
        // SetPos2D sets z to 0 and keeps x and y.
        image.transform.SetPos2D(new Vector3(2, 3, 9));
        Assert.Equal(new Vector3(2, 3, 0), image.transform.position);
    }
}
