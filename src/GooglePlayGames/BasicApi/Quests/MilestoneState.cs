namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// State of a quest milestone.
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// Listed in the order a milestone moves through, from NotStarted to Claimed.
        /// </summary>
        NotStarted = 1,
        NotCompleted = 2,
        CompletedNotClaimed = 3,
        Claimed = 4,
    }
}
