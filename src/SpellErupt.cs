/*
 * Fires shots outward from the spell's position in a rotating circle. Each time fireRate seconds
 * pass, it turns to currentAngle, launches the next pooled shot and steps the angle. After
 * totalRound rounds of spawnCountPerRound shots, it schedules its own destruction one second
 * later. Shots come from a pool filled in Start and grown on demand, each carrying the owning
 * Spell's playerId.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpellErupt : MonoBehaviour {
    public GameObject shot;
    public int spawnCountPerRound;
    public int totalRound;
    public float fireRate;

    public int poolAmount;
    public AudioClip shootSound;
    private AudioSource audioSource;
    private Spell spell;
    private List<GameObject> shots = new List<GameObject>();

    private float angleBetween;
    private float currentAngle;
    private int currentRound;
    private int spawnLeftToBeSpawn;

    private float nextFireTime;

    // Use this for initialization
    void Start() {
        audioSource = this.GetComponent<AudioSource>();
        spell = this.GetComponent<Spell>();
        // For example, 8 shots per round gives 45 degrees between shots.
        angleBetween = 360f / spawnCountPerRound;
        currentRound = 1;
        spawnLeftToBeSpawn = spawnCountPerRound;
        for (int i = 0; i < poolAmount; i++) {
            GameObject g = Instantiate(shot);
            g.GetComponent<Shot>().playerId = spell.playerId;
            g.SetActive(false);
            shots.Add(g);
        }
    }

    // Update is called once per frame
    void Update() {
        if (spawnLeftToBeSpawn > 0) {
            if (nextFireTime <= Time.time) {
                // The object itself is rotated so that the shot can copy its rotation below.
                transform.rotation = Quaternion.Euler(0, 0, currentAngle);
                GameObject g = GetShotPool();
                g.transform.position = transform.position;
                g.transform.rotation = transform.rotation;
                g.SetActive(true);
                audioSource.PlayOneShot(shootSound);
                nextFireTime = Time.time + fireRate;
                // currentAngle is not reset between rounds, so a second round continues from 360
                // degrees along the same directions.
                currentAngle += angleBetween;
                spawnLeftToBeSpawn--;

                // Refills only while rounds remain. With totalRound 3 it refills twice; after that
                // the count stays at 0 and the else branch runs.
                if (spawnLeftToBeSpawn <= 0 && currentRound < totalRound) {
                    currentRound++;
                    spawnLeftToBeSpawn = spawnCountPerRound;
                }
            }
        } else if (spawnLeftToBeSpawn <= 0) {
            // This is called on every frame after the last shot until the object is gone, with
            // each call scheduling destruction one second out.
            Destroy(this.gameObject, 1.0f);
        }
    }

    /// <summary>
    /// Inactive pooled shots die with the spell, while shots still in flight are left alive with
    /// pooled set to false. The truth check skips shots that were already destroyed.
    /// </summary>
    void OnDestroy() {
        for (int i = 0; i < shots.Count; i++) {
            if (shots[i]) {
                if (!shots[i].activeInHierarchy) {
                    Destroy(shots[i]);
                } else {
                    shots[i].GetComponent<Shot>().pooled = false;
                }
            }
        }
    }

    /// <summary>
    /// Returns the first inactive shot. If every shot is active, it adds a new one, so the pool
    /// grows to the peak number of shots alive at once.
    /// </summary>
    private GameObject GetShotPool() {
        for (int i = 0; i < shots.Count; i++) {
            if (!shots[i].activeInHierarchy) {
                return shots[i];
            }
        }
        GameObject g = Instantiate(shot);
        g.GetComponent<Shot>().playerId = spell.playerId;
        g.SetActive(false);
        shots.Add(g);
        return g;
    }
}
