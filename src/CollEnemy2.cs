/*
 * Adds one to the score when a Person2-tagged collider enters while both state flags hold.
 */
using UnityEngine;

public class CollEnemy2 : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other){
		if(other.gameObject.tag == "Person2" && Salto2.state2 && Salto1.state1){
			GameController.score ++;
		}
	}
}
