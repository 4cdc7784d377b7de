/// <summary>
/// Events scene triggers send.
/// </summary>
public enum ESceneTriggerSentEventType
{
    BOAT_BROKEN,
}
