/*
 * Keeps the player's task lists from the server (accepted tasks with progress, and finished ids
 * awaiting reward) and derives from them the main-screen task buttons, red-dot checks and daily
 * activity reward state. InitTask stores the snapshot; then UniqueTask removes duplicates and
 * SortTask moves clock-window tasks (completeType 18) into side lists and orders both lists by
 * table priority. The push handlers TaskChange and TaskComplete reapply these steps to every
 * server change. SysUpdate polls every five game seconds to move window tasks between accepted and
 * finished as the clock crosses their window. Many methods read m_data without a null check, so
 * InitTask must have run since the last Reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
using LitJson;
using ProtoBuf;

/// <summary>
/// 系统模块：任务
/// </summary>
public class TaskSys : ISystem
{
    #region 任务列表
    /// <summary>
    /// 月卡任务
    /// </summary>
    public int m_yuekaTaskID;
    /// <summary>
    /// 超值卡任务
    /// </summary>
    public int m_chaoZhiKaTaskID;
    /// <summary>
    /// 超值卡类型
    /// </summary>
    public const int N_ChaoZhiKaType = 87;
    /// <summary>
    /// 活跃度任务ID List
    /// </summary>
    public List<int> m_actTaskIDs = new List<int>();

    /// <summary>
    /// 限时任务
    /// 已完成
    /// </summary>
    List<int> m_finishedTimeLimitTasks = new List<int>();
    /// <summary>
    /// 接受的
    /// 需动态刷新
    /// </summary>
    List<TaskStat> m_acceptedTimeLimitTasks = new List<TaskStat>();

    /// <summary>
    /// 每日活跃度领取阶段达标值
    /// </summary>
    public List<int> m_actValueList = new List<int>();
    #endregion

    #region 任务数据
    /// <summary>
    /// 存储服务器下发的任务数据
    /// </summary>
    private SCTaskInfoRsp m_data;

    /// <summary> 单例 </summary>
    public static TaskSys Instance;

    /// <summary>
    /// Set to true in Init, by comparisons in SortTask and by UpdateData; nothing in this class
    /// sets it back to false.
    /// </summary>
    public bool m_isDailyTaskUnlocked { get; private set; }

    public override void Init()
    {
        // CheckIsInvalid, GetHasActivityEnough and the reward callback in SendReceiveTaskReward
        // reach state through the static Instance rather than this, so it must be set before any
        // of them can run.
        Instance = this;
        m_isDailyTaskUnlocked = true;
        // Server pushes for progress changes and for finished tasks go to TaskChange and
        // TaskComplete; both return early until InitTask has stored m_data.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TASK_CHANGE, TaskChange);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TASK_FINISH, TaskComplete);

        base.Init();

        EventSys.Instance.AddHander(EEventType.UI_Msg_VipLvUp, (eventId, p1, p2) =>
        {
            // VIP等级提升时，让主界面按钮显示状态更新
            UpdateMainWinTask();
        });

        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, (eventId, p1, p2) =>
        {
            // At the daily reset event the activity request flag is raised only if the activity
            // lua window is closed at that moment; with it open the flag is left as it was.
            if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "activity_base_ui_window"))
            {
                this.SetActivityNeedRequest(true);
            }
        });
    }

    /// <summary>
    /// Returns all cached task state to its empty condition; afterwards m_data is null, so methods
    /// that read it directly must not run until InitTask stores a new snapshot. The request flag is
    /// raised so GetIfActivityNeedRequest reports true again.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_actTaskIDs.Clear();
        m_yuekaTaskID = 0;
        m_data = null;
        m_finishedTimeLimitTasks.Clear();
        m_acceptedTimeLimitTasks.Clear();
        m_actValueList.Clear();
        m_chaoZhiKaTaskID = 0;
        SetActivityNeedRequest(true);
    }

    //任务数据去重
    private void UniqueTask()
    {
        //处理accepted列表的重复项 取progress较大的
        Dictionary<int, TaskStat> tempTaskDict = new Dictionary<int, TaskStat>();
        // Accepted entries whose id is already in finished are dropped, and for a repeated id the
        // entry with the larger progress wins; on a tie the earlier one stays. Example: accepted
        // (5, progress 2), (5, progress 4), (7, 1) with finished [7] leaves only (5, 4).
        foreach (TaskStat item in m_data.accepted)
        {
            if (m_data.finished.Contains(item.id))
            {
                //已完成的任务不保留在接受列表中
                continue;
            }
            //下发任务的重复性检查
            if (tempTaskDict.ContainsKey(item.id))
            {
                if (tempTaskDict[item.id].progress < item.progress)
                {
                    tempTaskDict[item.id] = item;
                }
            }
            else
            {
                tempTaskDict.Add(item.id, item);
            }
        }

        //重新创建accepted列表
        m_data.accepted.Clear();
        // Dictionary enumeration order is not documented, so the order of the rebuilt list should
        // not be relied on until SortTask runs.
        TaskStat stat = null;
        foreach (KeyValuePair<int, TaskStat> item in tempTaskDict)
        {
            stat = item.Value;
            m_data.accepted.Add(stat);
        }

        //完成的任务会重复的项
        List<int> temp = new List<int>();
        // Finished ids keep their first occurrence in original order: [3, 1, 3, 2] becomes [3, 1,
        // 2].
        foreach (var item in m_data.finished)
        {
            if (!temp.Contains(item))
            {
                temp.Add(item);
            }
        }
        // The same list object is cleared and refilled, so a reference taken earlier through
        // GetData().finished sees the result.
        m_data.finished.Clear();
        foreach (var item in temp)
        {
            m_data.finished.Add(item);
        }
    }

    void RemoveAppeapLvAfterMaxLv()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        Task stask = null;
        List<TaskStat> tempTaskList = new List<TaskStat>();
        // Keeps only tasks whose table appearLevel is at most the ConstantsData value under key
        // 70005; ids with no task table row are dropped from both lists too. Example: if that
        // value were 60, a task at appearLevel 65 is removed and one at 60 stays.
        int maxlv = (int)ConstantsData.GetValue(70005);

        //处理accepted列表
        foreach (TaskStat item in m_data.accepted)
        {
            stask = (Task)resSys.GetEntry<ResTaskList>(item.id);
            if (null == stask)
            {
                continue;
            }

            //去掉玩家开服后出现的玩家无法达到等级的任务
            if (stask.appearLevel <= maxlv)
            {
                tempTaskList.Add(item);
            }

        }
        //重新创建accepted列表
        m_data.accepted.Clear();
        foreach (TaskStat item in tempTaskList)
        {
            m_data.accepted.Add(item);
        }

        //处理finished列表
        List<int> temp = new List<int>();
        foreach (var item in m_data.finished)
        {
            stask = (Task)resSys.GetEntry<ResTaskList>(item);
            if (null == stask)
            {
                continue;
            }

            //去掉玩家开服后出现的玩家无法达到等级的任务
            if (stask.appearLevel <= maxlv)
            {
                temp.Add(item);
            }
        }
        m_data.finished.Clear();
        foreach (var item in temp)
        {
            m_data.finished.Add(item);
        }
    }

    private void TaskChange(SCPackage msg)
    {
        if (m_data == null || msg.body == null || msg.body.taskChange == null)
        {
            return;
        }

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        List<TaskStat> temp = new List<TaskStat>();
        //遍历已接受任务 改更进度值
        foreach (TaskStat item in m_data.accepted)
        {
            foreach (TaskStat changedStat in msg.body.taskChange.tasks)
            {
                if (changedStat.id == item.id)
                {
                    item.progress = changedStat.progress;
                    // Matched push entries are collected here and removed from the message's own
                    // list afterward, so that list ends up holding only the unmatched ones. This
                    // changes the received message.
                    temp.Add(changedStat);
                    // Each accepted task takes only the first push entry with its id; a later
                    // duplicate in the same push stays in the message, is appended below, and
                    // UniqueTask then keeps whichever copy has the larger progress.
                    break;
                }
            }
        }

        foreach (var item in temp)
        {
            msg.body.taskChange.tasks.Remove(item);
        }

        foreach (TaskStat item in msg.body.taskChange.tasks)
        {
            m_data.accepted.Add(item);
        }

        // UniqueTask first drops accepted entries already finished and collapses duplicates, then
        // SortTask splits off window tasks, orders by priority and refreshes the main-screen
        // buttons.
        UniqueTask();
        SortTask();

        CheckRefreshTaskWindow();
    }

    private void TaskComplete(SCPackage msg)
    {

        if (m_data == null || msg.body == null || msg.body.taskFinish == null)
        {
            return;
        }

        List<TaskStat> temp = new List<TaskStat>();
        // Pushed ids are removed from accepted whether or not they have a table row; only ids with
        // a row reach finished below.
        foreach (TaskStat item in m_data.accepted)
        {
            foreach (int finishedId in msg.body.taskFinish.ids)
            {
                if (finishedId == item.id)
                {
                    temp.Add(item);
                    break;
                }
            }
        }

        foreach (var item in temp)
        {
            m_data.accepted.Remove(item);
        }

        Task task;
        // 完成的时候统一加入完成的的系列
        foreach (int item in msg.body.taskFinish.ids)
        {
            task = (Task)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTaskList>(item);

            if (task == null)
            {
                CDebug.LogError("Check ID " + item + " in Task.xls!!!");
                continue;
            }

            // A completeType 18 task leaves accepted but is not added to finished here; such tasks
            // enter finished only through DealTimeLimitTasks or UpdateData while their clock
            // window is open.
            if (task.completeType != 18)
            {
                m_data.finished.Add(item);
            }

            // for data eye
            EventSys.Instance.AddEventNow(EEventType.DataEyeTaskComplete, task);
        }

        // Runs before UniqueTask while msg still holds the full id list. Ids missing from the
        // table are skipped there.
        GameSubmitTaskInfo(msg);
        UniqueTask();
        // No SortTask runs here, so newly finished ids sit at the end of finished in push order.
        // The main-screen scan still prefers earlier finished entries of the same type.
        UpdateMainWinTask();
        CheckRefreshTaskWindow();

        //与  任务相关新手指引
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.CompleteTask))
        {
            // The guide trigger gets the pushed id list, which this handler does not modify.
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.CompleteTask, msg.body.taskFinish.ids);
        }
    }

    void DealTimeLimitTasks()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        int timeDealReturn = 0;
        List<TaskStat> tempAcceptList = new List<TaskStat>();
        foreach (var item in m_data.accepted)
        {
            // Code 2 (window task outside its window) moves to m_acceptedTimeLimitTasks. Code 3
            // (inside its window) moves into finished and m_finishedTimeLimitTasks. Every other
            // code stays in accepted, so afterwards window tasks are tracked only by the side
            // lists and finished.
            timeDealReturn = CheckTimeLimitTask(item.id);

            if (timeDealReturn == 2 || timeDealReturn == 3)
            {
                tempAcceptList.Add(item);
                if (timeDealReturn == 2)
                {
                    m_acceptedTimeLimitTasks.Add(item);
                }
                else if (timeDealReturn == 3)
                {
                    if (!m_data.finished.Contains(item.id))
                    {
                        m_data.finished.Add(item.id);
                    }
                    if (!m_finishedTimeLimitTasks.Contains(item.id))
                    {
                        m_finishedTimeLimitTasks.Add(item.id);
                    }
                }
            }
        }

        // 限时任务从接受列表中移出
        foreach (var item in tempAcceptList)
        {
            m_data.accepted.Remove(item);
        }
    }

    public void SetTaskFirst(int id)
    {
        // The comparer puts the given id before everything and treats all other pairs as equal.
        // List.Sort is not stable, so the relative order of the other ids may change. Only the
        // task window is refreshed, not the main-screen buttons.
        m_data.finished.Sort((x, y) =>
        {
            if (x == id)
                return -1;
            else if (y == id)
                return 1;
            return 0;
        });

        CheckRefreshTaskWindow();
    }

    //排序
    private void SortTask()
    {
        // Window tasks are split off first, so the priority sort and the main-screen scan see only
        // the accepted tasks that remain.
        DealTimeLimitTasks();

        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        // Finished ids are ordered by ascending table priority, and ids with no table row move
        // toward the end with an error log. Example: priorities 30, 10, 20 give the order 10, 20,
        // 30.
        m_data.finished.Sort((int x, int y) =>
        {
            Task taskx = (Task)sys.GetEntry<ResTaskList>(x);
            Task tasky = (Task)sys.GetEntry<ResTaskList>(y);

            if (taskx == null)
            {
                CDebug.LogError("[TASK SYS] check the id " + x + "in task.xls!!!");
                return 1;
            }

            if (tasky == null)
            {
                CDebug.LogError("[TASK SYS] check the id " + y + "in task.xls!!!");
                return -1;
            }

            // Any comparison that reaches a type-2 task sets m_isDailyTaskUnlocked as a side
            // effect of sorting; a list with fewer than two entries is never compared.
            if (taskx.type == 2 || tasky.type == 2)
            {
                m_isDailyTaskUnlocked = true;
            }

            // The order comes from the difference, so priority values must stay small enough for
            // the subtraction to fit in an int.
            return taskx.priority - tasky.priority;

        }
        );

        // Accepted tasks use the same priority rule, applied after DealTimeLimitTasks removed the
        // window tasks.
        m_data.accepted.Sort((TaskStat x, TaskStat y) =>
        {
            Task taskx = (Task)sys.GetEntry<ResTaskList>(x.id);
            Task tasky = (Task)sys.GetEntry<ResTaskList>(y.id);

            if (taskx == null)
            {
                CDebug.LogError("[TASK SYS] check the id " + x.id + "in task.xls!!!");
                return 1;
            }
            if (tasky == null)
            {
                CDebug.LogError("[TASK SYS] check the id " + y.id + "in task.xls!!!");
                return -1;
            }

            if (taskx.type == 2 || tasky.type == 2)
            {
                m_isDailyTaskUnlocked = true;
            }

            return taskx.priority - tasky.priority;
        }
        );

        // Every SortTask call ends by rebuilding the main-screen buttons from the newly ordered
        // lists.
        UpdateMainWinTask();
    }



    public TaskStatus GetMainLine()
    {
        // UpdateMainWinTask clears m_has on the current object before it may replace it, so a
        // reference kept from an earlier call reads m_has false after the next update.
        return mainLine;
    }
    public TaskStatus GetDailyLine()
    {
        return dailyLine;
    }

    /// <summary>
    /// Both start as default TaskStatus objects and keep that state until UpdateMainWinTask first
    /// runs.
    /// </summary>
    TaskStatus mainLine = new TaskStatus();
    TaskStatus dailyLine = new TaskStatus();
    //刷新主界面委托按钮显示
    private void UpdateMainWinTask()
    {
        // Flags are cleared on the existing objects. If neither scan finds a task, these same
        // objects are sent in the event with m_has false.
        mainLine.m_has = false;
        dailyLine.m_has = false;

        // 从接收任务中获取，按循序获取第一个没有完成（主线）,一个已经达到目标（支线）的任务
        // 完成的情况优先于接收
        for (int i = 0; i < m_data.finished.Count; i++)
        {
            // Because SortTask ordered finished by ascending priority, the first eligible id of
            // each type has the smallest priority value, unless ids were appended since the last
            // sort.
            Task stask = (Task)ResourceSys.Instance.GetEntry<ResTaskList>(m_data.finished[i]);
            // 取不到stask，可能存在id配置错误
            if (stask == null)
            {
                Debug.Log("task id error=" + m_data.finished[i]);
                continue;
            }

            // 过滤没开发的才任务
            if (CheckIsInvalid(stask) == false)
            {
                continue;
            }

            // 根据任务类型
            // type 1:主线任务
            if (stask.type == 1 && mainLine.m_has == false)
            {
                mainLine = new TaskStatus(m_data.finished[i], true);
            }
                // type 2:支线
            else if (stask.type == 2 && dailyLine.m_has == false
                     && (stask.completeType != 25 || VipSys.Instance.GetVipLv() > 0))
            {
                // A finished type-2 task with completeType 25 counts only at VIP level above zero.
                // The VIP level-up handler in Init reruns this method, so it appears once the
                // level rises.
                dailyLine = new TaskStatus(m_data.finished[i], true);
            }
        }

        // 完成的主/支线任务都已经显示出来了
        // 不是同样类型的完成任务则显示接收中的任务
        // 如果不是完成的类型则在接收队列中寻找目标类型
        if (mainLine.m_has == false || dailyLine.m_has == false)
        {
            // This scan fills only the slots the finished scan left empty. For type 2 it skips
            // dtype 3 and completeTypes 19, 25, 36 and N_ChaoZhiKaType, so those tasks reach the
            // daily slot only from finished.
            for (int i = 0; i < m_data.accepted.Count; i++)
            {
                Task stask = (Task)ResourceSys.Instance.GetEntry<ResTaskList>(m_data.accepted[i].id);
                // 过滤没表的数据项

                if (stask == null || CheckIsInvalid(stask) == false)
                {
                    continue;
                }
                if (stask.type == 1 && mainLine.m_has == false)
                {
                    mainLine = new TaskStatus(m_data.accepted[i].id, false);
                }
                // 支线
                else if (stask.type == 2 && dailyLine.m_has == false
                && stask.dtype != 3
                && stask.completeType != 19
                && stask.completeType != 25
                && stask.completeType != 36
                && stask.completeType != N_ChaoZhiKaType)
                {
                    dailyLine = new TaskStatus(m_data.accepted[i].id, false);
                }
            }
        }

        // Both objects are sent whether or not a task was found; m_has false means that slot has
        // no task.
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateMainWinTask, mainLine, dailyLine);
    }

    bool CheckIsInvalid(zenrelin.Task item)
    {
        // Returns true when a task may be shown. Outside pre-publish builds every task passes. In
        // pre-publish builds only tasks that GetTaskState maps to 3 fail, such as type 2 with
        // dtype 2.
        if (TortadorVersion.Instance.CheckIsPrePublish())
        {
            int state = TaskSys.Instance.GetTaskState(item.ID);
            return (state != 3);
        }

        return true;
    }

    //刷新界面
    private void CheckRefreshTaskWindow()
    {
        // The refresh event is queued only while the task window is open.
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.task_ui_window))
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshTaskWindow, null, null);
        }
    }

    //领取奖励
    public void ReceiveAward(int id)
    {
        // Only the local list changes here. SendReceiveTaskReward calls this from its success
        // callback. Unlike CheckRefreshTaskWindow, the refresh event is queued even with the task
        // window closed. Remove drops only the first occurrence of the id.
        m_data.finished.Remove(id);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshTaskWindow, null, null);

        UpdateMainWinTask();
    }

    private int CheckTimeLimitTask(int id)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        // Result codes: 0 for an id with no table row, 4 for completeType 19, 5 for
        // N_ChaoZhiKaType, 1 for any other completeType except 18. For completeType 18, 3 means
        // inside the daily window and 2 means outside.
        Task stask = (Task)resSys.GetEntry<ResTaskList>(id);
        if (stask == null)
        {
            CDebug.LogError("Check ID " + id + " in Task.xls!!!");
            return 0;
        }

        if (stask.completeType != 18)
        {
            if (stask.completeType == 19)
            {
                return 4;
            }

            if (stask.completeType == TaskSys.N_ChaoZhiKaType)
            {
                return 5;
            }

            return 1;
        }

        System.DateTime datetime = TimerSys.Instance.GetCurrentDate();
        // The current TimerSys date is packed as hours*100+minutes and compared with param_1
        // (inclusive) and param_2 (exclusive) in the same form. Example: 12:30 gives 1230, so a
        // 1200 to 1400 window returns 3, while 14:00 (1400) returns 2. An end smaller than the
        // start, such as 2200 to 0200, never matches.
        int time = datetime.Hour * 100 + datetime.Minute;

        if (time >= stask.param_1 && time < stask.param_2)
        {
            return 3;
        }

        return 2;
    }

    /// <summary>
    /// Game time of the last UpdateData poll; keeps polls at least five seconds apart.
    /// </summary>
    private float m_lastUpdateTime = 0;

    public override void SysUpdate()
    {
        base.SysUpdate();

        if (GameRoot.m_gameTime - m_lastUpdateTime >= 5.0f)
        {
            // The timestamp advances even when the task window is open and the poll is skipped, so
            // after the window closes the next poll can come up to five seconds later.
            m_lastUpdateTime = GameRoot.m_gameTime;

            //如果任务窗口打开 就不用处理
            if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.task_ui_window))
            {
                UpdateData();
            }
        }
    }
    /// <summary>
    /// 刷新定时任务列表
    /// </summary>
    /// <returns>
    /// 是否有要求刷新界面（OnEnable时刷新界面）
    /// </returns>
    public bool UpdateData()
    {
        bool refreshFlags = false;

        // Only one direction runs per call. While any window task remains in finished, accepted
        // window tasks that have entered their window are not checked; they wait for a poll in
        // which that side list is empty.
        if (m_finishedTimeLimitTasks.Count > 0)
        {
            for (int i = 0; i < m_finishedTimeLimitTasks.Count; i++)
            {
                if (CheckTimeLimitTask(m_finishedTimeLimitTasks[i]) != 3)
                {
                    // A finished window task whose window has closed, or whose id lost its table
                    // row, leaves finished and the side list and is not returned to
                    // m_acceptedTimeLimitTasks. The i-- after removal keeps the loop from skipping
                    // the entry that shifts into index i.
                    m_data.finished.Remove(m_finishedTimeLimitTasks[i]);
                    m_finishedTimeLimitTasks.Remove(m_finishedTimeLimitTasks[i--]);
                    refreshFlags = true;
                }
            }
        }
        else if (m_acceptedTimeLimitTasks.Count > 0)
        {
            for (int i = 0; i < m_acceptedTimeLimitTasks.Count; i++)
            {
                // An accepted window task whose window has opened moves into finished and the
                // finished side list, with Contains guarding both against duplicates.
                if (CheckTimeLimitTask(m_acceptedTimeLimitTasks[i].id) == 3)
                {
                    if (!m_data.finished.Contains(m_acceptedTimeLimitTasks[i].id))
                    {
                        m_data.finished.Add(m_acceptedTimeLimitTasks[i].id);
                    }

                    if (!m_finishedTimeLimitTasks.Contains(m_acceptedTimeLimitTasks[i].id))
                    {
                        m_finishedTimeLimitTasks.Add(m_acceptedTimeLimitTasks[i].id);
                    }

                    m_acceptedTimeLimitTasks.Remove(m_acceptedTimeLimitTasks[i--]);
                    refreshFlags = true;
                    m_isDailyTaskUnlocked = true;
                }
            }
        }

        // The refresh runs only when an entry moved. The task window gets no event from here, and
        // SysUpdate skips this method while that window is open.
        if (refreshFlags)
        {
            UpdateMainWinTask();
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshMainUIRedPoint);
        }
        return refreshFlags;
    }

    public SCTaskInfoRsp GetData()
    {
        // Returns the live snapshot, which is null before InitTask and after Reset. Changes made
        // through it alter this system's lists directly.
        return m_data;
    }

    public bool CheckIDComplete(int id)
    {
        // Linear search of finished that returns false when no snapshot exists; it gives the same
        // answer as CheckTaskFinish.
        if (m_data == null || m_data.finished == null)
        {
            return false;
        }

        foreach (int item in m_data.finished)
        {
            if (id == item)
            {
                return true;
            }
        }
        return false;
    }

    public bool AcceptTaskContainsID(int id)
    {
        // Reads accepted without a null check, so it needs a snapshot. Window tasks removed by
        // DealTimeLimitTasks are not found here.
        foreach (var item in m_data.accepted)
        {
            if (item.id == id)
            {
                return true;
            }
        }
        return false;
    }

    public void InitTask(SCPackage msg)
    {
        // A message without taskInfo leaves the previous state untouched. Otherwise thresholds are
        // read first, then the snapshot is stored, de-duplicated and sorted, and sorting also
        // refreshes the main-screen buttons.
        if (msg.body == null || msg.body.taskInfo == null)
        {
            return;
        }

        SetActValueList();

        // 赋值
        m_data = msg.body.taskInfo;
        UniqueTask();

        SortTask();
        // 如果活跃度任务ID List还没有赋值则赋值
        if (m_actTaskIDs.Count <= 0)
        {
            GetActTaskIDs();
        }

        // 放在purgedata之前需要资源加载
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.OpenedMainCity3DWindow, (eventId, p1, p2) =>
        {
            // This handler runs the CompleteTask guide check with no ids, unlike TaskComplete,
            // which passes the finished ids.
            HandleOpenedMainCity3DWindow();
        });
    }

    private void HandleOpenedMainCity3DWindow()
    {
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.CompleteTask))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.CompleteTask);
        }
    }

    /// <summary>
    /// 初始化活跃度任务ID List
    /// </summary>
    void GetActTaskIDs()
    {
        //遍历所有任务 获咯活跃度任务id数组
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, IExtensible> dict = resSys.GetTable<ResTaskList>();
        Task task = null;
        // One pass over the whole task table: type 2 rows with dtype 1 go into m_actTaskIDs, and
        // rows with completeType 19 or N_ChaoZhiKaType set the two single ids. If several rows
        // share one of those completeTypes, the last one enumerated wins.
        foreach (KeyValuePair<object, IExtensible> item in dict)
        {
            task = (Task)item.Value;
            if (task.type == 2 && task.dtype == 1)
            {
                m_actTaskIDs.Add(task.ID);
            }

            //获取月卡任务ID
            if (task.completeType == 19)
                m_yuekaTaskID = task.ID;

            if (task.completeType == TaskSys.N_ChaoZhiKaType)
            {
                m_chaoZhiKaTaskID = task.ID;
            }
        }
    }

    public bool CheckActReceived(int id)
    {
        // GetHasActivityEnough passes stage numbers 1 to 5 here and checks them against
        // activeAward.
        return m_data.activeAward.Contains(id);
    }

    public void ReceiveActAward(int id)
    {
        // Records the stage locally and resorts, which also reruns the window-task split and the
        // main-screen update; no request is sent from here.
        m_data.activeAward.Add(id);
        SortTask();
    }

    void SetActValueList()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ActiveReward activeReward;
        // ActiveReward rows 1 to 5 are read in order and missing rows are skipped.
        // m_actValueList[k] is the threshold of stage k+1 only when all five rows exist.
        for (int i = 1; i <= 5; i++)
        {
            activeReward = (ActiveReward)resSys.GetEntry<ResActiveRewardList>(i);
            if (activeReward != null)
            {
                m_actValueList.Add(activeReward.num);
            }
        }
    }

    /// <summary>
    /// 返回是否有可以领取的状态
    /// </summary>
    /// <returns></returns>
    bool GetHasActivityEnough()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        Task stask = null;
        // Points come from three sources: finished type 2, dtype 1 tasks add active*completeTimes;
        // accepted ones add active*progress; activity ids in neither list add their full
        // active*completeTimes once the player level reaches appearLevel. Example: finished active
        // 5 with completeTimes 2 gives 10, plus accepted active 5 with progress 1 gives 5, for a
        // total of 15.
        int activePoints = 0;

        //已经完成
        foreach (int item in m_data.finished)
        {
            stask = (Task)resSys.GetEntry<ResTaskList>(item);
            if (stask == null)
            {
                CDebug.LogError("[TASK] wrong task ID!!!");
                continue;
            }
            if (stask.type == 2 && stask.dtype == 1 && stask.active > 0)
            {
                activePoints += stask.active * stask.completeTimes;
            }
        }

        //已经接收
        foreach (TaskStat item in m_data.accepted)
        {
            stask = (Task)resSys.GetEntry<ResTaskList>(item.id);
            if (stask == null)
            {
                CDebug.LogError("[TASK] wrong task ID!!!");
                continue;
            }
            if (stask.type == 2 && stask.dtype == 1 && stask.active > 0)
            {
                activePoints += stask.active * item.progress;
            }
        }

        //排除已经领取的活跃度
        foreach (int item in Instance.m_actTaskIDs)
        {
            if (!m_data.finished.Contains(item) && !this.AcceptTaskContainsID(item))
            {
                stask = (Task)resSys.GetEntry<ResTaskList>(item);
                if (stask == null)
                {
                    CDebug.LogError("[TASK] wrong task ID!!!");
                    continue;
                }
                if (stask.dtype == 1 && CAccMgr.Instance.Level >= stask.appearLevel)
                {
                    activePoints += stask.active * stask.completeTimes;
                }
            }
        }

        // Stages are checked in ascending order. The first threshold reached but not received
        // returns true, and the first threshold not reached returns false. Example: thresholds 20,
        // 40, 60, 80, 100, 45 points, stage 1 received: stage 2 returns true. Five entries are
        // read, so m_actValueList must hold at least five.
        for (int i = 1; i <= 5; ++i)
        {
            if (activePoints >= m_actValueList[i - 1])
            {
                if (!CheckActReceived(i))
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        return false;
    }

    public int GetTaskState(int type, int dtype)
    {
        //主界面
        if (type == 1 && dtype == 0)
        {
            return 1;
        }
        if (type == 2 && dtype == 1)
        {
            return 2;
        }
        if ((type == 2 && dtype == 2) ||
            (type == 1 && dtype == 3) ||
            (type == 3 && dtype == 2))
        {
            return 3;
        }

        //其它未知界面
        return -1;
    }

    public int GetTaskState(int id)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        Task stask = null;
        {
            stask = (Task)resSys.GetEntry<ResTaskList>(id);
        }
        if (stask == null)
        {
            // Returns -1 both for ids with no table row and for unmapped pairs, so callers cannot
            // tell the two apart.
            return -1;
        }

        return GetTaskState(stask.type, stask.dtype);
    }

    public bool GetHasTaskCompleteByType(int type, int sub_type)
    {
        if (m_data == null || m_data.finished == null)
        {
            return false;
        }

        // 专门处理活跃度领取
        if (type == 2 && sub_type == 1 && GetHasActivityEnough())
        {
            return true;
        }

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        Task stask = null;
        for (int i = 0; i < m_data.finished.Count; i++)
        {
            stask = (Task)resSys.GetEntry<ResTaskList>(m_data.finished[i]);
            if (stask == null)
            {
                // the data don't get from server completed;
                return false;
            }

            if (stask.type == type && stask.dtype == sub_type)
            {
                return true;
            }
        }
        return false;
    }

    #region 领取日常任务结果
    public void ShowSignInResultWindow(int id, int num, int index, int rewardNum)
    {
        List<RewardItem> rewards = new List<RewardItem>();

        string rewardTitle = TextData.GetText(EnumText.ET_SignIn_TodayReward);
        // Adds rewardNum identical entries rather than one entry with a combined count: rewardNum
        // 3 with num 2 shows three entries of 2. A rewardNum of zero or less shows an empty list.
        for (int j = 0; j < rewardNum; j++)
        {
            rewards.Add(new RewardItem(id, num, 0));
        }

        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(rewardTitle, rewards));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
    }

    public void ShowPackageWindow(int id, int index, int package_id, int state, double multiple)
    {
        // Same as the overload below, with no open callback.
        ShowPackageWindow(id, index, package_id, state, multiple, null);
    }

    public void ShowPackageWindow(int id, int index, int package_id, int state, double multiple, Action cb)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResItem resItem = (ResItem)resSys.GetEntry<ResItemsList>(package_id);
        // A missing item row, or any item type other than 11, returns without opening anything.
        // For type 11 the HandlePriceBagWindow statics are set before InitData and before the
        // window opens, and state is passed to SetWindowStatus.
        if (resItem == null)
        {
            return;
        }
        if (resItem.type == 11)
        {

            HandlePriceBagWindow.m_actID = id;
            HandlePriceBagWindow.m_actIndex = index;
            HandlePriceBagWindow.m_multiple = multiple;
            HandlePriceBagWindow.m_openCB = cb;
            HandlePriceBagWindow.InitData(resItem, null, true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, state);
        }
    }
    // 活跃度处理
    public void ShowActiveResultWindow(int id, int type, int index)
    {
        // 根据福利奖励的固定ID和index获取对应奖励配置信息
        ResOnlineRewardID oor = new ResOnlineRewardID();
        // The reward row is looked up by a composite key of type and index.
        oor.id = type;
        oor.index = index;
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.ResOnlineReward res = (zenrelin.ResOnlineReward)resSys.GetEntry<zenrelin.ResOnlineRewardList>(oor);
        // 将奖励信息转换为需要显示的item信息
        List<RewardItem> rewards = new List<RewardItem>();

        ResItem resItem = null;
        for (int i = 0; i < res.item.Count; i++)
        {
            resItem = (ResItem)resSys.GetEntry<ResItemsList>(res.item[i].id);
            // The first type-11 item switches to the price bag window and returns. No reward list
            // is shown, and items collected before it are dropped.
            if (resItem != null && resItem.type == 11)
            {
                HandlePriceBagWindow.m_actID = id;
                HandlePriceBagWindow.m_actIndex = index;
                HandlePriceBagWindow.InitData(resItem, null, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 0);

                return;
            }
            rewards.Add(new RewardItem(res.item[i].id, res.item[i].num, 0));
        }

        // 新福利领取接口
        HandleTaskResultWindow.m_cbk = null;
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewards));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0);
    }
    #endregion

    #region 奖励窗口
    // 处理game端调用lua接口的物品回显逻辑，因为unity对字符串传递和解析存在问题，所以将所有相关接口都整理为json格式传递
    public void ShowResultWindowForLua(string json_str)
    {
        List<RewardItem> rewards = new List<RewardItem>();
        // Expects an object whose "item" member is an array of objects with integer "id" and "num"
        // members; each element becomes one RewardItem.
        JsonData all = JsonMapper.ToObject(json_str);
        if (all == null || all["item"] == null)
        {
            Debug.LogError("礼包数据转json错误，字符串如下：" + json_str);
            return;
        }

        all = all["item"];
        JsonData data;
        for (int i = 0; i < all.Count; i++)
        {
            data = all[i];
            // The casts need JSON integer values; LitJson's explicit int conversion does not
            // accept other kinds.
            rewards.Add(new RewardItem((int)data["id"], (int)data["num"], 0));
        }

        HandleTaskResultWindow.m_cbk = null;
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewards));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0);
    }

    // award_item_id是指AwardItem.xls表id字段
    public void ShowResultWindowForLua(int award_item_id, double multiple)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        AwardItem awardItem = (AwardItem)resSys.GetEntry<ResAwarditemList>(award_item_id);
        if (awardItem == null)
        {
            Debug.LogError("AwardItem.xls don't have data with ID " + award_item_id);
            return;
        }
        List<RewardItem> rewards = new List<RewardItem>();
        for (int i = 0; i < awardItem.item.Count; i++)
        {
            // Counts are scaled by multiple and truncated toward zero by the int cast. Example:
            // num 3 with multiple 1.5 gives 4, and with 0.5 gives 1.
            rewards.Add(new RewardItem(awardItem.item[i].id, (int)(awardItem.item[i].num * multiple), 0));
        }

        // 用于Activity界面的兑换码（兑换礼包码）功能
        HandleTaskResultWindow.m_cbk = null;
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewards));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0);
    }
    #endregion
    #region 惊喜活动
    /// <summary>
    /// The request flag is raised by Reset and by the daily reset event. Both flags can be set or
    /// cleared by outside callers through the accessors below.
    /// </summary>
    private bool m_activityNeedRequestForData;
    private bool m_activityNeedRefreshWindow;
    public bool GetIfActivityNeedRequest()
    {
        return m_activityNeedRequestForData;
    }
    public void SetActivityNeedRequest(bool flag = true)
    {
        this.m_activityNeedRequestForData = flag;
    }
    public bool GetIfActivityNeedRefreshWindow()
    {
        return this.m_activityNeedRefreshWindow;
    }
    public void SetActivityNeedRefreshWindow(bool flag = true)
    {
        this.m_activityNeedRefreshWindow = flag;
    }
    #endregion
    public bool CheckHasNewTask()
    {
        // True when any task waits in finished or an activity stage can be claimed. With m_data
        // null it returns false before GetHasActivityEnough is reached.
        return m_data != null && (m_data.finished.Count > 0 || GetHasActivityEnough());
    }

    //获取当前主线任务中玩家等级任务
    public zenrelin.Task GetCurLevelTask()
    {
        if (m_data != null)
        {
            if (m_data.finished != null)
            {
                // Returns the table row of the first task with completeType 2, checking finished
                // entries before accepted ones; null when there is none or no snapshot.
                for (int i = 0; i < m_data.finished.Count; i++)
                {
                    Task resInfo = GetResTaskItem(m_data.finished[i]);
                    if (resInfo != null && resInfo.completeType == 2)
                    {
                        return resInfo;
                    }
                }
            }
            if (m_data.accepted != null)
            {
                for (int i = 0; i < m_data.accepted.Count; i++)
                {
                    Task resInfo = GetResTaskItem(m_data.accepted[i].id);
                    if (resInfo != null && resInfo.completeType == 2)
                    {
                        return resInfo;
                    }
                }
            }
        }
        return null;
    }

    //判断某任务是否完成
    public bool CheckTaskFinish(int id)
    {
        if (m_data != null && m_data.finished != null)
        {
            return m_data.finished.Contains(id);
        }
        return false;
    }

    //通过taskID获取TaskItem
    public static Task GetResTaskItem(int taskID)
    {
        // Static, so it works before Instance is set. Callers in this class treat a null result as
        // an id with no table row.
        ResourceSys resSys = ResourceSys.Instance;
        Task taskItem = (Task)resSys.GetEntry<ResTaskList>(taskID);
        return taskItem;
    }

    /// <summary>
    /// 任务领取奖励
    /// </summary>
    /// <param name="id"></param>
    /// <param name="succCB"></param>
    /// <param name="errorCB"></param>
    public void SendReceiveTaskReward(int id, Action succCB = null, Action<SCPackage> errorCB = null)
    {
        CSPackageBody box = new CSPackageBody();
        box.taskCommit = new CSTaskCommitReq();
        box.taskCommit.id = id;
        // The local finished list changes only in the success callback, so the task stays listed
        // as finished until the server answers. On error nothing local changes and only errorCB
        // runs.
        WindowRoot.NetRequest(CS_CMD.CS_LOGIC_CMD_TASK_COMMIT, box, (msg) =>
        {
            Instance.ReceiveAward(id);

            var resInfo = TaskSys.GetResTaskItem(id);
            if (resInfo == null)
            {
                return;
            }

            // Each reward entry with id 110000 sends one skill point request, so two such entries
            // send two.
            foreach (var item in resInfo.reward)
            {
                // = 技能领取界面
                if (item.id == 110000)
                {
                    PSkillSys.Instance.SendGetSkillpointMsg();
                }
            }

            // The guide step runs before succCB. If the task id has no table row, both are
            // skipped.
            SetNewPlayerGuide(id);

            if (succCB != null)
                succCB();
        }, false, (msg) =>
        {
            if (errorCB != null)
                errorCB(msg);
        });
    }

    public void SendReceiveTaskRewardForLua(int id, Action cb = null)
    {
        // Lua-facing overload with no error callback.
        SendReceiveTaskReward(id, cb, null);
    }

    private void SetNewPlayerGuide(int id)
    {
        // Task 10011 also cancels the Module40 guide before the general ReceiveTaskReward trigger,
        // which receives the id as a string.
        if (id == 10011)
        {
            // 删除锁屏
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module40);
        }
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ReceiveTaskReward))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ReceiveTaskReward, id.ToString());
        }
    }

    public void GameSubmitTaskInfo(SCPackage msg)
    {
        // Needs msg.body.taskFinish set, which TaskComplete checks before calling. When the
        // current SDK platform uses this SDK, each finished id with a table row is reported once,
        // with "1" as the seventh argument and the task's taskInformation as the type.
        if (TortadorVersion.Instance.UseMileraSDK(TortadorVersion.Instance.GetCurrentSdkPlatform()))
        {
            long serverID = CAccMgr.Instance.RID;
            string roleName = CAccMgr.Instance.Name;
            int roleLevel = CAccMgr.Instance.Level;
            int vip = VipSys.Instance.GetVipLv();

            foreach (var item in msg.body.taskFinish.ids)
            {
                var task = (Task)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTaskList>(item);
                if (task == null)
                {
                    continue;
                }

                long taskId = task.ID;
                string taskName = task.taskName;
                string taskType = task.taskInformation;

                MileRaSDKSys.GameSubmitTaskInfo(serverID.ToString(), roleName.ToString(), roleLevel.ToString(), vip.ToString(), taskId.ToString(), taskName.ToString(), "1", taskType.ToString());
            }
        }
    }
    #endregion
}
