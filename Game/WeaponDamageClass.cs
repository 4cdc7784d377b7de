/// <summary>
/// Damage classes of weapons (damtype).
/// </summary>
public enum WeaponDamageClass
{
    PHYSICS,
}
