/*
 * Shows a small chat panel listing main-city chat messages, skipping senders on the friend
 * blacklist, and opens the full chat, friends or error-tip window on clicks. CreateWindow caches
 * transforms and registers event handlers. When the window opens in a supported game state,
 * InitWindow calls InitWindowDetail, which sets the area chat type and layout for the given state
 * and then draws the current messages through showChatMessage. Later new-message events go to
 * ProcessNewMsg, which adds only entries whose hasShown_JuXianZhuang flag is still false. That
 * flag lives on the message items held by CChatSys, so setting it is what keeps a message from
 * being added twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class JuXianZhuangChatWindow : SmallChatWindowRoot
{   
    private Transform txt_test_content;
    private Transform red_point;

	private Transform m_rootTrans;
	private Transform m_alphaTrans;
    private Transform m_friendBtnTrans;
	
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open,true, 3, false);
        base.InitWindow(open, state);

        if (open)
        {
             // Layout and messages are built only in the JuXianZhuang or general game state; in
             // any other state the window opens empty.
             if(GameRoot.Instance.GetCurStateType()==EGameStateType.JuXianZhuangState ||GameRoot.Instance.GetCurStateType()==EGameStateType.GameState ){			 

                InitWindowDetail(state);
				}

			// When IsSMT or IsTw is set, the world and guild buttons are hidden after the detail
			// setup, whatever state was passed.
			if (MultilingualSys.Instance.IsSMT || LocalSys.Instance.IsTw)
			{
				SetActive("btn_world", false);
				SetActive("btn_guild", false);
			}
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_rootTrans = GetTrans("scroll_view_root");
        txt_test_content = GetTrans("txt_test_content");
        red_point = GetTrans(GetTrans("btn_more"),"redpoint");

        // The more-button red dot shows whether a private message arrived before this window was
        // created. The flag is then reset, so it is consumed once.
        SetActive(red_point, CChatSys.Instance.saveNetDataHasPrivate_JuXian);
        CChatSys.Instance.saveNetDataHasPrivate_JuXian = false;

        m_alphaTrans = GetTrans("bg");

        // Runs only while the window is open. The background alpha is skipped only when the
        // message has no m_sendToRole and its sender is blacklisted.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshChatMainCityMsg, (eventId, p1, p2) =>
        {
            if (m_open)
            {
                CChatSys.ChatMessageItem msgItem = (CChatSys.ChatMessageItem)p1;
                ProcessNewMsg(msgItem.m_chatType);
                if (msgItem.m_sendToRole != null || !FriendSys.instance.InBlackList(msgItem.m_roleId))
                {
                    SetBGAlpha(m_alphaTrans);
                }
            }
		});

        // A switch to the World channel clears and rebuilds the list using m_selfOpenState. A null
        // p1 or any other channel does nothing.
        GameRoot.GetGameSystem<EventSys>().AddHander((EEventType)EEventType.USER_Msg_ChatChannelChanged, (eventId, p1, p2) =>
        {
            if (m_open)
            {
                if (p1 != null)
                {
                    ChatMessageType type = (ChatMessageType)p1;
                    if (ChatMessageType.World == type)
                    {
                        this.ResetWindowDetail();
                        this.InitWindowDetail(m_selfOpenState);
                    }
                }
            }
        });

		m_friendBtnTrans = GetTrans("btn_friends");
        //刷新好友通知
		EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFriendAddTips, (eventID, p1, p2) =>
		{
			// Unlike the chat handlers, these friend red-dot refreshes have no m_open check, so
			// they run even while the window is closed.
			SetActive(GetTrans(m_friendBtnTrans, "ico_friend_redPoint"), FriendSys.instance.CheckRedPoint());
		});
        //刷新好友红点，主要针对好友系统等级，接听好友栏锁定问题
		EventSys.Instance.AddHander(EEventType.UI_Msg_PlayerLvUp, (eventID, p1, p2) =>
		{
			SetActive(GetTrans(m_friendBtnTrans, "ico_friend_redPoint"), FriendSys.instance.CheckRedPoint());
		});
    }

    private void InitWindowDetail(int state)
    {
        InitSmallChatWindowScrollView(m_rootTrans);
        Transform pos_root = GetTrans("pos_root");
        // The value is 75 over the screen height, for example 75 / 750 = 0.1. State 0 lowers the
        // camera rect by this when y >= 0.3, and states 1 and 2 raise it when y < 0.3. For
        // example, 0.35 becomes 0.25, and switching state then brings it back to 0.35, so repeated
        // opens do not keep shifting it.
        float height1 = 75f / TortaDorWindowMgr.Instance.GetScreenHeight();
        Rect rect = GetTrans("DraggableCamera").camera.rect;
        if (state == 0)
        {
            CChatSys.Instance.SetCurAreaChatType(CChatSys.AreaChatType.JU_XIAN_ZHUANG);
            pos_root.localPosition = new Vector3(0, 0, 0);
            if (rect.y >= 0.3f)
            {
                rect.y -= height1;
            }
            // Rect is a struct copy, so it has to be assigned back to the camera for the change to
            // apply.
            GetTrans("DraggableCamera").camera.rect = rect;
        }
		else if (state == 1 || state == 2)
        {
            if (state == 1)
            {
                CChatSys.Instance.SetCurAreaChatType(CChatSys.AreaChatType.GUILD_WAR);
                Transform btn_world = GetTrans("btn_world");
                Transform btn_guild = GetTrans("btn_guild");
                // States 1 and 2 place the world and guild buttons at mirrored x positions, left
                // of centre for state 1 and right for state 2.
                btn_world.localPosition = new Vector3(-199, -71, 0);
                btn_guild.localPosition = new Vector3(-123, -71, 0);
            }
            else if (state == 2)
            {
                CChatSys.Instance.SetCurAreaChatType(CChatSys.AreaChatType.INTER_SERVICE_GUILD_WAR);
                Transform btn_world = GetTrans("btn_world");
                Transform btn_guild = GetTrans("btn_guild");
                btn_world.localPosition = new Vector3(199, -71, 0);
                btn_guild.localPosition = new Vector3(123, -71, 0);
            }

            // Raises the content by 75 units, the same 75 used for the camera offset above.
            pos_root.localPosition = new Vector3(0, 75, 0);
            if (rect.y < 0.3f)
            {
                rect.y += height1;
            }
            GetTrans("DraggableCamera").camera.rect = rect;
        }


        showChatMessage(m_alphaTrans, m_rootTrans, txt_test_content);


		InitFriendBtn();
    }

    private void InitFriendBtn()
    {
        // The friends button appears only in JuXianZhuang state. There it also hides btn_friends
        // on the lua main_ui_window if that window is open.
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
		{
			SetActive(m_friendBtnTrans, true);
			
			SetActive(GetTrans(m_friendBtnTrans, "ico_friend_redPoint"),FriendSys.instance.CheckRedPoint());
			
			if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow,"main_ui_window"))
			{
				WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow,"main_ui_window");
				if(wr!=null)
				{
		            Transform btnFriends = TortaDorUITools.GetTrans(wr.transform,"btn_friends");
		            SetActive(btnFriends, false);
				}
			}
            
			if(LocalSys.Instance.Language==EnumLocalLanguage.tw)
			{
				Transform btn_world = GetTrans("btn_world");
				if(btn_world!=null)
				{
					// Uses the world position, because btn_world may sit under a different parent.
					m_friendBtnTrans.position=btn_world.position;
				}
			}
		}
		else
		{
			SetActive(m_friendBtnTrans, false);
		}
    }
    protected override void HandleWidgetClick(GameObject gb)
    {        
        // A click that fails CheckBtnCanClick stops before base handling and the switch.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
		case "btn_more":
			{
				SetActive(red_point, false);

				//创建聊天界面
				TortaDorWindowMgr wm = TortaDorWindowMgr.Instance;
				wm.SetWindowStatus (TortaDorWindowEnum.chat_ui_window, true);
			}
            break;
        // Clicking the background acts like btn_more: it clears the red dot and opens the full
        // chat window.
        case "bg":
            {
                SetActive(red_point, false);
                TortaDorWindowMgr wm = TortaDorWindowMgr.Instance; 
                wm.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true);
            }
                break;

		case "btn_friends":
			{
				HandleClickFriendsBtn();
			}
			break;
        }
    }

	void HandleClickFriendsBtn()
	{
		// The friend window opens only when the account level reaches the FRIEND_SYS open level.
		// Otherwise the required level is formatted into the tip text, which is stored in the
		// static m_contentStr before the error-tip window opens.
		int openLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(EnumOpenAdvanceFunction.FRIEND_SYS);
		if(CAccMgr.Instance.Level>=openLevel)
		{
            TortaDorWindowMgr wm = TortaDorWindowMgr.Instance;
            wm.SetWindowStatus(TortaDorWindowEnum.Friend_ui_window, true);
        }
		else
		{
			int textID = 3729;
			HandleErrTipsWindow.m_contentStr = TextData.GetText(textID, openLevel.ToString());
			TortaDorWindowMgr wm = TortaDorWindowMgr.Instance;
			wm.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
		}
	}

    public void showChatMessage(Transform alphaTrans, Transform rootTrans, Transform txt_test)
    {
        m_showChatDataList = CChatSys.Instance.getShowChatMainCityMsg();
        // The background is fully opaque when there are messages and at half alpha when there are
        // none.
        alphaTrans.GetComponent<UIWidget>().alpha = m_showChatDataList.Count > 0 ? 1f : 0.5f;//有数据的时候，背景就不会透明了
        List<Vector3> startPosList = m_scrollView.getItemStartPos();
        // The first item start position is reset to m_startPos before items are added.
        startPosList[0] = m_startPos;

        if (m_scrollView != null)
        {
            m_scrollView.setUICameraEnable(true);
        }

        for (int i = 0; i < m_showChatDataList.Count; i++)
        {
            // Blacklisted entries are not drawn but are still marked as shown below, so
            // ProcessNewMsg will not add them later. Each item keeps its index i from the full
            // list.
            if (m_showChatDataList[i] != null && !FriendSys.instance.InBlackList(m_showChatDataList[i].m_roleId))
            {
                addMsgItem(i, m_showChatDataList[i], rootTrans, txt_test);
            }
            m_showChatDataList[i].hasShown_JuXianZhuang = true;//切换界面 数据改变   
        }
    }

    private void ProcessNewMsg(ChatMessageType type)
    {
        // Re-fetches the list. Every entry not yet shown is marked shown, whether it is added or
        // blacklisted.
        m_showChatDataList = GameRoot.GetGameSystem<CChatSys>().getShowChatMainCityMsg();
        for (int i = 0; i < m_showChatDataList.Count; i++)
        {
            if (!m_showChatDataList[i].hasShown_JuXianZhuang)//切换界面 数据改变
            {
                if (!FriendSys.instance.InBlackList(m_showChatDataList[i].m_roleId))
                {
                    addMsgItem(i, m_showChatDataList[i], m_rootTrans, txt_test_content);
                    m_showChatDataList[i].hasShown_JuXianZhuang = true;
                    // A private message sets the more-button red dot only while the full chat
                    // window is closed.
                    if (type == ChatMessageType.Private && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chat_ui_window, ""))
                    {
                        SetActive(red_point, true);
                    }
                }
                else
                {
                    m_showChatDataList[i].hasShown_JuXianZhuang = true;
                }
            }
        }
    }
}
