namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A delegate used to notify the game that a multiplayer match is ready to go. It
    /// signals whether the game needs to switch to the game scene of the new match or not.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
