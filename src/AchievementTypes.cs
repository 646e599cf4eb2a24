/// <summary>
/// Indexes into achievementManager's achievement list, so each value is the row of that
/// achievement in the CookingAchievements data. Rows 1 (first key) and 2 (first upgrade) are
/// reached by number from GameComplete and UpgradeItemsManager.
/// </summary>
public enum AChievementNames
{
    HAPPY_CUSTOMER_ACHIEVEMENT = 0,
    INCREDIBLE_SERVER_ACHIEVEMENT = 3,
    DISH_MASTER_ACHIEVEMENT = 4,
    DRINK_MASTER_ACHIEVEMENT = 5
}

/// <summary>
/// Stored in Achievement.status; 2 is the value the profile screen shows as ready to collect.
/// </summary>
public enum AchivementStatus
{
    NOT_STARTED = 0,
    STARTED = 1,
    COMPLETED = 2
}

/// <summary>
/// Stored in Achievement.stage and used as the index into stage_targets; stage 0 is the first
/// target before any stage is reached.
/// </summary>
public enum AchivementStageStatus
{
    ONE = 1,
    TWO = 2,
    THREE = 3
}

/// <summary>
/// Bar fill of an achievement after each of its four stages.
/// </summary>
public static class AChivementsBranchCompletedValues
{
    public const float ONE_FOURTH = 0.25f;
    public const float TWO_FOURTH = 0.5f;
    public const float THREE_FOURTH = 0.75f;
    public const float FOUR_FOURTH = 1f;
}
