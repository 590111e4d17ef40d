namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;

    /// <summary>
    /// Interface for SavedGame metadata that defines various metadata about a save including description,
    /// play time, etc.
    /// </summary>
    /// <remarks>
    /// An implementation of this interface is immutable.  Changes to it may be made by using SavedGameMetadataUpdate.Builder, to
    /// create an update, and then calling CommitUpdate method to commit the update.
    ///
    /// Note that if this instance is an instance of provided metadata from a conflict
    /// handler, the description may not match the actual saved data if resolution was not
    /// performed.
    ///
    /// An instance of this class is created by a ISavedGameClient.
    /// </remarks>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Gets a value indicating whether this instance is open.
        /// </summary>
        /// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
        bool IsOpen { get; }

        /// <summary>
        /// Gets the filename for this saved game.  This cannot be changed.
        /// </summary>
        /// <value>The filename.</value>
        string Filename { get; }

        /// <summary>
        /// Gets the description for this saved game.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }

        /// <summary>
        /// Gets the URL for the cover image for the saved game.
        /// </summary>
        /// <value>The cover image URL.</value>
        string CoverImageURL { get; }

        /// <summary>
        /// Gets the total time in the saved game.
        /// </summary>
        /// <value>The total time played.</value>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Gets the last modified timestamp of the saved game.
        /// </summary>
        /// <value>The last modified timestamp.</value>
        DateTime LastModifiedTimestamp { get; }
    }
}
