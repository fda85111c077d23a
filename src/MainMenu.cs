/*
 * Handles the main menu and shark-selection screens. Start applies the saved Sound preference to
 * the toggle sprite and to the global AudioListener. Update cycles a sprite on the selection
 * screen and opens the quit panel on Escape. The button handlers change scenes, settings panels,
 * rating and control mode. Scene changes share one coroutine, wait, which reads field i, set by
 * the caller, to pick the destination after 1.4 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject sou, mut, loading, steering, tilt, button, quit, askToQuit;

    /// <summary>
    /// Toggle sprites: sound is shown while the Sound preference is 0, and mute while it is 1.
    /// </summary>
    public Sprite sound, mute;

    public AudioClip clickButton;

    public Sprite[] unlocksprit;
    /// <summary>
    /// Set per scene; Update swaps the selection sprite only when this is true.
    /// </summary>
    public bool isSharkSelectionScene;

    AudioSource aud;

    /// <summary>
    /// Destination selector for wait: 1 loads shark_Selection, 2 main_Menu and 3 LevelSelection;
    /// any other value loads nothing.
    /// </summary>
    int i;
    float time;
    // Use this for initialization
    void Start()
    {

        aud = GetComponent<AudioSource>();

        // A missing Sound preference reads as 0, so sound starts on; a value of 1 pauses the
        // listener and sets the volume to zero.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            sou.GetComponent<Image>().overrideSprite = sound;
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }
        else
        {
            sou.GetComponent<Image>().overrideSprite = mute;
            AudioListener.pause = true;
            AudioListener.volume = 0;
        }

    }
    private void Update()
    {
        if (isSharkSelectionScene)
        {
            // time runs over a 20-second cycle: sprite 0 shows for the first ten seconds, then
            // sprite 1, then time resets. For example, at 14 s sprite 1 shows, and past 20 s the
            // cycle starts over.
            time += Time.deltaTime;
            if (time <= 10f)
            {
                transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = unlocksprit[0];

            }
            else
            {
                transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = unlocksprit[1];
            }

            if (time > 20f)
            {
                time = 0f;
            }
        }
        // Escape opens the quit panel on either scene; No hides it again.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quit.SetActive(true); 
        }
    }

    public void Play()
    {
        i = 1;
        Click();
        loading.SetActive(true);
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1.4f);
        if (i == 1)
        {
            SceneManager.LoadScene("shark_Selection");
        }
        else if (i == 2)
        {
            SceneManager.LoadScene("main_Menu");
        }
        else if (i == 3)
        {
            SceneManager.LoadScene("LevelSelection");
        }
        StopCoroutine(wait());
    }
    public void MoreGames()
    {
        Click();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void rateUs()
    {
        Click();
        PlayerPrefs.SetInt("RateUs", 1);
        PlayerPrefs.Save();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
    /// <summary>
    /// Button name strings drive a separate quit dialog, askToQuit; a matched name plays the click
    /// a second time.
    /// </summary>
    public void onButtonClick(string btn)
    {
        Click();
        if (btn == "quit")
        {
            Click();
            askToQuit.SetActive(true);
        }
        if (btn == "yes")
        {
            Click();
            Application.Quit();
        }
        if (btn == "no")
        {
            Click();
            askToQuit.SetActive(false);
        }
    }
    public void Sound()
    {
        // Flips between on (0) and off (1); the click plays only after unmuting, so it is audible.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            sou.GetComponent<Image>().overrideSprite = mute;
            AudioListener.pause = true;
            AudioListener.volume = 0;
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
            sou.GetComponent<Image>().overrideSprite = sound;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            Click();
        }
    }

    public void Setting()
    {
        // The settings panel is the third child of this object.
        transform.GetChild(2).gameObject.SetActive(true);
    }
    public void SettingClose()
    {
        transform.GetChild(2).gameObject.SetActive(false);
    }
    public void Steering()
    {
        // CarControl stores the chosen control mode as 0, 1 or 2, and exactly one of the three
        // matching panels stays active.
        PlayerPrefs.SetInt("CarControl", 0);
        steering.SetActive(true);
        tilt.SetActive(false);
        button.SetActive(false);
    }
    public void Telt()
    {
        PlayerPrefs.SetInt("CarControl", 1);
        steering.SetActive(false);
        tilt.SetActive(true);
        button.SetActive(false);
    }
    public void ButtonContol()
    {
        PlayerPrefs.SetInt("CarControl", 2);
        steering.SetActive(false);
        tilt.SetActive(false);
        button.SetActive(true);
    }
    public void Yes()
    {
        Click();
        Application.Quit();
    }
    public void No()
    {
        Click();
        quit.SetActive(false);
    }

    void Click()
    {
        aud.PlayOneShot(clickButton);
    }
    public void selectButton(string b)
    {
        // back and select reuse wait by setting i; UnLockAll only plays the click.
        if (b == "back")
        {
            i = 2;
            Click();

            loading.SetActive(true);
            StartCoroutine(wait());

        }
        if (b == "select")
        {
            i = 3;
            Click();
            loading.SetActive(true);
            StartCoroutine(wait());
        }
        if (b == "UnLockAll")
        {
            Click();
        }
    }
}
