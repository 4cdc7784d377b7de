/// <summary>
/// Attribute an equipment advance adds (ability).
/// </summary>
public enum EquipPropType
{
    EQUIP_PROP_TYPE_HP = 1,
    EQUIP_PROP_TYPE_ATTACK,
    EQUIP_PROP_TYPE_CRIT,
    EQUIP_PROP_TYPE_DEFENSE,
    EQUIP_PROP_TYPE_DODGE,
    EQUIP_PROP_TYPE_HIT,
    EQUIP_PROP_TYPE_MAGICDEFENSE,
}
