/*
 * Forwards Shoot to whichever shooter component shootType selects. When activeTime is positive,
 * the ship also counts its own lifetime and asks PlayerController to revert it once that time is
 * used up.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	[HideInInspector]
	public int playerId;
	public GameObject childObject;

    public float activeTime;
    private PlayerController playerController;

    public int shootType;
    private PlayerShoot playerShoot;
	private PlayerFingerShoot playerFingerShoot;
 
	private float duration;

	public void SetPlayerController(PlayerController playerController)
	{
		this.playerController = playerController;
	}

	public void IncreaseDuration(float additionTime)
	{
		// Ships with an activeTime of zero or less ignore extensions and never expire.
		if (activeTime > 0)
		{
			activeTime += additionTime;
		}
	}

	#region MonoBehavior

	// Use this for initialization
	void Start () 
	{
        if (shootType == 1)
        {
            playerShoot = GetComponent<PlayerShoot>();
        }
		else if (shootType == 2) 
		{
			playerFingerShoot = GetComponent<PlayerFingerShoot> ();
		}
	}

    public void Shoot()
    {
		// shootType 1 or 2 picks a component in Start; any other value makes Shoot do nothing.
		if (shootType == 1)
		{
			playerShoot.Shoot();
		} 
		else if (shootType == 2) 
		{
			playerFingerShoot.Shoot ();
		}
    }

    // Update is called once per frame
    void Update ()
    {
		if (activeTime > 0)
		{
			duration += Time.deltaTime;
            if (duration >= activeTime)
            {
                // Needs SetPlayerController to have been called beforehand.
                playerController.RevertPlayer(playerId);
            }
        }
	}

	#endregion
}
