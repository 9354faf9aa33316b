namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Where saved game data may be read from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Reads may return cached data; ReadNetworkOnly always skips the cache.
        /// </summary>
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }
}
