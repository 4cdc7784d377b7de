/// <summary>
/// Magic weapon states.
/// </summary>
public enum EnumMagicWeaponState
{
    GOT_FABAO_CH_STATE_OFF,
    GOT_FABAO_CH_STATE_ON,
}
