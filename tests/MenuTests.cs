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
