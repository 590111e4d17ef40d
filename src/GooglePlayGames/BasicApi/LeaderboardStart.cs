namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where a page of leaderboard scores starts.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// TopScores begins at rank one; PlayerCentered begins around the player's own rank.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2,
    }
}
