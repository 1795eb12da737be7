/*
 * Resolves the Play Games leaderboard from the inspector-set mode name and, for co-op, the static
 * player count. It then activates Play Games, authenticates the local user, and reports scores to
 * the chosen board. Start has to run before ReportScore, or leaderboardID still holds its field
 * default.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LeaderboardController : MonoBehaviour {
    public string leaderboardName;
    private string leaderboardID = "sg.example.PlanetInvaders";
    private ILeaderboard leaderboard;
    private long reportedScore = 0;

    private void Start() {
        PlayGamesPlatform.Activate();

        // An unknown name, or a player count outside 2–4, only prints a message and keeps the
        // default ID from the field initializer.
        switch (leaderboardName) {
            case "Classic":
                leaderboardID = GPGSIds.leaderboard_classic;
                break;
            case "Coop":
                if (PlayerController.totalPlayer == 2) {
                    leaderboardID = GPGSIds.leaderboard_coop_2_players;
                }
                else if (PlayerController.totalPlayer == 3) {
                    leaderboardID = GPGSIds.leaderboard_coop_3_players;
                }
                else if (PlayerController.totalPlayer == 4) {
                    leaderboardID = GPGSIds.leaderboard_coop_4_players;
                }
                else
                    print("Incorrect co-op leaderboard.");
                break;
            default:
                print("Incorrect leaderboard.");
                break;
        }

        // Authentication completes asynchronously, and the leaderboard object is created only when
        // ProcessAuthentication receives success.
        Social.localUser.Authenticate(ProcessAuthentication);
    }

    void ProcessAuthentication(bool success) {
        if (success)
            DoLeaderboard();
        else
            Debug.Log("Failed to authenticate");
    }

    void DoLeaderboard() {
        leaderboard = Social.CreateLeaderboard();
        leaderboard.id = leaderboardID;
    }

    public void ReportScore(long score) {
        // A report is skipped when the score equals the last one sent. Since reportedScore starts
        // at 0, a score of 0 is never reported.
        if (reportedScore != score) {
            Social.ReportScore(score, leaderboardID, (bool success) => {
                Debug.Log(success ? "Reported score to leaderboard successfully" : "Failed to report score");

            });
            // The stored score is updated as soon as the request is made, not in the callback, so
            // a failed report is not repeated for the same score.
            reportedScore = score;
        }
    }

    public void ShowLeaderboard() {
        Social.ShowLeaderboardUI();
    }
}
