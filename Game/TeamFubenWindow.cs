/*
 * Runs a team room window: a captain slot, a member slot, a fight or ready button and a scrolling
 * chat log, driven by TeamFuben_UI_MSG events and network replies. CreateWindow loads the row
 * prefabs and registers the event handler. InitWindow opens the window only in JuXianZhuangState;
 * InitWindowDetail then builds the scroll view once, redraws both slots and resets the chat
 * through InitChat. window_state 0 is the captain's view and 1 a member's view, and most handlers
 * branch on it. Shared room data lives in CTeamFuBenSys.Instance.m_joinRoom, which the leave and
 * kick paths clear or set to null.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using zenrelin;
using tortador;

public class TeamFubenWindow : WindowRoot
{
    /// <summary>
    /// Lets InitWindowDetail create the scroll view and record the drag camera's start position
    /// only on the first open. Later opens only call GetScrollView.
    /// </summary>
    bool isFirstEnter = true;
    List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    /// <summary>
    /// Item sizes for the two CScrollConstruct entries built in CreateWindow.
    /// </summary>
    Vector2 m_infoScrollViewScale1 = new Vector2(0f, 32.72f);
    Vector2 m_infoScrollViewScale2 = new Vector2(0f, 61.5f);

    /// <summary>
    /// Opens only when the current or pending game state is JuXianZhuangState. Otherwise the window
    /// is forced shut whatever open says. window_state is stored before InitWindowDetail runs
    /// because RefreshCaptain and RefreshOther branch on it.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState || GameRoot.Instance.GetWillStateType() == EGameStateType.JuXianZhuangState)
        {
            InitCamera(open, true, true);
            base.InitWindow(open, state);
            window_state = state;
            if (open)
            {
                // -1 turns the UpdatePerSecond countdown off, so a countdown left from an earlier
                // session does not carry over.
                m_leftTime = -1;
                m_memberIsReady = false;
                m_hasNetError = false;
                TeamWindowIsOpen = true;
                InitWindowDetail(state);
            }
            else
            {
                TeamWindowIsOpen = false;
            }
        }
        else
        {
            InitCamera(false, true, true);
            base.InitWindow(false, state);
            TeamWindowIsOpen = false;
        }
    }

    /// <summary>
    /// Set by the first failed leave request in AskRealyQuite. A second failure then closes the
    /// window. It is reset on every open.
    /// </summary>
    private bool m_hasNetError;
    /// <summary>
    /// Countdown set to 5 by TeamFubenPreStart. UpdatePerSecond posts lines for 5, 4, 3, 2 and 1,
    /// then a final line at 0, and stops once the value reaches -1.
    /// </summary>
    private int m_leftTime = -1;
    /// <summary>
    /// False during the pre-start countdown. It blocks every widget click and the quit
    /// confirmation. InitWindowDetail sets it back to true.
    /// </summary>
    private bool m_canClick = true;
    private int window_state;
    private UIInput m_txtInput;
    private TortaDorScollView m_scrollView;
    private GameObject m_chatContent_item1;
    private GameObject m_chatContent_item2;
    private Transform txt_test_content;
    public static bool TeamWindowIsOpen = false;
    /// <summary>
    /// Loads both chat row prefabs; only item1 is instantiated for chat rows in addMsgItem_sociaty.
    /// The event handler is registered here once and ignores events while the window is closed.
    /// m_defaultInput keeps the input label's starting text so HandleICOSelect can reject input the
    /// player never edited.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_chatContent_item1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "team_chat_content1_item", RessStorgeType.RST_Never);
        m_chatContent_item2 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "team_chat_content2_item", RessStorgeType.RST_Never);
        CScrollConstruct csc1 = new CScrollConstruct(m_chatContent_item2, m_infoScrollViewScale1, 1);
        CScrollConstruct csc2 = new CScrollConstruct(m_chatContent_item2, m_infoScrollViewScale2, 1);
        // Clearing first keeps the list at exactly two constructs if CreateWindow runs again.
        m_cscList.Clear();
        m_cscList.Add(csc1);
        m_cscList.Add(csc2);

        m_rootTrans = GetTrans("scroll_view_root");
        txt_test_content = GetTrans("txt_test_content");

        m_txtInput = GetTrans("msg_input").GetComponent<UIInput>();
        AddInputChangeSetLable(m_txtInput.transform);

        EventSys.Instance.AddHander(EEventType.TeamFuben_UI_MSG, TeamFubenEventHandle);
        m_txtInputText = GetTrans(GetTrans("msg_input"), "txt_content").GetComponent<UILabel>();
        m_defaultInput = m_txtInputText.text;
    }

    private bool m_memberIsReady;
    private List<string> m_sociatyMsgList = new List<string>();
    /// <summary>
    /// Chat height in pixels that fits without scrolling; ToBottom only moves the camera past this.
    /// Each text row is RowNumPixel (32) high. Example: 12 rows = 384 px, so the camera moves down
    /// 384 - 316 = 68.
    /// </summary>
    private int m_scrollViewMoveHeight = 316;
    private int RowNumPixel = 32;
    private string m_defaultInput = "";
    /// <summary>
    /// param1 is always a TeamFubenEvent. param2 depends on the case: an int leave type, a chat
    /// push or a ready push.
    /// </summary>
    private void TeamFubenEventHandle(EEventType type,System.Object param1, System.Object param2)
    {
        if (m_open == false)
        {
            return;
        }

        TeamFubenEvent te = (TeamFubenEvent)param1;
        switch(te)
        {
        case TeamFubenEvent.SomeBodyJoinMyTeam:
            {
                // Only the captain's view reacts. The joiner's name is read from others[0].
                if (window_state == 1)
                {
                    return;
                }
                if (CTeamFuBenSys.Instance.m_joinRoom.others.Count <= 0)
                {
                    return;
                }
                m_sociatyMsgList.Add(TextData.GetText((int)eTextID.eTeamFuben_Somebody_Join, CTeamFuBenSys.Instance.m_joinRoom.others[0].name));
                addMsgItem_sociaty(m_sociatyMsgList.Count - 1, true);
                RefreshOther();
                ToBottom();
                break;
            }
        case TeamFubenEvent.QuiteTeam:
            {
                // In the captain's view only type 1 is handled: it posts a leave line for
                // others[0], clears others and the ready flag, and redraws. In a member's view,
                // types 2 and 1 each show their own tip, drop m_joinRoom and close the window. Any
                // other type falls through to break.
                int quiteType = (int)param2;
                if (window_state == 0)
                {
                    if (quiteType == 1)
                    {
                        if (CTeamFuBenSys.Instance.m_joinRoom.others.Count > 0)
                        {
                            m_sociatyMsgList.Add(TextData.GetText((int)eTextID.eTeamFuben_Somebody_Quite, CTeamFuBenSys.Instance.m_joinRoom.others[0].name));
                            addMsgItem_sociaty(m_sociatyMsgList.Count - 1, true);

                            m_memberIsReady = false;
                            CTeamFuBenSys.Instance.m_joinRoom.others.Clear();
                            RefreshOther();
                            ToBottom();
                        }
                    }
                    return;
                }
                if (quiteType == 2)
                {
                    WindowRoot.ShowTips(TextData.GetText((int)eTextID.eTeamFuben_Captain_Quite));
                    CTeamFuBenSys.Instance.m_joinRoom = null;
                    InitWindow(false);
                    return;
                }
                if (quiteType == 1)
                {
                    WindowRoot.ShowTips(TextData.GetText((int)eTextID.eTeamFuben_Mumber_Quite));
                    CTeamFuBenSys.Instance.m_joinRoom = null;
                    InitWindow(false);
                    return;
                }
                break;
            }
        case TeamFubenEvent.MemberChatConent:
            {
                // Looks up the sender's name by matching rid against others. The last match wins,
                // and with no match the name stays empty. The line is wrapped in NGUI colour and
                // underline markup.
                var lcp = (SCTWorldRoomChatPush)(param2);
                string id = "";
                for (int i = 0; i < CTeamFuBenSys.Instance.m_joinRoom.others.Count; i ++ )
                {
                    if (lcp.rid == CTeamFuBenSys.Instance.m_joinRoom.others[i].rid)
                    {
                        id = CTeamFuBenSys.Instance.m_joinRoom.others[i].name;
                    }
                }
                m_sociatyMsgList.Add( "[370f03][u]" + id +  "[/u][370f03]" + "[370f03]:[-]" + lcp.msg);
                addMsgItem_sociaty(m_sociatyMsgList.Count - 1, true);
                ToBottom();
            }
            break;

        case TeamFubenEvent.SomeBodyReady:
            {
                var msg = (SCTWorldRoomReadyPush)(param2);
                // Only is_ready == 1 counts as ready. In the captain's view this flag is the other
                // member's state.
                m_memberIsReady = msg.is_ready == 1;
                RefreshOther();
            }
            break;

        case TeamFubenEvent.TeamRewardsTime:
            {
                SetLabel(GetTrans("reward_num"), CTeamFuBenSys.Instance.m_rewardsTimes.ToString());
            }
            break;
        case TeamFubenEvent.TeamFubenPreStart:
            {
                // Starts the 5-second countdown and greys fight, send, exit and close.
                // RefreshOther later un-greys all of these except go_fight, which it sets by its
                // own rules.
                m_leftTime = 5;
                m_canClick = false;
                SetGray(GetTrans("go_fight"), true);
                SetGray(GetTrans("ico_select"), true);
                SetGray(GetTrans("btn_exit"), true);
                SetGray(GetTrans("closebtn"), true);
            }
            break;
        }
    }

    /// <summary>
    /// The scroll view and m_draggableCamera must exist before InitChat, because InitChat reads the
    /// item start positions and initScrollBarPara reads the camera's collider. The ready flag is
    /// cleared before the slots are redrawn so the button starts in its not-ready state.
    /// </summary>
    protected void InitWindowDetail(int state)
    {
        m_canClick = true;
        if (isFirstEnter == true)
        {
            isFirstEnter = false;
            if (m_scrollView == null)
            {
                m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList);
                m_scrollView.m_hasShowd = false;
            }
            m_draggableCamera = m_scrollView.getDraggableCamera();
            m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
        }
        else
        {
            m_scrollView.GetScrollView();
        }
        m_memberIsReady = false;

        RefreshCaptain();
        RefreshChatRecords();
        RefreshOther();

        InitChat();
    }

    /// <summary>
    /// In the captain's view the slot shows the local account and its icon is not clickable. In a
    /// member's view the leader is searched for by rid among the first two entries of others.
    /// Example: others = [A(rid 7)] and leader = 7 gives A. If there is no match, tip 5146 is shown
    /// and the window closes. The reward count is refreshed at the end.
    /// </summary>
    void RefreshCaptain()
    {
        if (window_state == 0)
        {
            SetAccInfoItem(GetTrans("captain"));
            SetClickable(GetTrans(GetTrans("captain"), "ico"), false);
        }
        else
        {
            SetClickable(GetTrans(GetTrans("captain"), "ico"), true);
            TWorldRoomMember captain = null;
            if ((CTeamFuBenSys.Instance.m_joinRoom.others.Count > 0) && (CTeamFuBenSys.Instance.m_joinRoom.others[0].rid == CTeamFuBenSys.Instance.m_joinRoom.leader))
            {
                captain = CTeamFuBenSys.Instance.m_joinRoom.others[0];
            }
            if ((CTeamFuBenSys.Instance.m_joinRoom.others.Count > 1) && (CTeamFuBenSys.Instance.m_joinRoom.others[1].rid == CTeamFuBenSys.Instance.m_joinRoom.leader))
            {
                captain = CTeamFuBenSys.Instance.m_joinRoom.others[1];
            }
            if (captain == null)
            {
                WindowRoot.ShowTips(TextData.GetText(5146));
                InitWindow(false);
                return;
            }
            SetDetailInfoItem(GetTrans("captain"), captain);
        }
        SetLabel(GetTrans("reward_num"), CTeamFuBenSys.Instance.m_rewardsTimes.ToString());
    }
    void RefreshChatRecords()
    {
        
    }
    /// <summary>
    /// Sets the title from the selected activity entry and un-greys the send, exit and close
    /// buttons that TeamFubenPreStart greyed. Captain alone: the invite slot shows and fight stays
    /// enabled. Captain with a member: fight is greyed until the member is ready. In a member's
    /// view fight is never greyed, and only its label and the ready marker change.
    /// </summary>
    void RefreshOther()
    {
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.Activity aa = (zenrelin.Activity)res.GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID());
        SetLabel(GetTrans("team_title"), aa.name);

        SetGray(GetTrans("ico_select"), false);
        SetGray(GetTrans("btn_exit"), false);
        SetGray(GetTrans("closebtn"), false);
        if (window_state == 0)
        {
            //自己是队长
            if (CTeamFuBenSys.Instance.m_joinRoom.others.Count == 0)
            {
                SetGray(GetTrans("go_fight"), false);
                SetLabel(GetTrans(GetTrans("go_fight"), "label"), TextData.GetText((int)eTextID.eTeamMainViewLeftBtnLabel));
                SetActive(GetTrans("member_invite"), true);
                SetActive(GetTrans("member"), false);
                SetLabel(GetTrans(GetTrans("member_invite"), "label"), TextData.GetText((int)eTextID.eTeamMainViewLabelWait2));
                SetLabel(GetTrans(GetTrans("member_invite"), "label"), TextData.GetText((int)eTextID.eTeamMainViewLabelWait));
            }
            else
            {
                // Picks the first-two entry whose rid is not the leader. The second entry wins if
                // both qualify.
                TWorldRoomMember member = null;
                if ((CTeamFuBenSys.Instance.m_joinRoom.others.Count > 0) && (CTeamFuBenSys.Instance.m_joinRoom.others[0].rid != CTeamFuBenSys.Instance.m_joinRoom.leader))
                {
                    member = CTeamFuBenSys.Instance.m_joinRoom.others[0];
                }
                if ((CTeamFuBenSys.Instance.m_joinRoom.others.Count > 1) && (CTeamFuBenSys.Instance.m_joinRoom.others[1].rid != CTeamFuBenSys.Instance.m_joinRoom.leader))
                {
                    member = CTeamFuBenSys.Instance.m_joinRoom.others[1];
                }
                // Returns with only a tip, so the member slot keeps whatever was drawn before.
                if (member == null)
                {
                    WindowRoot.ShowTips(TextData.GetText(5146));
                    return;
                }

                SetActive(GetTrans("member_invite"), false);
                SetActive(GetTrans("member"), true);
                SetDetailInfoItem(GetTrans("member"), member);
                SetActive(GetTrans("kick_btn"), true);
                if (m_memberIsReady == true)
                {
                    SetGray(GetTrans("go_fight"), false);
                    SetActive(GetTrans(GetTrans("member"), "title"), true);
                    SetLabel(GetTrans(GetTrans("go_fight"), "label"), TextData.GetText((int)eTextID.eTeamMainViewLeftBtnLabelGo));
                }
                else
                {
                    SetGray(GetTrans("go_fight"), true);
                    SetActive(GetTrans(GetTrans("member"), "title"), false);
                    SetLabel(GetTrans(GetTrans("go_fight"), "label"), TextData.GetText((int)eTextID.eTeamMainViewLeftBtnLabelRdey));
                }
                SetClickable(GetTrans(GetTrans("member"), "ico"), true);
            }
        }
        else
        {
            //自己不是队长
            SetActive(GetTrans("member_invite"), false);
            SetActive(GetTrans("member"), true);
            SetAccInfoItem(GetTrans("member"));
            SetActive(GetTrans("kick_btn"), false);
            SetClickable(GetTrans(GetTrans("member"), "ico"), false);
            // Here the flag is the local player's own ready state, flipped by the SendRedayNet
            // reply.
            if (m_memberIsReady == true)
            {
                SetLabel(GetTrans(GetTrans("go_fight"), "label"), TextData.GetText((int)eTextID.eTeamMainViewLeftBtnLabelReady1));
                SetActive(GetTrans(GetTrans("member"), "title"), true);
                SetGray(GetTrans("go_fight"), false);
            }
            else
            {
                SetActive(GetTrans(GetTrans("member"), "title"), false);
                SetLabel(GetTrans(GetTrans("go_fight"), "label"), TextData.GetText((int)eTextID.eTeamMainViewLeftBtnLabelReady2));
                SetGray(GetTrans("go_fight"), false);
            }
        }
    }

    void ChatEmotionEnter(string emotionIdStr)
    {
        m_txtInput.value = m_txtInput.value + emotionIdStr;
    }

    /// <summary>
    /// Fills a slot with the local player's head, name, combat value and level. The server suffix
    /// is "-" plus the first word of the selected server name. Example: "East 3" becomes "East-3",
    /// splits to "East", giving "-East". Without LoginAuthSys there is no suffix.
    /// </summary>
    void SetAccInfoItem(Transform trans)
    {
        SetSprite(GetTrans(trans, "ico"), GetHeadByAvatar(GameRoot.GetGameSystem<CClothesSys>().getCurClothesId()));
        LoginAuthSys login = GameRoot.GetGameSystem<LoginAuthSys>();
        string serverName = "";
        if (login != null)
        {
            serverName = "-" + login.asMgr.m_selServer.name.Replace(' ', '-').Split('-')[0];
        }
        SetLabel(GetTrans(trans, "label"), CAccMgr.Instance.Name + serverName);
        SetLabel(GetTrans(trans, "fight_num"), TextData.GetText(3182) + ":" + CombatValue.GetCurrentTotalAttackCombat());
        SetLabel(GetTrans(trans, "lv_label"), CAccMgr.Instance.Level.ToString());
    }

    /// <summary>
    /// Same layout as SetAccInfoItem, but from a room member's data. The suffix comes from the
    /// first word of zname, split on spaces or hyphens.
    /// </summary>
    void SetDetailInfoItem(Transform trans, TWorldRoomMember info)
    {
        SetSprite(GetTrans(trans, "ico"), GetHeadByAvatar(info.avatar));

        string serverName = "";
        serverName = "-" + info.zname.Replace(' ', '-').Split('-')[0];
        SetLabel(GetTrans(trans, "label"), info.name + serverName);

        SetLabel(GetTrans(trans, "fight_num"), TextData.GetText(3182) + ":" + info.fight);
        SetLabel(GetTrans(trans, "lv_label"),info.level.ToString());
    }

    /// <summary>
    /// Dispatches on the clicked object's name. The m_canClick check runs before the base handler,
    /// so during the countdown the base handler is skipped as well. "ico" matches both slot icons.
    /// </summary>
    protected override void HandleWidgetClick(GameObject obj)
    {
        if (m_canClick == false)
        {
            return;
        }
        base.HandleWidgetClick(obj);

        string widgetName = obj.name;

        switch (widgetName)
        {
            case "kick_btn":
                {
                    HandleKickBtn();
                    break;
                }
            case "title_world":
                {
                    HandleTitleWorld();
                    break;
                }
            case "title_friend":
                {
                    HandleTitleFriend();
                    break;
                }
            case "ico": { HandleICO(); break; }
            case "ico_select": { HandleICOSelect(); break; }
            case "add_reward_btn": break;
            case "frame": break;
            case "closebtn":
            case "btn_exit":
                {
                    AskRealyQuite();
                    break;
                }
            case "btn_bg": break;
            case "go_fight":
                {
                    BattleOrReady();
                    break;
                }
        }
    }

    /// <summary>
    /// Sends a leave request with no confirmation. On reply it drops m_joinRoom and closes the
    /// window.
    /// </summary>
    void QuiteTeam()
    {
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE, null,
        (msg) =>
   
             {
                 CTeamFuBenSys.Instance.m_joinRoom = null;
                 InitWindow(false);
             }
        , null);
    }

    /// <summary>
    /// Fills the shared HandleErrorWindow statics (text, id -100, OK callback), then opens the
    /// dialog. The callback checks m_canClick again because the countdown can start while the
    /// dialog is open. In that case it only closes the dialog. A successful leave refreshes the
    /// room list for the current activity's maplevel before clearing the room.
    /// </summary>
    void AskRealyQuite()
    {
        HandleErrorWindow.m_contentStr = TextData.GetText(eTextID.eTeamExitRoomSure);
        HandleErrorWindow.m_contentID = -100;
        HandleErrorWindow.m_okCallBack = (p11,p22) =>
        {
            if (m_canClick == false)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
                return;
            }
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE, null,
    (msg) =>
            {
                CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
                CTeamFuBenSys.Instance.m_joinRoom = null;
                InitWindow(false);
            },
                //[1]本地队伍界面，点退出协议无响应，依旧关闭，和正常一样
    () =>
            {
                if(m_hasNetError == true)
                {
                    InitWindow(false);
                }
                m_hasNetError = true;
            });
        };

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
    }

    /// <summary>
    /// Captain's view: with no room it shows tip 5120 and returns early. A leader with no one else
    /// in others gets a confirmation (text 5117) before GoFight. Otherwise GoFight runs directly. A
    /// member's view toggles ready instead. Guide Module71 is cancelled on every path except the
    /// early return.
    /// </summary>
    void BattleOrReady()
    {
        if (window_state == 0)
        {
            if (CTeamFuBenSys.Instance.m_joinRoom == null)
            {
                WindowRoot.ShowTips(TextData.GetText(5120));
                return;
            }

            //该组队没有队员
            if (CTeamFuBenSys.Instance.m_joinRoom.leader == CAccMgr.Instance.RID && CTeamFuBenSys.Instance.m_joinRoom.others.Count == 0)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(5117);
                HandleErrorWindow.m_okCallBack = (p1, p2) =>
                {
                    GoFight();
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
            }
            else
            {
                GoFight();
            }
        }
        else
        {
            SendRedayNet();
        }
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module71, false);
    }

    /// <summary>
    /// Sends the opposite of the current flag (false sends 1). The flag flips only in the reply, so
    /// repeated clicks before a reply send the same value.
    /// </summary>
    void SendRedayNet()
    {
        CSPackageBody body = new CSPackageBody();
        body.tworldRoomReadyReq = new CSTWorldRoomReady();
        body.tworldRoomReadyReq.is_ready = m_memberIsReady ? 0 : 1;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_READY
    , body, new NetMsgCallBack((myPack) => 
    {
        m_memberIsReady = !m_memberIsReady;
        RefreshOther();
    }));
    }
    
    /// <summary>
    /// Greys the fight button, then asks CTeamFuBenSys to start the fight.
    /// </summary>
    void GoFight()
    {
        SetGray(GetTrans("go_fight"), true);
        CTeamFuBenSys.Instance.StartFight();
    }

    /// <summary>
    /// Pool of hidden row transforms. InitChat fills it, and addMsgItem_sociaty takes rows from its
    /// end.
    /// </summary>
    private List<Transform> m_unusedTrans = new List<Transform>();
    /// <summary>
    /// y of the last placed row. Each new row is placed RowNumPixel times the previous row's row
    /// count below it.
    /// </summary>
    private Vector3 m_lastItemPos = new Vector2(0f, 156f);
    private int m_curItemRowNum;
    private int m_lastItemRowNum = 0;
    private float m_totalScrollViewHeight;
    private Rect m_dragBox;

    private UILabel m_txtInputText;
    /// <summary>
    /// Keeps the NGUI scroll bar in step with the drag camera; it does nothing until
    /// initScrollBarPara sets m_scrollBarTrans. Example: visible height 300 and content 450 give
    /// dragBox.height 150. barSize is then 1/(150/300 + 1) ≈ 0.667. A camera 75 below its start
    /// gives value 0.5. The value is clamped to the range 0 to 1.
    /// </summary>
    public void Update()
    {
        base.Update();
        if (m_scrollBarTrans != null)
        {
            UIScrollBar uIScrollBar = m_scrollBarTrans.GetComponent<UIScrollBar>();
            uIScrollBar.barSize = 1f / (m_dragBox.height / m_dragCameraVisibleSize.y + 1f);
            uIScrollBar.value = (m_dragBox.y - m_draggableCamera.transform.localPosition.y) / m_dragBox.height;
            if (uIScrollBar.value > 1f)
            {
                uIScrollBar.value = 1f;
            }
            if (uIScrollBar.value < 0f)
            {
                uIScrollBar.value = 0f;
            }
        } 
    }


    /// <summary>
    /// Posts one countdown chat line per second while m_leftTime is not -1. At 0 it posts the final
    /// text, then the decrement reaches -1 and posting stops.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        if(m_leftTime != -1)
        {
            if (m_leftTime == 0)
            {
                m_sociatyMsgList.Add(TextData.GetText(400320));
            }
            else
            {
                m_sociatyMsgList.Add(TextData.GetText(400318) + "[dc0000]" + m_leftTime + "[dc0000]" + TextData.GetText(400319));
            }

            addMsgItem_sociaty(m_sociatyMsgList.Count - 1, true);
            m_leftTime--;
        }
    }


    /// <summary>
    /// Rejects empty input, input containing text 400316, and the untouched placeholder. The line
    /// is added to the log only after the server replies, so a failed send leaves the input as
    /// typed.
    /// </summary>
    void HandleICOSelect()
    {
        string connectRecord = m_txtInputText.text;
        if (connectRecord.Equals("") || connectRecord.Contains(TextData.GetText(400316)) || connectRecord.Equals(m_defaultInput))
        {
            WindowRoot.ShowTips(TextData.GetText(400317));
            return;
        }

        //转义
        connectRecord = connectRecord.Replace("[", "【");
        connectRecord = connectRecord.Replace("]", "】"); 

        CSPackageBody body = new CSPackageBody();
        body.tworldRoomChatReq = new CSTWorldRoomChat();
        body.tworldRoomChatReq.msg = connectRecord;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_CHAT, body,
        (msg) =>
            {
                m_txtInputText.text = "";
                m_txtInput.value = "";
                m_sociatyMsgList.Add( "[711500]" + "[u]" + CAccMgr.Instance.Name + "[/u][-]" + "[u]:[/u]" + connectRecord);
                addMsgItem_sociaty(m_sociatyMsgList.Count - 1, true);
                ToBottom();
            });
    }

    /// <summary>
    /// Opens the player info window for the first entry in others, using its rid and zid.
    /// </summary>
    void HandleICO()
    {
        if (CTeamFuBenSys.Instance.m_joinRoom != null)
        {
            GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin((int)eOtherPlayerInfoType.PVP_TEAM_FUBEN,
                CTeamFuBenSys.Instance.m_joinRoom.others[0].rid,
                CTeamFuBenSys.Instance.m_joinRoom.others[0].zid);
        }
    }

    /// <summary>
    /// Captain's view only. Fetches online friends, hands them to CTeamFuBenSys, then opens the
    /// invite window.
    /// </summary>
    void HandleTitleFriend()
    {
        if (window_state == 1)
        {
            return;
        }
        WindowRoot.SendNetRequest(CS_CMD.CS_CMD_FRIENDONLINE, null,
            (msg) =>
            {
                CTeamFuBenSys.Instance.SetFriends(msg.body.friendsOnlines);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.invite_ui_window, true);
            });
    }


    /// <summary>
    /// Blocked while WorldInviteColdTime is above 0. The guild_join window loads asynchronously,
    /// and the callback wires its apply button. Apply sends the world invite and closes the window
    /// right away. The cooldown is set from the constants only when the invite reply arrives.
    /// </summary>
    void HandleTitleWorld()
    {
        if (CTeamFuBenSys.Instance.WorldInviteColdTime > 0)
        {
            WindowRoot.ShowTips(TextData.GetText((int)eTextID.eWorldInviteInColdTime, CTeamFuBenSys.Instance.WorldInviteColdTime.ToString()));
            return;
        }

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_join_ui_window, RessType.RT_UIWndPrefab, true, 2, "", () =>
        {
            var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_join_ui_window) as HandleGuildJoinWindow;  
            if (NullUtil.IsNull(window))
            {
                CDebug.LogError("get guild join window error");    
                return;
            }

            window.m_onApplyClicked = () =>
            {
                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_WORLD_INVITE, null,
                (msg) =>
                {
                    WindowRoot.ShowTips(TextData.GetText(eTextID.eWorldInviteSendOk));
                    CTeamFuBenSys.Instance.WorldInviteColdTime = (int)ConstantsData.GetValue(CS_Common_CostAndReward.WorldInvateColdTime);
                });
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_join_ui_window, false);
            };

            window.RefreshTeamFubenWorldInvite(((zenrelin.Activity)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID()))).name);
        });
    }

    /// <summary>
    /// Captain's view only, and only with a room. Kicks the rid at others[0]. On reply it clears
    /// others and the ready flag and redraws the slots.
    /// </summary>
    void HandleKickBtn()
    {
        if (window_state == 1 || CTeamFuBenSys.Instance.m_joinRoom == null)
        {
            return;
        }

        CSPackageBody body = new CSPackageBody();
        body.tworldRoomKickReq = new CSTWorldRoomKick();
        body.tworldRoomKickReq.rid = CTeamFuBenSys.Instance.m_joinRoom.others[0].rid;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_KICK, body,
            (msg) =>
            {
                m_memberIsReady = false;
                CTeamFuBenSys.Instance.m_joinRoom.others.Clear();
                WindowRoot.ShowTips(TextData.GetText((int)eTextID.eTeamFubenMemBerBeKicked));
                RefreshOther();
            });
    }

    /// <summary>
    /// Rebuilds the chat rows from m_sociatyMsgList, starting from zero height. It limits the input
    /// to 50 characters and turns camera dragging on only if there are messages. It ends by
    /// scrolling to the bottom.
    /// </summary>
    void ProcessSociatyChatInfo()
    {
        m_txtInputText = GetTrans(GetTrans("msg_input"), "txt_content").GetComponent<UILabel>();
        m_txtInput = GetTrans("msg_input").GetComponent<UIInput>();
        m_txtInput.characterLimit = 50;

        m_totalScrollViewHeight = 0f;
        if (m_sociatyMsgList.Count > 0)
        {
            m_scrollView.setDragCameraTouched(true);
        }
        else
        {
            m_scrollView.setDragCameraTouched(false);
        }
        m_lastItemRowNum = 0;
        for (int i = 0; i < m_sociatyMsgList.Count; i++)
        {
            m_curShowItemNum++;
            addMsgItem_sociaty(i, false, m_sociatyMsgList.Count);
        }

        ToBottom();
    }

    private Transform m_rootTrans;
    UIDraggableCamera m_draggableCamera;
    /// <summary>
    /// Tweens the drag camera over 0.5 s to its start position. Once content exceeds
    /// m_scrollViewMoveHeight, the target is shifted down by the overflow.
    /// </summary>
    private void ToBottom()
    {
        Vector3 position = m_dragCameraStartPos;
        if (m_totalScrollViewHeight > m_scrollViewMoveHeight)
        {
            position.y = m_dragCameraStartPos.y - (m_totalScrollViewHeight - m_scrollViewMoveHeight);
        }
        TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.5f, position);
    }

    /// <summary>
    /// Shows one chat message as a row and returns its row count. A negative idx means the last
    /// message. A pooled row is reused if one exists; otherwise item1 is instantiated.
    /// </summary>
    int addMsgItem_sociaty(int idx, bool isAdd, float speedNum = 1f)
    {
        if (idx < 0)
        {
            idx = m_sociatyMsgList.Count - 1;
        }

        if (isAdd == true)
        {
            if (m_sociatyMsgList.Count > 0)
            {
                m_scrollView.setDragCameraTouched(true);
            }
            else
            {
                m_scrollView.setDragCameraTouched(false);
            }            
        }

        Transform trans = null;
        string conent = m_sociatyMsgList[idx];
        // Must be set before SetTrans, which picks the first row's start position from it.
        int str_labelNum = computeMsgLabelNum(conent);
        m_curItemRowNum = str_labelNum;
        if (m_unusedTrans.Count > 0)
        {
            trans = m_unusedTrans[m_unusedTrans.Count - 1];
            NGUITools.SetActive(trans.gameObject, true);
            m_unusedTrans.RemoveAt(m_unusedTrans.Count - 1);
        }
        else
        {
            GameObject item = (GameObject)Instantiate(m_chatContent_item1);
            trans = item.transform;
        }

        trans.name = "chat_content_item_x" + idx;

        bool bEmontionScrollDelta = false;
        SetTrans(trans, true, isAdd, idx, bEmontionScrollDelta);

        ShowChatContent(trans, conent);
        // Updated only after SetTrans, because SetTrans moves the new row down by the previous
        // message's row count.
        m_lastItemRowNum = str_labelNum;
        updateScrollBarPara(idx, str_labelNum);

        return str_labelNum;
    }

    /// <summary>
    /// Adds this message's height and shows the scroll bar only when content is taller than the
    /// visible collider height. The drag box height is the overflow. Example: visible 300 and ten
    /// 32-pixel rows (320) show the bar with a box height of 20.
    /// </summary>
    private void updateScrollBarPara(int idx, int RowNum)
    {
        m_totalScrollViewHeight += RowNumPixel * RowNum;
        if (m_totalScrollViewHeight <= m_dragCameraVisibleSize.y)
        {
            SetActive(m_scrollBarTrans, false);
        }
        else
        {
            SetActive(m_scrollBarTrans, true);
        }

        m_dragBox = new Rect(
          m_dragCameraStartPos.x,
          m_dragCameraStartPos.y,
          -m_dragCameraVisibleSize.x,
          m_totalScrollViewHeight - m_dragCameraVisibleSize.y);

    }

    private int m_curShowItemNum;

    /// <summary>
    /// Sets the row label's width to 400, then sets its text.
    /// </summary>
    private void ShowChatContent(Transform trans,string msg)
    {
        string str_labelTxt = msg;
        UILabel lbl_Content = GetTrans(trans, "txt_content").GetComponent<UILabel>();
        lbl_Content.width = 400;
        SetLabel(GetTrans(trans, "txt_content"), str_labelTxt);
    }


    private Transform m_scrollBarTrans;
    private Vector3 m_dragCameraStartPos;
    private Vector3 m_dragCameraVisibleSize;
    private List<Vector3> m_itemStartPosList;
    /// <summary>
    /// Overwrites both item start positions with (0, 156) and empties the message list. Every
    /// current child of the inner scroll_view_root is hidden and pooled; the Contains check keeps
    /// the pool free of duplicates. initScrollBarPara must run before ProcessSociatyChatInfo, which
    /// reads the visible size through ToBottom.
    /// </summary>
    private void InitChat()
    {
        m_itemStartPosList = m_scrollView.getItemStartPos();
        m_itemStartPosList[0] = new Vector2(0f, 156f);
        m_itemStartPosList[1] = new Vector2(0f, 156f);

        m_sociatyMsgList.Clear();
        m_lastItemPos = m_itemStartPosList[0];

        List<CScrollGet> cscgList = new List<CScrollGet>();
        cscgList.Clear();
        cscgList.Add(new CScrollGet(0, 0));

        Transform srcollViewRoot = GetTrans("scroll_view_root").Find("scroll_view_root");
        if (srcollViewRoot != null)
        {
            for (int i = 0; i < srcollViewRoot.childCount; i++)
            {
                if (m_unusedTrans.Contains(srcollViewRoot.GetChild(i)) == false)
                {
                    m_unusedTrans.Add(srcollViewRoot.GetChild(i));
                    NGUITools.SetActive(srcollViewRoot.GetChild(i).gameObject,false);
                }               
            }
        }

        m_scrollView.GetScrollView(cscgList,true);

        initScrollBarPara();
        ProcessSociatyChatInfo();
    }

    /// <summary>
    /// The bar starts hidden. The visible chat area is taken from the size of the drag camera's
    /// BoxCollider.
    /// </summary>
    private void initScrollBarPara()
    {
        m_scrollBarTrans = GetTrans("scroll_bar");
        SetActive(m_scrollBarTrans, false);
        Transform dragCameraTrans = m_draggableCamera.transform;
        BoxCollider dragCameraBC = dragCameraTrans.GetComponent<BoxCollider>();
        m_dragCameraVisibleSize = dragCameraBC.size;
    }

    /// <summary>
    /// Parents the row under the inner scroll_view_root. For idx 0, placement resets to start
    /// position [0] for a 2-row item and to [1] otherwise. Each later row moves down by the
    /// previous row's count times 32. Example: a 2-row first message sits at 156, the next at 92,
    /// and a row after a 1-row second sits at 60.
    /// </summary>
    private void SetTrans(Transform trans, bool nextLine, bool isAdd, int idx, bool bEmontionScrollDelta)
    {
        trans.parent = GetTrans(m_rootTrans, "scroll_view_root");
        trans.localScale = Vector3.one;
        Vector3 localPos = Vector3.zero;
        if (idx == 0)
        {
            if (m_curItemRowNum == 2)
            {
                m_lastItemPos = m_itemStartPosList[0];
            }
            else
            {
                m_lastItemPos = m_itemStartPosList[1];
            }
            if (bEmontionScrollDelta == true)
            {
                m_lastItemPos -= new Vector3(0f, 8f, 0f);
            }
        }
        localPos.x = m_lastItemPos.x;

        if (nextLine)
        {
            if (isAdd == true)
            {
                if (idx != 0)
                {
                    m_lastItemPos.y -= RowNumPixel * m_lastItemRowNum;
                }                
            }
            else
            {
                // When rebuilding, only the first shown item keeps the start position.
                if (m_curShowItemNum != 1)
                {
                    m_lastItemPos.y -= RowNumPixel * m_lastItemRowNum;
                }                
            }
        }
        localPos.y = m_lastItemPos.y;

        trans.localPosition = localPos;
        // Every row needs a UIDragCamera pointing at the chat camera so dragging on it scrolls.
        // The row is checked first, then its children, and one is added if neither has it.
        UIDragCamera ut = trans.GetComponent<UIDragCamera>();
        if (ut == null)
        {
            ut = trans.GetComponentInChildren<UIDragCamera>();
            if (ut == null)
            {
                ut = trans.gameObject.AddComponent<UIDragCamera>();
            }
        }
        ut.draggableCamera = m_draggableCamera;
        NGUITools.SetActive(trans.gameObject, true);
    }

    /// <summary>
    /// Measures wrapped height with the hidden test label. Rows = ceil(height / 32). Example: a
    /// height of 70 gives ceil(2.19) = 3. The label is hidden again before returning.
    /// </summary>
    private int computeMsgLabelNum(string msg)
    {
        string str_labelTxt = msg;
        int str_labelNum = 1;
        SetActive(txt_test_content, true);
        SetLabel(txt_test_content,str_labelTxt);
        UILabel str_label = txt_test_content.GetComponent<UILabel>();
        str_labelNum = (int)Mathf.Ceil(str_label.localSize.y / RowNumPixel);
        SetActive(txt_test_content,false);
        return str_labelNum;
    }
}
