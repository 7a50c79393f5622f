/*
 * Adds one to the score when a Person1-tagged collider enters while both state flags hold.
 */
using UnityEngine;

public class CollEnemy1 : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other){
		if(other.gameObject.tag == "Person1" && Salto1.state1 && Salto2.state2){
			GameController.score ++;
		}
	}
}
