/*
 * While the mouse button or Space is held and y is above -5, the player moves down at 3.5.
 * Otherwise it rises back to its start position and is pinned there. An Enemy1 hit, or
 * Salto2.state2 going false, fires Pop1, clears the static state1 and plays the sound once. Awake
 * sets state1 to true again each time the scene loads.
 */
using UnityEngine;

public class Salto1 : MonoBehaviour {

	private Rigidbody2D person1;
	private Vector2 vel1 = new Vector2 (0f, -3.5f);
	private Vector2 pos1;
	private Animator anim1;
	private AudioSource aud1;
	public static bool state1;
	private bool played;

	void Awake(){
		state1 = true;
	}

	void Start () {

		person1 = GetComponent<Rigidbody2D> ();
		pos1 = person1.position;
		anim1 = GetComponent<Animator> ();
		aud1 = GetComponent<AudioSource> ();
		played = false;
	}

		
	void Update () {

		if ((Input.GetMouseButton (0) || Input.GetKey (KeyCode.Space)) && transform.position.y > -5) {
			person1.velocity = vel1;
		} else if (person1.position.y >= pos1.y) {
			person1.velocity = Vector2.zero;
			person1.position = pos1;
		} else {
			person1.velocity = -vel1;
		}

		if (Salto2.state2 == false) {
			anim1.SetTrigger ("Pop1");
			state1 = false;
			if (played == false) {
				aud1.Play ();
				played = true;
			}
		}

	}

	void OnCollisionEnter2D (Collision2D coll){
		if (coll.gameObject.tag == "Enemy1") {
			anim1.SetTrigger ("Pop1");
			state1 = false;
			if (played == false) {
				aud1.Play ();
				played = true;
			}
		}
	}
}
