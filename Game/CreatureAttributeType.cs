/// <summary>
/// Attributes a creature keeps in CreatureData.
/// </summary>
public enum CreatureAttributeType
{
    /// <summary>
    /// Members have no explicit values, so each takes its position from 0 in declaration order;
    /// inserting or reordering a member changes every later value.
    /// </summary>
    AvoidHurt,
    BreakUp,
    BuffAddHitRate,
    BuffAttackedDamageAdd,
    BuffDamageAdd,
    BuffTenacity,
    CardBuffDamage,
    Crit,
    CritRate,
    CritValueRate,
    CurrentHP,
    Dodge,
    DodgeRate,
    EasyHurt,
    EndDamageAdd,
    Hit,
    MagicDefense,
    MaxAnger,
    MaxHP,
    MoveSpeed,
    PaBodyDamage,
    Parry,
    ParryNew,
    PhysicalAttack,
    PhysicalDefense,
    ShieldValue,
}
