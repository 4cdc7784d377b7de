/*
 * Shows the guild-war fight reports of the current rounds as a vertical list of pooled items under
 * a draggable camera. Opening the window runs ShowRecordScrollView, which returns every used item
 * to its free pool, rebuilds m_fightRecordList from CGuildWarSys sorted by round, lays out one
 * item per entry through addMsgItem and SetTrans, and tweens the camera toward the newest entry.
 * Entries with a report use the record prefab, and entries without one use the round-line prefab;
 * each kind has its own used and free pools. While the window is open, report events append
 * entries and queue their indices, and Update shows one queued entry every 0.2 seconds. The bottom
 * labels name the two guilds by team side.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HandleGuildWarBattleReportWindow : WindowRoot
{
    /// <summary>
    /// Asset name of the report item prefab, and also the prefix of every clone name for both
    /// report items and line items.
    /// </summary>
    string m_recordItemName = "guildwar_battle_item";
    GameObject m_record_item;
    GameObject m_record_line_item;
    /// <summary>
    /// Only y (83) is used: it is the distance between consecutive items and the camera step for
    /// each added item.
    /// </summary>
    Vector2 m_infoScrollViewScale = new Vector2(0, 83);
    Transform m_rootTrans;//管理对象
    List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;
    float m_totalScrollViewHeight = 0;

    List<Vector3> m_itemStartPosList = new List<Vector3>(); //每一个Item的起始位置

    /// <summary>
    /// Position where the next SetTrans call places an item; it advances by 83 per placed item and
    /// is reset whenever index 0 is placed.
    /// </summary>
    Vector3 m_lastItemPos = Vector3.zero;        //上一次的Item位置信息记录

    Vector3 m_dragCameraStartPos;             //开始时候拖拽摄像机的位置信息（不考虑子节点的缩放信息）

    UIDraggableCamera m_draggableCamera;                  //显示信息的摄像机
    /// <summary>
    /// Report items in use and report items free for reuse; ScrollViewClear moves used ones back,
    /// so GameObjects are reused instead of being instantiated again.
    /// </summary>
    List<Transform> m_hasUsedTransListHash = new List<Transform>();        //已经使用过的Trans
    List<Transform> m_canUseTransListHash = new List<Transform>();         //可以使用的Trans
    /// <summary>
    /// The same pair of pools for round-line items, kept apart because these come from a different
    /// prefab.
    /// </summary>
    List<Transform> m_hasUsedTransListHash_line = new List<Transform>();   //已经使用过的Trans
    List<Transform> m_canUseTransListHash_line = new List<Transform>();    //可以使用的Trans

    int m_scrollViewMoveHeight = 442; //一次移动的距离
    TortaDorScollView m_RecordScrollView;
    TortaDorLimitScrollView m_recordScrollView;
    List<CGuildWarSys.FightReport> m_fightRecordList = new List<CGuildWarSys.FightReport>();
    bool m_open = false;
    /// <summary>
    /// Camera target for incremental adds; ShowRecordScrollView sets it, and each queued add moves
    /// it 83 further.
    /// </summary>
    Vector3 m_addToPos = Vector3.zero;
    /// <summary>
    /// Indices into m_fightRecordList waiting for Update to show them, oldest first.
    /// </summary>
    List<int> m_newAddRecordIndexBuff = new List<int>();
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        // m_open gates the report event handler registered in CreateWindow, so entries arriving
        // while the window is closed are not queued by this window.
        m_open = open;
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            CancelInvoke();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        //裁剪高度
        float rate = (float)Screen.width / (float)Screen.height;

        int fix_height = TortaDorWindowMgr.Instance.GetScreenHeight();

        m_rootTrans = GetTrans("scroll_view_root");

        // Both prefabs are loaded once when the window is created; addMsgItem clones them when a
        // pool is empty.
        m_record_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_FightUIItem, m_recordItemName);
        m_record_line_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_FightUIItem, "guildwar_battle_line_item");

        CScrollConstruct cscItem = new CScrollConstruct(m_record_item, m_infoScrollViewScale);

        m_cscList.Clear();
        m_cscList.Add(cscItem);

        //添加事件监听
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, (EEventType eventId, object p1, object p2) =>
        {
            if (m_open)
            {
                ShowAddNewFightRecord((CGuildWarSys.FightReport)p1, (int)p2);
            }
        });
    }

    void InitWindowDetail()
    {
        ShowRecordScrollView();
        InitBottomInfo();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string strTrimName = gb.name;
        switch (strTrimName)
        {
            // Both the close button and the background close the window, after telling the wait
            // window to show its report scroll.
            case "btn_close":
            case "bg_btn":
                {
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GuildWar_UI_Msg_ShowBattleWaitWindowReportScroll, null);

                    InitWindow(false);
                    break;
                }
        }
    }

    /// <summary>
    /// Returns every used item of both kinds to its free pool and hides it, so a rebuild starts
    /// from an empty list and leaves no stale items visible.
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

    void RefreshRecordData()
    {
        // The pending queue is cleared because its indices refer to the old list and would point
        // at the wrong entries after the rebuild.
        m_newAddRecordIndexBuff.Clear();
        m_fightRecordList.Clear();
        Dictionary<CGuildWarSys.CReportID, CGuildWarSys.FightReport> buff = CGuildWarSys.Instance.GetOneRoundFightReportDic();

        List<CGuildWarSys.CReportID> keyList = new List<CGuildWarSys.CReportID>();
        foreach (KeyValuePair<CGuildWarSys.CReportID, CGuildWarSys.FightReport> kv in buff)
        {
            keyList.Add(kv.Key);
        }

        // Orders by ascending round, and within a round the entry without a report (the round
        // line) comes first. Example: keys (2, report), (1, none), (2, none) sort to (1, none),
        // (2, none), (2, report). List.Sort is not stable, so two reports of the same round may
        // come out in either order.
        keyList.Sort(delegate(CGuildWarSys.CReportID x, CGuildWarSys.CReportID y)
        {
            if (x.m_round == y.m_round)
            {
                if ((x.m_report == null) == (y.m_report == null))
                {
                    return 0;
                }
                return x.m_report == null ? -1 : 1;
            }
            else
            {
                return x.m_round - y.m_round;
            }
        });

        foreach (CGuildWarSys.CReportID key in keyList)
        {
            m_fightRecordList.Add(buff[key]);
        }
    }

    void SetScrollViewParaNew()
    {
        // The limit scroll view is built once; later calls only reset its item count to the list
        // size, and it fills items through SetItemShow.
        if (m_recordScrollView == null)
        {
            m_recordScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("scroll_view_root").gameObject);
            m_recordScrollView.Init(
                GetTrans("scroll_view_root"), m_record_item, null, null, null,
                new Vector2(502, 51), new Vector2(1, 4),
                LimitScrollViewDirection.SVD_Vertical, false);

            m_recordScrollView.SetInitItemCall(SetItemShow);
        }

        m_recordScrollView.InitItemCount(m_fightRecordList.Count);
    }

    void initScrollViewPara()
    {
        m_totalScrollViewHeight = 0; //重置ScrollView总高度   

        // The scroll view is created once and kept across openings, so the camera position
        // recorded next is wherever the last tween left it.
        if (m_RecordScrollView == null)
        {
            m_RecordScrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical);
            m_RecordScrollView.m_hasShowd = false;
        }

        m_draggableCamera = m_RecordScrollView.getDraggableCamera();
        m_dragCameraStartPos = m_draggableCamera.transform.localPosition;

        List<CScrollGet> getList = new List<CScrollGet>();
        getList.Clear();
        getList.Add(new CScrollGet(0, 0));
        m_RecordScrollView.GetScrollView(getList, true);                     //拿到滚动条的数据

        m_itemStartPosList.Clear();
        // The first item sits at local y 216, and SetTrans places every later item relative to
        // this point.
        m_itemStartPosList.Add(new Vector2(0, 216));
        m_lastItemPos = m_itemStartPosList[0];

        ScrollViewClear();

        RefreshRecordData();
    }

    void ShowRecordScrollView()
    {
        initScrollViewPara();

        // The camera target starts from the current position and moves 83 for each entry after the
        // first: 3 entries give +166. Because addMsgItem is called with isAdd false, it does not
        // tween; a single 0.5 s tween runs here, and m_addToPos keeps the target so later
        // incremental adds continue from it.
        Vector3 oldTable = m_draggableCamera.transform.localPosition;
        for (int i = 0; i < m_fightRecordList.Count; i++)
        {
            addMsgItem(i, false, m_fightRecordList.Count);

            if (i > 0)
            {
                oldTable.y += m_infoScrollViewScale.y;
            }
        }
        m_addToPos = oldTable;
        TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.5f, oldTable);
    }

    void addMsgItem(int idx, bool isAdd, float speedNum)
    {
        // A negative idx means the last entry; an index past the end is ignored.
        if (idx < 0)
        {
            idx = m_fightRecordList.Count - 1;
        }
        else if (idx >= m_fightRecordList.Count)
        {
            return;
        }

        // Enables camera dragging once the list has entries.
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


        Transform trans = null;
        // Report entries and round lines draw from separate pools; a free item is reused first,
        // otherwise the prefab is cloned and its name gets idx as a suffix.
        if (m_fightRecordList[idx].m_report != null)
        {
            if (m_canUseTransListHash.Count > 0)
            {
                trans = m_canUseTransListHash[0];
                m_canUseTransListHash.RemoveAt(0);
            }
            else
            {
                GameObject clone = (GameObject)Instantiate(m_record_item);
                clone.name = m_recordItemName + "_" + idx;
                trans = clone.transform;
            }

            m_hasUsedTransListHash.Add(trans);
        }
        else
        {

           
            if (m_canUseTransListHash_line.Count > 0)
            {
                trans = m_canUseTransListHash_line[0];
                m_canUseTransListHash_line.RemoveAt(0);
            }
            else
            {
                GameObject clone = (GameObject)Instantiate(m_record_line_item);
                clone.name = m_recordItemName + "_line_" + idx;
                trans = clone.transform;
            }

            m_hasUsedTransListHash_line.Add(trans);
        }



        // SetTrans places the item at the running position rather than by idx, so entries must be
        // added in index order for the layout to line up.
        SetTrans(trans, idx, m_infoScrollViewScale);    //这是确定该Item的位置与位置信息
        SetItemShow(trans, idx);

        // For an incremental add, the camera target advances 83 unless this is the first entry.
        // The duration is 0.2/speedNum; Update passes 1, giving 0.2 s, which matches the queue
        // interval.
        if (isAdd)
        {
            if (idx > 0)
            {
                m_addToPos.y += m_infoScrollViewScale.y;
            }
            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.2f / speedNum, m_addToPos);
        }
    }

    /// <summary>
    /// Fills one item from m_fightRecordList[index]; the signature also matches the init callback
    /// of the limit scroll view.
    /// </summary>
    void SetItemShow(Transform trans, int index)
    {
        CGuildWarSys.FightReport reportBuff = m_fightRecordList[index];

        if (reportBuff.m_report != null)
        {
            Transform useTrans = GetTrans(trans, "item1");
            Transform unUseTrans = GetTrans(trans, "item2");

            // The red side fills item1 and the black side fills item2; both get the same winner
            // and fight_score.
            SetOneTeamPara(useTrans, reportBuff.m_report.red_name, reportBuff.m_report.red_rid, reportBuff.m_report.winner, reportBuff.m_report.fight_score, reportBuff.m_report.red_job);
            SetOneTeamPara(unUseTrans, reportBuff.m_report.black_name, reportBuff.m_report.black_rid, reportBuff.m_report.winner, reportBuff.m_report.fight_score, reportBuff.m_report.black_job);

            // Treats the report time as seconds after 1970-01-01 shifted to local time and keeps
            // only the time of day. For example, a result of 14:05:09 gives 50709 seconds, which
            // GetSecToStr formats.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));   //当地时区
            DateTime endTime = startTime.AddSeconds(reportBuff.m_report.time);
            long timeStamp = (long)((endTime.Hour * 3600) + (endTime.Minute * 60) + endTime.Second);

            SetLabel(GetTrans(trans, "txt_time"), TortaDorTools.GetSecToStr((int)timeStamp));
        }
        else
        {
            Transform turnTrans = GetTrans(trans, "txt_turn");

            // A round line shows text 160093 formatted with the round number.
            int des_id = 160093;

            SetLabel(turnTrans, TextData.GetText(des_id, (reportBuff.m_round.ToString())));
        }
    }

    /// <summary>
    /// winner -1 (not started) shows no icon; winner 0 is a draw, so both sides get the draw icon
    /// and their score; winner equal to rid marks this side as the winner. A winning or drawing
    /// side shows its name, text 400182 and the score on the highlighted background.
    /// </summary>
    void SetOneTeamPara(Transform trans, string name, long rid, int winner, int score, int job)
    {
        CDebug.LogError("winner:" + winner);
        bool win = false;
        bool isDraw = false;
        if (winner == -1)        /// 未开始
        {
            win = false;
        }
        else if (winner == 0)
        {
            win = true;
            isDraw = true;
        }
        else if (winner == rid)   //胜利
        {
            win = true;
        }
        else          //失败
        {
            win = false;
        }

        SetActive(GetTrans(trans, "winico"), win);

        if (win)
        {
            if (isDraw)
            {
                SetSprite(GetTrans(trans, "winico"), "ico_guildfight_draw");
            }
            else
            {
                SetSprite(GetTrans(trans, "winico"), "ico_guildfight_win");
            }

            SetLabel(GetTrans(trans, "name"), "[ffe1ad]" + name + TextData.GetText(400182) + score);

            SetSprite(GetTrans(trans, "bg"), "panel_guildfight_rankbg1");
        }
        else
        {
            SetLabel(GetTrans(trans, "name"), "[ffe1ad]" + name);

            SetSprite(GetTrans(trans, "bg"), "panel_guildfight_rankbg2");
        }

        SetActive(GetTrans(trans, "tag"), true);
        // Jobs 1 to 3 select texts 160094 to 160096; any other job hides the tag.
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

    void SetTrans(Transform trans, int idx, Vector2 labelSize)
    {
        // Items are parented under the child named scroll_view_root of m_rootTrans.
        trans.parent = GetTrans(m_rootTrans, "scroll_view_root");
        trans.localScale = Vector3.one;
        Vector3 startPos = Vector3.zero;
        //根据当前的方向来确定Item的位置
        if (m_direction == ScrollViewDirection.SVD_Vertical)
        {
            // Index 0 resets to the start position; each call places the item at m_lastItemPos and
            // then advances it by 83, so indices 0, 1 and 2 land at y 216, 299 and 382.
            if (idx == 0)
            {
                m_lastItemPos = m_itemStartPosList[0];
            }

            startPos.x = m_lastItemPos.x;
            startPos.y = m_lastItemPos.y;

            m_lastItemPos.y += labelSize.y;
        }

        trans.localPosition = startPos;
        // Makes sure the item or one of its children has a UIDragCamera bound to the shared
        // camera, so dragging an item scrolls the list.
        UIDragCamera dragCamera = trans.GetComponent<UIDragCamera>();
        if (null == dragCamera)
        {
            dragCamera = trans.GetComponentInChildren<UIDragCamera>();
            if (null == dragCamera)
            {
                dragCamera = (trans.gameObject.AddComponent<UIDragCamera>());
            }
        }
        dragCamera.draggableCamera = m_draggableCamera;
        NGUITools.SetActive(trans.gameObject, true);
    }

    void ShowAddNewFightRecord(CGuildWarSys.FightReport report, int nullCode = 0)
    {
        // A report is appended and queued. A null report with code 0 triggers a full rebuild,
        // which also drops queued indices. Code 1 appends and queues a round line. Other codes are
        // ignored.
        if (report.m_report != null)
        {
            //一轮战斗开始
            m_fightRecordList.Add(report);
            m_newAddRecordIndexBuff.Add(m_fightRecordList.Count - 1);
        }
        else
        {
            if (nullCode == 0)
            {
                //这一轮战斗结束
                RefreshRecordData();
                ShowRecordScrollView();
            }
            else if (nullCode == 1)
            {
                //这一轮战斗结束
                m_fightRecordList.Add(report);
                m_newAddRecordIndexBuff.Add(m_fightRecordList.Count - 1);
            }
        }
    }

    /// <summary>
    /// Seconds since the last queued entry was shown.
    /// </summary>
    float m_passTime = 0;

    protected void Update()
    {
        base.Update();

        if (m_newAddRecordIndexBuff.Count > 0)
        {
            // A value of 0 lets the first entry of a batch show immediately; after that, one entry
            // shows per 0.2 s of accumulated deltaTime. The value resets to 0 when the queue
            // empties, so the next batch also starts at once.
            if (m_passTime == 0 || m_passTime >= 0.2f)
            {
                m_passTime = 0;
                addMsgItem(m_newAddRecordIndexBuff[0], true, 1.0f);
                m_newAddRecordIndexBuff.RemoveAt(0);
            }
            m_passTime += Time.deltaTime;
        }
        else
        {
            m_passTime = 0;
        }
    }

    void InitBottomInfo()
    {
        CGuildWarSys.GuildBattleInfo ownInfo = CGuildWarSys.Instance.GetOwnGuildInfo();
        CGuildWarSys.GuildBattleInfo enemyInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();

        string bottomStrLeft = "";
        string bottomStrRight = "";
        // The left label always holds the team-one side: the own guild when the own born type is
        // ES_TeamOne, otherwise the enemy. Missing own info falls back to the GuildSys guild name,
        // and missing enemy info falls back to text 400179.
        if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
        {
            if (ownInfo != null)
            {
                bottomStrLeft = ownInfo.m_guildName;
            }
            else
            {
                bottomStrLeft = GuildSys.Instance.GetGuildName();
            }

            if (enemyInfo != null)
            {
                bottomStrRight = enemyInfo.m_guildName;
            }
            else
            {
                bottomStrRight = TextData.GetText(400179);
            }
        }
        else
        {
            if (enemyInfo != null)
            {
                bottomStrLeft = enemyInfo.m_guildName;
            }
            else
            {
                bottomStrLeft = TextData.GetText(400179);
            }

            if (ownInfo != null)
            {
                bottomStrRight = ownInfo.m_guildName;
            }
            else
            {
                bottomStrRight = GuildSys.Instance.GetGuildName();
            }
        }


        SetLabel(GetTrans(GetTrans("own_name"), "txt_name"), bottomStrLeft);
        SetLabel(GetTrans(GetTrans("enemy_name"), "txt_name"), bottomStrRight);
    }
}
