namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// State of a quest.
    /// </summary>
    public enum QuestState
    {
        /// <summary>
        /// Numbering starts at 1; default(QuestState) is 0 and matches no state.
        /// </summary>
        Upcoming = 1,
        Open = 2,
        Accepted = 3,
        Completed = 4,
        Expired = 5,
        Failed = 6,
    }
}
