/*
 * Holds the shared score state: per-player totals, the combined score, the static pause flag that
 * gates enemies, animation and scoring, and the game-over flag. Each frame it pushes scores to the
 * UI and shows or hides the game-over objects. Revive cuts each player's score to 80% and counts
 * the displayed total down to the new sum over 3 s before unpausing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	public LeaderboardController leaderboardController;
	public PowerSpawnController powerSpawnController;
    public Text scoreText;
	public Text[] playerScoreTexts = new Text[0];
	public GameObject[] gameOverObjects;

	public int score;
	public bool gameOver;

    /// <summary>
    /// Static, so it keeps its value across scene loads; it starts out true.
    /// </summary>
    public static bool gamePaused = true;

	public GameObject spellRevive;

	private int[] playerScore = new int[4];

	private bool reviving;
	private float revivingStartTime;
	private int revivingStartScore;
	private int revivingEndScore;

    /// <summary>
    /// playerId indexes a 4-slot array, so it must be 0 to 3. Points earned while paused, including
    /// during the revive count-down, are dropped.
    /// </summary>
    public void IncreaseScore(int amount, int playerId)
    {
        if (!gamePaused)
        {
			playerScore[playerId] += amount;
            score += amount;
        }
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = score.ToString();

		if (playerScoreTexts.Length > 0)
		{
			for (int i = 0; i < playerScoreTexts.Length; i++)
			{
				playerScoreTexts [i].text = playerScore [i].ToString ();
			}
		}
        
        if (gameOver)
        {
            for (int i = 0; i < gameOverObjects.Length; i++)
            {
                gameOverObjects[i].SetActive(true);
            }

			// Both calls repeat on every frame that gameOver stays true.
			powerSpawnController.UnlockPower ();
			leaderboardController.ReportScore (score);
        }
        else
        {
			for (int i = 0; i < gameOverObjects.Length; i++)
			{
				gameOverObjects[i].SetActive(false);
			}
        }

		if (reviving)
		{
			if (revivingStartTime + 3 > Time.time)
			{
				float duration = Time.time - revivingStartTime;
				// With a start of 155 and an end of 124, the score shows floor(124 + 31 × 0.5) =
				// 139 at 1.5 s.
				score = Mathf.FloorToInt (revivingEndScore + (revivingStartScore - revivingEndScore) * (1 - duration / 3f));
			}
			else
			{
				score = revivingEndScore;
				reviving = false;
				gamePaused = false;
			}
		}
    }

	public void Revive()
	{
		Instantiate (spellRevive);

		reviving = true;
		revivingStartTime = Time.time;
		revivingStartScore = score;
		revivingEndScore = 0;

		for (int i = 0; i < playerScore.Length; i++)
		{
			// Player scores [100, 55, 0, 0] become [80, 44, 0, 0], so the count-down targets 124.
			playerScore [i] = Mathf.FloorToInt (playerScore[i] * 0.8f);
			revivingEndScore += playerScore [i];
		}

		gameOver = false;
	}

	public void GameOver()
	{
		gamePaused = true;
		gameOver = true;
	}
}
