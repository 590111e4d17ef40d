// Stand-in for the game-services plugin's client on a machine with no service: not the plugin.
// Every call logs what it was given; every callback is answered false (not signed in, nothing sent).
namespace GooglePlayGames.BasicApi
{
    using System;
    using GooglePlayGames.OurUtils;

    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(Action<bool> callback)
        {
            Logger.d("DummyClient.Authenticate: no game service, not signed in");
            callback?.Invoke(false);
        }

        public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
        {
            Logger.d("DummyClient.SubmitScore: " + leaderboardId + " " + score);
            callback?.Invoke(false);
        }

        public void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            Logger.d("DummyClient.ReportProgress: " + achievementId + " " + progress);
            callback?.Invoke(false);
        }

        public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
        {
            Logger.d("DummyClient.IncrementAchievement: " + achievementId + " " + steps);
            callback?.Invoke(false);
        }

        public void ShowAchievementsUI()
        {
            Logger.d("DummyClient.ShowAchievementsUI: no game service, nothing shown");
        }

        public void ShowLeaderboardUI()
        {
            Logger.d("DummyClient.ShowLeaderboardUI: no game service, nothing shown");
        }
    }
}
