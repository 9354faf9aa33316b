namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Responses to the following calls should include a request status code.
    /// Any call that returns a ISavedGameRequestStatus
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>When an operation is successful, the callback should be called
        /// with this status code.</summary>
        Success = 1,

        /// <summary> If the callback times out (unable to talk to the server).
        /// it should return with this code. </summary>
        TimeoutError = -1,

        /// <summary> If an internal error occurred during the call, the callback
        /// should be called with this code. </summary>
        InternalError = -2,

        /// <summary> Sometimes, server calls fail because the client is not
        /// authenticated. In that case, the callback should be called with
        /// this code. </summary>
        AuthenticationError = -3,

        /// <summary> If the input is not valid, then the callback should be
        /// called with this code. Invalid input is determined by the server and
        /// can be changed at any time. </summary>
        BadInputError = -4,
    };
}
