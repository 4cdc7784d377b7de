/// <summary>
/// Systems a tips window is opened for.
/// </summary>
public enum SYS_TIPS
{
    TIP_GuildAct,
}
