/*
 * Drives the game through whole player journeys, one per job: menus, driving, picking up and
 * delivering a patient, pausing, ending a run, sound, ads and the attract-mode traffic. Each fact
 * starts from the base class's freshly loaded SmallTown with an empty preferences file, issues
 * commands, then asserts on the engine's static objects, the captured console output and
 * PlayerPrefs. Because that state is shared, facts rely on running one at a time, and output
 * checks look either at the whole log or only at the part after a saved length.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, as a player would run it.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartsOnTheMainMenuWithMusicAdsAndCrossPromotion()
    {
        Assert.Equal(guiScript.MainState.MainMenu, Gui.mainState);
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("soundOffbtnForMenu"));
        Assert.True(soundScript.SoundInstance.gameAudio[0].isPlaying);
        Assert.False(soundScript.SoundInstance.gameAudio[0].mute);
        // Each ad network logs a line while the scene loads, so finding all five lines in the
        // captured output shows that every startup call was made.
        foreach (string line in new[] { "Unity Ads started", "Heyzap interstitial fetched", "StartApp ad loaded", "Banner shown", "Interstitial loaded" })
        {
            Assert.Contains(line, Output);
        }
        // With no crossmarketNum saved, the cross-promotion starts from its first icon.
        Assert.Equal("CrossIcon1", CrossMarket.Instance.currTex.name);
    }

    [Fact]
    public void LevelMenuGoesBackAndShowsLocksFromSavedProgress()
    {
        // Saving unlocklevel 4 before restarting opens levels 1 to 4: Lock4 is hidden, and in
        // LevelLocked's order the first two locks still active are Lock5 and Lock6.
        PlayerPrefs.SetInt("unlocklevel", 4);
        StartGame();
        Run("tap guiScript.LevelMode");
        Assert.Equal(guiScript.MainState.LevelMenu, Gui.mainState);
        Assert.Equal(new[] { "Lock5", "Lock6" }, Gui.LevelLocked.Where(o => o.activeInHierarchy).Select(o => o.name).Take(2));
        Assert.False(Shown("Lock4"));

        Run("tap guiScript.backFromLevles");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("levelMenu"));
        // The back key leaves the level menu just as the back button does.
        Run("tap guiScript.LevelMode", "key Escape");
        Assert.Equal(guiScript.MainState.MainMenu, Gui.mainState);
        Assert.False(Shown("levelMenu"));
    }

    [Fact]
    public void StartingALevelPlacesTheCarAndShowsOnlyItsPoints()
    {
        // Level 6 lies in the 5 to 8 band, so its timer starts at 130 and the label shows that
        // whole number.
        PlayLevel(6);
        AssertAt(Named("StartPoint6"), Car);
        // Only the sixth level's pick and end points stay active, listed in their Engine.Objects
        // order; every other level's points are hidden.
        Assert.Equal(new[] { "PickPoint6", "EndPoint6" }, Engine.Objects.Where(o => o.activeSelf && (o.name.StartsWith("PickPoint") || o.name.StartsWith("EndPoint"))).Select(o => o.name));
        Assert.Equal(130, ScoringScript.ScoringInstance.SecondsRemainig);
        Assert.Equal("130", Gui.RemainingTimeText.text);
        Assert.True(Shown("PlayingModeMenu") && Shown("CarFollowingCamera"));
        Assert.False(Shown("CameraAnimation") || Shown("levelMenu") || Shown("AiAmbulance"));
        Assert.Equal(guiScript.MainState.PlayingMenu, Gui.mainState);
    }

    [Fact]
    public void DrivesWithTheFiveButtons()
    {
        PlayLevel(1);
        // Holding accelerate for 4 s must reach a shown speed of 30 and carry the car past x = 150
        // from level 1's start.
        Run("tap guiScript.KeyDownEvent", "wait 4");
        Assert.Equal("30", Gui.speedText.text);
        Assert.True(Car.position.x > 150);

        // Half a second of right turn swings forward from +x toward -z, so z drops below -0.5; a
        // full second of left turn then brings z above +0.5, more than undoing it.
        Run("tap guiScript.KeyDownRightRotation", "wait 0.5", "tap guiScript.KeyUpRightRotation");
        Assert.True(Car.forward.z < -0.5f, "right turns clockwise seen from above");
        Run("tap guiScript.KeyDownLeftRotation", "wait 1", "tap guiScript.KeyUpLeftRotation");
        Assert.True(Car.forward.z > 0.5f);

        // Releasing accelerate and braking for 1 s must show speed 0, and the standstill position
        // is saved to measure reverse from.
        Run("tap guiScript.KeyUpEvent", "tap guiScript.KeyDownBrake", "wait 1");
        Assert.Equal("0", Gui.speedText.text);
        Vector3 stopped = Car.position;
        // Two seconds of reverse show 10 and move the car more than 5 units toward -z, against its
        // roughly +z facing.
        Run("tap guiScript.KeyUpBrake", "tap guiScript.KeyDownEventForReverse", "wait 2");
        Assert.Equal("10", Gui.speedText.text);
        Assert.True((Car.position - stopped).z < -5, "reverse moves against forward");
    }

    [Fact]
    public void ArrowPointsToThePatientThenToTheHospital()
    {
        PlayLevel(1);
        // At level 1's start the arrow faces +x; a tenth of a second after the pickup it faces the
        // hospital at (0.6, 0, 0.8), a unit direction since 0.36 + 0.64 = 1.
        Assert.Equal("(1.0, 0.0, 0.0)", Named("Arrow").transform.forward.ToString());
        Run("stay PickPoint1 TurnCollider 3.5", "wait 0.1");
        Assert.Equal("(0.6, 0.0, 0.8)", Named("Arrow").transform.forward.ToString());
    }

    [Fact]
    public void PickupTakesThreeSecondsInTheZoneAndLeavingResetsIt()
    {
        PlayLevel(1);
        // Pickup takes 3 s in the zone, so after 1 s the countdown reads 2.
        Run("stay PickPoint1 TurnCollider 1");
        Assert.True(Shown("StayFewSecondsMenu"));
        Assert.Equal("2", Gui.StayFewSecondsTxt.text);

        Run("exit PickPoint1 TurnCollider");
        Assert.False(Shown("StayFewSecondsMenu"));
        // After the exit, 2.5 s already shows "Go To Hospital" while FollowEndPoint stays false;
        // 0.6 s more gives 3.1 s, just over 3, and completes the pickup.
        Run("stay PickPoint1 TurnCollider 2.5");
        Assert.Equal("Go To Hospital", Gui.StayFewSecondsTxt.text);
        Assert.False(Levels.FollowEndPoint, "the exit reset the count to 3 s");

        Run("stay PickPoint1 TurnCollider 0.6");
        Assert.True(Levels.FollowEndPoint);
        Assert.False(Shown("PickPoint1") || Shown("StayFewSecondsMenu"));
    }

    [Fact]
    public void DeliveringCompletesTheLevelOnlyAfterPickup()
    {
        PlayLevel(1);
        // Reaching the hospital with no patient aboard must leave the level running.
        Run("enter EndPoint1 TurnCollider");
        Assert.Equal(guiScript.MainState.PlayingMenu, Gui.mainState);

        PickUpAndDeliver(1);
        // The seconds read right after delivery must be unchanged a second later, so the timer
        // stops when the level completes.
        float seconds = ScoringScript.ScoringInstance.SecondsRemainig;
        Run("wait 1");
        Assert.Equal(guiScript.MainState.LevelCompleteMenu, Gui.mainState);
        Assert.True(Shown("LevelCompleteMenu"));
        Assert.False(Shown("PlayingModeMenu") || Shown("EndPoint1") || Shown("nextBtnHideInLevelCmplt"));
        // Finishing level 1 saves unlocklevel 2.
        Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));
        Assert.Equal(seconds, ScoringScript.ScoringInstance.SecondsRemainig);
        Assert.True(Named("PlayerCar").rigidbody.isKinematic);
        Assert.False(Gui.Steering.GetComponent<tuchsteering>().enabled);
        Assert.Contains("Heyzap interstitial shown", Output);

        Run("tap guiScript.MainMenuFunction");
        // Level 18 is the last, so its completion menu shows nextBtnHideInLevelCmplt, which level
        // 1's completion keeps hidden.
        PlayLevel(18);
        PickUpAndDeliver(18);
        Assert.True(Shown("nextBtnHideInLevelCmplt"));
    }

    [Fact]
    public void NextLevelMovesOnAndFreesTheCarAfterAMoment()
    {
        PlayLevel(1);
        PickUpAndDeliver(1);
        // Next from level 1 starts level 2 at its start point with its 150 s and both its points
        // shown, and FollowEndPoint cleared.
        Run("tap guiScript.GoToNextLevel");
        Assert.Equal(2, Levels.currLevel);
        AssertAt(Named("StartPoint2"), Car);
        Assert.True(Shown("PickPoint2") && Shown("EndPoint2") && Shown("PlayingModeMenu"));
        Assert.False(Levels.FollowEndPoint || Shown("LevelCompleteMenu"));
        Assert.Equal(150, ScoringScript.ScoringInstance.SecondsRemainig);
        Assert.True(Gui.Steering.GetComponent<tuchsteering>().enabled);

        // The car is still kinematic right after the switch and is released within 0.3 s.
        Assert.True(Named("PlayerCar").rigidbody.isKinematic);
        Run("wait 0.3");
        Assert.False(Named("PlayerCar").rigidbody.isKinematic);
    }

    [Fact]
    public void RestartPutsTheCarBackAndTheHospitalReturnsAfterTwoSeconds()
    {
        PlayLevel(1);
        PickUpAndDeliver(1);
        // Restart after a delivery puts level 1 back at its start, shows the pick point again and
        // logs "Restart".
        Run("tap guiScript.RestartGame");
        AssertAt(Named("StartPoint1"), Car);
        Assert.True(Shown("PickPoint1") && Shown("PlayingModeMenu"));
        Assert.False(Shown("EndPoint1") || Shown("LevelCompleteMenu"));
        Assert.Contains("Restart", Output);
        // The hospital is still hidden at 1.9 s and back by 2.1 s, so it returns about 2 s after
        // the restart.
        Run("wait 1.9");
        Assert.False(Shown("EndPoint1"));
        Run("wait 0.2");
        Assert.True(Shown("EndPoint1"));
    }

    [Fact]
    public void HittingThePatientEndsTheRun()
    {
        PlayLevel(1);
        // Holding the right turn while hitting the patient checks that ending the run also clears
        // keyPressedRight.
        Run("tap guiScript.KeyDownRightRotation", "enter Patient1 TurnCollider");
        AssertRunEnded(false);
        Assert.False(Gui.keyPressedRight);
        Assert.Contains("Interstitial shown", Output);
    }

    /// <summary>
    /// End-of-run checks shared by both ways to lose: game over menu shown, the time-over image
    /// only when timeOver is true, steering disabled and time stopped with timeScale 0.
    /// </summary>
    static void AssertRunEnded(bool timeOver)
    {
        Assert.Equal(guiScript.MainState.GameOverMenu, Gui.mainState);
        Assert.True(Shown("GameOverMenu"));
        Assert.Equal(timeOver, Shown("TimeOverImage"));
        Assert.False(Shown("PlayingModeMenu") || Gui.Steering.GetComponent<tuchsteering>().enabled);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RunningOutOfTimeEndsTheRun()
    {
        // Level 17 has 100 s: after 99.5 s the label reads 1 for the 0.5 s left and the run goes
        // on; 0.6 s more passes zero, the label reads 0 and the run ends with the time-over image.
        PlayLevel(17);
        Run("wait 99.5");
        Assert.Equal("1", Gui.RemainingTimeText.text);
        Assert.Equal(guiScript.MainState.PlayingMenu, Gui.mainState);
        Run("wait 0.6");
        Assert.Equal("0", Gui.RemainingTimeText.text);
        AssertRunEnded(true);
    }

    [Fact]
    public void PausesAndResumesByButtonAndBackKey()
    {
        PlayLevel(1);
        // Five seconds on the pause menu leave the 150 s timer untouched and mute the music.
        Run("tap guiScript.PauseInPlayingMood", "wait 5");
        Assert.Equal(guiScript.MainState.PauseMenu, Gui.mainState);
        Assert.True(Shown("PauseMenu"));
        Assert.Equal(150, ScoringScript.ScoringInstance.SecondsRemainig);
        Assert.True(soundScript.SoundInstance.gameAudio[0].mute);
        Assert.Contains("Unity Ads video shown", Output);

        Run("tap guiScript.PlayInPauseMode", "wait 1");
        Assert.Equal(guiScript.MainState.PlayingMenu, Gui.mainState);
        Assert.True(Shown("PlayingModeMenu") && Gui.Steering.GetComponent<tuchsteering>().enabled);
        // One second of play after resuming takes the timer to 149, compared to two decimal
        // places.
        Assert.Equal(149, ScoringScript.ScoringInstance.SecondsRemainig, 2);

        // Escape toggles between playing and paused, taking timeScale to 0 and back to 1.
        Run("key Escape");
        Assert.Equal(guiScript.MainState.PauseMenu, Gui.mainState);
        Assert.Equal(0, Time.timeScale);
        Run("key Escape");
        Assert.Equal(guiScript.MainState.PlayingMenu, Gui.mainState);
        Assert.Equal(1, Time.timeScale);

        // Escape on a paused game resumes it like the play button, enabling steering again and
        // unmuting the music.
        Run("tap guiScript.PauseInPlayingMood", "key Escape");
        Assert.Equal(guiScript.MainState.PlayingMenu, Gui.mainState);
        Assert.True(Gui.Steering.GetComponent<tuchsteering>().enabled && !soundScript.SoundInstance.gameAudio[0].mute);
    }

    [Fact]
    public void SettingsOpenFromTheMainMenuAndFromPause()
    {
        Run("tap guiScript.ControlSettingFun");
        Assert.Equal(guiScript.MainState.SettingMenu, Gui.mainState);
        Assert.True(Shown("ControlSettingMenu"));
        Run("tap guiScript.ControlSettingExitFun");
        Assert.True(Shown("MainMenu"));

        PlayLevel(1);
        // Settings opened from the pause menu return to the pause menu, not to the main menu.
        Run("tap guiScript.PauseInPlayingMood", "tap guiScript.ControlSettingFun", "tap guiScript.ControlSettingExitFun");
        Assert.Equal(guiScript.MainState.PauseMenu, Gui.mainState);
        Assert.True(Shown("PauseMenu"));
        Assert.False(Shown("ControlSettingMenu") || Shown("MainMenu"));
    }

    [Fact]
    public void HowToPlayOpensAndCloses()
    {
        Run("tap guiScript.HowToPlayShowFun");
        Assert.Equal(guiScript.MainState.HowToPlayMenu, Gui.mainState);
        Assert.True(Shown("HowToPlayMenu") && !Shown("MainMenu"));
        Run("tap guiScript.HowToPlayQuitFun");
        Assert.True(Shown("MainMenu") && !Shown("HowToPlayMenu"));
        // Escape also closes How to Play and returns to the main menu.
        Run("tap guiScript.HowToPlayShowFun", "key Escape");
        Assert.Equal(guiScript.MainState.MainMenu, Gui.mainState);
        Assert.False(Shown("HowToPlayMenu"));
    }

    [Fact]
    public void QuitMenuAnswersNoAndYes()
    {
        // On the main menu Escape opens the quit menu, which shows a StartApp ad; No returns
        // without quitting, and Yes sets Engine.Quit.
        Run("key Escape");
        Assert.Equal(guiScript.MainState.QuitMenu, Gui.mainState);
        Assert.True(Shown("QuitMenu"));
        Assert.Contains("StartApp ad shown", Output);
        Run("tap guiScript.QuitNoFunction");
        Assert.True(Shown("MainMenu") && !Shown("QuitMenu"));
        Assert.False(Engine.Quit);
        Run("key Escape", "tap guiScript.QuitYesFunction");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void SoundToggleIsSaved()
    {
        // One tap mutes every game audio source and saves musicstate 1; after the restart they
        // start muted, and a second tap unmutes all of them and saves 0.
        Run("tap guiScript.SoundBtnTap");
        Assert.All(soundScript.SoundInstance.gameAudio, a => Assert.True(a.mute));
        Assert.True(Shown("soundOffbtnForMenu"));
        Assert.Equal(1, PlayerPrefs.GetInt("musicstate"));

        StartGame();
        Assert.All(soundScript.SoundInstance.gameAudio, a => Assert.True(a.mute));
        Run("tap guiScript.SoundBtnTap");
        Assert.All(soundScript.SoundInstance.gameAudio, a => Assert.False(a.mute));
        Assert.False(Shown("soundOffbtnForMenu"));
        Assert.Equal(0, PlayerPrefs.GetInt("musicstate"));
    }

    [Fact]
    public void MainMenuReloadsTheSceneAndKeepsTheInterstitialHolder()
    {
        // The holder and the current guiScript are kept so the objects after the reload can be
        // compared with them.
        GameObject holder = InterstitialAdShow.Instance.gameObject;
        guiScript before = Gui;
        PlayLevel(2);
        // Output up to here is skipped so the three banner lines are matched, in that order, only
        // from the menu tap on.
        int reload = Output.Length;
        Run("tap guiScript.PauseInPlayingMood", "tap guiScript.MainMenuFunction");
        // A different guiScript shows the scene was loaded again, and timeScale 1 shows the
        // pause's stopped time did not carry over.
        Assert.NotSame(before, Gui);
        Assert.Contains("Banner destroyed\nBanner loaded\nBanner shown", Output.Substring(reload));
        Assert.Equal(guiScript.MainState.MainMenu, Gui.mainState);
        Assert.True(Shown("MainMenu") && Shown("CameraAnimation") && Shown("AiAmbulance"));
        Assert.Equal(1, Time.timeScale);
        Assert.Same(holder, InterstitialAdShow.Instance.gameObject);
        // Exactly one object carries InterstitialAdShow, the same one as before, so the reload
        // neither dropped nor duplicated it.
        Assert.Equal(new[] { holder }, Engine.Objects.Where(o => o.GetComponent<InterstitialAdShow>() != null));
    }

    [Fact]
    public void MoreAppsAndShareOpenTheStore()
    {
        Run("tap guiScript.MoreApps", "tap guiScript.share");
        Assert.Contains("Opening URL https://play.google.com/store/apps/developer?id=", Output);
        Assert.Contains("Sharing \"", Output);
    }

    [Fact]
    public void ShowAdsButtonsReachTheirNetworks()
    {
        Run("tap ShowAds.HideBanner", "tap ShowAds.ShowBanner", "tap ShowAds.ShowInterstitial", "tap ShowAds.fetch");
        // Lines are trimmed and everything before "Banner hidden" is dropped, so the next seven
        // lines must come in exactly this order.
        string[] lines = Output.Split('\n').Select(l => l.Trim()).SkipWhile(l => l != "Banner hidden").ToArray();
        Assert.Equal(new[] { "Banner hidden", "Banner shown", "Interstitial shown", "Interstitial destroyed", "Interstitial loaded", "Heyzap started", "Heyzap interstitial fetched" }, lines.Take(7));
        Run("tap ShowAds.Restart");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void CrossPromotionTapOpensTheLinkAndShowsTheNextIcon()
    {
        // A click at (5, 5) misses the cross-promotion icon; (100, 200) hits it, opens its link,
        // moves to the second icon and saves crossmarketNum 2, yet after a restart the first icon
        // shows again.
        Run("click 5 5");
        Assert.DoesNotContain("Opening URL", Output);
        Run("click 100 200");
        Assert.Contains("Opening URL https://example.com/app1", Output);
        Assert.Equal("CrossIcon2", CrossMarket.Instance.currTex.name);
        Assert.Equal(2, PlayerPrefs.GetInt("crossmarketNum"));
        StartGame();
        Assert.Equal("CrossIcon1", CrossMarket.Instance.currTex.name);
    }

    [Fact]
    public void BannersScreenBackOrBackKeyRemovesBothBanners()
    {
        // Both the back button at (500, 300) and Escape must leave the Banners scene, which has no
        // guiScript: each removes both StartApp banners, matched only after the saved length, and
        // brings a guiScript back.
        foreach (string back in new[] { "click 500 300", "key Escape" })
        {
            Run("load Banners");
            Assert.Contains("StartApp STANDARD banner added at BOTTOM", Output);
            Assert.Contains("StartApp THREED banner added at TOP", Output);
            Assert.Null(Object.FindObjectOfType<guiScript>());
            int before = Output.Length;
            Run(back);
            Assert.Contains("StartApp banner removed at TOP", Output.Substring(before));
            Assert.Contains("StartApp banner removed at BOTTOM", Output.Substring(before));
            Assert.NotNull(Object.FindObjectOfType<guiScript>());
        }
    }

    [Fact]
    public void AiTrafficDrivesAndTurnsAndTheSceneryMoves()
    {
        // The camera position is saved to show that it moves during the attract scene.
        Vector3 camera = Named("CameraAnimation").transform.position;
        // After 1 s AiCar1 is at (-50, 0, 10) and HospitalSign has turned to 100 degrees, compared
        // to two decimal places.
        Run("wait 1");
        Assert.Equal("(-50.0, 0.0, 10.0)", Named("AiCar1").transform.position.ToString());
        Assert.Equal(100, Named("HospitalSign").transform.localEulerAngles.y, 2);
        Assert.NotEqual(camera.ToString(), Named("CameraAnimation").transform.position.ToString());

        // With both of AiCar1's sensors in TurnZone1 for half a second, turnRight becomes 1 and
        // the car's yaw reaches 90; when one sensor leaves, turnRight goes back to 0.
        Run("stay SensorLeft1 TurnZone1 0.5", "stay SensorRight1 TurnZone1 0.5");
        Assert.Equal(1, Named("AiCar1").GetComponent<AICarMovement>().turnRight);
        Assert.Equal(90, Named("AiCar1").transform.localEulerAngles.y, 2);
        Run("exit SensorLeft1 TurnZone1");
        Assert.Equal(0, Named("AiCar1").GetComponent<AICarMovement>().turnRight);

        // AiCar1 leaving PlayerCar's trigger logs "Car Collision".
        Run("exit AiCar1 PlayerCar");
        Assert.Contains("Car Collision", Output);
    }
}
