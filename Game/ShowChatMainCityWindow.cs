/*
 * Runs the small chat panel in the main city and event scenes, which lists recent messages and
 * opens the full chat window when clicked. InitWindow records the state. InitWindowDetail may
 * raise state 0 to a wait-window mode, then picks the area chat type, chooses a normal or mirrored
 * layout, and fills rows from CChatSys through the base class addMsgItem. Two EventSys handlers
 * registered in CreateWindow append new messages or rebuild the list. The static _window,
 * Chat_CamDepth and Chat_State expose the last opened instance to other code.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowChatMainCityWindow : SmallChatWindowRoot
{
	public static bool Chat_Open
	{
		get
		{
			// True only when an instance has been opened and its object is active both locally and
			// in the hierarchy.
			return _window != null && _window.gameObject.activeSelf && _window.gameObject.activeInHierarchy;
		}
	}
	
	Transform txt_test_content;
	
	Transform red_point;//聊天信息
	Transform m_rootTrans;
	Transform m_alphaTrans;

	Transform m_friendBtnTrans;

	BoxCollider m_dragCameraBoxColider;
	float m_coef;

	public static int Chat_CamDepth;
	public static int Chat_State;
	private static ShowChatMainCityWindow _window;

	//============================================================================
	// -------------------------------------------------------------------------
	public override void InitWindow(bool open=true, int state=0)
	{	
		InitCamera(open, true,-1,false);

		base.InitWindow(open,state);
		
		Chat_State = state;
		
		if(open)
		{
			InitWindowDetail(state);
			
			_window = this;
			
			// Caches the depth InitCamera assigned, so SetDeth and other callers can read it.
			Chat_CamDepth = m_cameraStruct.m_depth;
		}
	}

	/// <summary>
	/// Requires a window that has been opened at least once, because _window is read without a
	/// check. Each camera and UICamera is disabled and then re-enabled right after the depth
	/// change.
	/// </summary>
	public static void SetDeth(int depth)
	{
		if(_window.active)
		{
			Chat_CamDepth = depth;
			_window.m_cameraStruct.m_camera.depth = depth;
			_window.m_cameraStruct.m_depth = depth;

			_window.m_cameraStruct.m_camera.enabled = false;
			_window.m_cameraStruct.m_camera.enabled = true;
			
			_window.m_cameraStruct.m_uicamera.enabled = false;
			_window.m_cameraStruct.m_uicamera.enabled = true;

			if(_window.m_dragCameraBoxColider != null && _window.m_dragCameraBoxColider.GetComponent<Camera>() != null)
			{
				// The draggable scroll camera stays one above the window camera; depth 20 gives
				// 21.
				_window.m_dragCameraBoxColider.GetComponent<Camera>().depth = (depth + 1);
				_window.m_dragCameraBoxColider.GetComponent<UICamera>().enabled = false;
				_window.m_dragCameraBoxColider.GetComponent<UICamera>().enabled = true;
			}
		}
	}

	// -------------------------------------------------------------------------
	protected override void CreateWindow()
	{		
		base.CreateWindow();

		m_rootTrans = GetTrans("scroll_view_root");

		txt_test_content = GetTrans("txt_test_content");
		red_point = GetTrans(GetTrans("btn_more"),"redpoint");//聊天信息
		// Shows whether private messages arrived before this panel existed, then clears the flag
		// so the same arrival is not shown twice.
		SetActive(red_point,CChatSys.Instance.saveNetDataHasPrivate_Main);
		CChatSys.Instance.saveNetDataHasPrivate_Main = false;

		float uiWidth = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
		float height = TortaDorWindowMgr.Instance.GetScreenHeight();

		Transform buttonLeft =GetTrans("buttonLeft");
		
		// Anchors buttonLeft to the lower left corner of the UI area; a width of 1280 and height
		// of 720 give (-640, -360).
		buttonLeft.localPosition = new Vector3(-uiWidth/2,-height/2, buttonLeft.localPosition.z);

		m_alphaTrans = GetTrans("bg");

		// Acts only while the panel is open: it appends unshown messages, then sets the background
		// to full alpha unless the message has no target role and its sender is blacklisted.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshChatMainCityMsg,
		 (EEventType eventId, object p1, object p2) => {
			if(Chat_Open)
			{
				CChatSys.ChatMessageItem msgItem = (CChatSys.ChatMessageItem)p1;

				ProcessNewMsg(msgItem.m_chatType);

				if(msgItem.m_sendToRole != null || !FriendSys.instance.InBlackList(msgItem.m_roleId))
				{
					SetBGAlpha(m_alphaTrans);
				}
			}
		});

		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshOldMsgs,
			(EEventType eventId, object p1, object p2) => {
			// Only a world history refresh on an open window rebuilds the list, resetting the row
			// layout and refilling with the state the window was opened with.
			if(this.m_open && p1 != null && ChatMessageType.World == (ChatMessageType)p1)
			{
				ResetWindowDetail();
				InitWindowDetail(m_selfOpenState);
			}
		});

		// Root x position scaled by screen height over width; the layout methods use it to shift
		// the draggable camera viewport.
		m_coef = ((m_rootTrans.transform.position.x * TortaDorWindowMgr.Instance.GetScreenHeight()) / TortaDorWindowMgr.Instance.GetScreenWidth());

		m_friendBtnTrans = GetTrans("btn_friends");

	}
	// -------------------------------------------------------------------------
	protected override void HandleWidgetClick(GameObject gb)
	{
		if(!CheckBtnCanClick(gb)) return;

		base.HandleWidgetClick (gb);
		
		string nameStr = gb.name;
		
		switch( nameStr )
		{
		// The more button and the background both clear the red point and open the full chat
		// window; btn_friends does nothing here.
		case "btn_more":
			SetActive(red_point,false);
			TortaDorWindowMgr.Instance.SetWindowStatus( TortaDorWindowEnum.chat_ui_window, true );
			break;
		case "bg":
			SetActive(red_point,false);
			TortaDorWindowMgr.Instance.SetWindowStatus( TortaDorWindowEnum.chat_ui_window, true );
			break;
		case "btn_friends":
			break;
		}
	}
	// -------------------------------------------------------------------------
	private void InitWindowDetail(int state)
	{	
		// While a wait window is open, state 0 is replaced. The world boss check runs first and
		// sets 1, so the pve check no longer sees 0 and world boss wins when both are open.
		if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.worldbossWait_ui_window) && state == 0)
		{
			state = 1;
		}

		if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_wait_ui_window) && state == 0)
		{
			state = 3;
		}

		InitSmallChatWindowScrollView(m_rootTrans);

		 m_dragCameraBoxColider = GetTrans("DraggableCamera").GetComponent<BoxCollider>();
		Rect rect = GetTrans("DraggableCamera").camera.rect;


		// States 0 and 2 use the normal layout, and 1, 3 and 4 use the mirrored one; any other
		// value changes neither the chat type nor the layout.
		switch(state)
		{
		case 2:
			CChatSys.Instance.SetCurAreaChatType(CChatSys.AreaChatType.GUILD_YABIAO);
			SetMainAndYaBiaoChatCamera();
			break;
			
		case 0:
			CChatSys.Instance.SetCurAreaChatType(CChatSys.AreaChatType.MAIN_CITY);
			SetMainAndYaBiaoChatCamera();
			break;
		case 1:
			CChatSys.Instance.SetCurAreaChatType(CChatSys.AreaChatType.WORLD_BOSS);//修改跨服BOSSS的聊天类型
			SetWorldBossCamera();
			break;
		case 4:
			CChatSys.Instance.SetCurAreaChatType(CChatSys.AreaChatType.TigerVsDragon);//修改虎牢关活动聊天类型
			SetWorldBossCamera();
			break;
		case 3:
			CChatSys.Instance.SetCurAreaChatType(CChatSys.AreaChatType.GUILD_BOSSWAR);//修改进入公会战聊天类型
			SetWorldBossCamera();
			break;
		}

		showChatMessage(m_alphaTrans, m_rootTrans, txt_test_content);

		ShowFriendBtn();

		// On these locales the world and guild buttons are hidden, and in the main city the main
		// UI friend button is moved to where the world button sits.
		if(LocalSys.Instance.IsSMT() || LocalSys.Instance.IsTw)
		{
			SetActive(GetTrans("btn_world"),false);
			SetActive(GetTrans("btn_guild"),false);

			WindowRoot wRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow,"main_ui_window");
			if(wRoot != null)
			{
				Transform friendBtnTrans = wRoot.GetTrans("btn_friends");
				if(GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState)
				{
					Transform worldBtnTrans = GetTrans("btn_world");
					if(worldBtnTrans != null)
						friendBtnTrans.position = worldBtnTrans.position;
				}
			}
		}
		else
		{
			SetActive(GetTrans("btn_world"),true);
			SetActive(GetTrans("btn_guild"),true);
		}

	}

	private void ShowFriendBtn()
	{
		// The local friend button stays hidden and is used only as a position anchor for the main
		// UI friend button.
		SetActive(m_friendBtnTrans,false);

		if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow,"main_ui_window"))
		{
			WindowRoot wRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow,"main_ui_window");
			if(wRoot != null)
			{
				Transform friendBtnTrans = wRoot.GetTrans("btn_friends");
				if(GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState)
				{
					SetActive(friendBtnTrans,true);
					if(LocalSys.Instance.Language == EnumLocalLanguage.tw)
					{
						Transform worldBtnTrans = GetTrans("btn_world");
						if(worldBtnTrans != null)
							friendBtnTrans.position = worldBtnTrans.position;

					}
					else
					{
						friendBtnTrans.position = m_friendBtnTrans.position;
					}
				}
				else
				{
					SetActive(friendBtnTrans,false);
				}
			}
		}
	}

	/// <summary>
	/// Normal layout: unit scales keep the buttons at the left edge, and the viewport x moves right
	/// by m_coef only when it already starts at or past 0.5.
	/// </summary>
	private void SetMainAndYaBiaoChatCamera()
	{
		Rect rect = GetTrans("DraggableCamera").camera.rect;
		
		GetTrans("buttonLeft").localPosition = new Vector3(-TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth()/2,-TortaDorWindowMgr.Instance.GetScreenHeight()/2,GetTrans("buttonLeft").localPosition.z);
		GetTrans("buttonLeft").localScale = new Vector3(1,1,1);
		
		GetTrans(m_rootTrans,"scroll_view_root").localScale = new Vector3(1,1,1);
		if(rect.x >= 0.5f)
		{
			rect.x = rect.x + m_coef;
		}
		GetTrans("DraggableCamera").camera.rect = rect;
		
		//world and guild btn
		GetTrans("btn_world").localScale = new Vector3(1,1,1);
		GetTrans("btn_guild").localScale = new Vector3(1,1,1);
	}

	/// <summary>
	/// Mirrored layout: an x scale of -1 flips buttonLeft, the scroll root and the buttons to the
	/// right edge, and the viewport x moves left by m_coef only when it is at or below 0.5.
	/// </summary>
	private void SetWorldBossCamera()
	{
		Rect rect = GetTrans("DraggableCamera").camera.rect;
		GetTrans("buttonLeft").localPosition = new Vector3(TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth()/2,-TortaDorWindowMgr.Instance.GetScreenHeight()/2,GetTrans("buttonLeft").localPosition.z);
		GetTrans("buttonLeft").localScale = new Vector3(-1,1,1);
		
		GetTrans(m_rootTrans,"scroll_view_root").localScale = new Vector3(-1,1,1);
		if(rect.x <= 0.5f)
		{
			rect.x = rect.x - m_coef;
		}
		
		GetTrans("DraggableCamera").camera.rect = rect;
		
		//world and guild btn
		GetTrans("btn_world").localScale = new Vector3(-1,1,1);
		GetTrans("btn_guild").localScale = new Vector3(-1,1,1);
	}

	// -------------------------------------------------------------------------
	public void showChatMessage(Transform alphaTrans, Transform rootTrans, Transform txt_test)
	{
		// The background is full alpha when there are messages and half alpha when the list is
		// empty.
		m_showChatDataList = CChatSys.Instance.getShowChatMainCityMsg();
		//设置背景的透明度
		UIWidget widget = alphaTrans.GetComponent<UIWidget>();
		widget.alpha = m_showChatDataList.Count > 0 ? 1f : 0.5f;
	
		
		List<Vector3> itemPosList = m_scrollView.getItemStartPos();
		// Resets the first row start to m_startPos before the rows are laid out again.
		itemPosList[0] = m_startPos;
		
		if(m_scrollView != null)
		{
			m_scrollView.setUICameraEnable(true);
		}
		
		for (int idx = 0; idx < m_showChatDataList.Count; ++idx)
		{
			if(m_showChatDataList[idx] != null && !FriendSys.instance.InBlackList(m_showChatDataList[idx].m_roleId))
			{
				addMsgItem(idx, m_showChatDataList[idx], rootTrans, txt_test);
			}

			// Every entry, including blacklisted ones, is marked shown so that ProcessNewMsg does
			// not add it again.
			m_showChatDataList[idx].hasShown_MainCity = true;
		}	
	}


	/// <summary>
	/// Adds only entries not yet shown. The red point test uses the type of the triggering message,
	/// not each entry's type, and fires only while the full chat window is closed.
	/// </summary>
	private void ProcessNewMsg(ChatMessageType type)
	{
		m_showChatDataList = CChatSys.Instance.getShowChatMainCityMsg();

		for(int i = 0; i < m_showChatDataList.Count; i ++)
		{
			if(!m_showChatDataList[i].hasShown_MainCity)
			{
				if(!FriendSys.instance.InBlackList(m_showChatDataList[i].m_roleId))
				{
					addMsgItem(i, m_showChatDataList[i], m_rootTrans, txt_test_content);
					m_showChatDataList[i].hasShown_MainCity = true;
					if(type == ChatMessageType.Private && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chat_ui_window))
					{
						SetActive(red_point,true);
					}
				}
				else
				{	
					m_showChatDataList[i].hasShown_MainCity = true;
				}
			}
		}
	}

	
	// -------------------------------------------------------------------------
	private void HandleClickFriendsBtn()
	{
		// Opens the friend window once the account level reaches the unlock level for function 17;
		// otherwise it shows an error tip with that level.
		int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(17);

		if(CAccMgr.Instance.Level >= level)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus( TortaDorWindowEnum.Friend_ui_window, true );
		}
		else
		{
			HandleErrTipsWindow.m_contentStr = TextData.GetText(3729,level.ToString());
			
			TortaDorWindowMgr.Instance.SetWindowStatus( TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null );
		}
	}
}
