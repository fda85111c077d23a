/*
 * Drives the Level1 scene through the host's commands and checks what each level shows, stores and
 * does over time. Every test first stores a level number under LevelCondition and then loads the
 * same Level1 scene, so the level is chosen by that stored value and not by the scene name. Each
 * level ends by loading GameOver with Condition 1 for a win or 2 for a loss. Waits are set just
 * before and just after each delay, so every test fixes the timing as well as the result.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Game
{
    /// <summary>
    /// The level must be stored before Load. The short wait runs the first frames before anything
    /// is read.
    /// </summary>
    void StartLevel(int level)
    {
        PlayerPrefs.SetInt("LevelCondition", level);
        Load("Level1");
        Play("wait 0.1");
    }

    /// <summary>
    /// Each row gives the level, its active prey count, the mission target shown in both Total and
    /// Current, and the starting clock. Only level 10 hides the skip button.
    /// </summary>
    [Theory]
    [InlineData(1, 5, "3", "3:00")]
    [InlineData(2, 8, "5", "3:00")]
    [InlineData(3, 10, "6", "3:30")]
    [InlineData(4, 12, "10", "4:10")]
    [InlineData(5, 17, "12", "4:20")]
    [InlineData(6, 22, "15", "5:20")]
    [InlineData(7, 24, "18", "5:40")]
    [InlineData(8, 30, "21", "6:00")]
    [InlineData(9, 30, "24", "6:20")]
    [InlineData(10, 30, "27", "6:40")]
    public void EachLevelActivatesItsPreyAndSetsTargetAndTimeLimit(int level, int prey, string target, string time)
    {
        StartLevel(level);
        Assert.Equal(prey, ActivePrey().Length);
        Assert.Equal(target, Text("Total"));
        Assert.Equal(target, Text("Current"));
        Assert.Equal(time, Text("Time"));
        Assert.Equal(level < 10, Active("SkipButton"));
    }

    [Fact]
    public void EatingPreyCountsTheMissionDownAndEarnsCoinsAndTheLastPreyWins()
    {
        // Starting from 10 coins makes the gain visible. One kill stores 1 in currentCoins and
        // raises totalCoins to 11.
        PlayerPrefs.SetInt("totalCoins", 10);
        StartLevel(1);
        var first = ActivePrey()[0];
        EatPrey(1);
        Assert.False(Active(first));
        Assert.Equal("2", Text("Current"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentCoins"));
        Assert.Equal(11, PlayerPrefs.GetInt("totalCoins"));
        // Level 1 has a target of 3, so the second and third kills end the level as a win, with
        // Condition 1.
        EatPrey(2);
        Assert.Equal("GameOver", Engine.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Condition"));
        // The win also records time_percent, which the result screen turns into stars.
        Assert.InRange(SharkMouth.time_percent, 2.2f, 2.4f);
    }

    [Fact]
    public void TheTimerCountsDownAndTheLevelIsLostWhenItRunsOut()
    {
        StartLevel(1);
        Play("wait 60");
        Assert.Equal("2:00", Text("Time"));
        // Level 1 allows 3:00. At 0.1 + 60 + 119.8 = 179.9 s the level is still running, and by
        // 180.1 s it is lost with Condition 2.
        Play("wait 119.8");
        Assert.Equal("Level1", Engine.scene);
        Play("wait 0.2");
        Assert.Equal("GameOver", Engine.scene);
        Assert.Equal(2, PlayerPrefs.GetInt("Condition"));
    }

    [Fact]
    public void PauseStopsTimeAndAudioAndTriesEachAdNetworkInTurnOnceAndResumeRestoresThem()
    {
        StartLevel(1);
        // While paused, the five seconds do not move the clock. The ad calls come out in this
        // fixed order, ending with StartApp loading and then showing.
        Play("call GameManager Pause", "wait 5");
        Assert.True(Active("PausePanel"));
        Assert.True(AudioListener.pause);
        Assert.Equal("3:00", Text("Time"));
        Assert.Equal(new[] { "Advertisement.IsReady", "Admob.isInterstitialReady", "HZInterstitialAd.IsAvailable", "StartAppWrapper.loadAd", "StartAppWrapper.showAd" },
            Printed("Advertisement", "Admob.is", "HZ", "StartApp"));
        Play("call GameManager Resume", "wait 1");
        Assert.False(Active("PausePanel"));
        Assert.False(AudioListener.pause);
        // One second after resuming, the clock has moved from 3:00 to 2:59.
        Assert.Equal("2:59", Text("Time"));
        Play("call GameManager Pause");
        // The output keeps every line printed since the test began. So a single Advertisement line
        // means the second pause did not ask Unity Ads again.
        Assert.Single(Printed("Advertisement"));
    }

    [Fact]
    public void TheSoundButtonTogglesAndStoresTheSound()
    {
        StartLevel(1);
        Play("call GameManager Sound");
        // A stored Sound of 1 means muted: the listener is paused and the button shows the mute
        // sprite. A second press stores 0 again.
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(AudioListener.pause);
        Assert.Equal("mute", Find("SoundButton").GetComponent<Image>().overrideSprite.name);
        Play("call GameManager Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void RestartReloadsTheLevelAndMainMenuGoesThroughTheSplash()
    {
        StartLevel(1);
        // Restart is pressed while paused, so the timeScale check shows that the reload runs time
        // again.
        Play("call GameManager Pause", "call GameManager Restart", "wait 0.1");
        Assert.Equal("Level1", Engine.scene);
        Assert.Equal(1, Time.timeScale);
        // The main menu button goes to Splash, not straight to main_Menu.
        Play("call GameManager MainMenu", "wait 0.1");
        Assert.Equal("Splash", Engine.scene);
    }

    [Fact]
    public void SkipLevelAsksAndYesShowsTheResultAsSkippedAndNoGoesBackToTheGame()
    {
        StartLevel(1);
        Play("call GameManager SkipLevel");
        Assert.True(Active("SkipPanel"));
        // The question stops time. No hides it and sets timeScale back to 1.
        Assert.Equal(0, Time.timeScale);
        Play("call GameManager SkipLevelNo");
        Assert.False(Active("SkipPanel"));
        Assert.Equal(1, Time.timeScale);
        // Yes reaches GameOver within 3.1 s and shows the result as skipped, naming the level.
        Play("call GameManager SkipLevel", "call GameManager SkipLevelYes", "wait 3.1");
        Assert.Equal("GameOver", Engine.scene);
        Assert.True(Active("Skipped"));
        Assert.Equal("You skipped level 1", Text("Message"));
    }

    [Fact]
    public void CameraChangeLeavesExactlyOneCameraOn()
    {
        StartLevel(1);
        Play("call GameManager CameraChange");
        Assert.Equal(new[] { false, true }, new[] { Active("Camera1"), Active("Camera2") });
        Play("call GameManager CameraChange");
        Assert.Equal(new[] { true, false }, new[] { Active("Camera1"), Active("Camera2") });
    }

    [Fact]
    public void FishSwimTheirLoopOfWayPoints()
    {
        StartLevel(1);
        // Fish1 heads along +x and has switched WayPoint0 off by 5 s. At 19 s only WayPoint0 is
        // on, and at 21 s all four are on again, so the waypoints' active flags track the fish's
        // progress round its loop.
        Play("wait 5");
        Assert.False(Active("Fish1WayPoint0"));
        Assert.True(Find("Fish1").transform.forward.x > 0.9f);
        Play("wait 14");
        Assert.Equal(new[] { true, false, false, false }, Enumerable.Range(0, 4).Select(i => Active("Fish1WayPoint" + i)));
        Play("wait 2");
        Assert.True(Enumerable.Range(0, 4).All(i => Active("Fish1WayPoint" + i)));
    }

    [Fact]
    public void PreyWalkTheirLoopAtTheAnimatorsSpeedAndDieAfterDeadCall()
    {
        // Level 8 is used so that Prey15 is among the active prey. After 10 s it is near z = 20.
        StartLevel(8);
        var prey = Find("Prey15");
        Play("wait 10");
        Assert.InRange(prey.transform.position.z, 19.5f, 20.5f);
        Play("wait 20");
        Assert.False(Active("WayPoint0"));
        Assert.True(prey.transform.forward.x > 0.9f);
        // DeadCall is made directly, without the shark. The prey stays active at 1.6 s and is gone
        // by 1.8 s.
        prey.GetComponent<Prey>().DeadCall();
        Play("wait 1.6");
        Assert.True(prey.activeSelf);
        Play("wait 0.2");
        Assert.False(prey.activeSelf);
    }

    [Fact]
    public void TheSignTurnsToTheMainCameraEverySixSeconds()
    {
        StartLevel(1);
        // Moving the camera to z = 50 places it ahead of the sign, so facing it gives a forward z
        // near 1. At 5.9 s the sign still faces away, and by 6.1 s it has turned.
        Find("Camera1").transform.position = new Vector3(10, 0, 50);
        Play("wait 5.8");
        Assert.True(Find("Sign").transform.forward.z < 0);
        Play("wait 0.2");
        Assert.True(Find("Sign").transform.forward.z > 0.99f);
    }
}
