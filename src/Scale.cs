using UnityEngine;

public class Scale : MonoBehaviour {

	public Vector3 Scala = new Vector3 (0.75f, 0.75f, 0);

	// Use this for initialization
	void Start () {
	
		// Applied once at start. Z is 0, so the object is flattened along Z.
		transform.localScale = Scala;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
