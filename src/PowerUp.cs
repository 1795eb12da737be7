/*
 * Moves a pickup along a circle around the origin. It drops from radius 8 to skyHeight, later
 * sweeps its angle by flyingAngle, then rises back to 8 and destroys itself. SetPowerUp must run
 * before Start, because Start places the pickup from the given angle. An active shot hitting it
 * grants the player controller 10 extra time; a ReviveSpell collider removes it with no reward.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour
{
	private Vector2 planetPosition = new Vector2(0, 0);
	public GameObject particleExplosion;

	private PlayerController playerController;
	/// <summary>
	/// Starts at 8, the same radius that the landing phase eases from and the disappearing phase
	/// eases back to.
	/// </summary>
	private float currentSkyHeight = 8;
	private float currentAngle;
	private float currentDuration;
	private float angle;
	private float skyHeight;
	private float landingTime;
	private float flyingStartTime;
	private float flyingTime;
	private float flyingAngle;
	private float disappearStartTime;
	private float disappearTime;
	private float constantRotationSpeed;
	private int direction;

	public void SetPowerUp(PlayerController playerController, float angle, float skyHeight, float landingTime, float flyingStartTime, float flyingTime, float flyingAngle, float disappearStartTime, float disappearTime, float constantRotationSpeed, int direction)
    {
		this.playerController = playerController;
		this.angle = angle;
		this.skyHeight = skyHeight;
		this.landingTime = landingTime;
		this.flyingStartTime = flyingStartTime;
		this.flyingTime = flyingTime;
		this.flyingAngle = flyingAngle;
		this.disappearStartTime = disappearStartTime;
		this.disappearTime = disappearTime;
		this.constantRotationSpeed = constantRotationSpeed;
		this.direction = direction;
	}

	void Start () {
		currentAngle = angle;
		transform.position = GetCirclePosition(currentAngle, planetPosition, currentSkyHeight);
	}

	void Update () {
		// The spin keeps running while paused; only the path motion and the timers stop.
		transform.Rotate(0, 0, constantRotationSpeed * Time.deltaTime);

		if(!GameController.gamePaused) {
			currentDuration += Time.deltaTime;
			// e.g. landingTime 2 and skyHeight 3: at 1 s the ratio is 0.5, and SmoothStep gives a
			// radius of 5.5.
			if(currentDuration <= landingTime) {
				currentSkyHeight = Mathf.SmoothStep(8, skyHeight, currentDuration / landingTime);
			}

			if(currentDuration >= flyingStartTime) {
				if(direction == 1) {
					// direction 1 turns by +flyingAngle and any other value by -flyingAngle;
					// SmoothStep clamps the ratio, so the angle holds once flyingTime has passed.
					currentAngle = Mathf.SmoothStep(angle, angle + flyingAngle, (currentDuration - flyingStartTime) / flyingTime);
				}
				else {
					currentAngle = Mathf.SmoothStep(angle, angle - flyingAngle, (currentDuration - flyingStartTime) / flyingTime);
				}
			}

			if(currentDuration >= disappearStartTime) {
				// Runs after the landing step, so it takes over the radius if the two phases
				// overlap.
				currentSkyHeight = Mathf.SmoothStep(skyHeight, 8, (currentDuration - disappearStartTime) / disappearTime);
				if(currentDuration - disappearStartTime > disappearTime) {
					Destroy(gameObject);
				}
			}

			transform.position = GetCirclePosition(currentAngle, planetPosition, currentSkyHeight);
		}
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.CompareTag("Shot")) {
			var shot = other.GetComponent<Shot>();
			if(shot.active) {
				Instantiate(particleExplosion, transform.position, transform.rotation);
				shot.ShotCollided();
				playerController.IncreasePlayerTime(10);
				Destroy (gameObject);
			}
		}
		else if(other.CompareTag("ReviveSpell")) {
			Instantiate(particleExplosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Angle 0 points up (+y) and grows clockwise; e.g. 90 degrees at radius 3 gives (3, 0).
	/// </summary>
	Vector2 GetCirclePosition(float angle, Vector2 center, float radius) {
		Vector2 pos;
		pos.x = center.x + radius * Mathf.Sin(angle * Mathf.Deg2Rad);
		pos.y = center.y + radius * Mathf.Cos(angle * Mathf.Deg2Rad);
		return pos;
	}
}
