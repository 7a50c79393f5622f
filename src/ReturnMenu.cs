/*
 * Loads the scene at build index 0 when GoToMenu is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnMenu : MonoBehaviour {

	public void GoToMenu(){
		SceneManager.LoadScene(0);
	}

}
