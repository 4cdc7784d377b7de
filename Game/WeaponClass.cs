/// <summary>
/// Weapon sets of the weapon controller.
/// </summary>
public enum WeaponClass
{
    Default = 1,
    Bow,
    DefaultAI,
}
