/// <summary>
/// Tabs of the task window.
/// </summary>
public enum ETaskDType
{
    ETTT_NONE,
    ETTT_UPGRADE,
    ETTT_DAILY,
    ETTT_AWARDS,
}
