/*
 * Places an evenly spaced ring of enemies around the circle in Start, all turning the same way.
 * The ring size grows with the score, and the enemy type comes from the Spawner's enemyLives.
 */
using UnityEngine;

public class SpawnerCircleEven : MonoBehaviour {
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

	public int maxSpawn;

	private Spawner spawner;

	void Start () {
		spawner = GetComponent<Spawner>();
		
		// One enemy per 2000 score, rounded up and capped at 20; e.g. a score of 9000 gives 5
		// enemies spaced 72 degrees apart.
		var numberToSpawn = Mathf.Clamp(Mathf.CeilToInt(spawner.score / 2000f), 0, 20);
		spawner.SetCurrentSpawnOnMap(numberToSpawn);
		
		float angle = 360f / numberToSpawn;
		float angleSpawn = 0;
		// Drawn once, so the whole ring shares one direction.
		var direction = Random.Range(0, 2);

		for (var i = 0; i < numberToSpawn; i++) {
			// The step is added before use, so the first enemy sits at one step and the last at
			// 360 degrees.
			angleSpawn += angle;
			var skyHeight = Random.Range(2.5f, 3);
			// enemyLives above 4 picks the biggest prefab, 2 to 4 picks the big one, and anything
			// lower picks the basic enemy.
			if (spawner.enemyLives > 4) {
				var enemyObj = Instantiate(enemyBiggest, transform);
				enemyObj.GetComponent<EnemyBig>().SetEnemyBig(spawner, maxScore, minScore, angleSpawn, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, attackStartTime, attackTime, constantRotationSpeed, direction);
			}
			else if (spawner.enemyLives > 1) {
				var enemyObj = Instantiate(enemyBig, transform);
				enemyObj.GetComponent<EnemyBig>().SetEnemyBig(spawner, maxScore, minScore, angleSpawn, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, attackStartTime, attackTime, constantRotationSpeed, direction);
			}
			else {			
				var enemyObj = Instantiate(enemy, transform);
				enemyObj.GetComponent<Enemy>().SetEnemy(spawner, maxScore, minScore, angleSpawn, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, attackStartTime, attackTime, constantRotationSpeed, direction);
			}
		}
	}
}
