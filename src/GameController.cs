/*
 * Keeps the round's static score and shows it each frame. Once both players' state flags are
 * false, it reveals the end screen after half a second and saves a beaten high score. Escape loads
 * scene 0 and R reloads the current scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {

	public static int score;
	public Text scoreText2;
	public GameObject ScoreText2;
	public GameObject BackButton;
	public Text scoreTextFinale;
	public GameObject ScoreText;
	public Text scoreText;
	public GameObject RestartTB;
	public GameObject NewHighScore;
	public static float soundRate = 5f;
	private int scoreSaved;

	void Awake(){
		// This runs in Awake, so a reloaded scene starts from zero, because the static score would
		// otherwise carry over.
		score = 0;
	}

	void Start(){
		scoreSaved = PlayerPrefs.GetInt ("High Score");
	}
	// Update is called once per frame
	void Update () {

		scoreText2.text = score.ToString ();

		// This stays true on every frame after the round ends, so these coroutines are started
		// again each frame.
		if (Salto1.state1 == false && Salto2.state2 == false) {
			StartCoroutine (ActivateText ());
			// scoreSaved is read only in Start, so this compares against the high score as it was
			// when the scene loaded.
			if (score > scoreSaved) {
				StartCoroutine (ActivateHSText ());
			}
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Back ();
		}
		if (Input.GetKeyDown (KeyCode.R)) {
			Restart ();
		}

	}

	void SaveHS(){
		PlayerPrefs.SetInt ("High Score", score);
	}

	public void Back(){
		SceneManager.LoadScene (0);
	}

	public void Restart(){
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}

	IEnumerator ActivateText(){
		yield return new WaitForSeconds(0.5f);
		scoreTextFinale.text = "Score: " + score.ToString ();
		ScoreText.SetActive (true);
		RestartTB.SetActive (true);
		ScoreText2.SetActive (false);
		BackButton.SetActive (true);
	}
	IEnumerator ActivateHSText(){
		SaveHS ();
		yield return new WaitForSeconds(0.5f);
		NewHighScore.SetActive (true);
	}
}
