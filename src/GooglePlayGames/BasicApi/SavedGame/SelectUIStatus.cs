namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Enumeration of possible statuses returned by the Select UI.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary> The user selected a saved game.
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>The user closed the Saved Game UI.
        /// </summary>
        UserClosedUI = 2,

        /// <summary>An internal error, outside the control of the plugin or
        /// SDK, has occurred.
        /// </summary>
        InternalError = -1,

        /// <summary>A timeout has occured while talking to the server.
        /// </summary>
        TimeoutError = -2,

        /// <summary>
        /// The user could not be authenticated.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// Invalid user input.  Specifying a bad title when showing the UI
        /// could result in this error.
        /// </summary>
        BadInputError = -4
    }
}
