namespace Com.Google.Android.Gms.Games.Stats
{
	using Com.Google.Android.Gms.Common.Api;

	/// <summary>
	/// Interface containing the C#-side API for accessing information about player performance
	/// statistics for the current game. Google Play games collects information about a player's
	/// performance over time in several aspects of the game. This is based on a set of statistics
	/// that we call the player's Progress and these statistics can extend beyond achievements or
	/// leaderboards.
	/// 
	/// <para>These methods aren't prefixed with "Get" because this interface is implemented by
	/// <seealso cref="GmsStats"/>, which is returned by
	/// <code>Games.getStatsInterface(context)</code> in CsMultiDex.
	/// 
	/// </para>
	/// </summary>
	public interface Stats
	{
		/// <summary>
		/// Load a snapshot of the player's stats in this game. This method loads the stats directly
		/// from the service, not from a local cache. If the service returns stats, and forceReload is
		/// <code>false</code>, the data will be returned via the PendingResult; otherwise, an empty
		/// string will be returned.
		/// 
		/// <para>PlayerStats returned for a local player will contain stats about averages (which are
		/// relative to all members of the population of the title), just like for a remote player. This
		/// value is approximate, and only available for the currently-logged-in user.
		/// 
		/// </para>
		/// </summary>
		/// <param name="client"> {@link GoogleApiClient} to which this request should be directed. {@code
		/// client}
		/// must be connected at the time of this request. </param>
		/// <param name="forceReload"> If {@code true} stats will be reloaded even if a valid cached copy
		/// exists. If {@link GoogleApiClient} is not connected, this parameter is ignored and
		/// cached data is always returned. </param>
		/// <returns> A <seealso cref="PendingResult"/> that resolves to a <seealso cref="LoadPlayerStatsResult"/>.</returns>
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient client, bool forceReload);
	}

	/// <summary>
	/// Result delivered when asynchronously loading a player's stats.
	/// </summary>
	// Note: Although this file contains an "interface", it is a 1:1 mapping of the Java Result
	// definition that must be named 'Result', so there's no reason to generate a bespoke one
	// for each unique instance; instead, we define one (here) and simply alias it elsewhere.
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
	{
		/// <summary>
		/// Gets the <seealso cref="PlayerStats"/> object containing the loaded stats.
		/// </summary>
		/// <returns> The PlayerStats object. </returns>
		PlayerStats getPlayerStats();
	}
}
