/// <summary>
/// Rage kinds of skills.
/// </summary>
public enum SkillOfRageType
{
    RageNone = 0,
}
