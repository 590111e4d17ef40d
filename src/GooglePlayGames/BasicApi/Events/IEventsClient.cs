namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Interface for the Events API.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all the events available to the player, including ones which
        /// have a count of 0 (the user hasn't earned any of this event).
        /// </summary>
        /// <param name="source">Whether to go to the network, if necessary to get the data.</param>
        /// <param name="callback">The callback which gets the success or failure code and
        /// a list of the events for this player. If there is a failure, the last
        /// retrieved list of events will be returned, so it may be null if there is no
        /// local cached version.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches a specific event based on id for the signed in player, including
        /// ones which have a count of 0 (the user hasn't earned any of this event yet).
        /// </summary>
        /// <param name="source">Whether to go to the network, if necessary to get the data.</param>
        /// <param name="eventId">The id of the event to retrieve for this player.</param>
        /// <param name="callback">The callback which gets the success or failure code and the
        /// event associated with this player. If there is a failure, the last retrieved
        /// event associated with this player will be returned, so it may be null if
        /// there is no local cached copy or no event with that id.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Immediately increments the event progress on the client. This is useful for world
        /// events, which get their count directly from the client. 
        /// </summary>
        /// <param name="eventId">The event id to increment.</param>
        /// <param name="stepsToIncrement">The number of steps to increment by.</param>
        /// <remarks> It is important to dispatch all outstanding events before
        /// shutting down the game to ensure that all incremental events are sent to the server.
        /// This can be done by retrieving or updating a specific event, or you can use the
        /// FetchAllEvents method to do so.</remarks>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
