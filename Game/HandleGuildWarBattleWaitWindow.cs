/*
 * Runs a guild-war battle wait screen. On opening, it fills in both guilds' names, member counts
 * and scores, lays out a vertical list of fight reports split by round header lines, and polls
 * server time twice a second. On closing, it cleans up and cancels that polling. Event handlers
 * registered in CreateWindow refresh the title, timer text, guild panels and report list whenever
 * the guild war system broadcasts a change. New reports go into an index buffer that Update drains
 * one row at a time with a pause between rows; each row comes from a pool and the drag camera
 * tweens to follow it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleGuildWarBattleWaitWindow : GuildWarWaitRoot
{
    /// <summary>
    /// Asset name of a report row, also used as the name prefix for rows this class instantiates.
    /// </summary>
    private string m_recordItemName = "guildwar_battle_item";

    /// <summary>
    /// Only y is used by the vertical layout: each row sits 83 units past the previous one, and the
    /// camera target advances by the same step.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(0f, 83f); //scrollView item size

    /// <summary>
    /// Holds the single construct built in CreateWindow and handed to TortaDorScollView.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    private ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;
    /// <summary>
    /// Only index 0 is read; initScrollViewPara resets it to (0, 90) each time the list is rebuilt.
    /// </summary>
    private List<Vector3> m_itemStartPosList = new List<Vector3>();
    /// <summary>
    /// Running position for the next row: SetTrans places a row here and then adds 83, so rows 0,
    /// 1, 2 land at y = 90, 173, 256.
    /// </summary>
    private Vector3 m_lastItemPos = Vector3.zero;

    /// <summary>
    /// Row pools: rows with a report move between these two lists, ScrollViewClear returning used
    /// rows to the free list and addMsgItem taking them back.
    /// </summary>
    private List<Transform> m_hasUsedTransListHash = new List<Transform>();
    private List<Transform> m_canUseTransListHash = new List<Transform>();
    /// <summary>
    /// Same pooling for round header rows, whose record has a null m_report.
    /// </summary>
    private List<Transform> m_hasUsedTransListHash_line = new List<Transform>();
    private List<Transform> m_canUseTransListHash_line = new List<Transform>();
    
    GameObject m_record_item;
    GameObject m_record_line_item;

    Transform m_rootTrans;

    private float m_totalScrollViewHeight;

    Vector3 m_dragCameraStartPos;
    UIDraggableCamera m_draggableCamera;
    TortaDorScollView m_RecordScrollView;
    int m_scrollViewMoveHeight = 190;

    Transform m_titleTrans;

    Transform m_LeftGuildRootTrans;

    Transform m_RightGuildRootTrans;

    /// <summary>
    /// Records the list shows, in display order; row indexes everywhere refer to this list, which
    /// RefreshRecordData rebuilds and ShowAddNewFightRecord appends to.
    /// </summary>
    List<CGuildWarSys.FightReport> m_fightRecordList = new List<CGuildWarSys.FightReport>();

    /// <summary>
    /// Camera target that appended rows push forward by 83 each, continuing from where
    /// ShowRecordScrollView left it.
    /// </summary>
    Vector3 m_addToPos = Vector3.zero;

    /// <summary>
    /// Indexes into m_fightRecordList that are waiting for Update to display them, oldest first.
    /// </summary>
    List<int> m_newAddRecordIndexBuff = new List<int>();

    Transform m_roundTitleTrans;

    /// <summary>
    /// Separate from m_RecordScrollView; created lazily by SetScrollViewParaNew.
    /// </summary>
    TortaDorLimitScrollView m_recordScrollView;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up on both opening and closing, before the base window logic runs.
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module74);
            // Refreshes the card-select "new" marker each time the window opens.
            UpdateCardSelEffect();

        }
        else
        {
            CleanWindowDetial();

            // Stops the UpdateServeTime repeat started in InitWindowDetail, so the half-second
            // poll does not keep running while closed.
            CancelInvoke();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Pushes the side anchors out to half the UI width with y and z kept: a width of 1600 puts
        // them at x = -800 and 800.
        float screenWidth = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        GetTrans("anchor_left").localPosition = new Vector3(-screenWidth / 2, GetTrans("anchor_left").localPosition.y, GetTrans("anchor_left").localPosition.z);
        GetTrans("anchor_right").localPosition = new Vector3(screenWidth / 2, GetTrans("anchor_right").localPosition.y, GetTrans("anchor_right").localPosition.z);


        m_rootTrans = GetTrans("scroll_view_root");
        m_record_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_FightUIItem, m_recordItemName);
        m_record_line_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_FightUIItem, "guildwar_battle_line_item");

        CScrollConstruct cur_csc = new CScrollConstruct(m_record_item, m_infoScrollViewScale);

        m_cscList.Clear();
        m_cscList.Add(cur_csc);

        // Match time updates reset the timer label to fixed text and refresh the title.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateMatchTime, delegate(EEventType eventId, object p1, object p2)
        {
            SetLabel(m_waitTimeTrans, TextData.GetText(160048));
            SetLabel(m_titleTrans, CGuildWarSys.Instance.GetTitleStr());
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateBattleGuildInfo, delegate(EEventType eventId, object p1, object p2)
        {
            InitGuildTeamInfo();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, delegate(EEventType eventId, object p1, object p2)
        {
            // p1 carries the report and p2 the null code; a payload of any other type makes these
            // casts throw.
            ShowAddNewFightRecord((CGuildWarSys.FightReport)p1, (int)p2);
        });

        // p1 is the end timer. While a sync state is active the current round is shown; otherwise
        // the previous round is shown if it is not behind the current one, else current minus one.
        // With previous 2 and current 3 this shows round 2; with both at 3 it shows round 3.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, delegate(EEventType eventId, object p1, object p2)
        {
            int endTimer = (int)p1;
            if (CGuildWarSys.Instance.GetSyncGameState() != CGuildWarSys.SyncGameState.None)
            {
                SetLabel(m_titleTrans, CGuildWarSys.Instance.GetTitleStr());
                SetLabel(m_waitTimeTrans, CGuildWarSys.Instance.GetTimerString(endTimer, CGuildWarSys.Instance.GetCurFightRound()));
            }
            else
            {
                if (CGuildWarSys.Instance.GetPreFightRound() >= CGuildWarSys.Instance.GetCurFightRound())
                {
                    SetLabel(m_waitTimeTrans, CGuildWarSys.Instance.GetTimerString(endTimer, CGuildWarSys.Instance.GetPreFightRound()));
                }
                else
                {

                    SetLabel(m_waitTimeTrans, CGuildWarSys.Instance.GetTimerString(endTimer, CGuildWarSys.Instance.GetCurFightRound() - 1));
                }
            }
          
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_ShowBattleWaitWindowReportScroll, delegate(EEventType eventID, object p1, object p2)
        {
            // m_draggableCamera is only assigned once the list has been built on opening, so the
            // event is ignored while the window is closed.
            if (m_open == false)
            {
                return;
            }

            ShowReportScrollView(true);
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_AttackCombatValueChange, delegate(EEventType eventID, object p1, object p2)
        {
            UpdateCardSelEffect();
        });

        m_LeftGuildRootTrans = GetTrans("guild_root_1");
        m_RightGuildRootTrans = GetTrans("guild_root_2");

        m_waitTimeTrans = GetTrans(GetTrans("title_root"), "txt_time");
        m_titleTrans = GetTrans(GetTrans("title_root"), "txt_title");

        m_nameRoot = GetTrans("nameroot");

        m_roundTitleTrans = GetTrans("txt_round_title");

        SetLabel(GetTrans(GetTrans(GetTrans("title_root"), "btn_cardsel"), "btnLabel"), TextData.GetText(100485));

        SetLabelForce("title_root/btn_help/txt", 500004);
    }

    /// <summary>
    /// Order matters here: the bottom info is hidden first, and InitGuildInfo shows it again only
    /// if the rebuilt list has records.
    /// </summary>
    void InitWindowDetail()
    {
        // Players outside a guild get an empty name.
        if (GuildSys.Instance.getGuildInfo() == null)
        {
            m_guildName = "";
        }
        else
        {
            m_guildName = GuildSys.Instance.getGuildInfo().name;
        }

        InitChatBubble();

        HideBottomInfo(false);

        InitGuildInfo();

        SetLabel(m_titleTrans, CGuildWarSys.Instance.GetTitleStr());
        SetLabel(m_waitTimeTrans, TextData.GetText(160049));

        SetActive(m_roundTitleTrans, false);

        // Turkish uses its own help button text.
        if ((MultilingualSys.Instance.GetLang()) == LangEnum.TR)
        {
            SetLabel(GetTrans(GetTrans("btn_help"), "txt"), TextData.GetText(191000));
        }
        
        // For SMT, Thai and English show the help text in smtTxt and hide the normal label; every
        // other language clears smtTxt and shows the normal label.
        if (LocalSys.Instance.IsSMT())
        {
            if ((MultilingualSys.Instance.GetLang()) == LangEnum.TH
                || (MultilingualSys.Instance.GetLang()) == LangEnum.EN
                )
            {


                SetLabel(GetTrans(GetTrans("btn_help"), "smtTxt"), TextData.GetText(500004));
                SetActive(GetTrans(GetTrans("btn_help"), "txt"), false);
            }
            else
        {
            SetLabel(GetTrans(GetTrans("btn_help"), "smtTxt"), "");
                SetActive(GetTrans(GetTrans("btn_help"), "txt"), true);
            }
           
        }

        // Called by name, starting immediately and repeating every 0.5 s until CancelInvoke on
        // close.
        InvokeRepeating("UpdateServeTime", 0f, 0.5f);

    }


    /// <summary>
    /// The own_name label always shows team one's guild and enemy_name team two's, so the pairs
    /// swap when the player is not team one; the player's side is gold and the other red. A missing
    /// own guild falls back to GuildSys's name, and a missing enemy to text 400179.
    /// </summary>
    void InitBottomInfo()
    {
        var ownInfo = CGuildWarSys.Instance.GetOwnGuildInfo();
        var enemyInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();

        string ownGuild = "";
        string enemyGuild = "";

        if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
        {
            if (ownInfo != null)
            {
                ownGuild = ownInfo.m_guildName;
            }
            else
            {
                ownGuild = GuildSys.Instance.GetGuildName();
            }

            if (enemyInfo != null)
            {
                enemyGuild = enemyInfo.m_guildName;
            }
            else
            {
                enemyGuild = TextData.GetText(400179);
            }


        }
        else
        {
            if (enemyInfo != null)
            {
                ownGuild = enemyInfo.m_guildName;
            }
            else
            {
                ownGuild = TextData.GetText(400179);
            }

            if (ownInfo != null)
            {
                enemyGuild = ownInfo.m_guildName;
            }
            else
            {
                enemyGuild = GuildSys.Instance.GetGuildName();
            }
        }


        if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
        {
            SetLabel(GetTrans(GetTrans("own_name"), "txt_name"), "[f6b202]" + ownGuild);
            SetLabel(GetTrans(GetTrans("enemy_name"), "txt_name"), "[ff0e0e]" + enemyGuild);
        }
        else
        {
            SetLabel(GetTrans(GetTrans("own_name"), "txt_name"), "[ff0e0e]" + ownGuild);
            SetLabel(GetTrans(GetTrans("enemy_name"), "txt_name"), "[f6b202]" + enemyGuild);
        }
    }

    /// <summary>
    /// The flag goes straight to SetActive, so true shows these four elements and false hides them;
    /// showing also refills the guild names.
    /// </summary>
    void HideBottomInfo(bool bHide)
    {
        SetActive(GetTrans("own_name"), bHide);
        SetActive(GetTrans("enemy_name"), bHide);
        SetActive(GetTrans("bg_record_root"), bHide);
        SetActive(GetTrans("btn_report_open"), bHide);

        if (bHide == true)
        {
            InitBottomInfo();
        }
    }
    /// <summary>
    /// Team panels are filled first, then the report list is rebuilt.
    /// </summary>
    void InitGuildInfo()
    {
        InitGuildTeamInfo();

        ShowRecordScrollView();
    }

    /// <summary>
    /// The left panel always holds team one and the right panel team two; a panel is hidden when
    /// its guild info is null.
    /// </summary>
    void InitGuildTeamInfo()
    {
        var ownInfo = CGuildWarSys.Instance.GetOwnGuildInfo();
        var enemyInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();

        SetActive(m_LeftGuildRootTrans, true);
        SetActive(m_RightGuildRootTrans, true);

        if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
        {
            if (ownInfo != null)
            {
                SetGuildItem(m_LeftGuildRootTrans, ownInfo);
            }
            else
            {
                SetActive(m_LeftGuildRootTrans, false);
            }


            if (enemyInfo != null)
            {
                SetGuildItem(m_RightGuildRootTrans, enemyInfo);
            }
            else
            {
                SetActive(m_RightGuildRootTrans, false);
            }
        }
        else
        {
            if (ownInfo != null)
            {
                SetGuildItem(m_RightGuildRootTrans, ownInfo);
            }
            else
            {
                SetActive(m_RightGuildRootTrans, false);
            }


            if (enemyInfo != null)
            {
                SetGuildItem(m_LeftGuildRootTrans, enemyInfo);
            }
            else
            {
                SetActive(m_LeftGuildRootTrans, false);
            }
        }
    }

    void SetGuildItem(Transform itemTrans, CGuildWarSys.GuildBattleInfo guildInfo)
    {
        // Gold for the player's own guild, matched by name, and red for the other.
        if (guildInfo.m_guildName.Equals(GuildSys.Instance.GetGuildName()))
        {
            SetLabel(GetTrans(itemTrans, "txt_name"), "[f6b202]" + guildInfo.m_guildName);
           
        }
        else
        {
            SetLabel(GetTrans(itemTrans, "txt_name"), "[ff0e0e]" + guildInfo.m_guildName);
            
        }
        SetLabel(GetTrans(itemTrans, "txt_join_member_num"), TortaDorTools.AssembleStr(TextData.GetText(400180),guildInfo.m_joinNum));
        SetLabel(GetTrans(itemTrans, "txt_point"), TortaDorTools.AssembleStr(TextData.GetText(400181),guildInfo.m_score));

        // The server name appears only when GetIsISGuildWar is true.
        if (CGuildWarSys.Instance.GetIsISGuildWar() == true)
        {
            SetActive(GetTrans(itemTrans, "txt_serve"), true);
            SetLabel(GetTrans(itemTrans, "txt_serve"), "[05d300]" + guildInfo.m_zName);
        }
        else
        {
            SetActive(GetTrans(itemTrans, "txt_serve"), false);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick never reach the base handler or the cases below.
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string gbName = gb.name;

        switch (gbName)
        {
            case "back_btn":
                {
                    CGuildWarSys.Instance.SendBattleGuildLeaveReq(); 
                    break;
                }
            case "btn_report_open":
                {

                    // Hides the camera and the report button before the report window opens; the
                    // ShowBattleWaitWindowReportScroll event shows them again.
                    ShowReportScrollView(false);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_report_ui_window, RessType.RT_FightWindow, true);
                    break;
                }
            case "btn_help":
                {
                    // The help window reads these static fields when it opens, so they must be set
                    // first.
                    HandleHelpInfoWindow.m_title = TextData.GetText(160088);
                    HandleHelpInfoWindow.m_content = TextData.GetText(160089);
                    HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Center;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true);
                    break;
                }
            case "btn_cardsel":
                {
                    OnClickCardSelect();
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Deactivates every used row and returns it to its free pool; the objects stay parented and
    /// are reused by addMsgItem.
    /// </summary>
    void ScrollViewClear()
    {
        for (int i = 0; i < m_hasUsedTransListHash.Count; i++)
        {
            m_canUseTransListHash.Add(m_hasUsedTransListHash[i]);
            NGUITools.SetActive(m_hasUsedTransListHash[i].gameObject, false);
        }
        m_hasUsedTransListHash.Clear();

        for (int i = 0; i < m_hasUsedTransListHash_line.Count; i++)
        {
            m_canUseTransListHash_line.Add(m_hasUsedTransListHash_line[i]);
            NGUITools.SetActive(m_hasUsedTransListHash_line[i].gameObject, false);
        }
        m_hasUsedTransListHash_line.Clear();
    }

    /// <summary>
    /// Clearing the pending buffer here means a rebuild also discards rows still queued for
    /// animation.
    /// </summary>
    void RefreshRecordData()
    {
        m_newAddRecordIndexBuff.Clear();


        m_fightRecordList.Clear();

        var recordDic = CGuildWarSys.Instance.GetOneRoundFightReportDic();
        
        List<CGuildWarSys.CReportID> tempReCordKeyList = new List<CGuildWarSys.CReportID>();

        foreach (var item in recordDic)
        {
            tempReCordKeyList.Add(item.Key);
        } 
        
        // Sorts by round ascending and, within a round, puts a key with a null m_report first, so
        // each header line comes before its reports. Keys (2, report), (1, report), (2, null)
        // become (1, report), (2, null), (2, report). Two keys that both have reports compare
        // equal, and List.Sort is not stable, so their relative order is not fixed.
        tempReCordKeyList.Sort((x, y) =>
        {
            if (x.m_round == y.m_round)
            {
                if (x.m_report == null)
                {
                    return y.m_report == null ? 0 : -1;
                }
                else
                {
                    return y.m_report == null ? 1 : 0;
                }
            }
            else
            {
                return x.m_round - y.m_round;
            } 
        });

        foreach (var item in tempReCordKeyList)
        {
            m_fightRecordList.Add(recordDic[item]);
        }


    }

    /// <summary>
    /// Lazily adds a limit scroll view with 502 x 51 cells, sets its item count to the record
    /// count, and fills cells through SetItemShow by index.
    /// </summary>
    void SetScrollViewParaNew()
    {
        if (m_recordScrollView == null)
        {
            m_recordScrollView = GetTrans("scroll_view_root").gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
    
            m_recordScrollView.Init(GetTrans("scroll_view_root"), m_record_item, null, null, null, new Vector2(502,51f), new Vector2(1f, 4f), LimitScrollViewDirection.SVD_Vertical, false, null);
    
            m_recordScrollView.SetInitItemCall(SetItemShow);
        }

        m_recordScrollView.InitItemCount(m_fightRecordList.Count, true);

        if (m_fightRecordList.Count > 0)
        {
            HideBottomInfo(true);
        }
    }

    /// <summary>
    /// Creates the scroll view only once, takes its drag camera, resets the layout start, recycles
    /// all rows and then reloads the records.
    /// </summary>
    void initScrollViewPara()
    {
        m_totalScrollViewHeight = 0f;

        if (m_RecordScrollView == null)
        {
            m_RecordScrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, m_direction);


            m_RecordScrollView.m_hasShowd = false;
        }

        m_draggableCamera = m_RecordScrollView.getDraggableCamera();
        m_dragCameraStartPos = m_draggableCamera.transform.localPosition;

        List<CScrollGet> cur_cscGetList = new List<CScrollGet>();
        cur_cscGetList.Clear();
        cur_cscGetList.Add(new CScrollGet());
        m_RecordScrollView.GetScrollView(cur_cscGetList, true);


        m_itemStartPosList.Clear();
        // Row 0 starts at y = 90.
        m_itemStartPosList.Add((Vector3)new Vector2(0, 90f));
        m_lastItemPos = m_itemStartPosList[0];

        ScrollViewClear();

        RefreshRecordData();
    }
    /// <summary>
    /// Lays out every record without animation, then tweens the camera over 0.5 s to a target 83
    /// units further per row after the first: 4 records move it 249.
    /// </summary>
    void ShowRecordScrollView()
    {
        initScrollViewPara();

        Vector3 curPos = m_draggableCamera.transform.localPosition;
        for (int i = 0; i < m_fightRecordList.Count; i++)
        {
            addMsgItem(i, false, m_fightRecordList.Count);
            if (i > 0)
            {
                curPos.y += m_infoScrollViewScale.y;
            }
        }

        m_addToPos = curPos;
        TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.5f, curPos);

        if (m_fightRecordList.Count > 0)
        {
            HideBottomInfo(true);
        }
    }
    /// <summary>
    /// A negative idx means the last record, and an idx past the end is ignored. isAdd marks an
    /// animated append from Update; speedNum only divides that tween's duration, so 1 gives 0.2 s.
    /// </summary>
    void addMsgItem(int idx, bool isAdd,float speedNum)
    {
        if (idx < 0)
        {
            idx = m_fightRecordList.Count - 1;
        }
        else if (idx >= m_fightRecordList.Count)
        {
            return;
        }

        if (isAdd)
        {
            if (m_fightRecordList.Count > 0)
            {
                m_RecordScrollView.setDragCameraTouched(true);
            }
            else
            {
                m_RecordScrollView.setDragCameraTouched(false);
            }
        }

        if (isAdd)
        {
            if (m_fightRecordList.Count > 0)
            {
                m_RecordScrollView.setDragCameraTouched(true);

            }
            else
            {
                m_RecordScrollView.setDragCameraTouched(false);
            }
        }

        Transform curOneItemTrans = null;

        // Records with a report use report rows, and the rest use round header rows from their own
        // pool.
        if (m_fightRecordList[idx].m_report != null)
        {

            if (m_canUseTransListHash.Count > 0)
            {
                // Reuses the oldest free row before instantiating a new one.
                curOneItemTrans = m_canUseTransListHash[0];
                m_canUseTransListHash.RemoveAt(0);
            }
            else
            {
                GameObject newOneGb = Instantiate(m_record_item) as GameObject;
                newOneGb.name = m_recordItemName + "_" + idx;
                curOneItemTrans = newOneGb.transform;
            }

            m_hasUsedTransListHash.Add(curOneItemTrans);
        }
        else
        {
            if (m_canUseTransListHash_line.Count > 0)
            {
                curOneItemTrans = m_canUseTransListHash_line[0];
                m_canUseTransListHash_line.RemoveAt(0);
            }
            else
            {
                GameObject newOneGb = Instantiate(m_record_line_item) as GameObject;
                newOneGb.name = m_recordItemName + "_line_" + idx;
                curOneItemTrans = newOneGb.transform;
            }

            m_hasUsedTransListHash_line.Add(curOneItemTrans);
        }

        SetTrans(curOneItemTrans, idx, m_infoScrollViewScale);

        SetItemShow(curOneItemTrans, idx);


        if (isAdd)
        {
            // The first row keeps the camera where it is; later rows move it 83 further.
            if (idx > 0)
            {
                m_addToPos.y += m_infoScrollViewScale.y;
            }


            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.2f /speedNum, m_addToPos);
        }
    }

    /// <summary>
    /// Report rows show both fighters and the fight time; header rows show only the round number
    /// through text 160093.
    /// </summary>
    void SetItemShow(Transform trans, int index)
    {
        var currentshowInfo = m_fightRecordList[index];
        if (currentshowInfo.m_report != null)
        {
            var redTeamTrans = GetTrans(trans, "item1");
            var blackTeamTrans = GetTrans(trans, "item2");

            SetOneTeamPara(redTeamTrans, currentshowInfo.m_report.red_name, currentshowInfo.m_report.red_rid, currentshowInfo.m_report.winner, currentshowInfo.m_report.fight_score, currentshowInfo.m_report.red_job);
            SetOneTeamPara(blackTeamTrans, currentshowInfo.m_report.black_name, currentshowInfo.m_report.black_rid, currentshowInfo.m_report.winner, currentshowInfo.m_report.fight_score, currentshowInfo.m_report.black_job);
            
            // Turns the report's epoch seconds into a local time and keeps only the time of day:
            // 14:05:30 becomes 50730 seconds for GetSecToStr.
            System.DateTime dt_1970 = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

            DateTime currentTime = dt_1970.AddSeconds(currentshowInfo.m_report.time);
            int time = currentTime.Hour * 3600 + currentTime.Minute * 60 + currentTime.Second;
            SetLabel(GetTrans(trans, "txt_time"), TortaDorTools.GetSecToStr(time));
        }
        else
        {
            SetLabel(GetTrans(trans, "txt_turn"), TextData.GetText(160093, currentshowInfo.m_round.ToString()));
        }
    }
    /// <summary>
    /// winner -1 means this side lost; 0 is a draw and is shown like a win but with the draw icon;
    /// a value equal to rid means this side won; anything else is a loss. Winning or drawing sides
    /// show their score and background 1, and losing sides show only the name and background 2.
    /// </summary>
    void SetOneTeamPara(Transform trans, string name, long rid, int winner, int score, int job)
    {
        CDebug.LogError("winner:"+winner);
        
        bool fail_win = false;
        bool draw = false;
        
        if (winner == -1)
        {
            fail_win = false;
        }
        else if (winner == 0)
        {
            fail_win = true;
            draw = true;
        }
        else if (winner == rid)
        {
            fail_win = true;
        }
        else
        {
            fail_win = false;
        }
        // The result icon is hidden when rid is 0.
        SetActive(GetTrans(trans, "winico"), rid != 0);
        if (fail_win == true)
        {
            if (draw == true)
            {
                SetSprite(GetTrans(trans, "winico"), "ico_guildfight_draw");
            }
            else
            {
                SetSprite(GetTrans(trans, "winico"), "ico_guildfight_win");
            }
            SetLabel(GetTrans(trans, "name"), TortaDorTools.AssembleStr("[ffe1ad]" + name, " ", TextData.GetText(400182), "[05d300]" + score));
            SetSprite(GetTrans(trans, "bg"), "panel_guildfight_rankbg1");
        }
        else
        {
            SetSprite(GetTrans(trans, "winico"), "ico_guildfight_fail");
            SetLabel(GetTrans(trans, "name"), "[ffe1ad]" + name);
            SetSprite(GetTrans(trans, "bg"), "panel_guildfight_rankbg2");
        }

        // Rows are reused, so the tag is reactivated before the job check, which may hide it
        // again.
        SetActive(GetTrans(trans, "tag"), true);
        // Jobs 1 to 3 map to texts 160094 to 160096; any other value hides the tag.
        if (job == 1)
        {
            SetLabel(GetTrans(trans, "txt_job"), TextData.GetText(160094));
        }
        else if (job == 2)
        {
            SetLabel(GetTrans(trans, "txt_job"), TextData.GetText(160095));
        }
        else if (job == 3)
        {
            SetLabel(GetTrans(trans, "txt_job"), TextData.GetText(160096));
        }
        else
        {
            SetActive(GetTrans(trans, "tag"), false);
        }
    }
    /// <summary>
    /// Parents the row under the scroll_view_root child of m_rootTrans and places it at the running
    /// position, which idx 0 resets to the start.
    /// </summary>
    void SetTrans(Transform trans, int idx, Vector2 labelSize)
    {
        trans.parent = GetTrans(m_rootTrans, "scroll_view_root");
        trans.localScale = Vector3.one;

        Vector3 startPos = Vector3.zero;

        if (m_direction == ScrollViewDirection.SVD_Vertical)
        {
            if (idx == 0)
            {
                m_lastItemPos = m_itemStartPosList[0];
            }
            startPos.x = m_lastItemPos.x;
            startPos.y = m_lastItemPos.y;

            m_lastItemPos.y += labelSize.y;
        }

        trans.localPosition = startPos;
        // Makes sure the row or one of its children has a UIDragCamera bound to the list camera,
        // so dragging a row scrolls the list.
        UIDragCamera cur_dc = trans.GetComponent<UIDragCamera>();
        if (cur_dc == null)
        {
            cur_dc = trans.GetComponentInChildren<UIDragCamera>();
            if (cur_dc == null)
            {
                cur_dc = trans.gameObject.AddComponent<UIDragCamera>();
            }
        }
        cur_dc.draggableCamera = m_draggableCamera;

        // The row is activated only after it has been positioned and wired.
        NGUITools.SetActive(trans.gameObject, true);
    }

    /// <summary>
    /// Report records are appended and queued for animation. A null report with code 0 means a
    /// round change and rebuilds the whole list, which also clears the queue. Code 1 appends and
    /// queues a header row, and any other code is ignored.
    /// </summary>
    void ShowAddNewFightRecord(CGuildWarSys.FightReport report, int nullCode = 0)
    {
        if (report.m_report != null)
        {
            m_fightRecordList.Add(report);

            m_newAddRecordIndexBuff.Add(m_fightRecordList.Count - 1);
        }
        else
        {
            if (nullCode == 0)
            {
                //轮次更替
                RefreshRecordData();
                ShowRecordScrollView();
            }
            else if (nullCode == 1)
            {
                m_fightRecordList.Add(report);
                m_newAddRecordIndexBuff.Add(m_fightRecordList.Count - 1);
            }
        }
    }

    /// <summary>
    /// Time since the last queued row was shown; 0 means the next row may be shown at once.
    /// </summary>
    float m_passTime = 0;

    protected void Update()
    {
        base.Update();

        // Shows one queued row per pass: immediately if the timer is 0, otherwise once at least
        // 0.2 s has built up, which is about 12 frames at 60 fps.
        if (m_newAddRecordIndexBuff.Count > 0)
        {
            if (m_passTime == 0 || m_passTime >= 0.2f)
            {
                m_passTime = 0;
                addMsgItem(m_newAddRecordIndexBuff[0], true,1f);
                HideBottomInfo(true);
                m_newAddRecordIndexBuff.RemoveAt(0);
            }

            m_passTime += Time.deltaTime;
        }
        else
        {
            // Resetting while the queue is empty lets the next arrival appear without waiting.
            m_passTime = 0;
        }
    }

    /// <summary>
    /// Keeps the list camera, the report button and the bottom info in step with each other.
    /// </summary>
    void ShowReportScrollView(bool open)
    {
        SetActive(m_draggableCamera.transform, open);
        SetActive(GetTrans("btn_report_open"), open);

        HideBottomInfo(open);

    }

    /// <summary>
    /// Called by name from InvokeRepeating, so renaming it would silently stop the polling.
    /// </summary>
    void UpdateServeTime()
    {
        UpdateServeTimeShow();
    }

    void OnClickCardSelect()
    {
        // Closing the card select window also refreshes the "new" marker; the window is opened
        // with 22, the same team key that UpdateCardSelEffect reads.
        HandleCardSelectWindow.m_okBtnFunc = () =>
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false);

            UpdateCardSelEffect();
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 22);
    }

    /// <summary>
    /// The marker is shown when team 22 has no entry at all. Otherwise it is shown only if open
    /// positions exceed the team's card count and the team holds fewer cards than are enabled: with
    /// 5 positions and 3 cards it shows when 4 are enabled, and hides when 3 are.
    /// </summary>
    void UpdateCardSelEffect()
    {
        bool haveNewCard = true;

        if (CCardSys.Instance.m_cardTeamList.ContainsKey(22))
        {
            int inCount = CCardSys.Instance.m_cardTeamList[22].Count;

            var openPos = TortaDorCardsCommon.GetOpenPos();
            haveNewCard = openPos > inCount && inCount < CCardSys.Instance.GetEnableCardListCount();
        }
        
        SetActive(GetTrans(GetTrans("btn_cardsel"), "ico_new"),haveNewCard);
    }
}
