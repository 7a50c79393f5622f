/*
 * Sets the body moving left at 3 units per second once, at start.
 */
using UnityEngine;

public class ScrollingObject : MonoBehaviour {

	private Rigidbody2D rb2d;
	private Vector2 vel = new Vector2(-3f, 0);

	void Start () {
		rb2d = GetComponent<Rigidbody2D>();
		rb2d.velocity = vel;
	}
}
