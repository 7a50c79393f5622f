/*
 * Drives the body left every physics step, and jumps it from beyond x -19.2 back to x 19.1.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	private Rigidbody2D fondo;
	public Vector2 vel = new Vector2 (-5f, 0f);

	void Start () {
		fondo = GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate () {
		fondo.velocity = vel;
		if (fondo.position.x < -19.2f) {
			fondo.MovePosition (new Vector2 (19.1f, 0f));
		}
	}
}
