namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Specifies the status of the saved game UI.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// Indicates that a valid saved game was selected from the UI.
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>
        /// Indicates that a call succeeded but the user declined
        /// the request (such as for a UI request.)
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// Indicates that an internal error occurred while completing the request.
        /// The caller should not retry without a change in state.
        /// </summary>
        InternalError = -1,

        /// <summary>
        /// Indicates that an operation has timed out.  The caller may retry as needed, but should not retry
        /// immediately, or if there is poor network connectivity.
        /// </summary>
        TimeoutError = -2,

        /// <summary>
        /// Indicates that a user is not authenticated.  The caller should
        /// make sure the user is authenticated properly before trying this call again.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// Indicates that the input to the request is invalid.  The caller
        /// should not retry without a data or resource change.
        /// </summary>
        BadInputError = -4,
    }
}
