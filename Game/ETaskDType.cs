/// <summary>
/// Tabs of the task window, as ResTaskList's dtype (TaskSys.GetTaskState: daily is type 2, dtype 1).
/// </summary>
public enum ETaskDType
{
    ETTT_NONE,
    ETTT_DAILY,
    ETTT_UPGRADE,
    ETTT_AWARDS,
}
