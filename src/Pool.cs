/*
 * Reuses a fixed set of column instances. Start creates columnPoolSize copies parked at (-15,-25).
 * Every spawnRate seconds, Update moves the next one in turn to x 5 at a random height between
 * columnMin and columnMax.
 */
using UnityEngine;

public class Pool : MonoBehaviour {

	public GameObject columnPrefab;
	public int columnPoolSize = 5;

	public float spawnRate = 3f;
	public float columnMin = 0f;
	public float columnMax = 5f;

	private GameObject[] columns;
	private Vector2 objectPoolPosition = new Vector2(-15,-25);
	private int currentColumn;

	private float timeSinceLastSpawned;
	private float spawnXPosition = 5f;

	void Start () {
		
		timeSinceLastSpawned = 0f;

		columns = new GameObject[columnPoolSize];

		for (int i = 0;i < columnPoolSize; i++) {
			columns[i] = (GameObject) Instantiate (columnPrefab, objectPoolPosition, Quaternion.identity);
		}

	}

	void Update () {
		
		timeSinceLastSpawned += Time.deltaTime;

		if (timeSinceLastSpawned >= spawnRate) {
			timeSinceLastSpawned = 0f;

			float spawnYPosition = Random.Range(columnMin, columnMax);

			columns[currentColumn].transform.position = new Vector2 (spawnXPosition, spawnYPosition);

			// The index wraps round-robin, so with size 5 spawns go 0,1,2,3,4 and then back to 0.
			currentColumn++;

			if (currentColumn >= columnPoolSize) {
				currentColumn = 0;
			}
		}
	}
}
