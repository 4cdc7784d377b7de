/// <summary>
/// Whom a watch list shows.
/// </summary>
public static class EnumWatchPeopleType
{
    public const int EWPT_OtherTeam = 0;
}
