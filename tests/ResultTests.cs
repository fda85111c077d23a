/*
 * Opens the GameOver result screen with a stored outcome and level, then checks what it shows and
 * stores. This covers the order in which it tries the ad networks, its ad counters, the star
 * count, and where Next, Restart, Main Menu and the rate buttons lead. Condition 1 is a win and 2
 * a loss. Unless a test says otherwise, LevelCondition is 3.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests : Game
{
    void ShowResult(int condition, int level = 3)
    {
        PlayerPrefs.SetInt("Condition", condition);
        PlayerPrefs.SetInt("LevelCondition", level);
        Load("GameOver");
    }

    /// <summary>
    /// Keeps the ad readiness and load calls from the output and leaves out StartApp's showAd line.
    /// </summary>
    string[] Ads() => Printed("Advertisement", "Admob.is", "HZInterstitialAd.IsAvailable", "StartAppWrapper.loadAd");

    [Fact]
    public void AWonLevelShowsItsCoinsTheRatePromptAndTriesUnityAdsFirst()
    {
        PlayerPrefs.SetInt("currentCoins", 2);
        PlayerPrefs.SetInt("totalCoins", 7);
        ShowResult(1);
        Assert.True(Active("Won"));
        Assert.False(Active("Lost"));
        Assert.Equal("7", Text("TotalCoins"));
        Assert.Equal("2", Text("Coins"));
        Assert.True(Active("RateUs"));
        // On a fresh install, the win raises CBGameOver to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("CBGameOver"));
        Assert.Equal(new[] { "Advertisement.IsReady", "Admob.isInterstitialReady", "HZInterstitialAd.IsAvailable", "StartAppWrapper.loadAd" }, Ads());
    }

    [Fact]
    public void ALostLevelTriesHeyzapFirstAndWrapsItsAdCounterAtThree()
    {
        PlayerPrefs.SetInt("currentCoins", 2);
        ShowResult(2);
        Assert.True(Active("Lost"));
        Assert.False(Active("RateUs"));
        Assert.Equal("2", Text("Coins"));
        Assert.Contains("Sound: lose", output.ToString());
        // On a loss Heyzap is asked first, then Unity Ads, AdMob and StartApp.
        Assert.Equal(new[] { "HZInterstitialAd.IsAvailable", "Advertisement.IsReady", "Admob.isInterstitialReady", "StartAppWrapper.loadAd" }, Ads());
        Assert.Equal(1, PlayerPrefs.GetInt("ACGameOver"));
        // ACGameOver counts 1, then 2, then wraps to 0 on the third loss.
        ShowResult(2);
        Assert.Equal(2, PlayerPrefs.GetInt("ACGameOver"));
        ShowResult(2);
        Assert.Equal(0, PlayerPrefs.GetInt("ACGameOver"));
    }

    [Theory]
    [InlineData(85f, 1)]
    [InlineData(70f, 2)]
    [InlineData(55f, 3)]
    [InlineData(40f, 4)]
    [InlineData(39.9f, 5)]
    public void FewerStarsForMoreOfTheTimeUsed(float percent, int stars)
    {
        // A higher time_percent gives fewer stars: 85 gives 1, 70 gives 2, 55 gives 3 and 40 gives
        // 4, while 39.9 earns all 5.
        SharkMouth.time_percent = percent;
        ShowResult(1);
        Assert.Equal(stars, Enumerable.Range(1, 5).Count(i => Active("Star" + i)));
    }

    [Theory]
    [InlineData(3, 3, 4, 4)]
    [InlineData(2, 5, 3, 5)]
    [InlineData(10, 10, 10, 10)]
    public void NextAdvancesTheLevelAndOnlyTheNewestOpensOneMore(int level, int unlocked, int nextLevel, int nextUnlocked)
    {
        // Level 3 with 3 unlocked moves to 4 and unlocks 4. Level 2 with 5 unlocked moves to 3 and
        // leaves 5. Level 10 hides Next, yet calling it still reloads Level1 at level 10 with 10
        // unlocked.
        PlayerPrefs.SetInt("UnlockedLevel", unlocked);
        ShowResult(1, level);
        Assert.Equal(level < 10, Active("Next"));
        Play("call GameOver Next", "wait 0.1");
        Assert.Equal("Level1", Engine.scene);
        Assert.Equal(nextLevel, PlayerPrefs.GetInt("LevelCondition"));
        Assert.Equal(nextUnlocked, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void RestartAndMainMenuLeaveTheResultScreen()
    {
        ShowResult(2);
        // Restart shows Loading and reloads Level1 after about 2 s. Main Menu goes through Splash.
        Play("call GameOver Restart", "wait 1.9");
        Assert.True(Active("Loading"));
        Play("wait 0.2");
        Assert.Equal("Level1", Engine.scene);
        ShowResult(2);
        Play("call GameOver MainMenu", "wait 0.1");
        Assert.Equal("Splash", Engine.scene);
    }

    [Fact]
    public void TheRatePromptClosesOnNoYesAndLaterAndRateNowStopsIt()
    {
        ShowResult(1);
        // RateNo closes the prompt, and RateYes swaps it for RateUsNew. RateLater closes that
        // panel and leaves RateUs stored as 0. RateNow opens the store once and keeps the prompt
        // from showing on the next result.
        Play("call GameOver RateNo");
        Assert.False(Active("RateUs"));
        ShowResult(1);
        Play("call GameOver RateYes");
        Assert.False(Active("RateUs"));
        Assert.True(Active("RateUsNew"));
        Play("call GameOver RateLater");
        Assert.False(Active("RateUsNew"));
        Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
        Play("call GameOver RateNow");
        Assert.Single(Printed("Open URL"));
        ShowResult(1);
        Assert.False(Active("RateUs"));
    }
}
