/*
 * Keeps enemy waves coming according to the score. Each frame it may start one new wave, but only
 * if both the active-wave limit and the point budget allow it. The wave is a random Wave whose
 * minimum score and point cost fit. Spawners call ReduceWaveCount to free their points and their
 * slot.
 */
using UnityEngine;

public class SpawnController : MonoBehaviour
{
	public GameController gameController;
	public Wave[] waves;
	public float waveDelayTime;
	public int additionPointScore;
	public int additionWaveScore;
	public int resetSpawnerScore;
	
	private int maxPoint;
	private int maxActiveWave = 1;
	private int currentActiveWave;
	private int currentUsedPoint;
	private float nextSpawnTime;

	void Update () {
		if (!GameController.gamePaused) {
			// Also tries whenever no wave is active, without waiting for the delay.
			if(currentActiveWave <= 0 || Time.time > nextSpawnTime) {
				// After each resetSpawnerScore the score wraps to 10000 plus the remainder, and
				// the reset count becomes enemy lives; e.g. resetSpawnerScore 50000 and score
				// 120000 give reset 3 and an effective score of 30000.
				int currentResetSpawnPoint = Mathf.FloorToInt(gameController.score / resetSpawnerScore) + 1;
				int currentScore;
				int currentResetNumber;

				if(currentResetSpawnPoint > 1) {
					currentScore = 10000 + (gameController.score - (currentResetSpawnPoint - 1) * resetSpawnerScore);
					currentResetNumber = currentResetSpawnPoint;
				}
				else {
					currentScore = gameController.score;
					currentResetNumber = 1;
				}
				
				// e.g. an effective score of 30000 with additionWaveScore 10000 and
				// additionPointScore 5000 allows 4 waves and 8 points.
				maxActiveWave = Mathf.FloorToInt(currentScore / additionWaveScore) + 1;
				maxPoint = Mathf.FloorToInt(currentScore / additionPointScore) + 2;

				if (maxActiveWave > currentActiveWave && maxPoint > currentUsedPoint) {
					currentActiveWave++;

					// The first draw skips index 0 but each retry draws from the whole array; it
					// retries until the wave's minimum score and point cost both fit.
					var wave = waves[Random.Range(1, waves.Length)];

					while(wave.minimumScore > currentScore || wave.pointWorth > maxPoint - currentUsedPoint) {
						wave = waves[Random.Range(0, waves.Length)];
					}

					currentUsedPoint += wave.pointWorth;
					
					GameObject waveObj = Instantiate(wave.spawner);
					waveObj.GetComponent<Spawner>().SetSpawner(this, currentScore, wave.pointWorth, currentResetNumber);
					nextSpawnTime = Time.time + waveDelayTime;
				}
			}
		}
	}

	public void ReduceWaveCount (int point)
	{
		nextSpawnTime = Time.time + waveDelayTime;
		currentUsedPoint-=point;
		currentActiveWave--;
	}
}

[System.Serializable]
public class Wave {
	public GameObject spawner;
	public int pointWorth;
	public int minimumScore;
}
