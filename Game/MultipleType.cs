/// <summary>
/// Reward multiple kinds asked from Lua.
/// </summary>
public enum MultipleType
{
    Fishing,
    TeamFuben,
}
