/*
 * A spell pickup: when an active shot hits it, it explodes, asks the spawn controller to cast
 * spellId for the shooter's player, resets the spawn round and destroys itself.
 * SetPowerSpawnController must be called before any hit.
 */
using UnityEngine;

public class PowerSpell : MonoBehaviour
{
	public GameObject particleExplosion;
	public int spellId;
	
	private PowerSpawnController powerSpawnController;

	public void SetPowerSpawnController(PowerSpawnController powerSpawnController) {
		this.powerSpawnController = powerSpawnController;
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.CompareTag("Shot")) {
			var shot = other.GetComponent<Shot>();
			// Shots already disabled pass through without effect.
			if(shot.active) {
				Instantiate(particleExplosion, transform.position, transform.rotation);
				shot.ShotCollided();
				print(shot.playerId);
				powerSpawnController.CastSpell(spellId, shot.playerId);
				powerSpawnController.ResumeNextSpawn();
				Destroy (gameObject);
			}
		}
	}
}
