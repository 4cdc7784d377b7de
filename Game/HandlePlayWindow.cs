/*
 * Drives the main combat HUD. InitWindow prepares the camera and runs the detail setup for the
 * requested entry state, or releases team-dungeon status, pending invokes and the click block when
 * closing. CreateWindow adjusts the layout to the screen and caches transforms. It also registers
 * a long list of event handlers that turn game events (HP, popups, boss bars, cut scenes, pause,
 * guild war, team dungeon, chat) into calls on this class's HUD methods, and it hooks up the
 * buttons. Fields such as m_open, m_buffTriggerPause and m_fightChatItem are written here and read
 * by those handlers, so the handlers depend on CreateWindow and InitWindow having set them.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 主战斗界面
/// </summary>
/// 
public partial class HandlePlayWindow : WindowRoot
{
	#region ********************常量定义********************
	private const string m_residualBlood = "ResidualBlood";
	private const int MaxEnergyNum = 3;
	private const float m_randomRange = 1f;	/// 怪物血条，随机时间范围
	private const float HP_ACTIVE_TIME = 2f;
	#endregion

	/// <summary>
	/// Holds the state argument of the last InitWindow call that opened the window; closing does
	/// not reset it, so it keeps the last opened mode.
	/// </summary>
	private int m_currentState = 0;

	// 三星结算
	private Transform stars_result;
	/// <summary>
	/// Both star transforms are children of "3stars_result" and are looked up once in CreateWindow,
	/// so they stay null until the window has been created.
	/// </summary>
	private Transform stars_unselected;
	private Transform stars_selected;

	// combtRoot
	private Transform chat_root;
	/// <summary>
	/// Created in CreateWindow around "chat_item" under chat_root; the chat refresh handler checks
	/// it for null, so messages that arrive before creation are dropped.
	/// </summary>
	private CFightChatItem m_fightChatItem;


	#region ********************生命周期********************
	/// <summary>
	/// Each call, opening or closing, first runs InitCamera and then the base initialization. On
	/// open, states 1 to 3 disable the extra joystick before InitWindowDetail. State 1 also raises
	/// WorldBossEnterStateDone, and only after the detail setup, so listeners find the UI already
	/// built. A state outside 0 to 3 skips InitWindowDetail entirely but still gets multi-touch.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
        InitCamera(open);
		base.InitWindow(open,state);
		// Read by the InputController handler, so controller input is ignored while the window is
		// closed.
		this.m_open = open;
		if (open)
		{
			m_currentState = state;
			isFrom = true;
			switch (state)
			{
			case 0:
				InitWindowDetail();	// 正常进入战斗初始化
				break;
			case 1: // 世界BOSS初始化
				DisableExtraJoystick();
				InitWindowDetail();
				EventSys.Instance.AddEventNow(EEventType.WorldBossEnterStateDone, null, null);
				break;
			case 2:	// 排行榜初始化
				DisableExtraJoystick();
				InitWindowDetail();
				break;
			case 3:
				DisableExtraJoystick();
				InitWindowDetail();
				break;
			}
			// Runs for every open state, including unknown ones, after the switch.
			m_cameraStruct.m_uicamera.allowMultiTouch = true;
        }
		else
		{
            // Clearing the team-dungeon status also stops the TeamFuBenRefreshPlayeUI handler,
            // which only updates the team UI while that status is true.
            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                GameRoot.GetGameSystem<CTeamFuBenSys>().SetGameStatus(false);
            }

            // Unity's CancelInvoke with no argument stops every pending Invoke and InvokeRepeating
            // on this component, so scheduled HUD callbacks cannot fire after closing.
            this.CancelInvoke();

            // 关闭了主UI则允许点击按钮
            m_eventSystem.AddEventNow(EEventType.ForbidClickObject, false);

        }
	}

    /// <summary>
    /// Passes this window to GameRoot.RemoveHandle and empties m_grayedNode, so the grayed-node
    /// list starts empty the next time it is filled.
    /// </summary>
    public override void ClearEventHandler()
    {
		GameRoot.RemoveHandle(this);
        m_grayedNode.Clear();
    }

	#region ********************窗体生命方法********************
	/// <summary>
	/// Runs layout fixes first, then the event subscriptions, then the button hooks and the
	/// transform caching. Every handler below captures this instance, and ClearEventHandler is the
	/// counterpart that hands the window to GameRoot.RemoveHandle.
	/// </summary>
	protected override void CreateWindow ()
	{
		base.CreateWindow();

        // 左下底板UI适配
        float leftHeight = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        // Shifts the left button by one third of the extra width beyond the 1136 reference. At
        // 1136 the offset is 0; at 1334 it is (1334 - 1136) / 3 = 66, so the button moves 66 units
        // right.
        float xOffset = (leftHeight - 1136f) / 3f;
        Transform leftBtn = GetTrans(GetTrans("bottom_left"), "bt_left");
        leftBtn.localPosition = new Vector3(leftBtn.localPosition.x + xOffset, leftBtn.localPosition.y, leftBtn.localPosition.z);
        TweenPosition leftTweenPosition = leftBtn.GetComponent<TweenPosition>();
        if (leftTweenPosition != null)
        {
            // The tween's start point is set to the shifted position, so playing the tween begins
            // from the adjusted spot rather than the pre-offset one.
            leftTweenPosition.from = new Vector3(leftBtn.localPosition.x, leftBtn.localPosition.y, leftBtn.localPosition.z);
        }


        // 更换武器按钮隐藏
        SetActive(GetTrans("changeWeaponRoot"), false);

        m_isPlayerPressedSound = false;

		#region 获取管理类
		// Must be assigned before the AddHander calls below and before any closing InitWindow,
		// since both use it.
		m_eventSystem = GameRoot.GetGameSystem<EventSys>();
		#endregion

		#region ********************讯息监听********************
		// Most handlers cast p1 and p2 directly. A payload of the wrong type throws
		// InvalidCastException, and a null payload for a value type such as bool or float throws
		// NullReferenceException when unboxed, so senders must pass exactly these types.
		m_eventSystem.AddHander (EEventType.UI_Msg_UpdatePlayerHP,(eventId,p1,p2)=> //更新玩家血量
			{UpdateHP((bool)p1);});
			
		m_eventSystem.AddHander (EEventType.UI_Msg_UpdatePlayerMonsterHP,(eventId,p1,p2)=> // 更新副本玩家血量
			{SetPlayerMonsterHP((CPlayerMonster)p1);});
			
		m_eventSystem.AddHander (EEventType.UI_Msg_UpdatePlayerRage,(eventId,p1,p2)=> //更新玩家怒气
			{UpdateRage();});
		
		m_eventSystem.AddHander (EEventType.UI_Msg_UpdateCreatureHP,(eventId,p1,p2)=> //更新怪物血量
			{AddMonsterHp((Creature)p1,p2);});

		m_eventSystem.AddHander (EEventType.UI_Msg_UpdateDamagePopup,(eventId,p1,p2)=> //伤害飘字
			{AddDamagePopup((Creature)p1,(DamagePopup)p2);});

		m_eventSystem.AddHander (EEventType.UI_Msg_UpdatePickupPopup,(eventid,p1,p2)=> //捡到物品飘字
			{AddPickupPopup((DropItem)p1);});

		m_eventSystem.AddHander (EEventType.UI_Msg_AddComboPopup,(eventId,p1,p2)=> //添加连击伤害数字
			{AddComboPopup((bool)p1);});

		m_eventSystem.AddHander (EEventType.UI_Msg_HideEasyTouch,(eventId,p1,p2)=> //隐藏easytouch（切相机动画时）
			{HandleJoyStickDir((float)p1,(float)p2);});

		m_eventSystem.AddHander (EEventType.UI_Msg_EasyTouchAlpha,(eventId,p1,p2)=> //调EasyTouch透明度
			{HandleJoyStickAlpha((int)p1);});

		m_eventSystem.AddHander (EEventType.UI_Msg_ShowBossHP,(eventid,p1,p2)=> //初始化Boss血条
			{InitBossHP((BossHPClass)p1);});

		m_eventSystem.AddHander (EEventType.UI_Msg_UpdatePVEBossHP,(eventId,p1,p2)=> //Boss血条位置更新
			{SetBossAttackedEffect((long)p1);});
		
		m_eventSystem.AddHander (EEventType.UI_Msg_ClearBossData,(eventid,p1,p2)=> //清除Boss血条，释放该类占用资源
			{ClearBossData();});

		m_eventSystem.AddHander (EEventType.UI_Msg_PeerlessBegin,(eventId,p1,p2)=> //开始无双状态
			{HandlePeerless();});

		m_eventSystem.AddHander (EEventType.UI_Msg_PeerlessEnd,(eventId,p1,p2)=>  //无双结束
			{HandlePeerlessEnd();});

		m_eventSystem.AddHander (EEventType.UI_Msg_ShowBatch,(eventid,p1,p2)=> //显示隐藏UI(动画时)
			{ShowBatch((bool)p1,false);});

        m_eventSystem.AddHander(EEventType.UI_Msg_BoomTimeUI, (eventId, p1, p2) =>    // 爆发时间UI
        {
            // Unlike the other handlers, missing arguments are tolerated here: a null p1 or p2 is
            // treated as false instead of being unboxed.
            HandleBoomTimeUI(!NullUtil.IsNull(p1) && (bool)p1, !NullUtil.IsNull(p2) && (bool)p2);
        });

        m_eventSystem.AddHander (EEventType.UI_Msg_LevelLimitTime,(eventId,p1,p2)=> //设置关卡计时
			{setLevelLimitTimePara((float)p1,(int)p2);});
            
        m_eventSystem.AddHander(EEventType.UI_Msg_LevelLimitTimeRevive, (eventId, p1, p2) => //设置关卡复活时间状态
        {
            setReviveLimitTimeStatus((bool)p1);
        }); 

		m_eventSystem.AddHander (EEventType.UI_Msg_LevelLimitTimePause,(eventId,p1,p2)=> //设置关卡计时状态
			{setLevelLimitTimeStatus((bool)p1);});
			
		m_eventSystem.AddHander (EEventType.UI_Msg_ShowMonsterChat,(eventId,p1,p2)=> //冒泡
			{AddMonsterChat((Creature)p1,(MonsterData)p2);});
			
		m_eventSystem.AddHander (EEventType.UI_Msg_ShowLevelName,(eventId,p1,p2)=> //显示地图名游戏开始后（已经在目标场景了）
			{showLevelName((string)p1);});
			
		m_eventSystem.AddHander (EEventType.BuffIconInit,(eventId,p1,p2)=> //Buff图标特殊的buff会显示
			{InitClearBuffIco((CBuff)p1);});
			
		m_eventSystem.AddHander (EEventType.BuffIconTimeRefresh,(eventId,p1,p2)=> //buff图标
			{HandleBuffIconTimeRefresh((int)p1);});
			
		m_eventSystem.AddHander (EEventType.BuffIconClear,(eventId,p1,p2)=> //buff图标清除
			{HandleBuffIconClear((int)p1);});
			
		m_eventSystem.AddHander (EEventType.QTEStart,(eventId,p1,p2)=> //QTE开始
			{HandleQTEStart();});
			
		m_eventSystem.AddHander (EEventType.QTEEnd,(eventId,p1,p2)=> //QTE结束
			{HandleQTEEnd();});
			
		m_eventSystem.AddHander (EEventType.ChangeWeaponBtnBg,(eventId,p1,p2)=> //更换武器按钮背景
			{ChangeWeaponBtnBg((int)p1);});

		m_eventSystem.AddHander (EEventType.ChargeSkillStart,(eventId,p1,p2)=> //技条开始走
			{HanleChargeSkillStart((float)p1,(Creature)p2);});
			
		m_eventSystem.AddHander (EEventType.ChargeSkillBreak,(eventid,p1,p2)=> //技条结束
			{HandleCharteSkillBreak();});
			
		m_eventSystem.AddHander (EEventType.BossCollapseStart,(eventId,p1,p2)=> //Boss崩溃开始
			{BossCollapseStart();});
			
		m_eventSystem.AddHander (EEventType.BossCollapseEnd,(eventId,p1,p2)=>  //Boss崩溃结束
			{BossCollapseEnd();});
			
		m_eventSystem.AddHander (EEventType.UI_Msg_Attack,(eventId,p1,p2)=> //释放技能
			{HandleChargeSkillBtnRelease((SkillMessageType)p1);});
		
		m_eventSystem.AddHander (EEventType.MonsterSkillPosMoveStart,(eventId,p1,p2)=> //怪物技能动画时隐藏怪物血条
			{HandleHideMonsterHp((Creature)p1);});
			
		m_eventSystem.AddHander (EEventType.MonsterSkillPosMoveEnd,(eventId,p1,p2)=> //怪物技能动画时显示怪物血条
			{HandleDisplayMonsterHp((Creature)p1);});
			
		m_eventSystem.AddHander (EEventType.FriendHelpFightBegin,(eventId,p1,p2)=> //好友助战时间开始
			{HandleFriendHelpAnim();});
			
		m_eventSystem.AddHander (EEventType.FriendHelpFightEnd,(eventId,p1,p2)=> //好友助战时间结束
			{HandlePeerlessEnd();});
			
		m_eventSystem.AddHander (EEventType.CutSceneFightUI,(eventId,p1,p2)=> //过场动画改变战斗UI
			{HandleCutSceneTrigger((int)p1);});

		m_eventSystem.AddHander (EEventType.CutScenePauseState,(eventId,p1,p2)=> //点击屏幕暂停过场动画（用于任务过场）
			{HandleCutSceneMask((int)p1,(GameObject)p2);});

		m_eventSystem.AddHander (EEventType.CutScenePause,(eventId,p1,p2)=> //过场动画暂停跳过等按钮
			{HandleCutScenePause((int)p1);});

		m_eventSystem.AddHander (EEventType.CutSceneAnimState,(eventId,p1,p2)=> //过场动画状态
            {HandleCutSceneAnimState((bool)p1);});
	
		m_eventSystem.AddHander (EEventType.UI_Msg_BossRage,(EEventType evnetID ,object p1,object p2)=> //Boss狂暴提示
			{ShowRageUI((int)p1);});
			
		m_eventSystem.AddHander (EEventType.UI_Msg_ShowKillMonsterNum,(EEventType evnetID, object p1, object p2)=> //显示关卡杀怪数量
			{ShowKillMonsterNum();});

		m_eventSystem.AddHander (EEventType.UI_Msg_UpdateDoorFlag,(eventId,p1,p2)=> //开启战斗后显示传送门标记
			{AddDoorFlag((Creature)p1);});

		m_eventSystem.AddHander (EEventType.UI_Msg_UpdateStropFlag,(eventId,p1,p2)=> //显示停止线
			{AddGameObjectFlag((GameObject )p1);});

		m_eventSystem.AddHander (EEventType.CutSceneEnd,(eventId,p1,p2)=> //过场动画结束
			{HandleCutSceneEnd();});
			
		m_eventSystem.AddHander (EEventType.ChangeTarget,(eventId,p1,p2)=> //玩家转向某目标
		{
            // The payload is an int where 0 means no target turn. For example, p1 = 1 disables the
            // scene camera, raises GamePause with true and calls setLevelLimitTimeStatus(true); p1
            // = 0 reverses all three. The GamePause event is handled by the GamePause handler
            // registered later in this method.
            m_cameraStruct.m_camera.enabled = ((int)p1 == 0);
            m_eventSystem.AddEventNow(EEventType.GamePause, (int)p1 != 0);
            setLevelLimitTimeStatus((int)p1 != 0);
		});
		
		m_eventSystem.AddHander(EEventType.UI_Msg_ShowBuffTips,(eventId,p1,p2)=> //buff文字提示
			{HandleBuffTextShow((CBuffSys.BuffText)p1);});
			
		m_eventSystem.AddHander(EEventType.HideExtraJostickTrans,(eventId,p1,p2)=> //隐藏副本摇杆 
			{DisableExtraJoystick();});
			
		m_eventSystem.AddHander(EEventType.RecoveryExtraJostickTrans,(eventId,p1,p2)=> //恢复副本摇杆
			{RecoveryExtraJoystick();});

		m_eventSystem.AddHander(EEventType.ShowPlayerDieFx,(eventId,p1,p2)=> //出现玩家死亡场景
			{ShowDieFx();});

		m_eventSystem.AddHander(EEventType.HidePlayerDieFx,(eventId,p1,p2)=> //消失玩家死亡场景
			{HideDieFx();});

		m_eventSystem.AddHander(EEventType.OpenNewWin,(eventid,p1,p2)=> //是否打开界面在战斗界面
			{HandleWindowOpen(true,(TortaDorWindowEnum)p1,(string)p2);});

		m_eventSystem.AddHander(EEventType.CloseWin,(eventid,p1,p2)=> //关闭界面（战斗界面，操作转移等）
			{HandleWindowOpen(false,(TortaDorWindowEnum)p1,(string)p2);});

		m_eventSystem.AddHander(EEventType.WorldBossDefStateChange,(eventId,p1,p2)=> //世界Boss状态改变
			{HandleWorldBossDef();});

		m_eventSystem.AddHander(EEventType.WorldBossUpdateHP,(eventId,p1,p2)=> //世界Boss血量刷新
			{HandleUpdateWorldBossHP();});

		m_eventSystem.AddHander(EEventType.WorldBossUpdateRank,(eventId,p1,p2)=> //世界boss前三排名刷新
			{InitTopRank(1);});

		m_eventSystem.AddHander(EEventType.WorldBossUpdateSelfRank,(eventId,p1,p2)=> //世界Boss个人排名刷新
			{InitSelfRank();});
        
        m_eventSystem.AddHander(EEventType.ConsumeSkillListInit, (eventId, p1, p2) =>
        {
            InitConsumeSkillValue((List<ConsumeSkillData>)p1);
        });

        m_eventSystem.AddHander(EEventType.ConsumeSkillChange, (eventId, p1, p2) =>
        {
            ChangeConsumeSkillValue((ConsumeSkillData)p1, false);
        });

        m_eventSystem.AddHander(EEventType.GuildAttackCityRefreshProgress, (eventId, p1, p2) =>   // 血煞进入刷新进度条
        {
            RefreshGuildFubenGBProgress((Creature)p1, (float)p2);
        });

		m_eventSystem.AddHander(EEventType.UI_Msg_AddHidenMonsterCutdownTime ,(eventId, p1, p2) =>
		{
			AddHidenMonsterCutDownTime((Creature)p1, (float)p2);
		});

		m_eventSystem.AddHander(EEventType.UI_Msg_HideEasyJoyRoot,(eventId, p1, p2) =>
		{
			HideEasyJoyRoot((bool)p1);
		});

		m_eventSystem.AddHander(EEventType.UI_Msg_AddPlayerMonsterHeadData, (eventId, p1, p2) =>
		{
			AddPlayerMonsterHeadData((CFightInfoSys.CEnemyMonsterData)p1);
		});

		m_eventSystem.AddHander(EEventType.SceneTriggerHideFightUI, (eventId, p1, p2) =>
		{
			HandleOrgonUIHide((bool)p1);
		});

		m_eventSystem.AddHander(EEventType.UI_Msg_RefreshPlayerRage, (eventId, p1, p2) =>
		{
			RefreshCreatureRage((long)p1, (int)p2);
		});

        //工会战
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateBossHP, (eventId, p1, p2) =>
        {
            HandleUpdateWorldBossHP();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCityRank, (eventId, p1, p2) =>
        {
            SetActive(GetTrans("topRight"), true);
            // In the guild war wait area, the world boss panel is moved to the lower left and the
            // defense, exit and auto buttons are hidden. For the Arabic layout, the x position is
            // the negated screen width plus 264; a width of 1136 gives x = -1400.
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_InWaitArea)
            {
                if(LocalSys.Instance.IsArab)
                {
                    float Pos = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() + 264;
                    GetTrans("worldBossRoot").localPosition = new Vector3(-Pos, -370f, 0);
                }
                else
                GetTrans("worldBossRoot").localPosition = new Vector3(-561, -370f, 0);
                SetActive(GetTrans("magicDef"), false);
                SetActive(GetTrans("PhysicDef"), false);
                SetActive(GetTrans("exitGameBtn"), false);
                SetActive(GetTrans("worldBoss_Autobtn"), false);
            }
            // The boss name, HP text and both rankings are refreshed on every rank update,
            // whatever the level state. Mode 2 is passed to InitTopRank here, while the world boss
            // rank event passes 1.
            SetLabel(GetTrans("worldBossName"), CGuildWarSys.Instance.GetAttackCityBossMonster().m_monsterData.m_name);
            SetLabel(GetTrans("worldBossHpValue"), CGuildWarSys.Instance.GetCurrentHPStr());
            InitSelfRank();
            InitTopRank(2);
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_BattleTimeSort, (eventId, p1, p2) =>
        {
            InitGuildWarWindow();
        });
        //工会战

        //组队合作
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFuBenPassAnimal, (eventId, p1, p2) =>
        {
            ShowPassFinishAnimal();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFuBenRefreshPlayeUI, (eventId, p1, p2) =>
        {
            // Both checks must hold, so refreshes stop once InitWindow closes the window and sets
            // the team status to false.
            if (GameRoot.GetGameSystem<CTeamFuBenSys>().GetGameStatus() && GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                UpdateTeamFuBenShowStatus();
            }
        });
        //组队合作

        EventSys.Instance.AddHander(EEventType.CardCallSucc, (eventid, p1, p2) =>
        {
            HandleCardCallSucc();
        });

		m_eventSystem.AddHander (EEventType.GamePause, (EEventType eventId, object p1, object p2) =>
            {
                // While paused, the move joystick is disabled, except in the cut-scene game type,
                // where its enabled flag is left untouched.
                if (GameState.m_currentGameType != GameType.TYPE_CutScene)
                {
                    GetTrans("Move Joystick").GetComponent<EasyJoystick>().enabled = !(bool)p1;
                }

                // The finger hint is shown exactly while paused, the QTE follows the pause flag,
                // and any held attack is reset.
                SetActive(GetTrans("joyFingerPoint"), (bool)p1);

                HandleQTEPause((bool)p1);
                SetAttackFalse();

                // Stores the pause flag for the burst-time countdown, which reads
                // m_buffTriggerPause.
                m_buffTriggerPause = (bool)p1;
            });
		
		m_eventSystem.AddHander(EEventType.UI_Msg_ShowPlayUIWindow,(eventid, p1, p2)=>
		{
			// Showing or hiding the play UI switches the scene camera, the UI camera and the
			// joystick object together, all from the same bool.
			m_cameraStruct.m_camera.enabled = (bool)p1;
            m_cameraStruct.m_uicamera.enabled = (bool)p1;

			SetActive(GetTrans("Move Joystick"),(bool)p1);
		});

		m_eventSystem.AddHander(EEventType.FuBenRefreshCondition,(EEventType eventId, object p1, object p2)=>
		{	
			FuBenConditionRefresh((int) p1, (bool) p2);
		});	

		m_eventSystem.AddHander(EEventType.FuBenResurrectRefreshCondition,(EEventType eventId, object p1, object p2)=>
		{	
			FuBenConditionHPRefresh();
		});	

        m_eventSystem.AddHander(EEventType.TrapTriggerBuffTime, (EEventType eventId, object p1, object p2) =>
        {
            HanleSceneBuffTriggerTime((bool)p1);
        });

        EventSys.Instance.AddHander(EEventType.InputController, (EEventType eventId, object p1, object p2) =>
        {
            // Uses the m_open flag set in InitWindow to drop controller input while the window is
            // closed.
            if (m_open)
            {
                HandleInputControllerClick((InputControllerSys.OperateItem)p1, (bool)p2);
            }

        });

		// 召唤卡头像
		m_eventSystem.AddHander(EEventType.UI_Msg_AddCardCallHeadIconInFight, (eventid, p1, p2) =>
		{
			AddHeadIconToCard((Creature)p1, (int)p2);
		});
		m_eventSystem.AddHander(EEventType.UI_Msg_HideAddCardCallHeadIconInFight, (eventid, p1, p2) =>
		{
			SetActive(m_cardHeadTrans, false);
		});


		m_eventSystem.AddHander(EEventType.UI_Msg_RefreshPlayWindowChat, (eventid, p1, p2) =>
		{
            // In the Constants.IsSmallTw case, fight chat updates are ignored entirely.
            if(Constants.IsSmallTw)
            {
                return;
            }

            CChatSys.ChatMessageItem chatInfo = (CChatSys.ChatMessageItem)p1;
			if(chatInfo != null && m_fightChatItem != null)
			{
				m_fightChatItem.UpdateChatMsg(chatInfo);
			}
		});

        m_eventSystem.AddHander(EEventType.PVECutSceneTime, (eventId, p1, p2) =>
        {
            if ((bool)p1)
            {
                HandleHideUI();
            }
            else
            {
                HandleRecoveryUI();
            }
        });

        m_eventSystem.AddHander(EEventType.RTPVP_BattleBegin, (eventId, p1, p2) =>
        {
            // When a real-time PVP battle begins, the joystick is forced on, the finger hint is
            // hidden and object clicks are unblocked, whatever pause state came before.
            GetTrans("Move Joystick").GetComponent<EasyJoystick>().enabled = true;
            SetActive(GetTrans("joyFingerPoint"), false);
            EventSys.Instance.AddEventNow(EEventType.ForbidClickObject, false);
        });

        // 消除盾移除时消除UI显示
        EventSys.Instance.AddHander(EEventType.BuffShieldDisappear, (eventid, o1, o2) =>
        {
            RemoveShieldIcon((Creature)o1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_HandeJoyStickStat, (eventid, o1, o2) =>
        {
            HandleJoyStickStat((bool)o1, (bool)o2);
        });

        EventSys.Instance.AddHander(EEventType.PveTeamSys_WarEnd, (eventid, o1, o2) =>
        {
            // PveTeamSys_WarEnd has two handlers: this one restores the hidden UI, and the next
            // one clears m_isPeerlessTime.
            HandleRecoveryUI();
        });

        // 强行断开当前无双状态
        EventSys.Instance.AddHander(EEventType.PveTeamSys_WarEnd, (eventid, o1, o2) =>
        {
            m_isPeerlessTime = false;
        });

		EventSys.Instance.AddHander(EEventType.Msg_Set_PlayWindow_Chat_Stat, (eventid, o1, o2) =>
		{
			SetActive(chat_root, (bool)o1);
		});

		EventSys.Instance.AddHander(EEventType.Tiger_Vs_Dragon_Back_To_Wait, (eventid, o1, o2) =>
		{
			HandleHideAllMonsterHp();
		});
		#endregion

		// onPress passes the pressed state, so these handlers run on both press and release, not
		// on click.
		UIEventListener.Get(GetTrans("attackBtn").gameObject).onPress = DoAttackBtn;
		UIEventListener.Get(GetTrans("skill2Btn").gameObject).onPress = HandleSkill2Btn;
		UIEventListener.Get(GetTrans("skill7Btn").gameObject).onPress = HandleSkill7Btn;

        UISprite residualBlood = GetTrans("Residualblood").GetComponent<UISprite>();
        // The residual-blood overlay is stretched to the screen aspect at UI height. For example,
        // a 1920x1080 screen with a UI height of 640 gives 1920 / 1080 * 640 = 1137.78, which the
        // int cast truncates to 1137.
        residualBlood.width = (int)(Screen.width * 1f / Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight());
        residualBlood.height = TortaDorWindowMgr.Instance.GetScreenHeight();

		// The skill4 and skill9 buttons share one click handler.
		UIEventListener.Get(GetTrans("skill4Btn").gameObject).onClick = HandleClickCall;
		UIEventListener.Get(GetTrans("skill9Btn").gameObject).onClick = HandleClickCall;
        
		UIEventListener.Get(GetTrans("frame").gameObject).onPress = HandleTeachFrameBtn;

        // These setups run after the listeners are registered, so the objects they prepare exist
        // before the later transform lookups.
        InitBossHPSp();
        InitMyJoyStick();
        InitTeachUI();
        m_teamRootTrans = GetTrans("team_play_ui_root");
        m_teamOwnRootTrans = GetTrans("team_own_root");
        m_teamFriendRootTrans = GetTrans("team_friend_root");

        stars_result = GetTrans("3stars_result");
        stars_unselected = GetTrans(stars_result, "unselected");
        stars_selected = GetTrans(stars_result, "selected");

        chat_root = GetTrans("chat_root");
		m_fightChatItem = new CFightChatItem(GetTrans(chat_root,"chat_item"),false);	


        // For the IsSMT case, the auto button's background is switched to its local atlas.
        if (LocalSys.Instance.IsSMT())
        {
            TortaDorUITools.ResetLoacalAtlas(GetTrans("worldBoss_Autobtn/btn_bg"));
        }

	}
	#endregion

	#region 数值类
	/// <summary>
	/// Set on every InitWindow call; true only between opening and closing.
	/// </summary>
	private bool m_open = false;
	private int m_lastFriendKillNum = 0;

    // 喊话提示
    private bool m_isShowNoticeTips ;

    // 爆发时间
    private bool m_isStartBuffTriggerTime;
    private int m_buffTriggerTime;
    /// <summary>
    /// Set only by the GamePause handler, so it mirrors the last pause event rather than the
    /// window's open state.
    /// </summary>
    private bool m_buffTriggerPause;
    private float m_addTriggerTime;

	#endregion

	#region 功能类

	private static HandleErrorWindow.CallBack s_errorCallBack;

	private static NetMsgCallBack s_netMsgCallBack;

	#endregion
	#endregion
}
