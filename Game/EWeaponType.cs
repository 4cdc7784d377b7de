/// <summary>
/// Weapon item types.
/// </summary>
public enum EWeaponType
{
    WEAPON_JINGLING,
}
