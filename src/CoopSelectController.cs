using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sets the co-op player count, which PlayerController and LeaderboardController read, and starts
/// the co-op game.
/// </summary>
public class CoopSelectController : MonoBehaviour {
    public void SelectPlayers(int totalPlayer) {
        PlayerController.totalPlayer = totalPlayer;
        SceneManager.LoadScene("Coop");
    }
}
