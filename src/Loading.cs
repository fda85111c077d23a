/*
 * Runs at startup: it clears the ad counters and the AdColony flag used by the game-over screen,
 * keeps the screen from sleeping, and loads main_Menu two seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("LevelCB", 0);
        PlayerPrefs.SetInt("CBGameOver", 0);
        PlayerPrefs.SetInt("ACGameOver", 0);
        PlayerPrefs.SetInt("AdColony", 0);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Invoke("LoadingBarMoment", 2f);
    }
    public void LoadingBarMoment()
    {
        SceneManager.LoadScene("main_Menu");
    }
}
