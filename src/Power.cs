/*
 * A power pickup that reacts to an active shot by exploding, passing its own playerId and the
 * shooter's playerId to the spawn controller, resetting the spawn round and destroying itself.
 * SetPowerSpawnController must be called before any hit.
 */
using UnityEngine;

public class Power : MonoBehaviour
{
	public GameObject particleExplosion;

	public int playerId;

	private PowerSpawnController powerSpawnController;

	public void SetPowerSpawnController(PowerSpawnController powerSpawnController) {
		this.powerSpawnController = powerSpawnController;
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.CompareTag("Shot")) {
			var shot = other.GetComponent<Shot>();
			// Shots already disabled and fading out pass through without effect.
			if(shot.active) {
				Instantiate(particleExplosion, transform.position, transform.rotation);
				shot.ShotCollided();
				powerSpawnController.ChangePlayer(playerId, shot.playerId);
				powerSpawnController.ResumeNextSpawn();
				Destroy (gameObject);
			}
		}
	}
}
