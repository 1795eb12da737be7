/*
 * Lays out enemies along a spiral in Start. Each enemy steps the angle by 360 / spawnCountPerRound
 * and the height by 0.1, starting from 2. Every enemy gets direction 0.
 */
using UnityEngine;

public class SpawnerSpiral : MonoBehaviour {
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

	public int spawnCountPerRound;

	private Spawner spawner;

	void Start () {
		spawner = GetComponent<Spawner>();
		
		// One enemy per 2000 score, rounded up and capped at 22.
		var numberToSpawn = Mathf.Clamp(Mathf.CeilToInt(spawner.score / 2000f), 0, 22);
		spawner.SetCurrentSpawnOnMap(numberToSpawn);
		
		// e.g. a spawnCountPerRound of 8 puts enemies 45 degrees apart; the ninth returns to the
		// first one's angle but sits 0.8 higher.
		float angle = 360f / spawnCountPerRound;
		float angleSpawn = 0;
		float skyHeight = 2;
		
		for (var i = 0; i < numberToSpawn; i++) {
			angleSpawn += angle;
			
            if (spawner.enemyLives > 4) {
                var enemyObj = Instantiate(enemyBiggest, transform);
				enemyObj.GetComponent<EnemyBig>().SetEnemyBig(spawner, maxScore, minScore, angleSpawn, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, attackStartTime, attackTime, constantRotationSpeed, 0);
			}
            else if (spawner.enemyLives > 1) {
                var enemyObj = Instantiate(enemyBig, transform);
				enemyObj.GetComponent<EnemyBig>().SetEnemyBig(spawner, maxScore, minScore, angleSpawn, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, attackStartTime, attackTime, constantRotationSpeed, 0);
			}
			else {			
                var enemyObj = Instantiate(enemy, transform);
				enemyObj.GetComponent<Enemy>().SetEnemy(spawner, maxScore, minScore, angleSpawn, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, attackStartTime, attackTime, constantRotationSpeed, 0);
			}

			skyHeight+=0.1f;
		}
	}
	
	/// <summary>
	/// Does nothing, because every enemy is created in Start.
	/// </summary>
	void Update () {
			
	}
}
