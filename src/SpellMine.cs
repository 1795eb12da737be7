/*
 * Rains shots in rounds. Each time fireRate has elapsed, it places spawnCountPerRound pooled shots
 * evenly on a circle of radius skyHeight around the origin, all in one frame, then resets the
 * angle. After totalRound rounds it destroys itself at once. The pool and its cleanup on destroy
 * work as in SpellErupt.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpellMine : MonoBehaviour {
    public GameObject shot;
    public int spawnCountPerRound;
    public int totalRound;
    public float fireRate;
    public float skyHeight;
    /// <summary>
    /// The circle is always centred on world position (0, 0).
    /// </summary>
    private Vector2 planetPosition = new Vector2(0, 0);

    public int poolAmount;
    public AudioClip shootSound;
    private AudioSource audioSource;
    private Spell spell;
    private List<GameObject> shots = new List<GameObject>();

    private float angleBetween;
    private float currentAngle;
    private int currentRound;

    private float nextFireTime;

    // Use this for initialization
    void Start() {
        audioSource = this.GetComponent<AudioSource>();
        spell = this.GetComponent<Spell>();
        // For example, 4 shots per round gives 90 degrees between them.
        angleBetween = 360f / spawnCountPerRound;
        currentRound = 1;
        for (int i = 0; i < poolAmount; i++) {
            GameObject g = Instantiate(shot);
            g.GetComponent<Shot>().playerId = spell.playerId;
            g.SetActive(false);
            shots.Add(g);
        }
    }

    // Update is called once per frame
    void Update() {
        // currentRound starts at 1, so totalRound 3 fires rounds 1, 2 and 3 before the else branch
        // runs.
        if (currentRound <= totalRound) {
            if (nextFireTime <= Time.time) {
                for (int i = 0; i < spawnCountPerRound; i++) {
                    // Rotation is set per shot so that each shot takes the angle of its own slot
                    // on the circle.
                    transform.rotation = Quaternion.Euler(0, 0, currentAngle);
                    GameObject g = GetShotPool();
                    g.transform.position = GetCirclePosition(currentAngle, planetPosition, skyHeight);
                    g.transform.rotation = transform.rotation;
                    g.SetActive(true);
                    currentAngle += angleBetween;
                }
                audioSource.PlayOneShot(shootSound);
                currentRound++;
                nextFireTime = Time.time + fireRate;
                // Resetting to 0 puts every round's shots at the same positions.
                currentAngle = 0;
            }
        } else if (currentRound > totalRound) {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Inactive pooled shots are destroyed, while shots still in flight stay alive with pooled set
    /// to false.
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
    /// Returns the first inactive shot, or instantiates and adds a new one if all of them are
    /// active.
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

    /// <summary>
    /// Sin gives x and Cos gives y, so 0 degrees points straight up and angles grow clockwise. With
    /// radius 5, angle 0 gives (0, 5) and angle 90 gives (5, 0).
    /// </summary>
    private Vector2 GetCirclePosition(float angle, Vector2 center, float radius) {
        Vector2 circlePosition;
        circlePosition.x = center.x + radius * Mathf.Sin(angle * Mathf.Deg2Rad);
        circlePosition.y = center.y + radius * Mathf.Cos(angle * Mathf.Deg2Rad);
        return circlePosition;
    }
}
