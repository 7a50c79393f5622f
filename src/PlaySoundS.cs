/*
 * On a Person2 collision it plays its sound at 1.5 pitch, then ignores hits for soundRate seconds,
 * copied from GameController.soundRate.
 */
using UnityEngine;

public class PlaySoundS : MonoBehaviour {

	AudioSource aud;
	private float nextSound;
	float soundRate = GameController.soundRate;

	void Start(){
		aud = GetComponent<AudioSource> ();
		aud.pitch = 1.5f;
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "Person2" && Time.time > nextSound) {
			nextSound = Time.time + soundRate;
			aud.Play ();
		}
	}
}
