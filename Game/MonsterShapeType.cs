/// <summary>
/// Body sizes of monsters.
/// </summary>
public enum MonsterShapeType
{
    MST_Tiny,
    MST_Middle,
    MST_Large,
    MST_Barrel,
    MST_Plantism,
}
