/// <summary>
/// Activity kinds asked from Lua.
/// </summary>
public enum ActType
{
    worldBoss,
}
