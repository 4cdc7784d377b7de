/*
 * Shows the result screen after a team PVE task: state 0 shows the task that just ended with a
 * return button, and state 1 shows the final result with rank, time and a leave button. Rewards
 * fill a horizontal scroll view, and a 10-second countdown in UpdatePerSecond triggers return
 * (leader only) or leave on its own. A handler for becoming leader re-enables the return button
 * mid-countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using tortador;

public class HandlePveTeamResultWindow : WindowRoot
{
    private const string m_scrollViewItemName = "player_drop_item";
    
    private TortaDorScollView m_scrollView;
    private GameObject m_scrollViewItem;
    Vector2 m_scrollViewScale = new Vector2(80, 150);
    private int m_leftTime;
    private int m_state;
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The state is stored before anything else because UpdatePerSecond and HandleSelfBeLeader
        // branch on it.
        m_state = state;
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail(state);
        }
        else
        {
            // Closing clears the reward cells so the next open starts empty.
            if (m_scrollView != null)
            {
                m_scrollView.Clear();
            }
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetLabel(GetTrans("get_rewards_in_mailbox_please"), TextData.GetText(193135));
        m_scrollViewItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_scrollViewItemName, RessStorgeType.RST_Never);
        // Registered once at creation, so the handler exists for the window's whole life.
        EventSys.Instance.AddHander(EEventType.PveTeamSys_SelfBeLeader, delegate(EEventType eventid, object o1, object o2) { HandleSelfBeLeader(); });
        SetLabelVN("reward/time/label", 193149);
    }
    private void InitWindowDetail(int state)
    {
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("drop_root"), m_scrollViewItem, m_scrollViewScale, ScrollViewDirection.SVD_Horizontal, 1);
            m_scrollView.m_hasShowd = false;
            // A zero draggable scale, together with the disabled collider set after filling, keeps
            // the reward row from being dragged.
            m_scrollView.getDraggableCamera().scale = Vector2.zero;
        }
        // Each open restarts the countdown at 10 seconds; states other than 0 and 1 fill no
        // content.
        m_leftTime = 10;
        if (state == 0)
        {
            InitWindowWhenTaskItemEnds();
        }
        else if (state == 1)
        {
            InitWindowWhenFinalTaskEnds();
        }
    }

    private void InitWindowWhenTaskItemEnds()
    {
        PveTeamTaskData.PveTeamTaskItem taskItem = PveTeamTaskData.Instance.GetLastOverTask();
        // Statuses other than success or fail leave both banners as they were.
        if (taskItem.m_status == PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Success)
        {
            SetActive(GetTrans("battle_win"), true);
            SetActive(GetTrans("battle_pass"), false);
        }
        else if (taskItem.m_status == PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Fail)
        {
            SetActive(GetTrans("battle_win"), false);
            SetActive(GetTrans("battle_pass"), true);
        }
        SetActive(GetTrans("mission_welldone"), false);
        SetActive(GetTrans("mission_justfinished"), false);
        SetActive(GetTrans("rank"), false);
        SetActive(GetTrans("time"), false);
        SetActive(GetTrans("congratulations"), true);
        SetLabel(GetTrans("congratulations"), TextData.GetText(193132, taskItem.m_taskData.name, taskItem.m_index.ToString(), PveTeamTaskData.Instance.m_taskNum.ToString()));
        SetLabel(GetTrans("rewards_title"), TextData.GetText(193133));

        SetActive(GetTrans("btn_leave"), false);
        SetActive(GetTrans("btn_return"), true);
        // Only the leader may return the team early; others wait for the countdown or a leader
        // change.
        SetGray(GetTrans("btn_return"), !PveTeamDataMgr.Instance.IsLeader());
        SetClickable(GetTrans("btn_return"), PveTeamDataMgr.Instance.IsLeader());
        List<Transform> cells = m_scrollView.GetScrollView(taskItem.GetPrize().Count);
        // The loop is bounded by both counts, so fewer cells than prizes never indexes past the
        // cells.
        for (int i = 0; i < cells.Count && i < taskItem.GetPrize().Count; i++)
        {
            InitRewardItem(cells[i], taskItem.GetPrize()[i]);    
        }
        // Focus is centred on the middle cell, e.g. 4 cells give 2.5 and 3 cells give 2.0.
        m_scrollView.SetFocus((cells.Count + 1) / 2.0f);
        m_scrollView.getDraggableCamera().collider.enabled = false;
    }

    private void InitWindowWhenFinalTaskEnds()
    {
        
        PveTeamTaskData.PveTeamFinalTask finalTask = PveTeamTaskData.Instance.GetFinalTask();
        if (finalTask.m_success)
        {
            SetActive(GetTrans("mission_welldone"), true);
            SetActive(GetTrans("mission_justfinished"), false);
        }
        else
        {
            SetActive(GetTrans("mission_welldone"), false);
            SetActive(GetTrans("mission_justfinished"), true);
        }
        SetActive(GetTrans("battle_win"), false);
        SetActive(GetTrans("battle_pass"), false);
        SetActive(GetTrans("rank"), true);
        if (PveTeamDataMgr.Instance.IsLeader())
        {
            // A rank of 0 shows a text entry instead of the number; only the leader sees rank,
            // members get an empty value and a different caption.
            if (finalTask.m_rank == 0)
            {
                SetLabel(GetTrans("rank"), TextData.GetText(193179));
            }
            else
            {
                SetLabel(GetTrans("rank"), finalTask.m_rank);
            }
            SetLabel(GetTrans(GetTrans("rank"), "label"), TextData.GetText(193150));
        }
        else
        {
            SetLabel(GetTrans("rank"), "");
            SetLabel(GetTrans(GetTrans("rank"), "label"), TextData.GetText(193204));
        }
        SetActive(GetTrans("time"), true);
        SetLabel(GetTrans("time"), TortaDorTools.GetTimeStrMinSec(finalTask.m_useTime));
        SetLabel(GetTrans(GetTrans("time"), "label"), TextData.GetText(193149));
        SetActive(GetTrans("congratulations"), false);
        SetLabel(GetTrans("congratulations"), TextData.GetText(193132));
        SetLabel(GetTrans("rewards_title"), TextData.GetText(193134));
        SetActive(GetTrans("btn_leave"), true);
        SetActive(GetTrans("btn_return"), false);
        List<Transform> cells = m_scrollView.GetScrollView(finalTask.GetTotalPrize().Count);
        for (int i = 0; i < cells.Count && i < finalTask.GetTotalPrize().Count; i++)
        {
            InitRewardItem(cells[i], finalTask.GetTotalPrize()[i]);
        }
        m_scrollView.SetFocus((cells.Count + 1) / 2.0f);
        m_scrollView.getDraggableCamera().collider.enabled = false;
    }

    private void InitRewardItem(Transform trans, Item rewardItem)
    {
        // A null item leaves its cell untouched.
        if (rewardItem != null)
        {
            LoadIcon(GetTrans(trans, "ico_pic"), rewardItem.m_resItem.icon);
            SetLabel(GetTrans(trans, "txt_num"), rewardItem.m_own);
            SetItemQulity(GetTrans(trans, "quality"), rewardItem.m_resItem);
            SetActive(trans, false);
            SetActive(trans, true);
            InitToolShowItem(GetTrans(trans, "frame"), rewardItem.m_resItem,false,m_scrollView);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string objName = gb.name;
        switch (objName)
        {
            case "btn_return":
                HandleReturnButton();
                break;
            case "btn_leave":
                HandleLeaveButton();
                break;
        }
    }

    private void HandleReturnButton()
    {
        InitWindow(false);
        // The window closes before leaving the level, then the exit is broadcast to the team via
        // the leader sync event.
        CPveTeamRuningMap.Instance.ExitLevel(true);
        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderSync, PveTeamSys.EnumTeamMessage.ETM_ExitLevel);
    }

    private void HandleLeaveButton()
    {
        // The scene-leave event is raised before the window closes and the wait scene is entered;
        // AllFinish is raised last.
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.SelfLeaveScene, null);
        InitWindow(false);
        PveTeamSys.Instance.EnterWaitScene();
        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_AllFinish, null);
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        m_leftTime--;
        // The count is clamped at 0, so the zero branch keeps firing each second; a member who
        // becomes leader after the countdown ends triggers the return on the next tick.
        if (m_leftTime <= 0)
        {
            m_leftTime = 0;
        }
        if (m_state == 0)
        {
            SetLabel(GetTrans("txt_return"), TextData.GetText(193161, m_leftTime.ToString()));
        }
        else
        {
            SetLabel(GetTrans("txt_leave"), TextData.GetText(193151, m_leftTime.ToString()));
        }
        if (m_leftTime == 0)
        {
            if (m_state == 0)
            {
                // In state 0 a non-leader does nothing at zero and waits for the leader.
                if (PveTeamDataMgr.Instance.IsLeader())
                {
                    HandleReturnButton();
                }
            } 
            else if (m_state == 1)
            {
                HandleLeaveButton();
            }
        }
    }

    private void HandleSelfBeLeader()
    {
        // Only state 0 shows the return button, so state 1 ignores the leader change.
        if (m_state == 0)
        {
            SetGray(GetTrans("btn_return"), !PveTeamDataMgr.Instance.IsLeader());
            SetClickable(GetTrans("btn_return"), PveTeamDataMgr.Instance.IsLeader());
        }
    }
}
