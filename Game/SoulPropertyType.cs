/// <summary>
/// Soul attribute flags, in the order of the soul flag bits.
/// </summary>
public enum SoulPropertyType
{
    Soul_HP = 0,
    Soul_Attack = 1,
    Soul_PhysicsDefend = 2,
    Soul_MagicDefend = 3,
    Soul_Dodge = 4,
    Soul_Crit = 5,
    Soul_Hit = 6,
}
