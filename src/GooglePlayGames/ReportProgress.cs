namespace GooglePlayGames
{
    using System;

    /// <summary>
    /// Reports the progress of achievements.
    /// </summary>
    /// <remarks>
    /// To report incremental events to incremental achievements, use
    /// <see cref="IPlayGamesClient.IncrementAchievement"/>
    /// </remarks>
    /// <seealso cref="https://github.com/playgameservices/play-games-plugin-for-unity#accessing-play-games-services-apis"/>
    /// <param name="id">Achievement ID text as reported by Play Game Serrvices.</param>
    /// <param name="progress">number between 0.0 (no progress) and 100.0 (completed).</param>
    /// <param name="callback">Success or failure.</param>
    /// <returns><c>true</c>, if progress was reported, <c>false</c> otherwise.</returns>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
