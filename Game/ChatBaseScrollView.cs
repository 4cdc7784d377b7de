/*
 * Shows one chat channel as a scrolling list in an NGUI window. It pulls the current
 * ChatMessageType's messages from CChatSys and lays each out as a pooled copy of a template item,
 * stacked downward from the top of the root's BoxCollider. It then moves a draggable camera so the
 * newest line stays in view. A constructor (through Init) must run before InitDetail, which
 * creates the TortaDorScollView and draggable camera that showWindowByType, addMsgItem and Update
 * depend on. m_lastItemRowNum, m_lastItemPos and m_totalScrollViewHeight are running layout state
 * that every added item advances and every redraw resets. Clicks, presses and per-frame updates
 * also go to a ChatInput, and a new-message event redraws the list only while the window is open
 * and not destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatBaseScrollView
{

    /// <summary>
    /// Two input modes, stored in m_inputType.
    /// </summary>
    enum InputType
    {
        TEXT,
        VOICE
    }
    
    /// <summary>
    /// Copies five fields of roleInfo into the m_curPrivate* fields; showWindowByType reads the
    /// name for the Private hint text, so call this before switching to Private.
    /// </summary>
    public void SetPrivateRoleInfo(CRoleInfo roleInfo)
    {
        m_curPrivateChatRoleId = roleInfo.m_roleId;
        m_curPrivateChatRoleName = roleInfo.m_roleName;
        m_curPrivateChatIcon = roleInfo.m_roleIco;
        m_curPrivateRoleLevel = roleInfo.m_roleLevel;
        m_curPrivateRoleVip = roleInfo.m_vipLevel;
    }

    /// <summary>
    /// Pixel height of a message of `row` lines, with 2 pixels of spacing; with RowNumPixel 30 and
    /// row 3 it gives 30*3+2 = 92. SetTrans and updateScrollBarPara both use it, so item spacing
    /// and scroll height stay in step.
    /// </summary>
    public float GetMsgHighByRow(int row)
    {
        return RowNumPixel * row + 2;
    }

    /// <summary>
    /// Every SetLabel, SetActive and GetTrans helper below delegates to this root and does nothing,
    /// or returns null, while it is null.
    /// </summary>
    WindowRoot m_windowRoot = null;
    /// <summary>
    /// Set by OnWindowDestroy; the new-message handler added in Init returns early once it is true.
    /// </summary>
    bool m_isDestroy = false;
    /// <summary>
    /// Takes the channel as an int and casts it to ChatMessageType.
    /// </summary>
    public ChatBaseScrollView(WindowRoot windowRoot,Transform rootTrans, Transform barTrans, Transform inputRootTrans, GameObject chatContent1Item, int chatType)
    {
        m_isDestroy = false;
        Init(windowRoot,rootTrans, barTrans, inputRootTrans, chatContent1Item, (ChatMessageType)chatType);
    }

    public ChatBaseScrollView(WindowRoot windowRoot, Transform rootTrans, Transform barTrans, Transform inputRootTrans, GameObject chatContent1Item, ChatMessageType chatType)
    {
        Init(windowRoot, rootTrans, barTrans, inputRootTrans, chatContent1Item, chatType);
    }


    /// <summary>
    /// Default only; Init replaces it with the template item's widget height.
    /// </summary>
    private int RowNumPixel = 30;
    private EmotionType m_emotionTime = EmotionType.PIXEL_20;
    /// <summary>
    /// Size cap of the item pool; once m_transList holds this many transforms, GetChatItemTrans
    /// recycles the oldest instead of creating more.
    /// </summary>
    private int chatItemNum = 20;
    /// <summary>
    /// Init replaces the y with half the root collider's height, which SetTrans uses as the first
    /// item's position.
    /// </summary>
    private Vector3 m_startPos = new Vector3(0, 133, 0);
    private Vector3 m_lastItemPos = Vector3.zero;
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    private List<CChatSys.ChatMessageItem> m_showMsgList = new List<CChatSys.ChatMessageItem>();
    private List<Transform> m_transList = new List<Transform>();
    private bool m_firstEnterChatWindow = true;
    private Dictionary<int, List<CChatSys.ChatMessageItem>> m_private_showMsgList = new Dictionary<int, List<CChatSys.ChatMessageItem>>();
    private List<CRoleInfo> private_role_info = new List<CRoleInfo>();
    private List<Transform> m_private_item_transList = new List<Transform>();

    /// <summary>
    /// Maps each shown item's GameObject to its message so clicks can find the data; it is cleared
    /// on every redraw and type change, and refilled by addMsgItem.
    /// </summary>
    private Dictionary<GameObject, CChatSys.ChatMessageItem> m_chatItemToChatInfoDic = new Dictionary<GameObject, CChatSys.ChatMessageItem>();
    private ChatMessageType m_curChatTypeSelectedRole = ChatMessageType.World;

    private Transform txt_test_content;
    private int chat_voice_time;
    private TortaDorScollView m_scrollView = null;
    private GameObject m_chatContent_item1 = null;
    private Transform m_rootTrans = null;
    private Transform m_curActiveBtnTrans = null;
    /// <summary>
    /// Content height past which MoveScrollCamera starts pulling the camera down.
    /// </summary>
    private int m_scrollViewMoveHeight = 266;
    private int m_scrollViewPrivateMoveHeight = 300;
    private InputType m_inputType;

    private Transform m_inputRootTrans = null;
    private Transform record = null;
    private Transform text_input = null;
    private Transform scrollView_private_root = null;
    private Transform private_scroll_btn_trans = null;
    private Transform private_scroll_item_trans = null;
    private UIDraggableCamera m_draggableCamera = null;

    private ChatMessageType m_curType;

    private int m_lastItemRowNum = 0;
    private int m_lastPrivateItemRowNum = 0;
    private long m_curPrivateChatRoleId = 0;
    private int m_curPrivateChatIcon = 0;
    private string m_curPrivateChatRoleName = "";
    private int m_curPrivateRoleLevel = 0;
    private int m_curPrivateRoleVip = 0;
    private int m_inPutLimitNum = 0;

    private UILabel m_txtInputText = null;
    private UIInput m_txtInput = null;

    /// <summary>
    /// Static, so it is shared by every instance; 0 means no private partner is chosen, which
    /// selects the 400006 hint in showWindowByType.
    /// </summary>
    public static int m_select_privateChat_roleID = 0;
    private ChatInput m_chatInput = null;

    private GameObject m_roleInfoGB;

    private Vector3 m_VipIconPriVatePos = new Vector3(-375.5f, -11.6f, 0f);
    private Vector3 m_VipIconNormalPos = Vector3.zero;
    private float VIP1Offset;
    private float VIP2Offset;

    /// <summary>
    /// x and y are the camera's start position and height is how far the content overflows the
    /// visible area; Update derives the scroll bar from it.
    /// </summary>
    private Rect m_dragBox;
    private Vector3 m_dragCameraStartPos;

    private Transform m_scrollBarTrans;
    private float m_totalScrollViewHeight;
    private Vector3 m_dragCameraVisibleSize;

    /// <summary>
    /// Wires the view to its window and template, measures the row height, and subscribes to
    /// new-message events. It leaves the scroll view itself to InitDetail.
    /// </summary>
    private void Init(WindowRoot windowRoot, Transform rootTrans, Transform barTrans, Transform inputRootTrans, GameObject chatContent1Item, ChatMessageType chatType)
    {
        m_isDestroy = false;
        m_curType = chatType;
        m_windowRoot = windowRoot;
        m_inputRootTrans = inputRootTrans;
        m_chatInput = new ChatInput(m_inputRootTrans,true);
        txt_test_content = GetTrans(chatContent1Item.transform,"txt_content");
        m_rootTrans = rootTrans;
        m_scrollBarTrans = barTrans;
        m_chatContent_item1 = chatContent1Item;

        // Changes the template itself, so every clone made later inherits the right pivot and
        // fixed position of the sender name.
        if (LocalSys.Instance.IsArab)
        {
            Transform btn_sender_name = GetTrans(m_chatContent_item1.transform, "btn_sender_name");
            var widget = btn_sender_name.GetComponent<UIWidget>();
            widget.pivot = UIWidget.Pivot.Right;
            btn_sender_name.localPosition = new Vector3(213, -16, 0);
        }

        // Remembered so addMsgItem can restore each item's VIP icon to this spot before any horn
        // offset.
        m_VipIconNormalPos = GetTrans(chatContent1Item.transform, "vipfont1").localPosition;
        // Picks the emotion size closest to the row height: a height of 26 gives |26-30| = 4
        // against |26-20| = 6, so PIXEL_30; a tie at 25 falls to PIXEL_20.
        RowNumPixel = chatContent1Item.GetComponent<UIWidget>().height;
        int pix30 = Mathf.Abs(RowNumPixel - 30);
        int pix20 = Mathf.Abs(RowNumPixel - 20);
        if (pix30 < pix20)
        {
            m_emotionTime = EmotionType.PIXEL_30;
        }
        else
        {
            m_emotionTime = EmotionType.PIXEL_20;
        }

        Transform txt_input = GetTrans(m_inputRootTrans, "msg_input");
        
        m_txtInput = txt_input.GetComponent<UIInput>();
        m_txtInputText = m_txtInput.label;

        if (NullUtil.IsNull(m_txtInput) || NullUtil.IsNull(m_txtInputText))
        {
            CDebug.LogError("ChatBaseScrollView construct error: inputTrans or inputLabelTrans error");
        }

        // The scroll element's display height is one row plus 1.5 pixels.
        Vector2 displaySize = new Vector2(0, RowNumPixel + 1.5f);
        CScrollConstruct chatContentCSC = new CScrollConstruct(m_chatContent_item1, displaySize);
        m_cscList.Clear();
        m_cscList.Add(chatContentCSC);

        BoxCollider box = m_rootTrans.GetComponent<BoxCollider>();
        // Half the collider height is the y that SetTrans gives the first item.
        m_startPos = new Vector3(0, box.size.y / 2, 0);

        m_firstEnterChatWindow = true;

        // Filters the broadcast: ignores it while the window is closed or destroyed, and skips
        // System and Private messages. The blacklist applies only to messages without a recipient,
        // checked against the sender's m_roleId. Only a message of the shown channel triggers a
        // full relayout, with initShow false.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ChatNewMsg, new EventSysCallBack(
            delegate(EEventType eventId, object p1, object p2)
            {
                if (m_windowRoot.m_open==false)
                    return;
                if(m_isDestroy)
                    return;
                CChatSys.ChatMessageItem item = (CChatSys.ChatMessageItem)p1;
                if (item.m_chatType != ChatMessageType.System && item.m_chatType != ChatMessageType.Private)
                {

                    long sendRoldid = item.m_sendToRole != null ? item.m_sendToRole.m_roleId : item.m_roleId;
                    bool addUIMsg = item.m_sendToRole != null || !FriendSys.instance.InBlackList(sendRoldid);

                    if (addUIMsg && item.m_chatType == m_curType)
                    {
                        ShowProcessNewMsgByType(item.m_chatType, false);
                    }
                }
            }));

       

    }

    /// <summary>
    /// Private so the class cannot be built without Init.
    /// </summary>
    private ChatBaseScrollView(){}


    /// <summary>
    /// Sets the channel first, because the private overload draws whatever m_curType holds.
    /// </summary>
    public void InitDetail(int state,int type)
    {
        m_curType = (ChatMessageType)type;
        InitDetail(state);
    }

    /// <summary>
    /// Creates the scroll view and captures the camera's start position only on first call, so
    /// later calls reuse them. State 0 also shows the root (except for Private) and draws the list;
    /// any other state only resets the input widgets. The record button is shown and then hidden
    /// again under the listed locale checks, and the emotion button is hidden when IsArab.
    /// </summary>
    private void InitDetail(int state)
    {
        m_chatInput.STATE_Window = true;
        m_chatItemToChatInfoDic.Clear();
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(m_rootTrans, m_cscList, ScrollViewDirection.SVD_Vertical);
            m_scrollView.m_hasShowd = false;
            m_draggableCamera = m_scrollView.getDraggableCamera();
            m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
        }
        if (state == 0)
        {
           if(m_curType != ChatMessageType.Private)
                SetActive(m_rootTrans, true);

            showWindowByType(m_curType);
        }

        TortaDorUITools.SetSprite(GetTrans(m_inputRootTrans, "btn_record"), "btn_chat_record1");
        SetActive(GetTrans(m_inputRootTrans, "record_root"),false);
        SetActive(GetTrans(m_inputRootTrans, "btn_record"), true);

        if (LocalSys.Instance.IsMIRALIO || LocalSys.Instance.Language == EnumLocalLanguage.tw || LocalSys.Instance.IsSMT())
        {
            SetActive(GetTrans(m_inputRootTrans, "btn_record"), false);
        }

        if (LocalSys.Instance.IsArab)
        {
            SetActive(GetTrans(m_inputRootTrans, "btn_emotion"), false);
        }
        SetActive(GetTrans(m_inputRootTrans, "msg_input_root"), true);
    }

    public void ChangeChatType(int curType)
    {
        ChangeChatType((ChatMessageType)curType);
    }

    /// <summary>
    /// Does nothing when the channel is unchanged. Otherwise it resets both row counters and the
    /// item map and hides all pooled items before the redraw, so old rows cannot bleed into the new
    /// list. It needs InitDetail to have created m_scrollView.
    /// </summary>
    public void ChangeChatType(ChatMessageType curType)
    {
        if (m_curType == curType) return;
        m_curType = curType;
        m_lastItemRowNum = 0;
        m_lastPrivateItemRowNum = 0;
        m_chatItemToChatInfoDic.Clear();
        SetChatListTransToFalse();
        SetPrivateChatListTransToFalse();
        SetActive(m_rootTrans, true);
        showWindowByType(m_curType);
    }

    /// <summary>
    /// ChatInput always sees the click first; then sender-name and voice clicks are handled here,
    /// and finally item-level actions. It always returns false.
    /// </summary>
    public bool HandleObjectClick(GameObject gb)
    {
        string objName = gb.name;
        m_chatInput.Click(objName, m_curType, ChatMainWindow.m_select_privateBtn_index);

        switch (objName)
        {
            case "btn_sender_name":
                // The clicked button sits directly under the chat item, whose GameObject is the
                // key in m_chatItemToChatInfoDic.
                Transform parentTrans = gb.transform.parent;
                var chatItem = GetChatItemInfo(parentTrans.gameObject);
                if (chatItem == null)
                    break;
                // Parses the number before the first '_' in the item's name, which
                // GetChatItemTrans sets; int.Parse throws if that part is not numeric.
                int roleID = int.Parse(parentTrans.name.Split('_')[0]);
                GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleId(roleID);
                m_curChatTypeSelectedRole = m_curType;
                CRoleInfo roleInfo = null;
                if (m_curType == ChatMessageType.Private)
                {
                    // When the local account sent the private message, the profile shown is the
                    // recipient's rather than its own.
                    if (chatItem.m_roleId == (int)CAccMgr.Instance.RID)
                    {
                        roleInfo = chatItem.m_sendToRole;
                    }
                    else
                    {
                        roleInfo = CChatSys.Instance.getPrivateCurSelectRoleInfo(m_select_privateChat_roleID, roleID);
                    }
                }
                else
                {
                    // Outside Private, the profile is built from the message's own sender fields
                    // with watch type 0.
                    roleInfo = new CRoleInfo();
                    roleInfo.m_roleId = chatItem.m_roleId;
                    roleInfo.m_roleName = chatItem.m_senderName;
                    roleInfo.m_roleLevel = chatItem.m_roleLevel;
                    roleInfo.m_roleIco = chatItem.m_icon;
                    roleInfo.m_watchType = 0;
                    roleInfo.m_vipLevel = chatItem.m_vipLv;
                }
                // A role id of 0 means no usable profile, so no window opens.
                if (roleInfo.m_roleId == 0)
                    break;
                if (m_curType == ChatMessageType.Private)
                {
                    // The watch window reads this pooled data, which carries the clicked transform
                    // and the draggable camera, before it is opened below.
                    CWatchPeopleData data = new CWatchPeopleData(gb.transform, roleInfo, m_draggableCamera.transform);
                    UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
                }
                else
                {
                    CWatchPeopleData data = new CWatchPeopleData(gb.transform, roleInfo, m_draggableCamera.transform);
                    UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
                }
                GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleInfo);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 0);

                break;
            // The voice bubble's parent is the chat item; m_type 2 marks a voice message, as in
            // addMsgItem.
            case "record":
                
                if (m_chatItemToChatInfoDic.ContainsKey(gb.transform.parent.gameObject))
                {
                    CChatSys.ChatMessageItem msgItem = m_chatItemToChatInfoDic[gb.transform.parent.gameObject];
                    if (msgItem.m_type == 2)
                    {
                        CChatSys.Instance.PlayClipData(msgItem.m_voice, msgItem.voice_length, msgItem.voice_time);

                        Transform horn_record = GetTrans(gb.transform, "horn_record");
                        TweenAlpha alphaTween = horn_record.GetComponent<TweenAlpha>();

                        // The horn's alpha tween restarts now and a timer turns it off after
                        // voice_time, so it pulses for the clip's length.
                        TimerSys.Instance.AddTimerEventByLeftTime(() => { alphaTween.enabled = false; }, msgItem.voice_time);

                        alphaTween.ResetToBeginning();
                        alphaTween.Play();
                    }
                    break;
                }
                
                break;
        }
        HandleItemClick(gb);
        return false;
    }


    public void HandleWidgetPressed(Transform trans)
    {

        m_chatInput.ChatInputWidgetPressed(trans);

    }

    public void HandleWidgetRelease(Transform trans)
    {
        m_chatInput.ChatInputWidgetRelease(trans, m_curType, ChatMainWindow.m_select_privateBtn_index);
    }

    /// <summary>
    /// Only the item root itself is a key here; its collider is enabled only for system messages in
    /// addMsgItem. Only World system messages with an action run it.
    /// </summary>
    private void HandleItemClick(GameObject gb)
    {
        if (!m_chatItemToChatInfoDic.ContainsKey(gb)) return;
        CChatSys.ChatMessageItem itemInfo = m_chatItemToChatInfoDic[gb];
        if (itemInfo.m_chatType == ChatMessageType.World && itemInfo.m_systemType !=
            SystemMsgType.SystemMsg_None && null != itemInfo.m_systemAction)
        {
            itemInfo.m_systemAction();
        }
    }
    
    /// <summary>
    /// Resets layout counters and hides all items so the next open redraws from the top. The named
    /// team window also wipes its RTPVPRoom chat data.
    /// </summary>
    public void OnWindowClose()
    {
        m_lastItemRowNum = 0;
        m_lastPrivateItemRowNum = 0;
        m_chatItemToChatInfoDic.Clear();
        SetChatListTransToFalse();
        SetPrivateChatListTransToFalse();
        m_chatInput.STATE_Window = false;

        if(m_windowRoot.m_luaWindowName=="new_pvp_team_ui_window")
            CChatSys.Instance.CleanChatDataByType(ChatMessageType.RTPVPRoom);
    }


    /// <summary>
    /// The destroyed flag is set before closing so the event handler stops redrawing at once.
    /// </summary>
    public void OnWindowDestroy()
    {
        m_isDestroy = true;
        OnWindowClose();
    }


    /// <summary>
    /// Returns null for objects that are not a currently shown chat item.
    /// </summary>
    public CChatSys.ChatMessageItem GetChatItemInfo(GameObject gb)
    {
        if (m_chatItemToChatInfoDic.ContainsKey(gb))
        {
            return m_chatItemToChatInfoDic[gb];
        }
        return null;
    }


    /// <summary>
    /// Places the info popup below the name (y -40) when the item sits above y -120, and above it
    /// otherwise; an item at y -80 gets the popup below.
    /// </summary>
    private void showRoleWindow(Transform parentTrans)
    {
        m_roleInfoGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "chat_role_info_item", RessStorgeType.RST_Never);
        Transform trans = m_roleInfoGB.transform;
        trans.parent = GetTrans(parentTrans,"btn_sender_name");
        trans.localScale = Vector3.one;
        if (parentTrans.localPosition.y > -120f)
        {
            trans.localPosition = new Vector3(50, -40, 0);
        }
        else
        {
            trans.localPosition = new Vector3(50, 40, 0);
        }
    }

    private void DestoryRoleWindow()
    {
        UnityEngine.Object.Destroy(m_roleInfoGB);
        m_roleInfoGB = null;
    }

    /// <summary>
    /// Rebuilds the list for a channel. It drops any open role popup, clears the item map and
    /// scroll-bar state, requests element (0,0) from the scroll view, and resets the layout cursor.
    /// It then draws every message with initShow true and finally sets the input hint. With
    /// initShow true the row counter is not reset here; ChangeChatType and OnWindowClose reset it.
    /// </summary>
    private void showWindowByType(ChatMessageType type)
    {
        if (m_roleInfoGB != null)
        {
            DestoryRoleWindow();
        }
        m_chatItemToChatInfoDic.Clear();
        initScrollBarPara();
        List<CScrollGet> displayElementList = new List<CScrollGet>();
        displayElementList.Clear();
        displayElementList.Add(new CScrollGet(0, 0));

        m_scrollView.GetScrollView(displayElementList);
        m_lastItemPos = m_startPos;
        
        ShowProcessNewMsgByType(type,true);

        switch (type)
        {
            case ChatMessageType.World:
                m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
                break;
            case ChatMessageType.Area:
                m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
                break;
            case ChatMessageType.Sociaty:
                m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
                break;
            case ChatMessageType.PveTeam:
                m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
                break;
            case ChatMessageType.RTPVP_3v3Team:
                m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
                break;
            case ChatMessageType.TeamFuenben:
                m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
                break;

            case ChatMessageType.TigerVsDragon:
                m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
                break;

            case ChatMessageType.System:
                break;
            case ChatMessageType.Private:
                // Private drops all onChange listeners of the input before setting a hint that
                // names the current partner, or a generic one when none is chosen.
                m_txtInput.onChange.Clear();
                if (m_select_privateChat_roleID == 0)
                {
                    m_chatInput.SetInputTextDefaultText(TextData.GetText(400006));
                }
                else
                {
                    m_chatInput.SetInputTextDefaultText(TextData.GetText(400007) + m_curPrivateChatRoleName + TextData.GetText(400008));
                }

                break;
            case ChatMessageType.RTPVPRoom:
                break;
            case ChatMessageType.RTPVP_3v3Area:
                break;
        }
    }


    /// <summary>
    /// For System, Private and RTPVP_3v3Area no list is fetched, so the previous m_showMsgList is
    /// kept. Dragging is allowed only when there are messages. Height and camera are reset on every
    /// call, so the whole list is relaid from the top.
    /// </summary>
    private void ShowProcessNewMsgByType(ChatMessageType type,bool initShow)
    {
        #region get msg
        if (type == ChatMessageType.Area)
        {
            m_showMsgList = CChatSys.Instance.GetAreaChatDataByType(CChatSys.Instance.GetCurAreaChatType());
        }
        else if (type == ChatMessageType.Sociaty || type == ChatMessageType.World || type == ChatMessageType.RTPVPRoom || type == ChatMessageType.PveTeam || type == ChatMessageType.RTPVP_3v3Team || type == ChatMessageType.TeamFuenben || type == ChatMessageType.TigerVsDragon)
        {
            m_showMsgList = CChatSys.Instance.GetChatDataList(type);
        }
        #endregion
        m_scrollView.setDragCameraTouched(m_showMsgList.Count > 0);
        if (!initShow) m_lastItemRowNum = 0;

        m_totalScrollViewHeight = 0f;
        m_draggableCamera.transform.localPosition = m_dragCameraStartPos;
        for (int i = 0; i < m_showMsgList.Count; i++)
        {
            // A message with a recipient is always shown; otherwise it is skipped while its sender
            // is blacklisted.
            bool addUIMsg = m_showMsgList[i].m_sendToRole != null || !FriendSys.instance.InBlackList(m_showMsgList[i].m_roleId);

            if (addUIMsg )
            {
                // During the first draw each camera tween lasts 0.1/Count seconds (20 messages
                // give 0.005 s); a single update uses 0.1 s.
                int speedNum = 1;
                if (initShow)
                {
                    speedNum = m_showMsgList.Count;
                }

                if (m_showMsgList[i].m_chatType != ChatMessageType.Private)
                {
                    addMsgItem(i, m_showMsgList[i], speedNum);
                } 
            }
        }
    }

    /// <summary>
    /// Lays out one message in a pooled item and advances the shared layout state. The row count is
    /// measured on a copy of the text with emotions replaced by spaces, so emotion images take the
    /// space of text. m_lastItemRowNum is read by SetTrans before being set to this item's rows, so
    /// each item is placed below the previous one by the previous one's height.
    /// </summary>
    private void addMsgItem(int index, CChatSys.ChatMessageItem chatItem, float speedNum)
    {

        // "Own" means the local account sent it to a recipient; the VIP level is then taken from
        // the recipient.
        bool is_isOwn = chatItem.m_roleId == (int)CAccMgr.Instance.RID && chatItem.m_sendToRole != null;

        // Only World messages with a system type get the horn icon.
        bool isHorn = chatItem.m_chatType == ChatMessageType.World && chatItem.m_systemType != SystemMsgType.SystemMsg_None;

        int vipLevel = (is_isOwn) ? chatItem.m_sendToRole.m_vipLevel : chatItem.m_vipLv;

        string text = AssembleMsg(chatItem, vipLevel, is_isOwn);

        string text_test = CChatSys.Instance.ReplaceEmotionBySpace(text, 30);

        string textInBoxColider = GetStrInBoxColider(chatItem, vipLevel, is_isOwn);

        int rowNum = CChatSys.Instance.computeMsgLabelNum(txt_test_content, text_test,RowNumPixel);
        Transform chatItemTrans = GetChatItemTrans(index);

        // The item's own collider exists only for system messages, which is what lets
        // HandleItemClick fire their actions.
        if (chatItem.m_systemType == SystemMsgType.SystemMsg_None)
        {
            chatItemTrans.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            chatItemTrans.GetComponent<BoxCollider>().enabled = true;
           
        }

        SetTrans(chatItemTrans, m_lastItemRowNum);
        CChatSys.Instance.SetChatItemTransBG(chatItem.m_chatType, chatItemTrans);
        SetActive(GetTrans(chatItemTrans, "horn"),isHorn);

        Transform vipFont = CChatSys.Instance.SetChatItemVIP(chatItemTrans, vipLevel);
        SetBoxColiderSize(chatItemTrans, textInBoxColider);

        if (chatItem.m_type == 1)
        {
            SetActive(GetTrans(chatItemTrans, "record"), false);
        }
        else if (chatItem.m_type == 2)
        {
            SetActive(GetTrans(chatItemTrans, "record"), true);
            SetLabel(GetTrans(GetTrans(chatItemTrans, "record"), "txt"),
                "[370f03]" + chatItem.voice_time + "s");
            SetRecordSize(chatItemTrans,chatItem);
        }
         
        CChatSys.Instance.ShowChatContent_ContainEmotion(chatItemTrans, text, text_test, RowNumPixel, m_emotionTime);
        
        // The icon is reset to the template position each time because items are recycled, then
        // shifted by the horn's width: left when IsArab, right otherwise.
        if (vipFont != null && !is_isOwn)
        {
            Vector3 pos = new Vector3(m_VipIconNormalPos.x, m_VipIconNormalPos.y, m_VipIconNormalPos.z);
            if (isHorn)
            {
                Transform hornTrans = GetTrans(chatItemTrans, "horn");
                var widget = hornTrans.GetComponent<UIWidget>();
                if (LocalSys.Instance.IsArab)
                {
                    pos.x -= widget.width;
                }
                else
                {
                    pos.x += widget.width;
                }
            }

            vipFont.localPosition = pos;
        }
       
        
        m_lastItemRowNum = rowNum;

        updateScrollBarPara(rowNum);
        MoveScrollCamera(speedNum);

        // A recycled transform may still map to an older message, so the entry is replaced rather
        // than added twice.
        if (m_chatItemToChatInfoDic.ContainsKey(chatItemTrans.gameObject))
            m_chatItemToChatInfoDic.Remove(chatItemTrans.gameObject);
        m_chatItemToChatInfoDic.Add(chatItemTrans.gameObject, chatItem);
    }

    /// <summary>
    /// Bubble width grows 10 pixels per second: 5 s gives 50 + 4*10 = 90, with the collider
    /// centered at 45 so it spans from the left edge. It is left untouched when IsArab.
    /// </summary>
    private void SetRecordSize(Transform trans, CChatSys.ChatMessageItem item)
    {
        Transform recordTrans = GetTrans(trans, "record");
        
        UISprite sprite = recordTrans.GetComponent<UISprite>();
        BoxCollider box = recordTrans.GetComponent<BoxCollider>();

        int len = 50 + (item.voice_time - 1) * 10;
        sprite.SetDimensions(len, 22);
        if (!LocalSys.Instance.IsArab)
        {
            box.center = new Vector3(len / 2, 0, 0);
            box.size = new Vector3(len, 22, 1);
        }
    }

    /// <summary>
    /// Builds the NGUI-markup line: the name in a channel color, then the content and timestamp.
    /// Six spaces reserve room for the VIP icon when vipLevel &gt; 0, and system messages get six
    /// more for the horn. For Private, the name is underlined unless IsArab, and is the recipient's
    /// when the message is the player's own.
    /// </summary>
    private string AssembleMsg(CChatSys.ChatMessageItem item, int vipLevel, bool isOwn)
    {
        VIP1Offset = 0f;
        string timeStr = CChatSys.Instance.GetTimeStr(item.m_recTime);
        string text = "";

        if (item.m_chatType == ChatMessageType.World)
        {            
            if (vipLevel > 0)
            {
                text += "      ";
            }

            if (item.m_systemType != SystemMsgType.SystemMsg_None)
            {
                text = TortaDorTools.AssembleStr(text, "      ", "[ff0e0e]",
                    "【" + item.m_senderName + "】", "[-]", ":", " ");
            }
            else
            {
                text = TortaDorTools.AssembleStr(text, "[f6b202]", "【" + item.m_senderName + "】",
                    "[-]", ":", " ");
            }
        }
        if (item.m_chatType == ChatMessageType.RTPVPRoom)
        {
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(text, "      ");
            }

            if (item.m_systemType != SystemMsgType.SystemMsg_None)
            {
                text = TortaDorTools.AssembleStr(text, "      ", "[ff0e0e]",
                    "【" + item.m_senderName + "】", "[-]", ":", " ");
            }
            else
            {
                text = TortaDorTools.AssembleStr(text, "[f6b202]", "【" + item.m_senderName + "】",
                    "[-]", ":", " ");
            }
        }
        else if (item.m_chatType == ChatMessageType.Sociaty)
        {
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(text, "      ");
            }

            text = TortaDorTools.AssembleStr(text, "[37c4ff]", "【" + item.m_senderName + "】",
                "[-]", ":", " ");
        }
        else if (item.m_chatType == ChatMessageType.Area)
        {
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(text, "      ");
            }

            text = TortaDorTools.AssembleStr(text, "[be72ff]", "【" + item.m_senderName + "】",
                "[-]", ":", " ");
        }
        else if (item.m_chatType == ChatMessageType.Private)
        {
            if (isOwn)
            {
                text = TortaDorTools.AssembleStr(text, TextData.GetText(400013));
            }
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(text, "      ");
            }
            if (isOwn)
            {
                if (LocalSys.Instance.IsArab)
                {
                    text = TortaDorTools.AssembleStr(text, "[06ff00]", "【" + item.m_sendToRole.m_roleName + "】",
                        "[-]", TextData.GetText(400008));
                }
                else
                {
                    text = text + "[06ff00][u]" + item.m_sendToRole.m_roleName + "[/u]" + TextData.GetText(400008);
                }
            }
            else
            {
                if (LocalSys.Instance.IsArab)
                {
                    text = TortaDorTools.AssembleStr(text, "[06ff00]", item.m_senderName,
                        "[-]", TextData.GetText(400008));
                }
                else
                {
                    text = text + "[06ff00][u]" + item.m_senderName + "[/u]" + TextData.GetText(400008);
                }
            }
        }
        else if (item.m_chatType == ChatMessageType.PveTeam || item.m_chatType == ChatMessageType.RTPVP_3v3Team || item.m_chatType == ChatMessageType.TeamFuenben || item.m_chatType == ChatMessageType.TigerVsDragon)
        {
            if (vipLevel > 0)
            {
                text = TortaDorTools.AssembleStr(text, "      ");
            }

            text = TortaDorTools.AssembleStr(text, "[f6b020]", "【" + item.m_senderName + "】",
                "[-]", ":", " ");
        }
      
        string blankStr = "";

        blankStr = TortaDorTools.AssembleStr(blankStr, "[ffe1ad]", item.m_content, "[-]");

        // Voice messages pad the body with 7 + t + t/2 spaces to leave room for the bubble; t = 4
        // gives 7+4+2 = 13 spaces.
        if (item.m_type == 2)
        {
            int count = 7 + item.voice_time + item.voice_time / 2;
            for (int i = 0; i < count; i++)
            {
                blankStr = TortaDorTools.AssembleStr(blankStr, " ");
            }
        }
        blankStr = TortaDorTools.AssembleStr(blankStr, "    ", timeStr);

        text = TortaDorTools.AssembleStr(text, blankStr);

        return text;
    }

    /// <summary>
    /// Plain-text form of the prefix that AssembleMsg builds, without color tags or body;
    /// SetBoxColiderSize measures it to size the clickable sender-name area.
    /// </summary>
    private string GetStrInBoxColider(CChatSys.ChatMessageItem item,int vipLevel, bool isOwn)
    {
        string text = "";

        if (item.m_chatType == ChatMessageType.World)
        {
            if (vipLevel > 0)
            {
                text += "      ";
            }

            if (item.m_systemType == SystemMsgType.SystemMsg_Guild)
            {
                text = text + "      【" + item.m_senderName + "】" + ": ";
            }
            else
            {
                text = text + "【" + item.m_senderName + "】" + ": ";
            }
        }
        if (item.m_chatType == ChatMessageType.RTPVPRoom)
        {
            if (vipLevel > 0)
            {
                text += "      ";
            }

            if (item.m_systemType == SystemMsgType.SystemMsg_Guild)
            {
                text = text + "      【" + item.m_senderName + "】" + ": ";
            }
            else
            {
                text = text + "【" + item.m_senderName + "】" + ": ";
            }
        }
        else if (item.m_chatType == ChatMessageType.Sociaty)
        {
            if (vipLevel > 0)
            {
                text += "      ";
            }

            text = text + "【" + item.m_senderName + "】" + ": ";
        }
        else if (item.m_chatType == ChatMessageType.Area)
        {
            if (vipLevel > 0)
            {
                text += "      ";
            }

            text = text + "【" + item.m_senderName + "】" + ": ";
        }
        else if (item.m_chatType == ChatMessageType.Private)
        {
            if (isOwn)
            {
                text += TextData.GetText(400013);
            }
            
            if (vipLevel > 0)
            {
                text += "      ";
            }

            if (isOwn)
                text = text + item.m_sendToRole.m_roleName + TextData.GetText(400008);
            else
                text = text + item.m_senderName + TextData.GetText(400008);
        }
        else if (item.m_chatType == ChatMessageType.PveTeam || item.m_chatType == ChatMessageType.RTPVP_3v3Team || item.m_chatType == ChatMessageType.TeamFuenben || item.m_chatType == ChatMessageType.TigerVsDragon)
        {
            if (vipLevel > 0)
            {
                text += "      ";
            }

            text = text + "【" + item.m_senderName + "】" + ": ";
        }
        return text;
    }

    /// <summary>
    /// Pooled item lookup. When the pool holds chatItemNum transforms, the front one is moved to
    /// the back and its map entry dropped, keeping its old name. Otherwise the slot at index is
    /// reused and renamed, or a new template copy is made. With 25 messages, items 0–19 fill the
    /// pool and item 20 takes the transform at the front.
    /// </summary>
    private Transform GetChatItemTrans(int index)
    {
        Transform chatItemTrans = null;
        if (m_transList.Count > chatItemNum - 1)
        {
            if (m_chatItemToChatInfoDic.ContainsKey(m_transList[0].gameObject))
                m_chatItemToChatInfoDic.Remove(m_transList[0].gameObject);

            chatItemTrans = m_transList[0];
            m_transList.RemoveAt(0);
            m_transList.Add(chatItemTrans);
        }
        else
        {
            if (index < m_transList.Count)
            {
                chatItemTrans = m_transList[index];

                chatItemTrans.name = index + "_chat_content_item_" + m_curType;
            }
        }
        if (chatItemTrans == null)
        {
            GameObject gb = (GameObject)GameObject.Instantiate(m_chatContent_item1);
            gb.name = index + "_chat_content_item_" + m_curType;
            chatItemTrans = gb.transform;
            m_transList.Add(chatItemTrans);
        }
        return chatItemTrans;
    }

    /// <summary>
    /// Keeps the newest line in view: with total height 400 the camera y becomes 266 - 400 = -134.
    /// The position is also set directly, so the final value holds even if the tween is replaced.
    /// </summary>
    private void MoveScrollCamera(float speedNum)
    {
        //move camera
        if (m_totalScrollViewHeight > m_scrollViewMoveHeight)
        {
            Vector3 newCameraPos = m_draggableCamera.transform.localPosition;
            newCameraPos.y = m_scrollViewMoveHeight - m_totalScrollViewHeight;
            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.1f/speedNum, newCameraPos);
            m_draggableCamera.transform.localPosition = newCameraPos;
        }
    }


    /// <summary>
    /// The template and its txt_content label are switched on for the measurement and the template
    /// is hidden again afterwards. The wrapped printed size sets the name widget's width and,
    /// unless IsArab, a collider that starts at the pivot and spans the measured width.
    /// </summary>
    private void SetBoxColiderSize(Transform trans, string str)
    {
        SetActive(m_chatContent_item1.transform, true);
        SetActive(txt_test_content, true);

        SetLabel(txt_test_content,str);

        string line;
        NGUIText.WrapText(str, out line);
        Vector2 size = NGUIText.CalculatePrintedSize(line);
        BoxCollider box = GetTrans(trans,"btn_sender_name").GetComponent<BoxCollider>();
        UIWidget widget = GetTrans(trans,"btn_sender_name").GetComponent<UIWidget>();
        SetActive(m_chatContent_item1.transform, false);
        
        if (!LocalSys.Instance.IsArab)
        {
            box.center = new Vector3(size.x / 2, 0, 0);
            box.size = new Vector3(size.x, size.y, 1);
        }
        widget.width = (int)size.x;
    }


    /// <summary>
    /// Items are parented to the root's child of the same name. A previous row count of 0 restarts
    /// at m_startPos, and otherwise steps down by the previous item's height: from y 133 after a
    /// 2-row item of 30 pixels, 133 - 62 = 71.
    /// </summary>
    private void SetTrans(Transform trans,int lastRowNum)
    {
        trans.parent = GetTrans(m_rootTrans, m_rootTrans.name);
        trans.localScale = Vector3.one;
        
        Vector3 curPos = Vector3.zero;
        if (lastRowNum == 0)
        {
            m_lastItemPos = m_startPos;
        }
        else
        {
            m_lastItemPos.y -= GetMsgHighByRow(lastRowNum);
        }
        curPos.y = m_lastItemPos.y;
        
        trans.localPosition = curPos;
        NGUITools.SetActive(trans.gameObject,true);
    }

    /// <summary>
    /// Adds the item's height to the total. The bar stays hidden while content fits the camera's
    /// collider height, and the drag box height is the overflow past it.
    /// </summary>
    private void updateScrollBarPara(int RowNum)
    {
        m_totalScrollViewHeight += GetMsgHighByRow(RowNum);
        if (m_totalScrollViewHeight <= m_dragCameraVisibleSize.y)
        {
            SetActive(m_scrollBarTrans, false);
        }
        else
        {
            SetActive(m_scrollBarTrans, true);
           
        }

        m_dragBox = new Rect(m_dragCameraStartPos.x, m_dragCameraStartPos.y, -m_dragCameraVisibleSize.x, m_totalScrollViewHeight - m_dragCameraVisibleSize.y);
    }

    /// <summary>
    /// Looks up "scroll_bar" under the window, replacing the transform passed to the constructor,
    /// and takes the visible size from the camera's collider.
    /// </summary>
    private void initScrollBarPara()
    {
       
        m_totalScrollViewHeight = 0f;
        m_scrollBarTrans = GetTrans("scroll_bar");
        SetActive(m_scrollBarTrans, false);
        BoxCollider box = m_draggableCamera.transform.GetComponent<BoxCollider>();
        m_dragCameraVisibleSize = box.size;
    }

    /// <summary>
    /// Each frame the bar is derived from the camera. barSize is visible/(overflow+visible):
    /// overflow 200 and visible 266 give about 0.57. value is how far the camera has moved down
    /// from its start divided by the overflow, clamped to 0–1, so 100 of 200 gives 0.5. ChatInput
    /// is updated even when there is no bar.
    /// </summary>
    public void Update()
    {
        if (m_scrollBarTrans != null)
        {
            UIScrollBar sc = m_scrollBarTrans.GetComponent<UIScrollBar>();

            sc.barSize = 1f / ((m_dragBox.height / m_dragCameraVisibleSize.y) + 1);
            sc.value = (m_dragBox.y - m_draggableCamera.transform.localPosition.y) / m_dragBox.height;
            if (sc.value > 1)
            {
                sc.value = 1;
            }

            if (sc.value < 0)
            {
                sc.value = 0;
            }
        }

        m_chatInput.ChatInputUpdate(m_curType, ChatMainWindow.m_select_privateBtn_index);
    }


    /// <summary>
    /// Hides the pooled items without destroying them, so later draws reuse them.
    /// </summary>
    private void SetChatListTransToFalse()
    {
        foreach (Transform item in m_transList)
        {
            SetActive(item, false);
        }
    }

    private void SetPrivateChatListTransToFalse()
    {
        foreach (Transform item in m_private_item_transList)
        {
            SetActive(item, false);
        }
    }

    #region compatible old code

    /// <summary>
    /// True while a window root is present; every helper below checks it first.
    /// </summary>
    private bool m_checkWinRoot
    {
        get
        {
            return !NullUtil.IsNull(m_windowRoot);
        }
    }

    public void SetLabel(Transform trans, string txt)
    {
        if (m_checkWinRoot)
        {
            m_windowRoot.SetLabel(trans, txt);
        }
    }

    void SetActive(Transform trans, bool state)
    {
        if (m_checkWinRoot)
        {
            m_windowRoot.SetActive(trans, state);
        }
    }

    /// <summary>
    /// Finds a node by name through the window root, or returns null without one.
    /// </summary>
    public Transform GetTrans(string m_need_node_trans_name, bool forceInit)
    {
        if (m_checkWinRoot)
        {
            return m_windowRoot.GetTrans(m_need_node_trans_name, forceInit);
        }
        return null;
    }

    public Transform GetTrans(string m_need_node_trans_name)
    {
        if (m_checkWinRoot)
        {
            return m_windowRoot.GetTrans(m_need_node_trans_name);
        }
        return null;
    }

    /// <summary>
    /// Finds a named node under a given parent through the window root, or returns null without
    /// one.
    /// </summary>
    public Transform GetTrans(Transform m_parent_trans, string m_need_trans_name)
    {
        if (m_checkWinRoot)
        {
            return m_windowRoot.GetTrans(m_parent_trans, m_need_trans_name);
        }
        return null;
    }

    #endregion
}
