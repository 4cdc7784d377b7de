/// <summary>
/// Which merge window the tips open.
/// </summary>
public enum MergeWindowState
{
    FUWEN,
    WINGSIGN,
}
