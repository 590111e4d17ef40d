// Stand-in for the game-services plugin's client interface: not the plugin. Only the calls that
// PlayGamesPlatform passes on.
namespace GooglePlayGames.BasicApi
{
    using System;

    public interface IPlayGamesClient
    {
        void Authenticate(Action<bool> callback);

        void SubmitScore(string leaderboardId, long score, Action<bool> callback);

        void ReportProgress(string achievementId, double progress, Action<bool> callback);

        void IncrementAchievement(string achievementId, int steps, Action<bool> callback);

        void ShowAchievementsUI();

        void ShowLeaderboardUI();
    }
}
