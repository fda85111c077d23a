/*
 * Runs the level-selection screen. Start makes sure at least one level is unlocked, enables the
 * buttons under levels up to the UnlockedLevel preference and hides their lock child. It then
 * wires each button to a public method, Level1 to Level10, found by reflection. A Level method
 * records the choice and, only if that level is unlocked, shows the loading overlay and starts
 * LoadLevel. LoadLevel fires ads, waits two seconds, stores the choice in LevelCondition and loads
 * the shared Level1 scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class LevelSec : MonoBehaviour
{
    /// <summary>
    /// Parent whose children are the level buttons in order; child i is level i+1, and its first
    /// child is the lock overlay.
    /// </summary>
    public Transform levels;
    public GameObject loading;
    /// <summary>
    /// This component's runtime type, used to look up the LevelN methods by name.
    /// </summary>
    Type classType;

    AudioSource aud;
    /// <summary>
    /// unlockLevelNum caches UnlockedLevel and gates every Level method; selectedLevel holds the
    /// last choice and is read later by LoadLevel.
    /// </summary>
    int unlockLevelNum, selectedLevel;

    public AudioClip clickButton;


    // Use this for initialization
    void Start()
    {
        print(PlayerPrefs.GetInt("LevelCondition") + " UnlockLevel");
        print(PlayerPrefs.GetInt("UnlockedLevel") + " Coundion");
        classType = this.GetType();
        aud = GetComponent<AudioSource>();


        // A missing preference reads as 0, so on first launch 1 is stored and level 1 is playable.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else
        {
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }


        // Unlocks buttons 0 to UnlockedLevel−1; UnlockedLevel must not exceed the number of
        // children under levels.
        for (int i = 0; i < PlayerPrefs.GetInt("UnlockedLevel"); i++)
        {
            levels.GetChild(i).GetComponent<Button>().interactable = true;
            levels.GetChild(i).GetChild(0).gameObject.SetActive(false);
        }

        // Each iteration declares its own lminfo, so each lambda calls its own method: child 0
        // gets Level1 and child 9 gets Level10. Only Level1 to Level10 exist, so any further child
        // would get null from GetMethod.
        for (int i = 0; i < levels.childCount; i++)
        {
            System.Reflection.MethodInfo lminfo = classType.GetMethod("Level" + (i + 1).ToString());
            levels.GetChild(i).GetComponent<Button>().onClick.AddListener(() =>
            {
                lminfo.Invoke(this, null);
            });
        }
    }

    private void Update()
    {
        // Checked every frame, so a purchase made while this screen is open hides the lock
        // overlays on the first ten buttons at once. It does not make those buttons interactable,
        // and it needs at least ten children.
        if (PlayerPrefs.GetInt("PremiumPurchased") == 1)
        {
            for (int i = 0; i < 10; i++)
            {
                levels.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Adds one unlocked level, sets the unlockleveladd flag and re-runs the unlock loop; unlike
    /// GameOver.Next, it does not cap the count at 10.
    /// </summary>
    public void levelunlockadd()
    {
        PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        PlayerPrefs.SetInt("unlockleveladd", 1);
        unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        unlockLevels(unlockLevelNum);
    }



    /// <summary>
    /// Enables the first num buttons and hides their locks; num must not exceed levels.childCount.
    /// </summary>
    void unlockLevels(int num)
    {
        for (int i = 0; i < num; i++)
        {
            levels.GetChild(i).GetComponent<Button>().interactable = true;
            levels.GetChild(i).GetChild(0).gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// The Level handlers share one pattern: store the choice in the Level preference even when the
    /// level is locked, then load only when unlockLevelNum covers it. For example, with 3 levels
    /// unlocked, Level5 writes 5 but does nothing else.
    /// </summary>
    public void Level1()
    {
        Click();
        print("Game");
        selectedLevel = 1;
        PlayerPrefs.SetInt("Level", selectedLevel);
        if (unlockLevelNum >= selectedLevel)
        {
            loading.gameObject.SetActive(true);
            StartCoroutine(LoadLevel());
        }
    }
    public void Level2()
    {
        // Of the ten handlers, only this one also resets Time.timeScale to 1.
        Time.timeScale = 1;
        Click();
        selectedLevel = 2;
        PlayerPrefs.SetInt("Level", selectedLevel);
        if (unlockLevelNum >= selectedLevel)
        {
            loading.gameObject.SetActive(true);
            StartCoroutine(LoadLevel());
        }
    }
    public void Level3()
    {
        Click();
        selectedLevel = 3;
        PlayerPrefs.SetInt("Level", selectedLevel);
        if (unlockLevelNum >= selectedLevel)
        {
            loading.gameObject.SetActive(true);
            StartCoroutine(LoadLevel());
        }
    }
    public void Level4()
    {
        Click();
        selectedLevel = 4;
        PlayerPrefs.SetInt("Level", selectedLevel);
        if (unlockLevelNum >= selectedLevel)
        {
            loading.gameObject.SetActive(true);
            StartCoroutine(LoadLevel());
        }
    }
    public void Level5()
    {
        Click();
        selectedLevel = 5;
        PlayerPrefs.SetInt("Level", selectedLevel);
        if (unlockLevelNum >= selectedLevel)
        {
            loading.gameObject.SetActive(true);
            StartCoroutine(LoadLevel());
        }
    }
    public void Level6()
    {
        Click();
        selectedLevel = 6;
        PlayerPrefs.SetInt("Level", selectedLevel);
        if (unlockLevelNum >= selectedLevel)
        {
            loading.gameObject.SetActive(true);
            StartCoroutine(LoadLevel());
        }
    }
    public void Level7()
    {
        Click();
        selectedLevel = 7;
        PlayerPrefs.SetInt("Level", selectedLevel);
        if (unlockLevelNum >= selectedLevel)
        {
            loading.gameObject.SetActive(true);
            StartCoroutine(LoadLevel());
        }
    }
    public void Level8()
    {
        Click();
        selectedLevel = 8;
        PlayerPrefs.SetInt("Level", selectedLevel);
        if (unlockLevelNum >= selectedLevel)
        {
            loading.gameObject.SetActive(true);
            StartCoroutine(LoadLevel());
        }
    }
    public void Level9()
    {
        Click();
        selectedLevel = 9;
        PlayerPrefs.SetInt("Level", selectedLevel);
        if (unlockLevelNum >= selectedLevel)
        {
            loading.gameObject.SetActive(true);
            StartCoroutine(LoadLevel());
        }
    }
    public void Level10()
    {
        Click();
        selectedLevel = 10;
        PlayerPrefs.SetInt("Level", selectedLevel);
        if (unlockLevelNum >= selectedLevel)
        {
            loading.gameObject.SetActive(true);
            StartCoroutine(LoadLevel());
        }
    }

    public void BackButton()
    {
        Click();
        loading.gameObject.SetActive(true);
        StartCoroutine(LoadMain());
    }

    /// <summary>
    /// The two-second delay lets the loading overlay show before main_Menu loads.
    /// </summary>
    IEnumerator LoadMain()
    {
        yield return new WaitForSeconds(2.0f);
        SceneManager.LoadScene("main_Menu");
    }

    IEnumerator LoadLevel()
    {
        // Ads are scheduled 0.1 s in and run during the two-second wait. LevelCondition is written
        // just before the load because every level uses the same scene name.
        Invoke("showAd", 0.1f);
        yield return new WaitForSeconds(2.0f);
        PlayerPrefs.SetInt("LevelCondition", selectedLevel);
        SceneManager.LoadScene("Level1");
    }

    void Click()
    {
        aud.PlayOneShot(clickButton);
    }

    /// <summary>
    /// Shows native banners on both sides, then calls showInterstitial and loadInterstitial, and
    /// repeats that pair when an interstitial reports ready.
    /// </summary>
    void showAd()
    {
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.MIDDLE_RIGHT, 0, "YOUR_NATIVE_AD_UNIT_ID_2", "Native2");
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.MIDDLE_LEFT, 0, "YOUR_NATIVE_AD_UNIT_ID_3", "Native3");
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().loadInterstitial();
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }
    }
}
