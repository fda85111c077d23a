using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The shark's mouth trigger. Each prey it touches dies, counts the mission down and earns a coin;
/// the last one wins the level.
/// </summary>
public class SharkMouth : MonoBehaviour
{
	/// <summary>
	/// The share of the time limit used when the level was won, in percent; GameOver's stars read it.
	/// </summary>
	public static float time_percent;

	void Start ()
	{
		// "currentCoins" counts this level's coins only; "totalCoins" keeps every coin.
		PlayerPrefs.SetInt ("currentCoins", 0);
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Prey") {
			col.GetComponent<Prey> ().DeadCall ();
			GameManager.currentCounter--;
			Transform canvas = GameObject.FindWithTag ("Canvas").transform;
			canvas.GetChild (1).transform.GetChild (0).GetComponent<Text> ().text = GameManager.currentCounter.ToString ();
			AppController.menkilled++;
			PlayerPrefs.SetInt ("currentCoins", PlayerPrefs.GetInt ("currentCoins") + 1);
			PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins") + 1);
			if (GameManager.currentCounter <= 0) {
				time_time time = canvas.GetChild (2).transform.GetChild (0).GetComponent<time_time> ();
				time_percent = time.time_used * 100 / time.total_time;
				PlayerPrefs.SetInt ("Condition", 1);
				SceneManager.LoadScene ("GameOver");
			}
		}
	}
}
