/// <summary>
/// Text-table ids of the task window texts.
/// </summary>
public static class ETextId
{
    public const int ET_Active = 0;
    public const int ET_DailyTaskHint = 1;
    public const int ET_MissionComplete = 2;
    public const int ET_OneDay = 3;
    public const int ET_RewardCLick = 4;
    public const int ET_RewardTask = 5;
    public const int ET_VIP_RecievedReward = 6;
}
