namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Interface for conflict resolution of a SavedGame.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Called to choose the chosen metadata to use as the new baseline.   If the metadata is
        /// used, the data used to resolve the conflict can simply be the original or unmerged
        /// data that was reported via the ConflictCallback.
        ///
        /// No version check is performed when this method is called.  The progress callback shows whether or
        /// not the game has been committed.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
