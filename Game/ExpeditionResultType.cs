/// <summary>
/// Results of an expedition fight.
/// </summary>
public enum ExpeditionResultType
{
    ERT_TeamFuBen = 100,
    ERT_Win = 10,
}
