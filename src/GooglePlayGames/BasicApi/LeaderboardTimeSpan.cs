namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The time span a leaderboard covers.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// No member has value 0, so default(LeaderboardTimeSpan) matches none.
        /// </summary>
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }
}
