namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where data should be read from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Reading from the cache first can return stale data; ReadNetworkOnly asks the network
        /// each time.
        /// </summary>
        ReadCacheOrNetwork = 0,

        ReadNetworkOnly = 1,
    }
}
