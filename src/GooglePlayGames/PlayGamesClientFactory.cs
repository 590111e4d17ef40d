/*
 * Decides which Play Games client object callers receive, through the static
 * GetPlatformPlayGamesClient; the instance constructor does nothing.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.OurUtils;
    using UnityEngine;

    internal class PlayGamesClientFactory
    {
        public PlayGamesClientFactory()
        {
        }

        /// <summary>
        /// Gets the platform-specific Play Games client instance.
        /// </summary>
        /// <returns>The platform-specific Play Games client instance.</returns>
        /// <param name="config">Configuration object.</param>
        internal static IPlayGamesClient GetPlatformPlayGamesClient(PlayGamesClientConfiguration config)
        {
            // Both branches return a DummyClient, and only the debug log message tells the editor
            // case apart from any other platform.
            if (Application.isEditor)
            {
                Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new DummyClient();
            }
            else
            {
                Logger.d("Cannot create IPlayGamesClient for unknown platform, returning DummyClient");
                return new DummyClient();
            }
        }
    }
}
