/*
 * Holds the string ids of the game's achievements and leaderboards as constants, so callers refer
 * to them by name rather than by literal.
 */
namespace com.TalneVel
{
    /// <summary>
    /// Ids of the game's achievements and leaderboards at the game service.
    /// </summary>
    public static class PickMan
    {
        /// <summary>
        /// Being const, each value is copied into the code that uses it when that code is compiled.
        /// </summary>
        public const string achievement_5 = "ACHIEVEMENT_5_ID";
        public const string leaderboard_high_score = "LEADERBOARD_HIGH_SCORE_ID";
        public const string achievement_reach_a_depth_of_50 = "ACHIEVEMENT_REACH_A_DEPTH_OF_50_ID";
        public const string achievement_score_over_1000 = "ACHIEVEMENT_SCORE_OVER_1000_ID";
        public const string leaderboard_maximum_depth = "LEADERBOARD_MAXIMUM_DEPTH_ID";
        public const string achievement_reach_a_depth_of_25 = "ACHIEVEMENT_REACH_A_DEPTH_OF_25_ID";
        public const string achievement_4 = "ACHIEVEMENT_4_ID";
    }
}
