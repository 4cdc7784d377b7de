/// <summary>
/// Parameterless callback delegate; BattleResult below holds a two-state completion flag.
/// </summary>
public delegate void BaseLuaCallBack();

public enum BattleResult
{
    None,
    BattleCompolete
}
