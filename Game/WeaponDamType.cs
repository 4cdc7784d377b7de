/// <summary>
/// Damage types of buffs.
/// </summary>
public enum WeaponDamType
{
    DamType_Attach,
    DamType_Magic,
}
