using UnityEngine;

public class Enemy1 : MonoBehaviour {

	private Rigidbody2D enem1;
	public Vector2 vel1 = new Vector2 (-5f, 0f);

	// Use this for initialization
	void Start () {
		enem1 = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The velocity is set again every frame, so the leftward speed stays at 5.
		enem1.velocity = vel1;
	}
}
