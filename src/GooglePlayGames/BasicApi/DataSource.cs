namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data source to use when fetching achievements, leaderboards, or game info
    /// from Google Play Game services. 
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Indicates that the data should be fetched from Google Play Game
        /// services, when a data connection is available, or from the local
        /// cache if that fails.  If both fail, a timeout status will be
        /// returned. 
        /// </summary>
        ReadCacheOrNetwork,
        /// <summary>
        /// Indicates that the data should be returned only when a connection
        /// is available. If no data connection is available, a timeout will
        /// be returned. 
        /// </summary>
        ReadNetworkOnly
    }
}
