/*
 * Holds the shared enums, delegates and interfaces the rest of the game uses for versions and
 * updates, window depths, equipment slots, item types, scenes and scene behaviour, resource kinds,
 * network replies and UI list callbacks. There are no methods here, so the meaning lives in the
 * numbers, and other code relies on them through casts, array sizes, value ranges and bit masks.
 * Many enums give one value several names. Several count members, such as Max, ES_Num and
 * TYPE_NUM, size arrays, so adding or moving a member can shift values that other code stores or
 * compares.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//Version Information Related============start
public enum VersionType
{
    //省略了TMP_VERSION这个类型，写死的渠道编号8888因为与现有有了区别所以改用此类型
    App = 0,//app version
    Resource,//resource version
    Activity,//current activity version
    PublishedAppVersion,//oauth published version
    PackageVersion,//package version
    AndroidABVersion,//android h5 ab version
    /// <summary>
    /// Implicit values run from App 0 to AndroidABVersion 5, so Max is 6, the number of version
    /// kinds before it.
    /// </summary>
    Max,
};

public enum TeamFubenType
{
    None = 0,
    Equip = 1,
    Pet = 2
}

/// <summary>
/// Starts at 1, so default(TowerDifficult), which is 0, has no name.
/// </summary>
public enum TowerDifficult
{
	TOWER_NORMAL = 1,	  //普通
	TOWER_DIFFICULT = 2,  //困难
	TOWER_SHURA = 3,	  //修罗
	TOWER_DIYU = 4,		  //地狱
}

/// <summary>
/// The values are not in declaration order. SWE_JuXianUIWindow shares 2 with SWE_BelowPlayWindow,
/// so ToString and Enum.Parse cannot tell them apart, and a switch cannot list both as cases.
/// SWE_NewWeaponWindow is 95, far below the 930 and 940 listed just before it.
/// </summary>
public enum SpecialWindowDepthEnum
{
	/// <summary>
	/// Being 0, the main city depth is also what default(SpecialWindowDepthEnum) gives.
	/// </summary>
	SWE_MainCityWindow = 0,			//场景窗口层级0

	SWE_BelowPlayWindow = 2,//玩法窗口被顶

	SWE_PlayWindow = 3,				//玩法窗口

	SWE_SecPlayWindow = 4,			//玩法的二级界面层级

	SWE_MainUIWindow = 5,

	SWE_ActPopWindow = 6,

    SWE_JuXianUIWindow = 2,         //剧仙界面上层级2

	SWE_MainMenuWindow = 30,		//主菜单层级30

	SWE_SceneInWindow = 50,

	SWE_ErrTipsWindow = 930,		//错误提示界面930
    SWE_CombatValueTipsWindow = 940, //战力变化提示界面940

    SWE_NewWeaponWindow = 95,		//新武器提示界面

	/// <summary>
	/// From here the values rise in steps of 10, from 1000 to 1080, then jump to 1200 for the last
	/// member.
	/// </summary>
	SWE_GuideWindow = 1000,	 //新手引导遮罩层界面1000

	SWE_GuideTarget = 1010,  //新手引导遮罩目标挂点1010

	SWE_GuideFinger = 1020,  //新手引导遮罩手指挂点1020

	SWE_WaitingWindow = 1030, //等待转场1030

	SWE_ErrorWindow = 1040, //错误信息1040

	SWE_LoadingWindow = 1050, //加载界面1050

	SWE_ShowTopMsgWindow = 1060, //顶端消息提示1060

	SWE_LoadingError = 1070, //加载界面1070

	SWE_WEBVIEW = 1080, //1080

	SWE_NetWorkError = 1200,//网络异常提示界面1200
};

public enum TipType
{
    Type_Skill,
    Type_Equip,
    Type_NewFunction,
    /// <summary>
    /// The earlier members are implicitly 0, 1 and 2, so the explicit 3 continues the sequence.
    /// </summary>
    Unlock_Weapon = 3,
}

public enum TeachType
{
    Type_None = 0,
    Type_WearKnife = 1,
    Type_WearEquip = 2,
}

/// <summary>
/// The numbers 1 to 6 line up with EquipWeaponType: Knife and Blade are 1, DoubleSword and
/// DoubleBlade 3, Glove and Box 5.
/// </summary>
public enum WeaponSet
{
    Knife = 1,
    Fan = 2,
    DoubleSword = 3,
    Bow = 4,
    Glove = 5,
    Gun = 6
}

/// <summary>
/// Equipment slots are 1 to 10, and Max is 11. An array sized by Max leaves index 0 unused.
/// </summary>
public enum EquipPos
{
    None = 0,
    Hat = 1,
    Scapula = 2,
    Cloak = 3,
    Coat = 4,
    Glove = 5,
    Belt = 6,
    Legguard = 7,
    Shoe = 8,
    MainWeapon = 9,
    SecondaryWeapon = 10,
    Max = 11,
    /// <summary>
    /// NONE, WEAPON, mainWeapon and secondWeapon are second names for existing values, so ToString
    /// on such a value may print either name.
    /// </summary>
    NONE = None,
    /// <summary>
    /// POS_RING and POS_WEAPON, 13 and 14, lie past Max, so an array sized by Max cannot hold them.
    /// </summary>
    POS_RING = 13,
    POS_WEAPON = 14,
    WEAPON = MainWeapon,
    mainWeapon = MainWeapon,
    secondWeapon = SecondaryWeapon,
}

public enum EquipType
{
    /// <summary>
    /// Weared is 0, so default(EquipType) reads as Weared.
    /// </summary>
    Weared = 0,
    Nolevel = 1,
    Canweared = 2,
    CanCombain = 3,
    Nowear = 4,
    Jinjie = 5,
    JustShow = 6,
}

public enum EquipWeaponType
{
    /// <summary>
    /// None is 0 and the weapons are 1 to 6, the same numbers WeaponSet uses.
    /// </summary>
    None = 0,
    Blade = 1,
    Fan = 2,
    DoubleBlade = 3,
    Bow = 4,
    Box = 5,
    Gun = 6,
}

public enum OpenNewFunction
{
    /// <summary>
    /// The stages are implicit 0, 1 and 2, in the order listed.
    /// </summary>
    OpenStoreLv2 = 0,//商店升级到Lv2
    OpenStoreLv3,//商店升级到Lv3
    OpenStoreLv4,//商店升级到Lv4
}

public enum PushMenuType
{
    none = 0,
    Luxury = 1,//奢华副本
    Yexiao = 2,//野校副本

    WorldBoss = 3,//世界Boss
    GuildBattle = 4,//帮会战
}

public enum SkillMessageType
{
    None = 0,
    Skill01 = 1,
    Skill02 = 2,
    Skill03 = 3,
    Dodge = 4,
    Resurrect = 5,
    ReleaseParry = 6,
    NormalAttack = 7,
    Charge = 8,
    CallCard = 9,
    Clear = 10,
    ChangeWeapon1 = 11,
    ChangeWeapon2 = 12,
    ReleaseSkillBtn = 13,
    INPUT_CHARGE = 14,
    /// <summary>
    /// Skill04 is 15, after the input and button messages, not 4, which is Dodge.
    /// </summary>
    Skill04 = 15,
}

public enum SystemMsgType
{
    SystemMsg_None = 0,
    SystemMsg_Guild = 1,
    SystemMsg_TeamFuben = 2,
    SystemMsg_rtPvp = 3,
    SystemMsg_Func = 4,
    GUILD = SystemMsg_Guild,
    MSG_TEAMFUBEN = SystemMsg_TeamFuben,
    /// <summary>
    /// Emotion is 7, leaving 5 and 6 without a name; GUILD and MSG_TEAMFUBEN repeat 1 and 2.
    /// </summary>
    Emotion = 7,
}

/// <summary>
/// Each operation is one bit, so a set of allowed operations fits in one value. ALL is 63, which is
/// 1 | 2 | 4 | 8 | 16 | 32.
/// </summary>
public enum MetaOp
{
    None = 0,
    Add = 1,
    Sub = 2,
    Mul = 4,
    Div = 8,
    Eq = 16,
    Neg = 32,
    /// <summary>
    /// The enum has no Flags attribute, so ToString on a combination such as Add | Sub (3) prints
    /// the number, not the names; only ALL has its own name.
    /// </summary>
    ALL = 63,
}

/// <summary>
/// Members are implicit and sequential. ES_Num ends up as 71, the count of the sounds before it, so
/// it can size an array or bound a loop. New sounds must go before it, or the count goes stale.
/// Moving an existing member changes the values of the ones after it.
/// </summary>
public enum EnumUISounds
{
    ES_NormalClick = 0,
    ES_Starup,
    ES_Wear,
    ES_Summon,
    ES_SkillUp,
    ES_Sell,
    ES_Read,
    ES_Cat,
    ES_Buy,
    ES_GeneralsArise,
    ES_WeaponStrong,
    ES_Lottery,
    ES_SkillsUp,
    ES_UI_Turn_Page_1,
    UI_Receive_Reward_1,
    UI_Fashion_Buy_1,
    UI_Equipment_Strengthen_1,
    UI_Weapons_Strengthen_1,
    UI_Equipment_Advanced_1,
    UI_Pavilion_Flash_1,
    UI_Pavilion_Goods_1,
    UI_Weapons_Unlock_1,
    UI_Skill_Upgrade_1,
    UI_Checkpoint_Unlock_1,
    UI_Equipment_Weapons_1,
    UI_Arena_Reset_1,
    UI_Refresh_Addition_1,
    UI_Receive_Chest_1,
    UI_Physical_Buy_1,
    UI_Skill_Points_1,
    UI_Annex_Extraction_1,
    UI_Equipment_Unlock_1,
    UI_Pavilion_Fall_1,
    General_Fish_Failure_1,
    General_Fish_Great_1,
    General_Fish_Perfect_1,
    General_Fish_Success_1,
    General_Fish_Swing_1,
    General_Fish_Wait_1,
    General_Fish_Catch_1,
    UI_Weapons_Switch_1,
    UI_Login_Interface_1,
    UI_Synthesis_Weapon,
    UI_Synthesis_Equipment,
    UI_Equipment_Gem_1,
    UI_UnEquipment_Gem_1,
    UI_Synthesis_Gem_1,
    UI_Synthesis_Fragment_1,
    UI_Task_Complete_1,
    UI_Wear_Equipment_1,
    UI_yinxian,
    UI_baozha,
    UI_zhenfa_shangzhen,
    UI_zhenfa_shengji,
    UI_cangbaoge_xuanze,
    UI_xiayiceng,
    UI_cangbaoge_shaizi,
    UI_shengshou_unlock,
    UI_zhenfa_qianghua,
    UI_Lieutenant_Rising_Star_1,
    UI_Sell_1,
    UI_Worldboss_Victory_1,
    UI_Treasurebox_Open,
    UI_Treasurebox_Put,
    UI_Treasurebox_Turn,
    UI_Sounds_Carnival_Broken,
    UI_BAK1,
    UI_BAK2,
    UI_BAK3,
    UI_BAK4,
    UI_BAK5,
    
    ES_Num,
    /// <summary>
    /// ES_Click is 72, one past ES_Num, so a loop or array bounded by ES_Num never reaches it.
    /// </summary>
    ES_Click = 72,
};

public enum LimitScrollViewDirection
{
    SVD_Horizontal = 0,
    SVD_Vertical,
}

public enum ScrollViewDirection
{
    SVD_Horizontal = 0,
    SVD_Vertical,
    /// <summary>
    /// Vertical is 2, a different value from SVD_Vertical, which is 1; LimitScrollViewDirection has
    /// only 0 and 1.
    /// </summary>
    Vertical = 2,
}

/// <summary>
/// Each callback receives the URL of the page the event is about: one for start, one for finish and
/// one for failure.
/// </summary>
public interface IWebViewCallback
{
    void onLoadStart(string url);
    void onLoadFinish(string url);
    void onLoadFail(string url);
}

public interface IWebView
{
    void Init(string name);
    void Term();

    void SetMargins(int left, int top, int right, int bottom);
    void SetVisibility(bool state);

    void LoadURL(string url);

    void EvaluateJS(string js);
}

public enum WeaponSwapType
{
    Normal = 0,//进入战斗之前的界面时的默认值
    InBattle = 1,//在战斗界面内
    PVP = 2,//PVP
    /// <summary>
    /// Snatch is 6, leaving 3 to 5 without a name.
    /// </summary>
    Snatch = 6,   //夺宝
}

public enum WeaponType
{
    Weapon_RoleEquip = 1,
    Weapon_RoleWeapon = 2,
    Weapon_Wear = 3,
    Weapon_Wing = 4,
    WEAPON_TYPE_ITEM = 5,
    Weapon_Ornament = 6,
    /// <summary>
    /// WT_Self is 0 though declared last, so default(WeaponType) is WT_Self.
    /// </summary>
    WT_Self = 0,
}

/// <summary>
/// Being internal, it can be used only from the same assembly; the events are implicit 0 to 5 in
/// the order listed.
/// </summary>
internal enum TeamFubenEvent
{
    SomeBodyJoinMyTeam,             //有玩家加入我的队伍
    QuiteTeam,                      //玩家退出队伍
    SomeBodyReady,                  //玩家备战

    MemberChatConent,               //玩家聊天内容
    TeamRewardsTime,                //界面请求时间
    TeamFubenPreStart,              //备战状态
};



public enum RewardTipsEnum
{
    none,
    GuildFuben,//帮会副本
};

/// <summary>
/// MAX is 13, one past RU.
/// </summary>
public enum LangEnum
{
    None = 0,
    ZN = 1,
    VI = 2,
    KR = 3,
    TW = 4,
    TH = 5,
    EN = 6,
    ARAB = 7,
    TR = 8,
    ES = 9,
    OSCN = 10,//oscn简体中文
    JP = 11,
    RU = 12,
	MAX = 13,
}

/// <summary>
/// TYPE_NUM is 93, one past TYPE_MWPart. It is not the number of members, because 34 to 79 and 81
/// to 89 are unused.
/// </summary>
public enum ITEM_TYPE
{
	TYPE_FujiangWeapon = 1,			//法将武器
	TYPE_WeaponMaterial = 2,		//武器强化道具	
	TYPE_Eternal = 3,				//持久放牧道具
	TYPE_Exp = 4,					//经验药水
	TYPE_EquipPatch = 5,			//装备碎片
	TYPE_Money = 6,					//货币
	TYPE_StrongMaterial = 7,		//强化石
	TYPE_StoreGive = 8,				//商店彩头
	TYPE_Gems = 9,					//宝石
	TYPE_GemsPatch = 10,				//宝石碎片
	TYPE_FixBag = 11,				//固定礼包，点击使用，提示使用，消耗exchange表格
	TYPE_RandomBag = 12,			//随机礼包
	TYPE_ForUse = 13,				//直接使用的道具	
	TYPE_WeaPonSLBag = 14,			//直接使用的道具	
	TYPE_GuildMine = 15,			//直接使用的道具	
	TYPE_StrongPatch = 16,		//强化碎片
	TYPE_17 = 17,		    //打乱组队关卡到一定时间后的通关奖励
	TYPE_AwardPond = 18,
	TYPE_TimeLimitAward = 19,		//限时奖励池（每次只抽取限时卡/限时武器）
	TYPE_FuWen = 20,				//符文
	TYPE_FuWenStrongMaterial = 21,	//符文强化材料
    TYPE_FuWenFragment = 22,        //符文碎片
    TYPE_ChunjieHongbao = 23,       //春节红包道具
    TYPE_WingSign = 24,             //双锋印
    TYPE_RideEquip = 25,            //坐骑装备
    TYPE_RideEquipSuipian = 26,     //坐骑装备碎片
    TYPE_RideEquipFood = 27,        //坐骑食物
    TYPE_CombineMaterail = 28,      // 坐骑装备合成材料
    TYPE_PetEquipMat = 29,          // 灵宠装备强化材料
    TYPE_PetEquipScroll = 30,       // 灵宠装备强化卷轴
    TYPE_PetEquip = 31,                 //灵宠装备
    TYPE_PetEquipUpMat = 32,            //灵宠装备升级石
    TYPE_WeaponAvatar = 33,          //外观
	TYPE_Weapon = 80,
	TYPE_WeaponDebris = 90,			//武器（分类）
	TYPE_Avatar = 91,				//外观（分类）
	TYPE_MWPart = 92,				//神兵配件（分类）
	TYPE_NUM = 93,
	/// <summary>
	/// The values from 94 on lie past TYPE_NUM, so an array sized by TYPE_NUM cannot hold them.
	/// </summary>
	ITEM_TYPE_FASHION_FRAG = 94,
	ITEM_TYPE_FROZEN_RUNE = 95,
	/// <summary>
	/// No member is 96, 105, 111 to 117, 119 or 120: the aliases in those places reuse lower
	/// values, such as IT_FUWEN, which is 20, and IT_MAIN_WEAPON_EQUIP, which is 80.
	/// </summary>
	ITEM_TYPE_GEMSTONE = TYPE_Gems,
	ITEM_TYPE_NEWGEM = 97,
	ITEM_TYPE_PEIDAI = 98,
	ITEM_TYPE_ROLE = 99,
	ITEM_TYPE_ROLE_BUST = 100,
	ITEM_TYPE_RUNE = 101,
	ITEM_TYPE_RUNE_COMPOSITION = 102,
	ITEM_TYPE_SKILL_RUNE = 103,
	ITEM_TYPE_WING_DEBRIS = 104,
	/// <summary>
	/// ITEM_TYPE_WING_SIGN is 24, like TYPE_WingSign and IT_WINGSIGN, even though it sits between
	/// 104 and 106.
	/// </summary>
	ITEM_TYPE_WING_SIGN = TYPE_WingSign,
	ITEM_TYPE_WING_SIGN_BOLUOBIAO = 106,
	IT_AVATAR = 107,
	IT_CHANGE_WEAPON_AVATAR_GIFT = 108,
	IT_COMPOSE = 109,
	IT_DECORATE = 110,
	IT_FORCE_BOX = TYPE_RandomBag,
	IT_FUWEN = TYPE_FuWen,
	IT_FUWEN_FRAGMENT = TYPE_FuWenFragment,
	IT_FUWEN_SUIT_MATERIAL = TYPE_CombineMaterail,
	IT_GEM_CHIP = TYPE_GemsPatch,
	IT_GIFT = TYPE_FixBag,
	IT_MAIN_WEAPON_EQUIP = TYPE_Weapon,
	IT_OTHER = 118,
	IT_PET_EQUIP = TYPE_PetEquip,
	IT_WINGSIGN = TYPE_WingSign,
	Important = 121,
	PetEquipment = TYPE_PetEquip,
}
public enum SnatchType
{
    /// <summary>
    /// None is implicitly 0, just below the explicit 1 that follows.
    /// </summary>
    None,
    Type_Snatch = 1, // 夺宝
    Type_Revenge = 2, // 复仇
}

public enum SnatchComposeType
{
    None = 0,
    StrongStone = 1,	//强化石
    GemStone = 2,	//宝石
    RideEquip = 3 //坐骑装备
}
public enum SceneObjectType
{
    None = 0,                  //无
    Self = 1,                  //自己
    Player = 2,                //其他玩家
    NPC = 3,                   //NPC
    Pet = 4,                   //灵宠
    Mount = 5,                 //灵宠
    /// <summary>
    /// Max is 6, one past Mount, so it can size a per-type array.
    /// </summary>
    Max = 6,                   //Max
}

//NPC系统类型
public enum SceneNPCSysType
{
    None = 0,              //无
    HongBao = 1,           //祝福红包
    WorldBossNPC = 2,      //世界BOSS
    ChunJieHongBao = 3,    //春节红包

    Max = 4,               //Max
}



//场景行为类型
public enum SceneObjectBehaviorType
{

    PlayerEnter1 = 1,                  //其他玩家进入场景行为
    PlayerIdle1 = 2,                   //其他玩家空闲行为
    PlayerMove1 = 3,                   //其他玩家移动
    PlayerLeave1 = 4,                  //其他玩家离开场景行为

    NPCEnter1 = 5,                     //NPC进入场景行为
    NPCIdle1 = 6,                      //NPC空闲行为
    NPCMove1 = 7,                      //NPC移动
    NPCLeave1 = 8,                     //NPC离开场景行为
    NPCStand1 = 9,                    //NPC站立行为

    SelfEnter1 = 10,                   //玩家进入场景行为
    SelfIdle1 = 11,                    //玩家空闲行为
    SelfMove1 = 12,                    //玩家移动
    SelfLeave1 = 13,                   //玩家离开场景行为

    Lua = 14,                          //Lua 行为
    /// <summary>
    /// None is 0 though declared in the middle; where a member is placed does not change an
    /// explicit value.
    /// </summary>
    None = 0,                          //None 行为

    //钓鱼动作
    FishSitDown = 15,                    //其他玩家蹲下
    FishCast = 16,                      //其他玩家施法
    FishStand = 17,                     //其他玩家站立
    FishStopStand = 18,                 //其他玩家停止即起立站立
    FishRisetothebait = 19,             //其他玩家提升到鱼饵
    FishStop = 20,                      //其他玩家停止
    FishFinishUp = 21,                  //其他玩家完成提竿

    //钓鱼动作玩家
    PlayerFishSitdown = 22,              //蹲下
    PlayerFishStand = 23,                //站立
    PlayerFishStop = 24,                 //停止
    PlayerFishCast = 25,                 //抛竿
    PlayerFishFinishup = 26,             //提竿

    PetIdle = 27,//宠物空闲
    PetMove = 28,//宠物移动
    PetEnter = 29,//宠物进入
    PetLeave = 30,//宠物离开

    /**坐骑动作**/
    MountIdle          = 31,//灵宠空闲
    MountMove          = 32,//灵宠移动
    MountEnter         = 33,//灵宠进入
    MountLeave         = 34,//灵宠离开
    MountStandBy       = 35,//灵宠待命

    SelfMountIdle1     = 36,                   //玩家空闲行为
    SelfMountMove1     = 37,                   //玩家移动
    SelfMountStandby1  = 38,                 //玩家站立行为

    PlayerMountIdle1     = 39,                   //其他玩家空闲行为
    PlayerMountMove1     = 40,                   //其他玩家移动
    PlayerMountStandby1  = 41,                 //其他玩家站立行为,
    PetRelease = 42,
    PlayerRelease = 43,
    SelfRelease = 44,
}

//场景对象ID
public enum SceneObjectIDType
{
    Self = 0,                      //自己
    Player = 1,                    //其他玩家
    ArenaNPC = 2,                  //竞技场排名NPC
    MeiliNPC = 3,                  //魅力值NPC
    OtherNPC = 4,                  //其他NPC
    WorldBoss = 5,                 //世界BOSS
    WorldBossFirst = 6,            //世界BOSS第一名

    Pet = 7,           //灵宠ID
    Mount = 8,         //坐骑Id,
    /// <summary>
    /// OtherPlayer and SOIT_PALYER both equal Player, which is 1, and SOIT_SELF equals Self, which
    /// is 0.
    /// </summary>
    OtherPlayer = Player,
    SOIT_PALYER = Player,
    SOIT_SELF = Self,
}

public enum SceneTriggerTime
{
    /// <summary>
    /// Default is 0, so an unset trigger time means Default.
    /// </summary>
    Default,                        //默认表现行为（都不会执行）
    Init,                           //初始化的时候执行
    TriggerCollider,                //触发碰撞体的时候执行
    PlayerInSceneEnd,               //角色在场景原地表现结束执行
    ClearCurrentPassMonster,        //清除怪执行
    SceneTriggerAnimEnd,            //场景表现触发执行结束后执行
};

public enum SceneTriggerType
{
    PlayAnimation,                  //播放动作
    SceneSetting,                   //场景物件设置    
    DelaySpawnPassEnemy,            //延时生成怪物
    DelayPlayInScene,               //延时执行角色进入场景表现
    DontPlayInScene,                //不执行角色行为
    DelayShowDoor,                  //延时显示门
    TriggerSceneEvent,              //触发场景时间
    SceneTrap,                      //场景触发陷阱
    HideSceneObject,                //隐藏场景物件
    PlayThuderStorm,                //场景触发雷暴天气,
    /// <summary>
    /// PlayThuderStorm is implicitly 9, so TrapType's explicit 10 continues the sequence.
    /// </summary>
    TrapType = 10,
}

public enum SceneTriggerHideType
{
    PlayAnimStartFalse,             //播放动作前隐藏
    PlayAnimEndTrue,                //播放动作后显示
    PlayAnimStartFalseEndTrue,      //播放动作前隐藏后显示
}

public enum SceneEventType
{
    ExplodeEffect,                  //爆炸陷阱
    TriggerScene,                   //触发场景表现
}


/// <summary>
/// Values 100 to 200 are reserved for team dungeons that are running. A scene in that state has a
/// value between PveTeamRunningStart and PveTeamRunningEnd, so a range test is needed, not an
/// equality test. Max is 201, one past that range.
/// </summary>
public enum SceneType
{
    /// <summary>
    /// The implicit values run from JuXianZhuang 1 to TigerVsDragonWait 7.
    /// </summary>
    None = 0,               //无
    JuXianZhuang,           //剧仙庄
    WorldBoss,              //世界BOSS
    GuildWar_AttackCity,    //帮会战攻城巅峰对决
    GuildWar_Battle,        //帮会战攻城主战斗
    PrepareScene,           //战斗准备小场景
    PveTeamWait,           //PveTeam 还没开始战斗的小场景
    TigerVsDragonWait,           //TigerVsDragon 还没开始战斗的小场景

    //以下为组队副本特殊SceneType SceneType区间
    PveTeamRunningStart = 100,  //组队副本进行中开始值
    PveTeamRunningEnd = 200,   //组队副本进行中结束值

    Max = 201,
    /// <summary>
    /// ESLandLoadingScene and PvpWorldBossAlone both equal TigerVsDragonWait, 7, and PvETeam equals
    /// PveTeamWait, 6, so a switch can have only one case for each of these values.
    /// </summary>
    ESLandLoadingScene = TigerVsDragonWait,
    GuildWarAttackCity = GuildWar_AttackCity,
    GuildWarBattle = GuildWar_Battle,
    JuxianZhuang = JuXianZhuang,
    PvETeam = PveTeamWait,
    PveMap = PrepareScene,
    PvpWorldBossAlone = TigerVsDragonWait,
    Worldboss = WorldBoss,
}

public enum SceneBornType
{
    None = 0,
    Common = 1,
    Fish = 2,
    GuildWar_Battle_One = 3,
    GuildWar_Battle_Sec = 4,
}

public enum PVPTeam
{
    /// <summary>
    /// enemy is 0, so default(PVPTeam) is enemy.
    /// </summary>
    enemy = 0,        //敌人
    self = 1,         //自己,
    neutral = 2,
}


#region 战斗事件
/// <summary>
/// Server replies arrive as tortador.SCPackage; the matching fail callback on the next line takes
/// no argument.
/// </summary>
public delegate void NetMsgCallBack(tortador.SCPackage msg);
public delegate void NetMsgFailCallBack();//服务器请求返回错误
public delegate void PVPNetMsgCallBack(tortador.SCPackage msg);
/// <summary>
/// The default null applies only when the delegate is invoked through this delegate type.
/// </summary>
public delegate void PVPNetMsgFailCallBack(tortador.SCPackage msg = null);//服务器请求返回错误
public delegate void ReadFileCB(byte[] b);
public delegate void ReadWWW(string txt);
/// <summary>
/// Receives the WWW object itself, where ReadWWW gets only text.
/// </summary>
public delegate void ReadWWWw(WWW txt);

public delegate void NetMsgSpecialFailCallBack(tortador.SCPackage msg);//服务器请求返回错误
/// <summary>
/// Passes the server's error code as tortador.CS_ERRNO.
/// </summary>
public delegate void NetMsgSPCallBackLua(tortador.CS_ERRNO err);//服务器返回特殊的值给LUA哪边

#endregion

public enum RessStorgeType
{
    /// <summary>
    /// RST_NONE is 2 and is declared after the two storage kinds.
    /// </summary>
    RST_Never,//角色加载后不会释放，用于动态加载一些固定的大量公共资源
    RST_Always,//角色加载后有可能释放，用于加载区分场景的资源
    RST_NONE,
}

/// <summary>
/// All is 3, the same number as U3dObj | NetObj, which are 1 | 2.
/// </summary>
public enum ObjAmbig
{
    /// <summary>
    /// The values are implicit 0 to 3 in the order listed.
    /// </summary>
    None,
    U3dObj,
    NetObj,
    All ,
};


public enum RessType
{
    /// <summary>
    /// All values are implicit, from RT_Window 0 to RT_Window21 36, so inserting a member shifts
    /// every one after it.
    /// </summary>
    RT_Window,//UI
    RT_UIItem,//UI Item
    RT_UICamera,//UI Camera

    RT_MonsterPrefab,

    RT_SkillItem,//Skill Item
    RT_MapElement,//FightMap Element
    RT_Weanpon,
    RT_WeanponController,
    RT_WeaponAnimController,

    RT_SkillSounds,

    RT_CommonSounds,
    RT_Hero,

    RT_GuideWindow,
    RT_FightWindow,
    RT_CommonWindow,
    RT_ActivityWindow,

    RT_GuideUIItem,
    RT_FightUIItem,
    RT_CommonUItem,

    RT_UISounds,

    RT_BGSounds,
    RT_UICardSound,

    RT_GuideSounds,

    RT_LoadingUI,

    RT_CutSceneSound,

    RT_Banner,
    RT_ActivityItem,

    RT_Pet,
    RT_PetSound,

    RT_UITexture2D,

    RT_Mount,

    RT_MagicWeapon,

    RT_WaitWindowShade,
    RT_WebViewWindow,
    RT_DialogWindowShade,
    RT_UIWndPrefab,
    RT_Window21,
};

public enum UpdateType
{
    Table = 0,
    AssetsBundle,
    DLL,//golua.dll
    Lua,
    MapFile,

    /// <summary>
    /// MAX is 5, one past MapFile; BinData at 6 lies past it, so a loop bounded by MAX does not
    /// reach it.
    /// </summary>
    MAX,
    BinData = 6,
    // A module's result flags, tested by mask in UpdateSys.EndResModuleUpdate.
    DownloadFail = 16,
    MD5Fail = 32,
    NeedRestart = 64,
    NoFile = 128,
    /// <summary>
    /// TryFile, 256, is the highest flag; each of the five is a single bit above the module numbers
    /// 0 to 6.
    /// </summary>
    TryFile = 256,
}

/// <summary>
/// Apart from Success, each result is a power of two (1, 2, 4, 8), so results can be OR-ed and
/// tested by mask.
/// </summary>
public enum UpdateResult
{
    Success = 0,
    Failed = 1,
    Skip = 2,//表示没有需要更新的内容
    NeedRestart = 4,//因为更新命令服务器需要重启了
    FailedNetError = 8,//是由于服务器端进入维护状态,
    // An updater's results (UpdateBase), as the UpdateType flags UpdateSys reads: an error fails
    // the download, a success is a file tried, a reboot a restart.
    ASSETS_UPDATE_DOWNLOAD_ERROR = (int)UpdateType.DownloadFail,
    ASSETS_UPDATE_EXE_REBOOT = (int)UpdateType.NeedRestart,
    /// <summary>
    /// PARAM_ERROR and UNZIP_ERROR share 16 with DOWNLOAD_ERROR, so the three cannot be told apart
    /// by value.
    /// </summary>
    ASSETS_UPDATE_PARAM_ERROR = (int)UpdateType.DownloadFail,
    ASSETS_UPDATE_SUCCESS = (int)UpdateType.TryFile,
    ASSETS_UPDATE_UNZIP_ERROR = (int)UpdateType.DownloadFail,
}

public delegate void UpdateEndCB(int type, int upRes, string version, string md5, string lang);
public enum SwitchLangState
{
    /// <summary>
    /// The states are numbered 0 to 4 with no gaps.
    /// </summary>
    None = 0,
    FirstIn = 1,
    Updating = 2,
    UnLoadLoadingUI = 3,
    Finish = 4,
}

/// <summary>
/// Receives the loaded bundle together with its name.
/// </summary>
public delegate void LoadSucCB(AssetBundle ab, string abName);
public delegate void LoadDsyncCB();

public interface ILuaWrap
{
	void Register();
}

public enum OverSeaBindType
{
    /// <summary>
    /// DevID is 0, so default(OverSeaBindType) is DevID.
    /// </summary>
    DevID = 0,
    GameCenter = 1,
    Google = 2,
    Facebook = 3,
    VK = 4,
};

/// <summary>
/// These numbers do not match OverSeaBindType: DevID is 1 here and 0 there, and Facebook is 2 here
/// and 3 there. Casting one enum to the other picks the wrong platform. Count is one past the last
/// member.
/// </summary>
public enum OverSeaLoginType
{
    /// <summary>
    /// None is 0 here, a value OverSeaBindType gives to DevID.
    /// </summary>
    None = 0,
    DevID = 1,
    Facebook = 2,
    GameCenter = 3,
    Google = 4,
    VK = 5,
	Count = 6,
};

/// <summary>
/// 区服列表回调
/// </summary>
/// <param name="servers"></param>
public delegate void ServerListCallBack(List<lorlano.SCDirServer> servers);

public delegate void InitBatchCallBack(Transform trans, int transIndex);

/// <summary>
/// As with PVPNetMsgFailCallBack, the defaults of 0 apply only when the call goes through this
/// delegate type.
/// </summary>
public delegate void ItemShowCallBack(Transform trans, int keyIndex = 0, int index = 0);

#region CallBack


public delegate void ScrItemDrag(GameObject gb);

/// <summary>
/// InitItemCall, SelectItemCall and UnSelectItemCall have one signature but are distinct types, so
/// a method group converts to any of them, but an instance of one cannot be assigned to another
/// without wrapping.
/// </summary>
public delegate void InitItemCall(Transform trans, int index);
public delegate void SelectItemCall(Transform trans, int index);
public delegate void UnSelectItemCall(Transform trans, int index);
#endregion


public interface TimerBehaviour
{
    void TimerUpdate();
};

public delegate void MoveCameraEndCallBack();


public enum NetActionType
{
    Connect = 0,
    Message = 1,
    Logout = 2,
}

/// <summary>
/// None is -1, so default(PlayerWindowSwitchType), which is 0, is Equip and not None.
/// </summary>
public enum PlayerWindowSwitchType
{
    None = -1,
    Equip = 0,
    Avatar = 1,
    Wing = 2,
    Ornament = 3,
    Title = 4,
    WeaponAvatar = 5,
}
/// <summary>
/// After PT_AreaColider = 34, the values are implicit: RT_ThunderTrigger is 35, RT_PveTeamDoor is
/// 36 and RT_PveTeamWaitDoor is 37, despite the RT_ prefix.
/// </summary>
public enum PointType
{
    /// <summary>
    /// PT_NONE is 0, so default(PointType) is PT_NONE.
    /// </summary>
    PT_NONE = 0,//none
    PT_Monster = 1,//怪
    PT_Player = 2,//player
    PT_Door = 3,//门
    PT_Broken = 4,//打破的东西
    PT_Crow = 5,//乌鸦
    PT_BackgroundMusic = 6,//背景音乐
    PT_Camera = 7,//相机
    PT_PlayerEnemy = 8,
    PT_HideMonster = 9,//隐藏怪
    PT_NPC = 10,//NPC
    PT_DynamicBarrier = 11,
    PT_Trap = 12,
    PT_PlayerMonster = 13,
    PT_PlayerCutScene = 14,//播放剧情的玩家
    PT_StoneThrower = 15,//抛石机
    PT_CutSceneDoor = 16, //剧情门
    PT_NPCPassDoor = 17, //NPC送过去开的门
    PT_BeautyGirlBroken = 18,
    PT_StropTriggerBox = 19,
    PT_LinePoint = 20,
    PT_ExplodeTrap = 21,
    PT_Portal = 22,
    PT_TrapTriggerBox = 23,
    PT_GuiyuStaris = 24,                //上下鬼玉区楼梯
    PT_GuiyuStarisTrigger = 25,         //上下鬼玉区第二段楼梯
    PT_GuiyuElevaltorTrigger = 26,      //上下鬼玉区触发电梯
    PT_WorldBossNPC = 27,
    PT_SpecailPlayer = 28,              //秘境镜像人物

    PT_RTPVPPlayer = 29,
    PT_RTPVPSafeAreaDoor = 30,
    PT_RTPVPTransferPoint = 31,

    PT_RTPVEBoss = 32,
    PT_RTPVEColumn = 33,    //英雄会集合柱子
    PT_AreaColider = 34,    //区域碰撞体
    RT_ThunderTrigger,   //雷击区域(轮换雷击下的区域碰撞器)

    RT_PveTeamDoor, //组队PVE开门
    RT_PveTeamWaitDoor, //组队PVE等待场景门,
    /// <summary>
    /// MobilePlayer's explicit 38 continues from RT_PveTeamWaitDoor, which is 37.
    /// </summary>
    MobilePlayer = 38,
    PT_BirthPoint = 39,
    PT_ExcptionalMonster = 40,
    PT_NPC_Fight = 41,
    PT_PlayBack = 42,
    PT_SethandPoint = 43,
    PT_SuprisedBoxMonster = 44,
    PT_TeamReward = 45,
    // The arena's two fighters (PVPState) are the player and the enemy player the fight code checks for.
    PVP_EnemyTeam = PT_PlayerEnemy,
    PVP_SelfTeam = PT_Player,
}

/// <summary>
/// Both handlers receive two object parameters that they must cast; this one gets the event as
/// EEventType, and EventSysCallBack_ gets it as uint.
/// </summary>
public delegate void EventSysCallBack(EEventType eventId, object param1, object param2);

public delegate void EventSysCallBack_(uint eventId, object param1, object param2);


#region 战斗相关
/// <summary>
/// IDs are sparse. Casting any other int gives a value with no name.
/// </summary>
public enum RewardConidtionID
{
	Condition_2 = 2,
	Condition_3 = 3,
	Condition_4 = 4,
	Condition_6 = 6,
	Condition_9 = 9,
	Condition_10 = 10,
	Condition_11 = 11,
	Condition_13 = 13,
	Condition_17 = 17,
	Condition_18 = 18,
};

#endregion
