using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Inizio : MonoBehaviour {

	public Text txt;

	void Start(){
		// Creates the key on first run so it exists before anything reads it.
		if (!PlayerPrefs.HasKey ("High Score")) {
			PlayerPrefs.SetInt("High Score", 0);
		}

		txt.text = "high score: " + PlayerPrefs.GetInt ("High Score").ToString ();

	}


	/// <summary>
	/// Escape is read only on the frame it is pressed, so a key still held from a round does not quit.
	/// </summary>
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Chiude ();
		}
		if (Input.GetKey (KeyCode.Space)) {
			StartGame ();
		}
	}

	public void StartGame(){
		SceneManager.LoadScene (1);
	}

	public void Chiude(){
		Application.Quit ();
	}
}
