/*
 * Eases the camera each frame toward the ship part PlayerController marks for following, or toward
 * the origin after game over, keeping the camera's own z depth.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public GameController gameController;
	public PlayerController playerController;
	public float smoothing;

	Vector3 playerPosition;
	
	// Update is called once per frame
	void Update()
	{
		if (playerController.cameraFollow)
		{
			if (gameController.gameOver)
			{
				playerPosition = new Vector3 (0, 0, transform.position.z);
			}
			else
			{
				playerPosition = new Vector3 (playerController.cameraFollow.transform.position.x, playerController.cameraFollow.transform.position.y, transform.position.z);
			}
			// Closes a fixed fraction of the remaining gap per frame: smoothing 5 at 0.02 s per
			// frame covers 10%.
			transform.position = Vector3.Lerp (transform.position, playerPosition, smoothing * Time.deltaTime);
		}
	}
}
