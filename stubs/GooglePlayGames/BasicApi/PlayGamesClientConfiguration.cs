// Stand-in for the game-services plugin's client configuration: not the plugin. It holds no
// settings, since nothing sets any.
namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration = new PlayGamesClientConfiguration();
    }
}
