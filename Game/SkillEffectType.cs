/// <summary>
/// Buff effect types checked by CBuff.
/// </summary>
public enum SkillEffectType
{
    EFFECT_TYPE_ANTI_BUFF_TYPE_INTELLIGENCE,
    EFFECT_TYPE_ANTI_BUFF_TYPE_STRENGTH,
    EFFECT_TYPE_ANTI_FORCE,
    EFFECT_TYPE_BED_ATK,
}
