namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Operation status for saved games.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// Indicates that the saved games call succeeded.
        /// </summary>
        Success = 1,

        /// <summary>
        /// Indicates that the call timed out.  The caller may try again immediately,
        /// however, it may continue to time out.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// Indicates that an internal error occurred while completing the request.
        /// The caller should not retry without a change in state.
        /// </summary>
        InternalError = -2,

        /// <summary>
        /// Indicates that a user is not authenticated.  The caller should
        /// make sure the user is authenticated properly before trying this call again.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// Indicates that the input to the request is invalid.  The caller
        /// should not retry without a data or resource change.
        /// </summary>
        BadInputError = -4
    }
}
