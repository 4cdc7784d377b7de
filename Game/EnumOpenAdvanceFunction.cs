/// <summary>
/// Ids of open-by-level functions.
/// </summary>
public static class EnumOpenAdvanceFunction
{
    public const int FRIEND_SYS = 0;
}
