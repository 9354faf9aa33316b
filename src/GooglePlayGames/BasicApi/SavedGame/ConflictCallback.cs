namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Delegate that handles resolution of conflicting saves.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
        byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
