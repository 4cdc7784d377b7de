/// <summary>
/// Result codes of the studio calls.
/// </summary>
public enum CEZFun_ErrorCode
{
    OK = 0,
}
