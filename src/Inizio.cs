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
	/// GetKey is true on every frame the key is held, not only on the frame it is pressed.
	/// </summary>
	void Update(){
		if (Input.GetKey (KeyCode.Escape)) {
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
