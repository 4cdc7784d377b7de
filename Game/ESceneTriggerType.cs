/// <summary>
/// Kinds of scene triggers.
/// </summary>
public enum ESceneTriggerType
{
    ChangeSettings,
    DoorHandle,
    DoorLockCtrl,
    LockDoor,
    StaticObjectBin,
}
