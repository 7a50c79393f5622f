using UnityEngine;
using UnityEngine.UI;

public class ShowHS : MonoBehaviour {
	private Text hs;

	// Use this for initialization
	void Start () {
		hs = GetComponent<Text> ();
		hs.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Shown once both characters are down and the score is higher than the saved high score.
		if (Salto1.state1 == false && Salto2.state2 == false && GameController.score > PlayerPrefs.GetInt("High Score")) {
			hs.enabled = true;
		} 
	}
}
