/// <summary>
/// Weapon states in real-time PVP.
/// </summary>
public enum EnumRTPVPStatus
{
    ERS_offhandweapon,
    ERS_weapon,
}
