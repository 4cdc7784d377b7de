/// <summary>
/// Base layers of windows.
/// </summary>
public enum ConstantsLayer
{
    EqTip = 3,
}
