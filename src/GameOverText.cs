/*
 * Hides this Text at start, then shows it from the first frame on which Salto1.state1 and
 * Salto2.state2 are both false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameOverText : MonoBehaviour {

	private Text txt;

	void Start(){
		txt = GetComponent<Text> ();
		txt.enabled = false;
	}
	void Update () {

		if (Salto1.state1 == false && Salto2.state2 == false) {
			txt.enabled = true;
		}
	}

	IEnumerator ActivateText(){
		yield return new WaitForSeconds(0.1f);
		txt.enabled = true;
	}
}
