/// <summary>
/// Tabs of the strengthen window.
/// </summary>
public enum EQiangHuaWindowState
{
    ALIVE,
    REFINE,
}
