namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// The visibility of the event. Hidden events are only shown to the user if they have
    /// one or more progress points for the event. Revealed events are always shown
    /// to the user by default. Regardless of visibility, events which are returned by
    /// the API are visible to the user.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Specifies that this event should be hidden from the user unless they have
        /// at least one progress point towards this event.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Specifies that this event should always be revealed to the user.
        /// </summary>
        Revealed = 2,
    }
}
