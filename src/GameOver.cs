/*
 * Drives the end-of-level screen. Start reads the coin preferences and the "Condition" preference,
 * then shows the matching child panel: 1 is the first panel, 2 is the second panel with a lose
 * sound, and 3 is a skipped-level panel. It fills that panel's coin labels, and for outcomes 1 and
 * 2 it counts the visit and tries interstitial ad sources in a fallback order. It then lights star
 * objects based on SharkMouth.time_percent. The button handlers play the click sound and leave the
 * scene; Next first advances the LevelCondition and UnlockedLevel preferences. Every UI lookup
 * goes by child index, so the order of the hierarchy under this object is part of the contract.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameOver : MonoBehaviour
{
    /// <summary>
    /// Panels toggled by the rating flow: rateUs is the first prompt, and rateUsNew is the
    /// follow-up panel that RateYes opens.
    /// </summary>
    public GameObject loading, rateUs, rateUsNew;
    /// <summary>
    /// Star objects lit at the end of Start; at least five are needed, because low time_percent
    /// values index up to starArray[4].
    /// </summary>
    public GameObject[] starArray;
    public Sprite[] unlocksprit;
    public AudioClip gameLoseSound;

    AudioSource aud;
    /// <summary>
    /// Copies of the currentCoins and totalCoins preferences, read once in Start and only written
    /// to labels.
    /// </summary>
    int coins, totalCoins;

    public AudioClip clickButton;
    // Use this for initialization
    void Start()
    {
        coins = PlayerPrefs.GetInt("currentCoins");
        totalCoins = PlayerPrefs.GetInt("totalCoins");

        aud = GetComponent<AudioSource>();
        // Level 10 is the highest level Next will unlock, so on that level the sixth child of the
        // first panel is hidden; on any other level it is shown.
        if (PlayerPrefs.GetInt("LevelCondition") == 10)
        {
            transform.GetChild(0).transform.GetChild(0).transform.GetChild(5).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(0).transform.GetChild(0).transform.GetChild(5).gameObject.SetActive(true);
        }

        // Condition 1 panel: the rating prompt appears only while RateUs is 0, and the Rate
        // handlers keep it at 0 until RateNow stores 1.
        if (PlayerPrefs.GetInt("Condition") == 1)
        {
            if (PlayerPrefs.GetInt("RateUs") == 0)
            {
                rateUs.SetActive(true);
            }
            // Children 9 and 10 of the first panel each hold a Text as their first child; total
            // coins go to one and this run's coins to the other.
            transform.GetChild(0).transform.GetChild(0).transform.GetChild(9).transform.GetChild(0).GetComponent<Text>().text = totalCoins.ToString();
            transform.GetChild(0).transform.GetChild(0).transform.GetChild(10).transform.GetChild(0).GetComponent<Text>().text = coins.ToString();
            transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("StarCondition") == 1)
            {
                transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("StarCondition") == 2)
            {
                transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("StarCondition") == 3)
            {
                transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            }

            /********************************New Ads **********************************/
            PlayerPrefs.SetInt("CBGameOver", (PlayerPrefs.GetInt("CBGameOver") + 1));
            // CBGameOver, incremented just above, only grows here; Loading resets it to zero at
            // launch. The native banner is shown first, then the first ready interstitial source
            // is used: Unity Ads, then AdMob (reloaded after showing so the next one is ready),
            // then Heyzap. StartApp is loaded and shown when none of the others reports ready.
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.MIDDLE_LEFT, 0, "YOUR_NATIVE_AD_UNIT_ID_3", "Native3");
            if(Advertisement.IsReady())
            {
                Advertisement.Show();
            }
          else  if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
            else if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.fetch();
                Heyzap.HZInterstitialAd.show();
            }
            else
            {
                StartApp.StartAppWrapper.loadAd();
                StartApp.StartAppWrapper.showAd();
            }

        }
        // The Condition 2 panel uses different child indices (4 and 5) for the coin labels and
        // plays gameLoseSound once.
        if (PlayerPrefs.GetInt("Condition") == 2)
        {
            transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
            aud.PlayOneShot(gameLoseSound);
            transform.GetChild(0).transform.GetChild(1).transform.GetChild(4).transform.GetChild(0).GetComponent<Text>().text = totalCoins.ToString();
            transform.GetChild(0).transform.GetChild(1).transform.GetChild(5).transform.GetChild(0).GetComponent<Text>().text = coins.ToString();

            /********************************* New Ads ************************************/
            PlayerPrefs.SetInt("ACGameOver", (PlayerPrefs.GetInt("ACGameOver") + 1));
            // ACGameOver counts these visits modulo 3: after the increment it goes 1, 2, then 3 is
            // reset to 0, so it never stays above 2.
            if (PlayerPrefs.GetInt("ACGameOver") == 3)
            {
                PlayerPrefs.SetInt("ACGameOver", 0);
            }
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.MIDDLE_LEFT, 0, "YOUR_NATIVE_AD_UNIT_ID_3", "Native3");
            // Same fallback chain as outcome 1, but with Heyzap tried first and Unity Ads second.
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.fetch();
                Heyzap.HZInterstitialAd.show();
            }
            else if(Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
            else
            {
                StartApp.StartAppWrapper.loadAd();
                StartApp.StartAppWrapper.showAd();
            }
        }
        // Condition 3 shows the third panel and writes the skipped level number into its eighth
        // child; for example, LevelCondition 4 gives "You skipped level 4".
        if (PlayerPrefs.GetInt("Condition") == 3)
        {
            transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(0).transform.GetChild(2).GetChild(7).GetComponent<Text>().text = "You skipped level " + PlayerPrefs.GetInt("LevelCondition").ToString();
        }

        /******************************** Rest Star Conditions Apply *****************************************/
        if (SharkMouth.time_percent >= 85)
        {
            // Stars are cumulative and rise as time_percent falls: 85 or more lights one, 70 up to
            // 85 lights two, 55 up to 70 three, 40 up to 55 four, and below 40 all five. For
            // example, 60 falls in the third branch and lights starArray[0] to [2]. This block
            // runs for every Condition, including 3.
            starArray[0].SetActive(true);
        }
        else if (SharkMouth.time_percent < 85 && SharkMouth.time_percent >= 70)
        {
            starArray[0].SetActive(true);
            starArray[1].SetActive(true);
        }
        else if (SharkMouth.time_percent < 70 && SharkMouth.time_percent >= 55)
        {
            starArray[0].SetActive(true);
            starArray[1].SetActive(true);
            starArray[2].SetActive(true);
        }
        else if (SharkMouth.time_percent < 55 && SharkMouth.time_percent >= 40)
        {
            starArray[0].SetActive(true);
            starArray[1].SetActive(true);
            starArray[2].SetActive(true);
            starArray[3].SetActive(true);
        }
        else if (SharkMouth.time_percent < 40)
        {
            starArray[0].SetActive(true);
            starArray[1].SetActive(true);
            starArray[2].SetActive(true);
            starArray[3].SetActive(true);
            starArray[4].SetActive(true);
        }
    }
    //to call Main menu
    public void MainMenu()
    {
         // Loads the Splash scene immediately, without the two-second wait that Restart uses.
         loading.SetActive(true);
          Click();
         SceneManager.LoadScene("Splash");
    }
    //to call again with retry button

    public void Restart()
    {
        loading.SetActive(true);
        Click();
        // Replays by reloading the Level1 scene after wait's two-second delay; LevelCondition is
        // left as it is.
        StartCoroutine(wait());
    }
    public void videoIsWatched()
    {

        loading.SetActive(true);
        Click();
        // Sets the static AppController.videoWatched flag before the same delayed reload that
        // Restart uses.
        AppController.videoWatched = true;
        StartCoroutine(wait());
    }
    /// <summary>
    /// Keeps the loading overlay on screen for two seconds before the Level1 scene replaces this
    /// one.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2.0f);
        SceneManager.LoadScene("Level1");
        StopCoroutine(wait());
    }
    //to call Next level with next button
    public void Next()
    {
        {
            // The AdColony flag is raised from 0 to 1 on the first Next since launch; Loading
            // clears it back to 0.
            if (PlayerPrefs.GetInt("AdColony") == 0)
            {
                PlayerPrefs.SetInt("AdColony", 1);
            }
            loading.SetActive(true);
            // On the newest unlocked level below 10, both UnlockedLevel and LevelCondition go up
            // (4 of 4 becomes 5 of 5). On an older level only LevelCondition moves (2 of 5 becomes
            // 3 of 5). At level 10 of 10, or if LevelCondition exceeds UnlockedLevel, nothing
            // changes and the same level loads again.
            if (PlayerPrefs.GetInt("LevelCondition") == PlayerPrefs.GetInt("UnlockedLevel"))
            {
                if (PlayerPrefs.GetInt("UnlockedLevel") < 10)
                {
                    PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);   //add the new level 
                    PlayerPrefs.SetInt("LevelCondition", PlayerPrefs.GetInt("LevelCondition") + 1);
                }
            }
            else if (PlayerPrefs.GetInt("LevelCondition") < PlayerPrefs.GetInt("UnlockedLevel"))
            {
                PlayerPrefs.SetInt("LevelCondition", PlayerPrefs.GetInt("LevelCondition") + 1);
            }

            print(PlayerPrefs.GetInt("LevelCondition") + " This is the Next in gameover");
            Click();
            SceneManager.LoadScene("Level1");
        }
    }
    /// <summary>
    /// RateNo, RateYes and RateLater all keep RateUs at 0, so the prompt returns on the next
    /// Condition 1 game-over; only RateNow stores 1 and stops it.
    /// </summary>
    public void RateNo()
    {
        rateUs.SetActive(false);
        PlayerPrefs.SetInt("RateUs", 0);
    }
    public void RateYes()
    {
        rateUs.SetActive(false);
        // Swaps the first prompt for the follow-up panel.
        rateUsNew.SetActive(true);
        PlayerPrefs.SetInt("RateUs", 0);
    }
    public void RateLater()
    {
        rateUsNew.SetActive(false);
        PlayerPrefs.SetInt("RateUs", 0);
    }
    public void RateNow()
    {
        PlayerPrefs.SetInt("RateUs", 1);
        // Opens the store page; setting RateUs to 1 suppresses the prompt in later game-overs.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
    void Click()
    {
        // Needs aud, which is assigned in Start; every button handler routes its click sound
        // through here.
        aud.PlayOneShot(clickButton);
    }
}
