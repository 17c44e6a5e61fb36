/// <summary>
/// Holds string identifiers for one high-score leaderboard and seven level-completion achievements
/// at 10, 50, 100, 200, 400, 600 and 1000 levels, declared out of numeric order. As const fields,
/// their values are copied into callers when compiled.
/// </summary>
public static class TestingAchievementLeaderboard {

    public const string achievement_10_level_completed = "ACHIEVEMENT_10_LEVEL_COMPLETED_ID";
    public const string leaderboard_high_score = "LEADERBOARD_HIGH_SCORE_ID";
    public const string achievement_400_level_completed = "ACHIEVEMENT_400_LEVEL_COMPLETED_ID";
    public const string achievement_1000_level_completed = "ACHIEVEMENT_1000_LEVEL_COMPLETED_ID";
    public const string achievement_50_level_completed = "ACHIEVEMENT_50_LEVEL_COMPLETED_ID";
    public const string achievement_100_level_completed = "ACHIEVEMENT_100_LEVEL_COMPLETED_ID";
    public const string achievement_200_level_completed = "ACHIEVEMENT_200_LEVEL_COMPLETED_ID";
    public const string achievement_600_level_completed = "ACHIEVEMENT_600_LEVEL_COMPLETED_ID";

}
