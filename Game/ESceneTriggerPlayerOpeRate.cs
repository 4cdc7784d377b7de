/// <summary>
/// What the player does at a scene trigger.
/// </summary>
public enum ESceneTriggerPlayerOpeRate
{
    STAY_THERE,
}
