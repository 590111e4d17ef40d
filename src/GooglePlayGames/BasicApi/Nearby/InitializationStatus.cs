namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Result of initializing the nearby connections client.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Zero means success; any non-zero value means initialization did not succeed.
        /// </summary>
        Success = 0,
        VersionUpdateRequired = 1,
        InternalError = 2,
    }
}
