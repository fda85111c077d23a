using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void SplashResetsTheAdCountersAndMovesOnToTheMainMenu()
    {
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
}

public class RateAndVideoTests : Game
{
    [Fact]
    public void MoreGamesAndRatingFromTheMenuOpenTheStoreAndStopTheResultScreensPrompt()
    {
        Load("main_Menu");
        Play("call MainMenu MoreGames", "call MainMenu rateUs");
        Assert.Equal(2, Printed("Open URL: https://play.google.com/store/apps/").Length);
        PlayerPrefs.SetInt("Condition", 1);
        Load("GameOver");
        Assert.True(Active("Won"));
        Assert.False(Active("RateUs"));
    }

    [Fact]
    public void AWatchedVideoCreditsTheKillsOnceAndALaterRestartHasTheWholeTarget()
    {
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
