/*
 * Analytics event identifier enums for click events, join events and TTT counters; each starts at
 * zero and numbers the remaining members by position.
 */
using UnityEngine;

public enum DataEyeEvent_click
{
    /// <summary>
    /// Values follow declaration order, so inserting a member shifts the number of every later
    /// event.
    /// </summary>
    DataEye_Fuben=0,
    DataEye_Weapon,
    DataEye_Streng,
    DataEye_Skill,
    DataEye_Fujiang,
    DataEye_jinjichang,
    DataEye_nanzhengbeizhan,
    DataEye_jiumei,
    DataEye_baoshi,
    DataEye_guoguanzhanjiang,
    DataEye_qiangduo,
    DataEye_shenshou,
    DataEye_zhenfa,
    DataEye_zhuduifuben,
    DataEye_chelunzhan,
    DataEye_WorldBoss,
    DataEye_FastUpLev,
    DataEye_GetFuWen,
    DataEye_UpFuWen,
    DataEye_EquipFuWen,
    DataEye_ComposeFuWen,
    DataEye_AKeyFish, //一键灌鱼
    DataEye_YaBiao,
    DataEye_QiangBiaoTimes,
    DataEye_BattleFileGoldRelive,
    DataEye_BattleFileDiamondRelive,
    DataEye_ChangeModel,
    DataEye_TianTiChangshu,
    DataEye_TianTiRenShu,
    DataEye_EquipWingSign,
    DataEye_ComposeWingSign,
}
public enum DataEyeEvent_Join
{
    /// <summary>
    /// Numbered independently of DataEyeEvent_click, so equal names with the _Ex suffix do not
    /// imply equal values.
    /// </summary>
    DataEye_Fuben_Ex=0,
    DataEye_Weapon_Ex,
    DataEye_Streng_Ex,
    DataEye_Skill_Ex,
    DataEye_Fujiang_Ex,
    DataEye_jinjichang_Ex,
    DataEye_nanzhengbeizhan_Ex,
    DataEye_jiumei_Ex,
    DataEye_baoshi_Ex,
    DataEye_guoguanzhanjiang_Ex,
    DataEye_qiangduo_Ex,
    DataEye_shenshou_Ex,
    DataEye_zhenfa_Ex,
    DataEye_zhuduifuben_Ex,
    DataEye_chelunzhan_Ex,
    DataEye_WorldBoss_Ex,
    DateEye_PVP_Ex,
    DataEye_fujiangjuexing,
    DataEye_BattleWar,
    DataEye_pve_EX,
    DataEye_tongTianTa_EX,
    DataEye_ProtectDaQiao,
    DataEye_ProtectZhenJi,
    DataEye_ProtectDiaoChan,
    DataEye_ActivityEquip,
    DataEye_ActivityExp,
    DataEye_ActivityMoney,
}
public enum DataEyeEvent_TTT
{
    TTT_skill_buff1 = 0,
    TTT_skill_buff2,
    TTT_skill_buff3,
    TTT_buy_Times,
    TTT_Relive_Times,
    TTT_ReSet_Times,
    /// <summary>
    /// Takes the implicit value 6, which is why the next member's explicit 7 leaves no gap.
    /// </summary>
    DataEye_PetEquipStrengthTimes,
    /// <summary>
    /// The explicit 7 matches what implicit numbering would give here.
    /// </summary>
    TTT_skill = 7,
}
