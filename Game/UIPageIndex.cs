/// <summary>
/// Tabs of the role window (role_base_ui_window): PlayerWindowSwitchType + 1.
/// </summary>
public static class UIPageIndex
{
    public const int wing = (int)PlayerWindowSwitchType.Wing + 1;
}
