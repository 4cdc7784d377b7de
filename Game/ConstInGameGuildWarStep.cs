
/// <summary>
/// Guild war steps reported to BI.
/// </summary>
public enum ConstInGameGuildWarStep
{
    END,
}
