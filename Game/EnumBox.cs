using UnityEngine;

/// <summary>
/// 场景类型
/// </summary>
public enum EnumSceneType
{
    /// <summary>
	/// 主城场景
	/// </summary>
    EST_MainCity = 0,

    /// <summary>
    /// 战斗场景
    /// </summary>
    EST_BattleScene = 1,

    /// <summary>
    /// 竞技场除外其他场景
    /// </summary>
    EST_WorldBoss = 2,

    /// <summary>
    /// 举贤庄
    /// </summary>
    EST_Juxian = 3,
}

/// <summary>
/// 当前语言版本
/// </summary>
public enum EnumLocalLanguage
{
    /// <summary>
    /// Values are implicit: none is 0 and num is 13, one past ru. Inserting a member shifts every
    /// later value.
    /// </summary>
    none,
    zn,
    vi,
    kr,
    tw,
    th,
    en,
    arab,
    tr,
    es,
    oscn,
    jp,
    ru,
    num,
    ch = 14,
    en_us = 15,
    error = 16,
    max = 17,
}
