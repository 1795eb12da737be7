/*
 * Releases enemies in random-sized batches at random positions, one batch every
 * spawnBatchDelayTime seconds. Start works out the total from the score and splits it into
 * batches. Update releases the batches in order and gives each enemy its own random timing for
 * position changes and attacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnerCircleRandom : MonoBehaviour {
	public GameObject enemy;
	public GameObject enemyBig;
	public GameObject enemyBiggest;

	public int maxScore;
	public int minScore;

	public float landingTime;
	public float flyingStartTime;
	
	public float constantRotationSpeed;

	public int maxSpawnPerBatch;
	
	private Spawner spawner;
	private int totalSpawnInWave;
	private int spawnedCount;
	/// <summary>
	/// Picked once per wave, between 1 and 3 seconds.
	/// </summary>
	private float spawnBatchDelayTime;
	private float nextSpawnBatchTime;
	private int currentBatch;
	
	private List<int> spawnBatch = new List<int>();

	void Start () {
		spawner = GetComponent<Spawner>();
		// One enemy per 1000 score, rounded up; e.g. 4500 gives 5.
		var totalSpawn = Mathf.CeilToInt(spawner.score / 1000f);
		totalSpawnInWave = totalSpawn;
		spawner.SetCurrentSpawnOnMap(totalSpawnInWave);
		spawnBatchDelayTime = Random.Range(1f, 3f);
		int remainingSpawn = totalSpawn;
		while (remainingSpawn > 0)
		{
			// Each batch holds between 1 and the remaining count, capped at maxSpawnPerBatch; e.g.
			// 5 remaining with a cap of 3 can give batches of 3, 1 and 1.
			int nextSpawn = Mathf.Clamp(Random.Range(1, remainingSpawn+1), 0, maxSpawnPerBatch);
			spawnBatch.Add(nextSpawn);
			remainingSpawn -= nextSpawn;
		}
	}

	void Update () {
		if (!GameController.gamePaused) {
			// nextSpawnBatchTime starts at 0, so the first batch comes on the first unpaused
			// frame. The batches add up to the total, so currentBatch stays in range while
			// spawnedCount is below it.
			if(spawnedCount < totalSpawnInWave && Time.time > nextSpawnBatchTime) {
				spawnedCount += spawnBatch[currentBatch];
				for (var i = 0; i < spawnBatch[currentBatch]; i++) {
					var angle = Random.value * 360;
					var skyHeight = Random.Range(2.5f, 3);
					// These two values fill the slots that other spawners fill with flyingTime and
					// flyingAngle.
					var positionChangingStartTime = Random.Range(12f, 36f);
					var positionChangingTime = Random.Range(360f, 720f);
					// The attack begins 1 to 3 seconds before positionChangingStartTime.
					var attackStartTime = positionChangingStartTime - Random.Range(1f, 3f);
					var attackTime = Random.Range(15f, 18f);
					var direction = Random.Range(0, 2);
					if (spawner.enemyLives > 4) {
						var enemyObj = Instantiate(enemyBiggest, transform);
						enemyObj.GetComponent<EnemyBig>().SetEnemyBig(spawner, maxScore, minScore, angle, skyHeight, landingTime, flyingStartTime, positionChangingStartTime, positionChangingTime, attackStartTime, attackTime, constantRotationSpeed, direction);
					}
					else if (spawner.enemyLives > 1) {
						var enemyObj = Instantiate(enemyBig, transform);
						enemyObj.GetComponent<EnemyBig>().SetEnemyBig(spawner, maxScore, minScore, angle, skyHeight, landingTime, flyingStartTime, positionChangingStartTime, positionChangingTime, attackStartTime, attackTime, constantRotationSpeed, direction);
					}
					else {
						var enemyObj = Instantiate(enemy, transform);
						enemyObj.GetComponent<Enemy>().SetEnemy(spawner, maxScore, minScore, angle, skyHeight, landingTime, flyingStartTime, positionChangingStartTime, positionChangingTime, attackStartTime, attackTime, constantRotationSpeed, direction);
					}
				}
				nextSpawnBatchTime = Time.time + spawnBatchDelayTime;
				currentBatch+=1;
			}
		}
	}
}
