/*
 * Declares the shared vocabulary of the game code: enums for game modes, fight and level kinds,
 * new-player guide modules, conditions and check results, guild roles, operations, logs and menus,
 * and tip categories, plus delegate signatures for state transitions, window, login, highlighting
 * and Lua callbacks. There is no logic here. Other code compares against these values, so their
 * numbers act as identifiers. A member without an explicit value takes the previous value plus
 * one, so inserting or reordering such members shifts every later number.
 */
using System;
using UnityEngine;

/// <summary>
/// Values run implicitly from TYPE_Guard = 0 to TYPE_TigerVsDragon = 23. They differ from FightType
/// for similarly named modes (TYPE_WorldBoss is 13 here and 9 there), so a value cannot be cast
/// from one enum to the other.
/// </summary>
public enum GameType
{
	TYPE_Guard,//守护圣火
	TYPE_Blood,//血迹
	TYPE_Defend,//守护村庄
	TYPE_ActivityGold,//金钱排行榜活动
	TYPE_ActivityExp,//经验排行活动
	TYPE_Convoy,//押镖
	TYPE_Expedition,//远征
	TYPE_CutScene,//剧情战斗
    TYPE_BeautyGirl1,
    TYPE_BeautyGirl2,
	TYPE_GuildDestroy,	//帮会摧毁活动
	TYPE_GuildAttackCity,   //帮会攻城
	TYPE_GuildKillBoss,//帮会ield boss
	TYPE_WorldBoss,	//世界Boss
	TYPE_PVP,	//斗技场
    TYPE_Snatch,    //夺宝
    TYPE_TeamFuBen, //组队副本
	TYPE_GuildWarAttackCity,	//帮会战攻城战
    TYPE_GuildWarBattle,//帮会战攻城主战斗
    TYPE_YunBiao,   //运镖

    TYPE_Tower,     //英雄冢
    TYPE_RTPVP,     //团队斗技场
    TYPE_PveTeam,     //组队PVE
    TYPE_TigerVsDragon,     //龙虎斗,
    /// <summary>
    /// The explicit 24 follows TYPE_TigerVsDragon = 23. An implicit member added above this line
    /// would also get 24, and C# accepts the duplicate without error.
    /// </summary>
    TYPE_FuBen = 24,
    TYPE_MainScene = 25,
}

/// <summary>
/// TYPE_None is 0, which is also the default(FightType) of an unset field.
/// </summary>
public enum FightType
{
	TYPE_None,
	TYPE_Fuben = 1,
	TYPE_Activity_Money = 2,
	TYPE_Activity_Exp = 3,
	TYPE_Activity_Protect_Girl = 4,
	TYPE_Activity_Expedition = 5,
	TYPE_Guild_FuBen = 6,
	TYPE_Snatch = 7,
	TYPE_TeamFuBen = 8,
	TYPE_WorldBoss = 9,
	TYPE_GuildWar = 10,
	TYPE_Activity_Equip = 11,
	TYPE_YunBiao = 12,
	TYPE_Tower = 13,
	TYPE_RTPVP = 14,
}

public enum LevelType
{
    Level_TaiXu = 0,       //凶宅
    Level_WorldBoss = 1,   //世界boss战
    level_PetHuanJing = 2, //灵宠幻境
    Battle_PVP = 3,        //战场pvp,
    Level_MainBattle = 4,
}

/// <summary>
/// No member is 0, so default(FuncMsgEnum) is an unnamed value rather than None.
/// </summary>
public enum FuncMsgEnum
{
    None = 1,//无提示
    PTTI = 2,//经验时间足了给tips提示,
    FuncMsg_InvitedInPveTeamScreen = 3,
}

/// <summary>
/// Takes the current state, an input and a proposed destination, and returns a bool. StateTransfer
/// below takes the same state pair but returns nothing.
/// </summary>
public delegate bool TransferStateBaseTransfer<T>(T curState, TransferStateInput input, T dstState);
public delegate void StateTransfer<T>(T curState, T dstState);
public delegate void OpenWindowListener(TortaDorWindowEnum windowEnum, bool open, int state);

#region 新手引导相关

/// <summary>
/// Numbers 75 to 87 are not declared, so a loop from Module1 to Module88 passes through undefined
/// values.
/// </summary>
public enum NewPlayerGuideModuleType
{
	None = 0,

	Module1 = 1,
	Module2 = 2,
	Module3 = 3,
	Module4 = 4,
	Module5 = 5,
	Module6 = 6,
	Module7 = 7,
	Module8 = 8,
	Module9 = 9,
	Module10 = 10,
	Module11 = 11,
	Module12 = 12,
	Module13 = 13,
	Module14 = 14,
	Module15 = 15,
	Module16 = 16,
	Module17 = 17,
	Module18 = 18,
	Module19 = 19,
	Module20 = 20,
	Module21 = 21,
	Module22 = 22,
	Module23 = 23,
	Module24 = 24,
	Module25 = 25,
	Module26 = 26,
	Module27 = 27,
	Module28 = 28,
	Module29 = 29,
	Module30 = 30,
	Module31 = 31,
	Module32 = 32,
	Module33 = 33,
	Module34 = 34,
	Module35 = 35,
	Module36 = 36,
	Module37 = 37,
	Module38 = 38,
	Module39 = 39,
	Module40 = 40,
	Module41 = 41,
	Module42 = 42,
	Module43 = 43,
	Module44 = 44,
	Module45 = 45,
	Module46 = 46,
	Module47 = 47,
	Module48 = 48,
	Module49 = 49,
	Module50 = 50,
	Module51 = 51,
	Module52 = 52,
	Module53 = 53,
	Module54 = 54,
	Module55 = 55,
	Module56 = 56,
	Module57 = 57,
	Module58 = 58,
	Module59 = 59,
	Module60 = 60,
	Module61 = 61,
	Module62 = 62,
	Module63 = 63,
	Module64 = 64,
	Module65 = 65,
	Module66 = 66,
	Module67 = 67,
	Module68 = 68,
	Module69 = 69,
	Module70 = 70,
	Module71 = 71,
	Module72 = 72,
	Module73 = 73,
	Module74 = 74,

    //战斗新手引导
	Module88 = 88,
}

/// <summary>
/// Values up to 512 are single bits, but 513 to 518 are sequential codes whose bits overlap them.
/// For example, CheckParamError 513 is LevelExceedError 512 plus WindowError 1, so a bitwise test
/// for WindowError also matches it. Compare these codes by equality.
/// </summary>
public enum NewPlayerGuideCheckResult
{
	Success = 0,

	WindowError = 1,
	UIError = 1 << 1,
	SceneError = 1 << 2,
	TypeError = 1 << 3,

	Ineligible = 1 << 4,//不符合条件，但是不用关闭引导和屏蔽

	Skip = 1 << 5,//强制跳过这一步

	Accomplished = 1 << 6,//无需跳过，直接完成，不需要解除屏蔽

	LevelInsufficientError = 1 << 7,

	Error = 1 << 8,//错误

	LevelExceedError = 1 << 9,//等级超过,
	CheckParamError = 513,
	ClientError = 514,
	ModuleFinished = 515,
	PreGuideNotFinish = 516,
	PreRequestNotEnought = 517,
	StepRequestNotEnough = 518,
}

/// <summary>
/// Condition values sit in the 10000 range, execute types in the 20000 range and special types in
/// the 40000 range, so a raw int from any of the three can be told apart by its range.
/// </summary>
public enum NewPlayerGuideConditionType
{
    None = 10000,
	EnterScene = 10001,//进入场景
	EquipEquipment = 10002,//装备装备
	UIWindow = 10003,//UI界面
	Door = 10004,//触碰门
	PlayerLevelUp = 10005,//角色升级
	SkillLevelUp = 10006,//技能升级
	EnterLevel = 10007,//进入关卡
	CompleteLevel = 10008,//通过关卡
	ObtainItem = 10009,//获得道具
	EquipCard = 10010,//装备卡牌
	OpenSystem = 10011,//激活学习技能
	KillMonster = 10012,//杀死怪物
	RageFull = 10013,//怒气槽充满
	ObtainStar = 10014,//获得星级
	EvolveEquipment = 10015,//装备进阶
	MoneyLack = 10016,//铜币不足
	CompleteTask = 10017,//完成任务
	EquipCardEquipment = 10018,//装备强化
	ObtainCard = 10019,//得到卡牌
	AddFriend = 10020,//添加好友
	SendFlower = 10021,//赠送礼物
	VIPLevelUp = 10022,//VIP等级提升
	ClickButton = 10023,//点击按钮
	ClickGuideBG = 10024,//点击背景

	ObtaicSkill = 10025,//得到技能
	TriggerMonster = 10026,//触发怪物
	TriggerQTE = 10027,//触发QTE
	EquipedSecondaryWeapon = 10028,//装备副武器
    Special = 10029,//特殊的类型
	ObtainWeapon = 10030, //得到武器
    MonsterDistance= 10031,//触发怪物距离
    CheckIn=10033,//签到
    ReceiveTaskReward=10034,//领取奖励
    HaveCard = 10043,//有未装备的角色卡牌
    CardEvolve = 10044,//卡牌没进阶
    BeGuildLeader = 10045,//成为帮会长老
	ObtainTitle = 10046,//获得称号

	/// <summary>
	/// Type29 = 10048 lies after Max, so code that bounds a loop or table by Max leaves Type29 out.
	/// The values 10032 and 10035 to 10042 are not declared.
	/// </summary>
	Max = 10047,
	Type29 = 10048,
}

public enum NewPlayerGuideExecuteType
{
    None = 20000,
    ShowUI = 20001,
    TriggerSp = 20002,
    Max = 20003,
}

//特殊类型执行接口
public enum NewPlayerGuideConditionSpType
{
    None = 40000,
    TriggerQTE = 40001,
    Max = 40002,
}

#endregion

/// <summary>
/// Values are implicit, 0 to 5 in declaration order.
/// </summary>
public enum RePortEventType
{
    Type_BuyXiuluo = 0,
    Type_GetWeapon,
    Type_Qte,
    Type_Switch,
    Type_Employ,
    Type_WeaponSkillUse,
}

/// <summary>
/// Values are implicit, from TE_Item = 0 to TE_PetEquip = 18, so inserting a member renumbers every
/// later one.
/// </summary>
public enum TipsEnum
{
	TE_Item = 0,
	TE_Equip,
    TE_Card,
    TE_Avatar,
    TE_Wing,
    TE_ShiPing,
    TE_FishRod,
    TE_Fish,
    TE_GuildItem,
	TE_AvatarSys,
    TE_PetSkill,
    TE_Pet,
    TE_CardSkill,
	TE_FuWen,
	TE_WingSign,
	TE_RideSkill,
	TE_OthersSign,
	TE_MWSkill,
	TE_PetEquip,
};

/// <summary>
/// Receives a connected flag and a 64-bit UID.
/// </summary>
public delegate void NetLoginedCallBack(bool bConnected, UInt64 UID);


public enum TestEnum
{
	One = 0,
	Two = 1,
	Three = 2,
};
//战斗类型
public enum PVEGameStateType
{
	None,
	Prepare,
	BossNormal,
	BossWait,
	BossEnd,
	Over,
}
/// <summary>
/// IT_Buff is 1 and no member is 0, so default(IconType) has no name.
/// </summary>
public enum IconType
{    
    IT_Buff = 1,
}

public enum HeadIconType
{
    HP = 0,
    AttackTips = 1,
}


public delegate void HighlightingEventHandler(bool state, bool zWrite);

//帮会权限类型
public enum GuildTitleType
{
    None = 0,

    Leader = 1,//帮主
    General = 2,//长老
    Member = 3,//帮众

    /// <summary>
    /// Max takes 4 by implicit numbering, one past Member.
    /// </summary>
    Max
}

//帮会操作类型
public enum GuildOperatorType
{
    None = 0,

    Disband = 1,//解散帮会
    Quit = 2,//退出帮会
    Kick = 3,//踢出帮会
    Promotion = 4,//升职
    Demoted = 5,//降职
    Enroll = 6,//申请加入帮会
    Approval = 7,//批准
    Transfer = 8,//转让帮主
    Assign = 9,//指派副帮主
}

//帮会行为日志
public enum GuildLogType
{
    quit = 1,//主动退出帮会成员
    be_kick = 2,//被踢出帮会成员
    newer = 3,//加入帮会成员
    promote_up = 4,//成员级别提升
    promote_down = 5,//成员级别降低
    transferLeader = 6,//转让帮主
	dice_3 = 7,//战旗骰子3
	pworld_pass_city = 8, //spword中成功占领1个城市，获得15战功
	pworld_pass_map = 9, //spword中成功通关本图，额外获得30战功
	dice_4 = 10,
	escort_carriage_4 = 11,
	escort_carriage_5 = 12,
	log13 = 13,
	log14 = 14,
	log15 = 15,
	log16 = 16,
    transfer_auto = 17,    //雪夜转让帮主
	digGoldMine = 18, //挖金矿X点
	digMineColorFull = 19, //装备1个5级──/10级──/15级──/20级──达到紫钻/金圣等级
	pvp_guild_war_rank = 20,
	pvp_guild_war_finalist = 21,
};

//帮会称谓
public enum GuildMemberAttr
{
    none = 0,
    level,
    fight,
    logout,
    name,
    avatar,
    job,
    contribute,
    /// <summary>
    /// max is 8, one past contribute.
    /// </summary>
    max,
}

//帮会系统菜单类型
public enum GuildMenuType
{
    None,
    TreasureTower,
    Yayun,
    Mine, 
    Info,
    ISGuildWar,
    Boss,
    Raid,
    Shop,
    Booty,
    /// <summary>
    /// Max is 10, equal to the number of members before it, None included.
    /// </summary>
    Max
}

/// <summary>
/// Values start at 2; 0 and 1 have no name.
/// </summary>
public enum GuildActivity
{	
	TreasureTower = 2,
	Fuben = 3,
	Mine = 4,	
	Booty = 5,
	YunBiao = 6,
}

public enum MessageFrom
{
	TypeBag,//血包，竞技场排行，运镖时夺宝用的排行
	TypeID,//运镖日志查看对方挑战和夺宝OR被挑战和被夺宝，用资源ID显示
}

public delegate void LuaCallBackObject (object p1,object p2);
