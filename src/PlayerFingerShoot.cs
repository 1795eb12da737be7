/*
 * Fires a volley from every shot and melee spawn point whenever Shoot is called after the
 * fire-rate delay. It reuses inactive objects from two pools that Start pre-fills and that grow on
 * demand. Every pooled shot carries the ship's playerId, so hits credit the right player.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerFingerShoot : MonoBehaviour
{
	public GameObject shot;
	public Transform[] shotSpawns;
	public GameObject meleeShot;
	public Transform[] meleeShotSpawns;
	public float fireRate;
	public int poolAmount;
	public int meleePoolAmount;

	private Player player;
	private List<GameObject> shots = new List<GameObject>();
	private List<GameObject> meleeShots = new List<GameObject>();
	private float nextFireTime;
	public AudioClip shootSound;
	private AudioSource audioSource;

	void Start ()
	{
		audioSource = GetComponent<AudioSource> ();
		player = GetComponent<Player> ();
		for (int i = 0; i < poolAmount; i++)
		{
			GameObject shotObj = Instantiate(shot);
			shotObj.GetComponent<Shot>().playerId = player.playerId;
			// Inactive objects count as free; the pool getters look for them.
			shotObj.SetActive(false);
			shots.Add(shotObj);
		}
		for (int i = 0; i < meleePoolAmount; i++)
		{
			GameObject meleeShotObj = Instantiate(meleeShot);
			meleeShotObj.GetComponent<Shot>().playerId = player.playerId;
			meleeShotObj.SetActive(false);
			meleeShots.Add(meleeShotObj);
		}
	}

	public void Shoot()
	{
		if (!GameController.gamePaused)
		{
			// nextFireTime starts at 0, so the first call fires. With a fireRate of 0.2, volleys
			// come at most five times per second while input is held.
			if (Time.time > nextFireTime) 
			{
				for (int i = 0; i < shotSpawns.Length; i++) 
				{
					GameObject shotObj = GetShotPool ();
					shotObj.transform.position = shotSpawns [i].position;
					shotObj.transform.rotation = shotSpawns [i].rotation;
					// Activating the object marks it as taken until something deactivates it.
					shotObj.SetActive (true);
				}
				for (int i = 0; i < meleeShotSpawns.Length; i++) 
				{
					GameObject meleeShotObj = GetMeleeShotPool ();
					meleeShotObj.transform.position = meleeShotSpawns [i].position;
					meleeShotObj.transform.rotation = meleeShotSpawns [i].rotation;
					meleeShotObj.SetActive (true);
				}
				audioSource.PlayOneShot (shootSound);
				nextFireTime = Time.time + fireRate;
			}
		}
	}

	private void OnDestroy()
	{
		// The pooled shots are not children of the ship, so they are destroyed with it.
		for (int i = 0; i < shots.Count; i++)
		{
			Destroy(shots[i]);
		}
		for (int i = 0; i < meleeShots.Count; i++)
		{
			Destroy(meleeShots[i]);
		}
	}

	private GameObject GetShotPool()
	{
		for (int i = 0; i < shots.Count; i++)
		{
			if (!shots[i].activeInHierarchy)
			{
				return shots[i];
			}
		}
		// When every shot is active, a new one is made and kept, so the pool only grows.
		GameObject bullet = Instantiate(shot);
		bullet.GetComponent<Shot>().playerId = player.playerId;
		bullet.SetActive(false);
		shots.Add(bullet);
		return bullet;
	}

	private GameObject GetMeleeShotPool()
	{
		for (int i = 0; i < meleeShots.Count; i++)
		{
			if (!meleeShots[i].activeInHierarchy)
			{
				return meleeShots[i];
			}
		}
		GameObject meleeShotObj = Instantiate(meleeShot);
		meleeShotObj.GetComponent<Shot>().playerId = player.playerId;
		meleeShotObj.SetActive(false);
		meleeShots.Add(meleeShotObj);
		return meleeShotObj;
	}
}
