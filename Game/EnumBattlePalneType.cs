/// <summary>
/// Point types of a battle plane map.
/// </summary>
public enum EnumBattlePalneType
{
    MonsterPoint = 1,
}
