namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict resolver for saved game conflicts.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Resolves the conflict by choosing the specified metadata.
        /// </summary>
        /// <param name="chosenMetadata">Which metadata to keep.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
