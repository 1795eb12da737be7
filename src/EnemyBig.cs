/*
 * Follows the same land, sweep and dive timeline as Enemy, but the body is made of separate part
 * objects that break away as it takes hits. Its life count comes straight from the spawner's
 * enemyLives, and the parts are shared out across those lives, so each non-fatal hit destroys
 * partsPerHit random parts. SetEnemyBig must run before Start. Scoring, game over on reaching the
 * planet and removal by the revive spell work as in Enemy.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyBig : MonoBehaviour
{
    public GameObject particleExplosion;
    /// <summary>
    /// Entries are removed as their parts are destroyed, so the count shrinks with each non-fatal
    /// hit.
    /// </summary>
    public List<GameObject> enemyParts;

    private Spawner spawner;
    private int lives;
    private int partsPerHit;
    private Vector2 planetPosition = new Vector2(0, 0);
    private float currentAngle;
    private float currentDuration;
    private int maxScore;
    private int minScore;

    private float angle;
    private float skyHeight;
    private float landingTime;
    private float flyingStartTime;
    private float flyingTime;
    private float flyingAngle;
    private float attackStartTime;
    private float attackTime;
    private float constantRotationSpeed;
    private int direction;

    /// <summary>
    /// Starting radius, used by Start and as the top of the landing phase.
    /// </summary>
    private float currentSkyHeight = 8f;

    public void SetEnemyBig(Spawner spawner, int maxScore, int minScore, float angle, float skyHeight, float landingTime, float flyingStartTime, float flyingTime, float flyingAngle, float attackStartTime, float attackTime, float constantRotationSpeed, int direction)
    {
        this.spawner = spawner;
        this.maxScore = maxScore;
        this.minScore = minScore;
        this.angle = angle;
        this.skyHeight = skyHeight;
        this.landingTime = landingTime;
        this.flyingStartTime = flyingStartTime;
        this.flyingTime = flyingTime;
        this.flyingAngle = flyingAngle;
        this.attackStartTime = attackStartTime;
        this.attackTime = attackTime;
        this.constantRotationSpeed = constantRotationSpeed;
        this.direction = direction;
    }

    void Start()
    {
        currentAngle = angle;
        lives = spawner.enemyLives;
        // This is integer division: 10 parts and 3 lives give 3 per hit, which leaves 4 parts when
        // the third, fatal hit destroys the whole object.
        partsPerHit = Mathf.FloorToInt(enemyParts.Count / lives);
        transform.position = GetCirclePosition(currentAngle, planetPosition, currentSkyHeight);
    }

    // Update is called once per frame
    void Update()
    {
        // The spin continues while paused.
        transform.Rotate(0, 0, constantRotationSpeed * Time.deltaTime);

        if (!GameController.gamePaused)
        {
            currentDuration += Time.deltaTime;

            if (currentDuration <= landingTime)
            {
                // Eases from 8 down to skyHeight. Past landingTime the height keeps its last
                // value.
                currentSkyHeight = Mathf.SmoothStep(8, skyHeight, currentDuration / landingTime);
            }

            if (currentDuration >= flyingStartTime)
            {
                // Direction 1 adds flyingAngle and any other value subtracts it. The clamped
                // fraction holds the end angle after flyingTime.
                if (direction == 1)
                {
                    currentAngle = Mathf.SmoothStep(angle, angle + flyingAngle, (currentDuration - flyingStartTime) / flyingTime);
                }
                else
                {
                    currentAngle = Mathf.SmoothStep(angle, angle - flyingAngle, (currentDuration - flyingStartTime) / flyingTime);
                }
            }

            if (currentDuration >= attackStartTime)
            {
                // The dive colour goes onto each remaining part's renderer rather than onto the
                // root.
                for (int i = 0; i < enemyParts.Count; i++)
                {
                    enemyParts[i].GetComponent<SpriteRenderer> ().color = Color.red;
                }
                currentSkyHeight = Mathf.SmoothStep(skyHeight, 0, (currentDuration - attackStartTime) / attackTime);
            }

            transform.position = GetCirclePosition(currentAngle, planetPosition, currentSkyHeight);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Shot"))
        {
            Shot shot = other.GetComponent<Shot>();
            
            if (shot.active)
            {
                lives--;

                Instantiate(particleExplosion, transform.position, transform.rotation);
                shot.ShotCollided();

                if (lives <= 0)
                {
                    spawner.ReduceSpawnCount();

                    // The score decays with age: with minScore 20, maxScore 80 and a kill at 1.5
                    // s, the result is 20 + (int)(60 × 0.75) = 65.
                    int gainScore = minScore + (int)((maxScore - minScore) * (1 - Mathf.Clamp(currentDuration / 6f, 0f, 1f)));
                    spawner.spawnController.gameController.IncreaseScore(gainScore, shot.playerId);
                    Destroy(gameObject);
                }
                else
                {
                    for (int i = 0; i < partsPerHit; i++)
                    {
                        // Integer Random.Range excludes its upper bound, so any index of the
                        // current list can be drawn. Removing the entry keeps a destroyed part
                        // from being picked again.
                        GameObject enemyPart = enemyParts[Random.Range(0, enemyParts.Count)];
                        Destroy(enemyPart);
                        enemyParts.Remove(enemyPart);
                    }
                }
            }
        }
        else if (other.CompareTag("Planet"))
        {
            Instantiate(particleExplosion, transform.position, transform.rotation);
            spawner.ReduceSpawnCount();
            spawner.spawnController.gameController.GameOver();
            Destroy(gameObject);
        }
        else if (other.CompareTag("ReviveSpell"))
        {
            Instantiate(particleExplosion, transform.position, transform.rotation);
            spawner.ReduceSpawnCount();
            Destroy(gameObject);
        }
    }
    
    /// <summary>
    /// 0° is straight above center and 90° is to its right.
    /// </summary>
    Vector2 GetCirclePosition(float angle, Vector2 center, float radius)
    {
        Vector2 circlePoint;
        circlePoint.x = center.x + radius * Mathf.Sin(angle * Mathf.Deg2Rad);
        circlePoint.y = center.y + radius * Mathf.Cos(angle * Mathf.Deg2Rad);
        return circlePoint;
    }
}
