/// <summary>
/// 功能开启ID配置
/// </summary>
public enum EnumFunctionID
{
    /// <summary>
    /// 技能系统
    /// </summary>
    SkillSystem = 1,

    /// <summary>
    /// 副本系统
    /// </summary>
    FubenSystem = 2,

    /// <summary>
    /// 武器系统
    /// </summary>
    WeaponSystem = 3,

    /// <summary>
    /// 装备系统
    /// </summary>
    EquipSystem = 4,

    /// <summary>
    /// 聚宝阁系统
    /// </summary>
    JubaogeSystem = 5,

    /// <summary>
    /// 副将系统
    /// </summary>
    Fujiang1System = 6,

    /// <summary>
    /// 任务系统
    /// </summary>
    TaskSystem = 7,

    /// <summary>
    /// 无双技能开启
    /// </summary>
    WushuangSkill = 8,

    /// <summary>
    /// 强化装备
    /// </summary>
    StrongEquip = 9,

    /// <summary>
    /// 半自动战斗
    /// </summary>
    SemiAutomaticComba = 10,

    /// <summary>
    /// 全自动战斗
    /// </summary>
    FullyAutomaticCombat = 11,

    /// <summary>
    /// 竞技场
    /// </summary>
    ArenaSystem = 12,

    /// <summary>
    /// 操作引导提示
    /// </summary>
    OperatingAnnouncement = 13,

    /// <summary>
    /// 武器合成
    /// </summary>
    WeaponCompound = 14,

    /// <summary>
    /// 2号副将系统
    /// </summary>
    Fujiang2 = 15,

    /// <summary>
    /// 签到
    /// </summary>
    SignInSystem = 16,

    /// <summary>
    /// 好友系统
    /// </summary>
    FriendSystem = 17,

    /// <summary>
    /// 世界聊天
    /// </summary>
    ChatSystem = 18,

    /// <summary>
    /// 北伐
    /// </summary>
    NorthStation = 19,

    /// <summary>
    /// 第二武器
    /// </summary>
    SecondWeapon = 20,

    /// <summary>
    /// 武将秘境
    /// </summary>
    Juxianzhuang = 21,

    /// <summary>
    /// 3号副将系统
    /// </summary>
    Fujiang3 = 22,

    /// <summary>
    /// 修罗战场
    /// </summary>
    XiuluoMode = 23,

    /// <summary>
    /// 商店_2
    /// </summary>
    StoreLv2 = 24,

    /// <summary>
    /// 商店_3
    /// </summary>
    StoreLv3 = 25,

    /// <summary>
    /// 商店_4
    /// </summary>
    StoreLv4 = 26,

    /// <summary>
    /// 商店
    /// </summary>
    Store = 27,

    /// <summary>
    /// Every member has an explicit value with gaps (37, 51, 52 and 61 are unused), so renumbering
    /// or reusing a number would change which feature an ID refers to.
    /// </summary>
    Rescue = 28,

    /// <summary>
    /// 国关战奖
    /// </summary>
    Guoguanzhanjiang = 29,

    /// <summary>
    /// 武器强化
    /// </summary>
    StrongWeapon = 30,
    /// <summary>
    /// 公会
    /// </summary>
    GongHuiSystem = 31,
    /// <summary>
    /// 世界BOSS
    /// </summary>
    WorldBoss = 32,
    /// <summary>
    /// 神兽阁
    /// </summary>
    ShenShou = 33,
    /// <summary>
    /// 宝石
    /// </summary>
    BaoShi = 34,

    /// <summary>
    /// 车轮战
    /// </summary>
    CheLunZhan = 35,

    /// <summary>
    /// 夺宝(天降宝箱、跨服夺宝、我要夺宝的开启等级)
    /// </summary>
    SnatchOpenFun = 36,

    /// <summary>
    /// 组队副本
    /// </summary>
    TeamFuben = 38,

    /// <summary>
    /// 送花
    /// </summary>
    SendFlower = 39,

    /// <summary>
    /// 情缘
    /// </summary>
    QingYuan = 40,

    /// <summary>
    /// 战阵
    /// </summary>
    Phalanx = 41,

    /// <summary>
    /// 排行
    /// </summary>
    Rank = 42,

    /// <summary>
    /// 羽翼
    /// </summary>
    Wing = 43,

    /// <summary>
    /// 时装
    /// </summary>
    Clothes = 44,
    /// <summary>
    /// 聚宝阁钻石
    /// </summary>
    JubaogeDiamond=45,
    /// <summary>
    /// 钓鱼
    /// </summary>
    Fish=46,
    /// <summary>
    /// 公会地宫
    /// </summary>
    GuildYayun = 47,
    /// <summary>
    /// 邮件
    /// </summary>
    Mail = 48,
    /// <summary>
    /// 地域塔
    /// </summary>
    Tower = 49,
    /// <summary>
    /// 宠物
    /// </summary>
    Pet = 50,
    /// <summary>
    /// 跨服pvpk
    /// </summary>
    RTPVPKServer = 53,

    /// <summary>
    /// 符文
    /// </summary>
    FuWen =54,
    /// <summary>
    /// 跨服pvp1v1
    /// </summary>
    RTPVP1v1PKServer = 55,
    /// <summary>
    /// 纹章界面开关
    /// </summary>
    WingSign = 56,
    /// <summary>
    /// 装备洗练
    /// </summary>
    EquipRefine = 57,
    /// <summary>
    /// 坐骑系统
    /// </summary>
    Ride = 58,
    /// <summary>
    /// 装备洗练
    /// </summary>
    EquipWash = 59,
    /// <summary>
    /// 组队pve
    /// </summary>
    PveTeam = 60,

    /// <summary>
    /// Values 62 to 65 continue the main sequence after PveTeam at 60, skipping 61.
    /// </summary>
    MagicWeapon = 62,

    /// <summary>
    /// This member (63) and TigerVsDragon (1103) differ only by spelling but are separate IDs.
    /// Merging or renaming them would change which number callers use.
    /// </summary>
    TigerVsDraon = 63,

    TownerSura = 64,

    WeaponAvatar = 65,

    /// <summary>
    /// 宠物装备
    /// </summary>
    PetEquip = 200,

    /// <summary>
    /// 切磋
    /// </summary>
    QieCuo = 1000,
    /// <summary>
    /// 武将觉醒
    /// </summary>
    FuJiangJueXing = 1001,
    /// <summary>
    /// 时装可染色
    /// </summary>
    ChangeOutLook = 1002,
    /// <summary>
    /// 特价商店
    /// </summary>
    SPDiscountShop = 1003,
    /// <summary>
    /// 多人PVE
    /// </summary>
    MutiPve = 1004,
    /// <summary>
    /// 称号
    /// </summary>
    TitleSys = 1005,
    /// <summary>
    /// 符文升级
    /// </summary>
    RuneAdvance = 1006,
    /// <summary>
    /// 兑换商店
    /// </summary>
    ExchangeShop = 1007,
    /// <summary>
    /// 宝石页
    /// </summary>
    NewGemPage = 1008,
    /// <summary>
    /// 卡片炉
    /// </summary>
    CardFurnace = 1009,
    /// <summary>
    /// 地域塔困难
    /// </summary>
    TowerHard = 1010,
    /// <summary>
    /// 材料炉
    /// </summary>
    MatrialFurnace = 1011,
    /// <summary>
    /// 瞬间体力
    /// </summary>
    QuickPhyscial = 1012,

    /// <summary>
    /// 一键
    /// </summary>
    OneCard = 1013,

    /// <summary>
    /// 超值体验
    /// </summary>
    CashU = 1014,

    /// <summary>
    ///  炼狱副本
    /// </summary>
    FubenHell = 1100,
    /// <summary>
    ///  组队炼狱副本
    /// </summary>
    TeamFubenHell = 1101,

    /// <summary>
    ///  炼狱塔楼
    /// </summary>
    TowerHell = 1102,

	/// <summary>
	/// 荆襄魂斗罗
	/// </summary>
    TigerVsDragon = 1103,

	/// <summary>
	/// 时装进阶
	/// </summary>
    AvatarAdvUp = 1104,

    /// <summary>
    /// This member sits alone at 2000, apart from the 200, 1000 and 1100 groups above. New IDs
    /// should not fall inside another group's range.
    /// </summary>
    ServerGuildWar = 2000,
    EF_3V3_ARANA = 2001,
    EF_GODDNESS_AREANA = 2002,
    EF_TRAIN = 2003,
    EF_VIP_SHOP_OPEN_1 = 2004,
    EF_VIP_SHOP_OPEN_2 = 2005,
    EF_VIP_SHOP_OPEN_3 = 2006,
    GemOpenFun = 2007,
    WingCloth = 2008,
}
