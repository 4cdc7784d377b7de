/// <summary>
/// Buttons of the error window.
/// </summary>
public enum EErrorWindowStatus
{
    ERROR_NULL_YES,
    ERROR_YES,
}
