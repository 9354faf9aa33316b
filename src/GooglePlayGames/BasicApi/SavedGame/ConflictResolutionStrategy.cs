namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// A collection of strategies that are commonly used when resolving
    /// conflicts when opening a saved game.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// When a conflict occurs, this strategy will always defer to the
        /// save data associated with the save that has the longest play time
        /// recorded.
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// When a conflict occurs, this strategy will always defer to the save
        /// data for the original save data provided when resolving.  This is
        /// usually the save data that is in the cache or local device.
        /// </summary>
        UseOriginal,

        /// <summary>
        /// When a conflict occurs, this strategy will always defer to the save
        /// data for the unmerged save data provided when resolving.  This is
        /// the save data that was provided from the cloud for the conflicting
        /// save game.
        /// </summary>
        UseUnmerged,
    }
}
