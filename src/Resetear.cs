/*
 * Deletes every saved PlayerPrefs key, including the high score, on each frame that R is held.
 */
using UnityEngine;

public class Resetear : MonoBehaviour {
	
	void Update () {
		if (Input.GetKey (KeyCode.R)) {
			Reseteo ();
		}
	}

	void Reseteo(){
		PlayerPrefs.DeleteAll ();
	}
}
