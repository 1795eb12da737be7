/*
 * Tracks a fired shot's remaining hits and lifetime. When either runs out, the shot stops, is
 * marked inactive, and after destroyDelay is either disabled for reuse (if pooled) or destroyed.
 * OnEnable resets lives and lifetime each time a pooled shot is reused.
 */
using UnityEngine;

public class Shot : MonoBehaviour
{
	[HideInInspector]
	public int playerId;
	[HideInInspector]
	public bool active;
	public float destroyDelay;
	public int lives;
	public float lifeSpan;
	public bool pooled;
	
	private int currentLives;
	private float lifeSpanTime;
	private float deactivateTime;

	void OnEnable () {
		currentLives = lives;
		active = true;

		// With lifeSpan 0 the shot instead ends when it touches a Boundary.
		if(lifeSpan > 0) {
			lifeSpanTime = Time.time + lifeSpan;
		}
	}

	void Update () {
		if(deactivateTime > 0 && deactivateTime <= Time.time){
			if(pooled) {
				deactivateTime = 0;
				gameObject.SetActive(false);
			}
			else {
				Destroy(gameObject);
			}
		}
		else if(active && lifeSpanTime > 0 && lifeSpanTime <= Time.time) {
			DisableShot();
		}
	}

	public void ShotCollided() {
		currentLives--;
		// A lives value of 0 or less means the shot never runs out of hits.
		if(active && currentLives <= 0 && lives > 0) {
			DisableShot();
		}
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.CompareTag("Boundary")) {
			if(active && lifeSpanTime <= 0) {
				DisableShot();
			}
		}
	}

	private void DisableShot() {
		active = false;
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		deactivateTime = Time.time + destroyDelay;
	}
}
