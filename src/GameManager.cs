/*
 * Sets up a level and runs the in-level menu buttons. When isGamePlay is set, Start reads the
 * saved LevelCondition, turns on a number of prey children, sets the kill target and time_time's
 * total_time, and publishes the target through the static currentCounter. The saved Sound value 1
 * means muted, and every handler that unfreezes the game applies that value to AudioListener
 * again. Pause freezes time and shows ads on its first call. Resume and Restart remove the native
 * banners, while MainMenu, Restart and the skip flow restore timeScale and then load another
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
using StartApp;
using UnityEngine.Advertisements;
using admob;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Parent of the prey objects. Levels 1 to 7 need at least 30 children here, because the first
	/// pick is Random.Range(0, 30) and its upper bound is exclusive, which allows indices up to 29.
	/// </summary>
	public Transform prey;
	public AudioClip clickButton;
	public Sprite soundImage;
	public Sprite muteImage;
	/// <summary>
	/// Sound button. Its Image shows soundImage or muteImage, and the sprite is set through
	/// overrideSprite rather than sprite.
	/// </summary>
	public Transform sou;
	public GameObject camera1;
	public GameObject camera2;
	/// <summary>
	/// Static, so one value is shared by all instances and kept across scene loads. Start
	/// overwrites it with the new target on every level start.
	/// </summary>
	public static int currentCounter;
	private AudioSource aud;
	private Text current;
	private Text total;
	private Text min;
	private time_time time;
	/// <summary>
	/// Kill target for this level. Start chooses it from LevelCondition and may lower it after a
	/// watched video.
	/// </summary>
	private int missionCount;
	public GameObject loading;
	/// <summary>
	/// When false, Start only fetches the AudioSource and skips all level setup. The button
	/// handlers still rely on the child indices they use.
	/// </summary>
	public bool isGamePlay;
	/// <summary>
	/// Set by the first Pause and never cleared in this class, so ads are shown at most once per
	/// loaded instance.
	/// </summary>
	private bool ispaused;

	void Start ()
	{
		aud = GetComponent<AudioSource> ();
		if (isGamePlay) {
			print ("LevelCondittion " + PlayerPrefs.GetInt ("LevelCondition"));
			// Child indices follow the scene layout. time_time sits on the first child of the
			// Canvas-tagged object's third child. Under this object, child 1 holds the current
			// text (its child 0) and the total text (its child 2).
			time = GameObject.FindWithTag ("Canvas").transform.GetChild (2).transform.GetChild (0).GetComponent<time_time> ();
			current = transform.GetChild (1).transform.GetChild (0).GetComponent<Text> ();
			total = transform.GetChild (1).transform.GetChild (2).GetComponent<Text> ();
			min = transform.GetChild (2).transform.GetChild (0).GetComponent<Text> ();
			// PlayerPrefs.GetInt returns 0 when LevelCondition was never saved, so a missing key
			// goes to the final else branch.
			if (PlayerPrefs.GetInt ("LevelCondition") == 1) {
				// Each pick detaches the chosen child, which removes it from prey's children and
				// shifts later siblings down. The exclusive upper bound therefore drops by one per
				// pick, so the index stays in range and no child is chosen twice. Example: with 30
				// children the first pick is 0..29, which leaves 29 children for the next pick of
				// 0..28.
				int x = Random.Range (0, 30);
				prey.GetChild (x).gameObject.SetActive (true);
				prey.GetChild (x).transform.SetParent (null);
				x = Random.Range (0, 29);
				prey.GetChild (x).gameObject.SetActive (true);
				prey.GetChild (x).transform.SetParent (null);
				x = Random.Range (0, 28);
				prey.GetChild (x).gameObject.SetActive (true);
				prey.GetChild (x).transform.SetParent (null);
				x = Random.Range (0, 27);
				prey.GetChild (x).gameObject.SetActive (true);
				prey.GetChild (x).transform.SetParent (null);
				x = Random.Range (0, 26);
				prey.GetChild (x).gameObject.SetActive (true);
				prey.GetChild (x).transform.SetParent (null);
				// Level 1 turns on five prey for a target of three kills and a total_time of 180.
				missionCount = 3;
				time.total_time = 180;
			} else if (PlayerPrefs.GetInt ("LevelCondition") == 2) {
				// Same detach-and-shrink picking as level 1. Eight prey are picked, with bounds
				// from 30 down to 23, for a target of five.
				int a = Random.Range (0, 30);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 29);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 28);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 27);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 26);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 25);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 24);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 23);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				missionCount = 5;
				time.total_time = 180;
			} else if (PlayerPrefs.GetInt ("LevelCondition") == 3) {
				// Ten prey are picked, with bounds from 30 down to 21, for a target of six and a
				// total_time of 210.
				int a = Random.Range (0, 30);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 29);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 28);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 27);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 26);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 25);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 24);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 23);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 22);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 21);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				missionCount = 6;
				time.total_time = 210;
			} else if (PlayerPrefs.GetInt ("LevelCondition") == 4) {
				// Twelve prey are picked, with bounds from 30 down to 19, for a target of ten and
				// a total_time of 250.
				int a = Random.Range (0, 30);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 29);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 28);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 27);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 26);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 25);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 24);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 23);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 22);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 21);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 20);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 19);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				missionCount = 10;
				time.total_time = 250;
			} else if (PlayerPrefs.GetInt ("LevelCondition") == 5) {
				// Seventeen prey are picked, with bounds from 30 down to 14, for a target of
				// twelve and a total_time of 260.
				int a = Random.Range (0, 30);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 29);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 28);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 27);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 26);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 25);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 24);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 23);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 22);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 21);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 20);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 19);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 18);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 17);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 16);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 15);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 14);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				missionCount = 12;
				time.total_time = 260;
			} else if (PlayerPrefs.GetInt ("LevelCondition") == 6) {
				// Twenty-two prey are picked, with bounds from 30 down to 9, for a target of
				// fifteen and a total_time of 320.
				int a = Random.Range (0, 30);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 29);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 28);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 27);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 26);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 25);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 24);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 23);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 22);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 21);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 20);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 19);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 18);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 17);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 16);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 15);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 14);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 13);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 12);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 11);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 10);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 9);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				missionCount = 15;
				time.total_time = 320;
			} else if (PlayerPrefs.GetInt ("LevelCondition") == 7) {
				// Twenty-four prey are picked, with bounds from 30 down to 7, for a target of
				// eighteen and a total_time of 340. This is the largest number of picks, and it
				// still leaves six children under prey.
				int a = Random.Range (0, 30);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 29);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 28);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 27);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 26);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 25);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 24);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 23);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 22);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 21);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 20);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 19);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 18);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 17);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 16);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 15);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 14);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 13);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 12);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 11);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 10);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 9);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 8);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				a = Random.Range (0, 7);
				prey.GetChild (a).gameObject.SetActive (true);
				prey.GetChild (a).transform.SetParent (null);
				missionCount = 18;
				time.total_time = 340;
			} else if (PlayerPrefs.GetInt ("LevelCondition") == 8) {
				// GetComponentInChildren<Transform> returns prey's own Transform first, and
				// enumerating a Transform yields its direct children. Every direct child is
				// therefore turned on, and unlike levels 1 to 7 none is detached.
				foreach (Transform t in prey.GetComponentInChildren<Transform> ()) {
					t.gameObject.SetActive (true);
				}
				missionCount = 21;
				time.total_time = 360;
			} else if (PlayerPrefs.GetInt ("LevelCondition") == 9) {
				foreach (Transform t in prey.GetComponentInChildren<Transform> ()) {
					t.gameObject.SetActive (true);
				}
				missionCount = 24;
				time.total_time = 380;
			} else {
				// Any LevelCondition outside 1 to 9 lands here, including 0 from a missing key. It
				// gets the highest target and total_time.
				foreach (Transform t in prey.GetComponentInChildren<Transform> ()) {
					t.gameObject.SetActive (true);
				}
				missionCount = 27;
				time.total_time = 400;
				// This branch also hides the first child of child 14 and hides child 4, which is
				// the panel that SkipLevel opens and the two skip answers close.
				transform.GetChild (14).transform.GetChild (0).gameObject.SetActive (false);
				transform.GetChild (4).gameObject.SetActive (false);
			}
			// After a watched video, the kills made since the last start without one are subtracted
			// from the target, once. Nothing here keeps the result above zero.
			if (AppController.videoWatched) {
				missionCount -= AppController.menkilled;
				AppController.videoWatched = false;
			} else {
				AppController.menkilled = 0;
			}
			// Both texts start at the target; SharkMouth counts current down through currentCounter.
			total.text = missionCount.ToString ();
			current.text = missionCount.ToString ();
			currentCounter = missionCount;
			// Removes any native banners left under these names. Pause creates the one named
			// Native3.
			Admob.Instance ().removeNativeBanner ("Native2");
			Admob.Instance ().removeNativeBanner ("Native3");
		}
	}

	/// <summary>
	/// Opens the pause panel (child 15) and mutes the listener whatever the Sound setting is. Here
	/// the setting only chooses the button sprite, and Resume applies the real state again.
	/// </summary>
	public void Pause ()
	{
		transform.GetChild (15).gameObject.SetActive (true);
		AudioListener.pause = true;
		AudioListener.volume = 0f;
		// A saved value of 1 means muted, so the button shows muteImage.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			sou.GetComponent<Image> ().overrideSprite = muteImage;
		} else {
			sou.GetComponent<Image> ().overrideSprite = soundImage;
		}
		if (!ispaused) {
			Admob.Instance ().showNativeBannerRelative (new AdSize (280, 250),
				AdPosition.MIDDLE_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Native3");
			// Providers are tried in a fixed order and only the first ready one is shown. The last
			// branch loads and shows without any readiness check.
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().showInterstitial ();
				// Requests the next interstitial right after showing this one, so a later
				// readiness check can succeed.
				Admob.Instance ().loadInterstitial ();
			} else if (HZInterstitialAd.IsAvailable ()) {
				HZInterstitialAd.fetch ();
				HZInterstitialAd.show ();
			} else {
				StartAppWrapper.loadAd ();
				StartAppWrapper.showAd ();
			}
			ispaused = true;
		}
		// Set last so the ad calls above run before time is frozen. Time stays stopped until a
		// handler sets timeScale back to 1.
		Time.timeScale = 0;
	}

	/// <summary>
	/// Undoes Pause. It unfreezes time, hides the pause panel and applies the saved sound state
	/// instead of always unmuting, so a player who muted stays muted.
	/// </summary>
	public void Resume ()
	{
		Time.timeScale = 1;
		transform.GetChild (15).gameObject.SetActive (false);
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		} else {
			// Any value other than 1 is rewritten as 0, the unmuted state, so later checks only
			// ever see 0 or 1.
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		// Runs after the sound state is applied, so the click follows the restored listener
		// settings.
		Click ();
		Admob.Instance ().removeNativeBanner ("Native2");
		Admob.Instance ().removeNativeBanner ("Native3");
	}

	/// <summary>
	/// timeScale is global and survives scene loads, so it is set to 1 before leaving. Without
	/// this, a scene reached from the pause panel would start frozen.
	/// </summary>
	public void MainMenu ()
	{
		Time.timeScale = 1;
		Click ();
		// The loading panel is turned on before the scene load call.
		loading.SetActive (true);
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		Application.LoadLevel ("Splash");
	}

	/// <summary>
	/// Loads the scene named Level1 after restoring timeScale, for the same reason as MainMenu.
	/// LevelCondition is not changed here, so it keeps its saved value.
	/// </summary>
	public void Restart ()
	{
		Time.timeScale = 1;
		Click ();
		loading.SetActive (true);
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		Application.LoadLevel ("Level1");
		Admob.Instance ().removeNativeBanner ("Native2");
		Admob.Instance ().removeNativeBanner ("Native3");
	}

	/// <summary>
	/// Toggles the saved setting. A value of 1 becomes 0, with volume 1 and soundImage. Any other
	/// value becomes 1, with volume 0 and muteImage. It does not touch timeScale, so it can be used
	/// from the pause panel.
	/// </summary>
	public void Sound ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			sou.GetComponent<Image> ().overrideSprite = soundImage;
			PlayerPrefs.SetInt ("Sound", 0);
		} else {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
			sou.GetComponent<Image> ().overrideSprite = muteImage;
			PlayerPrefs.SetInt ("Sound", 1);
		}
	}

	/// <summary>
	/// Plays the click clip on the AudioSource that Start fetched. Start does this even when
	/// isGamePlay is false, so Click works in both cases.
	/// </summary>
	void Click ()
	{
		aud.PlayOneShot (clickButton);
	}

	/// <summary>
	/// Opens the skip confirmation (child 4). Like Pause it mutes and freezes, but it shows no ads
	/// and leaves the sound button sprite alone.
	/// </summary>
	public void SkipLevel ()
	{
		transform.GetChild (4).gameObject.SetActive (true);
		AudioListener.pause = true;
		AudioListener.volume = 0f;
		Time.timeScale = 0;
	}

	public void SkipLevelYes ()
	{
		Click ();
		transform.GetChild (4).gameObject.SetActive (false);
		loading.SetActive (true);
		// Invoke below counts scaled time, so timeScale must be 1 before it is scheduled. With
		// timeScale still 0, the delayed load would never fire.
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		// Stores 3 under Condition before GameOver loads. Condition is a separate key from
		// LevelCondition.
		PlayerPrefs.SetInt ("Condition", 3);
		// The three-second delay keeps the loading panel on screen before the scene changes.
		Invoke ("LoadLevelAfterSkip", 3f);
	}

	/// <summary>
	/// Closes the skip panel and returns to play with the saved sound state. It works like Resume
	/// but does not remove banners.
	/// </summary>
	public void SkipLevelNo ()
	{
		Time.timeScale = 1;
		transform.GetChild (4).gameObject.SetActive (false);
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = true;
			AudioListener.volume = 0f;
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		Click ();
	}

	/// <summary>
	/// Target of the Invoke in SkipLevelYes. The method name string there must match this method's
	/// name exactly.
	/// </summary>
	void LoadLevelAfterSkip ()
	{
		Application.LoadLevel ("GameOver");

	}

	/// <summary>
	/// Swaps which of the two cameras is active. activeInHierarchy is also false when a parent is
	/// inactive, and when neither camera is active the else branch turns on camera1.
	/// </summary>
	public void CameraChange ()
	{
		if (camera1.activeInHierarchy) {
			camera1.SetActive (false);
			camera2.SetActive (true);
		} else {
			camera2.SetActive (false);
			camera1.SetActive (true);
		}
	}
}
