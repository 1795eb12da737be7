/*
 * Sets the Animator's "state" to 1 while the game runs and to 0 while GameController.gamePaused is
 * set.
 */
using UnityEngine;

public class PlayerAnimator : MonoBehaviour
{
	private Animator playerAnimator;

	void Start ()
	{
		playerAnimator = GetComponent<Animator> ();
	}
	
	void Update ()
	{
		if (!GameController.gamePaused) {
			playerAnimator.SetInteger ("state", 1);
		} else {
			playerAnimator.SetInteger ("state", 0);
		}
	}
}
