/*
 * Loads each menu scene on its own and checks its delays and what it stores in PlayerPrefs. The
 * scenes run from the splash through the main menu, shark preview and settings to the level
 * selection with its locks. A second class covers state that outlives a scene: the store links
 * with the rate prompt, and the kills credited after a watched video. Waits bracket each delay, so
 * every test fixes both the delay and the scene reached.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void SplashResetsTheAdCountersAndMovesOnToTheMainMenu()
    {
        // Non-zero ad counters show that the splash clears them. The splash is still showing after
        // 1 s and has moved on by 3 s.
        PlayerPrefs.SetInt("CBGameOver", 4);
        PlayerPrefs.SetInt("ACGameOver", 2);
        Load("Splash");
        Play("wait 1");
        Assert.Equal("Splash", Engine.scene);
        Play("wait 2");
        Assert.Equal("main_Menu", Engine.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("CBGameOver") + PlayerPrefs.GetInt("ACGameOver"));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void TheMenuShowsTheStoredSoundAndSoundTogglesIt()
    {
        // A stored Sound of 1 is applied as soon as the menu loads, before any button is pressed.
        PlayerPrefs.SetInt("Sound", 1);
        Load("main_Menu");
        Assert.Equal("mute", Find("Sound").GetComponent<Image>().overrideSprite.name);
        Assert.True(AudioListener.pause);
        Play("call MainMenu Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("sound", Find("Sound").GetComponent<Image>().overrideSprite.name);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void PlayBackAndSelectEachLoadTheirSceneBehindTheLoadingPanel()
    {
        Load("main_Menu");
        // The Loading panel is up at 1.3 s and the next scene is in place by 1.5 s. The back and
        // select buttons in shark_Selection use the same delay.
        Play("call MainMenu Play", "wait 1.3");
        Assert.True(Active("Loading"));
        Play("wait 0.2");
        Assert.Equal("shark_Selection", Engine.scene);
        Play("call MainMenu selectButton back", "wait 1.5");
        Assert.Equal("main_Menu", Engine.scene);
        Play("call MainMenu Play", "wait 1.5", "call MainMenu selectButton select", "wait 1.5");
        Assert.Equal("LevelSelection", Engine.scene);
    }

    [Fact]
    public void TheSharkPreviewSwapsItsSpriteEveryTenSeconds()
    {
        Load("shark_Selection");
        var preview = Find("Shark").GetComponent<SpriteRenderer>();
        // The sprite is "shark locked" at 9.9 s, "shark unlocked" at 10.1 s, and locked again at
        // 20.1 s.
        Play("wait 9.9");
        Assert.Equal("shark locked", preview.sprite.name);
        Play("wait 0.2");
        Assert.Equal("shark unlocked", preview.sprite.name);
        Play("wait 10");
        Assert.Equal("shark locked", preview.sprite.name);
    }

    [Fact]
    public void SettingsOpenAndCloseAndEachControlLeavesOneIndicatorOn()
    {
        Load("main_Menu");
        Play("call MainMenu Setting");
        Assert.True(Active("Settings"));
        // Each pair is a method and the CarControl value it stores. That value is the index of the
        // only indicator left on, in the order Steering 0, Tilt 1, ButtonControl 2. For example,
        // Telt stores 1 and leaves only Tilt on.
        foreach (var (method, control) in new[] { ("Telt", 1), ("ButtonContol", 2), ("Steering", 0) })
        {
            Play("call MainMenu " + method);
            Assert.Equal(control, PlayerPrefs.GetInt("CarControl"));
            var on = new[] { "Steering", "Tilt", "ButtonControl" }.Select(Active).ToArray();
            Assert.Equal(Enumerable.Range(0, 3).Select(i => i == control), on);
        }
        Play("call MainMenu SettingClose");
        Assert.False(Active("Settings"));
    }

    [Fact]
    public void EscapeOpensTheQuitPanelAndItsButtonsCloseItOrQuit()
    {
        Load("main_Menu");
        // Escape opens the Quit panel, and its No closes it. onButtonClick instead goes through a
        // second AskToQuit panel.
        Play("key Escape", "wait 0.1");
        Assert.True(Active("Quit"));
        Play("call MainMenu No");
        Assert.False(Active("Quit"));
        Play("call MainMenu onButtonClick quit");
        Assert.True(Active("AskToQuit"));
        Play("call MainMenu onButtonClick no");
        Assert.False(Active("AskToQuit"));
        Assert.False(Application.quit);
        Play("call MainMenu onButtonClick yes");
        Assert.True(Application.quit);
        // Application.quit is reset so that the separate Yes handler is shown to quit on its own.
        Application.quit = false;
        Play("call MainMenu Yes");
        Assert.True(Application.quit);
    }

    [Fact]
    public void LevelOneIsOpenOnFirstRunAndLoadsAfterTheWaitAndBackReturnsToTheMenu()
    {
        Load("LevelSelection");
        // On a fresh install the selection stores UnlockedLevel 1. Level1's first child is hidden,
        // while a locked level shows it.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.False(Find("Level1").transform.GetChild(0).gameObject.activeSelf);
        // The click loads Level1 after about 2 s, not at 1.9 s, and stores 1 as LevelCondition.
        Play("click Level1", "wait 1.9");
        Assert.Equal("LevelSelection", Engine.scene);
        Play("wait 0.2");
        Assert.Equal("Level1", Engine.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelCondition"));
        Load("LevelSelection");
        // BackButton returns to main_Menu after the same delay.
        Play("call LevelSec BackButton", "wait 2.1");
        Assert.Equal("main_Menu", Engine.scene);
    }

    [Fact]
    public void ALockedLevelDoesNotLoadUntilLevelunlockaddOpensIt()
    {
        Load("LevelSelection");
        // Neither the click nor a direct call to Level2 loads it while UnlockedLevel is 1.
        Play("click Level2", "call LevelSec Level2", "wait 2.5");
        Assert.Equal("LevelSelection", Engine.scene);
        Assert.True(Find("Level2").transform.GetChild(0).gameObject.activeSelf);
        // levelunlockadd raises UnlockedLevel from 1 to 2 and hides Level2's lock child at once.
        Play("call LevelSec levelunlockadd");
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.False(Find("Level2").transform.GetChild(0).gameObject.activeSelf);
        Play("click Level2", "wait 2.1");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCondition"));
    }
}

public class RateAndVideoTests : Game
{
    [Fact]
    public void MoreGamesAndRatingFromTheMenuOpenTheStoreAndStopTheResultScreensPrompt()
    {
        Load("main_Menu");
        Play("call MainMenu MoreGames", "call MainMenu rateUs");
        // Both buttons print a Play Store link. Afterwards, a won result screen keeps the rate
        // prompt hidden.
        Assert.Equal(2, Printed("Open URL: https://play.google.com/store/apps/").Length);
        PlayerPrefs.SetInt("Condition", 1);
        Load("GameOver");
        Assert.True(Active("Won"));
        Assert.False(Active("RateUs"));
    }

    [Fact]
    public void AWatchedVideoCreditsTheKillsOnceAndALaterRestartHasTheWholeTarget()
    {
        // Level 2 has a target of 5 and a 3:00 limit, so two kills and 180 s give a loss with 3
        // still to go. The watched video reloads the level with a Total of 3 (5 minus the 2
        // kills), and a plain restart shows the full 5 again.
        PlayerPrefs.SetInt("LevelCondition", 2);
        Load("Level1");
        EatPrey(2);
        Play("wait 180");
        Assert.True(Active("Lost"));
        Play("call GameOver videoIsWatched", "wait 2.1");
        Assert.Equal("3", Text("Total"));
        Play("call GameManager Restart", "wait 0.1");
        Assert.Equal("5", Text("Total"));
    }
}
