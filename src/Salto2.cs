/*
 * Mirrors Salto1 upward: while the mouse button or Space is held and y is below 5, it rises at
 * 3.5. Otherwise it falls back to its start and is pinned there. An Enemy2 hit, or Salto1.state1
 * going false, fires Pop2 and clears the static state2, with no sound.
 */
using UnityEngine;

public class Salto2 : MonoBehaviour {

	private Rigidbody2D person2;
	private Vector2 vel2 = new Vector2 (0f, 3.5f);
	private Vector2 pos2;
	private Animator anim2;
	public static bool state2;

	void Awake(){
		state2 = true;
	}

	void Start () {

		person2 = GetComponent<Rigidbody2D> ();
		pos2 = person2.position;
		anim2 = GetComponent<Animator> ();
	}


	void Update () {

		if ((Input.GetMouseButton (0) || Input.GetKey (KeyCode.Space)) && transform.position.y < 5) {
			person2.velocity = vel2;
		} else if (person2.position.y <= pos2.y) {
			person2.velocity = Vector2.zero;
			person2.position = pos2;
		} else {
			person2.velocity = -vel2;
		}

		if (Salto1.state1 == false) {
			anim2.SetTrigger ("Pop2");
			state2 = false;
		}

	}

	void OnCollisionEnter2D (Collision2D collision){
		if (collision.gameObject.tag == "Enemy2") {
			anim2.SetTrigger ("Pop2");
			state2 = false;
		}
	}
}
