using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The level timer, on the timer Text at child 2, then child 0, of the Canvas, where GameManager.Start
/// sets total_time in seconds. It counts scaled time, so a pause stops it, shows the time left as m:ss,
/// and when the time runs out stores "Condition" 2 (lost) and loads "GameOver", once.
/// </summary>
public class time_time : MonoBehaviour
{
	public float total_time;
	/// <summary>
	/// Seconds played so far; SharkMouth reads it for the share of the time used.
	/// </summary>
	public float time_used;
	private Text timeText;
	private bool timeUp;

	void Start ()
	{
		timeText = GetComponent<Text> ();
	}

	void Update ()
	{
		if (timeUp) {
			return;
		}
		time_used += Time.deltaTime;
		int left = Mathf.CeilToInt (total_time - time_used);
		if (left <= 0) {
			left = 0;
			timeUp = true;
			PlayerPrefs.SetInt ("Condition", 2);
			SceneManager.LoadScene ("GameOver");
		}
		timeText.text = (left / 60) + ":" + (left % 60).ToString ("00");
	}
}
