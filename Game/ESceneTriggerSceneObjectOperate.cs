/// <summary>
/// What a scene trigger does to its bound object.
/// </summary>
public enum ESceneTriggerSceneObjectOperate
{
    CHIBI_HUOJIN,
    CHIBI_TOUSHEJI,
    WOODEN_BOX_BROKEN,
}
