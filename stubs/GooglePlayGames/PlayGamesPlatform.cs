// Stand-in for the game-services plugin's platform: not the plugin. It takes its client from
// PlayGamesClientFactory and passes every call on to it.
namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private static PlayGamesPlatform instance;
        private readonly IPlayGamesClient client;

        private PlayGamesPlatform(PlayGamesClientConfiguration config)
        {
            client = PlayGamesClientFactory.GetPlatformPlayGamesClient(config);
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform(PlayGamesClientConfiguration.DefaultConfiguration);
                }
                return instance;
            }
        }

        /// <summary>Makes this plugin the platform that Social hands its calls to.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            // The platform is its own local user here; the plugin returns a separate local-user
            // object.
            get { return this; }
        }

        public void Authenticate(Action<bool> callback)
        {
            client.Authenticate(callback);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            client.SubmitScore(board, score, callback);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            client.ReportProgress(achievementID, progress, callback);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            client.IncrementAchievement(achievementID, steps, callback);
        }

        public void ShowAchievementsUI()
        {
            client.ShowAchievementsUI();
        }

        public void ShowLeaderboardUI()
        {
            client.ShowLeaderboardUI();
        }
    }
}
