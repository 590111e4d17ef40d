namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Quest claim milestone status.
    /// </summary>
    public enum QuestClaimMilestoneStatus : int
    {
        /// <summary>
        /// Indicates that the call succeeded.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Indicates that the input to the request was invalid.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// Indicates that an internal error occurred while completing the request.
        /// The caller should not retry without a change in state.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// Indicates that the user not authorized to access this data. This may occur if the player
        /// is not signed in.
        /// The caller should not retry without prompting the user to sign in.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// Indicates that an operation has timed out.  The caller may retry as needed, but should not retry
        /// immediately, or if there is poor network connectivity.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// Indicates that the milestone has already been claimed.
        /// </summary>
        MilestoneAlreadyClaimed = 5,

        /// <summary>
        /// Indicates that claiming the milestone failed.
        /// </summary>
        MilestoneClaimFailed = 6
    }
}
