namespace GooglePlayGames.BasicApi.Nearby
{
    using GooglePlayGames.OurUtils;

    /// <summary>
    /// Interface for a "listener" for endpoint events -
    /// connects to advertisers, and gets called back no matter weather or not a connection is made.
    ///
    /// Servicing endpoint discovery and notifying a listener that the discovered endpoint
    /// is/was/no longer available.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Callback that notifies when an endpoint has been found.
        /// </summary>
        /// <param name="discoveredEndpoint">Discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Callback that notifies when a endpoint has been lost.
        /// </summary>
        /// <param name="lostEndpointId">The id of the endpoint that was lost.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
