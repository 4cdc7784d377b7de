/// <summary>
/// Results of an expedition fight.
/// </summary>
public enum ExpeditionResultType
{
    ERT_TeamFuBen,
    ERT_Win,
}
