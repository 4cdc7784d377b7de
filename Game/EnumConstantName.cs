/// <summary>
/// Ids of values in the constants table.
/// </summary>
public static class EnumConstantName
{
    public const int TEAM_PVE_REVIVE_TIMES_ = 0;
}
