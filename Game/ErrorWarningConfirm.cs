/// <summary>
/// Buttons of the error window.
/// </summary>
public enum ErrorWarningConfirm
{
    Null,
    Yes_No,
}
