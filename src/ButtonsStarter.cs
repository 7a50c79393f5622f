/*
 * Shows this Text only while ScrollTitle.state is true, rechecking the flag every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsStarter : MonoBehaviour {

	private Text txt;

	void Start(){
		txt = GetComponent<Text> ();
	}

	void Update(){
		if (ScrollTitle.state == false) {
			txt.enabled = false;
		} else {
			txt.enabled = true;
		}
	}
}
