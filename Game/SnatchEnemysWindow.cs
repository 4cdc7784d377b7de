/*
 * Shows a scrollable list of snatch opponents and battle reports, and starts raids, sweeps,
 * revenge fights and avoid-time purchases from it. InitWindow opens the window and calls
 * InitWindowDetail, which builds the scroll view once and stores the mode in m_state.
 * RefreshEnemysList then fills one row per record, from SnatchSys data. UpdatePerSecond keeps the
 * avoid-time and refresh-cooldown labels current. HandleWidgetClick finds the row index from the
 * clicked row's name and sends it to GoFihgt, SaoDang or LookEnemyInfo. Several actions hand work
 * to other windows through static callback fields, which must be set before those windows open.
 */
using System;
using UnityEngine;
using tortador;
using zenrelin;
using System.Collections.Generic;

public class SnatchEnemysWindow : TopBarRoot
{
    TortaDorScollView m_gemScrollView;
    /// <summary>
    /// The mode picks the data source, the row layout and what GoFihgt does. It is stored in
    /// InitWindowDetail and reused by OnFucus and by the refresh callbacks.
    /// </summary>
    private int m_state = 0;    //0 掠夺敌人窗口   1 挑战
    /// <summary>
    /// Whether avoid time was running at the last per-second tick. UpdatePerSecond uses it to call
    /// RefreshOther only when the state changes, not on every tick.
    /// </summary>
    private bool m_lastState;
    /// <summary>
    /// Every list refresh puts the scroll view's draggable camera back at this position.
    /// </summary>
    private Vector3 m_CamePosition = Vector3.zero;

    /// <summary>
    /// Row index of the chosen opponent. It is kept here because HandleChangeState runs later,
    /// after a confirm or card-select window, and cannot take the index as an argument.
    /// </summary>
    private int m_BattleIndex = 0;          //对战英雄坛英雄列表

    /// <summary>
    /// Records behind the rows currently shown. Row i in the scroll view is always built from entry
    /// i.
    /// </summary>
    private List<SnatchRecord> m_EnemyList = new List<SnatchRecord>();

    /// <summary>
    /// Set while a battle request is in flight, so repeated clicks within one second send only one
    /// request.
    /// </summary>
    private bool isSended = false;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before base.InitWindow. Content is filled in only when the window
        // is opening, not when it is closing.
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitTopBar();
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        TopType = 2;

        base.CreateWindow();
    }
    /// <summary>
    /// On regaining focus, the list is redrawn in the mode it was last opened with.
    /// </summary>
    protected override void OnFucus()
    {
        InitWindowDetail(m_state);
    }
    public void InitWindowDetail(int state)
    {
        // The scroll view is created lazily on first use and then reused, so later calls only
        // refill its rows.
        if (m_gemScrollView == null)
        {
            var scrollViewChildInit = ResourceMgr.InitAsset(RessType.RT_UIItem, "SnatchEnemy", RessStorgeType.RST_Never) as GameObject;//子对象做为详情界面的请求参数
            var scrollViewSize = new Vector3(701.3f, 112);                     //滚动体域的大小（调用时由程序指定大小）
            m_gemScrollView = new TortaDorScollView(GetTrans("EnemysInfo"), scrollViewChildInit, scrollViewSize, ScrollViewDirection.SVD_Vertical);
            m_gemScrollView.m_hasShowd = false;
            m_gemScrollView.m_noClickWhileDrag = false;
            m_gemScrollView.getDraggableCamera();
        }
        // Stored records are read again for every mode except mode 1. Mode 1 uses the opponent
        // list that SnatchSys already holds.
        if(state!=1)
            SnatchSys.Instance.ReadRecord();
        m_state = state;
        RefreshEnemysList();
    }
    /// <summary>
    /// While avoid time remains, the button shows a countdown label instead of its plain label. The
    /// refresh button does the same for its cooldown further down.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        if (SnatchSys.Instance.AvoidTime > 0)
        {
            if (!m_lastState)
                RefreshOther();
            m_lastState = true;
            SetActive(GetTrans(GetTrans("mianzhanbtn"), "label"), false);
            SetActive(GetTrans(GetTrans("mianzhanbtn"), "label_mianzhan"), true);
            SetLabel(GetTrans(GetTrans("mianzhanbtn"), "label_mianzhan"), TextData.GetText((int)TextForMatID.ID_Snatch_100723) + SnatchSys.Instance.SecondToTimeStr(SnatchSys.Instance.AvoidTime));
            SetActive(GetTrans("notes"), true);
        }
        else
        {
            if (m_lastState)
                RefreshOther();
            m_lastState = false;
            SetActive(GetTrans("notes"), false);
            SetActive(GetTrans(GetTrans("mianzhanbtn"), "label"), true);
            SetActive(GetTrans(GetTrans("mianzhanbtn"), "label_mianzhan"), false);
        }
        if (SnatchSys.Instance.RefreshTime > 0)
        {
            SetActive(GetTrans(GetTrans("refreshbtn"), "label"), false);
            SetActive(GetTrans(GetTrans("refreshbtn"), "label_mianzhan"), true);
            SetLabel(GetTrans(GetTrans("refreshbtn"), "label_mianzhan"), TextData.GetText((int)TextForMatID.ID_Snatch_2003) + SnatchSys.Instance.SecondToTimeStr(SnatchSys.Instance.RefreshTime));
        }
        else
        {
            SetActive(GetTrans(GetTrans("refreshbtn"), "label"), true);
            SetActive(GetTrans(GetTrans("refreshbtn"), "label_mianzhan"), false);
        }
    }
    /// <summary>
    /// Shows the notes panel only while avoid time is positive. The note's y position is set to
    /// -183 when avoid time is running and to -201 when it is not.
    /// </summary>
    private void RefreshOther()
    {
        SetActive(GetTrans("notes"), (SnatchSys.Instance.AvoidTime > 0));

        Vector3 v = GetTrans("note").localPosition;
        if (SnatchSys.Instance.AvoidTime > 0)
        {
            v.y = -183;
        }
        else
        {
            v.y = -201;
        }
        GetTrans("note").localPosition = v;
    }

    /// <summary>
    /// Rebuilds the list for the current m_state. Mode 1 copies the opponents from
    /// SnatchSys.EnemysList and shows a cost from the robot-rate entry. Any other mode uses the
    /// stored enemy records and shows the SnatchNow constant as the cost. Each row is then filled
    /// in either the challenge layout or the report layout.
    /// </summary>
    public void RefreshEnemysList()
    {
        m_EnemyList.Clear();

        string strTitle = TextData.GetText((int)TextForMatID.ID_Snatch_400286);
        Transform noteTrans = GetTrans(GetTrans("note"), "label");
        int point = SnatchSys.Instance.PowerNum;
        // Shows the power count against 100, for example "37/100".
        SetLabel(noteTrans, point.ToString() + "/100");
        var items = SnatchSys.Instance.EnemysList;
        if (m_state == 1)
        {
            // The copy keeps the order of items, so items[i].isPlayer in the row loop refers to
            // the same opponent as m_EnemyList[i].
            for (int i = 0; i < items.Count; i++)
            {
                m_EnemyList.Add(items[i].record);
            }
            SetActive(GetTrans("refreshbtn"), false);
            SetActive(GetTrans("refreshbtn"), true);
            var itemRes = (ResRobotRate)ResourceSys.Instance.GetEntry<ResRobotRateList>(SnatchSys.Instance.SnatchItemId);
            SetLabel(GetTrans("cost"), TextData.GetText((int)TextForMatID.ID_Snatch_400287) + itemRes.PointsNeed);
            // With no opponents, two description lines replace the empty list.
            if (m_EnemyList.Count > 0)
            {
                SetActive(GetTrans("noEnemyInfo"), false);
            }
            else
            {
                SetActive(GetTrans("noEnemyInfo"), true);
                SetLabel(GetTrans("noEnemyInfoDesc1"), TextData.GetText((int)TextForMatID.ID_Snatch_192114));
                SetLabel(GetTrans("noEnemyInfoDesc2"), TextData.GetText((int)TextForMatID.ID_Snatch_192115));
            }
        }
        else
        {
            m_EnemyList.AddRange(SnatchSys.Instance.EnemyRecordsList);
            strTitle = TextData.GetText((int)TextForMatID.ID_Snatch_400288);
            SetActive(GetTrans("refreshbtn"), false);
            SetLabel(GetTrans("cost"), TextData.GetText((int)TextForMatID.ID_Snatch_400289) + ((int)ConstantsData.GetValue((int)GlobalID.SnatchNow)).ToString());
            SetActive(GetTrans("noEnemyInfo"), false);
        }
        SetLabel(GetTrans(GetTrans("title"), "label"), strTitle);
        // Asks the scroll view for one child row per record and uses the rows it returns by
        // position.
        var childeList = m_gemScrollView.GetScrollView(count: m_EnemyList.Count);
        m_gemScrollView.getDraggableCamera().transform.localPosition = m_CamePosition;
        Transform trans = null; SnatchRecord enemyInfo = null;

        var resMag = GameRoot.GetGameSystem<ResourceSys>();

        SetLabel(GetTrans("my_zdl"), TextData.GetText((int)TextForMatID.ID_CHAT_3304) + CombatValue.GetCurrentTotalAttackCombat());

        RefreshOther();

        for (int i = 0; i < m_EnemyList.Count; i++)
        {
            enemyInfo = m_EnemyList[i];
            // The row name ends in its index. HandleWidgetClick reads the index back from this
            // name, for example "EnemyInfo_3" gives row 3.
            childeList[i].name = "EnemyInfo_" + i;
            // Rows are reused, so both panels are hidden first and only the one for the current
            // mode is shown again.
            SetActive(GetTrans(childeList[i], "Info"), false);
            SetActive(GetTrans(childeList[i], "Record"), false);
            if (m_state == 1)//挑战
            {
                SetActive(GetTrans(childeList[i], "Record"), false);
                SetActive(GetTrans(childeList[i], "Info"), true);
                trans = GetTrans(childeList[i], "Info");
                var itemRes = (ResRobotRate)resMag.GetEntry<ResRobotRateList>(SnatchSys.Instance.SnatchItemId);
                // Robots use rbItemrate divided by 1000, so 250 gives 0.25.
                float fRate = itemRes.rbItemrate / 1000f;
                if (items[i].isPlayer)
                {
                    // Players start from itemrate divided by 1000. This is scaled by their fight
                    // divided by ours, times SnatchTimesCoefficient, clamped between the Min and
                    // Max constants. Example: itemrate 500 gives 0.5. With fight 8000 against ours
                    // of 10000 and a coefficient of 1.5, the factor is 1.2. If 1.2 lies inside the
                    // clamp, fRate becomes 0.6.
                    fRate = itemRes.itemrate / (float)1000;
                    fRate *= (Mathf.Min(Mathf.Max((float)enemyInfo.fight / (float)CombatValue.GetCurrentTotalAttackCombat() * (float)ConstantsData.GetValue((int)GlobalID.SnatchTimesCoefficient), (float)ConstantsData.GetValue((int)GlobalID.SnatchTimesCoefficientMin)), (float)ConstantsData.GetValue((int)GlobalID.SnatchTimesCoefficientMax)));
                }
                SetActive(GetTrans(GetTrans(trans, "okbtn"), "costnum"), false);
                SetActive(GetTrans(GetTrans(trans, "okbtn"), "costiicon"), false);
                SetLabel(GetTrans(GetTrans(trans, "okbtn"), "costiicon"), itemRes.PointsNeed);
                // This is a logistic win estimate. probablity =
                // 1/(1+10^((theirs-ours)/FightPowerDiff)). Equal fight gives 10^0 = 1, so
                // probablity is 0.5. With basicnum 3 and SnatchProbType 4, count = 3 + 4*0.5 = 5.
                // The cast to int drops any fraction.
                double fTmp = Mathf.Pow(10, (enemyInfo.fight - CombatValue.GetCurrentTotalAttackCombat()) / (float)ConstantsData.GetValue((int)GlobalID.FightPowerDiff));
                double probablity = (1 / (1 + fTmp));
                var count = (int)(itemRes.basicnum + ConstantsData.GetValue((int)GlobalID.SnatchProbType) * (1 - probablity));
                SetActive(GetTrans(trans, "note1"), false);
                SetActive(GetTrans(trans, "note2"), false);
                SetActive(GetTrans(trans, "note3"), false);
                SetLabel(GetTrans(GetTrans(trans, "trop"), "num"), TortaDorTools.AssembleStr("x", count));
                // fRate picks one of three notes: above BezierTypeHigh, above BezierTypeMiddle, or
                // neither.
                if (fRate > (float)ConstantsData.GetValue((int)GlobalID.BezierTypeHigh))
                {
                    SetActive(GetTrans(trans, "note1"), true);
                    SetLabel(GetTrans(trans, "note1"), TextData.GetText((int)TextForMatID.ID_Snatch_600022));
                }
                else if (fRate > (float)ConstantsData.GetValue((int)GlobalID.BezierTypeMiddle))
                {
                    SetActive(GetTrans(trans, "note2"), true);
                    SetLabel(GetTrans(trans, "note2"), TextData.GetText((int)TextForMatID.ID_Snatch_600023));
                }
                else
                {
                    SetActive(GetTrans(trans, "note3"), true);
                    SetLabel(GetTrans(trans, "note3"), TextData.GetText((int)TextForMatID.ID_Snatch_600024));
                }
                SetLabel(GetTrans(trans, "note1"), TextData.GetText((int)TextForMatID.ID_Snatch_301549));
                SetLabel(GetTrans(trans, "note2"), TextData.GetText((int)TextForMatID.ID_Snatch_301550));
                SetLabel(GetTrans(trans, "note3"), TextData.GetText((int)TextForMatID.ID_Snatch_301551));
            }
            else//战报
            {
                SetActive(GetTrans(childeList[i], "Record"), true);
                trans = GetTrans(childeList[i], "Record");
                // BattleRecords is read with the same index as the enemy record. Row i therefore
                // relies on BattleRecords having an entry at i for every stored enemy record.
                var recordInfo = SnatchSys.Instance.BattleRecords[i];
                string note = "";
                string nameId = "";
                // The item name is filled only if the record's id has an item entry. An empty
                // nameId picks the message version without an item name.
                if ((ResItem)resMag.GetEntry<ResItemsList>(enemyInfo.id) != null)
                {
                    nameId = ((ResItem)resMag.GetEntry<ResItemsList>(enemyInfo.id)).name;
                }
                // The condition is true when result equals isMe. In that case the row shows the
                // victory icon and label, otherwise the defeat ones.
                if ((enemyInfo.result && recordInfo.isMe) || (!enemyInfo.result && !recordInfo.isMe))
                {
                    SetActive(GetTrans(trans, "ico_victory"), true);
                    SetActive(GetTrans(trans, "ico_defeat"), false);
                    SetActive(GetTrans(GetTrans(trans, "trop"), "label_victory"), true);
                    SetActive(GetTrans(GetTrans(trans, "trop"), "label_defeat"), false);
                }
                else
                {
                    SetActive(GetTrans(trans, "ico_victory"), false);
                    SetActive(GetTrans(trans, "ico_defeat"), true);
                    SetActive(GetTrans(GetTrans(trans, "trop"), "label_defeat"), true);
                    SetActive(GetTrans(GetTrans(trans, "trop"), "label_victory"), false);
                }
                // When isMe is set but isRevenge is not, no branch sets note, so the label shows
                // only the elapsed time.
                if (recordInfo.isMe)//恢复战报
                {
                    if (recordInfo.isRevenge)
                    {
                        if (enemyInfo.result)
                        {
                            if (nameId == "")
                                note = TextData.GetText((int)TextForMatID.ID_Snatch_100734);
                            else
                                note = TextData.GetText((int)TextForMatID.ID_Snatch_100735, nameId);

                            SetLabel(GetTrans(GetTrans(trans, "ico_victory"), "note"), TextData.GetText((int)TextForMatID.ID_Snatch_100740));
                        }
                        else
                        {
                            note = TextData.GetText((int)TextForMatID.ID_Snatch_100736, enemyInfo.name); ;
                            // The revenge button is hidden on these report types. Only a
                            // non-revenge report with a true result shows it, with the SnatchNow
                            // constant as its cost.
                            SetActive(GetTrans(trans, "revengebtn"), false);
                        }

                    }
                }
                else//掠夺战报
                {
                    if (recordInfo.isRevenge)
                    {
                        if (!enemyInfo.result)
                        {
                            note = TextData.GetText((int)TextForMatID.ID_Snatch_100739, enemyInfo.name);
                            SetLabel(GetTrans(GetTrans(trans, "ico_victory"), "note"), TextData.GetText((int)TextForMatID.ID_Snatch_100741));
                        }
                        else
                        {
                            if (nameId != "")
                                note = TextData.GetText((int)TextForMatID.ID_Snatch_100738, nameId);
                            else
                                note = TextData.GetText((int)TextForMatID.ID_Snatch_100737);
                            SetActive(GetTrans(trans, "revengebtn"), false);
                        }
                    }
                    else
                    {
                        if (!enemyInfo.result)
                        {
                            note = TextData.GetText((int)TextForMatID.ID_Snatch_100733, enemyInfo.name);
                            SetLabel(GetTrans(GetTrans(trans, "ico_victory"), "note"), TextData.GetText((int)TextForMatID.ID_Snatch_100720));
                        }
                        else
                        {
                            if (nameId != "")
                                note = TextData.GetText((int)TextForMatID.ID_Snatch_100732, nameId);
                            else
                                note = TextData.GetText((int)TextForMatID.ID_Snatch_100731);
                            SetActive(GetTrans(trans, "revengebtn"), true);
                            SetActive(GetTrans(GetTrans(trans, "revengebtn"), "btn"), true);
                            SetActive(GetTrans(GetTrans(trans, "revengebtn"), "costnum"), false);
                            SetActive(GetTrans(GetTrans(trans, "revengebtn"), "costiicon"), false);
                            SetLabel(GetTrans(GetTrans(trans, "revengebtn"), "label"), TextData.GetText((int)TextForMatID.ID_Snatch_100742));
                            SetLabel(GetTrans(GetTrans(trans, "revengebtn"), "costLabel"), ((int)ConstantsData.GetValue((int)GlobalID.SnatchNow)).ToString());
                        }
                    }
                }
                // The same result/isMe test as above picks which label gets the text. Each label
                // gets its own color tag, the message and the time since the record.
                if ((enemyInfo.result && recordInfo.isMe) || (!enemyInfo.result && !recordInfo.isMe))
                    SetLabel(GetTrans(GetTrans(trans, "trop"), "label_victory"), "[05f400]" + note + " " + "[a1a1a1]" + SnatchSys.Instance.CompareTimeWithNow(enemyInfo.time));
                else
                    SetLabel(GetTrans(GetTrans(trans, "trop"), "label_defeat"), "[ff0d0d]" + note + " " + "[a1a1a1]" + SnatchSys.Instance.CompareTimeWithNow(enemyInfo.time));
                SetActive(GetTrans(GetTrans(trans, "trop"), "time"), false);
            }
            // Sweep and ok buttons appear only when our fight divided by theirs reaches
            // SnatchTimesLvlRange. Otherwise only the fight button is shown. Example: 12000/10000
            // = 1.2 passes a range of 1.1. A fight of 0 goes to the fight-button branch and avoids
            // dividing by zero.
            if (enemyInfo.fight > 0 && 
                ((float)CombatValue.GetCurrentTotalAttackCombat() / (float)enemyInfo.fight) >= (float)ConstantsData.GetValue((int)GlobalID.SnatchTimesLvlRange))
            {
                SetActive(GetTrans(trans, "okbtn"), true);
                SetActive(GetTrans(trans, "saodangbtn"), true);
                SetActive(GetTrans(trans, "fightgobtn"), false);
            }
            else
            {
                SetActive(GetTrans(trans, "okbtn"), false);
                SetActive(GetTrans(trans, "saodangbtn"), false);
                SetActive(GetTrans(trans, "fightgobtn"), true);
            }
            // SendSaodangNet grays the clicked sweep button. Because rows are reused, every
            // refresh ungrays both buttons again.
            SetGray(GetTrans(trans, "saodangbtn"), false, true);
            SetGray(GetTrans(trans, "fightgobtn"), false, true);
            string nameColor = "[f6b202]";
            // Relative fight gap, (theirs-ours)/ours. Example: 12000 against 10000 gives 0.2. A
            // gap above FightDiffLowLvl switches the fight text to the second color tag.
            float diffFight = ((float)enemyInfo.fight - (float)CombatValue.GetCurrentTotalAttackCombat()) / (float)CombatValue.GetCurrentTotalAttackCombat();
            if (diffFight > (float)ConstantsData.GetValue((int)GlobalID.FightDiffLowLvl))
            {
                nameColor = "[ff0e0e]";
            }
            SetSprite(GetTrans(GetTrans(trans, "frame"), "ico"), GetHeadByAvatar(enemyInfo.avatar));
            SetLabel(GetTrans(GetTrans(trans, "frame"), "name"), enemyInfo.name);
            SetLabel(GetTrans(GetTrans(trans, "frame"), "zdl"), nameColor + TextData.GetText((int)TextForMatID.ID_CHAT_1058) + enemyInfo.fight);
            SetLabel(GetTrans(GetTrans(GetTrans(trans, "frame"), "lv"), "value"), enemyInfo.level);
        }
    }

    /// <summary>
    /// Controls inside a row are told apart by name, and the row index comes from the nearest
    /// parent whose name starts with "EnemyInfo_". Substring(10) skips that 10-character prefix. If
    /// int.TryParse fails, index becomes 0.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        string name = gb.name;
        int index = -1;
        switch (name)
        {
            case "refreshbtn":
                RefreshEnemys();
                break;
            case "closebtn":
            case "bg":
                InitWindow(false, 0);
                break;
            case "revengebtn":
                name = GetParTransName(gb, "EnemyInfo_");
                if (!string.IsNullOrEmpty(name))
                {
                    int.TryParse(name.Substring(10), out index);
                    // The revenge button uses the same GoFihgt path. Outside mode 1 that path asks
                    // for revenge info, not a raid.
                    GoFihgt(index);//恢复
                }
                break;
            case "ico":
                name = GetParTransName(gb, "EnemyInfo_");
                if (!string.IsNullOrEmpty(name))
                {
                    int.TryParse(name.Substring(10), out index);
                    LookEnemyInfo(index);
                }
                break;
            case "fightgobtn":
            case "okbtn":
                name = GetParTransName(gb, "EnemyInfo_");
                if (!string.IsNullOrEmpty(name))
                {
                    int.TryParse(name.Substring(10), out index);
                    GoFihgt(index);
                }
                break;
            case "saodangbtn":
                name = GetParTransName(gb, "EnemyInfo_");
                if (!string.IsNullOrEmpty(name))
                {
                    int.TryParse(name.Substring(10), out index);
                    SaoDang(index, gb);
                }
                break;
            case "mianzhanbtn":
                {
                    // AvoidTime is counted in seconds, and the two constants are multiplied by
                    // 3600, so they act as hours. Example: 5 hours left (18000) plus a 4-hour
                    // purchase (14400) gives 32400. That exceeds an 8-hour limit of 28800, so the
                    // purchase is refused with a tip.
                    if (SnatchSys.Instance.AvoidTime + 3600 * (int)ConstantsData.GetValue((int)GlobalID.SnatchAvoidDelta) > 3600 * (int)ConstantsData.GetValue((int)GlobalID.SnatchAvoidLimit))
                    {
                        WindowRoot.ShowTips(TextData.GetText((int)TextForMatID.ID_Snatch_100702, ((int)ConstantsData.GetValue((int)GlobalID.SnatchAvoidLimit)).ToString()));
                        break;
                    }
                    // The callback is stored on the tips window before that window is opened.
                    // Choice 0 needs at least SnatchAvoidCost of ITEM_YONGHENGSHI, and any other
                    // choice needs one ITEM_BIAOJU. Each successful purchase closes the tips
                    // window when BuyAvoidTime calls back.
                    SntachBuyTipsWindow.OkCallBack = delegate(int itemIndex) {
                        if (itemIndex == 0)
                        {
                            if (PackSys.CreateInstance().GetItemByID((int)ITEM_IDS.ITEM_YONGHENGSHI).num < (int)ConstantsData.GetValue((int)GlobalID.SnatchAvoidCost))
                            {
                                WindowRoot.ShowTips(TextData.GetText((int)(TextForMatID.ID_Guarantee_61003)));
                                return;
                            }
                            SnatchSys.Instance.BuyAvoidTime(() => { TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_tips_ui_window, false, 0); }, 0);
                        }
                        else
                        {
                            if(PackSys.CreateInstance().GetItemByID((int)ITEM_IDS.ITEM_BIAOJU).num<1)
                                WindowRoot.ShowTips(TextData.GetText((int)(TextForMatID.ID_Guarantee_61003)));
                            else
                                SnatchSys.Instance.BuyAvoidTime(() => { TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_tips_ui_window, false, 0); }, 1);
                        }
                    };
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_tips_ui_window, true);
                }
                break;
            case "add_lilian_btn":
                SnatchSys.Instance.ReqBuyJingLi();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// While the refresh cooldown runs, a confirm dialog shows the remaining time and the
    /// SnatchRefresh constant. On OK it calls RefreshEnemysInfo with mode 2. Without a cooldown it
    /// calls mode 1 at once. Both paths redraw the list through RefreshEnemysList.
    /// </summary>
    private void RefreshEnemys()
    {
        HandleErrorWindow.CallBack callback = null;
        if (SnatchSys.Instance.RefreshTime > 0)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText((int)TextForMatID.ID_Snatch_100706, SnatchSys.Instance.SecondToTimeStr(SnatchSys.Instance.RefreshTime), ((int)ConstantsData.GetValue((int)GlobalID.SnatchRefresh)).ToString());
            callback = delegate(object param1, object param2)
            {
                SnatchSys.Instance.RefreshEnemysInfo(SnatchSys.Instance.SnatchItemId, RefreshEnemysList, 2);
            };
            HandleErrorWindow.m_okCallBack = callback;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, open: true, state: 1);
        }
        else
        {
            SnatchSys.Instance.RefreshEnemysInfo(SnatchSys.Instance.SnatchItemId, RefreshEnemysList, 1);
        }
    }

    /// <summary>
    /// Asks SnatchSys for the opponent at this index, then opens the PVP info window once the data
    /// has arrived.
    /// </summary>
    private void LookEnemyInfo(int index)
    {
        SnatchSys.Instance.GetEnemyInfo(index, () => GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(4, 0L, 0));
    }

    /// <summary>
    /// Sweeping works only in mode 1 with a parsed index. Too little power starts a power purchase
    /// instead of a sweep.
    /// </summary>
    private void SaoDang(int index, GameObject gb)
    {
        if (index == -1)
            return;
        if (m_state != 1)
            return;
        ResourceSys resMag = GameRoot.GetGameSystem<ResourceSys>();
        var itemRes = (ResRobotRate)resMag.GetEntry<ResRobotRateList>(SnatchSys.Instance.SnatchItemId);
        if (SnatchSys.Instance.PowerNum < itemRes.PointsNeed)
        {
            SnatchSys.Instance.ReqBuyJingLi();
            return;
        }
        HandleErrorWindow.CallBack callback = null; 
        // While avoid time remains, a confirm dialog shows it and the sweep is sent only on OK.
        if (SnatchSys.Instance.AvoidTime > 0)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText((int)TextForMatID.ID_Snatch_100705, SnatchSys.Instance.SecondToTimeStr(SnatchSys.Instance.AvoidTime));
            callback = delegate(object param1, object param2)
            {
                SendSaodangNet(index, gb);
            };
            HandleErrorWindow.m_okCallBack = callback;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, open: true, state: 1);
        }
        else
        {
            SendSaodangNet(index, gb);
        }
    }

    private void SendSaodangNet(int index, GameObject gb)
    {
        // The button is grayed only if the connection check passes. RefreshEnemysList ungrays it
        // on the next redraw.
        if (CNetSys.Instance.CheckConnected())
        {
            SetGray(gb.transform, true, true);
        }
        // A response with a sweep result is copied into SnatchVictoryData and placed in
        // SnatchVictoryWindow's static field before that window opens with rsp.status. The other
        // delegate redraws this list in its current mode.
        SnatchSys.Instance.SendSaodang(index, delegate(SCPackage pack)
        {
            if ((pack.body).snatchSweepRsp != null)
            {

                SCSnatchSweepRsp rsp = (pack.body).snatchSweepRsp;
                SnatchVictoryData data = new SnatchVictoryData();
                data.gold = rsp.gold;
                data.isGot = rsp.isGot;
                data.items.AddRange(rsp.items);
                data.state = rsp.status;
                SnatchVictoryWindow.m_SnatchData = data;

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_victory_ui_window, RessType.RT_FightWindow, open: true, state: rsp.status);
                // This window closes only when isGot is set. Otherwise it stays open behind the
                // victory window.
                if (data.isGot)
                {
                    InitWindow(false);//没拿到金币不用关闭啊
                }
            }
        }, () => { InitWindowDetail(m_state); });
    }

    /// <summary>
    /// In mode 1 this checks power against the robot-rate PointsNeed and asks for confirmation
    /// while avoid time remains. It then stores the index and either opens card selection, which
    /// calls HandleChangeState on OK, or calls HandleChangeState directly. In any other mode it
    /// requests revenge info for the index and opens the revenge window.
    /// </summary>
    private void GoFihgt(int index)
    {
        if (m_state == 1)
        {
            ResourceSys resMag = GameRoot.GetGameSystem<ResourceSys>();
            var itemRes = (ResRobotRate)resMag.GetEntry<ResRobotRateList>(SnatchSys.Instance.SnatchItemId);
            if (SnatchSys.Instance.PowerNum < itemRes.PointsNeed)
            {
                WindowRoot.ShowTips(TextData.GetText((int)TextForMatID.ID_Snatch_74005));
                return;
            }
            HandleErrorWindow.CallBack callback = null;
            if (SnatchSys.Instance.AvoidTime > 0)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText((int)TextForMatID.ID_Snatch_100705, SnatchSys.Instance.SecondToTimeStr(SnatchSys.Instance.AvoidTime));
                callback = delegate(object param1, object param2)
                {
                    // The index is stored only when the user confirms, so a cancelled dialog
                    // leaves the earlier index unchanged.
                    m_BattleIndex = index;//
                    if (CCardSys.Instance.CheckCanSelectCard())
                    {
                        HandleCardSelectWindow.m_okBtnFunc = HandleChangeState;
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 5, "");
                    }
                    else
                    {
                        HandleChangeState();
                    }
                };
                HandleErrorWindow.m_okCallBack = callback;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, open: true, state: 1);
            }
            else
            {
                m_BattleIndex = index;//
                if (CCardSys.Instance.CheckCanSelectCard())
                {
                    HandleCardSelectWindow.m_okBtnFunc = HandleChangeState;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 5, "");
                }
                else
                {
                    HandleChangeState();
                }
            }
        }
        else
        {
            SnatchSys.Instance.ReqRevageInfo(index, delegate {                
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_revenge_ui_window, open: true);
            });
        }
    }

    /// <summary>
    /// The one-second timer clears isSended again, so a later click can retry even if no reply
    /// arrives.
    /// </summary>
    private void HandleChangeState()
    {
        if (isSended)
            return;
        isSended = true;
        TimerSys.Instance.AddTimerEventByLeftTime(() => { isSended = false; }, 1.0f);
        SnatchSys.Instance.SendbattleEnemyInfo(m_BattleIndex, () =>
        {
            // State 1 lists opponents to raid and is tagged Snatch; every other state is tagged
            // Revenge.
            SnatchSys.Instance.CurSnatchBattleType = SnatchType.Type_Revenge;
            if (m_state == 1)//掠夺状态
                SnatchSys.Instance.CurSnatchBattleType = SnatchType.Type_Snatch;

            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            LoadingState.IsNeedStopBg = true;
            // The scene name ends in the opponent's card count, for example "activity_snatch_3"
            // for three cards.
            var curuScene = "activity_snatch_" + SnatchSys.Instance.CurEnemy.detailInfo.cards.Count;
            // The fight type and fight account are reset before TYPE_Snatch is set, so the new
            // battle does not start with values from an earlier fight.
            GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();

            GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Snatch);

            // The game-state change is posted last, after the battle type, sound and fight info
            // are set, because the scene load reads that setup.
            EventSys.Instance.AddEventNow(EEventType.ChangeGameState, EGameStateType.GameState, curuScene);
            //掠夺战斗埋点
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_qiangduo_Ex);
        }, () => { InitWindowDetail(m_state); });
    }
}
