namespace GooglePlayGames.Native
{
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Client for loading and updating app state slots.
    /// </summary>
    internal interface AppStateClient
    {
        /// <summary>
        /// Loads or writes one numbered slot, and the listener is told the outcome.
        /// </summary>
        void LoadState(int slot, OnStateLoadedListener listener);

        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}
