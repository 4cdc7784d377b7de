
/// <summary>
/// Defines EEventType, an enum with the default int base whose members are named integer codes.
/// Most members take the previous member's value plus one; explicit initializers at 9, 13, 100,
/// 120, 500, 689, 697, 709, 1000, 2000, 2329, 100000, 100100, 100199 and 100200, and on every line
/// from 100229 onward, anchor the runs. Several of those anchors (13, 689, 697, 709, 2329, 100229)
/// equal the value the member before them already counts to. Adding a member in the run just above
/// one of them therefore gives two names to one number, and C# accepts that without an error. Four
/// members near the end are declared as earlier members, so they share those numbers.
/// </summary>
public enum EEventType {
    /// <summary>
    /// As the first member with no initializer this is 0, so default(EEventType) and any unassigned
    /// field of this type read as EventTypeNull.
    /// </summary>
    EventTypeNull,              // Null-event
    TableLoaded,                // 配置表全部加载完成
    GamePause,                  // 暂停游戏
    ChangeGameState,
    AccGuestLogin,              // 游客登陆
    RequestPack,                // 待机
    SellPackItem,               // 出售背包物品
    LuaNetCallBack,             // 触发lua内部的网络事件
    /// <summary>
    /// LuaNetCallBack above counts to 7 and this is pinned to 9, so no member has the value 8.
    /// ChangeGameStateForce, RefreshServerList and ResourcesMgrGetAssets then continue at 10, 11
    /// and 12.
    /// </summary>
    GmExecute = 9,              // 执行gm指令
    ChangeGameStateForce,
    RefreshServerList,          //刷新subserver列表
    ResourcesMgrGetAssets,      // 调用资源管理器获取资源
    /// <summary>
    /// ResourcesMgrGetAssets already counts to 12, so this explicit 13 matches the running count. A
    /// member added between GmExecute and here would push ResourcesMgrGetAssets to 13 as well. A
    /// member added above GmExecute only shifts values into the unnamed 8.
    /// </summary>
    BuffStart = 13,
    BuffInit,
    BuffTrigger,
    BuffClear,
    BuffFxTimeRefresh,
    BuffIconInit,
    BuffIconTimeRefresh,
    BuffIconClear,
    BuffClearFightLeave,
    BuffClearFxClear,
    BuffSkillClear,
    BuffClearAfterBossDie,
    ClearMeshDisapper,      //  采集清理隐身
    BuffPlayerInit,
    BuffActivteCreatureWeaponDamageType,
    BuffPlayerResuCountReset,
    BuffClearCD,
    BuffPlayerMonsterResuInit,
    BuffClearByCreatureAndBuffID,
    BuffShieldDisappear,      //buff 护盾打破 判定命中效果
    ChargeSkillStart,
    ChargeSkillEnd,
    ChargeSkillDamage,
    ChangeSkillTarget,
    ChargeSkillBreak,
    ConsumeSkillInit,
    ConsumeSkillListInit,
    ConsumeSkillChange,
    ConsumeChangeWeapon,
    WeaponAnim,           //飞剑武器的triger事件
    ResetWeaponAnim,
    WeaponChange,           //武器切换中
    CardChange,             // 替换卡牌
    QTETrigger,             //出发QTE效果
    QTEStart,               //QTE进入
    QTEEnd,                 //QTE结束
    QTESkillStart,          //QTE金蝉技能开始
    QTESkillAttacked,       //QTE技能受到攻击
    ChangeWeaponEnd,        //武器变换结束
    ChangeWeaponStart,      //武器变换开始
    ChangeWeaponBtnBg,      //武器变换按钮状态底图
    MonsterSkillPosMoveStart,   //怪物位移技能播放开始
    MonsterSkillPosMoveEnd,     //怪物位移技能播放结束
    MonsterCallDeath,           //技能怪物死亡
    MonsterCallBossStopDurtionTime,   //技能召唤Boss，停留时间
    BossCollapseStart, //boss崩塌开始
    /// <summary>
    /// BossCollapseEnd works out to 59: BuffStart 13 plus the 46 members after it. ShakeCamera is
    /// pinned to 100, so 60 to 99 are unnamed, and 40 members can be appended here before one
    /// reaches 100.
    /// </summary>
    BossCollapseEnd, //boss崩塌结束

    /// <summary>
    /// Pinned at 100; the members after it count on implicitly, so CullingCameraEnd is 108.
    /// </summary>
    ShakeCamera = 100,     // 晃动摄像机视角
    MoveCamera,             // 移动摄像机视角
    MoveCameraState,        // 移动视角后，根据当前状态作相应调整
    DragCamera,             // 拖动摄像机视角
    CameraReset,            // 恢复摄像机视角
    CameraDirectMove,       // 摄像机直接移动至某位置
    NPCMoveCamera,          // 摄像机切NPC
    CullingCameraStart,     // 摄像机剔除开始
    CullingCameraEnd,       // 摄像机剔除结束
	/// <summary>
	/// ChangeTarget works out to 109. The explicit CHANGE_TARGET near the end of the enum is
	/// 100236, a separate value, so the two never compare equal.
	/// </summary>
	ChangeTarget,
    InterruptAutoAttack,        // 中断自动战斗， 例如回到安全区域。
    ChangeAutoAttackType,        // 战斗类型的变更，例如QTE时停止战斗，
    AutoAttackSearchDoor,       // 战斗系统搜索大门
    InitFindWayByRecord,        // 战斗系统开始战斗
    AutoAttackSearchStropTrigger,    // 寻找可寻路的closeTrigger
    OpenStropTrigger,           // 打开停止搜点的标记
    /// <summary>
    /// ShanZaiDoorShowEffect is 116 and PlayerInScene is pinned to 120, leaving 117 to 119 unnamed.
    /// At most three members can be added to the group from ShakeCamera to here before the last one
    /// lands on 120.
    /// </summary>
    ShanZaiDoorShowEffect,            // 展示效果
    /// <summary>
    /// Pinned at 120. PlayerInsecn near the end is declared as this member, so both names denote
    /// 120.
    /// </summary>
    PlayerInScene = 120,
    PlayerInSceneOver,
    PlayerPVPInSceneOver,
    SetLoginMoveCamera,
    LevelLimitOver,
    FriendInSceneOver,
    LevelAgain,
    PlayerInSceneForXJ,
    MonsterDeath,           // 怪物死亡
    PlayerDie,              // 玩家死亡
    PlayerResurrect,        // 玩家复活
    /// <summary>
    /// FollowCamera_LateUpdateDone counts to 131, the last value of the run pinned at 120; 132 to
    /// 499 are unnamed.
    /// </summary>
    FollowCamera_LateUpdateDone,

    /// <summary>
    /// Pinned at 500. Every member from here to UI_Msg_RonglianluRedpoint is implicit, and the
    /// blank and comment-only lines in between take no numbers.
    /// </summary>
    UI_Msg_Attack = 500,
    UI_Msg_ClearCD,
    UI_Msg_Resurrect,
    UI_Msg_ShowBossHP,      // 显示BOSS HP
    UI_Msg_ClearBossData,   // 清除BOSS HP
    UI_Msg_UpdatePlayerHP,  // 玩家HP
    UI_Msg_UpdatePlayerHPBuff,  // 玩家Buff HP
    UI_Msg_UpdatePlayerRage,    // 玩家怒气
    UI_Msg_UpdateCreatureHP,    // 生物HP(可不在当前场景)
    UI_Msg_UpdateDamagePopup,
    UI_Msg_UpdatePickupPopup,
    UI_Msg_UpdatePlayerMonsterHP,
    UI_Msg_AddComboPopup,       // 添加comobo
    UI_Msg_HideEasyTouch,
    UI_Msg_HandeJoyStickStat,       // 设置joyStick状态
    UI_Msg_EasyTouchAlpha,
    UI_Msg_LevelUpSucceed,
    UI_Msg_LevelUpStarSucceed,
    UI_Msg_Weared,      // 穿装备
    UI_Msg_RefreshFujiangView,
    UI_Msg_PeerlessBegin,           // 无双搓招开始
    UI_Msg_PeerlessEnd,             // 无双搓招结束
    UI_Msg_ShowParry,               // 是否出现弹反
    UI_Msg_BoomTimeUI,              // 冰封状态 UI
    UI_Msg_RefreshMainUI,           // 刷新主ui
    UI_Msg_LevelLimitTime,          // 限时挑战  时间
    UI_Msg_LevelLimitTimePause,
    UI_Msg_LevelLimitTimeRevive,
    UI_Msg_CardEffectAdd,       // 刷新自己卡牌效果值
    /// <summary>
    /// Works out to 529 (UI_Msg_Attack 500 plus 29). UI_Msg_CameraState near the end is declared as
    /// this member, so both names carry 529.
    /// </summary>
    UI_Msg_IfStopCameraMove,
    UI_Msg_ShowBatch,       //条件触发 显示怪物 对应C# 序号
    UI_Msg_AttackCombatValueChange,       //攻击战力改变
    UI_Msg_DefCombatValueChange,          // 防御战力改变
    UI_Msg_GoldTreeReq,
    UI_Msg_ShowMonsterChat,               // 聊天气泡
    UI_Msg_RefreshMainWindow,
    UI_Msg_ChangeMoneyAnim,               // 改变摇钱树文字动画
    UI_Msg_ShowLevelName,                 // 展示boss加载图
    UI_Msg_RefreshPVPCardAndWeapon,       // 刷新装备和卡牌
    UI_Msg_LotteryGoldFree,               // 也可以免费抽卡片了
    UI_Msg_LotteryDiamondFree,
    UI_Msg_RefreshLottery,
    UI_Msg_RefreshSwitchWeapon,            // 刷新当前武器属性
    UI_Msg_RefreshStrongLabel,            // 刷新强化label
    UI_Msg_UpdateVipPoints,
    UI_Msg_ChatEmotionEnter,              // 输入框输入状态
    UI_Msg_RefreshOldMsgs,
    UI_Msg_ChatNewMsg,                    //新的聊天消息
    UI_Msg_SystemBroadNewMsg,
    UI_Msg_CardUpdate,                    //卡片更新
    UI_Msg_CardInfoUpdate,                 //卡片详情更新
    UI_Msg_CallCard,                       // 联系卡牌界面
    UI_Msg_StoreBuyItem,                 //消耗完物品自动补充购买
    UI_Msg_CloseRandomStore,            //退出神秘商店窗口
    UI_Msg_OpenNewFunction,            //开启新功能提前刷新下
    UI_Msg_OpenSysWindow,               //客户端之间的锁定，打开新的排行榜的时候，需要锁定联系卡牌窗口中的一个按钮
    UI_Msg_RefreshTaskWindow,   //增加网络刷新
    UI_Msg_RefreshFirstSkillWindow,
    UI_Msg_RefreshSecondSkillWindow,
    UI_Msg_OnSkillPointChange,
    UI_Msg_RefreshRoleInfoWindow,
    UI_Msg_RefreshSaoDangTicketShow,
    UI_Msg_SendSaoDangTicketReq,
    UI_Msg_RefreshGoldTreeWindow,
    UI_Msg_LevelEndNetMsgSend,          // 关卡结束网络返回，插值视角移动
    UI_Msg_VipLvUp,
    UI_Msg_RefreshExpedition,           // 征途窗口
    UI_Msg_ClothesChangeRefresh,        // 换装
    UI_Msg_FlowerNewMsg,                // 理财赠送鲜花
    UI_Msg_FriendAdd,          // 加好友
    UI_Msg_RefreshFriendList,
    UI_Msg_RefreshBlackList,
    UI_Msg_ReachFlowerWindow, // 跳转赠送界面
    UI_Msg_RefreshFriendAddTips,   // 刷新通知
    UI_Msg_FriendWindowClose,  // 好友窗口关闭
    UI_Msg_RefreshSelectFriend,
    UI_Msg_CardEquipChange,            // 卡牌装备改变, 战力改变
    UI_Msg_EmailNewMsg,
    UI_Msg_CreateChrType,
    UI_Msg_CloseStoreWindow,    // 关闭商店窗口
    UI_Msg_ResetExpeditionWindowPos,
    UI_Msg_ShowMainMenu,
    UI_Msg_BossRage,
    UI_Msg_ChatBubbleMsg,               // 怪物聊天气泡
    UI_Msg_UpdateAttackCombatValue,     // 攻击战力跳转
    UI_Msg_UpdateDefCombatValue,        // 防御战力跳转
    UI_Msg_PlayerLvUp,
    UI_Msg_ShowKillMonsterNum,
    UI_Msg_ShowStropTips,              // 到达停止点，显示提示
    UI_Msg_UpdateDoorFlag,
    UI_Msg_RefreshQianghuaTip,          // 刷新强化主界面提示
    UI_Msg_UpdatePVPPlayWindowCardDetail,
    UI_Msg_UpdateStropFlag,
    UI_Msg_NewCardObtain,               //得到新卡
    UI_Msg_TagMatchRefreshCardJoin,
    UI_Msg_TagMatchNewRecordComing,
    UI_Msg_TagMatchStarOrEnd,
    UI_Msg_TagMatchMainWindowRefresh,
    UI_Msg_ChangeRefiningStone,         //改变洗炼石数量
    UI_Msg_ConstellationCheckIfNeedRefreshTips,//拿到命格红点状态后、检查是否需要刷新提示
    UI_Msg_GuildFuBenOpenCityPush,//公会副本推送开启城池
    UI_Msg_GuildFuBenLevelFresh,
    UI_Msg_GuildFuBenHaveOtherStart,//公会副本其他人开启多人匹配
    UI_Msg_GuildFuBenBuyTime,//公会副本购买次数
    UI_Msg_MoneyActivityMainWindowRefresh,//发财活动界面刷新
    UI_Msg_BeautyActivityMainWindowRefresh,//美女活动界面刷新
    UI_Msg_RefreshJiuMeiWindow,
    UI_Msg_RefreshCustomService,
    UI_Msg_CombatCardUpdate,
    UI_Msg_ClearCamera,
    UI_Msg_ChangeSoulBoxIconId,
    UI_Msg_HideEasyJoyRoot,
    UI_Msg_AddPlayerMonsterHeadData,
    UI_Msg_GuildFubenOpenLevelRefresh,
    UI_Msg_RefreshShuraFuBenHasTimes,

    /// <summary>
    /// The blank line above neither resets nor skips the count: UI_Msg_RefreshShuraFuBenHasTimes is
    /// 614 and this member is 615.
    /// </summary>
    UI_Msg_RefreshFuBenLevelShuraHasTimes,
    UI_Msg_PlayActPlayerActionAnim,
    UI_Msg_RefreshMainWindowSendFlowersMsg,
    UI_Msg_RefreshShowSendFlowersMsg,
    UI_Msg_RefreshRecvSendFlowersMsg,
    UI_Msg_RefreshChatMainCityMsg,
    UI_Msg_RefreshPlayWindowChat,
    UI_Msg_OpenPackageSucc,
    UI_Msg_ShareSuccess,
    UI_Msg_ShowBuffTips,
    UI_Msg_OpenGuildMenuWindow,
    UI_Msg_GemMainWindowRefresh,
    UI_Msg_GemMainWindowHoleRefresh,
    UI_Msg_GemOpenNewPage,
    UI_Msg_CardHunShiUpdate,
    UI_Msg_CardWakeUpdate,
    UI_Msg_checkMainCityRedPoint,
    UI_Msg_checkPvpRedPoint,
    UI_Msg_InMainCityWindow,
    UI_Msg_InPveTeamWaitUiWindow,
    UI_Msg_InFullCoverageWindow,
    UI_Msg_handleRedPointOfWorldBoss,
    UI_Msg_handleRedPointOfGongHui,
    UI_Msg_handleRedPointOfTag,
    UI_Msg_ExpeditionSweep,
    UI_Msg_AddHidenMonsterCutdownTime,
    UI_Msg_ConstellationMoneyChange,
    UI_Msg_HandleNewFunctionOpen,
    UI_Msg_LoginOut,
    UI_Msg_SysBtnAdaptPosition,
    UI_Msg_BackToEquipDescribute,
    UI_Msg_DelayShowLevelUpWhenSaoDang,
    UI_Msg_CloseWindow,
    UI_Msg_ClickMaincity2DLabel,
    UI_Msg_PressMaincity2DLabel,
    UI_Msg_ChangeMainCityShenshouModel,
    UI_Msg_ShowBothSideGuild,
    UI_Msg_SyncSysMsgToWebview,

    UI_Msg_ShowPlayUIWindow,
    UI_Msg_RefreshWeaponWindow,
    UI_Msg_PackItemChange,
    UI_Msg_UpdateMainWinTask,

    UI_Msg_HideOrShowOtherPeople,
    UI_Msg_ResourceToNewCombatValue,
    UI_Msg_RefreshNewCombatValueWindow,

    UI_Msg_HideJoysticButton,
    UI_Msg_RefreshErrorContent,
    UI_Msg_TimeLimitedItemTimeOut,
    
    UI_Msg_Act20014ShowRedPoint,   // 七日礼包特殊处理
    UI_Msg_ProgressbarRunsOver,   //进度条跑完
    UI_Msg_LadderSetupChangeWeaponPos,
    Juxian_Msg_StopSearchPath,

    JUXIAN_Msg_PlayerFishArea,                //  玩家进入钓鱼区域
    Juxian_Msg_ShowFishHidenJuxian, // 钓鱼场景开启
    JUXian_Msg_FishSceneEnable, // 激活
	JuXian_Msg_ToFishPlace,     //切换到钓鱼地点
	Juxian_Msg_UpdateGrod,        // 更新鱼竿
	Juxian_Msg_ChangeAnim,
	Juxian_Msg_ShowOrHidenLabel,  // 隐藏和打开HESHIN
	Juxian_Msg_RefreshRedPoint, //  监控钓线活动的开启
	Juxian_Msg_JoystickEnable,  // 启用关闭摇杆
	Juxian_Msg_ToPlace,     // 远处的钓鱼跳转事件
	Juxian_Msg_ChangePetFollowTarget, // 钓鱼开始的时候，宠物的目标。
	Juxian_Msg_AutoToPlace,     // 远处的钓鱼跳转事件
	Juxian_Msg_Exit,  // 关闭该界面。事件
    TimeUnlegalEvt,         // 时间作弊触发本地事件
    TimeNetReq,         // 时间验证包
    AttUnlegalEvt,

    UI_Msg_ExitGame,
    UI_Msg_SkillPri,
    UI_Msg_InitWingWell, //初始化魔翼灵符
    
    UI_Msg_ChangeModelInitDone,
    UI_Msg_OpenCheckInWin,    // 每日签到界面
    
    /// <summary>
    /// UI_Msg_RonglianluRedpoint counts to 688, exactly one below the explicit PlayerLoginFail =
    /// 689 after it. Any member inserted between UI_Msg_Attack and here makes this 689 too, so the
    /// run from 500 has no spare value left.
    /// </summary>
    UI_Msg_RonglianluRedpoint,
    // 登陆故事
    PlayerLoginFail = 689,    	// 登录服登陆失败
    /// <summary>
    /// PlayerLoginFail is pinned to 689, so this is 690, and the login members count on to
    /// OnSelectServer at 696.
    /// </summary>
    PlayerLogin,             	// 登录服登陆成功 开始进入游戏处理流程
    PlayerLoginSuc,   			// 游戏登陆成功
    PlayerChangeServer,         // 切服事件
    PlayerLoginToSvr,   		// 连接游戏服务器
    PlayerLoginToSvrSuc,        // 连接游戏服务器成功
    OnCloseSelectServerWindow,  // 关闭选择服务器界面
    /// <summary>
    /// OnSelectServer is 696, one below the explicit OpenCreateCharacterWindow = 697. Any member
    /// added to the login run therefore shares 697 with it.
    /// </summary>
    OnSelectServer,				// 单击选择服务器
    //-- create==
    OpenCreateCharacterWindow = 697,    // 打开创建界面
    RandChrName,                // 随机角色名
    CreateCharacter,            // 创建角色
    CreateCharacterSuc,         // 已经选择角色并成功登录
    ReqCertification,           // 向登录服请求验证码

    ExpeditionFinish ,       //  征途完成
    ExpeditionCommon,        //  征途普通
    ExpeditionXiuluo,        //   征途修罗

    RoleEquipChange,        // 装备替换
    BagChange,      //  Bag改变
    EnterSceneState,
    /// <summary>
    /// EndCreateScene counts to 708: OpenCreateCharacterWindow 697 plus 11 members. SelfEnterScene
    /// is pinned to 709, so the run from 697 to here cannot take one more member without a shared
    /// value.
    /// </summary>
    EndCreateScene,
    /// <summary>
    /// Counting resumes from this pinned 709 through the scene, flower, FuBen and pet members to
    /// NPCMoveIsReady at 725.
    /// </summary>
    SelfEnterScene = 709,       // 自己 游戏对象创建完成
    SelfLeaveScene,       // 自己 游戏对象销毁完成
    PlayerEnterScene,       // 其它玩家 游戏对象创建完成
    PlayerLeaveScene,       // 其它玩家 游戏对象销毁完成
    NPCEnterScene,
    NPCLeaveScene,
    SceneObjectClicked,

    EnterStateFinish,
    PlayHasFlower99FX,              //播放99鲜花特效
    FuBenRefreshCondition,          //  刷新副本的操作
    FuBenResurrectRefreshCondition, //副本的复活的操作

    PetEnterScene,       // 宠物创建完成
	PetLeaveScene,       // 宠物销毁完成
	PetResetPos,         // 重置宠物位置
	PetCreateSucess ,    //宠物创建成功
	PetChange,          // 宠物改变
	
    /// <summary>
    /// NPCMoveIsReady is 725, the last implicit value before NetMsgMin; 726 to 999 are unnamed.
    /// </summary>
    NPCMoveIsReady,

    /// <summary>
    /// Pinned at 1000. It and NetMsgMax are ordinary members, and nothing in the enum limits or
    /// checks the values between them.
    /// </summary>
    NetMsgMin = 1000,
    
    /// <summary>
    /// Pinned at 2000. No member lies strictly between 1000 and 2000, and RePortEvent after it is
    /// implicitly 2001.
    /// </summary>
    NetMsgMax = 2000,
    
    //-- func==
    RePortEvent,
    /// <summary>
    /// LuaWindowEv is 2002. From RePortEvent the numbering stays implicit all the way to
    /// PetSys_EquipAutoComose.
    /// </summary>
    LuaWindowEv,
    SkillWeaponAnim,
    FriendHelpFightAppear,
    FriendHelpFightBegin,
    FriendHelpFightEnd,
    CardCallSucc,

    //  --cutscene==
    CutSceneClearSubtitle,     // 清除Subtitle
    /// <summary>
    /// CutSceneClearSubtitle is 2008, seven members after RePortEvent, so CutSceneSubtitle is 2009.
    /// </summary>
    CutSceneSubtitle,           // 创建Subtitle
    CutSceneInit,               // CutSceneData初始化（从脚本中）
    CutScenePlayerInit,
    /// <summary>
    /// CutSceneCretureAnim counts to 2012. The explicit CutSceneCreatureAnim later in the enum is
    /// 100247, a different member and value.
    /// </summary>
    CutSceneCretureAnim,            // creature创建动画
    CutSceneTriggerDoor,            // 开门
    CutSceneEnemyStateTrigger,      // 触发怪物动画状态
    CutSceneMoveToPos,
    CutSceneStaticObjectEvent,
    CutSceneFightUI,
    CutScenePause,                      // 开始剧情
    CutScenePauseState,                 // 暂停状态事件
    CutSceneTargetTransrom,             // 目标在的场景或者信息
    CutSceneTargetDeath,               // 目标死亡事件
    CutSceneClearMoveCamera,            // 剧情结束，不许摄像机继续移动
    CutSceneEnd,                        // 剧情结束
    CutSceneHideMeshRedner,             // 隐藏剧情对象
    CutSceneAnimState,
    CutSceneFlicker,                    // 内核闪一下
    CutSceneCameraAnim,                 // 开始播放剧情摄像机动画
    CutSceneBackGround,
    CutSceneStopStoneThrowAnim,         // 停止扔石头的动画
    CutSceneSkipOver,
    CutSceneFxPause,
    CutSceneSkip,
    CutSceneSkipMonster,
    /// <summary>
    /// CheckPlotTrigger is 2034, closing the cutscene run that begins at CutSceneClearSubtitle
    /// 2008.
    /// </summary>
    CheckPlotTrigger,

    // Monster
    ResetMonsterBornTime,               // 重设怪物出生时间

    // -- Equip  =======
    UpdateMain2UI,

    // -- BUFF
    TiggerHitBuff,
    TriggetCritBuff,
    TriggerDodgeBuff,
    TriggerCallCardBuff,
    TriggerTimeReachBuff,
    
    // -- new guide
    NewGuideHasErr,
    // -- equipDetail
    UpdateEquipDetailWindow,

    // -- new player system
    NewPlayerSysInitFinished,
    NewPlayerSysFinishModule,
    NewPlayerSysBeginModule,
    NewPlayerGuideGet,
    NewPlayerMainCityBtn,

    // --3d mainCitywindow
    OpenedMainCity3DWindow,
    ScenePlotOver,

    // -- InputController
    InputController,

    // -- battle
    ClearAllBatchMonster,   // 清空新手指引的下批

    //  任务系统
    NewGuideTaskBegin, //新手指引任务开始
    NewGuideTaskComplete,//新手指引任务完成
    NewGuideTaskFail,//新手指引任务没有开启服务器的时候，会失败.

    LevelBegin,
    LevelComplete,
    LevelFail,
    LevelBuyResurrection,

    LoginReportEvt,
    ReportBeforeLoginEvt,

    DataEyeLogin,
    DataEyeBtnClick,
    DataEyeTaskComplete,
    DataEyeApplicationQuit,

    JavaStart,


    // ------------------------------  场景触发器 ---------------------------//
    Charge_btn_Gray,	  // 首充灰色按钮

    // -- scene trigger --
    ElevaltorTrigger,
    ElevaltorAnimEnd,
    
    StairsTrigger,
    
    PortalOpen,
    TrapTrigger,
    PortalTrigger,
    TrapTriggerBuffTime,
    
    /// <summary>
    /// SceneTriggerInit counts to 2075, and this run reaches MoveCameraEnd at 2094.
    /// </summary>
    SceneTriggerInit,                   // SceneTrigger 结构 prepareData 初始化
    SceneTriggerPlayerInSceneEnd,       // 角色进入场景结束 开始触发SceneTrigger
    SceneTriggerTriggerCollider,        // 触发采集物
    SceneTriggerRemove,                 // 移除SceneTrigger 数据
    SceneTriggerPlayedAnim,             // 播放了动作结束
    SceneTriggerHideFightUI,
    SceneTriggerHideDoor,
    SceneTriggerHideEnemy,
    SceneTriggerInScene,                // 在场景里 播放剧情与不播放剧情都会触发
    SceneTriggerDelayInitDoor,          // 延迟门状态
    SceneTriggerExplode,                // 爆炸
    SceneTriggerEnableDoor,             // 进入门状态
    SceneTriggerExitDoor,               // 离开门状态
    SceneTriggerInCutSceneAnim,         // 剧情对象因为播放剧情动作而触发
    SceneTriggerTrapCreature,           // 开始持续伤害
    SceneTriggerClearBuff,              // 清除buff
    SceneTriggerCameraFx,               // 花式摄像机特效
    SceneTrigger,                       // 场景触发器前缀
    SceneTriggerPlayAnim,               // 播放动画
    MoveCameraEnd,                      // 摄像机移动结束

    HideCallEnemy,          // 隐藏npc
    
    AddEventOpenTime,       // 添加一次活动的开始时间
    
    WorldBossHeroDie,
    WorldBossHeroDieAnimEnd,
    HideExtraJostickTrans,                          //  隐藏额外的摇杆对象（世界BOSS的使用）
    RecoveryExtraJostickTrans,          // 恢复额外的摇杆对象
    WorldBossActivityBegin, // 世界BOSS响应
    WorldBossRestData,        // 世界BOSS重置
    ShowPlayerDieFx,
    HidePlayerDieFx,
    WorldBossUpdateRank,
    WorldBossUpdateHP,
    WorldBossEnterWarScene,
    WorldBossLeaveWarScene,
    OpenNewWin,
    CloseWin,
    WorldBossUpdateSelfRank,
    WorldBossEnd,
    WorldBossDefStateChange,
    WorldBossEnterStateDone,

    GuildAttackCityRefreshProgress,     // 攻城经验和称号的网络消息

    TeamFuBenPassAnimal,                // 组队副本通关动画
    TeamFuBenRefreshPlayeUI,

    TeamFubenRewardBoxInScene,		//宝箱已经展现完毕，用在成神练宝副本里面
    TeamFubenRewardBoxDie,			//宝箱已经死亡，啥也没有了-_-!

    TeamFubenFriendLoadOver,                //队长，检测下，谁的load 完毕
    /// <summary>
    /// TeamFubenGoToScene counts to 2121. UI_ToTeamMember near the end is declared as this member,
    /// so it is 2121 as well.
    /// </summary>
    TeamFubenGoToScene,                 //传送门指向了新的关卡
    /// <summary>
    /// TeamFubenGoToScene_Friend is 2122. TeamFuBenGotoScene near the end is declared as this
    /// _Friend member, so it shares 2122 rather than 2121.
    /// </summary>
    TeamFubenGoToScene_Friend,   //传送门指向了新的关卡
    TeamFubenGameBegin, // 设置摇杆
    TeamFubenGoNextPass,                  //进入下一关 事件
    TeamFubenSetLayer, // 轮数发生变化
    TeamFubenPlayerDie,   // 组队副本：有玩家死亡

    // -- 升级 --
    PlayerLevelUp,
    PlayerLevelUpFinish,
    // -- 等级系统 --
    SetLevelStateType,
    OpenNewFunction,    // 开启新功能

    // -- 引导表 --
    ForbidClickObject,        // 禁止点击当前特效的对象 || MainWindowZhanWu3D.cs
    UpgradePhalanxPosSuc,       // 升级阵法位置成功      || ArrayView.cs
    ChangePhalanxCard,             // 修改阵法卡片          || ChangeCardWindow.cs
    OneKeySetCard,            // 调到一键设置            || ChangeCardWindow.cs
    SaveSetCard,             // 保存设置                  || ChangeCardWindow.cs
    GuideUIShowTimeEnd,             //可提前结束
    GuideUISkip,             //可提前结束
    CardAdvSuc,             // 开启卡片 

    TeamFuben_UI_MSG,

    ImageEffectStart,   //各种整体滤镜起效或结束
    ImageEffectEnd, 	//仅用于刷新主界面红点检测展示
    
    UI_Msg_RefreshMainUIRedPoint,
    UI_Msg_CloseCardSelectWindow,
    
    SelectQualityTips, // 经脉筛选系统刷新加号

    // --- wing  暂时失效

    // -- 武器切换
    SwapWeapon,
    ReConnect_Equip,   // 子系统重新加载数据
    NetReconnectSuccess, //重新登录成功啦

    // -- guild
    Guild_Transfer, // 转移职务
    Guild_NewApplicant, // 收到入会申请
    Guild_DelApplicant, // 删除申请人
    Guild_PullGuildApproval, // 收到公会拉取审批
    Guild_OneKeyReject,	// 一键拒绝审批申请
    Guild_ApprovalApply, // 审批同意合并
    Guild_CanGainExpMemberChanged, // 公会可获得经验成员发生变化
    Guild_RenameGuild, // 修改公会名称
    //-- guild war --
    GuildWarEnterStateDone,
    GuildWarStatus_Change,
    GuildWar_UI_Msg_UpdateMatchTime,
    GuildWar_UI_Msg_UpdateFightTime,
    GuildWar_UI_Msg_UpdateAttackCityPeopleNum,
    GuildWar_UI_Msg_UpdateAttackCityInspire,
    GuildWar_UI_Msg_UpdateAttackCitWaitTime,
    GuildWar_UI_Msg_UpdateAttackCityReviveTime,
    GuildWar_UI_Msg_UpdateBossHP,
    GuildWar_UI_Msg_UpdateOneRoundFightReport,
    GuildWar_UI_Msg_UpdateBattleGuildInfo,
    GuildWar_UI_Msg_UpdateBattleEnterTitleSet,
    GuildWar_UI_Msg_UpdateAttackCityRank,
    GuildWar_UI_Msg_BattleTimeSort,
    GuildWar_UI_Msg_ShowBattleWaitWindowReportScroll,
    GuildWar_UI_Msg_RefreshAttackCityResultWindowFinishTime,
    GuildWar_UI_Msg_RefreshAttackCityHarmRatio, // 攻城战伤害占比更新
    GuildWar_AttackCitySetCamera,
    GuildWar_AttackCityGameEnd,
    GuildWar_AttackCityPlayerDie,
    GuildWar_AttackCityPlayerDieAnimalEnd,
    GuildWar_EnemyInScene,
    GuildWar_EnemyInSceneOver,
    GuildWar_BattleSetCamera,
    GuildWar_PlayerInFightScene,
    GuildWar_BattleSingleTurnOver,
    GuildWarStatus_RefreshMainUI,
    GuildWar_DisableGuessBtn,
    GuildWar_OpenTime,
    /// <summary>
    /// GuildWar_EnterGame is 2185, the end of the guild war run that starts at
    /// GuildWarEnterStateDone 2156.
    /// </summary>
    GuildWar_EnterGame,

    
    
    // -- sys auto refresh --
    SysResetEvt5AM,

    // -- kewuguan --
    UI_Msg_AddCardCallHeadIconInFight,
    UI_Msg_HideAddCardCallHeadIconInFight,

    // -- yunbiao
    YunBiao_Start,  // 开始运镖
    YunBiao_GetReward, // 领取奖励
    YunBiao_RecordsRefresh,
    YunBiao_RedPoint,
    YunBiao_SucessGetNet,

    VipPoints_Change,   // VIP点数改变

    TowerFightFinish,  // 战斗结束
    TowerWindowEvent,  // 铸塔模块
    FishWindowEvent,   // 钓鱼模块
    
    TimeLimit_lose_avatar,                     // avatar界面，锁定的装备失效
    TimeLimit_refresh_avatar_window,           // 刷新avata界面

    ActivityPopSysInit,                     // 活动弹框系统初始化
    ActivityPopSetSkipSuc,                  // 定时器触发设置跳过
    
    
    //  --  PVP --
    RTPVP_UI_ChangeAttr,
    RTPVP_SelfReady,
    RTPVP_SelfReadSuc,
    RTPVP_SelfReadFail,
    RTPVP_EnemyReadyDone,
    RTPVP_PlayerLeave,
    RTPVP_LeaveSafeArea,
    RTPVP_ForceSendDamage,

    //  --  PVP --
    RTSOLO_EnemyAction,

    /// <summary>
    /// RTPVP_BattleBegin is 2211, between the two RTSOLO groups. Its value comes only from its
    /// position, so moving this line also shifts every member it passes.
    /// </summary>
    RTPVP_BattleBegin,

    RTSOLO_SelfReadyDone,
    RTSOLO_EnemyReadyDone,

    RTBattle_UpdateSelfData,
    RTBattle_UpdateTotalData,
    RTBattle_PeopleLeave,
    RTBattle_PeopleInWar,
    RTBattle_Begin,
    RTBattle_UI_HideScoreBroad,
    RTBattle_ApplyRelive,
    RTBattle_Result,
    RTBattle_PlayerEnter,
    RTBattle_PlayComboKillTips,
    RTBattle_GameEndTime,
    RTBattle_ReliveBackToSafeArea,
    RTBattle_ReliveWaitTime,
    RTBattle_FirstJoinGame,
    RTBattle_AddDeathPeople,

    RTPVP_CloseConnect,

    RTBattle_TrrigerTrapAttackItemCtrl,

    RTBattle_ERRNO_BATTLE_NO_ROOM,
    RTBattle_WarEnd,
    RTBattle_OtherKilled,
    RTBattle_OtherRevive,
    
    RTPVP_PVE_BOSS_DAMAGE,
    RTPVP_CreatePlayer,
    RTPVP_NetReconnectSuc,

    WING_HIHDESTATUS_CHANGE,      // -- 翅膀隐藏状态改变 --
    Lang_Switch,
    
    /// <summary>
    /// UI_Msg_RefreshFuWenMainWindow counts to 2240, and the members through
    /// EndCrossServerPvp1v1Game follow to 2248.
    /// </summary>
    UI_Msg_RefreshFuWenMainWindow, // 刷新符文主界面
    UI_Msg_RefreshFuWenMainWindowBag, // 刷新符文主界面背包
    UI_Msg_RefreshFuWenMainWindowTopRedPoint, // 刷新符文头顶红点
    UI_Msg_TitleSet,            // 设置称号
    UI_Msg_TitleActive,          // 激活称号
    UI_UpdateMainUIPos,
    CrossServerPvp1v1Event,     // 跨服天梯
    StartCrossServerPvp1v1Game,
    EndCrossServerPvp1v1Game,
    //----------------------公会BOSS事件-------------------------------//
    
    UI_Msg_NOPVEReviveTime,     //公会BOSS重置复活
    UI_Msg_UpdatePVEReviveTime,     //公会BOSS复活倒计时|
    UI_Msg_UpdatePVEBossSelect,     //公会BOSS选择
    UI_Msg_UpdatePVEBossHP,     //公会BOSS血条更新
    UI_Msg_UpdatePVERank, //公会BOSS排名更新
    UI_Msg_UpdatePVEBossCountDown,   //公会BOSS倒计时
    UI_Msg_UpdatePVEDefenderCountDown,   //公会BOSS防守倒计时
    UI_Msg_UpdatePVETopMsg,     //公会BOSS防守公告
    UI_Msg_UpdatePVEResetTime,         //公会BOSS重置时间更新
    UI_Msg_UpdatePVEDiffAndPattern,        //更新BOSS副本难度及模式
    UI_Msg_GuildBossLevelWindow,        //进入关卡界面
    UI_Msg_PVEHideLastRank,         //击杀boss后不展示伤害
    /// <summary>
    /// UI_Msg_UpdatePVEEndCountDown is 2261. PVEGameStateChange after the comment lines continues
    /// at 2262.
    /// </summary>
    UI_Msg_UpdatePVEEndCountDown,
    
    //公会BOSS协议
    PVEGameStateChange, //game state 改变
    PVECutSceneTime,//cutscene时间
    PVEEnterPrepareScene,   //进入休息场景
	PVEBattleOpenTransfer,  //开始战斗
	PVEBattleBegin, 		//开始战场
	PVEBattleResult,        //返回战斗结果
	PVEBattleRevive,        //玩家死亡反馈
	PVEGuardDie,            //守护此死亡
    PVEBossAddAtrrBuff,     //boss判断是否加buff
    PVECreatePreLoadMonster,    //预加载Mosnter
    PVEBossKneel,           //boss跪下
    PVEBossSetKneelPos,    //setboss跪下的位置
    PVEBossStandUp,        //boss从跪下站起来
    PVEBossWaitPlayCutScene,    //需要等待剧情是否播放完毕
    PVEAddGuardFX,          //加载护盾特效
    PVEAddBossFX,           //加载boss特殊特效
    PVEBossCrazyBeforeHandle,   //boss狂暴前处理
    PVEBossSkillEnd,    //boss技能结束
    PVEOpenSelectRoomWindow,    //活动开启 打开之前界面
    PVETimeCountDown,   //倒计时
    
    PVEConnectServe,    //连接服务器申请进入战场
    GuildBoss_RedPoint,
    PVERefreshRoomNum, //刷新房间人数红点
    PVESelfNoFightNow,  //玩家未上线
    
//----------------------公会BOSS事件结束-------------------------------//
    
    UI_Msg_OnlineGiftReq,       // 在线礼包
    
    TriggerThuderStorm,   // 每秒触发一次闪电风暴buff

    //特效setActive优化 jump
    Jump_VictoryAnim,       // 胜利动作开始结束设置jump

    // -- 主角升级限时特惠礼包购买成功 --
    LevelSpecialBuySuccess,
    //--  弹出主角升级特惠礼包 --
    PopLevelSpecialGiftWindow,
     
    //-- 坐骑系统 --
    MountStatusSelfChange,                  // 自己状态改变
    /// <summary>
    /// MountStatusSelfChange is 2291, so this is 2292, and the group ends with PlayerFishFinishUp
    /// at 2298.
    /// </summary>
    MountActionMessage,                     // 坐骑行为调整
    MountFollowCameraRefresh,               // 摄像机参数需求改变
    MountStatusWindowRefresh,               // 状态窗口刷新状态
    MountSelectChangeInScene,               // 场景中选中坐骑发生变化
    MountSelectChangeInMainCity,            // 主界面选中坐骑发生变化
    MountOnOrOffContiueAction,                 // 准备上/下坐骑的动作执行完毕
	PlayerFishFinishUp,        // 玩家上钩了

    ClickCDDragRotate,                      //用于在点击技能直接拖动视角。。碰到同事双击，比如 父母复活这种问题
    SceneSyncRefresh,  // 过场景数据是否完成

    //  -- 龙驹系统 --
    RideSys_ChangeHorse,                    // 更换当前骑乘
    RideSys_WearEquip,                      // 装备一件龙驹装备
    RideSys_AutoWearEquip,                  // 自动装备龙驹装备(更新)
    RideSys_EquipUpgrade,                   // 龙驹装备升级
    RideSys_Tips,                           // 龙驹系统tip提示显示隐藏
    RideSys_SetCurHorse,                    // 选择当前骑乘
    RideSys_ShowHorseModel,                 // 发消息，展示龙驹模型
    RideSys_ShowCallHorseModel,             // 展示召唤龙驹模型
    RideSys_ShowProcessEnd,                 // 发消息，展示龙驹完毕
    RideSys_ReachMaxValue,                  // 龙驹红点计数器使用
    RideSys_SotpAutoUpStar,                 // 龙驹装备升色停止
    RideSys_RefreshName,                    // 龙驹改名
    RideSys_RefreshRedPoint,                // --龙驹红点刷新--
    RideSys_RefreshEquip,                   // 龙驹换装
    RideSys_RefreshScore,                   // 龙驹总成长度更新
    GameStateLeave,
    RideSys_HideSelfHorse,
    RideSys_RefreshSysHorse,                   // 龙驹红点刷新

    //  -- 宠物系统 --
    PetSys_RefreshSysPet,                   // 刷新宠物列表界面数据
    PetSys_RefreshScenePet,  // 刷新宠物模块    
	PetSys_Equip,                           // 装备  事件
	PetSys_UnEquip,                         // 卸载 事件
	PetSys_EquipSale,                       // 出售 事件
	PetSys_RefreshEquipBag,                 // 更新背包
	PetSys_EquipBatchSale,                  // 批量卖
	PetSys_EquipDecompose,                  // 批量分解装备
	PetSys_EquipCompose,                    // 合成装备
	/// <summary>
	/// PetSys_EquipAutoComose counts to 2328, one below the explicit ViewToWar = 2329. The implicit
	/// run from 2001 therefore has no spare value: one added member anywhere between RePortEvent
	/// and here makes this 2329 too.
	/// </summary>
	PetSys_EquipAutoComose,                 // 装备合成自动
	
	//组队副本及天下第一
	ViewToWar = 2329,
	/// <summary>
	/// ViewToWar is pinned to 2329, so this is 2330, and the team members count on to
	/// PveTeamSys_RefreshPveList at 2354.
	/// </summary>
	PveTeamSys_LeaderEnter,       // 队长创建房间并且显示
	PveTeamSys_MemberEnter,     // 队员创建房间并且显示
	PveTeamSys_PlayerEnter,     // 成功进房间
	PveTeamSys_GetNewTask, // 获得新任务
	PveTeamSys_SelfEnterRunning, // 在组队副本战斗中自己进入
	PveTeamSys_EnterWar , // 进入战场
	PveTeamSys_SelfMemberQuit , // 自己退出房间
	PveTeamSys_MemberLeave ,     // 队员离开
	PveTeamSys_SyncPerson,   // 同步任务人数
	PveTeamSys_SyncTeammates, //现实组队副本队员状态
	PveTeamSys_SyncLevelStatus, //服务器下发关卡状态
	PveTeamSys_UpdateTaskInfo, //更新任务状态
	PveTeamSys_ReachDestination,   //到达关卡
	PveTeamSys_GotoWaitDoor,    //回到出生、挖矿、BOSS房间显示门
	PveTeamSys_ReviveAutomatically, //自动复活
	PveTeamSys_ReviveManually,  //选择原地复活
	PveTeamSys_LoadingDone,     //读取完成
	PveTeamSys_LeaderSync,  //队长消息同步
	PveTeamSys_MemberSync,   //队员试图消息同步
	PveTeamSys_AllFinish,   //所有人结束关卡
	PveTeamSys_SelfBeLeader,    //组队副本队长变成自己，跟otherTeam
	PveTeamSys_AutoMove,    //自动寻路跟随
    PveTeamSys_RebackWar,    //  组队副本战斗中回来观战
    PveTeamSys_WarEnd,     // 组队副本结束
    PveTeamSys_RefreshPveList,     // 组队副本 刷新列表界面

	//神器相关
	MagicWeapon_Hide_Event,	//神器隐藏事件
	/// <summary>
	/// MagicWeapon_SysFollow_Change is 2356, the highest value below LSharp_EEvent_Line; 2357 to
	/// 99999 are unnamed.
	/// </summary>
	MagicWeapon_SysFollow_Change,	//神器微端跟随改变

	/// <summary>
	/// Pinned at 100000. Not every member declared after this line is at or above it: PlayerInsecn,
	/// TeamFuBenGotoScene, UI_Msg_CameraState and UI_ToTeamMember further down are 120, 2122, 529
	/// and 2121.
	/// </summary>
	LSharp_EEvent_Line = 100000,
    // === 被l#占用请用10W以上变量，否则会冲突
    // start

	UI_MSG_HideWing = 100100,
    /// <summary>
    /// UI_MSG_HideWing is pinned to 100100, so this run is 100101 to 100104 before
    /// UI_MSG_RoleWinEnd jumps ahead.
    /// </summary>
    UI_MSG_SelectWing,
    UI_MSG_RoleRedPointUpdate,
    UI_MSG_SelectAvatar,
    UI_MSG_ChangeMainWeapon,
    /// <summary>
    /// Pinned at 100199, leaving 100105 to 100198 unnamed. UI_Msg_RefreshWingSignWindowBag on the
    /// next line is pinned to 100200.
    /// </summary>
    UI_MSG_RoleWinEnd = 100199,
    UI_Msg_RefreshWingSignWindowBag = 100200,   //--刷新玄灵印背包窗口--
    UI_Msg_RefineResult,	//精炼石玩法返回协议		
    UI_Msg_RefineStopAuto,	//精炼石玩法自动中断
    UI_Msg_RefineShowTips,	//精炼石一般提示
    UI_Msg_RefineLackOfGem,	//精炼石玩法要消耗的宝石数量
    UI_Msg_RefreshRefineStone,	//精要石玩法返回协议		
    /// <summary>
    /// UI_msg_RefreshWingSignMainWindow is 100206, and the implicit count runs on through
    /// ChangeWeaponTypeLock.
    /// </summary>
    UI_msg_RefreshWingSignMainWindow,  //刷新玄灵印主界面窗口

    ActivityPopGrayBtn,                     // 活动弹框系统灰化跳转按钮

    UI_Msg_RefreshPlayerRage,              // 刷新玩家怒气
    UI_Msg_ResGetbackDataRefresh, 					// 资源找回数据刷新
    UI_Msg_SceneViewNum,                    //世界布告、接近玩家数量

    UI_Msg_RefreshActivityBaseWindow,       // 刷新活动主界面
    UI_Msg_UpdateChargeWelfare,     //充值转盘更新
    FaBaoSys_ChangeFaBao,

    Msg_Friend_OnlineChange,    // 好友在线状态改变
    Msg_Change_Dragon_Tiger_Scene, //进入跨服猎场
    Msg_Exit_Tiger_Dragon,      // 退出跨服猎场
    Msg_Update_TeamData_Lua,    //更新跨服猎场
    Msg_Set_PlayWindow_Chat_Stat,   //隐藏战斗界面聊天气泡

    Tiger_Vs_Dragon_Back_To_Wait,  // 跨服挂机

    Japan_ShowShareBtn,         // return C# is right lua guildwelfare 返回C#，请告诉lua角落图片应该发送测试请求了
    Japan_LobiRecoding,           // 返回为true，那么这轮测试请求完毕

    Show_Delay_System_Msg,        //延时显示系统公告

    // -- NET --
    ChangeFollowComponentTarget,        // 跟随组件的目标（默认的）

    UI_Msg_StartLoading,

    // -- 神兵天甲 -- //
    ChangeOwnWeaponAvatar,      // 拥有的神兵改变（增减）
    ChangeActivateWeaponAvatar, // 激活的神兵改变（增减）
    ChangeWearWeaponAvatar,     // 装备中的神兵改变（增减）
    /// <summary>
    /// ChangeWeaponTypeLock counts to 100228, one below the explicit AddRestoreSafeAreaBuff =
    /// 100229. Any member added after UI_Msg_RefreshWingSignWindowBag and up to here therefore
    /// shares 100229.
    /// </summary>
    ChangeWeaponTypeLock,       // 神兵门关闭情况下，主动锁定武器
    

    // end,
    AddRestoreSafeAreaBuff = 100229,
    /// <summary>
    /// From AddRestoreSafeAreaBuff on, every line carries its own initializer, so reordering these
    /// lines keeps each value, and a new member needs a number of its own. The four alias lines
    /// leave 100293, 100302, 100310 and 100321 without a name.
    /// </summary>
    AssistComplete = 100230,
    BAG_Money_BAG_CHANGE = 100231,
    BreakChargeSkillBuff = 100232,
    BuffClearSkillBuff = 100233,
    BuffConditionTrigger = 100234,
    CAMERA_POS_RESET = 100235,
    CHANGE_TARGET = 100236,
    CHUANBAOZHA_DISPLAY = 100237,
    CHUANBAOZHA_OYE = 100238,
    CTE_CreatureDestory = 100239,
    CallCardBuff = 100240,
    CameraMove = 100241,
    CardCallWaitCD = 100242,
    ClearBuffByCreatureIdAndBuffId = 100243,
    CriticalBuffEvt = 100244,
    CutSceneAnimEvent = 100245,
    CutSceneBombTower = 100246,
    CutSceneCreatureAnim = 100247,
    CutSceneMonsterMoveToPos = 100248,
    CutScenePlayerMeshRender = 100249,
    CutSceneStoneThrowerStop = 100250,
    DorgeBuffEvt = 100251,
    EET_ChargeSkill_Release = 100252,
    EET_CreatureDeathClear = 100253,
    EET_DSART = 100254,
    EET_FriendPeerless = 100255,
    EET_FriendPeerless_End = 100256,
    EET_HandlePause = 100257,
    EET_ON_RelationShipDataUpdate = 100258,
    EET_PauseGame = 100259,
    EET_Peerless = 100260,
    EET_Peerless_End = 100261,
    EET_RefreshStartTime = 100262,
    ET_Notify_ChatDataChange = 100263,
    ET_Notify_OtherChatChange = 100264,
    ExpBookUseBegain = 100265,
    FlashFishWeapon = 100266,
    FriendHelpCreateEnd = 100267,
    FriendHelpEnd = 100268,
    Friend_Prepare_PeerlessEnd = 100269,
    Friend_Prepare_PeerlessTime = 100270,
    GameSceneActive = 100271,
    GameSceneInActive = 100272,
    GuildWar_BattleSyncStatus = 100273,
    GuildWar_BossBattleFinish = 100274,
    GuildWar_StatusChange_Notice = 100275,
    GuildWar_UI_Inspire_Success = 100276,
    Guild_OpenMenuWnd = 100277,
    HideAttackEffect = 100278,
    HitBuffEvt = 100279,
    /// <summary>
    /// ImageEffect_End is 100280 and comes before ImageEffect_Start at 100281. Both are separate
    /// from ImageEffectStart (2140) and ImageEffectEnd (2141) earlier in the enum.
    /// </summary>
    ImageEffect_End = 100280,
    ImageEffect_Start = 100281,
    MSG_CloseAskReviveWindow = 100282,
    MSG_WORLDBOSS_BEGIN = 100283,
    MSG_WORLDBOSS_END = 100284,
    MapDragMapAnimState = 100285,
    MapDragMapPause = 100286,
    MapLoadFinished = 100287,
    MeshDisappear = 100288,
    MonsterQTE = 100289,
    ON_FRIGHT_STATE_BEGIN_FAIL = 100290,
    Pause = 100291,
    PlayCutSceneAnim = 100292,
    /// <summary>
    /// Declared as PlayerInScene, so it is 120. Because the value is shared, ToString may show
    /// either name for 120, and a Dictionary keyed by EEventType treats both as one key.
    /// </summary>
    PlayerInsecn = PlayerInScene,
    Prepare_PeerlessEnd = 100294,
    Prepare_PeerlessTime = 100295,
    QTEAttacked = 100296,
    ReInitOldBuffer = 100297,
    RemoveShieldBuffFX = 100298,
    RoleEquipOrUnEquip = 100299,
    SingleChallengeStart = 100300,
    TOGGLE_GamePlayWindow = 100301,
    /// <summary>
    /// Declared as TeamFubenGoToScene_Friend, so it is 2122. A switch over EEventType cannot list
    /// case labels for both names, since they are the same constant.
    /// </summary>
    TeamFuBenGotoScene = TeamFubenGoToScene_Friend,
    TimerReachBuffEvt = 100303,
    TrapTimeEnd = 100304,
    UI_CheckinSuccessReward = 100305,
    UI_EXACTPOS = 100306,
    UI_MSG_REQUEST_PLAY_HAS_FLOWER99 = 100307,
    UI_Msg_AddAttackElements = 100308,
    UI_Msg_BossNum = 100309,
    /// <summary>
    /// Declared as UI_Msg_IfStopCameraMove, so its value is 529, not a number in the 100000 range
    /// around it.
    /// </summary>
    UI_Msg_CameraState = UI_Msg_IfStopCameraMove,
    UI_Msg_CardPageRefreshList = 100311,
    UI_Msg_GuildFuBenVipChanged = 100312,
    UI_Msg_SetFloatLMessage = 100313,
    UI_Msg_ShowCountDown = 100314,
    UI_Msg_ShowOrHideMesh = 100315,
    UI_Msg_UpdateLadderTournamentPlayWindowHP = 100316,
    UI_Msg_UpdatePVPPlayWindowHP = 100317,
    UI_ORGONTRIGGER = 100318,
    UI_ResetConsumeAndClearSkillCD = 100319,
    UI_StartTeamMemberToNPC = 100320,
    /// <summary>
    /// Declared as TeamFubenGoToScene, so it is 2121, one below the TeamFuBenGotoScene alias at
    /// 2122.
    /// </summary>
    UI_ToTeamMember = TeamFubenGoToScene,
    UI_WarBossAllDead = 100322,
    USER_Msg_ChatChannelChanged = 100323,
    Victory_End = 100324,
    changeWeapon = 100325,
    changeWing = 100326,
    /// <summary>
    /// 100327 is the largest value in the enum and well within int, so a new explicit member can
    /// take 100328 without clashing with any name here.
    /// </summary>
    JuXian_Time_Change = 100327,
}
