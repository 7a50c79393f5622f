using UnityEngine;

public class Enemy2 : MonoBehaviour {

	private Rigidbody2D enem2;
	public Vector2 vel2 = new Vector2 (-5f, 0f);

	// Use this for initialization
	void Start () {
		enem2 = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The velocity is set again every frame, so the leftward speed stays at 5.
		enem2.velocity = vel2;
	}
}
