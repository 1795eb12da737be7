/*
 * Spawns one boss enemy at a random angle and height on the first unpaused frame. It registers a
 * count of one, so the wave ends after a single ReduceSpawnCount.
 */
using UnityEngine;

public class SpawnerBoss : MonoBehaviour
{
	public GameObject enemyBoss;

	public int maxScore;
	public int minScore;

	public float landingTime;
	public float flyingStartTime;
	public float flyingTime;
	public float flyingAngle;
	public float attackStartTime;
	public float attackTime;

	public float constantRotationSpeed;

	private Spawner spawner;

	void Start() {
		spawner = GetComponent<Spawner>();
		spawner.SetCurrentSpawnOnMap(1);
	}

	void Update() {
		if (!GameController.gamePaused) {
			// spawnedCount keeps this to one boss even though Update keeps running.
			if(spawnedCount < 1) {
				spawnedCount++;
				var angle = Random.value * 360;
				var skyHeight = Random.Range(2.5f, 3);
				// The integer overload of Random.Range excludes its upper bound, so direction is 0
				// or 1.
				var direction = Random.Range(0, 2);
				GameObject enemyBossObj = Instantiate(enemyBoss, transform);
				enemyBossObj.GetComponent<Enemy>().SetEnemy(spawner, maxScore, minScore, angle, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, attackStartTime, attackTime, constantRotationSpeed, direction);
			}
		}
	}

	private int spawnedCount;
}
