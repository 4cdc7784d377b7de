/*
 * Drives a tabbed task window with three tabs: main tasks (m_state 1), daily tasks with an
 * activeness bar and tier rewards (m_state 2), and reward tasks (m_state 3). Opening picks the
 * stored last tab and force-clicks it through the button group. That sets m_state and calls
 * InitTaskView, which creates the tab's scroll view and runs RefreshData. RefreshData reads
 * TaskSys data, sizes a pooled card list and fills cards through SetTaskInfo, recording each
 * card's task id in m_transDic for later button clicks. Refreshes also come from a debounced event
 * and a periodic poll, and closing resets m_state to 0 so later refreshes do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using zenrelin;
using tortador;

public class HandleTaskWindow : TopBarRoot
{
    /// <summary>
    /// Current tab: 0 while closed, 1 main, 2 daily, 3 reward. RefreshData returns at once on 0,
    /// and IsTaskStateRight compares TaskSys task states against this value.
    /// </summary>
    private int m_state;
    private TortaDorScollView m_taskScrollView;
    private GameObject m_taskGB;
    private TortaDorScollView m_actScrollView;
    private GameObject m_actGB;
    private TortaDorButtonGroup m_btnGroup;

    private int playerLevelLimit;
    private int ratioEXPToGold;

    /// <summary>
    /// Counts UpdatePerSecond calls so that TaskSys is polled only on every sixth call.
    /// </summary>
    private int m_updateCount = 0;
    /// <summary>
    /// Guards CallRefresh so that a burst of refresh events schedules only one delayed RefreshData.
    /// </summary>
    private bool is_already_refresh = false;

    /// <summary>
    /// Maps each task card root to the task id shown on it. It is rebuilt by every RefreshData and
    /// read when a card's go-ahead or receive button is clicked.
    /// </summary>
    private Dictionary<Transform, int> m_transDic = new Dictionary<Transform, int>();

    private List<Transform> m_taskTransList = null;
    private string m_taskPrefabName = "task_card";
    private Vector2 m_taskScale = new Vector2(0f, 140f);

    private List<Transform> m_actTransList = null;
    private string m_actPrefabName = "task_card";
    private Vector2 m_actScale = new Vector2(0f, 140f);

    /// <summary>
    /// Activeness total for the daily tab, summed card by card inside SetTaskInfo during
    /// RefreshData and then shown by SetActiveInfo.
    /// </summary>
    private int m_activeValue = 0;
    /// <summary>
    /// Static, so the chosen tab survives closing and reopening the window; an empty value falls
    /// back to "daily" in DelayShowWindow.
    /// </summary>
    private static string m_lastClickName = "";

    private bool m_isAdaptWindow = false;
    /// <summary>
    /// Width used to fit every card; SelfAdaptScreen may replace it with the adapted size of the
    /// activeness scroll root.
    /// </summary>
    private Vector3 m_taskScrollSize = new Vector3(938f, 478f, 0f);

    /// <summary>
    /// One-slot holder for the latest task info; ClearWindowDetail nulls it on close.
    /// </summary>
    private SCTaskInfoRsp[] m_data = new SCTaskInfoRsp[1];

    /// <summary>
    /// Gift-bag item found in the last claimed task reward; SendReceiveReward opens the gift-bag
    /// window for it after a successful claim.
    /// </summary>
    private ResItem m_rewardPriceBag = null;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, true, -1);

        base.InitWindow(open, state);

        if (open)
        {
            // Maps an opening state to a tab name; state 0 or any other value keeps the tab used
            // last time.
            switch (state)
            {
                case 1:
                    m_lastClickName = "task";
                    break;
                case 2:
                    m_lastClickName = "daily";
                    break;
                case 3:
                    m_lastClickName = "award";
                    break;
			}

            // In pre-publish builds the reward tab is hidden (see CreateWindow), so a request for
            // it falls back to the daily tab.
            if (TortadorVersion.Instance.CheckIsPrePublish())
            {
                if (m_lastClickName == "award")
                {
                    m_lastClickName = "daily";
                }
			}

		    InitWindowDetail();

            if (AppsFlyerMgr.CheckNeedAppFlyer())
            {
                AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.ev_grampon_unlock_feature, "unlock_giftbox");
            }
        }
        else
        {
            // On close, the main window is asked to refresh before m_state is reset to 0, which
            // turns any pending delayed RefreshData into a no-op.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null, null);

            ClearWindowDetail();
        }
    }

    public override void CloseWindowDelayProcess()
    {
        SetActive(GetTrans("normal_root"), false);
        SetActive(GetTrans("menu"), false);
        SetActive(GetTrans("activeness_scroll_root"), false);

        // Looks up the same-named child under the activeness root and hides each of its children,
        // so no stale cards show on the next open.
        Transform trans = GetTrans(GetTrans("activeness_scroll_root"), "activeness_scroll_root");
        if (trans != null)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform child = trans.GetChild(i);
                SetActive(child, false);
            }
        }

        trans = GetTrans(GetTrans("task_scroll_root"), "task_scroll_root");
        if (trans != null)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform child = trans.GetChild(i);
                SetActive(child, false);
            }
        }
    }

    private void ClearWindowDetail()
    {
        m_data[0] = null;
        m_state = 0;
    }

    private void SetStaticText()
    {
        Transform trans = GetTrans("menu");

        Transform task_trans = GetTrans(trans, "task");
        SetLabel(GetTrans(GetTrans(task_trans, "select"), "title"), TextData.GetText(EnumText.ET_MainTask));
        SetLabel(GetTrans(GetTrans(task_trans, "unSelect"), "title"), TextData.GetText(EnumText.ET_MainTask));

        task_trans = GetTrans(trans, "daily");
        SetLabel(GetTrans(GetTrans(task_trans, "select"), "title"), TextData.GetText(EnumText.ET_DailyTask));
        SetLabel(GetTrans(GetTrans(task_trans, "unSelect"), "title"), TextData.GetText(EnumText.ET_DailyTask));

        task_trans = GetTrans(trans, "award");
        SetLabel(GetTrans(GetTrans(task_trans, "select"), "title"), TextData.GetText(ETextId.ET_RewardTask));
        SetLabel(GetTrans(GetTrans(task_trans, "unSelect"), "title"), TextData.GetText(ETextId.ET_RewardTask));
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        playerLevelLimit = (int)ConstantsData.GetValue(ConstDataId.CI_PlayerLevelLimit);
        ratioEXPToGold = (int)ConstantsData.GetValue(ConstDataId.CI_RatioEXPToGold);

        // Both card prefabs are loaded once here and reused by the scroll views that InitTaskView
        // creates lazily.
        m_taskGB = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_taskPrefabName, RessStorgeType.RST_Never);

        m_actGB = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_actPrefabName, RessStorgeType.RST_Never);

        m_btnGroup = new TortaDorButtonGroup(GetTrans("menu"));

        if (TortadorVersion.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("award"), false);
        }

        SetStaticText();

        // Task-change events are routed through CallRefresh, which debounces them into one
        // RefreshData half a second later.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshTaskWindow, delegate (EEventType eventId, object p1, object p2)
        {
            CallRefresh();
        });
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Rejected clicks return before the base handler and the button switch run.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string gbName = gb.name;

        switch (gbName)
        {
            case "btn_close":
                InitWindow(false);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_InMainCityWindow, null, null);
                break;
            case "btn_goahead":
                ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
                // The button sits three levels below the card root, and that root is the key
                // SetTaskInfo stored in m_transDic; if the card hierarchy changes, this lookup
                // throws.
                Task info = (Task)sys.GetEntry<ResTaskList>(m_transDic[gb.transform.parent.parent.parent]);
                GoAhead(info.completeType, info.param_1, info.param_2);
                break;
            case "btn_receive":
                ShowResultWindow(m_transDic[gb.transform.parent.parent.parent]);
                break;
            case "task":
            case "daily":
            case "award":
                HandleCilckBtnGroup(gb.transform, false);
                break;
            case "reward":
                HandleActReceive(gb);
                break;
            default:
                break;
        }
    }

    private void HandleActReceive(GameObject gb)
    {
        // The clicked icon's parent is named like "grade_3"; the part after the underscore is the
        // tier id, and the threshold for tier 3 is m_actValueList[2].
        string name = gb.transform.parent.name;
        string[] temp = name.Split('_');
        int id = int.Parse(temp[1]);

        // Three outcomes: tier reached and already claimed shows an error tip; reached and
        // unclaimed opens the claim window; not yet reached shows a tip listing the tier's
        // rewards.
        if (m_activeValue >= TaskSys.Instance.m_actValueList[id - 1])
        {
            if (TaskSys.Instance.CheckActReceived(id))
            {

                HandleErrTipsWindow.m_contentStr = TextData.GetText(ETextId.ET_VIP_RecievedReward);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                return;
            }

            ShowActiveResultWindow(id);
        }
        else
        {
            ShowActiveResultTip(gb.transform, id);
        }
    }

    private void ShowActiveResultTip(Transform trans, int id)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();

        ActiveReward data = (ActiveReward)sys.GetEntry<ResActiveRewardList>(id);

        List<RewardItem> items = new List<RewardItem>();

        // The tip text carries the activeness value the tier needs.
        string txt = TextData.GetText(ETextId.ET_RewardCLick, data.num.ToString());

        foreach (zenrelin.Item item in data.reward)
        {
            items.Add(new RewardItem(item.id, item.num));
        }

        // The reward tip window reads its anchor, items and text from the temp data pool, so the
        // data must be inserted before the window is opened.
        UITempDataPool.InsetData(EnumUITempData.ETD_FubenReward, new CFubenRewardData(trans, items, txt));

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_fuben_ui_window, true);
    }

    private void Update()
    {
        base.Update();
    }

    protected override void UpdatePerSecond()
    {
        // Calls one to five only count up; the sixth resets the counter and polls TaskSys,
        // redrawing only when UpdateData reports a change.
        if (m_updateCount < 5)
        {
            m_updateCount++;
            return;
        }
        m_updateCount = 0;

        if (TaskSys.Instance.UpdateData())
        {
            RefreshData();
        }
    }

    private void CallRefresh()
    {
        if (!is_already_refresh)
        {
            is_already_refresh = true;
            // RefreshData is invoked by name, so renaming that method would silently break this
            // delayed call; the flag is cleared again inside RefreshData.
            Invoke("RefreshData", 0.5f);
        }
    }

    private bool IsTaskStateRight(int type, int dtype)
    {
        // True when TaskSys places a task of this type and dtype on the current tab, so it returns
        // false for every task while m_state is 0.
        return TaskSys.Instance.GetTaskState(type, dtype) == m_state;
    }

    private bool IsTaskStateRight(int id)
    {
        return TaskSys.Instance.GetTaskState(id) == m_state;
    }

    private void RefreshRedPoint()
    {
        // Tab red dots show when a task of the matching type is complete; the reward tab combines
        // three type and dtype pairs.
        SetActive(GetTrans(GetTrans("task"), "redpoint"), TaskSys.Instance.GetHasTaskCompleteByType((int)zenrelin.ETaskType.ETLT_MAIN, (int)ETaskDType.ETTT_NONE));
        SetActive(GetTrans(GetTrans("daily"), "redpoint"), TaskSys.Instance.GetHasTaskCompleteByType((int)zenrelin.ETaskType.ETLT_NORMAL, (int)ETaskDType.ETTT_DAILY));
        SetActive(GetTrans(GetTrans("award"), "redpoint"), 
            TaskSys.Instance.GetHasTaskCompleteByType((int)zenrelin.ETaskType.ETLT_NORMAL, (int)ETaskDType.ETTT_UPGRADE)
            || TaskSys.Instance.GetHasTaskCompleteByType((int)zenrelin.ETaskType.ETLT_MAIN, (int)ETaskDType.ETTT_AWARDS)
            || TaskSys.Instance.GetHasTaskCompleteByType((int)zenrelin.ETaskType.ETLT_BET, (int)ETaskDType.ETTT_UPGRADE));
    }

    private void RefreshData()
    {
        if (m_state == 0)
        {
            return;
        }

        RefreshRedPoint();

        // Cleared only after the closed-window check, so it reopens the debounce in CallRefresh
        // for later events.
        is_already_refresh = false;

        m_data[0] = TaskSys.Instance.GetData();
        m_transDic.Clear();
        // Reset before the cards are rebuilt, because SetTaskInfo adds each daily card's
        // activeness to it.
        m_activeValue = 0;

        if (m_data[0] == null)
        {
            CDebug.LogError("[PVP][Record Window] get null data!!!");
            return;
        }

        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();

        List<int> overTimeTask = new List<int>();
        Task info = null;

        int taskFinNum = 0;
        int taskAccNum = 0;
        int taskOverNum = 0;

        // Counts only tasks belonging to the current tab; these counts decide how many pooled
        // cards must exist and be visible.
        for (int i = 0; i < m_data[0].finished.Count; i++)
        {
            if (IsTaskStateRight(m_data[0].finished[i]))
            {
                taskFinNum++;
            }
        }

        for (int i = 0; i < m_data[0].accepted.Count; i++)
        {
            if (IsTaskStateRight(m_data[0].accepted[i].id))
            {
                taskAccNum++;
            }
        }

        if (m_state == 1 || m_state == 3)
        {
            SetActive(GetTrans("task_scroll_root"), true);
            SetActive(GetTrans("activeness_scroll_root"), false);
            SetActive(GetTrans("Activeness_Root"), false);
            SetActive(GetTrans("checkin"), false);
            SetActive(GetTrans("helpBtn"), false);

            // On the reward tab, the monthly-card task, and the other card task in overseas
            // builds, are still listed as expired when they are on this tab and neither finished
            // nor accepted.
            if (m_state == 3)
            {
                // Added as a not-started card (type 3) only if the task is neither finished nor
                // accepted and TaskSys places it on this tab.
                if (!m_data[0].finished.Contains(TaskSys.Instance.m_yuekaTaskID)
                    && !TaskSys.Instance.AcceptTaskContainsID(TaskSys.Instance.m_yuekaTaskID)
                    && IsTaskStateRight(TaskSys.Instance.m_yuekaTaskID))
                {
                    overTimeTask.Add(TaskSys.Instance.m_yuekaTaskID);
                    taskOverNum++;
                }

                // The m_chaoZhiKaTaskID card is added the same way, but only when LocalSys reports
                // an overseas build.
                if ((LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
                    && !m_data[0].finished.Contains(TaskSys.Instance.m_chaoZhiKaTaskID)
                    && !TaskSys.Instance.AcceptTaskContainsID(TaskSys.Instance.m_chaoZhiKaTaskID)
                    && IsTaskStateRight(TaskSys.Instance.m_chaoZhiKaTaskID))
                {
                    overTimeTask.Add(TaskSys.Instance.m_chaoZhiKaTaskID);
                    taskOverNum++;
                }
            }

            // The card pool grows only when it is too small; otherwise the existing cards are
            // reused after a reset. For example, 4 finished, 3 accepted and 1 extra need 8 cards,
            // and a pool of 10 is reused with its last 2 cards hidden.
            if (m_taskTransList == null || m_taskTransList.Count < taskFinNum + taskAccNum + taskOverNum)
            {
                m_taskTransList = m_taskScrollView.GetScrollView(taskFinNum + taskAccNum + taskOverNum, true, 5);
            }
            else
            {
                m_taskScrollView.ResetScrollView();
            }

            for (int i = 0; i < m_taskTransList.Count; i++)
            {
                // Each pooled card is fitted to the current scroll width, and only the first
                // needed count stay visible.
                SelfAdaptItem(m_taskTransList[i], (int)m_taskScrollSize.x);

                SetActive(m_taskTransList[i], i < taskFinNum + taskAccNum + taskOverNum);
            }
        }
        else if (m_state == 2)
        {
            SetActive(GetTrans("task_scroll_root"), false);
            SetActive(GetTrans("activeness_scroll_root"), true);
            SetActive(GetTrans("Activeness_Root"), true);
            SetActive(GetTrans("checkin"), false);
            SetActive(GetTrans("helpBtn"), false);

            // Every daily task the player has neither finished nor accepted, and whose appearLevel
            // the player has reached, is listed as a not-started card.
            foreach (int id in TaskSys.Instance.m_actTaskIDs)
            {
                if (m_data[0].finished.Contains(id) || TaskSys.Instance.AcceptTaskContainsID(id))
                {
                    continue;
                }

                info = (Task)sys.GetEntry<ResTaskList>(id);

                if (info == null)
                {
                    CDebug.LogError("[TASK] wrong task ID!!!");
                    continue;
                }

                if (info.dtype != (int)ETaskDType.ETTT_DAILY)
                {
                    continue;
                }

                if (CAccMgr.Instance.Level < info.appearLevel)
                {
                    continue;
                }

                overTimeTask.Add(id);
                taskOverNum++;
            }

            // Same grow-or-reset rule as the task pool; the two pools are kept apart so each tab
            // keeps its own cards.
            if (m_actTransList == null || m_actTransList.Count < taskFinNum + taskAccNum + taskOverNum)
            {
                m_actTransList = m_actScrollView.GetScrollView(taskFinNum + taskAccNum + taskOverNum, true, 0);
            }
            else
            {
                m_actScrollView.ResetScrollView();
            }

            for (int i = 0; i < m_actTransList.Count; i++)
            {
                SelfAdaptItem(m_actTransList[i], (int)m_taskScrollSize.x);

                SetActive(m_actTransList[i], i < taskFinNum + taskAccNum + taskOverNum);
            }
        }

        // Shared card cursor. SetTaskInfo increments it only for tasks it accepts, so cards fill
        // in order: finished (type 2), then accepted (type 1), then not-started (type 3).
        int index = -1;

        for (int i = 0; i < m_data[0].finished.Count; i++)
        {
            SetTaskInfo(m_data[0].finished[i], 0, 2, ref index);
        }

        for (int i = 0; i < m_data[0].accepted.Count; i++)
        {
            // Accepted tasks pass their live progress; the other two kinds pass 0, and SetTaskInfo
            // replaces it with completeTimes.
            SetTaskInfo(m_data[0].accepted[i].id, (int)m_data[0].accepted[i].progress, 1, ref index);
        }

        for (int i = 0; i < overTimeTask.Count; i++)
        {
            SetTaskInfo(overTimeTask[i], 0, 3, ref index);
        }

        if (m_state == 2)
        {
            // Runs after every card has been filled, because the activeness total is summed inside
            // SetTaskInfo.
            SetActiveInfo();
        }
    }

    private void SetActiveInfo()
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();

        Transform trans = GetTrans("Activeness_Root");

        SetLabel(GetTrans(trans, "total_value"), m_activeValue.ToString());

        Transform child;
        ActiveReward reward;
        ResItem item;

        // Tiers 1 to 5 each map to a grade_N node; a tier missing from the table, or whose first
        // reward item is missing, is logged and left as it was.
        for (int i = 1; i <= 5; i++)
        {
            child = GetTrans(trans, "grade_" + i.ToString());

            reward = (ActiveReward)sys.GetEntry<ResActiveRewardList>(i);

            if (reward == null)
            {
                CDebug.LogError("Can't find id " + i + " in hydaward.xls!!!");
                continue;
            }

            // Each tier's icon is the first item of its reward list.
            item = (ResItem)sys.GetEntry<ResItemsList>((int)reward.reward[0].id);

            if (item == null)
            {
                CDebug.LogError("Can't find id " + reward.reward[0].id + " in item.xls!!!");
                continue;
            }

            SetLabel(GetTrans(child, "num"), reward.num.ToString() + TextData.GetText(ETextId.ET_OneDay));

            SetSprite(GetTrans(child, "ico"), item.icon1);

            if (TaskSys.Instance.CheckActReceived(i))
            {
                SetGray(GetTrans(child, "ico"), true);
                SetActive(GetTrans(child, "picked"), true);
                SetActive(GetTrans(child, "fx_huoyue_tishi"), false);
            }
            else
            {
                SetGray(GetTrans(child, "ico"), false);
                SetActive(GetTrans(child, "picked"), false);

                // The hint effect shows on an unclaimed tier whose threshold has been reached.
                if (m_activeValue >= reward.num)
                {
                    SetActive(GetTrans(child, "fx_huoyue_tishi"), true);
                }
                else
                {
                    SetActive(GetTrans(child, "fx_huoyue_tishi"), false);
                }
            }
        }

        SetSlider(GetTrans(trans, "progressbar"), GetFillValue(m_activeValue));
    }

    /// <summary>
    /// Each tier fills 0.2 of the bar, and the value is interpolated linearly inside the tier it
    /// falls in. With thresholds 20, 40 and 60, a value of 50 gives 0.2 + 0.2 + 0.2 × (50 − 40) /
    /// (60 − 40) = 0.5.
    /// </summary>
    private float GetFillValue(float value)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();

        float result = 0;

        int lastNum = 0;

        ActiveReward reward;

        for (int i = 1; i <= 6; i++)
        {
            reward = (ActiveReward)sys.GetEntry<ResActiveRewardList>(i);

            // The bar is set to full as soon as a tier is missing from the table.
            if (reward == null)
            {
                result = 1;
                break;
            }

            // A value equal to a threshold takes the else branch and fills exactly that tier's
            // 0.2.
            if (value > reward.num)
            {
                result += 0.2f;
            }
            else
            {
                result += 0.2f * ((value - lastNum) / ((float)reward.num - lastNum));
                break;
            }

            lastNum = reward.num;
        }

        return result;
    }

    /// <summary>
    /// Fills the next card for task id. type is 1 for accepted, 2 for finished and waiting to be
    /// claimed, 3 for listed but not started. j is the shared card cursor, and tasks that are not
    /// on the current tab are skipped without using a card.
    /// </summary>
    private void SetTaskInfo(int id, int progress, int type, ref int j)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();

        Task info = null;

        info = (Task)sys.GetEntry<ResTaskList>(id);

        if (info == null)
        {
            CDebug.LogError("[TASK] wrong task ID!!!");
            return;
        }

        if (!IsTaskStateRight(info.type, info.dtype))
        {
            return;
        }

        // Increment before use, so the cursor starting at -1 selects card 0 first. The caller must
        // have made the pool at least as large as the number of matching tasks.
        j++;
        Transform task;
        if (m_state == 2)
        {
            task = m_actTransList[j];
        }
        else
        {
            task = m_taskTransList[j];
        }

        // Add throws if a card is already mapped, which relies on RefreshData clearing the
        // dictionary first.
        m_transDic.Add(task, id);

        // A FUBEN-type task shown to a player whose VIP level is 0 or below is always drawn as
        // accepted, with no receive button.
        if (info.completeType == (int)ETaskConditionType.ETCT_FUBEN && VipSys.Instance.GetVipLv() <= 0)
        {
            type = 1;
        }

        if (type == 1)
        {
            SetActive(GetTrans(task, "accomplished"), false);
            SetActive(GetTrans(task, "btn_receive"), false);
            SetActive(GetTrans(task, "reward_title"), true);
            SetActive(GetTrans(task, "btn_goahead"), true);
            SetActive(GetTrans(task, "bg_finished"), false);
        }
        else if (type == 2)
        {
            // Finished and not-started cards show full progress, so their activeness counts in
            // full.
            progress = info.completeTimes;

            SetActive(GetTrans(task, "accomplished"), true);
            SetActive(GetTrans(task, "btn_receive"), true);
            SetActive(GetTrans(task, "reward_title"), true);
            SetActive(GetTrans(task, "btn_goahead"), false);
            SetActive(GetTrans(task, "bg_finished"), false);
        }
        else if (type == 3)
        {
            progress = info.completeTimes;

            SetActive(GetTrans(task, "accomplished"), false);
            SetActive(GetTrans(task, "btn_receive"), false);
            SetActive(GetTrans(task, "reward_title"), false);
            SetActive(GetTrans(task, "btn_goahead"), false);
            SetActive(GetTrans(task, "bg_finished"), true);
        }

        if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
        {
            SetLabel(GetTrans(task, "reward_title"), "");
        }

        string str = "";

        if (m_state == 2)
        {
            str += WindowRoot.TextColor_little_title + info.taskInformation;

            if (info.active > 0)
            {
                // Activeness adds active × progress; for example, active 5 on a finished task with
                // completeTimes 3 adds 15.
                m_activeValue += (info.active * progress);
            }
        }
        else
        {
            str += WindowRoot.TextColor_little_title + info.taskName;
        }

        // Invite, yueka and FUBEN tasks show no progress counter; the others show
        // progress/completeTimes, with the finished style using a second colour for the total.
        if (info.completeType != (int)ETaskConditionType.ETCT_INVITE_NUM
        && info.completeType != (int)ETaskConditionType.ETCT_YUEKA && info.completeType != (int)ETaskConditionType.ETCT_FUBEN
        && info.completeTimes != (int)ETaskConditionType.ETCT_INVITE)
        {
            if (type == 1)
                str += "  " + WindowRoot.TextColor_green_num + progress + "/" + info.completeTimes;
            else
                str += "  " + WindowRoot.TextColor_green_num + progress + WindowRoot.TextColor_yellow_num + "/" + info.completeTimes;
        }

        SetLabel(GetTrans(task, "label_name"), str);

        if (m_state != 2)
        {
            if (info.completeType == (int)ETaskConditionType.ETCT_YUEKA)
            {
                // Yueka, FUBEN-start and invite tasks format their description with live VIP data;
                // FUBEN-start tasks use VIP level 1 when the level is 0 or below.
                SetLabel(GetTrans(task, "label_task"), TextData.GetText(info.taskInformation, VipSys.Instance.GetYueKaState().ToString()));
            }
            else
            {
                if (info.completeType == (int)ETaskConditionType.ETCT_FUBEN
                    && (info.ID == (int)ConstDataId.CI_TaskIdNewbieBegin || info.ID == (int)ConstDataId.CI_TaskIdHuaweiBegin))
                {
                    SetLabel(GetTrans(task, "label_task"), TextData.GetText(info.taskInformation, ((VipSys.Instance.GetVipLv() > 0) ? VipSys.Instance.GetVipLv() : 1).ToString()));
                }
                else if (info.completeType == (int)ETaskConditionType.ETCT_INVITE)
                {
                    SetLabel(GetTrans(task, "label_task"), TextData.GetText(info.taskInformation, VipSys.Instance.GetChaoZhiKaDate().ToString()));
                }
                else if (info.completeType == (int)ETaskConditionType.ETCT_FUBEN && info.ID == (int)ConstDataId.CI_TaskIdOversBegin)
                {
                    SetLabel(GetTrans(task, "label_task"), TextData.GetText(info.taskInformation, ((VipSys.Instance.GetVipLv() > 0) ? VipSys.Instance.GetVipLv() : 1).ToString()));
                }
                else
                {
                    SetLabel(GetTrans(task, "label_task"), info.taskInformation);
                }
            }
        }
        else
        {
            // On the daily tab the second label shows the task's activeness value instead of the
            // description.
            SetLabel(GetTrans(task, "label_task"), TextData.GetText(ETextId.ET_Active, info.active.ToString()));
        }

        if (type == 1)
        {
            // The go-ahead button shows only when the task's skip flag is 1. For level-type tasks
            // with a level id, it is greyed out while that level cannot be fought yet.
            SetActive(GetTrans(task, "btn_goahead"), info.skip == 1);

            if (info.completeType == (int)ETaskConditionType.ETCT_PASS_LEVEL || info.completeType == (int)ETaskConditionType.ETCT_FBAWARD)
            {
                if (info.param_1 != 0)
                {
                    SetGray(GetTrans(task, "btn_goahead"), !CFuBenSys.Instance.checkLevelCanFightByLevelId(info.param_1));
                }
                else
                {
                    SetGray(GetTrans(task, "btn_goahead"), false);
                }
            }
            else
            {
                SetGray(GetTrans(task, "btn_goahead"), false);
            }
        }

        // Reward icons are drawn on every card, whatever its type.
        SetShareItem(task, info);
    }

    private void SetShareItem(Transform trans, Task task_info)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();

        ResItem item = null;

        List<RateDropItem> rewards;

        // FUBEN tasks take their rewards from the rate-drop table. The newbie-start tasks offset
        // the drop id by VIP level, treating level 0 as 1, so reward id 1000 at VIP 3 reads entry
        // 1002.
        if (task_info.completeType == (int)ETaskConditionType.ETCT_FUBEN)
        {
            if (task_info.ID == (int)ConstDataId.CI_TaskIdNewbieBegin || task_info.ID == (int)ConstDataId.CI_TaskIdHuaweiBegin)
            {
                int vipLv = ((VipSys.Instance.GetVipLv() > 0) ? VipSys.Instance.GetVipLv() : 1);

                RateDrop rate = (RateDrop)sys.GetEntry<ResRateDropList>((int)task_info.reward[0].id + vipLv - 1);

                rewards = rate.items;
            }
            else
            {
                RateDrop rate = (RateDrop)sys.GetEntry<ResRateDropList>((int)task_info.reward[0].id);

                rewards = rate.items;
            }
        }
        else
        {
            rewards = task_info.reward;
        }

        SetSprite(GetTrans(trans, "ico_mission"), task_info.taskicon);

        Transform trans_reward_ico = null;
        string str = "";
        int index = -1;

        // Up to three reward slots. The index advances only for rewards that are drawn, so visible
        // icons are packed into the lowest slots.
        for (int i = 0; i < 3; i++)
        {
            if (rewards.Count > i && rewards[i].num > 0)
            {
                // At the player level cap, the capped experience item is shown as gold, with its
                // amount multiplied by ratioEXPToGold.
                if (rewards[i].id == (int)ConstDataId.CI_MultEXPLevelLimitItem && CAccMgr.Instance.Level == playerLevelLimit)
                {
                    item = (ResItem)sys.GetEntry<ResItemsList>((int)ConstDataId.CI_GoldItemId);

                    str = TortaDorTools.AssembleStr("×", GetShowNumber(rewards[i].num * ratioEXPToGold));
                }
                else
                {
                    item = (ResItem)sys.GetEntry<ResItemsList>((int)rewards[i].id);

                    str = TortaDorTools.AssembleStr("×", GetShowNumber(rewards[i].num));
                }

                if (item == null)
                {
                    CDebug.LogError("check id " + rewards[i].id + "in items.xls");
                    continue;
                }

                index++;

                trans_reward_ico = GetTrans(trans, "reward_ico_" + index);

                SetActive(trans_reward_ico, true);
                SetLabel(GetTrans(trans, "reward_value_" + index), str);
                SetActive(GetTrans(trans_reward_ico, "frame"), true);
                SetItemQulity(GetTrans(trans_reward_ico, "square_quality"), item);
                SetSprite(trans_reward_ico, item.icon);

                CheckGemIsCanShow(trans_reward_ico, item, false, trans_reward_ico);
            }
            else
            {
                // Slots past the drawn rewards are hidden from the top down. With one reward
                // drawn, i=1 hides slot 3−(1−0)=2 and i=2 hides slot 1.
                if (index < i)
                {
                    SetActive(GetTrans(trans, "reward_ico_" + (3 - (i - index))), false);
                }
            }
        }
    }

    private void HandleCilckBtnGroup(Transform trans, bool forceClick)
    {
        // The tab changes only when the button group accepts the click; opening passes forceClick
        // so the stored tab is selected even if it was already current.
        if (m_btnGroup.ClickButton(trans, forceClick))
        {
            m_lastClickName = trans.name;

            switch (trans.name)
            {
                case "task":
                    m_state = 1;
                    break;
                case "daily":
                    m_state = 2;
                    break;
                case "award":
                    m_state = 3;
                    break;
                default:
                    break;
            }

            InitTaskView();
        }
    }

    private void InitWindowDetail()
    {
        SelfAdaptScreen();

        // Order matters: the screen is adapted first so that the card width is known before the
        // forced tab click builds and fills the cards.
        DelayShowWindow();

        InitTopBar();
    }

    private void SelfAdaptScreen()
    {
        // Adaptation runs once for the lifetime of the window object.
        if (!m_isAdaptWindow)
        {
            m_isAdaptWindow = true;

            SelfAdaptScale(GetTrans("task_scroll_root"));
            SelfAdaptScale(GetTrans("checkItemRoot"), AdaptType.rigid, AdaptType.normal, AdaptType.none);

            Vector3 temp = SelfAdaptScale(GetTrans("activeness_scroll_root"));

            // A zero or unchanged size keeps the current width.
            if (temp != Vector3.zero && temp != m_taskScrollSize)
            {
                m_taskScrollSize = temp;
            }
        }
    }

    private void DelayShowWindow()
    {
        if (!GetTrans("normal_root").gameObject.activeSelf)
        {
            SetActive(GetTrans("normal_root"), true);
        }
        if (!GetTrans("menu").gameObject.activeSelf)
        {
            SetActive(GetTrans("menu"), true);
        }
        if (!GetTrans("activeness_scroll_root").gameObject.activeSelf)
        {
            SetActive(GetTrans("activeness_scroll_root"), true);
        }

        if(string.IsNullOrEmpty(m_lastClickName))
        {
            m_lastClickName = "daily";
        }

        // Clicking the stored tab sets m_state and runs InitTaskView, which fills the view.
        HandleCilckBtnGroup(GetTrans(m_lastClickName), true);

        TriggerNewPlayerGuideUIWindow();
    }

    private void InitTaskView()
    {
        // On IsMIRALIO builds, a hint label is shown only on the daily tab.
        if (LocalSys.Instance.IsMIRALIO)
        {
            if (m_state == 2)
            {
                SetActive(GetTrans("des_label_1"), true);
                SetLabel(GetTrans("des_label_1"), TextData.GetText(ETextId.ET_DailyTaskHint));
            }
            else
            {
                SetActive(GetTrans("des_label_1"), false);
            }
        }

        if (m_state == 1 || m_state == 3)
        {
            // Scroll views are created the first time their tab is shown and are then reused.
            if (m_taskScrollView == null)
            {
                m_taskScrollView = new TortaDorScollView(GetTrans("task_scroll_root"), m_taskGB, m_taskScale, ScrollViewDirection.SVD_Vertical, 1);
            }
        }
        else if (m_state == 2)
        {
            if (m_actScrollView == null)
            {
                m_actScrollView = new TortaDorScollView(GetTrans("activeness_scroll_root"), m_actGB, m_actScale, ScrollViewDirection.SVD_Vertical, 1);
            }
        }

        RefreshData();
    }

    public void HandleError(SCPackage msg)
    {
        NetMsgCallBack callBack = null;

        // For these task errors the local task list is assumed stale: it is fetched again, TaskSys
        // is re-initialised from the reply, and the view is redrawn. Other errors are ignored
        // here.
        switch (msg.head.errno)
        {
            case CS_ERRNO.ERRNO_TASK_NO_TASK:
            case CS_ERRNO.ERRNO_TASK_NO_ACCEPT:
            case CS_ERRNO.ERRNO_TASK_NO_FINISH:
            case CS_ERRNO.ERRNO_TASK_REWARD_ALREADY_PICK:

                int cmd = (int)CS_CMD.CS_LOGIC_CMD_TASK_INFO_GET;

                // callBack is always null at this point, so a new delegate is built for each
                // request.
                if (callBack == null)
                {
                    callBack = delegate (SCPackage _msg)
                    {
                        TaskSys.Instance.InitTask(_msg);
                        RefreshData();
                    };
                }

                SendNetRequest((CS_CMD)cmd, null, callBack, null, true, false, true);

                break;

            default:
                break;
        }
    }

    private void SendReceiveReward(int id)
    {
        // On success the cards are redrawn first; then, if the claimed reward contained a gift
        // bag, its window is opened.
        TaskSys.Instance.SendReceiveTaskReward(id, delegate
        {
            RefreshData();

            if (m_rewardPriceBag != null)
            {
                HandlePriceBagWindow.InitData(m_rewardPriceBag, null, false, 0, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 0, "");
            }
        }, HandleError);
    }

    private void ShowResultWindow(int id)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();

        Task task_info = (Task)sys.GetEntry<ResTaskList>(id);
        List<RewardItem> items = new List<RewardItem>();

        string title = TextData.GetText((EnumText)ETextId.ET_MissionComplete, task_info.taskName);

        List<RateDropItem> rewards;

        if (task_info.completeType == (int)ETaskConditionType.ETCT_FUBEN)
        {
            if(task_info.ID == (int)ConstDataId.CI_TaskIdNewbieBegin || task_info.ID == (int)ConstDataId.CI_TaskIdHuaweiBegin)
            {
                int vipLv = ((VipSys.Instance.GetVipLv() > 0) ? VipSys.Instance.GetVipLv() : 1);

                RateDrop rate = (RateDrop)sys.GetEntry<ResRateDropList>((int)task_info.reward[0].id + vipLv - 1);

                rewards = rate.items;
            }
            else
            {
                RateDrop rate = (RateDrop)sys.GetEntry<ResRateDropList>((int)task_info.reward[0].id);

                rewards = rate.items;
            }
        }
        else
        {
            rewards = task_info.reward;
        }

        ResItem priceBag = null;

        // The reward list stops at the first gift-bag item; a task whose rewards include one is
        // claimed straight away, with no result window.
        foreach (RateDropItem i in rewards)
        {
            if (i.id == (int)ConstDataId.CI_MultEXPLevelLimitItem && CAccMgr.Instance.Level == playerLevelLimit)
            {
                items.Add(new RewardItem((int)ConstDataId.CI_GoldItemId, i.num * ratioEXPToGold));
            }
            else
            {
                items.Add(new RewardItem(i.id, i.num));
            }

            ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>((int)i.id);

            if (item.type == (int)ItemType.IT_GiftBag)
            {
                priceBag = item;
                break;
            }
        }

        // Reset on every claim so that a gift bag from an earlier task never reopens.
        m_rewardPriceBag = null;

        if (priceBag != null)
        {
            m_rewardPriceBag = priceBag;
            SendReceiveReward(id);
        }
        else
        {
            // The completion window calls back with the task id; the claim request is sent only
            // then.
            HandleTaskResultWindow.m_cbk = SendReceiveReward;

            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(title, items));

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, id);
        }
    }

    private void SendReceiveActiveReward(int id)
    {
        CSPackageBody body = new CSPackageBody();

        body.taskActiveReward = new CSTaskActiveRewardReq();
        body.taskActiveReward.id = id;

        WindowRoot.NetRequest(CS_CMD.CS_LOGIC_CMD_TASK_ACTIVE_REWARD, body, delegate
        {
            // After the server accepts, the tier is marked received locally, its grade icon is
            // updated at once, and the tab is redrawn.
            TaskSys.Instance.ReceiveActAward(id);

            SetActiveReceived(id);

            RefreshData();

        }, true, HandleError);
    }

    private void SetActiveReceived(int id)
    {
        Transform trans = GetTrans(GetTrans("Activeness_Root"), "grade_" + id);

        SetGray(GetTrans(trans, "ico"), true);
        SetActive(GetTrans(trans, "picked"), true);
        SetActive(GetTrans(trans, "fx_huoyue_tishi"), false);
    }

    private void ShowActiveResultWindow(int id)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();

        ActiveReward reward = (ActiveReward)sys.GetEntry<ResActiveRewardList>(id);
        List<RewardItem> items = new List<RewardItem>();

        // The title puts the tier's activeness threshold in front of the daily task text.
        string title = reward.num + TextData.GetText(EnumText.ET_DailyTask);

        foreach (zenrelin.Item i in reward.reward)
        {
            items.Add(new RewardItem(i.id, i.num));
        }

        // Same pattern as task rewards: the completion window calls SendReceiveActiveReward with
        // the tier id.
        HandleTaskResultWindow.m_cbk = SendReceiveActiveReward;

        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(title, items));

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, id);
    }

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);

        // Both scroll views are created lazily, so either may still be null here.
        if (m_taskScrollView != null)
        {
            m_taskScrollView.SetCanDrag(canDrag);
        }

        if (m_actScrollView != null)
        {
            m_actScrollView.SetCanDrag(canDrag);
        }
    }
}
