/*
 * Checks each rule the jobs rest on across all its cases: per-level time limits, level state and
 * start point for all eighteen levels, the next-level chain and its end, restart, progress that
 * never goes back, back-key routes, saved music state and which collider a trigger counts.
 * TimeLimit and AssertLevel hold the expected values that several facts share. The SetLevel and
 * restart loops return to the main menu before each level, so every level starts from the same
 * state.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, each across all its cases.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Levels 1 to 4 get 150 s, 5 to 8 get 130, 9 to 16 get 110, and 17 and above get 100; for
    /// example, level 8 gives 130 and level 9 gives 110.
    /// </summary>
    static float TimeLimit(int level)
    {
        return level <= 4 ? 150 : level <= 8 ? 130 : level <= 16 ? 110 : 100;
    }

    static void AssertLevel(int level)
    {
        Assert.Equal(level, Levels.currLevel);
        // levelState holds the zero-based level, so level 1 expects the enum's value 0 and level
        // 18 the value 17.
        Assert.Equal((LevelManager.LevelState)(level - 1), Levels.levelState);
        Assert.Equal(TimeLimit(level), ScoringScript.ScoringInstance.SecondsRemainig);
        AssertAt(Named("StartPoint" + level), Car);
        Assert.True(Shown("PickPoint" + level));
    }

    [Fact]
    public void SetLevelGivesEachLevelItsTimerStateAndStart()
    {
        for (int level = 1; level <= 18; level++)
        {
            Run("tap guiScript.MainMenuFunction");
            PlayLevel(level);
            AssertLevel(level);
        }
    }

    [Fact]
    public void NextLevelLeadsFromEachLevelToTheNextAndStopsAt18()
    {
        PlayLevel(1);
        for (int level = 2; level <= 18; level++)
        {
            // Each step delivers the level just played, then moves on, so AssertLevel sees every
            // band change, such as 150 to 130 between levels 4 and 5.
            PickUpAndDeliver(level - 1);
            Run("tap guiScript.GoToNextLevel");
            AssertLevel(level);
            Assert.True(Shown("EndPoint" + level));
        }
        // Next from level 18 stays on 18, while unlocklevel reaches 19, one past the last level.
        PickUpAndDeliver(18);
        Run("tap guiScript.GoToNextLevel");
        Assert.Equal(18, Levels.currLevel);
        Assert.Equal(19, PlayerPrefs.GetInt("unlocklevel"));
    }

    [Fact]
    public void RestartResetsEachLevelAndBringsBackItsHospital()
    {
        for (int level = 1; level <= 18; level++)
        {
            Run("tap guiScript.MainMenuFunction");
            PlayLevel(level);
            // Accelerating first means the restart must also clear keyPressedSpeed; the hospital
            // must be back 2.1 s later.
            Run("tap guiScript.KeyDownEvent", "wait 1");
            PickUpAndDeliver(level);
            Run("tap guiScript.RestartGame");
            AssertLevel(level);
            Assert.False(Levels.FollowEndPoint || Gui.keyPressedSpeed);
            Run("wait 2.1");
            Assert.True(Shown("EndPoint" + level));
        }
    }

    [Fact]
    public void ProgressOnlyMovesForwardAndTheLocksFollowIt()
    {
        // With unlocklevel 4, finishing level 2 leaves it at 4 and Lock5 stays; finishing level 4
        // raises it to 5, clears Lock5 and keeps Lock6.
        PlayerPrefs.SetInt("unlocklevel", 4);
        StartGame();
        PlayLevel(2);
        PickUpAndDeliver(2);
        Assert.Equal(4, PlayerPrefs.GetInt("unlocklevel"));
        Assert.True(Named("Lock5").activeSelf);

        Run("tap guiScript.MainMenuFunction");
        PlayLevel(4);
        PickUpAndDeliver(4);
        Assert.Equal(5, PlayerPrefs.GetInt("unlocklevel"));
        Assert.False(Named("Lock5").activeSelf);
        Assert.True(Named("Lock6").activeSelf);
    }

    [Fact]
    public void BackKeyLeavesSettingsForWhereTheyWereOpened()
    {
        // Escape leaves settings for the menu they were opened from; when that menu is pause, time
        // stays stopped.
        Run("tap guiScript.ControlSettingFun", "key Escape");
        Assert.Equal(guiScript.MainState.MainMenu, Gui.mainState);
        Assert.True(Shown("MainMenu") && !Shown("ControlSettingMenu"));

        PlayLevel(1);
        Run("key Escape", "tap guiScript.ControlSettingFun", "key Escape");
        Assert.Equal(guiScript.MainState.PauseMenu, Gui.mainState);
        Assert.True(Shown("PauseMenu"));
        Assert.False(Shown("ControlSettingMenu") || Shown("MainMenu"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void BackKeyIsIgnoredOnGameOver()
    {
        PlayLevel(1);
        // Escape after a game over must not open the pause menu.
        Run("enter Patient1 TurnCollider", "key Escape");
        Assert.Equal(guiScript.MainState.GameOverMenu, Gui.mainState);
        Assert.True(Shown("GameOverMenu") && !Shown("PauseMenu"));
    }

    [Fact]
    public void SavedMusicStateDecidesTheMuteAtStartAndAfterResuming()
    {
        // With nothing saved, resuming and restarting play the music; 0 behaves the same; 1 mutes
        // both sources and shows the off button at start, and music stays muted after resuming.
        AudioSource music = soundScript.SoundInstance.gameAudio[0];
        PlayLevel(1);
        Run("tap guiScript.PauseInPlayingMood", "tap guiScript.PlayInPauseMode");
        Assert.False(music.mute, "with nothing saved, resuming plays the music again");
        Run("tap guiScript.PauseInPlayingMood", "tap guiScript.RestartGame");
        Assert.False(music.mute, "with nothing saved, restarting plays the music again");

        PlayerPrefs.SetInt("musicstate", 0);
        StartGame();
        // The source is read again after each StartGame, so the checks use the one the current
        // scene holds.
        music = soundScript.SoundInstance.gameAudio[0];
        Assert.False(music.mute || Shown("soundOffbtnForMenu"));
        PlayLevel(1);
        Run("tap guiScript.PauseInPlayingMood", "tap guiScript.PlayInPauseMode");
        Assert.False(music.mute);

        PlayerPrefs.SetInt("musicstate", 1);
        StartGame();
        music = soundScript.SoundInstance.gameAudio[0];
        Assert.True(music.mute && soundScript.SoundInstance.gameAudio[1].mute && Shown("soundOffbtnForMenu"));
        PlayLevel(1);
        Run("tap guiScript.PauseInPlayingMood", "tap guiScript.PlayInPauseMode");
        Assert.True(music.mute);
    }

    [Fact]
    public void TriggersCountOnlyThePlayersSensor()
    {
        PlayLevel(1);
        // TurnZone1 touching the patient and PlayerCar staying 3.5 s at the pick point must change
        // nothing; only TurnCollider counts, so after a real pickup, PlayerCar reaching EndPoint1
        // still leaves the level running.
        Run("enter Patient1 TurnZone1", "stay PickPoint1 PlayerCar 3.5");
        Assert.Equal(guiScript.MainState.PlayingMenu, Gui.mainState);
        Assert.False(Levels.FollowEndPoint);

        Run("stay PickPoint1 TurnCollider 3.5", "enter EndPoint1 PlayerCar");
        Assert.Equal(guiScript.MainState.PlayingMenu, Gui.mainState);
    }
}
