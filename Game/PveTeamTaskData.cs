/*
 * Holds the task list for one team dungeon run. InitTaskInfo rebuilds the list from the server's
 * tasks and numbers the wars from 1. Statuses then move through StartCurrentWar and
 * SetCurrentResult, or are overwritten wholesale by SyncMemberLevelStatus. Every "current" query
 * scans in list order for the first task that is neither Success nor Fail. GetFinalTask folds the
 * list into one result.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;

/// <summary>
/// The tasks of the current team dungeon run, in the server's order. A task id of 0 is the
/// quest-giver step; the others are wars whose row is ResPveTeamMap. The current task is the
/// first one not yet over.
/// </summary>
public class PveTeamTaskData
{
    public enum EnumPveTeamTaskStatus
    {
        /// <summary>
        /// Statuses are cast straight from server ints and from the sync string, so these numbers
        /// must match the server's.
        /// </summary>
        EPTS_None = 0,
        EPTS_Running = 1,
        EPTS_Success = 2,
        EPTS_Fail = 3,
    }

    public enum StageType
    {
        STAGETYPE_ENDLESS = 1,
        STAGETYPE_BOSS = 2,
    }

    public class PveTeamTaskItem
    {
        /// <summary>
        /// The war's place among wars, from 1. The quest-giver step keeps 0.
        /// </summary>
        public int m_index;
        public int m_taskID;
        public int m_mapID;
        public EnumPveTeamTaskStatus m_status;
        public ResPveTeamMap m_taskData;
        public string m_title = "";
        public string m_desc = "";
        public List<Item> m_prize = new List<Item>();

        public List<Item> GetPrize()
        {
            return m_prize;
        }

        /// <summary>
        /// None and Running both count as not over.
        /// </summary>
        public bool IsOver()
        {
            return m_status == EnumPveTeamTaskStatus.EPTS_Success || m_status == EnumPveTeamTaskStatus.EPTS_Fail;
        }
    }

    public class PveTeamFinalTask
    {
        public bool m_success;
        public int m_rank;
        public int m_useTime;
        public List<Item> m_totalPrize = new List<Item>();

        public List<Item> GetTotalPrize()
        {
            return m_totalPrize;
        }
    }

    static PveTeamTaskData m_instance;
    public static PveTeamTaskData Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new PveTeamTaskData();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Number of wars (tasks other than the quest-giver step).
    /// </summary>
    public int m_taskNum;
    List<PveTeamTaskItem> m_taskList = new List<PveTeamTaskItem>();

    public void InitTaskInfo(List<TeamPVETask> tasks)
    {
        // Clearing first restarts m_taskNum, so the numbering covers this list only. A null list
        // leaves the run empty.
        Clear();
        for (int i = 0; tasks != null && i < tasks.Count; i++)
        {
            PveTeamTaskItem item = new PveTeamTaskItem();
            item.m_taskID = tasks[i].id;
            item.m_mapID = tasks[i].map;
            item.m_status = (EnumPveTeamTaskStatus)tasks[i].status;
            // The quest giver's row is ID 0 (its camera height, its door).
            item.m_taskData = ResourceSys.Instance.GetEntry<ResPveTeamMapList>(item.m_taskID) as ResPveTeamMap;
            if (item.m_taskID != 0)
            {
                // For tasks with ids 0, 5, 7 the indexes become 0, 1, 2 and m_taskNum ends at 2.
                item.m_index = ++m_taskNum;
                // With no table row, title and description stay empty strings.
                if (item.m_taskData != null)
                {
                    item.m_title = item.m_taskData.name;
                    item.m_desc = item.m_taskData.targetofstage;
                }
            }
            m_taskList.Add(item);
        }
    }

    public void Clear()
    {
        m_taskList.Clear();
        m_taskNum = 0;
    }

    public PveTeamTaskItem GetCurrentTask()
    {
        // GetCurrentTask can return the quest-giver step, while GetCurrentWar below skips id 0.
        for (int i = 0; i < m_taskList.Count; i++)
        {
            if (!m_taskList[i].IsOver())
            {
                return m_taskList[i];
            }
        }
        return null;
    }

    public PveTeamTaskItem GetCurrentWar()
    {
        for (int i = 0; i < m_taskList.Count; i++)
        {
            if (!m_taskList[i].IsOver() && m_taskList[i].m_taskID != 0)
            {
                return m_taskList[i];
            }
        }
        return null;
    }

    public PveTeamTaskItem GetLastOverTask()
    {
        // Scans from the end, so it gives the latest task in list order that is over, not the one
        // that finished last in time.
        for (int i = m_taskList.Count - 1; i >= 0; i--)
        {
            if (m_taskList[i].IsOver())
            {
                return m_taskList[i];
            }
        }
        return null;
    }

    public int GetShowTaskNum()
    {
        return m_taskNum;
    }

    public int GetCurrentTaksType()
    {
        PveTeamTaskItem war = GetCurrentWar();
        // Gives 0 when no war is left or its row is missing. Otherwise it gives the row's
        // stagetype, which StageType names.
        return war != null && war.m_taskData != null ? war.m_taskData.stagetype : 0;
    }

    public bool CheckAllWarDone()
    {
        // Also true for an empty list.
        return GetCurrentWar() == null;
    }

    public void StartCurrentWar()
    {
        PveTeamTaskItem war = GetCurrentWar();
        if (war != null)
        {
            // StartCurrentWar and SetCurrentResult both act on GetCurrentWar. Once a result is
            // set, that war is over and the next call moves on to the following war, so call them
            // in Start then Result order, once per war.
            war.m_status = EnumPveTeamTaskStatus.EPTS_Running;
        }
    }

    public void SetCurrentResult(bool success)
    {
        PveTeamTaskItem war = GetCurrentWar();
        if (war != null)
        {
            war.m_status = success ? EnumPveTeamTaskStatus.EPTS_Success : EnumPveTeamTaskStatus.EPTS_Fail;
        }
    }

    /// <summary>
    /// The run succeeds when every war succeeded.
    /// </summary>
    public PveTeamFinalTask GetFinalTask()
    {
        PveTeamFinalTask final = new PveTeamFinalTask();
        // An empty run is never a success. Otherwise the run fails as soon as any war is not
        // Success, and the quest-giver step is ignored. The prizes of every task, the
        // quest-giver's included, are concatenated.
        final.m_success = m_taskList.Count > 0;
        for (int i = 0; i < m_taskList.Count; i++)
        {
            if (m_taskList[i].m_taskID != 0 && m_taskList[i].m_status != EnumPveTeamTaskStatus.EPTS_Success)
            {
                final.m_success = false;
            }
            final.m_totalPrize.AddRange(m_taskList[i].m_prize);
        }
        return final;
    }

    public void SyncMemberLevelStatus(string msg)
    {
        if (string.IsNullOrEmpty(msg))
        {
            return;
        }
        // Comma-separated status ints in list order, the quest-giver included. For example "2,2,1"
        // over three tasks sets Success, Success, Running. Extra entries are ignored, and a
        // non-number keeps that task's old status.
        string[] status = msg.Split(',');
        for (int i = 0; i < status.Length && i < m_taskList.Count; i++)
        {
            int value;
            if (int.TryParse(status[i], out value))
            {
                m_taskList[i].m_status = (EnumPveTeamTaskStatus)value;
            }
        }
    }
}
