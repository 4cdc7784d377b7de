/// <summary>
/// Network log levels spaced by 100, with LogError highest at 400.
/// </summary>
public enum CNetLogLevel
{
    Log = 100,
    LogWarning = 200,
    LogException = 300,
    LogError = 400
}
