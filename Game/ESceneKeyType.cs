/// <summary>
/// Kinds of keys of scene triggers.
/// </summary>
public enum ESceneKeyType
{
    CommonLvGuang,
    KeyHole,
}
