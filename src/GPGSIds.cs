/*
 * Holds the string IDs for Play Games achievements and leaderboards. LeaderboardController picks
 * one of the leaderboard constants from its mode name and the co-op player count, then reports
 * scores to it.
 */
using UnityEngine;

public static class GPGSIds {
    public const string achievement_unlock_mine_power = "YOUR_ACHIEVEMENT_UNLOCK_MINE_POWER_ID";
    public const string achievement_unlock_erupt_power = "YOUR_ACHIEVEMENT_UNLOCK_ERUPT_POWER_ID";
    /// <summary>
    /// The three co-op boards are chosen by player count (2, 3 or 4) in
    /// LeaderboardController.Start.
    /// </summary>
    public const string leaderboard_coop_4_players = "YOUR_LEADERBOARD_COOP_4_PLAYERS_ID";
    public const string leaderboard_coop_3_players = "YOUR_LEADERBOARD_COOP_3_PLAYERS_ID";
    public const string achievement_unlock_duo = "YOUR_ACHIEVEMENT_UNLOCK_DUO_ID";
    public const string achievement_unlock_larve = "YOUR_ACHIEVEMENT_UNLOCK_LARVE_ID";
    public const string leaderboard_classic = "YOUR_LEADERBOARD_CLASSIC_ID";
    public const string leaderboard_coop_2_players = "YOUR_LEADERBOARD_COOP_2_PLAYERS_ID";
    public const string achievement_unlock_giant = "YOUR_ACHIEVEMENT_UNLOCK_GIANT_ID";
    public const string achievement_unlock_sloppy = "YOUR_ACHIEVEMENT_UNLOCK_SLOPPY_ID";
    public const string achievement_unlock_zeus = "YOUR_ACHIEVEMENT_UNLOCK_ZEUS_ID";
}
