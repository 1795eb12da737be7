/*
 * Sends a stream of enemies from one randomly chosen angle and height, all turning the same way.
 * One enemy comes every spawnDelayTime seconds until the total is reached. The total is registered
 * with the Spawner in Start.
 */
using UnityEngine;

public class SpawnerMultiple : MonoBehaviour {
	public GameObject enemy;
	public GameObject enemyBig;
	public GameObject enemyBiggest;

	public int maxScore;
	public int minScore;

	public float landingTime;
	public float flyingStartTime;
	public float flyingTime;
	public float flyingAngle;
	public float attackStartTime;
	public float attackTime;

	public float constantRotationSpeed;

	public float spawnDelayTime;

	private Spawner spawner;
	private int totalSpawnInWave;
	private int spawnedCount;
	private float nextSpawnTime;

	private float angle;
	private float skyHeight;
	private int direction;

	void Start () {
		spawner = GetComponent<Spawner>();
		// One enemy per 2500 score, rounded up, with a minimum of one; e.g. 6000 gives 3 and 0
		// gives 1.
		int totalSpawn = Mathf.CeilToInt(spawner.score / 2500f);

		if( totalSpawn <= 0) {
			totalSpawn = 1;
		}
		
		totalSpawnInWave = totalSpawn;
		spawner.SetCurrentSpawnOnMap(totalSpawnInWave);
		// Chosen once, so every enemy of this wave shares the same start point and direction.
		angle = Random.value * 360;
		skyHeight = Random.Range(2.5f, 3);
		direction = Random.Range(0, 2);
	}

	void Update () {
		if (!GameController.gamePaused) {
			// nextSpawnTime starts at 0, so the first enemy appears on the first unpaused frame.
			if(spawnedCount < totalSpawnInWave && Time.time > nextSpawnTime) {
				spawnedCount++;

				// enemyLives above 4 picks the biggest prefab, 2 to 4 picks the big one, and
				// anything lower picks the basic enemy.
				if (spawner.enemyLives > 4) {
					var enemyObj = Instantiate(enemyBiggest, transform);
					enemyObj.GetComponent<EnemyBig>().SetEnemyBig(spawner, maxScore, minScore, angle, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, attackStartTime, attackTime, constantRotationSpeed, direction);
				}
				else if (spawner.enemyLives > 1) {
					var enemyObj = Instantiate(enemyBig, transform);
					enemyObj.GetComponent<EnemyBig>().SetEnemyBig(spawner, maxScore, minScore, angle, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, attackStartTime, attackTime, constantRotationSpeed, direction);
				}
				else {
					var enemyObj = Instantiate(enemy, transform);
					enemyObj.GetComponent<Enemy>().SetEnemy(spawner, maxScore, minScore, angle, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, attackStartTime, attackTime, constantRotationSpeed, direction);
				}
				nextSpawnTime = Time.time + spawnDelayTime;
			}
		}
	}
}
