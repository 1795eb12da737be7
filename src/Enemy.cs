/*
 * Moves one enemy along a polar path around the planet at the origin. It drops from radius 8 to
 * its sky height, sweeps sideways through an arc, then dives to the centre, and its timeline
 * advances only while GameController.gamePaused is false. SetEnemy must run before Start, because
 * Start reads the spawner and the starting angle. Hits from active shots cost lives and pay a
 * score that shrinks with the enemy's age. Touching the planet ends the game, a revive spell
 * removes the enemy, and each removal is reported back to the spawner.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public GameObject particleExplosion;
    public int lives;

    private Spawner spawner;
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

    public void SetEnemy(Spawner spawner, int maxScore, int minScore, float angle, float skyHeight, float landingTime, float flyingStartTime, float flyingTime, float flyingAngle, float attackStartTime, float attackTime, float constantRotationSpeed, int direction)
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
        transform.position = GetCirclePosition(currentAngle, planetPosition, currentSkyHeight);

        // Only multi-life enemies scale with the spawner's enemyLives. Lives 2 with enemyLives 3
        // becomes 2 × floor(2.2) = 4, while enemyLives 1 gives floor(1.4) = 1 and leaves lives
        // unchanged.
        if (lives > 1)
        {
            lives *= (Mathf.FloorToInt(1 + spawner.enemyLives * 0.4f));
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The spin runs even while paused; only the path below is frozen.
        transform.Rotate(0, 0, constantRotationSpeed * Time.deltaTime);

        if (!GameController.gamePaused)
        {
            currentDuration += Time.deltaTime;

            if (currentDuration <= landingTime)
            {
                // The height eases from 8 to skyHeight. After landingTime it is no longer written
                // and keeps its last value.
                currentSkyHeight = Mathf.SmoothStep(8, skyHeight, currentDuration / landingTime);
            }

            if (currentDuration >= flyingStartTime)
            {
                // Direction 1 sweeps toward larger angles, which is clockwise on screen with this
                // sin/cos mapping; any other value sweeps the other way. SmoothStep clamps its
                // fraction, so the end angle holds after flyingTime.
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
                GetComponent<SpriteRenderer> ().color = Color.red;
                // During the attack the radius falls from skyHeight to 0, the planet's centre, and
                // stays there once attackTime has passed.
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

                    // The score falls linearly over the first 6 s of life. With minScore 10,
                    // maxScore 100 and a kill at 3 s, the result is 10 + (int)(90 × 0.5) = 55;
                    // from 6 s on it is minScore.
                    int gainScore = minScore + (int)((maxScore - minScore) * (1 - Mathf.Clamp(currentDuration / 6f, 0f, 1f)));
                    spawner.spawnController.gameController.IncreaseScore(gainScore, shot.playerId);
                    Destroy(gameObject);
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
    /// Maps an angle in degrees to a point: 0° is straight above center and 90° is to the right, so
    /// x uses sine and y uses cosine.
    /// </summary>
    Vector2 GetCirclePosition(float angle, Vector2 center, float radius)
    {
        Vector2 circlePoint;
        circlePoint.x = center.x + radius * Mathf.Sin(angle * Mathf.Deg2Rad);
        circlePoint.y = center.y + radius * Mathf.Cos(angle * Mathf.Deg2Rad);
        return circlePoint;
    }
}
