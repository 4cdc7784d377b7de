/// <summary>
/// Indexes of AttributeSet values; OSSYSATTR_ATTACK_ADD is their count.
/// </summary>
public enum OSSystemAttr
{
    OSSYSATTR_ATTACK,
    OSSYSATTR_CRIT,
    OSSYSATTR_HP,
    OSSYSATTR_DFS,
    OSSYSATTR_MDFS,
    OSSYSATTR_HIT,
    OSSYSATTR_MISS,
    OSSYSATTR_BREAKUP,
    OSSYSATTR_PARRY,
    OSSYSATTR_AD,
    OSSYSATTR_MD,
    OSSYSATTR_ATTACK_ADD,
}
