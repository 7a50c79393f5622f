/*
 * Reuses six pairs of obstacles, one from each of two prefabs, first created at x 12 with heights
 * 0.21 and -4.8. Every 1.3 seconds the next pair in turn is placed at x 12 in one of two layouts
 * chosen by a random value. In one layout both are upright; in the other both are flipped 180
 * degrees about the x axis and moved to other heights.
 */
using UnityEngine;

public class PoolObs : MonoBehaviour {

	public GameObject ObsFull1Prefab;
	public GameObject ObsFull2Prefab;

	private GameObject [] obsFull1;
	private GameObject [] obsFull2;
	private int currentObsFullN;

	private int obsPoolSize = 6;
	private float spawnRate = 1.3f;
	private Vector2 objectPoolPosition1 = new Vector2(12, 0.21f);
	private Vector2 objectPoolPosition2 = new Vector2(12, -4.8f);

	private float spawnXPosition = 12f;
	private float spawnYPosition1A = 0.21f;
	private float spawnYPosition1B = 4.8f;
	private float spawnYPosition2A = -0.21f;
	private float spawnYPosition2B = -4.8f;

	private float randomico;
	private float timeSinceLastSpawned;

	void Start () {
		
		timeSinceLastSpawned = 0f;

		obsFull1 = new GameObject[obsPoolSize];
		obsFull2 = new GameObject[obsPoolSize];

		for (int i = 0;i < obsPoolSize; i++) {
			obsFull1[i] = (GameObject) Instantiate (ObsFull1Prefab, objectPoolPosition1, Quaternion.identity);
			obsFull2[i] = (GameObject) Instantiate (ObsFull2Prefab, objectPoolPosition2, Quaternion.identity);
		}

	}

	void Update () {
		// A new value is drawn every frame, but only the one drawn on a spawn frame is used.
		randomico = UnityEngine.Random.value;
		timeSinceLastSpawned += Time.deltaTime;

		if (timeSinceLastSpawned >= spawnRate) {
			timeSinceLastSpawned = 0f;

			// When the value is below 0.5, the pair stands upright with the first at y 0.21 and
			// the second at y -4.8. The next check is the exact complement, so it flips them with
			// the first at 4.8 and the second at -0.21.
			if (randomico < 0.5) {
				obsFull1 [currentObsFullN].transform.rotation = Quaternion.identity;
				obsFull2 [currentObsFullN].transform.rotation = Quaternion.identity;
				obsFull1 [currentObsFullN].transform.position = new Vector2 (spawnXPosition, spawnYPosition1A);
				obsFull2 [currentObsFullN].transform.position = new Vector2 (spawnXPosition, spawnYPosition2B);
			}

			if (randomico >= 0.5) {
				obsFull1 [currentObsFullN].transform.rotation = Quaternion.AngleAxis(180, new Vector3(1, 0, 0));
				obsFull2 [currentObsFullN].transform.rotation = Quaternion.AngleAxis(180, new Vector3(1, 0, 0));
				obsFull1 [currentObsFullN].transform.position = new Vector2 (spawnXPosition, spawnYPosition1B);
				obsFull2 [currentObsFullN].transform.position = new Vector2 (spawnXPosition, spawnYPosition2A);
			}

			currentObsFullN++;

			if (currentObsFullN >= obsPoolSize) {
				currentObsFullN = 0;
			}
		}
	}
}
