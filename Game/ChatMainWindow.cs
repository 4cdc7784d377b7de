/*
 * Runs the chat window: tab buttons for the World, Area, Sociaty, Private and team channels, a
 * public message list and a Private view made of a contact list beside a message list. InitWindow
 * opens or closes the window. InitWindowDetail picks the starting tab from the open state and lays
 * out the tab buttons. showWindowByType resets the window for one channel and draws its whole
 * history. Each row is built by addMsgItem or AddPrivateMsgItem: AssembleMsg makes the rich text,
 * rows are stacked downward by the previous row's line count, and the scroll height and camera are
 * updated. Rows come from pools of at most chatItemNum. m_chatItemToChatInfoDic maps each shown
 * row back to its message so that clicks can resolve it.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;

/// <summary>
/// Window subclass whose selected Private contact is kept in two static fields, so it outlives a
/// single open and is shared by every instance.
/// </summary>
public class ChatMainWindow : WindowRoot
{
    /// <summary>
    /// Opening sets up the camera and base window before InitWindowDetail draws content. Closing
    /// keeps the pooled rows but hides them, clears the row-to-message map and resets both row
    /// counters, so the next open starts stacking from the top again. It also stops voice playback
    /// and any horn animation and tells the chat input the window is gone.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true, -1f, false);
        base.InitWindow(open, state);
        if (open)
        {
            if (LocalSys.Instance.IsSMT())
            {
                // SMT builds always open with auto-translate off; the close path switches it off
                // on every build.
                SMTTranslateSys.Instance.SetAutoTranslate(false);
            }
            this.InitWindowDetail(state);
        }
        else
        {
            SMTTranslateSys.Instance.SetAutoTranslate(false);
            // A row count of zero makes SetTrans and SetPrivateItemTrans place the next row at the
            // start position, so these resets restart layout at the top.
            this.m_lastItemRowNum = 0;
            this.m_lastPrivateItemRowNum = 0;
            this.m_chatItemToChatInfoDic.Clear();
            this.SetChatListTransToFalse();
            this.SetPrivateChatListTransToFalse();
            CChatSys.Instance.StopPlayData();
            this.ResetAlphaTween();
            this.m_chatInput.STATE_Window = false;
        }
    }
    /// <summary>
    /// Runs before any InitWindow call that uses its results. m_chatInput, the test labels and the
    /// scroll constructs all come from here. The three item prefabs are loaded with RST_Never
    /// storage. Each construct list holds one construct whose item size is m_infoScrollViewScale1.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Hidden labels used only for measurement: computeMsgLabelNum counts wrapped lines with
        // them and SetBoxColiderSize prints sender text into them to get its size. The public and
        // Private views each have their own.
        this.txt_test_content = base.GetTrans("txt_test_content");     
        this.txt_test_content_private = base.GetTrans("txt_test_content_private");
        this.m_rootTrans = base.GetTrans("scroll_view_root");
        this.scrollView_private_root = base.GetTrans("private_root");
        this.m_chatContent_item1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "chat_content1_item", RessStorgeType.RST_Never);
        this.m_private_chat_btn = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "private_chat_btn", RessStorgeType.RST_Never);
        this.m_private_chat_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "chat_item_private", RessStorgeType.RST_Never);
        // Public and Private message lists each get a single-construct list. Rows are added later
        // through GetChatItemTrans and GetPrivateItemTrans, not by the scroll view.
        CScrollConstruct chatItemConstruct = new CScrollConstruct(this.m_chatContent_item1, this.m_infoScrollViewScale1, 1, null);
        this.m_cscList.Clear();
        this.m_cscList.Add(chatItemConstruct);
        CScrollConstruct privateItemConstruct = new CScrollConstruct(this.m_private_chat_item, this.m_infoScrollViewScale1, 1, null);
        this.m_cscList_private_item.Clear();
        this.m_cscList_private_item.Add(privateItemConstruct);
        string accountName = GameRoot.GetGameSystem<CAccMgr>().Name;
        this.SetLabel(base.GetTrans(base.GetTrans("top_root"), "note"), TextData.GetText(62007));
        this.btn_auto = base.GetTrans("btn_auto");
        if (LocalSys.Instance.IsSMT())
        {
            base.SetActive(this.btn_auto, false);
        }        
        // ChatInput owns the input box under chat_root; this window forwards clicks, presses,
        // releases and per-frame updates to it with the current channel and selected contact
        // index.
        this.m_chatInput = new ChatInput(base.GetTrans("chat_root"), true);
        if (LocalSys.Instance.IsArab)
        {
            this.SetActive(base.GetTrans("btn_emotion"), false);
        }        
        this.SetLabelForce(base.GetTrans("animation_ui_root/input_root/top_root/btn_team/txt_name"), TextData.GetText(193159), false, new string[0]);
        this.SetLabelForce(base.GetTrans("animation_ui_root/input_root/top_root/btn_area/txt_name"), TextData.GetText(5170), false, new string[0]);
        if (LocalSys.Instance.IsArab)
        {
            this.SetActive(base.GetTrans("btn_emotion"), false);
        }
    }
    
    /// <summary>
    /// Full redraw of the current tab, used when the ET_Notify_ChatDataChange handler fires. It
    /// clears the same state as closing and then runs InitWindowDetail with the base class's stored
    /// open state, so the state-based tab routing applies again.
    /// </summary>
    private void RefershCurrent()
    {
        this.m_lastItemRowNum = 0;
        this.m_lastPrivateItemRowNum = 0;
        this.m_chatItemToChatInfoDic.Clear();
        this.SetChatListTransToFalse();
        this.SetPrivateChatListTransToFalse();
        this.InitWindowDetail(this.m_selfOpenState);
    }
    
    /// <summary>
    /// Only SMT builds keep the translate tick icon in step with SMTTranslateSys; other builds
    /// leave the translate widgets untouched.
    /// </summary>
    private void RefreshAutoTranslate()
    {
        if (LocalSys.Instance.IsSMT())
        {            
            bool isAutoTranslate = SMTTranslateSys.Instance.IsAutoTranslate();
            base.SetActive(base.GetTrans(base.GetTrans("translateLang"), "ico"), isAutoTranslate);
            base.SetLabel(base.GetTrans("setTranslate"), TextData.GetText(500016));
        }
    }
    
    /// <summary>
    /// Routes the open state to a tab. State 0 opens World on the first open and the last used tab
    /// later; 100 opens TeamFuenben; 0x65 (101) opens RTPVP_3v3Team; any other value opens Private.
    /// The three scroll views are built only once. The first open also captures the public drag
    /// camera and registers the two chat event handlers. After the tab is drawn, the Area, Sociaty,
    /// Private and team buttons are repositioned to match the current game mode.
    /// </summary>
    private void InitWindowDetail(int state)
    {
        // Voice recording and auto-play are hidden on MIRALIO, tw and SMT builds and shown everywhere
        // else.
        if (LocalSys.Instance.IsMIRALIO || LocalSys.Instance.Language == EnumLocalLanguage.tw || LocalSys.Instance.IsSMT())
        {
            base.SetActive(base.GetTrans(base.GetTrans("chat_root"), "btn_record"), false);
            base.SetActive(base.GetTrans(base.GetTrans("input_root"), "btn_auto"), false);
        }
        else
        {
            base.SetActive(base.GetTrans(base.GetTrans("chat_root"), "btn_record"), true);
            base.SetActive(base.GetTrans(base.GetTrans("input_root"), "btn_auto"), true);
        }
        // Marks the chat input as belonging to an open window; InitWindow's close path clears it
        // again.
        this.m_chatInput.STATE_Window = true;
        // The online-status request is answered later. Contact buttons drawn before the reply use
        // the previous role_is_onLine list, and the list starts empty, so on the first open every
        // contact is drawn grey.
        this.SendRoleIsOnlineReq();
        this.m_chatItemToChatInfoDic.Clear();        
        // Created once and reused on every later open; m_hasShowd is cleared on the new view.
        if (this.m_scrollView == null)
        {                        
            this.m_scrollView = new TortaDorScollView(base.GetTrans("scroll_view_root"), this.m_cscList, ScrollViewDirection.SVD_Vertical, null);
            this.m_scrollView.m_hasShowd = false;
        }
        // The Private root is made active while its scroll views are built, then hidden again
        // below; each tab branch afterwards decides which root stays visible.
        base.SetActive(this.scrollView_private_root, true);
        this.RefreshAutoTranslate();
        if (MultilingualSys.Instance.IsSMT)
        {
            this.RefreshAutoTranslate();
        }
        if (this.m_scrollView_private_btn == null)
        {
            this.m_scrollView_private_btn = new TortaDorScollView(base.GetTrans(this.scrollView_private_root, "left_scroll"), this.m_private_chat_btn, this.m_private_btn_scale, ScrollViewDirection.SVD_Vertical, 1, 0);
            this.m_scrollView_private_btn.m_hasShowd = false;
            this.private_scroll_btn_trans = base.GetTrans(base.GetTrans(this.scrollView_private_root, "left_scroll"), "left_scroll");
        }
        if (this.m_scrollView_private_item == null)
        {
            this.m_scrollView_private_item = new TortaDorScollView(base.GetTrans(this.scrollView_private_root, "right_scroll"), this.m_cscList_private_item, ScrollViewDirection.SVD_Vertical, null);
            this.m_scrollView_private_item.m_hasShowd = false;
            // The Private camera's start position and collider size are captured once.
            // ChangePrivateBtn resets the camera to this position, and updatePrivateScrollBarPara
            // and Update size the scroll box from the collider.
            this.camera_private_item = this.m_scrollView_private_item.getDraggableCamera();
            this.camera_private_item_startPos = this.camera_private_item.transform.localPosition;
            this.m_private_item_dragCameraVisibleSize = this.camera_private_item.transform.GetComponent<BoxCollider>().size;
            this.private_scroll_item_trans = base.GetTrans(base.GetTrans(this.scrollView_private_root, "right_scroll"), "right_scroll");
        }
        base.SetActive(this.scrollView_private_root, false);
        // Runs on the first open only, because the flag is cleared below. This keeps the two
        // AddHander registrations from stacking on later opens.
        if (this.m_firstEnterChatWindow)
        {            
            // Must be captured before showWindowByType, because initScrollBarPara reads this
            // camera's collider and MoveScrollCamera moves it.
            this.m_draggableCamera = this.m_scrollView.getDraggableCamera();
            this.m_dragCameraStartPos = this.m_draggableCamera.transform.localPosition;
            // The World highlight is set directly instead of through setBtnStatus. m_curType
            // already defaults to World, so setBtnStatus(World) would return without doing
            // anything.
            if (state == 0)
            {
                base.SetActive(this.m_rootTrans, true);
                base.SetActive(this.scrollView_private_root, false);
                this.showWindowByType(ChatMessageType.World);
                base.SetActive(base.GetTrans(base.GetTrans("btn_world"), "ico_select"), true);
                this.m_curActiveBtnTrans = base.GetTrans("btn_world");
                // saveNetDatahasPirvate_MainWindow is used as a one-shot flag: it lights the
                // Private badge once and is cleared immediately, so later opens don't show it
                // again.
                base.SetActive(base.GetTrans(base.GetTrans("btn_private"), "ico_new"), CChatSys.Instance.saveNetDatahasPirvate_MainWindow);
                CChatSys.Instance.saveNetDatahasPirvate_MainWindow = false;
            }
            else if (state == 100)
            {
                base.SetActive(this.m_rootTrans, true);
                base.SetActive(this.scrollView_private_root, false);
                // setBtnStatus must run before showWindowByType. It compares against the old
                // m_curType to remove the previous tab's highlight, and showWindowByType
                // overwrites m_curType.
                this.setBtnStatus(ChatMessageType.TeamFuenben);
                CChatSys.Instance.saveNetDatahasPirvate_MainWindow = false;
                this.showWindowByType(ChatMessageType.TeamFuenben);
            }
            else if (state == 0x65)
            {
                base.SetActive(this.m_rootTrans, true);
                base.SetActive(this.scrollView_private_root, false);
                this.setBtnStatus(ChatMessageType.RTPVP_3v3Team);
                CChatSys.Instance.saveNetDatahasPirvate_MainWindow = false;
                this.showWindowByType(ChatMessageType.RTPVP_3v3Team);
            }
            else
            {
                // Any state other than 0, 100 and 101 opens the Private tab: the public list root
                // is hidden, the Private root is shown and the Private badge is cleared.
                base.SetActive(this.m_rootTrans, false);
                base.SetActive(this.scrollView_private_root, true);
                base.SetActive(base.GetTrans(base.GetTrans("btn_private"), "ico_select"), true);
                this.m_curActiveBtnTrans = base.GetTrans("btn_private");
                this.showWindowByType(ChatMessageType.Private);
                base.SetActive(base.GetTrans(base.GetTrans("btn_private"), "ico_new"), false);
            }
            this.m_firstEnterChatWindow = false;
            EventSys chatDataEventSys = GameRoot.GetGameSystem<EventSys>();
            // Ignored while the window is closed. A null p1 means no channel was given, so the
            // current tab is redrawn. Otherwise p1 is unboxed to a ChatMessageType and only a
            // change to the tab on screen triggers RefershCurrent.
            chatDataEventSys.AddHander(EEventType.ET_Notify_ChatDataChange, new EventSysCallBack(delegate(EEventType eventId, object p1, object p2)
            {
                if (m_open)
                {                        
                    if (p1 != null)
                    {
                        ChatMessageType chatMessageType = (ChatMessageType)p1;
                        if (chatMessageType == this.m_curType)
                        {
                            this.RefershCurrent();
                        }
                    }
                    else
                    {
                        this.RefershCurrent();
                    }                        
                }                                       
            }));
            EventSys otherChatEventSys = GameRoot.GetGameSystem<EventSys>();
            // Reacts to a single incoming message. System messages are ignored. A message is shown
            // unless its sender is blacklisted; a message this player sent, which carries
            // m_sendToRole, is always shown. On the Private tab the contact list is rebuilt and
            // the message is appended only when it belongs to the open conversation. On other tabs
            // it is appended or badged through ProcessNewMsg.
            otherChatEventSys.AddHander(EEventType.ET_Notify_OtherChatChange, new EventSysCallBack(delegate(EEventType eventId, object p1, object p2)
            {
                if (m_open)
                {
                    bool showMessage = false;
                    CChatSys.ChatMessageItem chatMessageItem = (CChatSys.ChatMessageItem)p1;
                    if (chatMessageItem.m_chatType != ChatMessageType.System)
                    {
                        // The conversation partner: the recipient for a message this player sent,
                        // otherwise the sender. For example, an outgoing message to role 500 gives
                        // 500, and an incoming one from role 42 gives 42.
                        long roleId = (chatMessageItem.m_sendToRole != null) ? chatMessageItem.m_sendToRole.m_roleId : chatMessageItem.m_roleId;
                        if (chatMessageItem.m_sendToRole != null || !FriendSys.instance.InBlackList(roleId))
                        {
                            showMessage = true;
                        }
                        if (this.m_curType == ChatMessageType.Private)
                        {
                            // The contact list can reorder when a message arrives, so the selected
                            // button index is looked up again from the remembered role id before
                            // the buttons are rebuilt.
                            ChatMainWindow.m_select_privateBtn_index = CChatSys.Instance.GetRoleIndexInList(ChatMainWindow.m_select_privateChat_roleID);
                            this.InitPrivateChatBtn();
                            if (ChatMainWindow.m_select_privateChat_roleID == roleId && showMessage)
                            {
                                // Calling ProcessNewMsg with World first lights the World badge
                                // only when the message is itself a World message, because this
                                // tab is not World.
                                this.ProcessNewMsg(ChatMessageType.World, chatMessageItem.m_chatType);
                                this.ProcessShowPrivateNewMsg();
                            }
                        }
                        else if (showMessage)
                        {
                            // The first call handles the World tab, the second the message's own
                            // channel. For a World message both calls reach the World case. The
                            // second call adds nothing new, because hasShown_MainWindow is already
                            // set on every row the first call drew.
                            this.ProcessNewMsg(ChatMessageType.World, chatMessageItem.m_chatType);
                            this.ProcessNewMsg(chatMessageItem.m_chatType, chatMessageItem.m_chatType);
                        }
                    }
                }
            }));
        }
        else if (state == 0)
        {
            // Later opens with state 0 return to whichever tab was last shown. Its highlight is
            // still set from before, so only the visible root and the Private badge are adjusted.
            if (this.m_curType == ChatMessageType.Private)
            {
                base.SetActive(this.m_rootTrans, false);
                base.SetActive(this.scrollView_private_root, true);
                base.SetActive(base.GetTrans(base.GetTrans("btn_private"), "ico_new"), false);
            }
            else
            {
                base.SetActive(this.m_rootTrans, true);
                base.SetActive(this.scrollView_private_root, false);
                base.SetActive(base.GetTrans(base.GetTrans("btn_private"), "ico_new"), CChatSys.Instance.saveNetDatahasPirvate_MainWindow);
                CChatSys.Instance.saveNetDatahasPirvate_MainWindow = false;
            }
            this.showWindowByType(this.m_curType);
        }
        else if (state == 100)
        {
            base.SetActive(this.m_rootTrans, true);
            base.SetActive(this.scrollView_private_root, false);
            this.setBtnStatus(ChatMessageType.TeamFuenben);
            CChatSys.Instance.saveNetDatahasPirvate_MainWindow = false;
            this.showWindowByType(ChatMessageType.TeamFuenben);
        }
        else if (state == 0x65)
        {
            base.SetActive(this.m_rootTrans, true);
            base.SetActive(this.scrollView_private_root, false);
            this.setBtnStatus(ChatMessageType.RTPVP_3v3Team);
            CChatSys.Instance.saveNetDatahasPirvate_MainWindow = false;
            this.showWindowByType(ChatMessageType.RTPVP_3v3Team);
        }
        else
        {
            // On a later open the previous highlight is cleared by hand through
            // m_curActiveBtnTrans, because m_curType may still hold an older tab that setBtnStatus
            // would not see as changed.
            base.SetActive(this.m_rootTrans, false);
            base.SetActive(this.scrollView_private_root, true);
            if (this.m_curActiveBtnTrans != null)
            {
                base.SetActive(base.GetTrans(this.m_curActiveBtnTrans, "ico_select"), false);
            }
            this.showWindowByType(ChatMessageType.Private);
            base.SetActive(base.GetTrans(base.GetTrans("btn_private"), "ico_select"), true);
            this.m_curActiveBtnTrans = base.GetTrans("btn_private");
            base.SetActive(base.GetTrans(base.GetTrans("btn_private"), "ico_new"), false);
        }
        // The four button slots run left to right: area_position, guild_position,
        // private_position, pveteam_position (x = -32.2, 115.1, 262.6, 410.1). In TeamFuenben play
        // the Area button is hidden and Sociaty, Private and team each move one slot left to close
        // the gap.
        if (GameState.m_currentGameType == GameType.TYPE_TeamFuBen && GameRoot.Instance.GetCurStateType() == EGameStateType.GameState)
        {
            base.SetActive(base.GetTrans("btn_area"), false);
            base.SetActive(base.GetTrans("btn_team"), true);
            base.GetTrans("btn_sociaty").localPosition = this.area_position;
            base.GetTrans("btn_private").localPosition = this.guild_position;
            base.GetTrans("btn_team").localPosition = this.private_position;
        }
        else if ((int)CChatSys.Instance.GetCurAreaChatType() == 0 || (CChatSys.Instance.GetCurAreaChatType() == CChatSys.AreaChatType.GUILD_YABIAO || CChatSys.Instance.GetCurAreaChatType() == CChatSys.AreaChatType.GUILD_BOSSWAR) || CPveTeamRuningMap.Instance.CheckInWarMap())
        {
            base.SetActive(base.GetTrans("btn_area"), false);
            base.GetTrans("btn_sociaty").localPosition = this.area_position;
            base.GetTrans("btn_private").localPosition = this.guild_position;
            if (CPveTeamRuningMap.Instance.CheckInWarMap())
            {
                base.SetActive(base.GetTrans("btn_team"), true);
                base.GetTrans("btn_team").localPosition = this.private_position;
            }
            else
            {
                base.SetActive(base.GetTrans("btn_team"), false);
            }
        }
        else if (CChatSys.Instance.GetCurAreaChatType() == CChatSys.AreaChatType.RealTime_3V3 || CChatSys.Instance.GetCurAreaChatType() == CChatSys.AreaChatType.TigerVsDragon)
        {
            base.SetActive(base.GetTrans("btn_area"), true);
            base.SetActive(base.GetTrans("btn_team"), true);
            base.GetTrans("btn_team").localPosition = this.pveteam_position;
            base.GetTrans("btn_sociaty").localPosition = this.guild_position;
            base.GetTrans("btn_private").localPosition = this.private_position;
        }
        else
        {
            // Default layout: the team button appears only when the player has a non-zero PVE team
            // id, or is in scene type 7 and in a TigerVsDragon team.
            base.SetActive(base.GetTrans("btn_area"), true);
            if (PveTeamDataMgr.Instance.MyTeamInfo.teamID != 0)
            {
                base.SetActive(base.GetTrans("btn_team"), true);
                base.GetTrans("btn_team").localPosition = this.pveteam_position;
            }
            else if (SceneManager.Instance.m_curSceneType == 7 && CTigerVsDragonSys.Instance.CheckSelfInTeam())
            {
                base.SetActive(base.GetTrans("btn_team"), true);
                base.GetTrans("btn_team").localPosition = this.pveteam_position;
            }
            else
            {
                base.SetActive(base.GetTrans("btn_team"), false);
            }
            base.GetTrans("btn_sociaty").localPosition = this.guild_position;
            base.GetTrans("btn_private").localPosition = this.private_position;
        }
        this.SetActive("setTranslate", LocalSys.Instance.IsSMT());
    }
    
           
    /// <summary>
    /// Switches the window to one channel and draws its full history. It closes any role popup and
    /// sets m_curType, then clears the row map, stops voice playback and resets the auto-play
    /// button. For the chosen view it resets the scroll view with a two-entry list of zeroed
    /// CScrollGet values and the layout start. Types not listed in the switch, such as None or
    /// System, still set m_curType but draw nothing.
    /// </summary>
    private void showWindowByType(ChatMessageType type)
    {
        if (this.m_roleInfoGB != null)
        {
            this.DestoryRoleWindow();
        }
        this.m_curType = type;
        this.m_chatItemToChatInfoDic.Clear();
        CChatSys.Instance.StopPlayData();
        this.ResetAlphaTween();
        this.SetBtnAuto(this.m_curType);        
        if (type == ChatMessageType.Private)
        {
            // For Private only the total height and start positions are reset; the scroll bar is
            // looked up again but keeps its current visibility until updatePrivateScrollBarPara
            // runs.
            this.m_scrollViewPrivateItemTotalHeight = 0f;
            this.m_scrollBarTrans = base.GetTrans("scroll_bar");
            List<CScrollGet> arrayList = new List<CScrollGet>();
            arrayList.Clear();
            arrayList.Add(new CScrollGet(0, 0, null));
            arrayList.Add(new CScrollGet(0, 0, null));
            this.m_scrollView_private_item.GetScrollView(arrayList, true);
            this.m_private_btn_lastPos = this.m_private_startPos;
            this.m_private_item_lastPost = this.m_private_startPos;
        }
        else
        {
            // initScrollBarPara sets the height to zero, hides the bar and rereads the public
            // camera's visible size before any row is added.
            this.initScrollBarPara();
            List<CScrollGet> arrayList2 = new List<CScrollGet>();
            arrayList2.Clear();
            arrayList2.Add(new CScrollGet(0, 0, null));
            arrayList2.Add(new CScrollGet(0, 0, null));
            this.m_scrollView.GetScrollView(arrayList2, true);
            this.m_lastItemPos = this.m_startPos;
        }
        switch (type)
        {
            case ChatMessageType.World:
                this.ProcessWorldChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.Area:
                this.ProcessAreaChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.Sociaty:
                this.ProcessSociatyChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.Private:
                this.ProcessPrivateChatInfo();
                this.InitPrivateChatBtn();
                this.InitPrivateChatItem();
                break;
            case ChatMessageType.PveTeam:
                this.ProcessTeamChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.RTPVP_3v3Team:
                this.ProcessTeamChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.TeamFuenben:
                this.ProcessTeamChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.TigerVsDragon:
                this.ProcessTeamChatInfo();
                this.InitWindowChatItemByType(type);
                break;
        }
    }
    
    /// <summary>
    /// Applies one new message. When msgType is the open tab, ShowProcessNewMsgByType appends every
    /// unshown message; otherwise that tab's new-message badge is lit. The World badge also needs
    /// itemType to be World, because the OtherChatChange handler calls this with World for every
    /// message. Private only ever badges: appending on the open Private tab is done by
    /// ProcessShowPrivateNewMsg. All four team types share btn_team.
    /// </summary>
    private void ProcessNewMsg(ChatMessageType msgType, ChatMessageType itemType = ChatMessageType.None)
    {        
        switch (msgType)
        {
            case ChatMessageType.World:
                if (this.m_curType == msgType)
                {
                    this.ShowProcessNewMsgByType(msgType);
                }
                else
                {
                    if (itemType == ChatMessageType.World)
                    {
                        base.SetActive(base.GetTrans(base.GetTrans("btn_world"), "ico_new"), true);
                    }
                }
                break;
            case ChatMessageType.Area:
                if (this.m_curType == msgType)
                {
                    this.ShowProcessNewMsgByType(msgType);
                }
                else
                {
                    base.SetActive(base.GetTrans(base.GetTrans("btn_area"), "ico_new"), true);
                }
                break;
            case ChatMessageType.Sociaty:
                if (this.m_curType == msgType)
                {
                    this.ShowProcessNewMsgByType(msgType);
                }
                else
                {
                    base.SetActive(base.GetTrans(base.GetTrans("btn_sociaty"), "ico_new"), true);
                }
                break;
            case ChatMessageType.Private:
                if (this.m_curType != msgType)
                {                    
                    base.SetActive(base.GetTrans(base.GetTrans("btn_private"), "ico_new"), true);
                }
                break;
            case ChatMessageType.PveTeam:
            case ChatMessageType.RTPVP_3v3Team:
            case ChatMessageType.TeamFuenben:
            case ChatMessageType.TigerVsDragon:
                if (this.m_curType == msgType)
                {
                    this.ShowProcessNewMsgByType(msgType);
                }
                else
                {
                    base.SetActive(base.GetTrans(base.GetTrans("btn_team"), "ico_new"), true);
                }
                break;
        }
    }
    

    /// <summary>
    /// Each public channel setup resets the row count so the first row lands at m_startPos, clears
    /// the tab's new badge and sets the input placeholder text.
    /// </summary>
    private void ProcessWorldChatInfo()
    {
        this.m_lastItemRowNum = 0;
        base.SetActive(base.GetTrans(base.GetTrans("btn_world"), "ico_new"), false);
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }
    
    private void ProcessAreaChatInfo()
    {
        this.m_lastItemRowNum = 0;
        base.SetActive(base.GetTrans(base.GetTrans("btn_area"), "ico_new"), false);
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }
    
    private void ProcessTeamChatInfo()
    {
        this.m_lastItemRowNum = 0;
        base.SetActive(base.GetTrans(base.GetTrans("btn_team"), "ico_new"), false);
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }
    
    private void ProcessSociatyChatInfo()
    {
        this.m_lastItemRowNum = 0;
        base.SetActive(base.GetTrans(base.GetTrans("btn_sociaty"), "ico_new"), false);
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }
    
    /// <summary>
    /// The placeholder names the selected contact when setPrivateChatPara finds one at the stored
    /// index; otherwise a generic text is used. Private rows from the previous conversation are
    /// hidden before redrawing.
    /// </summary>
    private void ProcessPrivateChatInfo()
    {
        this.m_lastPrivateItemRowNum = 0;
        base.SetActive(base.GetTrans(base.GetTrans("btn_private"), "ico_new"), false);
        if (!this.setPrivateChatPara())
        {
            this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400006));
        }
        else
        {
            this.m_chatInput.SetInputTextDefaultText(string.Concat(new object[]
            {
                TextData.GetText(400007),
                this.m_curPrivateChatRoleName,
                TextData.GetText(400008)
            }));
        }
        this.SetPrivateChatListTransToFalse();
    }
    
    /// <summary>
    /// Loads the channel's history. Area reads the list for the current area chat type; the other
    /// public types read by channel. Any other type leaves m_showMsgList as it was. Every message
    /// is marked shown, even a blacklisted one that is skipped, so ShowProcessNewMsgByType will not
    /// revisit it.
    /// </summary>
    private void InitWindowChatItemByType(ChatMessageType type)
    {
        if (type == ChatMessageType.Area)
        {
            this.m_showMsgList = CChatSys.Instance.GetAreaChatDataByType(CChatSys.Instance.GetCurAreaChatType());
        }
        else if (type == ChatMessageType.Sociaty || type == ChatMessageType.World || type == ChatMessageType.TeamFuenben || type == ChatMessageType.PveTeam || type == ChatMessageType.RTPVP_3v3Team || type == ChatMessageType.TeamFuenben || type == ChatMessageType.TigerVsDragon)
        {
            this.m_showMsgList = CChatSys.Instance.GetChatDataList(type);
        }
        // Dragging is enabled only when there is at least one message to scroll.
        this.m_scrollView.setDragCameraTouched(this.m_showMsgList.Count > 0);
        for (int i = 0; i < this.m_showMsgList.Count; i++)
        {
            this.m_showMsgList[i].hasShown_MainWindow = true;
            if (this.m_showMsgList[i].m_sendToRole != null || !FriendSys.instance.InBlackList((long)this.m_showMsgList[i].m_roleId))
            {
                // speedNum is the message count, so each camera tween lasts 0.1 / count seconds;
                // 20 messages give 0.005 s per row. With no messages the loop does not run, so the
                // division never sees zero.
                this.addMsgItem(i, this.m_showMsgList[i], (float)this.m_showMsgList.Count);
            }
        }
    }
    
    /// <summary>
    /// Appends only messages whose hasShown_MainWindow is false and sets the flag, so each message
    /// is drawn once however often a change event arrives. speedNum 1 gives each row a 0.1 s camera
    /// tween.
    /// </summary>
    private void ShowProcessNewMsgByType(ChatMessageType type)
    {
        if (type == ChatMessageType.Area)
        {
            this.m_showMsgList = CChatSys.Instance.GetAreaChatDataByType(CChatSys.Instance.GetCurAreaChatType());
        }
        else if (type == ChatMessageType.Sociaty || type == ChatMessageType.World || type == ChatMessageType.PveTeam || type == ChatMessageType.RTPVP_3v3Team || type == ChatMessageType.TeamFuenben || type == ChatMessageType.TigerVsDragon)
        {
            this.m_showMsgList = CChatSys.Instance.GetChatDataList(type);
        }
        this.m_scrollView.setDragCameraTouched(this.m_showMsgList.Count > 0);
        for (int i = 0; i < this.m_showMsgList.Count; i++)
        {
            if (!this.m_showMsgList[i].hasShown_MainWindow)
            {
                this.m_showMsgList[i].hasShown_MainWindow = true;
                // Same blacklist rule as the full draw: skip a blacklisted sender unless the
                // message is one this player sent.
                if (this.m_showMsgList[i].m_sendToRole != null || !FriendSys.instance.InBlackList((long)this.m_showMsgList[i].m_roleId))
                {
                    this.addMsgItem(i, this.m_showMsgList[i], 1f);
                }
            }
        }
    }
    
    /// <summary>
    /// Resolves the contact at the static selected index and copies its id, name, icon, level and
    /// VIP into fields. It returns false and leaves every field unchanged when no contact is at
    /// that index, for example when the list is empty.
    /// </summary>
    private bool setPrivateChatPara()
    {
        CRoleInfo privateChatRoleByIndex = CChatSys.Instance.GetPrivateChatRoleByIndex(ChatMainWindow.m_select_privateBtn_index);
        if (privateChatRoleByIndex != null)
        {
            ChatMainWindow.m_select_privateChat_roleID = privateChatRoleByIndex.m_roleId;
            this.m_curPrivateChatRoleId = privateChatRoleByIndex.m_roleId;
            this.m_curPrivateChatRoleName = privateChatRoleByIndex.m_roleName;
            this.m_curPrivateChatIcon = privateChatRoleByIndex.m_roleIco;
            this.m_curPrivateRoleLevel = (int)privateChatRoleByIndex.m_roleLevel;
            this.m_curPrivateRoleVip = privateChatRoleByIndex.m_vipLevel;
            return true;
        }
        return false;
    }
    
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    
    /// <summary>
    /// CheckBtnCanClick can drop the click before anything else runs. Contact buttons carry index
    /// and role id in their names, so any name containing _private_chat_btn is normalized for the
    /// switch, while ChangePrivateBtn still gets the full name. The chat input sees every click
    /// first, and HandleItemClick runs after the switch for every click.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {       
        if (!base.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string widgetName = gb.name;
        if (widgetName.Contains("_private_chat_btn"))
        {
            widgetName = "private_chat_btn";
        }        
        this.m_chatInput.Click(widgetName, this.m_curType, (int)ChatMainWindow.m_select_privateBtn_index);
        switch (widgetName)
        {
            // Both buttons close the window through the normal close path in InitWindow.
            case "btn_hide":
            case "btn_disableOther":
                this.InitWindow(false, 0);
                break;
            // Tab switch pattern used by every channel button: nothing happens if the tab is
            // already open. Otherwise auto-translate is turned off, the roots are toggled, the
            // public rows are hidden, the highlight is moved and the channel is drawn.
            // setBtnStatus must come before showWindowByType because it needs the old m_curType.
            case "btn_world":
                if (this.m_curType != ChatMessageType.World)
                {
                    SMTTranslateSys.Instance.SetAutoTranslate(false);
                    this.RefreshAutoTranslate();
                    base.SetActive(this.m_rootTrans, true);
                    base.SetActive(this.scrollView_private_root, false);
                    this.SetChatListTransToFalse();
                    this.setBtnStatus(ChatMessageType.World);
                    this.showWindowByType(ChatMessageType.World);
                }
                break;
            case "btn_area":
                if (this.m_curType != ChatMessageType.Area)
                {
                    SMTTranslateSys.Instance.SetAutoTranslate(false);
                    this.RefreshAutoTranslate();
                    base.SetActive(this.m_rootTrans, true);
                    base.SetActive(this.scrollView_private_root, false);
                    this.SetChatListTransToFalse();
                    this.setBtnStatus(ChatMessageType.Area);
                    this.showWindowByType(ChatMessageType.Area);
                }
                break;
            case "btn_sociaty":
                if (this.m_curType != ChatMessageType.Sociaty)
                {
                    SMTTranslateSys.Instance.SetAutoTranslate(false);
                    this.RefreshAutoTranslate();
                    base.SetActive(this.m_rootTrans, true);
                    base.SetActive(this.scrollView_private_root, false);
                    this.SetChatListTransToFalse();
                    this.setBtnStatus(ChatMessageType.Sociaty);
                    this.showWindowByType(ChatMessageType.Sociaty);
                }
                break;
            // No SetChatListTransToFalse here: the public root itself is hidden, and
            // ProcessPrivateChatInfo hides the Private rows before redrawing.
            case "btn_private":
                if (this.m_curType != ChatMessageType.Private)
                {
                    SMTTranslateSys.Instance.SetAutoTranslate(false);
                    this.RefreshAutoTranslate();
                    base.SetActive(this.m_rootTrans, false);
                    base.SetActive(this.scrollView_private_root, true);
                    this.setBtnStatus(ChatMessageType.Private);
                    this.showWindowByType(ChatMessageType.Private);
                }
                break;
            case "btn_team":
                {
                    // One team button serves four channels; the current team chat type picks which
                    // one opens, and any other type leaves the click with no effect.
                    CChatSys.TeamChatType curTeamChatType = CChatSys.Instance.GetCurTeamChatType();
                    if (curTeamChatType == CChatSys.TeamChatType.PveTeam)
                    {
                        if (this.m_curType != ChatMessageType.PveTeam)
                        {
                            SMTTranslateSys.Instance.SetAutoTranslate(false);
                            this.RefreshAutoTranslate();
                            base.SetActive(this.m_rootTrans, true);
                            base.SetActive(this.scrollView_private_root, false);
                            this.SetChatListTransToFalse();
                            this.setBtnStatus(ChatMessageType.PveTeam);
                            this.showWindowByType(ChatMessageType.PveTeam);
                        }
                    }
                    else if (curTeamChatType == CChatSys.TeamChatType.RTPVP_3v3)
                    {
                        if (this.m_curType != ChatMessageType.RTPVP_3v3Team)
                        {
                            SMTTranslateSys.Instance.SetAutoTranslate(false);
                            this.RefreshAutoTranslate();
                            base.SetActive(this.m_rootTrans, true);
                            base.SetActive(this.scrollView_private_root, false);
                            this.SetChatListTransToFalse();
                            this.setBtnStatus(ChatMessageType.RTPVP_3v3Team);
                            this.showWindowByType(ChatMessageType.RTPVP_3v3Team);
                        }
                    }
                    else if (curTeamChatType == CChatSys.TeamChatType.TeamFuenben)
                    {
                        if (this.m_curType != ChatMessageType.TeamFuenben)
                        {
                            SMTTranslateSys.Instance.SetAutoTranslate(false);
                            this.RefreshAutoTranslate();
                            base.SetActive(this.m_rootTrans, true);
                            base.SetActive(this.scrollView_private_root, false);
                            this.SetChatListTransToFalse();
                            this.setBtnStatus(ChatMessageType.TeamFuenben);
                            this.showWindowByType(ChatMessageType.TeamFuenben);
                        }
                    }
                    else if (curTeamChatType == CChatSys.TeamChatType.TigerVsDragon)
                    {
                        if (this.m_curType != ChatMessageType.TigerVsDragon)
                        {
                            SMTTranslateSys.Instance.SetAutoTranslate(false);
                            this.RefreshAutoTranslate();
                            base.SetActive(this.m_rootTrans, true);
                            base.SetActive(this.scrollView_private_root, false);
                            this.SetChatListTransToFalse();
                            this.setBtnStatus(ChatMessageType.TigerVsDragon);
                            this.showWindowByType(ChatMessageType.TigerVsDragon);
                        }
                    }
                    break;
                }
            case "btn_sender_name":
                {
                    // The name button sits inside a message row, so the row (its parent) is the
                    // map key. Clicks on rows that are no longer mapped do nothing.
                    Transform parent = gb.transform.parent;
                    CChatSys.ChatMessageItem chatItemInfo = this.GetChatItemInfo(parent.gameObject);
                    if (chatItemInfo == null)
                    {
                        break;
                    }
                    // The row index is the part of the row's name before the first underscore,
                    // such as 3 from "3_chat_content_item_World". The rename loops in addMsgItem
                    // and AddPrivateMsgItem keep this prefix in visual order once the pool
                    // recycles rows.
                    int rowIndex = int.Parse(parent.name.Split(new char[]
                    {
                        '_'
                    })[0]);
                    GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleId(rowIndex);
                    this.m_curChatTypeSelectedRole = this.m_curType;
                    CRoleInfo cRoleInfo = null;
                    if (this.m_curType == ChatMessageType.Private)
                    {
                        // In Private, clicking the name on this player's own message shows the
                        // recipient; otherwise the contact is looked up from the selected
                        // conversation and the row index.
                        if (chatItemInfo.m_roleId == (int)CAccMgr.Instance.RID)
                        {
                            cRoleInfo = chatItemInfo.m_sendToRole;
                        }
                        else
                        {
                            cRoleInfo = CChatSys.Instance.getPrivateCurSelectRoleInfo(ChatMainWindow.m_select_privateChat_roleID, rowIndex);
                        }
                    }
                    else
                    {
                        // Public messages carry the sender's details themselves, so a CRoleInfo is
                        // filled from the message with watch type 0.
                        cRoleInfo = new CRoleInfo();
                        cRoleInfo.m_roleId = (long)chatItemInfo.m_roleId;
                        cRoleInfo.m_roleName = chatItemInfo.m_senderName;
                        cRoleInfo.m_roleLevel = (ushort)chatItemInfo.m_roleLevel;
                        cRoleInfo.m_roleIco = chatItemInfo.m_icon;
                        cRoleInfo.m_watchType = 0;
                        cRoleInfo.m_vipLevel = chatItemInfo.m_vipLv;
                    }
                    // A role id of 0 opens nothing. The watch window receives the transform of the
                    // camera for the view that was clicked, Private or public.
                    if (cRoleInfo.m_roleId != 0L)
                    {
                        if (this.m_curType == ChatMessageType.Private)
                        {
                            CWatchPeopleData data = new CWatchPeopleData(gb.transform, cRoleInfo, this.camera_private_item.transform);
                            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
                        }
                        else
                        {
                            CWatchPeopleData data = new CWatchPeopleData(gb.transform, cRoleInfo, this.m_draggableCamera.transform);
                            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
                        }
                        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(cRoleInfo);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 0, "");
                    }
                    break;
                }
            case "private_chat_btn":
                // Switches conversation from the clicked button's name, then translates the chat
                // data again for the newly selected contact.
                this.ChangePrivateBtn(gb.name);
                SMTTranslateSys.Instance.TransleateAllChatData(this.m_curType, ChatMainWindow.m_select_privateChat_roleID);
                break;
            case "record":
                // Plays only rows still mapped to a message whose m_type is 2 (voice). Any running
                // horn animation is reset first, so only one row animates; Update resets it again
                // once playback ends.
                if (this.m_chatItemToChatInfoDic.ContainsKey(gb.transform.parent.gameObject))
                {
                    CChatSys.ChatMessageItem chatMessageItem = this.m_chatItemToChatInfoDic[gb.transform.parent.gameObject];
                    if (chatMessageItem.m_type == 2)
                    {
                        this.ResetAlphaTween();
                        CChatSys.Instance.PlayClipData(chatMessageItem.m_voice, chatMessageItem.voice_length, chatMessageItem.voice_time);
                        this.alphaTween = this.GetTrans(gb.transform, "horn_record").GetComponent<TweenAlpha>();
                        this.PlayAlphaTween();
                    }
                }
                break;
            case "btn_auto":
                {
                    // Auto-play is kept per channel; the icon shows the new value, which is the
                    // inverse of the value read.
                    bool isAutoPlay = CChatSys.Instance.IsAutoPlay(this.m_curType);
                    base.SetActive(base.GetTrans(base.GetTrans("btn_auto"), "ico"), !isAutoPlay);
                    CChatSys.Instance.SetAutoPlay(this.m_curType, !isAutoPlay);
                    break;
                }
            case "translateLang":
                {
                    // Flips auto-translate and translates the open tab again. Private passes the
                    // selected contact's role id, the other tabs pass 0.
                    bool isAutoTranslate = SMTTranslateSys.Instance.IsAutoTranslate();
                    SMTTranslateSys.Instance.SetAutoTranslate(!isAutoTranslate);
                    this.SetActive(base.GetTrans(base.GetTrans("translateLang"), "ico"), !isAutoTranslate);
                    if (this.m_curType == ChatMessageType.Private)
                    {
                        SMTTranslateSys.Instance.TransleateAllChatData(this.m_curType, ChatMainWindow.m_select_privateChat_roleID);
                    }
                    else
                    {
                        SMTTranslateSys.Instance.TransleateAllChatData(this.m_curType, 0L);
                    }
                    break;
                }
        }
        this.HandleItemClick(gb);
    }
    
    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetPressed(pressObj);
        // When the chat input reports the press as its own, the horn animation on any voice row is
        // stopped.
        if (this.m_chatInput.ChatInputWidgetPressed(pressObj.m_GameObject.transform))
        {
            this.ResetAlphaTween();
        }
    }
    
    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetRelease(pressObj);
        this.m_chatInput.ChatInputWidgetRelease(pressObj.m_GameObject.transform, this.m_curType, (int)ChatMainWindow.m_select_privateBtn_index);
    }
    
    /// <summary>
    /// Pooled rows are only hidden, not destroyed or removed from the list, so later draws reuse
    /// them by index.
    /// </summary>
    private void SetChatListTransToFalse()
    {
        foreach (Transform current in this.m_transList)
        {
            base.SetActive(current, false);
        }
    }
    
    private void SetPrivateChatListTransToFalse()
    {
        foreach (Transform current in this.m_private_item_transList)
        {
            base.SetActive(current, false);
        }
    }
    
    /// <summary>
    /// Only World system messages that carry an action react to a row click. addMsgItem enables the
    /// row collider only for system messages, so other rows do not receive the click at all.
    /// </summary>
    private void HandleItemClick(GameObject gb)
    {
        if (!this.m_chatItemToChatInfoDic.ContainsKey(gb))
        {
            return;
        }
        CChatSys.ChatMessageItem chatMessageItem = this.m_chatItemToChatInfoDic[gb];
        if (chatMessageItem.m_chatType == ChatMessageType.World && chatMessageItem.m_systemType != SystemMsgType.SystemMsg_None && chatMessageItem.m_systemAction != null)
        {
            chatMessageItem.m_systemAction();
        }
    }
    
    /// <summary>
    /// Returns null for anything that is not a currently mapped message row.
    /// </summary>
    public CChatSys.ChatMessageItem GetChatItemInfo(GameObject gb)
    {
        if (this.m_chatItemToChatInfoDic.ContainsKey(gb))
        {
            return this.m_chatItemToChatInfoDic[gb];
        }
        return null;
    }


    private void showRoleWindow(Transform parentTrans)
    {
        this.m_roleInfoGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "chat_role_info_item", RessStorgeType.RST_Never, false, false);
        Transform roleInfoTrans = this.m_roleInfoGB.transform;
        roleInfoTrans.parent = base.GetTrans(parentTrans, "btn_sender_name");
        roleInfoTrans.localScale = Vector3.one;
        if (parentTrans.localPosition.y > -120f)
        {
            roleInfoTrans.localPosition = new Vector3(50f, -40f, 0f);
        }
        else
        {
            roleInfoTrans.localPosition = new Vector3(50f, 40f, 0f);
        }
    }
    
    /// <summary>
    /// The reference is cleared so that showWindowByType's null check stops trying to destroy it
    /// again.
    /// </summary>
    private void DestoryRoleWindow()
    {
        UnityEngine.Object.Destroy(this.m_roleInfoGB);
        this.m_roleInfoGB = null;
    }
    
    /// <summary>
    /// Highlights the new tab and unhighlights the old one; does nothing when the type is
    /// unchanged. btnName[index - 1] only picks the right button if the enum values of World, Area,
    /// Sociaty and Private are 1 to 4 in btnName order. None is never used as an index, since it
    /// has no button.
    /// </summary>
    private void setBtnStatus(ChatMessageType type)
    {
        if (type != this.m_curType)
        {
            int index = this.GetIndex(type);
            base.SetActive(base.GetTrans(base.GetTrans(this.btnName[index - 1]), "ico_select"), true);
            this.m_curActiveBtnTrans = base.GetTrans(this.btnName[index - 1]);
            if (this.m_curType != ChatMessageType.None)
            {
                int curIndex = this.GetIndex(this.m_curType);
                base.SetActive(base.GetTrans(base.GetTrans(this.btnName[curIndex - 1]), "ico_select"), false);
            }
        }
    }
    
    /// <summary>
    /// Every team channel maps to 5, which selects btn_team in btnName. All other types use their
    /// enum value directly.
    /// </summary>
    private int GetIndex(ChatMessageType type)
    {
        if (type == ChatMessageType.PveTeam || type == ChatMessageType.RTPVP_3v3Team || type == ChatMessageType.TeamFuenben || type == ChatMessageType.TigerVsDragon)
        {
            return 5;
        }
        return (int)type;
    }
    
    /// <summary>
    /// Builds one public chat row. isOwnPrivateMsg marks a private message this player sent, but is false on
    /// the tr language. For such a row the VIP badge shows the recipient's VIP level, to match the
    /// name shown. isWorldSystemMsg marks a world system message, which shows the horn icon.
    /// </summary>
    private void addMsgItem(int index, CChatSys.ChatMessageItem chatItem, float speedNum)
    {
        bool isOwnPrivateMsg = chatItem.m_roleId == (int)CAccMgr.Instance.RID && chatItem.m_sendToRole != null && LocalSys.Instance.Language != EnumLocalLanguage.tr;
        bool isWorldSystemMsg = chatItem.m_chatType == ChatMessageType.World && chatItem.m_systemType != SystemMsgType.SystemMsg_None;
        int vipLevel = chatItem.m_vipLv;
        if (isOwnPrivateMsg)
        {
            vipLevel = chatItem.m_sendToRole.m_vipLevel;
        }
        string msgText = this.AssembleMsg(chatItem, vipLevel, isOwnPrivateMsg);
        // Emotion codes are replaced by spaces of the 30-pixel emotion width so the line count is
        // measured on text of the real width, while msgText, with the codes, is what gets
        // displayed.
        string newLabel = CChatSys.Instance.ReplaceEmotionBySpace(msgText, 30);
        // Only the prefix through the sender's name is measured, so the name button's collider
        // covers the name rather than the whole message.
        string strInBoxColider = this.GetStrInBoxColider(chatItem, vipLevel, isOwnPrivateMsg);
        int rowNum = CChatSys.Instance.computeMsgLabelNum(this.txt_test_content, newLabel, 30);
        Transform chatItemTrans = this.GetChatItemTrans(index);
        // Only system messages get a clickable row collider, which is what lets HandleItemClick
        // run their action.
        if (chatItem.m_systemType == SystemMsgType.SystemMsg_None)
        {
            chatItemTrans.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            chatItemTrans.GetComponent<BoxCollider>().enabled = true;
        }
        // The row is placed using the previous row's line count, and m_lastItemRowNum only takes
        // this row's count after drawing. Each row therefore moves down by the height of the row
        // above it.
        this.SetTrans(chatItemTrans, this.m_lastItemRowNum);
        CChatSys.Instance.SetChatItemTransBG(chatItem.m_chatType, chatItemTrans);
        base.SetActive(base.GetTrans(chatItemTrans, "horn"), isWorldSystemMsg);
        Transform vipTrans = CChatSys.Instance.SetChatItemVIP(chatItemTrans, vipLevel);
        this.SetBoxColiderSize(chatItemTrans, strInBoxColider, this.txt_test_content, chatItem);
        if (chatItem.m_type == 1)
        {
            base.SetActive(base.GetTrans(chatItemTrans, "record"), false);
        }
        else if (chatItem.m_type == 2)
        {
            Transform recordTrans = base.GetTrans(chatItemTrans, "record");
            base.SetActive(base.GetTrans(chatItemTrans, "record"), true);
            // Voice rows show the duration, as "[370f03]" plus seconds plus "s", and the record
            // widget is resized to the duration. Text rows (m_type 1) hide the widget.
            base.SetLabel(base.GetTrans(base.GetTrans(chatItemTrans, "record"), "txt"), "[370f03]" + chatItem.voice_time + "s");
            this.SetRecordSize(chatItemTrans, chatItem);
            // A recycled row may still have a running horn animation from its previous message; it
            // is reset so the new message does not appear to be playing.
            if (base.GetTrans(recordTrans, "horn_record").GetComponent<TweenAlpha>().enabled)
            {
                this.ResetAlphaTween();
            }
        }
        // VIP badge position depends on the row kind and locale. World system rows use the zudui
        // offsets, own Private rows use per-locale positions, all others the normal offset. IsArab
        // builds use positive x values, so the badge sits on the right side.
        if (vipTrans != null)
        {
            if (isWorldSystemMsg)
            {
                if (LocalSys.Instance.IsArab)
                {
                    vipTrans.localPosition = this.arab_vip_zudui;
                }
                else
                {
                    vipTrans.localPosition = this.vip_zudui;
                }
            }
            else if (isOwnPrivateMsg)
            {
                if (LocalSys.Instance.IsArab)
                {
                    vipTrans.localPosition = this.arab_vip_private_me_chat;
                }
                else if (LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
                {
                    vipTrans.localPosition = new Vector3(-249.1f, -11.6f, 0f);
                }
                else if (LocalSys.Instance.Language == EnumLocalLanguage.tr)
                {
                    vipTrans.localPosition = new Vector3(-227.5f, -11.6f, 0f);
                }
                else if (LocalSys.Instance.Language == EnumLocalLanguage.ru)
                {
                    vipTrans.localPosition = new Vector3(-359.23f, -11.6f, 0f);
                }
                else
                {
                    vipTrans.localPosition = this.vip_private_me_chat;
                }
            }
            else if (LocalSys.Instance.IsArab)
            {
                vipTrans.localPosition = this.arab_vip_normal;
            }
            else
            {
                vipTrans.localPosition = this.vip_normal;
            }
        }
        CChatSys.Instance.ShowChatContent_ContainEmotion(chatItemTrans, msgText, newLabel, 30, EmotionType.PIXEL_30);
        // Recorded after layout so the next row is stepped down by this row's height.
        this.m_lastItemRowNum = rowNum;
        this.updateScrollBarPara(index, rowNum);
        this.MoveScrollCamera(speedNum);
        // A recycled row may still map to an older message; the entry is replaced so clicks
        // resolve to the new message.
        if (this.m_chatItemToChatInfoDic.ContainsKey(chatItemTrans.gameObject))
        {
            this.m_chatItemToChatInfoDic.Remove(chatItemTrans.gameObject);
        }
        this.m_chatItemToChatInfoDic.Add(chatItemTrans.gameObject, chatItem);
        // Once the pool is full, rows have been recycled out of order. Every active child is
        // renamed with a running index so the number before the first underscore matches its
        // visual position for btn_sender_name.
        if (this.m_transList.Count == this.chatItemNum)
        {
            Transform scrollRootTrans = base.GetTrans(this.m_rootTrans, "scroll_view_root");
            int activeIndex = 0;
            for (int i = 0; i < scrollRootTrans.childCount; i++)
            {
                Transform child = scrollRootTrans.GetChild(i);
                if (child.gameObject.activeSelf)
                {
                    child.name = activeIndex + "_chat_content_item_Private_x";
                    activeIndex++;
                }
            }
        }
    }
    
    /// <summary>
    /// Builds the displayed NGUI rich text. It starts with eight spaces, adds locale padding and a
    /// per-channel coloured sender name in 【】, then the body in [ffe1ad] and the time. The leading
    /// spaces leave room for the VIP badge, horn and record widgets, which are placed over the
    /// label. Colour tags close with [-].
    /// </summary>
    private string AssembleMsg(CChatSys.ChatMessageItem item, int vipLevel, bool isOwn)
    {
        string timeStr = CChatSys.Instance.GetTimeStr(item.m_recTime);
        string text = "        ";

        if (LocalSys.Instance.IsRussia())
        {
            text += "  ";
        }        
        if (item.m_chatType == ChatMessageType.World)
        {
            if (LocalSys.Instance.IsMIRALIO)
            {
                text += "           ";
            }
            // Six more spaces make room for the VIP badge when the sender has a VIP level above 0.
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "      "
                });
            }
            // System messages get six extra spaces for the horn icon and a red name; normal World
            // senders get a gold name.
            text = ((item.m_systemType == SystemMsgType.SystemMsg_None) ? TortaDorTools.AssembleStr(new object[]
            {
                text,
                "[f6b202]",
                "【" + item.m_senderName + "】",
                "[-]",
                ":",
                " "
            }) : TortaDorTools.AssembleStr(new object[]
            {
                text,
                "      ",
                "[ff0e0e]",
                "【" + item.m_senderName + "】",
                "[-]",
                ":",
                " "
            }));
        }
        if (item.m_chatType == ChatMessageType.Sociaty)
        {
            if (LocalSys.Instance.IsMIRALIO)
            {
                text += "           ";
            }
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "      "
                });
            }
            text = TortaDorTools.AssembleStr(new object[]
            {
                text,
                "[37c4ff]",
                "【" + item.m_senderName + "】",
                "[-]:",
                " "
            });
        }
        if (item.m_chatType == ChatMessageType.Area)
        {
            if (LocalSys.Instance.IsMIRALIO)
            {
                text += "           ";
            }
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "      "
                });
            }
            text = TortaDorTools.AssembleStr(new object[]
            {
                text,
                "[be72ff]",
                "【" + item.m_senderName + "】",
                "[-]:",
                " "
            });
        }
        // All four team channels share the same gold name colour. SMT builds pad two spaces, plus
        // two more when the language is TH.
        if (item.m_chatType == ChatMessageType.PveTeam || item.m_chatType == ChatMessageType.RTPVP_3v3Team || item.m_chatType == ChatMessageType.TeamFuenben || item.m_chatType == ChatMessageType.TigerVsDragon)
        {
            if (LocalSys.Instance.IsMIRALIO)
            {
                text += "           ";
            }
            else if (LocalSys.Instance.IsSMT())
            {
                LangEnum lang = MultilingualSys.Instance.GetLang();
                text += "  ";
                if (lang == LangEnum.TH)
                {
                    text += "  ";
                }
            }
            if (vipLevel > 0)
            {
                if (LocalSys.Instance.IsArab)
                {
                    text = TortaDorTools.AssembleStr(new object[]
                    {
                        text,
                        "        "
                    });
                }
                else
                {
                    text = TortaDorTools.AssembleStr(new object[]
                    {
                        text,
                        "      "
                    });
                }
            }
            text = TortaDorTools.AssembleStr(new object[]
            {
                text,
                "[f6b020]",
                "【" + item.m_senderName + "】",
                "[-]:",
                " "
            });
        }
        // Private messages name the other party. Own messages put the 400013 text and the
        // recipient in 【】, other messages put the bare sender name; both end with the 400008 text.
        // Outside IsArab builds the name is underlined with [u].
        if (item.m_chatType == ChatMessageType.Private)
        {
            if (LocalSys.Instance.IsMIRALIO)
            {
                text += "           ";
            }
            else if (LocalSys.Instance.IsSMT())
            {
                LangEnum lang = MultilingualSys.Instance.GetLang();
                text += "  ";
                if (lang == LangEnum.TH)
                {
                    text += "  ";
                }
            }
            else if (LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "      "
                });
            }
            else if (LocalSys.Instance.Language == EnumLocalLanguage.tr)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "  "
                });
            }
            else if (LocalSys.Instance.IsRussia())
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "  "
                });
            }
            if (LocalSys.Instance.IsArab)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "  "
                });
            }
            // On IsArab builds an own message puts the trimmed 400013 text before everything built
            // so far, VIP padding included; other builds append it after the VIP padding.
            if (LocalSys.Instance.IsArab)
            {
                if (isOwn && LocalSys.Instance.Language != EnumLocalLanguage.tr)
                {
                    if (vipLevel > 0)
                    {
                        text = TortaDorTools.AssembleStr(new object[]
                        {
                            "      ",
                            TextData.GetText(400013).Trim(),
                            text
                        });
                    }
                    else
                    {
                        text = TortaDorTools.AssembleStr(new object[]
                        {
                            TextData.GetText(400013).Trim(),
                            text
                        });
                    }
                }
                else if (vipLevel > 0)
                {
                    text = TortaDorTools.AssembleStr(new object[]
                    {
                        text,
                        "      "
                    });
                }
            }
            else
            {
                if (vipLevel > 0)
                {
                    text = TortaDorTools.AssembleStr(new object[]
                    {
                        text,
                        "        "
                    });
                }
                if (isOwn && LocalSys.Instance.Language != EnumLocalLanguage.tr)
                {
                    text = TortaDorTools.AssembleStr(new object[]
                    {
                        text,
                        TextData.GetText(400013).Trim()
                    });
                }
            }
            if (isOwn && LocalSys.Instance.Language != EnumLocalLanguage.tr)
            {
                if (LocalSys.Instance.IsArab)
                {
                    text = TortaDorTools.AssembleStr(new object[]
                    {
                        text,
                        "[06ff00]",
                        "【" + item.m_sendToRole.m_roleName + "】",
                        "[-]",
                        TextData.GetText(400008)
                    });
                }
                else
                {
                    text = TortaDorTools.AssembleStr(new object[]
                    {
                        text,
                        "[06ff00][u]",
                        "【" + item.m_sendToRole.m_roleName + "】",
                        "[/u]",
                        "[-]",
                        TextData.GetText(400008)
                    });
                }
            }
            else if (LocalSys.Instance.IsArab)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "[06ff00]",
                    item.m_senderName,
                    "[-]",
                    TextData.GetText(400008)
                });
            }
            else
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "[06ff00][u]",
                    item.m_senderName,
                    "[/u]",
                    "[-]",
                    TextData.GetText(400008)
                });
            }
        }
        string bodyText = string.Empty;
        bodyText = TortaDorTools.AssembleStr(new object[]
        {
            bodyText,
            "[ffe1ad]",
            item.m_content,
            "[-]"
        });
        // Voice messages are padded with 10 + t + t / 2 spaces (integer division) so the label
        // reaches past the record widget. For t = 5 that gives 10 + 5 + 2 = 17 spaces, beside a
        // widget 50 + 4 * 10 = 90 wide.
        if (item.m_type == 2)
        {
            int padCount = 10 + item.voice_time + item.voice_time / 2;
            for (int i = 0; i < padCount; i++)
            {
                bodyText = TortaDorTools.AssembleStr(new object[]
                {
                    bodyText,
                    " "
                });
            }
        }
        // The tr language puts one space before the time, all others four.
        if (LocalSys.Instance.Language == EnumLocalLanguage.tr)
        {
            bodyText = TortaDorTools.AssembleStr(new object[]
            {
                bodyText,
                " ",
                timeStr
            });
        }
        else
        {
            bodyText = TortaDorTools.AssembleStr(new object[]
            {
                bodyText,
                "    ",
                timeStr
            });
        }
        if (LocalSys.Instance.IsArab && item.m_systemType != SystemMsgType.SystemMsg_None)
        {
            text = TortaDorTools.AssembleStr(new object[]
            {
                text,
                bodyText
            });
        }
        else
        {
            text = TortaDorTools.AssembleStr(new object[]
            {
                text,
                bodyText
            });
        }
        return text;
    }
    
    /// <summary>
    /// Builds the measuring string for the name collider. It repeats AssembleMsg's prefix up to the
    /// name, with a smaller set of padding rules and without the body or time. SetBoxColiderSize
    /// prints it into the test label, and its printed width becomes the btn_sender_name collider
    /// and widget width.
    /// </summary>
    private string GetStrInBoxColider(CChatSys.ChatMessageItem item, int vipLevel, bool isOwn)
    {
        string text = "        ";
        if (item.m_chatType == ChatMessageType.World)
        {
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "      "
                });
            }
            if (item.m_systemType != SystemMsgType.SystemMsg_None)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "      ",
                    "【" + item.m_senderName + "】",
                    ":",
                    " "
                });
            }
            else
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "【" + item.m_senderName + "】",
                    ":",
                    " "
                });
            }
            if (LocalSys.Instance.Language == EnumLocalLanguage.ru)
            {
                text += "  ";
            }
        }
        if (item.m_chatType == ChatMessageType.Sociaty || item.m_chatType == ChatMessageType.Area || item.m_chatType == ChatMessageType.PveTeam || item.m_chatType == ChatMessageType.RTPVP_3v3Team || item.m_chatType == ChatMessageType.TeamFuenben || item.m_chatType == ChatMessageType.TigerVsDragon)
        {
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "      "
                });
            }
            text = TortaDorTools.AssembleStr(new object[]
            {
                text,
                "[f6b020]",
                "【" + item.m_senderName + "】",
                "[-]:",
                " "
            });
        }
        if (item.m_chatType == ChatMessageType.Private)
        {
            // Overseas builds add four spaces except on Russian builds and IsArab builds that are
            // not ME.
            if (LocalSys.Instance.IsOverSea())
            {
                if (!LocalSys.Instance.IsArab || LocalSys.Instance.IsME)
                {
                    if (!LocalSys.Instance.IsRussia())
                    {
                        text = TortaDorTools.AssembleStr(new object[]
                        {
                            text,
                            "    "
                        });
                    }
                }
            }
            // The 400013 text is added untrimmed here, while AssembleMsg trims it.
            if (isOwn)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    TextData.GetText(400013)
                });
            }
            if (LocalSys.Instance.Language == EnumLocalLanguage.ru && !isOwn)
            {
                text += "  ";
            }
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "      "
                });
            }
            if (isOwn)
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    "【" + item.m_sendToRole.m_roleName + "】",
                    TextData.GetText(400008)
                });
            }
            else
            {
                text = TortaDorTools.AssembleStr(new object[]
                {
                    text,
                    item.m_senderName,
                    TextData.GetText(400008)
                });
            }
        }
        return text;
    }
    
    /// <summary>
    /// Row pool for the public list, capped at chatItemNum (20). With 20 rows present, the oldest
    /// row (list head) is unmapped and moved to the tail for reuse without renaming; addMsgItem
    /// renames all rows afterwards. With fewer, an existing hidden row at the same index is reused
    /// and renamed. Otherwise a new row is instantiated, hooked to the drag camera and added.
    /// </summary>
    private Transform GetChatItemTrans(int index)
    {
        Transform itemTrans = null;
        if (this.m_transList.Count > this.chatItemNum - 1)
        {
            if (this.m_chatItemToChatInfoDic.ContainsKey(this.m_transList[0].gameObject))
            {
                this.m_chatItemToChatInfoDic.Remove(this.m_transList[0].gameObject);
            }
            itemTrans = this.m_transList[0];
            this.m_transList.RemoveAt(0);
            this.m_transList.Add(itemTrans);
        }
        else if (index < this.m_transList.Count)
        {
            itemTrans = this.m_transList[index];
            itemTrans.name = index + "_chat_content_item_" + this.m_curType.ToString();
        }
        if (itemTrans == null)
        {
            GameObject itemGO = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "chat_content1_item", RessStorgeType.RST_Never, false, false);
            itemGO.name = index + "_chat_content_item_" + this.m_curType.ToString();
            itemTrans = itemGO.transform;
            this.m_scrollView.SetDragCamera(itemTrans);
            this.m_transList.Add(itemTrans);
        }
        return itemTrans;
    }
    
    /// <summary>
    /// When content is taller than 266, the camera y is set to 266 minus the total height, so the
    /// newest row ends at the bottom. A total of 400 gives y = -134. The tween and the direct
    /// assignment both target that position.
    /// </summary>
    private void MoveScrollCamera(float speedNum)
    {
        if (this.m_totalScrollViewHeight > (float)this.m_scrollViewMoveHeight)
        {
            Vector3 localPosition = this.m_draggableCamera.transform.localPosition;
            localPosition.y = (float)this.m_scrollViewMoveHeight - this.m_totalScrollViewHeight;
            TweenPosition.Begin(this.m_draggableCamera.transform.gameObject, 0.1f / speedNum, localPosition);
            this.m_draggableCamera.transform.localPosition = localPosition;
        }
    }
    
    /// <summary>
    /// Shows the hidden test label, wraps and measures the string with NGUIText, then hides the
    /// label again. The collider is centred at half the printed width so it extends right from the
    /// button's left edge: 180 wide gives centre x 90 and size 180. IsArab builds keep their
    /// collider and only get the widget width.
    /// </summary>
    private void SetBoxColiderSize(Transform trans, string str, Transform test, CChatSys.ChatMessageItem item)
    {
        base.SetActive(test, true);
        base.SetLabel(test, str);
        string source;
        NGUIText.WrapText(str, out source, true);
        Vector2 printedSize = NGUIText.CalculatePrintedSize(source);
        BoxCollider nameCollider = base.GetTrans(trans, "btn_sender_name").GetComponent<BoxCollider>();
        UIWidget nameWidget = base.GetTrans(trans, "btn_sender_name").GetComponent<UIWidget>();
        base.SetActive(test, false);

        if (!LocalSys.Instance.IsArab)
        {
            nameCollider.center = new Vector3(printedSize.x / 2f, 0f, 0f);
            nameCollider.size = new Vector3(printedSize.x, printedSize.y, 1f);
        }        
        nameWidget.width = (int)printedSize.x;
    }
    
    /// <summary>
    /// Rows are parented under the public scroll root and placed by the previous row's line count:
    /// 0 restarts at y 133, then 1, 2 and 3 lines step 32.72, 61.5 and 91.5, and n ≥ 4 lines step
    /// 32.72 × n. Rows of 1, 2 and 1 lines are placed at 133, 100.28 and 38.78.
    /// </summary>
    private void SetTrans(Transform trans, int lastRowNum)
    {
        trans.parent = base.GetTrans(this.m_rootTrans, "scroll_view_root");
        trans.localScale = Vector3.one;
        Vector3 itemPos = Vector3.zero;
        if (lastRowNum == 0)
        {
            this.m_lastItemPos = this.m_startPos;
        }
        else if (lastRowNum == 1)
        {
            this.m_lastItemPos.y = this.m_lastItemPos.y - this.m_infoScrollViewScale1.y;
        }
        else if (lastRowNum == 2)
        {
            this.m_lastItemPos.y = this.m_lastItemPos.y - this.m_infoScrollViewScale2.y;
        }
        else if (lastRowNum == 3)
        {
            this.m_lastItemPos.y = this.m_lastItemPos.y - this.m_infoScrollViewScale3.y;
        }
        else
        {
            this.m_lastItemPos.y = this.m_lastItemPos.y - this.m_infoScrollViewScale1.y * (float)lastRowNum;
        }
        itemPos.y = this.m_lastItemPos.y;
        trans.localPosition = itemPos;
        NGUITools.SetActive(trans.gameObject, true);
    }
    
    /// <summary>
    /// Adds this row's height to the total; only counts 1 to 3 add height, so a row of 4 or more
    /// lines adds nothing here. The bar appears once the total exceeds the camera's visible height.
    /// m_dragBox starts at the camera start position, and its height, total minus visible, is the
    /// scroll range Update uses.
    /// </summary>
    private void updateScrollBarPara(int idx, int RowNum)
    {
        if (RowNum == 1)
        {
            this.m_totalScrollViewHeight += this.m_infoScrollViewScale1.y;
        }
        if (RowNum == 2)
        {
            this.m_totalScrollViewHeight += this.m_infoScrollViewScale2.y;
        }
        if (RowNum == 3)
        {
            this.m_totalScrollViewHeight += this.m_infoScrollViewScale3.y;
        }
        if (this.m_totalScrollViewHeight <= this.m_dragCameraVisibleSize.y)
        {
            base.SetActive(this.m_scrollBarTrans, false);
        }
        else
        {
            base.SetActive(this.m_scrollBarTrans, true);
        }
        this.m_dragBox = new Rect(this.m_dragCameraStartPos.x, this.m_dragCameraStartPos.y, -this.m_dragCameraVisibleSize.x, this.m_totalScrollViewHeight - this.m_dragCameraVisibleSize.y);
    }
    
    /// <summary>
    /// Widget width grows 10 per second from 50 for a 1 s clip, height fixed at 22: 3 s gives 70.
    /// As in SetBoxColiderSize, IsArab builds leave the collider as it is.
    /// </summary>
    private void SetRecordSize(Transform trans, CChatSys.ChatMessageItem item)
    {
        Transform recordTrans = base.GetTrans(trans, "record");
        UISprite recordSprite = recordTrans.GetComponent<UISprite>();
        BoxCollider recordCollider = recordTrans.GetComponent<BoxCollider>();
        int recordWidth = 50 + (item.voice_time - 1) * 10;
        recordSprite.SetDimensions(recordWidth, 22);
        if (!LocalSys.Instance.IsArab)
        {
            recordCollider.center = new Vector3((float)recordWidth / 2f, 0f, 0f);
            recordCollider.size = new Vector3((float)recordWidth, 22f, 1f);
        }        
    }
    
    /// <summary>
    /// Starts a public draw with zero height and a hidden bar, and rereads the visible size from
    /// the public camera's collider.
    /// </summary>
    private void initScrollBarPara()
    {
        this.m_totalScrollViewHeight = 0f;
        this.m_scrollBarTrans = base.GetTrans("scroll_bar");
        base.SetActive(this.m_scrollBarTrans, false);
        this.m_dragCameraVisibleSize = this.m_draggableCamera.transform.GetComponent<BoxCollider>().size;
    }

    /// <summary>
    /// Keeps the scroll bar in step with the active view's camera each frame. barSize = 1 / (range
    /// / visible + 1), which equals visible / total height: a total of 600 with 300 visible gives
    /// 0.5. value is the camera's distance below its start divided by the range, clamped to 0–1. It
    /// also updates the chat input and stops the horn animation once voice playback has ended.
    /// </summary>
    public void Update()
    {
        if (this.m_scrollBarTrans)
        {
            UIScrollBar scrollBar = this.m_scrollBarTrans.GetComponent<UIScrollBar>();
            if (this.m_curType == ChatMessageType.Private)
            {
                scrollBar.barSize = 1f / (this.m_dragBox.height / this.m_private_item_dragCameraVisibleSize.y + 1f);
                scrollBar.value = (this.m_dragBox.y - this.camera_private_item.transform.localPosition.y) / this.m_dragBox.height;
                if (scrollBar.value > 1f)
                {
                    scrollBar.value = 1f;
                }
                if (scrollBar.value < 0f)
                {
                    scrollBar.value = 0f;
                }
            }
            else
            {
                scrollBar.barSize = 1f / (this.m_dragBox.height / this.m_dragCameraVisibleSize.y + 1f);
                scrollBar.value = (this.m_dragBox.y - this.m_draggableCamera.transform.localPosition.y) / this.m_dragBox.height;
                if (scrollBar.value > 1f)
                {
                    scrollBar.value = 1f;
                }
                if (scrollBar.value < 0f)
                {
                    scrollBar.value = 0f;
                }
            }
        }
        this.m_chatInput.ChatInputUpdate(this.m_curType, (int)ChatMainWindow.m_select_privateBtn_index);
        if (!CChatSys.Instance.IsPlaying())
        {
            this.ResetAlphaTween();
        }
    }
    
    /// <summary>
    /// Asks the button scroll view for exactly one transform per contact and fills each one. The
    /// static role id is refreshed for whichever contact sits at the stored selected index.
    /// </summary>
    private void InitPrivateChatBtn()
    {
        this.private_role_info = CChatSys.Instance.GetPrivateChatRoleList();
        List<Transform> scrollView = this.m_scrollView_private_btn.GetScrollView(this.private_role_info.Count, false, 0);
        for (int i = 0; i < this.private_role_info.Count; i++)
        {
            if (i == (int)ChatMainWindow.m_select_privateBtn_index)
            {
                ChatMainWindow.m_select_privateChat_roleID = this.private_role_info[i].m_roleId;
            }
            // A contact is drawn as online only if its id was in the last online reply.
            this.AddPrivateMsgBtn(scrollView[i], this.private_role_info[i], i, this.role_is_onLine.Contains(this.private_role_info[i].m_roleId));
        }
    }
    
    private void AddPrivateMsgBtn(Transform trans, CRoleInfo info, int index, bool isOnLine)
    {
        // Button names look like "2_12345_private_chat_btnPrivate" for index 2 and role 12345.
        // HandleWidgetClick matches the _private_chat_btn part, and ChangePrivateBtn reads the
        // index and role id from the first two parts.
        trans.name = string.Concat(new object[]
        {
            index,
            "_",
            info.m_roleId,
            "_private_chat_btn",
            this.m_curType.ToString()
        });
        this.SetPrivateBtnData(trans, info);
        base.SetActive(base.GetTrans(trans, "select"), index == (int)ChatMainWindow.m_select_privateBtn_index);
        // Offline contacts are drawn grey.
        this.SetGray(trans, !isOnLine, false);
    }
    
    private void SetPrivateBtnData(Transform trans, CRoleInfo info)
    {
        // Button label: the name in [ffe1ad], then "LV." and the level in [f6b202]; VIP is shown
        // as "VIP" plus the level.
        this.SetSprite(base.GetTrans(trans, "Ico"), GetHeadByAvatar(info.m_roleIco));
        base.SetLabel(base.GetTrans(trans, "name"), string.Concat(new object[]
        {
            "[ffe1ad]",
            info.m_roleName,
            "[f6b202]LV.",
            info.m_roleLevel
        }));
        base.SetLabel(base.GetTrans(trans, "VIP"), "VIP" + info.m_vipLevel);
    }
    
    /// <summary>
    /// Switches the conversation. Pooled rows are hidden and the row count, camera and height are
    /// reset before the new contact's messages are drawn. The index and role id come from the
    /// button name.
    /// </summary>
    private void ChangePrivateBtn(string btnName)
    {
        this.SetPrivateChatListTransToFalse();
        this.m_lastPrivateItemRowNum = 0;
        this.camera_private_item.transform.localPosition = this.camera_private_item_startPos;
        this.m_scrollViewPrivateItemTotalHeight = 0f;
        // The old selection marker is cleared only when the stored index still points at an
        // existing button.
        if (ChatMainWindow.m_select_privateBtn_index >= 0 && ChatMainWindow.m_select_privateBtn_index < this.private_scroll_btn_trans.childCount)
        {
            Transform child = this.private_scroll_btn_trans.GetChild(ChatMainWindow.m_select_privateBtn_index);
            base.SetActive(base.GetTrans(child, "select"), false);
        }
        string[] btnNameParts = btnName.Split(new char[]
        {
            '_'
        });
        ChatMainWindow.m_select_privateBtn_index = int.Parse(btnNameParts[0]);
        ChatMainWindow.m_select_privateChat_roleID = long.Parse(btnNameParts[1]);
        // Refreshes the selected contact's name so the input placeholder shows the new
        // conversation partner.
        this.setPrivateChatPara();
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400007) + this.m_curPrivateChatRoleName + TextData.GetText(400008));
        base.SetActive(base.GetTrans(this.private_scroll_btn_trans.GetChild(ChatMainWindow.m_select_privateBtn_index), "select"), true);
        this.InitPrivateChatItem();
    }
    
    /// <summary>
    /// Sends one request with every Private contact id and skips the request when there are none.
    /// The reply replaces role_is_onLine as a whole.
    /// </summary>
    private void SendRoleIsOnlineReq()
    {
        List<long> privateChatRoleIDList = CChatSys.Instance.GetPrivateChatRoleIDList();
        if (privateChatRoleIDList.Count != 0)
        {
            CSPackageBody cSPackageBody = new CSPackageBody();
            cSPackageBody.roleIsOnline = new CSRoleIsOnline();
            for (int i = 0; i < privateChatRoleIDList.Count; i++)
            {
                cSPackageBody.roleIsOnline.rids.Add(privateChatRoleIDList[i]);
            }
            WindowRoot.SendNetRequest(CS_CMD.CS_CMD_ROLE_ISONLINE, cSPackageBody, delegate(SCPackage msg)
            {
                this.role_is_onLine = msg.body.roleIsOnline.onlines;
            }, null, true, false, true);
        }
    }
    
    /// <summary>
    /// Draws the whole conversation with the selected contact, marking each message shown so
    /// ProcessShowPrivateNewMsg will not add it again. It uses the same blacklist rule as the
    /// public list.
    /// </summary>
    private void InitPrivateChatItem()
    {
        List<CChatSys.ChatMessageItem> privateChatListByRoleID = CChatSys.Instance.GetPrivateChatListByRoleID(ChatMainWindow.m_select_privateChat_roleID);
        for (int i = 0; i < privateChatListByRoleID.Count; i++)
        {
            privateChatListByRoleID[i].hasShown_MainWindow = true;
            if (privateChatListByRoleID[i].m_sendToRole != null || !FriendSys.instance.InBlackList((long)privateChatListByRoleID[i].m_roleId))
            {
                this.AddPrivateMsgItem(i, privateChatListByRoleID[i]);
            }
        }
    }
    
    /// <summary>
    /// Appends only unshown messages. There is no blacklist check here because the OtherChatChange
    /// handler calls this only after deciding the message may be shown.
    /// </summary>
    private void ProcessShowPrivateNewMsg()
    {
        List<CChatSys.ChatMessageItem> privateChatListByRoleID = CChatSys.Instance.GetPrivateChatListByRoleID(ChatMainWindow.m_select_privateChat_roleID);
        for (int i = 0; i < privateChatListByRoleID.Count; i++)
        {
            if (!privateChatListByRoleID[i].hasShown_MainWindow)
            {
                privateChatListByRoleID[i].hasShown_MainWindow = true;
                this.AddPrivateMsgItem(i, privateChatListByRoleID[i]);
            }
        }
    }
    
    /// <summary>
    /// Private counterpart of addMsgItem. The Private test label and layout fields are used, the
    /// horn is always hidden and the camera tween always takes 0.1 s. Rows share
    /// m_chatItemToChatInfoDic with the public list, which showWindowByType clears on every tab
    /// switch.
    /// </summary>
    private void AddPrivateMsgItem(int index, CChatSys.ChatMessageItem item)
    {        
        bool isOwnPrivateMsg = item.m_roleId == (int)CAccMgr.Instance.RID && item.m_sendToRole != null && LocalSys.Instance.Language != EnumLocalLanguage.tr;
        bool showHorn = false;
        int vipLevel = item.m_vipLv;
        if (isOwnPrivateMsg)
        {
            vipLevel = item.m_sendToRole.m_vipLevel;
        }
        string msgText = this.AssembleMsg(item, vipLevel, isOwnPrivateMsg);
        string newLabel = CChatSys.Instance.ReplaceEmotionBySpace(msgText, 30);
        string strInBoxColider = this.GetStrInBoxColider(item, vipLevel, isOwnPrivateMsg);
        int rowNum = CChatSys.Instance.computeMsgLabelNum(this.txt_test_content_private, newLabel, 30);
        Transform privateItemTrans = this.GetPrivateItemTrans(index);
        // As in the public list, the row is placed by the previous row's line count before
        // m_lastPrivateItemRowNum takes this row's count.
        this.SetPrivateItemTrans(privateItemTrans, this.m_lastPrivateItemRowNum);
        CChatSys.Instance.SetChatItemTransBG(item.m_chatType, privateItemTrans);
        base.SetActive(base.GetTrans(privateItemTrans, "horn"), showHorn);
        Transform vipTrans = CChatSys.Instance.SetChatItemVIP(privateItemTrans, vipLevel);
        this.SetBoxColiderSize(privateItemTrans, strInBoxColider, this.txt_test_content_private, item);
        if (item.m_type == 1)
        {
            base.SetActive(base.GetTrans(privateItemTrans, "record"), false);
        }
        else if (item.m_type == 2)
        {
            base.SetActive(base.GetTrans(privateItemTrans, "record"), true);
            base.SetLabel(base.GetTrans(base.GetTrans(privateItemTrans, "record"), "txt"), "[370f03]" + item.voice_time + "s");
            this.SetRecordSize(privateItemTrans, item);
        }
        CChatSys.Instance.ShowChatContent_ContainEmotion(privateItemTrans, msgText, newLabel, 30, EmotionType.PIXEL_30);
        // Each branch starts from a default position, then the first matching locale in the
        // else-if chain overrides it. For own messages, IsArab builds use 81.9 when IsME is true
        // and 114.63 otherwise.
        if (vipTrans != null)
        {
            if (isOwnPrivateMsg)
            {
                vipTrans.localPosition = this.private_item_normal;
                if (LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
                {
                    vipTrans.localPosition = new Vector3(-128.8f, -11.6f, 0f);
                }
                else if (LocalSys.Instance.Language == EnumLocalLanguage.tr)
                {
                    vipTrans.localPosition = new Vector3(-112.7f, -11.6f, 0f);
                }
                else if (MultilingualSys.Instance.GetLang() == LangEnum.EN)
                {
                    vipTrans.localPosition = this.private_item_me_en;
                }
                else if (MultilingualSys.Instance.GetLang() == LangEnum.TH)
                {
                    vipTrans.localPosition = this.private_item_me_th;
                }
                else if (LocalSys.Instance.IsArab)
                {
                    if (LocalSys.Instance.IsME)
                    {
                        vipTrans.localPosition = new Vector3(81.9f, -11.6f, 0f);
                    }
                    else
                    {
                        vipTrans.localPosition = new Vector3(114.63f, -11.6f, 0f);
                    }
                }
                else if (LocalSys.Instance.IsRussia())
                {
                    vipTrans.localPosition = new Vector3(-208.8f, -11.6f, 0f);
                }
            }
            else
            {
                vipTrans.localPosition = this.private_item_me;
                if (MultilingualSys.Instance.GetLang() == LangEnum.TH)
                {
                    vipTrans.localPosition = this.private_item_else_th;
                }
                else if (LocalSys.Instance.IsArab)
                {
                    vipTrans.localPosition = this.private_item_arab_else;
                }
                else if (LocalSys.Instance.Language == EnumLocalLanguage.tr)
                {
                    vipTrans.localPosition = new Vector3(-243.5f, -14.1f, 0f);
                }
                else if (LocalSys.Instance.IsRussia())
                {
                    vipTrans.localPosition = new Vector3(-215f, -14.1f, 0f);
                }
            }
        }
        this.m_lastPrivateItemRowNum = rowNum;
        this.updatePrivateScrollBarPara(index, rowNum);
        this.MovePrivateItemScrollCamera();
        if (this.m_chatItemToChatInfoDic.ContainsKey(privateItemTrans.gameObject))
        {
            this.m_chatItemToChatInfoDic.Remove(privateItemTrans.gameObject);
        }
        this.m_chatItemToChatInfoDic.Add(privateItemTrans.gameObject, item);
        // Same renaming as the public list: once the pool is full, active Private rows get
        // sequential index prefixes so name clicks resolve in visual order.
        if (this.m_private_item_transList.Count == this.chatItemNum)
        {
            int activeIndex = 0;
            for (int i = 0; i < this.private_scroll_item_trans.childCount; i++)
            {
                Transform child = this.private_scroll_item_trans.GetChild(i);
                if (child.gameObject.activeSelf)
                {
                    child.name = activeIndex + "_chat_content_item_Private_x";
                    activeIndex++;
                }
            }
        }        
    }
    
    /// <summary>
    /// Same pooling as GetChatItemTrans, capped at chatItemNum. A recycled head row also has any
    /// running horn animation reset before it is reused.
    /// </summary>
    private Transform GetPrivateItemTrans(int index)
    {
        Transform itemTrans = null;
        if (this.m_private_item_transList.Count > this.chatItemNum - 1)
        {
            if (this.m_chatItemToChatInfoDic.ContainsKey(this.m_private_item_transList[0].gameObject))
            {
                this.m_chatItemToChatInfoDic.Remove(this.m_private_item_transList[0].gameObject);
            }
            itemTrans = this.m_private_item_transList[0];
            if (base.GetTrans(itemTrans, "horn_record").GetComponent<TweenAlpha>().enabled)
            {
                this.ResetAlphaTween();
            }
            this.m_private_item_transList.RemoveAt(0);
            this.m_private_item_transList.Add(itemTrans);
        }
        else if (index < this.m_private_item_transList.Count)
        {
            itemTrans = this.m_private_item_transList[index];
            itemTrans.name = index + "_private_chat_item" + this.m_curType.ToString();
        }
        if (itemTrans == null)
        {
            GameObject itemGO = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "chat_item_private", RessStorgeType.RST_Never, false, false);
            itemGO.name = index + "_private_chat_item" + this.m_curType.ToString();
            itemTrans = itemGO.transform;
            this.m_private_item_transList.Add(itemTrans);
        }
        return itemTrans;
    }
    
    /// <summary>
    /// Private rows are parented under the right-hand scroll content and start at y 150. After
    /// that, only previous line counts of 1, 2 or 3 move the position down, by 32.72, 61.5 or 91.5.
    /// The step reads m_lastPrivateItemRowNum, which is the value passed in.
    /// </summary>
    private void SetPrivateItemTrans(Transform trans, int lastRowNum)
    {
        trans.parent = this.private_scroll_item_trans;
        trans.localScale = Vector3.one;
        Vector3 itemPos = Vector3.zero;
        if (lastRowNum == 0)
        {
            this.m_private_item_lastPost = this.m_private_startPos;
        }
        else
        {
            if (this.m_lastPrivateItemRowNum == 1)
            {
                this.m_private_item_lastPost.y = this.m_private_item_lastPost.y - this.m_infoScrollViewScale1.y;
            }
            if (this.m_lastPrivateItemRowNum == 2)
            {
                this.m_private_item_lastPost.y = this.m_private_item_lastPost.y - this.m_infoScrollViewScale2.y;
            }
            if (this.m_lastPrivateItemRowNum == 3)
            {
                this.m_private_item_lastPost.y = this.m_private_item_lastPost.y - this.m_infoScrollViewScale3.y;
            }
        }
        itemPos.y = this.m_private_item_lastPost.y;
        trans.localPosition = itemPos;
        NGUITools.SetActive(trans.gameObject, true);
    }
    
    /// <summary>
    /// Adds this row's height to the Private total the same way as the public list. m_dragBox is
    /// rebuilt from the Private camera's start and visible size, so Update's Private branch scrolls
    /// against this conversation.
    /// </summary>
    private void updatePrivateScrollBarPara(int idx, int RowNum)
    {
        if (RowNum == 1)
        {
            this.m_scrollViewPrivateItemTotalHeight += this.m_infoScrollViewScale1.y;
        }
        if (RowNum == 2)
        {
            this.m_scrollViewPrivateItemTotalHeight += this.m_infoScrollViewScale2.y;
        }
        if (RowNum == 3)
        {
            this.m_scrollViewPrivateItemTotalHeight += this.m_infoScrollViewScale3.y;
        }
        if (this.m_scrollViewPrivateItemTotalHeight <= this.m_dragCameraVisibleSize.y)
        {
            base.SetActive(this.m_scrollBarTrans, false);
        }
        else
        {
            base.SetActive(this.m_scrollBarTrans, true);
        }
        this.m_dragBox = new Rect(this.camera_private_item_startPos.x, this.camera_private_item_startPos.y, -this.m_private_item_dragCameraVisibleSize.x, this.m_scrollViewPrivateItemTotalHeight - this.m_private_item_dragCameraVisibleSize.y);
    }
    
    /// <summary>
    /// Threshold 300 instead of 266: taller content moves the Private camera to y = 300 − total, so
    /// 450 gives -150, with a fixed 0.1 s tween.
    /// </summary>
    private void MovePrivateItemScrollCamera()
    {
        if (this.m_scrollViewPrivateItemTotalHeight > (float)this.m_scrollViewPrivateMoveHeight)
        {
            Vector3 localPosition = this.camera_private_item.transform.localPosition;
            localPosition.y = (float)this.m_scrollViewPrivateMoveHeight - this.m_scrollViewPrivateItemTotalHeight;
            TweenPosition.Begin(this.camera_private_item.transform.gameObject, 0.1f, localPosition);
            this.camera_private_item.transform.localPosition = localPosition;
        }
    }
    
    /// <summary>
    /// Rewinds and stops the current horn animation and drops the reference; calls with no
    /// animation stored return at once.
    /// </summary>
    private void ResetAlphaTween()
    {
        if (this.alphaTween == null)
        {
            return;
        }
        this.alphaTween.ResetToBeginning();
        this.alphaTween.enabled = false;
        this.alphaTween = null;
    }
    
    /// <summary>
    /// Plays forward the horn tween stored by the record click.
    /// </summary>
    private void PlayAlphaTween()
    {
        if (this.alphaTween == null)
        {
            return;
        }
        this.alphaTween.Play(true);
    }
    
    /// <summary>
    /// The icon shows this channel's auto-play setting. Each channel has its own label text, and
    /// the four team channels share one.
    /// </summary>
    private void SetBtnAuto(ChatMessageType type)
    {
        base.SetActive(base.GetTrans(this.btn_auto, "ico"), CChatSys.Instance.IsAutoPlay(type));
        switch (type)
        {
            case ChatMessageType.World:
                base.SetLabel(base.GetTrans(this.btn_auto, "txt"), "[ffe1ad]" + TextData.GetText(5171));
                break;
            case ChatMessageType.Area:
                base.SetLabel(base.GetTrans(this.btn_auto, "txt"), "[ffe1ad]" + TextData.GetText(5172));
                break;
            case ChatMessageType.Sociaty:
                base.SetLabel(base.GetTrans(this.btn_auto, "txt"), "[ffe1ad]" + TextData.GetText(5173));
                break;
            case ChatMessageType.Private:
                base.SetLabel(base.GetTrans(this.btn_auto, "txt"), "[ffe1ad]" + TextData.GetText(5174));
                break;
            case ChatMessageType.PveTeam:
                base.SetLabel(base.GetTrans(this.btn_auto, "txt"), "[ffe1ad]" + TextData.GetText(193160));
                break;
            case ChatMessageType.RTPVP_3v3Team:
                base.SetLabel(base.GetTrans(this.btn_auto, "txt"), "[ffe1ad]" + TextData.GetText(193160));
                break;
            case ChatMessageType.TeamFuenben:
                base.SetLabel(base.GetTrans(this.btn_auto, "txt"), "[ffe1ad]" + TextData.GetText(193160));
                break;
            case ChatMessageType.TigerVsDragon:
                base.SetLabel(base.GetTrans(this.btn_auto, "txt"), "[ffe1ad]" + TextData.GetText(193160));
                break;
        }
    }
    
    /// <summary>
    /// Four fixed slots for the tab buttons, shared by the layout branches in InitWindowDetail;
    /// buttons are moved between slots rather than given positions of their own.
    /// </summary>
    private Vector3 area_position = new Vector3(-32.2f, 252.8f, 0f);
    
    private Vector3 guild_position = new Vector3(115.1f, 252.8f, 0f);
    
    private Vector3 private_position = new Vector3(262.6f, 252.8f, 0f);
    
    private Vector3 pveteam_position = new Vector3(410.1f, 252.8f, 0f);
    
    /// <summary>
    /// Pool cap for both the public and Private row lists; the 21st row recycles the oldest.
    /// </summary>
    private int chatItemNum = 20;

    private List<CScrollConstruct> m_cscList_private_btn = new List<CScrollConstruct>();
    
    private List<CScrollConstruct> m_cscList_private_item = new List<CScrollConstruct>();
    
    private Vector2 m_private_btn_scale = new Vector2(243f, 97f);
    
    /// <summary>
    /// Top y of the first Private row.
    /// </summary>
    private Vector3 m_private_startPos = new Vector3(0f, 150f, 0f);
    
    private Vector3 m_private_btn_lastPos = Vector3.zero;
    
    private Vector3 m_private_item_lastPost = Vector3.zero;

    private const int RowNumPixel = 30;
    
    /// <summary>
    /// Row heights for one, two and three wrapped lines, used both to step rows down and to add to
    /// the scroll height.
    /// </summary>
    private Vector2 m_infoScrollViewScale1 = new Vector2(0f, 32.72f);
    
    private Vector2 m_infoScrollViewScale2 = new Vector2(0f, 61.5f);
    
    private Vector3 m_infoScrollViewScale3 = new Vector3(0f, 91.5f);
    
    /// <summary>
    /// Top y of the first public row.
    /// </summary>
    private Vector3 m_startPos = new Vector3(0f, 133f, 0f);
    
    private Vector3 m_lastItemPos = Vector3.zero;
    
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    
    private List<CChatSys.ChatMessageItem> m_showMsgList = new List<CChatSys.ChatMessageItem>();

    /// <summary>
    /// Guards the one-time camera capture and event handler registration in InitWindowDetail.
    /// </summary>
    private bool m_firstEnterChatWindow = true;
    
    private List<Transform> m_transList = new List<Transform>();
    
    private Dictionary<int, List<CChatSys.ChatMessageItem>> m_private_showMsgList = new Dictionary<int, List<CChatSys.ChatMessageItem>>();
    
    private List<CRoleInfo> private_role_info = new List<CRoleInfo>();
    
    private List<Transform> m_private_item_transList = new List<Transform>();
    
    /// <summary>
    /// Static and so shared by every window instance and kept across opens. The index is set from
    /// button clicks and the role id from the list entry at that index. Before any contact is
    /// chosen, the role id is -1.
    /// </summary>
    public static int m_select_privateBtn_index = 0;
    
    public static long m_select_privateChat_roleID = -1L;
    
    /// <summary>
    /// Maps each shown row to its message. Rows leave the map when recycled or when
    /// showWindowByType clears it, so lookups on stale rows return nothing.
    /// </summary>
    private Dictionary<GameObject, CChatSys.ChatMessageItem> m_chatItemToChatInfoDic = new Dictionary<GameObject, CChatSys.ChatMessageItem>();

    private ChatMessageType m_curChatTypeSelectedRole = ChatMessageType.World;

    private Transform btn_auto;
    
    private TweenAlpha alphaTween;

    private Transform txt_test_content;
    
    private Transform txt_test_content_private;

    private int chat_voice_time;
    
    private GameObject m_private_chat_btn;
    
    private GameObject m_private_chat_item;
    
    private TortaDorScollView m_scrollView_private_btn;
    
    private TortaDorScollView m_scrollView_private_item;
    
    private UIDraggableCamera camera_private_item;
    
    private Vector3 camera_private_item_startPos;
    
    private Vector3 m_private_item_dragCameraVisibleSize;
    
    private float m_scrollViewPrivateItemTotalHeight = 0f;
    
    private int m_scrollViewMoveHeight = 266;
    
    private int m_scrollViewPrivateMoveHeight = 300;
    
    private TortaDorScollView m_scrollView;
    
    private GameObject m_chatContent_item1;
    
    private Transform m_rootTrans;
    
    private Transform m_curActiveBtnTrans;
    
    private Transform scrollView_private_root;
    
    private Transform private_scroll_btn_trans;
    
    private Transform private_scroll_item_trans;
    
    private UIDraggableCamera m_draggableCamera;
    
    private List<long> role_is_onLine = new List<long>();
    
    /// <summary>
    /// Starts at World, which makes setBtnStatus(World) a no-op on the first open; that is why the
    /// World highlight is set directly there.
    /// </summary>
    private ChatMessageType m_curType = ChatMessageType.World;
    
    /// <summary>
    /// Line count of the most recently placed public row; 0 means the next row starts at
    /// m_startPos.
    /// </summary>
    private int m_lastItemRowNum = 0;
    
    private int m_lastPrivateItemRowNum = 0;
    
    private long m_curPrivateChatRoleId = 0L;
    
    private int m_curPrivateChatIcon = 0;
    
    private string m_curPrivateChatRoleName = string.Empty;
    
    private int m_curPrivateRoleLevel = 0;
    
    private int m_curPrivateRoleVip = 0;

    private ChatInput m_chatInput;
    
    /// <summary>
    /// Indexed by GetIndex(type) − 1, so this order must match the channel enum values, with
    /// btn_team last for all team channels.
    /// </summary>
    private string[] btnName = new string[]
    {
        "btn_world",
         "btn_area",
         "btn_sociaty",
         "btn_private",
         "btn_team"
    };
   
    private GameObject m_roleInfoGB;
    
    /// <summary>
    /// One scroll range shared by both views; the last add in either view sets it, and Update reads
    /// it against the camera of the current tab.
    /// </summary>
    private Rect m_dragBox;
    
    private Vector3 m_dragCameraStartPos;
    
    private Transform m_scrollBarTrans;
    
    /// <summary>
    /// Sum of public row heights since the last initScrollBarPara; compared with 266 to move the
    /// camera and with the visible height to show the bar.
    /// </summary>
    private float m_totalScrollViewHeight;
    
    private Vector3 m_dragCameraVisibleSize;
    
    /// <summary>
    /// VIP badge offsets for public rows. Non-IsArab builds use negative x, towards the left of the
    /// row; the arab_ set uses positive x.
    /// </summary>
    private Vector3 vip_normal = new Vector3(-359.23f, -11.6f, 0f);
    
    private Vector3 vip_zudui = new Vector3(-323.2f, -11.6f, 0f);
    
    private Vector3 vip_private_me_chat = new Vector3(-359.1f, -11.6f, 0f);
    
    private Vector3 arab_vip_normal = new Vector3(257f, -11.6f, 0f);
    
    private Vector3 arab_vip_zudui = new Vector3(221.2f, -11.6f, 0f);
    
    private Vector3 arab_vip_private_me_chat = new Vector3(191f, -11.6f, 0f);
    
    /// <summary>
    /// VIP badge offsets for Private rows. AddPrivateMsgItem uses private_item_normal as the
    /// default for own messages and private_item_me for all others.
    /// </summary>
    private Vector3 private_item_me = new Vector3(-160.51f, -14.1f, 0f);
    
    private Vector3 private_item_normal = new Vector3(-244.89f, -11.6f, 0f);
    
    private Vector3 private_item_me_en = new Vector3(-235f, -11.6f, 0f);
    
    private Vector3 private_item_me_th = new Vector3(-223f, -11.6f, 0f);
    
    private Vector3 private_item_else_th = new Vector3(-223f, -11.6f, 0f);
    
    private Vector3 private_item_arab = new Vector3(94f, -11.6f, 0f);
    
    private Vector3 private_item_arab_else = new Vector3(141.89f, -11.6f, 0f);
}
