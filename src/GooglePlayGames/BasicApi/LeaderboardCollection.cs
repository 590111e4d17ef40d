namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Which collection of scores a leaderboard shows.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Numbering starts at 1; a default-initialized value matches no collection.
        /// </summary>
        Public = 1,
        Social = 2,
    }
}
