/// <summary>
/// How a task is completed (ResTask completeType).
/// </summary>
public enum ETaskConditionType
{
    ETCT_FBAWARD,
    ETCT_FUBEN,
    ETCT_INVITE,
    ETCT_INVITE_NUM,
    ETCT_PASS_LEVEL,
    ETCT_YUEKA,
}
