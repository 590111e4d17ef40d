namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Delegate that is implemented by clients, and is called when a conflict is reported by the server
    /// during open of a saved game with manual conflict resolution.  It is up to the client to resolve
    /// the conflict by picking one of the conflicting saved games metadata from MetaData.
    ///
    /// This can be the reported metadata, or any other found from the fetch request.   It is recommended
    /// that the client perform all merging and resolution from the saved game data itself, and then
    /// pick a metadata without actually changing the data.  This will ensure that the metadata and
    /// data match.   However, if that is not possible, the metadata description may be modified and
    /// committed as a new game to ensure consistency.
    ///
    /// The chosen metadata will be the new base line for the saved game.
    /// </summary>
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);
}
