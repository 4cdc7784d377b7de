/// <summary>
/// Reward multiple kinds asked from Lua.
/// </summary>
public enum MU_TYPE
{
    ER_CALLTOFISH,
}
