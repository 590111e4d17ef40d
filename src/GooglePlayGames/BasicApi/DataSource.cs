namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Determines whether a given call to an API method makes a network request (to update whatever data
    /// is being requested) or if a local cached copy is acceptable. Local cached copies are loaded
    /// from disk and thus require no network delay. 
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Specifies that a local cached copy is sufficient. If no local cached copy is
        /// available, however, we will try to download the data from the network.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Specifies that we want to read fresh data from the network, if possible.
        /// If our internet connection is not available, then the cached copy will be used.
        /// </summary>
        ReadNetworkOnly = 1,
    }
}
