namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Interface for Saved Games client that defined methods used to interact with Saved Games.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Opens the saved game with the specified filename using
        /// automatic conflict resolution.  This method attempts to open a saved game with the
        /// given filename. If a previously saved game exists with the same name, it will be returned.   This
        /// method will resolve conflicts using the specific resolutionStrategy.
        /// </summary>
        /// <param name="filename">Filename to open, must be a valid filename,
        /// and consist of only URL-safe characters with no whitespace. If all is true, then malformed names will be repaired.</param>
        /// <param name="source">Source of data to get when opening the snapshot.</param>
        /// <param name="resolutionStrategy">How to resolve conflicts.</param>
        /// <param name="callback">Callback for the result of the open. If the
        /// save is successfully opened, then the SavedGameStatus will be Success and
        /// the instance of the ISavedGame will be non-null.  If the call fails,
        /// the Status will be an error code, and the saved game will be null.</param>
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
                                                 ConflictResolutionStrategy resolutionStrategy,
                                                 Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Opens the saved game with the specified filename using
        /// manual conflict resolution.  This method attempts to open a saved game with the
        /// given filename. If a previously saved game exists with the same name, it will be returned.   If
        /// a conflict exists, then the conflictCallback will be called.  The conflict callback
        /// will be passed the resolver used to resolve the conflict, and two saved games metadata - the
        /// championed game, and the value that was proposed when the save was commited.  The implementation of the callback
        /// is to read the two game's data and resolve the conflict appropriately, then pick the metadata to commit
        /// using the ISavedGameResolver.   The metadata of the unpicked saved game will be discarded.
        /// </summary>
        /// <param name="filename">Filename to open, must be a valid filename,
        /// and consist of only URL-safe characters with no whitespace. If all is true, then malformed names will be repaired.</param>
        /// <param name="source">Source of data to get when opening the saved game.</param>
        /// <param name="prefetchDataOnConflict">If true and if a conflict exists,
        /// the implementation will fetch the data and rewrite the callback
        /// paramters with the values of the data (instead of calling ReadBinaryData).
        /// This improves performance on some platforms.</param>
        /// <param name="conflictCallback">Conflict callback that will be used to resolve conflict.  This parameter
        /// may not be null.</param>
        /// <param name="completedCallback">Completed callback that will be called when the result of the open
        /// is completed.</param>
        void OpenWithManualConflictResolution(string filename,
                                              DataSource source,
                                              bool prefetchDataOnConflict,
                                              ConflictCallback conflictCallback,
                                              Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary>
        /// Reads the binary data from an opened saved game.  If
        /// the SavedGameStatus is non-zero, then the data byte[] will be null.
        /// </summary>
        /// <param name="metadata">Metadata.</param>
        /// <param name="completedCallback">Completed callback.</param>
        void ReadBinaryData(ISavedGameMetadata metadata,
                            Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// Show the saved game selection UI.
        /// </summary>
        /// <param name="uiTitle">String to displayed on UI.</param>
        /// <param name="maxDisplayedSavedGames">The maximum number of games to display at a time.
        /// The system may enforce a more stringent limit.</param>
        /// <param name="showCreateSaveUI">If set to <c>true</c> then
        /// the UI will allow the creation of a save game with a new, random name.</param>
        /// <param name="showDeleteSaveUI">If set to <c>true</c> then
        /// the UI will allow the ability to delete a saved game from the Saved Game listing.</param>
        /// <param name="callback">Callback for the result of the selecting a snapshot.</param>
        void ShowSelectSavedGameUI(string uiTitle,
                                   uint maxDisplayedSavedGames,
                                   bool showCreateSaveUI,
                                   bool showDeleteSaveUI,
                                   Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Commits updates to a opened saved game and its metadata.  The data byte[] must not be null,
        /// however, the update
        /// metadata can be computed using the SavedGameMetadataUpdate.Builder. If onlyMetadataChanged
        /// is true, the updatedBinaryData field will be ignored. As this may trigger a conflict, the client
        /// should handle rewriting the data in the case that the commit fails with a conflict.
        /// If all goes well, the callback will receive a non-null ISnapshot value that represents the
        /// metadata for that save game.  This method will always save to the network.
        /// </summary>
        /// <param name="metadata">Metadata from the previous open or save attempt that
        /// indicates the saved game to update.</param>
        /// <param name="updateForMetadata">Changes to the metadata.</param>
        /// <param name="updatedBinaryData">Updated binary data.</param>
        /// <param name="callback">Callback that is called when the commit attempt
        /// has completed.</param>
        void CommitUpdate(ISavedGameMetadata metadata,
                          SavedGameMetadataUpdate updateForMetadata,
                          byte[] updatedBinaryData,
                          Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Fetches all of the saved games associated with this account. If the API call succeeds,
        /// then the status will be Success and the list may be empty (if the player has no saves).
        /// If the API fails, it will be a non-success value, and the list
        /// will be null.
        /// </summary>
        /// <param name="source">Where to get the data.  Either from cache or from network.</param>
        /// <param name="callback">Callback to receive response.</param>
        void FetchAllSavedGames(DataSource source,
                                Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Deletes the specified saved game
        /// </summary>
        /// <param name="metadata">The Metadata to delete. Must not be null.
        /// Must have been obtained using <see cref="ISavedGameClient.FetchAllSavedGames"/>.
        ///</param>
        void Delete(ISavedGameMetadata metadata);
    }
}
