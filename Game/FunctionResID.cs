/// <summary>
/// Ids of switchable functions.
/// </summary>
public enum FunctionResID
{
    TwnShura,
}
