/*
 * Spawns a random unlocked power at every spawn point on a timer, then waits until one of them is
 * shot before scheduling the next round. Unlock state is read from PlayerPrefs keys "unlock" + id
 * once, in Start. UnlockPower may set one such key from the score, but the lists only reflect it
 * on the next Start. Power and PowerSpell call back into ChangePlayer, CastSpell and
 * ResumeNextSpawn.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;
public class PowerSpawnController : MonoBehaviour {
		
	public GameController gameController;

	public PlayerController playerController;
	public SpellController spellController;
	public PowerPickup[] powers;
	public Vector2[] powerSpawns;
	public int startSpawnTime;
	public int recurringSpawnTime;
	public Text gameOverText;

	/// <summary>
	/// Limits UnlockPower to a single unlock attempt for this instance.
	/// </summary>
	private bool powerUnlocked;

	private float nextSpawnTime;
	private List<PowerPickup> unlockedPowers = new List<PowerPickup>();
	private List<PowerPickup> lockedPowers = new List<PowerPickup>();
	private List<GameObject> currentPowers = new List<GameObject>();
	private bool readyToSpawn = true;

	void Start () {
		nextSpawnTime = Time.time + startSpawnTime;

		for (int i = 0; i < powers.Length; i++) {
			// A missing key reads as 0, so a power stays locked until its key is set to a nonzero
			// value.
			if(PlayerPrefs.GetInt("unlock" + powers[i].id) == 0) {
				lockedPowers.Add(powers[i]);
			}
			else {
				unlockedPowers.Add(powers[i]);
			}
		}
	}

    public void UnlockPower()
    {
        // Skipped in coop mode. Only the first locked power, in powers order, with unlockScore at
        // or below the score is unlocked; the locked and unlocked lists are not changed here.
        if (!playerController.coopMode && !powerUnlocked)
        {
            for (int i = 0; i < lockedPowers.Count; i++)
            {
                if (lockedPowers[i].unlockScore <= gameController.score)
                {
                    PlayerPrefs.SetInt("unlock" + lockedPowers[i].id, 1);
                    gameOverText.text = (lockedPowers[i].id + " UNLOCKED").ToUpper();
                    break;
                }
            }
            powerUnlocked = true;
        }
    }

	void Update () {
		if(!GameController.gamePaused) {
			// readyToSpawn stays false after a round until ResumeNextSpawn runs, so only one set
			// of powers is out at a time.
			if(unlockedPowers.Count > 0 && readyToSpawn && Time.time > nextSpawnTime) {
				readyToSpawn = false;
				foreach (Vector2 spawn in powerSpawns) {
					// Each spawn point draws on its own, so the same power can appear at several
					// points.
					var power = unlockedPowers[Random.Range(0, unlockedPowers.Count)];
					GameObject powerObj = Instantiate(power.power, transform);
					powerObj.transform.position = spawn;

					if(power.isSpell) {
						powerObj.GetComponent<PowerSpell>().SetPowerSpawnController(this);
					}
					else {
						powerObj.GetComponent<Power>().SetPowerSpawnController(this);
					}
					
					currentPowers.Add(powerObj);
				}
			}
		}
	}

	public void ResumeNextSpawn () {
		// Removes the round's powers, then schedules the next round recurringSpawnTime seconds
		// from now.
		foreach (GameObject power in currentPowers) {
			Destroy(power);
		}
		nextSpawnTime = Time.time + recurringSpawnTime;
		readyToSpawn = true;
	}

	public void ChangePlayer(int i, int playerId)
	{
		playerController.ChangePlayer(i, playerId);
	}

	public void CastSpell (int spellId, int playerId)
	{
		spellController.CastSpell(spellId, playerId);
	}
}
