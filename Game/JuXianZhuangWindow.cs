/*
 * Runs the overhead UI of the JuXianZhuang scene. CreateWindow registers the event handlers,
 * builds the joystick and loads the label prefabs, and InitWindow(open) then sets up the buttons
 * or clears per-visit state. Scene enter and leave events add or remove name labels. Update keeps
 * those labels and the chat bubbles over their objects, and advances the red-envelope grab bar.
 * Button clicks and area events move the player toward the fishing or team-dungeon spot, tracked
 * through isInArea and the static m_fishlook. Chat bubbles replace each emotion id with spaces and
 * place icons at offsets measured with NGUIText, cached by message text.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Instance, m_autoType and m_fishlook are static, so they are shared beyond a single window object
/// and outlive its open and close cycles.
/// </summary>
public class JuXianZhuangWindow : WindowRoot 
{
	/// <summary>
	/// 当前窗口显示的角色姓名
	/// </summary>
	private List<Transform> m_nameTrans = new List<Transform>();
	/// <summary>
	/// 玩家姓名标签
	/// </summary>
	private Dictionary<SceneObjectID, SceneObjectLabel> m_nameLabels = new Dictionary<SceneObjectID, SceneObjectLabel>();

    /// <summary>
    /// Maps each red-envelope NPC label to the callback UpdatePerSecond runs on it.
    /// AddNeedUpdatePerSecond fills it and CleanWindowDetial empties it when the window closes.
    /// </summary>
    private System.Collections.Generic.Dictionary<SceneObjectLabel, JuXianZhuangWindow.UpdatePerSecondFunc> m_updatePerSecondDic = new System.Collections.Generic.Dictionary<SceneObjectLabel, JuXianZhuangWindow.UpdatePerSecondFunc>();
	
    /// <summary>
    /// Destination requested for when the window opens. The delayed callback in InitWindowDetail
    /// reads it, and the Juxian_Msg_ToPlace handler passes one as its first parameter.
    /// </summary>
    public enum JuXianAutoType 
	{
		None = 0,     // 无
		ToFish = 1,    // 去钓鱼地点
		ToTeamFuben = 2, // 挑战组队副本
		/// <summary>
		/// Same trip as ToTeamFuben, except that the fight type is set to TeamFubenType.Pet instead
		/// of Equip before moving.
		/// </summary>
		ToTeamFubenOfPet = 3, // 挑战组队副本
	}
    /// <summary>
    /// Signature of the per-second callbacks; each receives the label it was registered with.
    /// </summary>
    private delegate void UpdatePerSecondFunc(SceneObjectLabel so);
	/// <summary>
	/// Assigned in CreateWindow, so callers reach the most recently created window through it.
	/// </summary>
	public static JuXianZhuangWindow Instance;
	/// <summary>
	/// 聚仙庄自动寻路类型
	/// </summary>
	public static JuXianAutoType m_autoType;
	/// <summary>
	/// 自己头顶名称标签
	/// </summary>
	private GameObject m_selfNameGO;
	/// <summary>
	/// 玩家头顶名称标签
	/// </summary>
	private GameObject m_PlayerNameGO;
	/// <summary>
	/// Npc头顶名称标签
	/// </summary>
	private GameObject m_NpcNameGO;
	/// <summary>
	/// 名称标签的父物体
	/// </summary>
	private Transform m_nameRoot;
	
	/// <summary>
	/// 聊天气泡表情Id列表
	/// </summary>
	private List<string> m_emotionIdList = new List<string>();
	/// <summary>
	/// 角色ID与聊天气泡（玩家标签+气泡）映射集合
	/// </summary>
	private Dictionary<SceneObjectID, SceneObjectLabel> m_playerChatDic = new Dictionary<SceneObjectID, SceneObjectLabel>();
	/// <summary>
	/// 表情ID与表情的Y坐标数据（内含角色ID,只有玩家可使用）
	/// </summary>
	private Dictionary<string, CChatSys.CEmotionItemPosInfo> m_EmotionPosDic= new Dictionary<string, CChatSys.CEmotionItemPosInfo>();

	private int m_selfLabelUpdateTimes;


	/// <summary>
	/// Guild name of the local account, read when the window opens. SetNameLabelText compares other
	/// players' guild names with it to choose their tag prefix.
	/// </summary>
	private string m_guildName = "";

	/// <summary>
	/// Set only by PlayerInArea and reset to 0 on leaving. When it matches the requested target,
	/// ToFishPlace and ToTeamFubenPosition open the matching UI at once instead of starting a trip.
	/// </summary>
	private int isInArea = 0; //1-可钓鱼 2-可组队副本

	/// <summary>
	/// Set to 1 or 2 when a trip toward fishing or the team dungeon starts. StopSearchPath,
	/// InitWindowDetail and the mount-continue handler reset it to 0. While it holds a target, a
	/// repeated request for that same target is ignored.
	/// </summary>
	public static int m_fishlook = 0; //0-正常 1-钓鱼区域 2-组队副本区域

	/// <summary>
	/// Reset to true when a fishing trip starts. The window-state listener installed by ToFishPlace
	/// sets it to false when any window opens, and ShowOrHidenFishWindow reads it.
	/// </summary>
	private bool m_isNothingOpen = true;

	/// <summary>
	/// Base local position of the name text. When a VIP badge is shown, the name is moved right of
	/// it by half the badge width.
	/// </summary>
	private Vector3 local = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// 是不是在抢春节红包
	/// </summary>
	private bool m_isChunjieQianghongbao = false;
	/// <summary>
	/// 聚仙庄内，开始抢红包的时间（红包进度倒计时）
	/// </summary>
	private float m_startQiangHongbaoTime = 0f;
	/// <summary>
	/// 聚仙庄内，抢红包进度条的进度
	/// </summary>
	private float m_qiangHongbaoProgress = 0f;
	/// <summary>
	/// 上一次刷新倒计时的时间
	/// </summary>
	private float m_lastRefreshCDTime = 0f;

	/// <summary>
	/// Camera setup runs before the base call. On open, the UI is built first and m_nameLabels is
	/// cleared afterwards, so only labels added by later enter events are tracked. On close, the
	/// grab and per-second state is reset.
	/// </summary>
	public override void InitWindow( bool open = true, int state = 0 )
	{
		InitCamera(open, false, 2, false);

		base.InitWindow( open, state );

		if (open) 
		{
            this.InitWindowDetail();
            this.m_nameLabels.Clear();
		}
		else
		{
            this.CleanWindowDetial();
		}
	}

	/*
	 * @brief 设置摄像机深度，比主界面UI低一级
	 */
	void SetCameraDepth()
	{
		// Puts this window's camera one depth below the main menu camera; for example, a main menu
		// depth of 5 gives depth 4. If no mainMenu_ui_window object exists, it only logs a warning
		// and keeps the current depth.
		GameObject go = GameObject.Find("mainMenu_ui_window");
		if ( NullUtil.IsNull(go) )
		{
			CDebug.LogWarning("no mainmenu ui window");
			return;
		}
		
		WindowRoot root = go.GetComponent<WindowRoot>();
		GetCameraStruct().m_depth = root.GetCameraStruct().m_depth -1;	
		TortaDorTools.SetCameraDepth(GetCameraStruct().m_camera, root.GetCameraStruct().m_depth -1);
	}

	// 初始化
	void InitWindowDetail()
	{
		// Prepares the controls on open. Without guild info, the stored guild name is empty. The
		// same pass also reads the server-stored team dungeon setting:
		// TeamFubenMainWindow.m_bShowSameServer becomes true only when that value equals the
		// exact, case-sensitive string "true".
		if ( GuildSys.Instance.getGuildInfo() == null )
		{
			m_guildName = "";

		}else
		{
			m_guildName = GuildSys.Instance.getGuildInfo().name;
		}
		//摇杆
		SetActive( GetTrans("Move Joystick"), true);
		// The joystick object is shown but its input is left disabled. JoystickEnableOrNot and the
		// hide branch of ShowOrHidenFishWindow turn it on later.
		GetTrans( "Move Joystick").GetComponent<EasyJoystick>().enabled = false;
		SetActive( GetTrans( "fish_btn"), false );

		m_nameRoot = GetTrans( "nameroot");

		SetActive(GetTrans("back_btn"), true);

		//初始化聊天气泡
		InitChatBubble();

		// Clearing the trip state on each open stops a trip left over from the last visit from
		// blocking ToFishPlace or ToTeamFubenPosition.
		m_fishlook = 0;

		Transform fishBtn = GetTrans("fish_btn");
		SetActive(fishBtn, true);
		SetLabel(GetTrans(GetTrans("fish_btn"), "label"), TextData.GetText(69043));

			//组队副本
			if(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.TeamFuben))
			{
				// The team dungeon button and its title appear only when the account level reaches
				// the level required for EnumFunctionID.TeamFuben.
				SetActive(GetTrans("teamfuben_btn"),true);
				SetLabel(GetTrans(GetTrans("teamfuben_btn"),"label"), TextData.GetText(400199));
				SetActive(GetTrans("teamfuben_title"), true);
			}else
			{
				SetActive(GetTrans("teamfuben_btn"),false);
				SetActive(GetTrans("teamfuben_title"), false);
			}

		ShowOrHideRedPoint();

        //在查询到自身client是否在钓鱼区域之后（SCFishDataRsp），再进行判断
		TimerSys.Instance.AddFrameEvtByLeftFrame( delegate() 
        { 
			// Runs inside a TimerSys frame event scheduled with a count of 10. The type is reset
			// to None afterwards, so a request set before opening acts only once.
			if( m_autoType == JuXianAutoType.ToFish )
			{
				//去钓鱼区域
				ToFishPlace();
			}
			else if( m_autoType == JuXianAutoType.ToTeamFuben )
			{
				CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Equip);
				ToTeamFubenPosition();
			}
			else if( m_autoType == JuXianAutoType.ToTeamFubenOfPet )
			{
				CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Pet);
				ToTeamFubenPosition();
			}
			m_autoType = JuXianAutoType.None;
		}, 10);

		//设置隐身按钮状态
		InitInvisibleBtn( GetTrans( "invisible_btn"), SceneManager.Instance.m_showOtherPeople);
		//set both side faction
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowBothSideGuild, false, false);

		//设置组队副本非同服可组队
		CSvrConfigSys.Instance.GetSvrData(CSvrConfigSys.EnumClientStoreType.eCST_TeamFuben, (pkg) => { TeamFubenMainWindow.m_bShowSameServer = pkg.body.clientstoreGetRsp.value.Equals("true"); }, false, null);

		SetMountBtn();
	}

	/// <summary>
	/// 销户时清除数据
	/// </summary>
	void CleanWindowDetial()
	{
        // A start time of 0 stops UpdateHongbaoProgress from advancing the bar, and lets a new
        // grab begin on the next visit.
        this.m_startQiangHongbaoTime = 0f;

        //红包进度条
        SetActive(GetTrans("bg_bar"), false);

        this.m_updatePerSecondDic.Clear();

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ForbidClickObject, false, null);
	}
	
	/// <summary>
	/// 添加事件监听
	/// </summary>
	void AddEventHandlers ()
	{
		// Called from CreateWindow. The handlers unbox their parameters directly, so each event
		// must carry the expected types, for example a long role id and string text for chat
		// bubbles. Any other type throws InvalidCastException.
		EventSys evtSys = GameRoot.GetGameSystem<EventSys>();
		evtSys.AddHander( EEventType.UI_Msg_HideEasyTouch, delegate(EEventType eventId, object p1, object p2) 
		{
			TortaDorUITools.HandleJoyStickDir(m_currentTrans, (float)p1, (float)p2);
		});

		evtSys.AddHander(EEventType.EndCreateScene, OnEndCreateScene);
		evtSys.AddHander(EEventType.SelfEnterScene, OnSelfEnterScene );
		evtSys.AddHander(EEventType.PlayerEnterScene, OnPlayerEnterScene );
		evtSys.AddHander(EEventType.PlayerLeaveScene, OnPlayerLeaveScene );
		evtSys.AddHander(EEventType.Juxian_Msg_ShowOrHidenLabel, ShowOrHidenLabel);
		evtSys.AddHander(EEventType.NPCEnterScene, OnNPCEnterScene );
		evtSys.AddHander(EEventType.NPCLeaveScene, OnNPCLeaveScene );
		evtSys.AddHander(EEventType.PetEnterScene, OnPetEnterScene );
		evtSys.AddHander(EEventType.PetLeaveScene, OnPetLeaveScene );

        // Only NPC clicks do anything; HandleNpcClick ignores every other object type.
        evtSys.AddHander(EEventType.SceneObjectClicked, delegate(EEventType eventId, object p1, object p2) 
        { 
            this.HandleNpcClick((SceneObjectType)p1, (long)p2); 
        });
		// 显示主界面
		evtSys.AddHander(EEventType.UI_Msg_ShowMainMenu, OnShowMainMenu);
		// 聊天气泡
        evtSys.AddHander(EEventType.UI_Msg_ChatBubbleMsg, delegate(EEventType eventId, object p1, object p2) 
        { 
            this.HandleChatBubbleMsg((long)p1, (string)p2); 
        });
		evtSys.AddHander(EEventType.JUXIAN_Msg_PlayerFishArea, PlayerInArea);
		evtSys.AddHander(EEventType.Juxian_Msg_StopSearchPath, StopSearchPath);

		evtSys.AddHander(EEventType.Juxian_Msg_ShowFishHidenJuxian, ShowOrHidenFishWindow);

		evtSys.AddHander(EEventType.Juxian_Msg_JoystickEnable, JoystickEnableOrNot);

		evtSys.AddHander(EEventType.Juxian_Msg_RefreshRedPoint, delegate(EEventType eventID, object p1, object p2) 
		{
			ShowOrHideRedPoint();
		});

		evtSys.AddHander(EEventType.OpenNewWin, delegate(EEventType eventid, object p1, object p2) 
        {
			HandleWindowOpen(true, (TortaDorWindowEnum)p1, (string)p2);
		});

		evtSys.AddHander(EEventType.CloseWin, delegate(EEventType eventid, object p1, object p2) 
        {
			HandleWindowOpen(false, (TortaDorWindowEnum)p1, (string)p2);
		});
		
		// 更新VIP等级
		evtSys.AddHander(EEventType.UI_Msg_VipLvUp, delegate(EEventType eventid, object p1, object p2) 
        { 
            this.UpdateVipLevel(); 
        });
        evtSys.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, delegate(EEventType eventid, object p1, object p2) 
        { 
            this.HideOrShowName((bool)p1); 
        });

        evtSys.AddHander(EEventType.Juxian_Msg_ToPlace, delegate(EEventType evnetId, object p1, object p2) 
        {
			// Requests are acted on only while the window is open and are dropped otherwise,
			// whereas the static m_autoType is held until the next open.
			if( m_open )
			{
				JuXianAutoType type = (JuXianAutoType)p1;
				if( type == JuXianAutoType.ToFish )
				{
					//去钓鱼区域
					ToFishPlace();
				}else if(type == JuXianAutoType.ToTeamFuben)
				{
					CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Equip);
					ToTeamFubenPosition();
				}else if(type == JuXianAutoType.ToTeamFubenOfPet)
				{
					CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Pet);
					ToTeamFubenPosition();
				}
				type = JuXianAutoType.None;
			}
        });

		// 称号设置成功
		evtSys.AddHander(EEventType.UI_Msg_TitleSet, delegate(EEventType eventId, object p1, object p2) 
        { 
            this.ModifySelfNameUI(); 
        });

		evtSys.AddHander(EEventType.MountStatusWindowRefresh, delegate(EEventType eventId, object p1, object p2) 
        { 
            this.SetMountBtn(); 
        });

        evtSys.AddHander(EEventType.MountOnOrOffContiueAction, delegate(EEventType eventId, object p1, object p2) 
        {
            // After a mount or dismount completes, the interrupted trip is started again.
            // m_fishlook is cleared first so that the repeat guard in ToFishPlace or
            // ToTeamFubenPosition does not ignore it.
            MountContiueType contiueType = (MountContiueType)p1;
            switch (contiueType)
            {
                //钓鱼
                case MountContiueType.OpenBegin:
                    m_fishlook = 0;
                    this.ToFishPlace();
                    break;
                    //组队
                case MountContiueType.OpenTeamFuben:
                    m_fishlook = 0;
                    this.ToTeamFubenPosition();
                    break;
            }
        });
	}

	/// <summary>
	/// Refreshes the three red markers. If the fish data is missing, it logs an error and returns
	/// before any marker changes.
	/// </summary>
	void ShowOrHideRedPoint()
	{

		tortador.SCFishDataRsp rsp = SceneManager.Instance.GetFishData();

		if( NullUtil.IsNull( rsp ) )
		{
			CDebug.LogError("Can not get fish data!");
			return;
		}
		// The fishing marker shows while at least one fishing attempt remains (surplus_times >=
		// 1).
		SetActive( GetTrans(GetTrans( "fish_btn") , "fishQuest") , rsp.surplus_times >= 1);


		//组队副本红点
		SetActive( GetTrans( "icon_teamfuben"), CTeamFuBenSys.Instance.NeedPoint);
		// Both team dungeon markers follow CTeamFuBenSys.NeedPoint.
		SetActive( GetTrans (GetTrans("teamfuben_btn"), "fishQuest" ), CTeamFuBenSys.Instance.NeedPoint);
	}

	/// <summary>
	/// 关闭寻路
	/// </summary>
	/// <param name="eventId">Event identifier.</param>
	/// <param name="param1">Param1.</param>
	/// <param name="param2">Param2.</param>
	void StopSearchPath( EEventType eventId, object param1, object param2)
	{
		// Any bool in param1, true or false, ends the trip state; a parameter of any other type
		// leaves m_fishlook unchanged.
		if( param1 is bool )
		{
			m_fishlook = 0;
		}

	}

	/// <summary>
	/// An int in param2 selects the team dungeon window. Any other param2, including null, selects
	/// fishing. param1 must be a boxed bool.
	/// </summary>
	void ShowOrHidenFishWindow(EEventType eventId, object param1, object param2)
	{
		bool bShow = (bool)param1;
		if( param2 is int )//组队副本
		{
			if( bShow )
			{
				CTeamFuBenSys.Instance.SetBestActivityID();
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true, 0, "");
			}
			else
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, false, 0, "");
			}

		}
		else
		{
			if(bShow )
			{
				// Uses the flag set by the ToFishPlace listener. If another window opened during
				// the fishing trip, this one show request is skipped and the flag is set back to
				// true.
				if(!m_isNothingOpen && m_fishlook == 1)
				{
					m_isNothingOpen = true;
					return;
				}

				tortador.CSPackageBody body = new tortador.CSPackageBody();
				int eventID = (int)tortador.CS_CMD.CS_CMD_FISH_GET; //钓鱼操作
				tortador.CSPackageBody tempBody = body;
				// These controls change only after the server answers CS_CMD_FISH_GET
				// successfully: the fishing window opens, and movement and the back button are
				// disabled.
				NetMsgCallBack callback = (tortador.SCPackage msg) =>
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, true, 0, "");
					GetTrans("bt_left").gameObject.SetActive(false);
					GetTrans("back_btn").gameObject.SetActive(false);
					GetTrans("Move Joystick").GetComponent<EasyJoystick>().enabled = false;
					GetTrans("virtualScreen").GetComponent<VirtualScreen>().enabled = false;
					SetActive( GetTrans( "fish_btn"), false );
				};
				NetMsgFailCallBack failcallback =() =>
				{
					// A failed request goes to CCardSys's shared network error handling, and the
					// scene controls stay as they were.
					CCardSys.Instance.HandleNetErr();
				};

				WindowRoot.SendNetRequest((tortador.CS_CMD)eventID, tempBody, callback, failcallback, true, false, true);
			}else
			{
				// Hiding fishing restores the left panel, joystick, virtual screen, back button
				// and fish button, and rebuilds the joystick through InitJoyStick.
				SetActive(GetTrans("bt_left"), true);
				SetActive( GetTrans( "Move Joystick"), true);
				GetTrans("Move Joystick").GetComponent<EasyJoystick>().enabled = true;
				GetTrans("virtualScreen").GetComponent<VirtualScreen>().enabled = true;
				InitJoyStick();
				GetTrans("back_btn").gameObject.SetActive(true);
				SetActive( GetTrans( "fish_btn"), true );
			}
		}
	}

	/// <summary>
	/// Enabling also calls InitJoyStick to rebuild the joystick; disabling only turns both input
	/// components off.
	/// </summary>
	void JoystickEnableOrNot( EEventType eventId, object param1, object param2)
	{
		bool Enabled = (bool)param1;
		GetTrans("Move Joystick").GetComponent<EasyJoystick>().enabled = Enabled;
		GetTrans("virtualScreen").GetComponent<VirtualScreen>().enabled = Enabled;

		if(Enabled)
		{
			InitJoyStick();
		}

	}


	/// <summary>
    /// 玩家进入或离开钓鱼/组队副本区域
	/// </summary>
	/// <param name="eventId">Event identifier.</param>
	/// <param name="param1">Param1.</param>
	/// <param name="param2">Param2.</param>
	void PlayerInArea(EEventType eventId, object param1, object param2)
	{
		// param2 equal to EnumFishRequest.EFQ_GetFish means the fishing area; any other value
		// means the team dungeon area. param1 tells entry (true) from exit (false), and both
		// parameters must be boxed values of those types.
		bool bEnterArea = (bool)param1;
		int type = (int)param2; //区域类型
	
		//钓鱼相关
		if ( type == (int)EnumFishRequest.EFQ_GetFish){
			if( !(bool)param1 )
			{
				SceneManager.Instance.IsFish = false;
				isInArea = 0;
				Transform trans = GetTrans("fish_btn");
                // The button's active state is saved and then restored around the label change, so
                // entering or leaving the area never shows or hides the button itself.
                bool isActive = NGUITools.GetActive(trans.gameObject);
				SetActive(trans, true);
				SetLabel(GetTrans( GetTrans("fish_btn"), "label"), TextData.GetText(69043));
				SetActive(trans, isActive);
			}else
			{
				//如果是在钓鱼等待界面，要关掉等待窗口
				if( m_fishlook == 1 )
				{
					// If a fishing trip was still running (m_fishlook 1), reaching the area
					// requests the fishing UI at once.
					EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_ShowFishHidenJuxian, true, null);
				}
				Transform trans = GetTrans("fish_btn");
                bool isActive = NGUITools.GetActive(trans.gameObject);
				SetActive(trans, true);
				SetLabel(GetTrans( GetTrans("fish_btn"), "label"), TextData.GetText(69042));
				isInArea = 1;
				SceneManager.Instance.IsFish = true;

				SetActive(trans, isActive);
			}
		}else
		{
			if( !bEnterArea )
			{
				isInArea = 0;
				SceneManager.Instance.IsFish = false;
				SetLabel(GetTrans(GetTrans("teamfuben_btn"), "label"), TextData.GetText(400199));
			}else
			{
				SceneManager.Instance.IsFish = false;
				// On entering the dungeon area, the best activity is chosen before the team window
				// opens, and SceneManager.IsFish is set to false on both paths.
				isInArea = 2;
				SetLabel(GetTrans(GetTrans("teamfuben_btn"), "label"), TextData.GetText(400200));
				//取出最好的组队副本
				CTeamFuBenSys.Instance.SetBestActivityID();
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true, 0, "");
			}
		}
	}

    /// <summary>
    /// 点击Npc时的处理
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    void HandleNpcClick(SceneObjectType type, long id)
    {
        // The clicked id is looked up as an OtherNPC. While a grab bar is running, every NPC click
        // is ignored. A HongBao NPC starts a grab, a ChunJieHongBao NPC opens the lua window
        // act_20017_ui_window, and other NPC kinds do nothing.
        switch (type)
        {
            case SceneObjectType.NPC:
                // 区分Npc种类
                SceneObjectID sceneObjectId = new SceneObjectID();
                sceneObjectId.rid = id;
                sceneObjectId.type = SceneObjectIDType.OtherNPC;

                if (this.m_startQiangHongbaoTime > 0)
                {
                    return;
                }
                if (SceneManager.Instance.GetNPCSysType(sceneObjectId) == SceneNPCSysType.HongBao)
                {// 红包
                    this.QiangHongbao();
                }
                else if (SceneManager.Instance.GetNPCSysType(sceneObjectId) == SceneNPCSysType.ChunJieHongBao)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_ActivityWindow, true, 0, "act_20017_ui_window", null);
                }
                break;
            default:
                break;
        }
    }


	void OnEndCreateScene ( EEventType eventId, object param1, object param2 )
	{
	}
	
	/// <summary>
	/// The self, player, NPC and pet enter events all go through AddNameLabel, which picks the
	/// prefab from the object's type.
	/// </summary>
	void OnSelfEnterScene ( EEventType eventId, object param1, object param2 )
	{
		SceneObject so = param1 as SceneObject;
		AddNameLabel(so);
	}
	
	void OnSelfLeaveScene ( EEventType eventId, object param1, object param2 )
	{
		SceneObjectID sceneObjectId = (SceneObjectID)param1;
		DelNameUI(sceneObjectId);
	}

    void OnPetEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        AddNameLabel(so);
    }

    void OnPetLeaveScene(EEventType eventId, object param1, object param2)
    {
        SceneObjectID sceneObjectId = (SceneObjectID)param1;
        DelNameUI(sceneObjectId);
    }
	
	void OnPlayerEnterScene ( EEventType eventId, object param1, object param2 )
	{
		SceneObject so = param1 as SceneObject;
		AddNameLabel(so);
	}

	/// <summary>
	/// 显示或隐藏头顶标签
	/// </summary>
	/// <param name="eventId">Event identifier.</param>
	/// <param name="param1">Param1.</param>
	/// <param name="param2">Param2.</param>
	void ShowOrHidenLabel(EEventType eventId, object param1, object param2)
	{
		// Only objects that already have a tracked label are shown or hidden; param2 must be a
		// boxed bool.
		SceneObject so = param1 as SceneObject;
		bool bIsShow = (bool)param2;

		if(m_nameLabels.ContainsKey(so.GetID()))
		{
			HideOrShowNameBase(bIsShow, so, ((Transform)m_nameLabels[so.GetID()].m_nameTrans));

		}
	}
	
	void OnPlayerLeaveScene ( EEventType eventId, object param1, object param2 )
	{
		// Leave events carry a SceneObjectID, not a SceneObject; DelNameUI hides the label and
		// forgets it.
		SceneObjectID sceneObjectId = (SceneObjectID)param1;
        DelNameUI(sceneObjectId);
	}
	
	void OnNPCEnterScene ( EEventType eventId, object param1, object param2 )
	{
		SceneObject so = param1 as SceneObject;
		AddNameLabel(so);
	}
	
	void OnNPCLeaveScene ( EEventType eventId, object param1, object param2 )
	{
		SceneObjectID sceneObjectId = (SceneObjectID)param1;
        DelNameUI(sceneObjectId);
	}
	
	/// <summary>
	/// 显示或隐藏主界面时，切换返回按钮
	/// </summary>
	/// <param name="eventId"></param>
	/// <param name="param1"></param>
	/// <param name="param2"></param >
	void OnShowMainMenu(EEventType eventId, object param1, object param2)
	{
		// The back button is hidden while the main menu is shown, and shown again when the main
		// menu hides.
		bool isShow = (bool)param1;		
		if ( isShow )
		{
			SetActive(GetTrans("back_btn"), false);
		}
		else
		{
			SetActive(GetTrans("back_btn"), true);
		}
	}

	
	protected override void HandleWidgetClick ( GameObject gb )
	{
        // Clicks must pass CheckBtnCanClick before the base handler runs; the dispatch then goes
        // by the clicked GameObject's name.
        if (!this.CheckBtnCanClick(gb)) return;

		base.HandleWidgetClick(gb);

		switch ( gb.name )
		{
		case "back_btn":
			{//关闭主界面
                // Leaving the scene cancels any running grab bar and closes the fishing window.
                // SelfLeaveScene is sent with AddEvent, not AddEventNow like the other events
                // here.
                this.m_startQiangHongbaoTime = 0f;

                //红包进度条
                SetActive(GetTrans("bg_bar"), false);

				TortaDorWindowMgr.Instance.SetWindowStatus( TortaDorWindowEnum.fishing_ui_window , false, 0, "");
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene, null);
			}
			break;

		case "testbtn":
			SceneManager.Instance.CreateNPC(SceneNPCSysType.HongBao);
			break;

		case "fish_btn":
			ToFishPlace();
			break;
		case "teamfuben_btn":
			ToTeamFubenPosition();
			DataEyeSys.Instance.onEventClick (DataEyeEvent_click.DataEye_zhuduifuben);
			break;
		case "invisible_btn":
			// The event carries the opposite of the current visibility; the button is then redrawn
			// from SceneManager.m_showOtherPeople just after the event is sent.
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_HideOrShowOtherPeople, !SceneManager.Instance.m_showOtherPeople);
			InitInvisibleBtn( gb.transform, SceneManager.Instance.m_showOtherPeople);
			break;

        case "mount_btn":
            {
	                // Asks the mount system for the opposite of the current mount state.
	                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.MountStatusSelfChange, !MountSys.Instance.m_selfOnMount);
            }
            break;
			
		default:
			break;

		}
		
	}

	/// <summary>
	/// 去钓鱼区域
	/// </summary>
	void ToFishPlace()
	{
        // There are three outcomes. Inside the fishing area, the fishing UI is requested at once.
        // With a fishing trip already running, nothing happens. Otherwise
        // JUXian_Msg_FishSceneEnable is raised with 0 to start the trip. A team dungeon trip
        // (m_fishlook 2) does not block a fishing trip.
        if (isInArea == 1)
        {
            //发界面消息
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.Juxian_Msg_ShowFishHidenJuxian, true);
            return;
		}
		if(m_fishlook == 1)
		{
			return;
		}

		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.JUXian_Msg_FishSceneEnable, 0, 0);
		m_isNothingOpen = true;
		m_fishlook = 1;
		// Assigning with = replaces any listener already set on TortaDorWindowMgr. Any window
		// opening after this point marks m_isNothingOpen false.
		TortaDorWindowMgr.Instance.WindowStateListener =  (TortaDorWindowEnum windowEnum, bool open, int state) => {
			if(open)
			{
				m_isNothingOpen = false;
			}
		};
	}

	/// <summary>
	/// 去组队副本
	/// </summary>
	void ToTeamFubenPosition()
	{
		// Follows the same pattern as ToFishPlace for area code 2. Inside the area, it raises the
		// show event with param2 1, which ShowOrHidenFishWindow reads as the team dungeon.
		// Otherwise it starts the trip with FishSceneEnable -1, unless a team trip is already
		// running.
		if(isInArea == 2)
		{
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.Juxian_Msg_ShowFishHidenJuxian, true, 1);
			return;
		}
		if( m_fishlook == 2 )
		{
			return;
		}

		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.JUXian_Msg_FishSceneEnable, -1, 0);
		m_fishlook = 2;
	}

	/// <summary>
	/// 聚仙庄内抢春节红包
	/// </summary>
	public void ChunjieQianghongbao() 
    {
        // Starts only the progress bar, with no network request. Because m_isChunjieQianghongbao
        // is set, the finished bar raises UI_Msg_ProgressbarRunsOver instead of showing rewards.
        if (this.m_startQiangHongbaoTime > 0)
        {
            return;
        }
        this.m_isChunjieQianghongbao = true;
        this.m_startQiangHongbaoTime = GameRoot.m_gameTime;

        //红包进度条
        SetActive(GetTrans("bg_bar"), true);
        this.m_qiangHongbaoProgress = 0;
        SetSlider(GetTrans("progressBar"), this.m_qiangHongbaoProgress);
	}

	/// <summary>
	/// 聚仙庄内抢红包
	/// </summary>
	void QiangHongbao()
	{
        // An error window opens with content id 130000 while the red-envelope cooldown is above 0,
        // or with content id 62301 when the grab count has reached ConstantsData value 110001.
        // With a limit of 3, for example, a count of 3 is refused because 3 >= 3. Otherwise the
        // grab request is sent and the bar starts.
        if (this.m_startQiangHongbaoTime > 0)
        {
            return;
        }

        if (HongbaoSys.instance.GetCDTime() > 0)
        {
            // 红包时间未到
            HandleErrorWindow.m_contentID = 130000;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, "");
            return;
        }
        else if (HongbaoSys.instance.GetGrabTimes() >= ConstantsData.GetValue(110001))
        {
            // 超出次数
            HandleErrorWindow.m_contentID = 62301;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, "");
            return;
        }

        HongbaoSys.instance.SendQiangHongbao();
		
		//抢红包需要时间
        this.m_startQiangHongbaoTime = GameRoot.m_gameTime;

        //红包进度条
        SetActive(GetTrans("bg_bar"), true);
        this.m_qiangHongbaoProgress = 0;
        SetSlider(GetTrans("progressBar"), this.m_qiangHongbaoProgress);
	}

	/// <summary>
	/// 设置红包信息
	/// </summary>
	/// <param name="sl">Sl.</param>
    void SetHongbaoInfo(SceneObjectLabel sl)
	{
		// Does nothing while a grab bar is running.
		if(m_startQiangHongbaoTime > 0)
		{
			return;
		}

        UnityEngine.Vector2 showStatus = HongbaoSys.instance.GetShowStatus();
        // Visibility changes only when showStatus.y is 1. In that case, x 2 hides the name and the
        // HongBao NPC, x 1 shows the countdown label, and any other x shows the name with the
        // countdown hidden.
        if ((int)showStatus.y == 1)
        {
            SetActive(sl.m_nameTrans, ((int)showStatus.x == 2) ? false : true);
            SetActive(sl.m_moreLabelTrans, ((int)showStatus.x == 1) ? true : false);
            SceneManager.Instance.ShowNPC(SceneNPCSysType.HongBao, ((int)showStatus.x == 2) ? false : true);
        }
        if ((int)showStatus.x == 1)
        {
            // The countdown is shown as minutes and seconds with two digits each; an integer
            // cooldown of 125 gives 02:05.
            SetLabel(sl.m_moreLabelTrans, string.Format("{0:D2}:{1:D2}", HongbaoSys.instance.GetCDTime() / 60, HongbaoSys.instance.GetCDTime() % 60));
        }
	}

    /// <summary>
    /// Per-second callback for HongBao NPC labels. It reapplies SetHongbaoInfo so the visibility
    /// and countdown follow HongbaoSys.
    /// </summary>
    void UpdateHongbaoCD(SceneObjectLabel sl)
    {
        SetHongbaoInfo(sl);
    }

	void UpdateHongbaoProgress()
	{
        if(this.m_startQiangHongbaoTime > 0)
        {
            // The bar fills over 5 units of GameRoot.m_gameTime; for example, 2.5 units after the
            // start gives a progress of 0.5.
            this.m_qiangHongbaoProgress = (GameRoot.m_gameTime - this.m_startQiangHongbaoTime) / 5;
            SetSlider(GetTrans("progressBar"), this.m_qiangHongbaoProgress);
            // When the bar completes, the grab state is cleared and the bar hidden before any
            // result is shown, so a new grab can start from the result window.
            if (this.m_qiangHongbaoProgress >= 1)
            {
                this.m_qiangHongbaoProgress = 1;
                this.m_startQiangHongbaoTime = 0;
                //红包进度条
                SetActive(GetTrans("bg_bar"), false);
                if (this.m_isChunjieQianghongbao)
                {
                    this.m_isChunjieQianghongbao = false;
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ProgressbarRunsOver);
                }
                else
                {
                    // With a null or empty item list, the error id from HongbaoSys is shown.
                    // Otherwise the items are wrapped in a RewardData, stored in UITempDataPool,
                    // and the completion window opens to read them.
                    if (HongbaoSys.instance.m_hongbaoItems == null || HongbaoSys.instance.m_hongbaoItems.Count <= 0)
                    {
                        //请求获取奖励
                        HandleErrorWindow.m_contentID = HongbaoSys.instance.GetErrorID();
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, "");
                    }
                    else
                    {
                        //当进度条跑完。给CS发消耗，请求获取奖励（发消耗时，滚入请求界面）
                        List<RewardItem> tempList = new List<RewardItem>();
                        string Huode = TextData.GetText(EnumText.ET_HONGBAO);
                        foreach (tortador.CSItem q in HongbaoSys.instance.m_hongbaoItems)
                        {
                            tempList.Add(new RewardItem(q.id, q.num));
                        }
                        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(Huode, tempList));
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0, "");
                    }
                }
            }
        }
    }

    protected override void UpdatePerSecond()
    {
        // Calls each callback with its own key. A callback must not add to or remove from
        // m_updatePerSecondDic during this loop, or the foreach throws InvalidOperationException.
        foreach (SceneObjectLabel key in this.m_updatePerSecondDic.Keys)
        {
            this.m_updatePerSecondDic[key](key);
        }
    }

	/// <summary>
	/// 主界面更新事件
	/// </summary>
	void Update ()
	{	
		// Each call first advances the grab bar, then repositions the labels and bubbles, then
		// places the team dungeon title.
		base.Update();

		UpdateHongbaoProgress();
	
		// 更新角色名称标签
		UpdateNameLabel();
		//添加组队副本3D文字
		UpdateTeamFubenTitle();
	}

	void UpdateTeamFubenTitle()
	{
		if( GameObject.Find("fx_jxz_csm") == null )
			return;

		// The fx_jxz_csm position, offset by (-2.5, 3, 0), is projected to the screen through
		// Camera.main. z is then zeroed and the point unprojected through this window's UI camera,
		// so the title sits over that effect. Nothing happens when the effect is absent; if the UI
		// camera is null, the title is not moved.
		Vector3 pos = Camera.main.WorldToScreenPoint(GameObject.Find("fx_jxz_csm").transform.position + new Vector3(-2.5f,3,0));
		pos.z = 0;
		if( !NullUtil.IsNull(m_cameraStruct.m_camera) )
		{
			Vector3 worldpos = m_cameraStruct.m_camera.ScreenToWorldPoint(pos);

			GetTrans("teamfuben_title").position = worldpos;
			GetTrans("teamfuben_title").localScale = Vector3.one;
		}

	}
	
	/// <summary>
	/// Instance is set before base.CreateWindow. The event handlers, the joystick and the label
	/// prefabs follow it, in that order.
	/// </summary>
	protected override void CreateWindow()
	{
		Instance = this;

		base.CreateWindow();

		AddEventHandlers();

		InitJoyStick();

		SetNameGO();
	}

	/// <summary>
	/// 设置名称标签的标签（just for create）
	/// </summary>
	void SetNameGO()
	{
		// Loads the three label prefabs with RST_Never storage; AddMoreLabel clones m_NpcNameGO
		// for the red-envelope countdown.
		m_selfNameGO = (ResourceMgr.InitAsset(RessType.RT_UIItem, "label_selfname",RessStorgeType.RST_Never)) as GameObject;
		m_PlayerNameGO = (ResourceMgr.InitAsset(RessType.RT_UIItem, "label_playername", RessStorgeType.RST_Never)) as GameObject;
		m_NpcNameGO = (ResourceMgr.InitAsset(RessType.RT_UIItem, "label_npcname", RessStorgeType.RST_Never)) as GameObject;
	}

	/// <summary>
	/// 根据角色初始化头顶标签,用于进入聚仙庄时第一次显示头顶标签
	/// </summary>
	void InitNameLabel()
	{
		// Adds a label for each object that SceneManager iterates, through the same path the enter
		// events use.
		SceneManager.Instance.ForeachSceneObjectByValue(new System.Action<SceneObject>(AddNameLabel));
	}

	/// <summary>
	/// 添加角色名称标签
	/// </summary>
	/// <param name="so">场景角色</param>
	public void AddNameLabel(SceneObject so)
	{
        // A null object is ignored. An object whose id is already tracked keeps its label
        // transform and only gets a new SceneObjectLabel bound to the given object. Otherwise the
        // prefab is chosen by type (self, player, NPC or pet), and any other type gets no label.
        GameObject tempGo = null;

		if (so == null)
		{
			return;
		}

		if(m_nameLabels.ContainsKey(so.GetID()))
		{
			//如果存在说明是 给so赋值
			m_nameLabels[so.GetID()] = new SceneObjectLabel(so, ((SceneObjectLabel)m_nameLabels[so.GetID()]).m_nameTrans);
			return;
		}
		
		switch ( so.SceneObjectType )
		{
		case SceneObjectType.Self:
			tempGo = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_selfname", RessStorgeType.RST_Never, false, false) as GameObject;
			tempGo.name = "label_selfname";
			break;
		case SceneObjectType.Player:
			tempGo = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_playername", RessStorgeType.RST_Never, false, false) as GameObject;
			break;
		case SceneObjectType.NPC:
			tempGo = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_npcname", RessStorgeType.RST_Never, false, false) as GameObject;
			break;
        case SceneObjectType.Pet:
            tempGo = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_petname", RessStorgeType.RST_Never, false, false) as GameObject;
            break;
		default:
			break;
		}
		
		if (!NullUtil.IsNull(tempGo))
		{
			// The name is set to type_rid. This overrides the "label_selfname" name set above;
			// UpdateVipLevel looks the self label up by this name.
			tempGo.name = so.SceneObjectType.ToString() + "_" + so.GetID().rid;
            this.AddNameLabel(so, tempGo.transform);
        }
    }
	
	/// <summary>
	/// 初始化聊天气泡
	/// </summary>
	void InitChatBubble()
	{
		// Stores the emotion id list from CChatSys; every emotion lookup in the chat bubble code
		// iterates this list.
		m_emotionIdList = GameRoot.GetGameSystem<CChatSys>().getEmotionIdList();
	}
	
	/// <summary>
	/// 处理聊天泡泡消息
	/// </summary>
	/// <param name="roleId"></param>
	/// <param name="msg"></param>
	void HandleChatBubbleMsg(long roleId, string msg)
	{
		SceneObjectID objId = new SceneObjectID();
		objId.rid = roleId;

		// The id type is Self when the role id equals the account RID and OtherPlayer otherwise,
		// so bubbles attach only to players. A message for a role not present in the scene is
		// dropped.
		objId.type = (roleId == CAccMgr.Instance.RID ? SceneObjectIDType.Self : SceneObjectIDType.OtherPlayer);
		SceneObject so = SceneManager.Instance.GetSceneObject(objId);

		if (so != null)
		{
			AddChatLabel(so, msg);
		}
	}

	// 添加聊天气泡
	public void AddChatLabel(SceneObject so, string msg)
	{
		// Builds a bubble from PlayerChatItem, fills it, sizes its background and tracks it in
		// m_playerChatDic, so UpdateNameLabel keeps it over the speaker. A new bubble for the same
		// speaker replaces the dictionary entry, while the older bubble object stays until its own
		// tween finishes.
		GameObject playerChatGB = ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "PlayerChatItem", RessStorgeType.RST_Never, false, false) as GameObject;
		
		if (!NullUtil.IsNull(playerChatGB))
		{
            SetActive(playerChatGB.transform, true);
			SetNameLabelPos(playerChatGB.transform, so.transform);
			string showMsg = ShowChatContent(playerChatGB.transform, msg);
			if(showMsg == "")
			{
				showMsg = msg;
			}
			Vector2 bgsize = NGUIText.CalculatePrintedSize(showMsg);
			// The background is the text width plus 20 wide. Its height is 60 for one 30-unit line
			// plus 30 per extra line; a printed height of 90 gives (90/30-1)*30+60 = 120.
			ResetSpriteSize(GetTrans(playerChatGB.transform,"backBG"), new Vector2(bgsize.x + 20, (bgsize.y/30-1)*30+ 60));

			
			playerChatGB.transform.parent = m_nameRoot;
			// emotion_root is placed at y 43.5 when the text is taller than one 30-unit line, and
			// at 48.5 otherwise.
			if(bgsize.y > 30)
			{
				GetTrans(playerChatGB.transform,"emotion_root").localPosition = new Vector3(-10,43.5f,0);
			}else
			{
				GetTrans(playerChatGB.transform,"emotion_root").localPosition = new Vector3(-10, 48.5f,0);
			}

			
			
			UITweener tween = playerChatGB.GetComponent<UITweener>();
			if (tween != null)
			{
				tween.ResetToBeginning();
				tween.enabled = true;
				tween.onFinished.Clear();
				// When the tween ends, the speaker's dictionary entry is removed and this bubble
				// object is destroyed.
				tween.onFinished.Add(new EventDelegate(() =>
				                     {
					if (m_playerChatDic.ContainsKey(so.GetID()))
					{
						m_playerChatDic.Remove(so.GetID());
					}
					GameObject.Destroy(playerChatGB);
				}));
			}
			
			// 保存数据
			SceneObjectLabel chatObj = new SceneObjectLabel(so, playerChatGB.transform);
			m_playerChatDic[so.GetID()] = chatObj;
		}
	}

	/// <summary>
	/// 展示聊天气泡的具体内容
	/// </summary>
	/// <returns>The chat content.</returns>
	string ShowChatContent(Transform trans, string msg)
	{
		// Each emotion id is replaced with four spaces so the label keeps room for its icon, and
		// each id gets an empty position list. The ids in m_emotionIdList must be distinct, or
		// Dictionary.Add throws ArgumentException. Positions are then computed from the original
		// message and drawn, and the rebuilt text is returned for sizing the bubble.
		string sourceStr = msg;
		Dictionary<string, List<Vector2>> emotionIdStrPosDic = new Dictionary<string, List<Vector2>>();
		for(int i = 0; i < m_emotionIdList.Count; i++)
		{
			string emotionIdStr = m_emotionIdList[i];
			sourceStr = sourceStr.Replace(emotionIdStr, "    ");

			List<Vector2> tempPosListOfOneCurEmoteId = new List<Vector2>();
			emotionIdStrPosDic.Add(emotionIdStr, tempPosListOfOneCurEmoteId);
		}

		SetLabel(GetTrans(trans, "value"), sourceStr);
		string finalStr = computeEmotionPos_new(trans, msg, emotionIdStrPosDic, sourceStr);
		
		//显示表情
		showEmotionByPosDic(trans, emotionIdStrPosDic, msg);

		return finalStr;


	}

	/// <summary>
	/// Returns the message with each emotion id turned into four spaces, with four more in one
	/// overflow case. For each occurrence, it records an icon offset in emotionIdStrPosDic. If
	/// positions for this exact message and id are already cached, those cached icons are drawn
	/// immediately instead.
	/// </summary>
	string computeEmotionPos_new(Transform trans, string msg, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string computeStr)
	{
		string outstr;
		NGUIText.WrapText(computeStr, out outstr, true);
		Vector2 totalsize = NGUIText.CalculatePrintedSize(outstr);

		int emotionIconRoomCount = 0;
		// For multi-line text, emotionIconRoomCount becomes the shortest prefix length whose
		// wrapped height already equals the full height, which marks where the last line begins.
		// For single-line text it stays 0.
		if(totalsize.y > 30)
		{
			for(int j=0; j<computeStr.Length; j++ )
			{
				string spliceStr = computeStr.Substring(0, j);
				
				NGUIText.WrapText(spliceStr, out outstr, true);
				Vector2 tempSize = NGUIText.CalculatePrintedSize(outstr);
				if(tempSize.y == totalsize.y)
				{
					emotionIconRoomCount = j;
					break;
				}
			}
		}



		string checkStr = "";
		string dataSourceStr = msg;
		Vector2 finalXYpos = Vector2.zero;

		// Counts the single-line overflow placements. Only the first one is counted, and once it
		// is 1, later last-line offsets use -5 instead of +18.
		int localSymbolCount = 0;
		// Emotions are processed left to right. Each pass matches the id that starts earliest in
		// the text, then cuts the message after that id, so the loop ends once no id remains.
		while(msgIsContainOfEmotionId(dataSourceStr))
		{
			// When several ids start at the same smallest index, the first one in m_emotionIdList
			// wins in the loop below.
			int firstSplitSymbolIndex = -1;
			for(int k = 0; k < m_emotionIdList.Count; k++)
			{
				int idIndex = dataSourceStr.IndexOf(m_emotionIdList[k]);
				if(idIndex >= 0 && (firstSplitSymbolIndex < 0 || idIndex < firstSplitSymbolIndex))
				{
					firstSplitSymbolIndex = idIndex;
				}
			}

			for(int j = 0; j < m_emotionIdList.Count; j++)
			{
				string emotionIdStr = m_emotionIdList[j];
				int curEmoteIdIndex = dataSourceStr.IndexOf(emotionIdStr);


				// An id matches only when it starts exactly at the earliest id position found
				// above.
				if(firstSplitSymbolIndex == curEmoteIdIndex)
				{


					//**********************计算表情出现的X坐标start，如果出现的次数比原有表情多（缓存存储）则说明每进行显示计算
					int boB = ComputeEmotionAppearTime(msg, emotionIdStr); 
					
					if(boB <= 0)
					{
						break;
					}
					
					//**********************计算表情出现的X坐标end
					string[] strArray = dataSourceStr.Split(new string[]{emotionIdStr}, System.StringSplitOptions.None);

					// Only the text before this occurrence is added to checkStr; the rest is
					// handled on later passes.
					checkStr += strArray[0];

					// When this message text was laid out before, its cached icons are drawn and
					// no new position is computed for this occurrence.
					if(CurChatTypeContianKey(msg, emotionIdStr))
					{
						SetEmotionPosFromSaveDic(trans, msg, emotionIdStr);
					}
					else
					{
						string last2Str = getTwoSplitStringOfLast(dataSourceStr, emotionIdStr); //取表情id后的全部字符串

						string outputStr;
						// Wrapping the prefix together with the rest of the message shows whether
						// a line break falls inside the text before the icon.
						NGUIText.WrapText(checkStr + last2Str, out outputStr, true);
						Vector2 size = NGUIText.CalculatePrintedSize(outputStr);

						finalXYpos = Vector2.zero;
						// When the text wraps within checkStr, x is measured from the part of
						// checkStr after the first line break, and y is moved down by half the
						// printed height.
						if(outputStr.Contains("\n") && outputStr.IndexOf("\n") < checkStr.Length) //换行
						{
							finalXYpos = Vector2.zero;
							finalXYpos.y = finalXYpos.y - size.y/2;
							finalXYpos.y = finalXYpos.y + 15;

							int firstChangeIndex = outputStr.IndexOf("\n");

							string wantToSize2Str = checkStr.Substring(firstChangeIndex + 1, checkStr.Length - (firstChangeIndex + 1));

							NGUIText.WrapText(wantToSize2Str, out outputStr, true);
							size = NGUIText.CalculatePrintedSize(outputStr);
							finalXYpos.x = size.x - 34;
						}
						else
						{

							NGUIText.WrapText(checkStr, out outputStr, true);
							size = NGUIText.CalculatePrintedSize(outputStr);
							// && binds tighter than ||, so this branch runs when the prefix ends
							// before the last line of multi-line text, or when the whole text is
							// exactly one 30-unit line.
							if(size.y < totalsize.y && totalsize.y > 30 || totalsize.y == 30)  // 1行表情显示
							{
								// If the prefix leaves at least 5 units of the total width free,
								// the icon goes right after the prefix, or 5 units left of it when
								// nothing precedes it. Its y is 13 for multi-line text and 8 for a
								// single line.
								if(size.x <= totalsize.x - 5)
								{
									finalXYpos = Vector2.zero;
									if(checkStr == "")
									{
										finalXYpos.x = size.x - 5;
									}else
									{
										finalXYpos.x = size.x;
									}
									if(totalsize.y > 30)
									{
										finalXYpos.y = finalXYpos.y + 13;
									}else
									{
										finalXYpos.y = finalXYpos.y + 8;
									}
								}
								else if(localSymbolCount != 1)
								{
									// On the first overflow, the icon moves to the next line: x =
									// prefix width - total width - 13, y = -half the prefix
									// height. Four extra spaces are appended to checkStr.
									localSymbolCount++;

									finalXYpos = Vector2.zero;
									finalXYpos.x = size.x - totalsize.x - 13;
									finalXYpos.y = finalXYpos.y - size.y/2;
									finalXYpos.y = finalXYpos.y + 0;

									checkStr += "    ";
								}else
								{
									// Later overflows use x = prefix width - total width + 5 and
									// lift y by 15 from minus half the prefix height, without
									// extra spaces.
									finalXYpos = Vector2.zero;
									finalXYpos.x = size.x - totalsize.x + 5;
									finalXYpos.y = finalXYpos.y - size.y/2;
									finalXYpos.y = finalXYpos.y + 15;
								}

							}else	// 2行表情显示
							{
								// On the last line of multi-line text, x is measured on the part
								// of checkStr from emotionIconRoomCount onward, and y is -half the
								// total height + 15; a total height of 60 gives -15.
								string wantToSize2Str = checkStr.Substring(emotionIconRoomCount, checkStr.Length - emotionIconRoomCount);

								NGUIText.WrapText(wantToSize2Str, out outputStr, true);
								size = NGUIText.CalculatePrintedSize(outputStr);

								finalXYpos = Vector2.zero;
								if(localSymbolCount == 0)
								{
									finalXYpos.x = size.x + 18;
								}else
								{
									finalXYpos.x = size.x - 5;
								}
								finalXYpos.y = finalXYpos.y - totalsize.y/2;
								finalXYpos.y = finalXYpos.y + 15;
								
							}
						}

						// Positions recorded here are drawn, and cached by message text, in
						// showEmotionByPosDic.
						emotionIdStrPosDic[emotionIdStr].Add(finalXYpos);
						
					}

					// Four spaces stand in for the icon in the rebuilt text, the same width
					// ShowChatContent uses.
					checkStr += "    ";


					dataSourceStr = getTwoSplitStringOfLast(dataSourceStr, emotionIdStr); //取表情id后的全部字符串
					
					break;
				}
			}
		}


		// Text after the last id is appended unchanged.
		return checkStr + dataSourceStr;
	}

	/// <summary>
	/// 验证当前字符串是否还有表情id
	/// </summary>
	/// <returns><c>true</c>, if contain of emotion identifier was msged, <c>false</c> otherwise.</returns>
	/// <param name="msg">Message.</param>
	bool msgIsContainOfEmotionId(string msg)
	{
		// Returns true at the first id found as a substring; with an empty id list it returns
		// false, and computeEmotionPos_new places no icons.
		for(int index = 0; index < m_emotionIdList.Count; index++)
		{
			if(msg.Contains(m_emotionIdList[index]))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 取 传进来的文字  表情ID  之后的字符串
	/// </summary>
	/// <returns>The two split string of last.</returns>
	/// <param name="msg">字符串</param>
	/// <param name="emotionIdStr">表情ID</param>
	string getTwoSplitStringOfLast(string msg, string emotionIdStr)
	{
		int wantSplitIndex = msg.IndexOf(emotionIdStr);
		// Returns the text after the first occurrence of the id; "abXYcd" with "XY" gives "cd".
		string last2Str = msg.Substring(wantSplitIndex + emotionIdStr.Length, msg.Length - (wantSplitIndex + emotionIdStr.Length));

		return last2Str;
	}

	/// <summary>
	///以字典：表情ID对应显示坐标，进行显示显示
	/// </summary>
	/// <param name="emotionIdStrPosDic">Emotion identifier string position dic.</param>
	void showEmotionByPosDic(Transform trans, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string msg)
	{
		// Draws an icon for each recorded position and adds that position to m_EmotionPosDic under
		// the message text, so later bubbles with identical text reuse the layout. Ids served from
		// the cache never enter emotionIdStrPosDic, so they are not cached again.
		foreach(string curEmotionIdStr in emotionIdStrPosDic.Keys)
		{
			List<Vector2> vecList = emotionIdStrPosDic[curEmotionIdStr];
			for(int index = 0; index < vecList.Count; index++)
			{
				//显示表情
				AddEmotionIcoGB(trans, vecList[index], curEmotionIdStr);
				addEmotionPosToSaveDic(msg, curEmotionIdStr, vecList[index]);
			}
		}
	}

	/// <summary>
	/// 获取缓存中的坐标
	/// </summary>
	/// <param name="trans">Trans.</param>
	/// <param name="msg">Message.</param>
	/// <param name="emotionIdStr">Emotion identifier string.</param>
	void SetEmotionPosFromSaveDic(Transform trans, string msg, string emotionIdStr)
	{
		// Callers check CurChatTypeContianKey first; the outer Dictionary indexer throws
		// KeyNotFoundException for a message that is not cached.
		List<Vector2> posList = m_EmotionPosDic[msg].m_EmotionPosDic[emotionIdStr];

		for(int i = 0; i < posList.Count; i++)
		{
			AddEmotionIcoGB(trans, posList[i], emotionIdStr);
		}
	}

	/// <summary>
	/// 每次传过来表情id，如果之前存在id为不同的人设置的数据，均存储
	/// </summary>
	/// <param name="msg">Message.</param>
	/// <param name="emotionIdStr">Emotion identifier string.</param>
	/// <param name="pos">Position.</param>
	void addEmotionPosToSaveDic(string msg, string emotionIdStr, Vector2 pos)
	{
		if(m_EmotionPosDic.ContainsKey(msg))
		{
			// The cache is keyed by the exact message text, so identical text from different
			// speakers shares one layout; the first position for a message creates its
			// CEmotionItemPosInfo.
			m_EmotionPosDic[msg].Add(emotionIdStr, pos);
		}
		else{
			CChatSys.CEmotionItemPosInfo m_emotionItemPos = new CChatSys.CEmotionItemPosInfo(msg);
			m_emotionItemPos.Add(emotionIdStr, pos);
			m_EmotionPosDic.Add(msg, m_emotionItemPos);
		}
	}

	/// <summary>
	/// 判断当前表情类型是否在字典中
	/// </summary>
	/// <returns><c>true</c>, if chat type contian key was currented, <c>false</c> otherwise.</returns>
	/// <param name="msg">Message.</param>
	/// <param name="emotionIdStr">Emotion identifier string.</param>
	bool CurChatTypeContianKey(string msg, string emotionIdStr)
	{
		if(m_EmotionPosDic.ContainsKey(msg))
		{
			if(m_EmotionPosDic[msg].m_EmotionPosDic.ContainsKey(emotionIdStr))
				return true;
			else 
				return false;
		}else
		{
			return false;
		}
	}

	/// <summary>
	/// 计算表情出现的次数，使用中不用管当前的表情id是否奇数或偶数
	/// </summary>
	/// <returns>The emotion appear time.</returns>
	/// <param name="sourceStr">Source string.</param>
	/// <param name="emotionStr">Emotion string.</param>
	int ComputeEmotionAppearTime(string sourceStr, string emotionStr)
	{
		string afterStr = sourceStr.Replace(emotionStr, "");
		// Counts non-overlapping occurrences from the length removed: "aXYbXY" with "XY" loses 4
		// characters, giving 4/2 = 2.
		return (sourceStr.Length - afterStr.Length) / emotionStr.Length;
	}

	/// <summary>
	/// 插入表情
	/// </summary>
	/// <param name="parentTrans"></param>
	/// <param name="pos"></param>
	/// <param name="emotionIdStr"></param>
	void AddEmotionIcoGB(Transform parentTrans, Vector2 pos, string emotionIdStr)
	{
		GameObject emotionGB = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "input_show_emotion_item", RessStorgeType.RST_Never, false, false) as GameObject;
		Transform trans = emotionGB.transform;
		trans.parent = GetTrans(parentTrans, "emotion_root");
		trans.localScale = Vector3.one;

		Vector3 newPos = Vector3.zero;
		//dataSourstr + "    " 表情表情占4字符
		Vector2 oneEmotionSize = trans.GetComponent<UISprite>().localSize;
		// The icon is shifted by half its sprite size, with 7 less in y, so pos marks its corner
		// rather than its centre.
		newPos.x = pos.x + oneEmotionSize.x/2;
		newPos.y = pos.y + oneEmotionSize.y/2 - 7;
		
		trans.localPosition = newPos;
		
		string[] strArray = emotionIdStr.Split(new char[1]{'e'});
		// The sprite name is "faces_" plus the segment of the id between its first and second 'e';
		// an id without an 'e' leaves no second segment and throws IndexOutOfRangeException.
		SetSprite(trans, "faces_" + strArray[1]);

	}

	/// <summary>
	/// 以emotionIdStr进行分割（当前不使用此方法）
	/// </summary>
	/// <returns>The index of emotion identifier string.</returns>
	/// <param name="sourceStr">Source string.</param>
	/// <param name="splitStr">Split string.</param>
	string getIndexOfEmotionIdStr(string sourceStr, string splitStr)
	{
		int wantSplitIndex = sourceStr.IndexOf(splitStr);
		string tempStr = sourceStr.Substring(wantSplitIndex + splitStr.Length);
		return tempStr;
	}

    /// <summary>
    /// Only HongBao NPCs get an extra label: a clone of the NPC name prefab placed 20 units above
    /// the name, whose uname child is returned as the countdown text. Every other object returns
    /// null.
    /// </summary>
    Transform AddMoreLabel(SceneObject so, Transform parent)
    {
        if (so.SceneObjectType == SceneObjectType.NPC)
        {
            SceneNPC npc = so as SceneNPC;
            Transform tran = null;
            int sys = npc.GetSys();
            if (sys == (int)SceneNPCSysType.HongBao)
            {
				tran = ((GameObject) GameObject.Instantiate(m_NpcNameGO)).transform;
                tran.parent = parent;
                tran.localPosition = new Vector3(0f, 20f, 0f);
                tran.localScale = Vector3.one;
                ShowChild(tran, "", false);
                return GetTrans(tran, "uname");
            }
        }
        return null;
    }
	
	/// <summary>
	/// 添加角色名称标签
	/// </summary>
	void AddNameLabel(SceneObject so, Transform trans)
	{
        // Parents the label under m_nameRoot, positions and fills it, and copies the root's layer
        // and scale. Others' visibility is reapplied only when the id is new. AddMoreLabel and
        // AddNeedUpdatePerSecond run even for an id that is already tracked.
        trans.parent = m_nameRoot;
        SetActive(trans, true);
        SetNameLabelPos(trans, so.transform);
        this.SetNameLabelText(so, trans);

		NGUITools.SetLayer(trans.gameObject, m_nameRoot.gameObject.layer);
        trans.localScale = this.m_nameRoot.localScale;
		// 保存数据
		SceneObjectLabel sol = new SceneObjectLabel(so, trans);
		if (!m_nameLabels.ContainsKey(so.GetID()))
		{
			m_nameLabels.Add(so.GetID(), sol);
            HideOrShowName(SceneManager.Instance.m_showOtherPeople);
		}

        Transform moreLabelTran = AddMoreLabel(so, trans);
        AddNeedUpdatePerSecond(so, trans, moreLabelTran);
	}

    void AddNeedUpdatePerSecond(SceneObject so, Transform name, Transform more_label)
    {
        if (so.SceneObjectType == SceneObjectType.NPC)
        {
            SceneNPC npc = so as SceneNPC;
            int sys = npc.GetSys();
            // HongBao NPCs register UpdateHongbaoCD with a label that holds both the name and the
            // countdown transform from AddMoreLabel.
            if (sys == (int)SceneNPCSysType.HongBao)
            {
				SceneObjectLabel sceneObjectLabel = new SceneObjectLabel(so, name, more_label);
                m_updatePerSecondDic.Add(sceneObjectLabel, new JuXianZhuangWindow.UpdatePerSecondFunc(this.UpdateHongbaoCD));
            }
        }
    }

    // 控制对方显示或隐藏
    void HideOrShowName(bool show)
    {
        // Applies the visibility to every tracked label through the base overload.
        HideOrShowName(show, m_nameLabels);
    }

    // 设置头顶文字
    void SetNameLabelText(SceneObject so, Transform trans)
    {
        // 称号
        zenrelin.ResChengHao titleData = so.GetTitleData();
        // Fills the title, name, VIP badge and guild line of one label.
        Transform titTran = GetTrans(trans, "ico_title");
		// The title icon shows only when title data exists and the object's hide-title flag is
		// off.
		if ( titleData != null && !so.GetHideTitleFlag())
        {
            SetActive(titTran, true);
			CPlayerTitleSys.SetTitle( titTran, titleData, 153f, false, true);
        }
        else
			SetActive(titTran, false);

		string name = so.GetName();
		TortaDorUITools.SetLabel(GetTrans(trans, "uname"), name);
        // 等级信息
		Transform levelTran = GetTrans(trans, "level");
        // VIP level 0 hides the badge. Otherwise the badge comes from the ResVIPList entry and the
        // name moves right by half its width; a 40-wide badge puts uname at x 20.
        if ((int)so.GetVipLevel() == 0)
        {
			SetActive(levelTran, false);
		}
		else
		{
			// V总图片:VipIcon  V数字：VipLevel
			int vipLv = (int)so.GetVipLevel();

			zenrelin.VIP TempData = (zenrelin.VIP)ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(vipLv);
			//底图
			if(TempData.headicon == "")
			{
				SetActive(GetTrans(levelTran, "bg"), false);
			}else
			{
				SetActive(GetTrans(levelTran, "bg"), true);
				SetSprite(GetTrans(levelTran, "bg"), TempData.headicon);
			}

			TortaDorUITools.SetLabel(GetTrans(levelTran, "num"), TortaDorTools.AssembleStr("V",vipLv));
			
			UISprite icon = GetTrans(levelTran, "bg").GetComponent<UISprite>();
			int nL = icon.width/2;
			GetTrans(trans, "uname").localPosition = local + new Vector3(nL,0,0);
		}

        string strName = "";
			
        // An object with no guild name returns here, after its title, name and VIP badge are set.
        if(so.GetGuildName() == null || so.GetGuildName().Equals(""))
        {
            SetActive(GetTrans(trans, "guildname"), false);
            return;
        }

        switch (so.SceneObjectType)
        {
        case SceneObjectType.Self:
            strName = "<" + so.GetGuildName() + ">";
            break;
        case SceneObjectType.Player:

            // Players in the viewer's own guild, compared with m_guildName, and players in other
            // guilds get different NGUI color tags before the bracketed name.
            if(so.GetGuildName().Equals(m_guildName))
            {
                strName = "[37c4ff]<" + so.GetGuildName() + ">";
            }else
            {
                strName = "[f6b202]<" + so.GetGuildName() + ">";
            }

            break;
        // NPCs and pets with a guild name end up with an empty but active guild line.
        default:
            break;
        }

        SetActive(GetTrans(trans, "guildname"), true);
        TortaDorUITools.SetLabel(GetTrans(trans, "guildname"), strName);
    }

    // VIP等级提升
    public void UpdateVipLevel()
    {
        // Refreshes the local account's VIP text and badge from VipSys; nothing happens when no
        // self label exists.
        int vipLv = VipSys.Instance.GetVipLv();
        zenrelin.VIP TempData = (zenrelin.VIP)ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(vipLv);
        // The self label is named type_rid by AddNameLabel.
        Transform trans = GetTrans(this.m_nameRoot, SceneObjectType.Self.ToString() + "_" + CAccMgr.Instance.RID);
        if (trans != null)
        {
            Transform levelTran = GetTrans(trans, "level");

            // If the badge was hidden because the old level was 0, it is shown and the name is
            // shifted by half the badge width, as in SetNameLabelText.
            if(levelTran.gameObject.activeSelf)
            {
                TortaDorUITools.SetLabel(GetTrans(levelTran, "num"), TortaDorTools.AssembleStr("V", vipLv));
            }else
            {
                SetActive(levelTran, true);
                TortaDorUITools.SetLabel(GetTrans(levelTran, "num"), TortaDorTools.AssembleStr("V", vipLv));

                UISprite icon = GetTrans(levelTran, "bg").GetComponent<UISprite>();
                int nL = icon.width/2;
                GetTrans(trans, "uname").localPosition = local + new Vector3(nL,0,0);
			}

			//底图
			if(TempData.headicon == "")
			{				
				SetActive(GetTrans(levelTran, "bg"), false);
			}else
			{
				SetActive(GetTrans(levelTran, "bg"), true);
				TortaDorUITools.SetSprite(GetTrans(levelTran, "bg"), TempData.headicon);
			}
        }
    }
	
	/// <summary>
	/// 隐藏玩家名称UI
	/// </summary>
	/// <param name="id"></param>
	public void DelNameUI (SceneObjectID id)
	{
		// Only deactivates the label and drops its entry; unknown ids are ignored.
		if (!m_nameLabels.ContainsKey(id))
		{
			return;
		}

        SceneObjectLabel so = (SceneObjectLabel)m_nameLabels[id];
		SetActive(so.m_nameTrans, false);
		m_nameLabels.Remove(id);
	}
	
	/// <summary>
	/// 自己头衔设置成功，需要更新自己头顶文字
	/// </summary>
	public void ModifySelfNameUI()
	{
		// Looks up the self label from the account RID with type Self, and lets CPlayerTitleSys
		// refresh its title icon. Nothing happens when the self label is not tracked.
		SceneObjectID sceneObjectId = new SceneObjectID();
		sceneObjectId.rid	= CAccMgr.Instance.RID;
		sceneObjectId.type	= SceneObjectIDType.Self;
		
		if (!m_nameLabels.ContainsKey(sceneObjectId))
		{
			return;
		}
		
		SceneObjectLabel so = (SceneObjectLabel)m_nameLabels[sceneObjectId];
		
		CPlayerTitleSys.Instance.ShowOrHideChengHaoTitle(GetTrans(so.m_nameTrans, "ico_title"));
    }
	
	/// <summary>
	/// 更新名称标签
	/// </summary>
	void UpdateNameLabel()
	{
        // Repositions each tracked name label and chat bubble whose scene object is still present.
        if (m_nameLabels != null)
        {
			foreach (SceneObjectID id in m_nameLabels.Keys)
            {
                SceneObjectLabel so = (SceneObjectLabel)m_nameLabels[id];
                if (!NullUtil.IsNull(so.m_so))
                {
					SetNameLabelPos(so.m_nameTrans, so.m_so.transform);
				}
			}
		}
		
		foreach(KeyValuePair<SceneObjectID, SceneObjectLabel> var in m_playerChatDic)
		{
			if (!NullUtil.IsNull(var.Value.m_so))
			{
				SetNameLabelPos( var.Value.m_nameTrans, var.Value.m_so.transform);
			}
		}
	}
	
	void SetNameLabelPos( Transform name, Transform go )
	{
		float temp = 0;
		Transform goTemp = go;
		// A rider whose parent's name contains P_mount01 is measured from the mount's transform,
		// with 1 extra unit of height.
		if (go.parent != null && go.parent.name.Contains("P_mount01"))
		{
			ScenePlayer scenePlayer = go.GetComponent<ScenePlayer>();
			if ( scenePlayer != null && scenePlayer.MountSo != null )
			{
				goTemp = scenePlayer.MountSo.transform;
				temp = 1f;
			}
		}

		CharacterController controller = goTemp.GetComponent<CharacterController>();
		if ( NullUtil.IsNull(controller) ) return;

		// The label sits (controller height/2 + center.y + 0.5) times the x scale above the
		// object; a height of 2, center.y 1 and scale 1 give 2.5. An object without a
		// CharacterController keeps its label where it was.
		float height = (controller.height/2 + controller.center.y+0.5f) * goTemp.localScale.x + temp;
		Vector3 pos = goTemp.position + new Vector3(0, height, 0);
		Vector3 newPos = WorldToScreenPos(pos);

		name.localPosition = newPos;
		name.localScale = Vector3.one;
	}

	protected override bool CheckNeedHideJoy(TortaDorWindowEnum windowEnum, string luaWindowName)
	{
        // Returns true for this window itself, the lua main_ui_window, and the listed tip, chat,
        // message, sweep and weapon windows; any other window returns false.
        if (windowEnum == this.m_currentWindowEnum || luaWindowName == "main_ui_window"
            || windowEnum == TortaDorWindowEnum.err_tips_ui_window
            || windowEnum == TortaDorWindowEnum.juxianzhuang_chat_ui_window
            || windowEnum == TortaDorWindowEnum.message_ui_window
			|| windowEnum == TortaDorWindowEnum.msgeverywhere_ui_window
			|| windowEnum == TortaDorWindowEnum.fuben_saodang_ui_window
			|| windowEnum == TortaDorWindowEnum.new_weapon_get_ui_window)
		{
            return true;
		}
		return false;
	}

    /// <summary>
    /// Hides the mount button; it is called on open and on MountStatusWindowRefresh.
    /// </summary>
    private void SetMountBtn()
    {
        SetActive(GetTrans("mount_btn"), false);
    }
}
