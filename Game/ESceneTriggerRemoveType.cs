/// <summary>
/// Why a scene trigger is removed.
/// </summary>
public enum ESceneTriggerRemoveType
{
    CHIBI_INCUTSCENE,
}
