/// <summary>
/// Buttons of the error window.
/// </summary>
public enum EnumErrorType
{
    ET_Confirm,
}
