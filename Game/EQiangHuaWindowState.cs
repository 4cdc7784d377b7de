/// <summary>
/// Tabs of the strengthen window, by the number of their "tabN" button (tab1 strengthen, tab4 wash).
/// </summary>
public enum EQiangHuaWindowState
{
    ALIVE = 2,
    REFINE = 3,
}
