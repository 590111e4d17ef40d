namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// This determines the strategy used to resolve any
    /// conflicts that occur when opening a saved game by calling <see cref="IConflictResolver.ChooseMetadata"/>
    /// with the appropriate value.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// This will resolve a conflict by choosing the saved game with the longest play time
        /// associated with it.
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// This will resolve a conflict by choosing the original saved game and discarding
        /// the unmerged saved game from a cross-device save.
        /// </summary>
        /// <remarks>
        /// This option is useful when the original game was played in longer durations and
        /// at a higher priority than the game played on another device.
        /// </remarks>
        UseOriginal,

        /// <summary>
        /// This will resolve a conflict by choosing the unmerged saved game and discarding the
        /// original.
        /// </summary>
        UseUnmerged,
    }
}
