/// <summary>
/// Weapon set flags.
/// </summary>
public enum WeaponSetFlag
{
    SETFLAG_DEFAULT,
}
