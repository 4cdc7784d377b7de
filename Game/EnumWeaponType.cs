/// <summary>
/// Weapon sets.
/// </summary>
public enum EnumWeaponType
{
    ET_Eastern_Spear,
    ET_MetalHammer,
}
