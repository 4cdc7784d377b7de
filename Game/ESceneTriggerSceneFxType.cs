/// <summary>
/// Effects a scene trigger plays.
/// </summary>
public enum ESceneTriggerSceneFxType
{
    COMMON,
    BOAT_BROKEN,
    MUXIANG,
}
