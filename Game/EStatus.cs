/// <summary>
/// States the strengthen window opens in.
/// </summary>
public enum EStatus
{
    OpenUIWindow_1 = 1,
}
