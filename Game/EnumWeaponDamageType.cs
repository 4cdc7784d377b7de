/// <summary>
/// Damage type of a weapon.
/// </summary>
public enum EnumWeaponDamageType
{
    EWDT_None,
    EWDT_Physics,
    EWDT_Magic,
}
