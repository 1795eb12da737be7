/*
 * Launches the object along its up axis at speed each time it is enabled, either at once or after
 * startDelay seconds.
 */
using UnityEngine;

public class ShotForward : MonoBehaviour
{
	public float speed;
	public float startDelay;
	
	private float startTime;
	private bool addedForce;
	
	void OnEnable () {
		if(startDelay <= 0) {
			GetComponent<Rigidbody2D> ().velocity = transform.up * speed;
		}
		else {
			startTime = Time.time + startDelay;
			addedForce = false;
		}
	}

	void Update () {
		// addedForce keeps the delayed launch to once per enable.
		if (startDelay > 0 && !addedForce && startTime <= Time.time) {
			GetComponent<Rigidbody2D> ().velocity = transform.up * speed;
			addedForce = true;
		}
	}
}
