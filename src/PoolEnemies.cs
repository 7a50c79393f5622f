/*
 * Keeps two pools of five enemies, one per prefab, all parked at (-15,-10). Every 1.8 seconds it
 * moves the next pair to random spots in their lanes, each with its own random x from 10 to 14.
 * Both pools share one index, so the enemies in the same slot are always placed together and wrap
 * back to slot 0 after the fifth spawn.
 */
using UnityEngine;

public class PoolEnemies : MonoBehaviour {

	public GameObject Enemy1Prefab;
	public GameObject Enemy2Prefab;
	private GameObject[] Enemy1;
	private GameObject[] Enemy2;
	private int currentEnemies;

	private int enemiesPoolSize = 5;
	private float spawnEnemyRate = 1.8f;
	private float Enemy1MinY = 1f;
	private float Enemy1MaxY = 4f;
	private float Enemy2MinY = -4f;
	private float Enemy2MaxY = -1f;
	private float EnemyMinX = 10f;
	private float EnemyMaxX = 14f;

	private float timeSinceLastEnemySpawned;

	private Vector2 objectEnemyPoolPosition = new Vector2(-15, -10);

	void Start () {
		
		timeSinceLastEnemySpawned = 0f;

		Enemy1 = new GameObject[enemiesPoolSize];
		Enemy2 = new GameObject[enemiesPoolSize];

		for (int f = 0;f < enemiesPoolSize; f++) {
			Enemy1[f] = (GameObject) Instantiate (Enemy1Prefab, objectEnemyPoolPosition, Quaternion.identity);
			Enemy2[f] = (GameObject) Instantiate (Enemy2Prefab, objectEnemyPoolPosition, Quaternion.identity);
		}
	
	}

	void Update () {
		timeSinceLastEnemySpawned += Time.deltaTime;

		if (timeSinceLastEnemySpawned >= spawnEnemyRate) {
			// The timer resets to zero instead of subtracting 1.8, so the overshoot from a long
			// frame is dropped rather than carried into the next spawn.
			timeSinceLastEnemySpawned = 0f;

			// The upper lane gets a y from 1 to 4 and the lower lane one from -4 to -1.
			float Enemy1SpawnYPosition = Random.Range (Enemy1MinY, Enemy1MaxY);
			float Enemy2SpawnYPosition = Random.Range (Enemy2MinY, Enemy2MaxY);

			float Enemy1SpawnXPosition = Random.Range (EnemyMinX, EnemyMaxX);
			float Enemy2SpawnXPosition = Random.Range (EnemyMinX, EnemyMaxX);

			Enemy1 [currentEnemies].transform.position = new Vector2 (Enemy1SpawnXPosition, Enemy1SpawnYPosition);
			Enemy2 [currentEnemies].transform.position = new Vector2 (Enemy2SpawnXPosition, Enemy2SpawnYPosition);
			currentEnemies++;

			if (currentEnemies >= enemiesPoolSize) {
				currentEnemies = 0;
			}
		}
	}
}
