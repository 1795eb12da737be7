/*
 * Fires pooled shot objects from every spawn transform at once, limited by a cooldown. Start
 * pre-creates poolAmount inactive shots that carry the owner's playerId. Shoot reuses inactive
 * shots through GetShotPool, which grows the pool when all of them are busy. On destroy, idle
 * shots are removed and active ones are marked as no longer pooled.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerShoot : MonoBehaviour {
	public GameObject shot;
	public Transform[] shotSpawns;
	public float fireRate;
	private AudioSource audioSource;
	public int poolAmount;
	public AudioClip shootSound;
	private Player player;
	/// <summary>
	/// Earliest Time.time at which the next volley may fire; Shoot sets it to Time.time + fireRate.
	/// </summary>
	private float nextFireTime;

	private List<GameObject> shots = new List<GameObject>();


    void Start () {
		audioSource = GetComponent<AudioSource>();
		player = GetComponent<Player>();

		// Needs a Player component on the same object, because each pooled shot copies its
		// playerId.
		for (var i = 0; i < poolAmount; i++) {
			GameObject shotObj = Instantiate(shot);
			shotObj.GetComponent<Shot>().playerId = player.playerId;
			shotObj.SetActive(false);
			shots.Add(shotObj);
		}
    }
	
	public void Shoot () {
		// One call fires one shot per entry in shotSpawns, plays the sound once and restarts the
		// cooldown; e.g. fireRate 0.25 at time 10 blocks the next volley until after 10.25.
		if(!GameController.gamePaused && Time.time > nextFireTime) {
			for (var i = 0; i < shotSpawns.Length; i++) {
				GameObject shotObj = GetShotPool();
				shotObj.transform.position = shotSpawns[i].position;
				shotObj.transform.rotation = shotSpawns[i].rotation;
				shotObj.SetActive(true);
			}
			
			audioSource.PlayOneShot(shootSound);
			nextFireTime = Time.time + fireRate;
		}
	}

	void OnDestroy () {
		for (var i = 0; i < shots.Count; i++) {
			if(shots[i]){
				// Active shots stay alive with pooled cleared, so Shot destroys them when they
				// finish instead of disabling them back into this pool.
				if(!shots[i].activeInHierarchy) {
					Destroy(shots[i]);
				}
				else {
					shots[i].GetComponent<Shot>().pooled = false;
				}
			}
		}
	}

	/// <summary>
	/// Returns the first inactive shot in the list; if there is none, it creates, registers and
	/// returns a new inactive one, so the pool can grow past poolAmount.
	/// </summary>
	GameObject GetShotPool () {
		for (var i = 0; i < shots.Count; i++) {
			if(!shots[i].activeInHierarchy) {
				return shots[i];
			}
		}
		GameObject shotObj = Instantiate(shot);
		shotObj.GetComponent<Shot>().playerId = player.playerId;
		shotObj.SetActive(false);
		shots.Add(shotObj);
		return shotObj;
	}
}
