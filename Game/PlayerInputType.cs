/// <summary>
/// Attack keys of the player input, compared as their number text.
/// </summary>
public enum PlayerInputType
{
    IPT_Assist,
    IPT_Card,
    IPT_Dizz,
    IPT_Dodge,
    IPT_Item,
    IPT_Normal,
    IPT_PhysicSkill,
    IPT_RELEASE_CHARGE,
    IPT_Skill1,
    IPT_Skill2,
}
