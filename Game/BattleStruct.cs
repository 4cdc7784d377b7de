/*
 * Shared battle enums and callback delegates covering network block-state changes, door and
 * dynamic barrier kinds, the boss HP source, card attributes, buff sources and causes, and
 * disconnect reasons.
 */
using System;

/// <summary>
/// Handlers receive both the previous and the current state, so they can react to the specific
/// transition rather than only the new state.
/// </summary>
public delegate void BlockCallBack(CNetSys.EBLOCKSTATE preState, CNetSys.EBLOCKSTATE curState);
public enum DoorType
{
    PT_Normal,
    PT_BOOS,
    PT_Right,
    PT_NormalEXT,
    PT_BOSSEXT

}

/// <summary>
/// Callers that omit arguments get p1 = 1 and p2 = 0.
/// </summary>
public delegate void CallBack(int p1 = 1, int p2 = 0);

public enum DynamicBarrier_Type
{
    PT_Door,
    PT_bridge,
    PT_Junmalan,
    PT_Box,
    PT_Mutong,
    PT_Caoduo,
    PT_Poche

}

public enum BossHPDataType
{
    FromCreature, //相信配置数据部相信外部传入数据，自动从怪物读取血量
    InputData //相信配置数据部相信外部传入数据，使用外部传值来设定血量

}

public enum BuffSourceType
{
    BST_None,
    BST_Self,
    BST_Other,
    /// <summary>
    /// BST_Other is already 2, so the explicit 3 continues the implicit sequence.
    /// </summary>
    BST_Default = 3,
}

public enum CardProperty
{
    CP_MAXHP,
    CP_DODGE,
    CP_ATTACK,
    CP_MAGIC,
    CP_DEFENSE,
    CP_MDEFENSE,
    CP_HIT,
    CP_CRIT
}

public enum CardType
{
    TYPE_NONE,
    TYPE_ALLAROUND,
    TYPE_ATTACK,
    TYPE_ARENA,
    TYPE_TREAT,
    TYPE_SUPPORT
}

public enum BaseAttrCondtion
{
    None,
    EquipQuality,
    EquipStar,
    EquipLevel
}

public enum CardRelationProperty
{
    HP,
    
    Attack,
    PhysicDefend,
    MagicDefend,
    Hit,
    Dodge,
    Crit,
    HP_Add_Ratio,
    Anger_Add_Ratio,
    Attack_Add_Ratio,
    PhysicDefend_Add_Ratio,
    MagicDefend_Add_Ratio,
    Hit_Add_Ratio,
    Dodge_Add_Ratio,
    Crit_Add_Ratio,
    AvoidHurt, //回避
    EasyHurt, //易伤
    Parry, //格挡
    BreakUp //破格
}
public enum DisType
{
    Exception,//角色离开游戏
    Disconnect//网络问题造成的断开
}

public enum BuffCauseType
{
    /// <summary>
    /// Explicit values fix each member's integer independently of declaration order.
    /// </summary>
    None = 0,
    Skill = 1,
    Card = 2,
    Equip = 3,
    Suit = 4,
    Avatar_Wing = 5,
    Phalanx = 6,
    Trigger = 7,
    OnlyForPopup = 8
}

public enum AttrType
{
    /// <summary>
    /// Member order differs from CardProperty, where Dodge is 1 and Attack is 2, while here Attack
    /// is 1, so casting between the two enums does not map matching attributes.
    /// </summary>
    MaxHP=0,
    Attack,
    MagicDefense,
    Defense,
    Crit,
    Dodge,
    Hit
}

public enum AttrChangeType
{
    None,
    Attack,
    Buff,
}
