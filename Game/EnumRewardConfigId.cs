/// <summary>
/// Ids of reward values in the constants table.
/// </summary>
public static class EnumRewardConfigId
{
    public const int EXP_TO_GOLD_RATIO = 0;
    public const int GONTGOLD_PLAEYER_RATIO = 1;
}
