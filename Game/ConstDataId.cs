/// <summary>
/// Ids of task, item and level values the task window checks.
/// </summary>
public static class ConstDataId
{
    public const int CI_GoldItemId = 0;
    public const int CI_MultEXPLevelLimitItem = 1;
    public const int CI_PlayerLevelLimit = 2;
    public const int CI_RatioEXPToGold = 3;
    public const int CI_TaskIdHuaweiBegin = 4;
    public const int CI_TaskIdNewbieBegin = 5;
    public const int CI_TaskIdOversBegin = 6;
}
