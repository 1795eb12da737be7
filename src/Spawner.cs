/*
 * Shared bookkeeping for one wave object. It holds the effective score, point cost and enemy lives
 * given by SpawnController, and counts the enemies still left. When that count reaches zero, it
 * returns the points and destroys itself. Pattern components set the count through
 * SetCurrentSpawnOnMap.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
	[HideInInspector]
	public SpawnController spawnController;
	
	[HideInInspector]
	public int score;
	[HideInInspector]
	public int enemyLives;

	private int point;
	private int currentSpawnOnMap;
	
	public void SetSpawner(SpawnController spawnController, int score, int point, int enemyLives) {
		this.spawnController = spawnController;
		this.score = score;
		this.point = point;
		this.enemyLives = enemyLives;
	}

	public void SetCurrentSpawnOnMap(int currentSpawnOnMap) {
		this.currentSpawnOnMap = currentSpawnOnMap;
	}

	public void ReduceSpawnCount() {
		currentSpawnOnMap--;
		if(currentSpawnOnMap <= 0) {
			spawnController.ReduceWaveCount(point);
			Destroy(gameObject);
		}
	}
}
