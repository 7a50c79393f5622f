/*
 * Sets this Text to the stored high score once, when the component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReturnHighScore : MonoBehaviour {
	private Text HighScore;

	// Use this for initialization
	void Start () {
		HighScore = GetComponent<Text> ();
		HighScore.text = "high score: " + PlayerPrefs.GetInt ("High Score").ToString ();
	}
}
