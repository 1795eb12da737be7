/*
 * Spawns a single enemy at a random angle, height and direction on the first unpaused frame, with
 * its type chosen from the Spawner's enemyLives.
 */
using UnityEngine;

public class SpawnerSingle : MonoBehaviour
{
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

	private Spawner spawner;
	private int spawnedCount;

	void Start () {
		spawner = GetComponent<Spawner>();
		// A count of one, so the wave closes after a single ReduceSpawnCount call.
		spawner.SetCurrentSpawnOnMap(1);
	}

	void Update () {
		if (!GameController.gamePaused) {
			// spawnedCount keeps this to one enemy even though Update keeps running.
			if(spawnedCount < 1) {
				spawnedCount++;
				var angle = Random.value * 360;
				var skyHeight = Random.Range(2.5f, 3);
				// The integer overload of Random.Range excludes its upper bound, so direction is 0
				// or 1.
				var direction = Random.Range(0, 2);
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
			}
		}
	}
}
