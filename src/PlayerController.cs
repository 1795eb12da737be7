/*
 * Creates and steers the ships that circle the planet. Start spawns one default ship, or in co-op
 * spawns totalPlayer ships spread evenly around the circle and shows their buttons and score
 * panels. While unpaused, Update eases each ship's spin toward a target speed: holding input spins
 * faster and fires, and releasing reverses the direction. ChangePlayer swaps a ship for a power-up
 * prefab or back to the default one.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public TimerController timerController;
    public GameObject powerUp;

    public float landingTime;
    public float flyingStartTime;
    public float flyingTime;
    public float flyingAngle;
    public float disappearStartTime;
    public float disappearTime;
    public float constantRotationSpeed;

	public GameObject particleTransform;

	public GameObject defaultPlayer;
	public GameObject[] players;
	public bool coopMode;
	/// <summary>
	/// Never assigned here, and the 4-slot arrays limit co-op to at most four players.
	/// </summary>
	public static int totalPlayer;
	public Color[] playerColors;
	public GameObject[] playerButtons;
	public GameObject[] playerScores;

	[HideInInspector]
	public Player[] currentPlayers;
	private int poweredPlayerId;
	private GameObject[] currentPlayerContainers;
	[HideInInspector]
	public GameObject cameraFollow;
	public float rotationPerSecond;
	public float rotationPerSecondWhenClick;
	public float rotationTransistSpeed;
	public AudioClip transformSound;
	private AudioSource audioSource;
	private bool[] goLeft = new bool[4] {true, true, true, true};
	private float[] currentRotationPerSecond = new float[4];
	/// <summary>
	/// Per-player button state: 0 is idle, 1 is held, and 2 is released and waiting for Update to
	/// flip the direction.
	/// </summary>
	private int[] playerButtonClicked = new int[4];

    // Use this for initialization
    void Start ()
	{
		audioSource = GetComponent<AudioSource> ();
		currentPlayers = new Player[4];

		if (!coopMode) 
		{
			GameObject player = Instantiate (defaultPlayer, transform);
			currentPlayers [0] = player.GetComponent<Player> ();
			// The id is set right after Instantiate. The ship's Start runs later, so its shooter
			// sees this id when it fills its shot pools.
			currentPlayers[0].playerId = 0;
			cameraFollow = currentPlayers [0].childObject;
		} 
		else 
		{
			// For example, 3 players give 120°, placing the ships at 0°, 120° and 240°.
			float angleSplit = 360f / totalPlayer;
			float playerAngle = 0;
			for (int i = 0; i < totalPlayer; i++) 
			{
				GameObject player = Instantiate (defaultPlayer, transform);
				currentPlayers [i] = player.GetComponent<Player> ();
				currentPlayers[i].playerId = i;
				
				if (totalPlayer > 1) {
					currentPlayers [i].childObject.GetComponent<SpriteRenderer> ().color = playerColors [i];
				}
				currentPlayers [i].transform.eulerAngles = new Vector3 (0, 0, playerAngle);
				playerAngle += angleSplit;
				playerButtons [i].SetActive (true);
				playerScores [i].SetActive (true);
			}
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if (!GameController.gamePaused) {
			if (!coopMode) {
				float currentRPS = rotationPerSecond;

				// Releasing the mouse flips the direction for later frames; holding it spins the
				// ship faster in the current direction and fires.
				if (Input.GetMouseButtonUp (0)) {
					goLeft [0] = goLeft [0] ? false : true;
				} else if (Input.GetMouseButton (0)) {

					if (goLeft [0]) {
						currentRPS = -rotationPerSecondWhenClick;
					} else {
						currentRPS = rotationPerSecondWhenClick;
					}

					currentPlayers [0].Shoot ();
				} else if (goLeft [0]) {
					currentRPS = -rotationPerSecond;
				} else {
					currentRPS = rotationPerSecond;
				}

				// Closes rotationTransistSpeed × deltaTime of the gap each frame, so 5 at 0.02 s
				// closes 10%.
				currentRotationPerSecond [0] = Mathf.Lerp (currentRotationPerSecond [0], currentRPS, rotationTransistSpeed * Time.deltaTime);
				currentPlayers [0].transform.Rotate (0, 0, currentRotationPerSecond [0] * Time.deltaTime);
			} else {
				for (int i = 0; i < totalPlayer; i++) {
					float currentRPS = rotationPerSecond;

					// A completed press is consumed here: the flip happens once and the state
					// returns to idle.
					if (playerButtonClicked [i] == 2) {
						goLeft [i] = goLeft [i] ? false : true;
						playerButtonClicked [i] = 0;
					} else if (playerButtonClicked [i] == 1) {

						if (goLeft [i]) {
							currentRPS = -rotationPerSecondWhenClick;
						} else {
							currentRPS = rotationPerSecondWhenClick;
						}

						currentPlayers [i].Shoot ();
					} else if (goLeft [i]) {
						currentRPS = -rotationPerSecond;
					} else {
						currentRPS = rotationPerSecond;
					}

					currentRotationPerSecond [i] = Mathf.Lerp (currentRotationPerSecond [i], currentRPS, rotationTransistSpeed * Time.deltaTime);
					currentPlayers [i].transform.Rotate (0, 0, currentRotationPerSecond [i] * Time.deltaTime);
				}
			}
		}
    }

	public void PlayerButtonDown(int playerId)
	{
		playerButtonClicked [playerId] = 1;
	}

	public void PlayerButtonUp(int playerId)
	{
		// Only a press that was seen going down becomes a release, so a stray pointer-up does not
		// flip the direction.
		if (playerButtonClicked [playerId] == 1) {
			playerButtonClicked [playerId] = 2;
		}
	}

	public void ChangePlayer(int i, int playerId)
	{
		Instantiate (particleTransform, currentPlayers [playerId].childObject.transform.position, currentPlayers [playerId].childObject.transform.rotation);
		audioSource.PlayOneShot (transformSound);

        GameObject newPlayer;
        // A negative index selects the default ship. Any other index selects a power-up prefab and
        // resets the power-up timer to 10 s.
        if (i < 0)
        {
            newPlayer = Instantiate(defaultPlayer, transform);
        }
        else
        {
			timerController.SetTotalTime (10f);

            // Integer Random.Range excludes 2, so another power-up appears half the time, at a
            // random angle and a height between 2.5 and 3.
            if (Random.Range(0, 2) == 1)
            {
                float angle = Random.value * 360;
                float skyHeight = Random.Range(2.5f, 3f);
                int direction = Random.Range(0, 2);
                GameObject instantiatedPowerUp = Instantiate(powerUp, transform);
                instantiatedPowerUp.GetComponent<PowerUp>().SetPowerUp(this, angle, skyHeight, landingTime, flyingStartTime, flyingTime, flyingAngle, disappearStartTime, disappearTime, constantRotationSpeed, direction);
            }

            newPlayer = Instantiate(players[i], transform);
			// Only power-up ships get the controller reference they need to revert themselves.
			newPlayer.GetComponent<Player> ().SetPlayerController (this);
			// Only one powered player is tracked, so a second power-up redirects later extend calls
			// to the new player.
			poweredPlayerId = playerId;
		}

		newPlayer.transform.position = currentPlayers [playerId].transform.position;
		newPlayer.transform.rotation = currentPlayers [playerId].transform.rotation;

		// The new ship has already taken the old one's position and rotation before the old object
		// is destroyed.
		Destroy (currentPlayers [playerId].gameObject);
		currentPlayers [playerId] = newPlayer.GetComponent<Player> ();
		currentPlayers [playerId].playerId = playerId;
		if (!coopMode) 
		{
			cameraFollow = currentPlayers [0].childObject;
		} 
		else 
		{
			currentPlayers [playerId].childObject.GetComponent<SpriteRenderer> ().color = playerColors [playerId];
		}
	}

	public void RevertPlayer(int playerId)
	{
        ChangePlayer (-1, playerId);
    }

	public void IncreasePlayerTime(float additionTime)
	{
		timerController.IncreaseTime (additionTime);
		currentPlayers [poweredPlayerId].IncreaseDuration (additionTime);
	}
}
