/*
 * Drives the team lobby window for a PVE team: it lists members and an invite row in a vertical
 * scroll view, and drives the go, ready, kick, exit, invite and private-room buttons from the
 * shared PveTeamDataMgr team data. Opening runs SetTitle before RefreshScrollView because member
 * rows and UpdateWindowStatus read the m_currentPve entry it loads. Each list rebuild then
 * recomputes the go button and lock state. When every member is ready and the team has five
 * members, a coroutine counts down to the auto-start time held by the data manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using System;
using zenrelin;

public class HandlePveTeamMyTeamWindow : WindowRoot
{
    private const string m_memberItemName = "pve_team_myteam_member_item";
    private const string m_inviteItemName = "pve_team_myteam_invite_item";

    private TortaDorScollView m_scrollView;
    private GameObject m_memberItem;
    private GameObject m_inviteItem;
    /// <summary>
    /// Row prototypes for the scroll view; their order matters, because group 0 in
    /// RefreshScrollView uses the member row and group 1 uses the invite row.
    /// </summary>
    private List<CScrollConstruct> m_scrollViewCS = new List<CScrollConstruct>();
    private Vector2 m_memberItemScale = new Vector2(508, 120);
    private Vector2 m_inviteItemScale = new Vector2(508, 78);
    ResPve m_currentPve;
    private Transform m_worldInviteTrans;
    private Transform m_friendInviteTrans;
    /// <summary>
    /// Copy of the auto-start target time; AutoStart reloads it from the data manager and sets it
    /// to 0 once the countdown ends.
    /// </summary>
    public long m_autoGODestTime = 0;
    private int m_autoGOLeftTime = int.MaxValue;

	public override void InitWindow(bool open = true, int state = 0)
	{
		// Only an open call fills the window, so closing skips all data reads.
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail();
        }
    }

	private void InitWindowDetail()
	{
        m_autoGODestTime = PveTeamDataMgr.Instance.m_autoStarTime;
		SetTitle();
		RefreshScrollView();
		SetGoBtnLabel();
        InitLockStat();
	}

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The handler closes this window whenever the team moves to the waiting door, including
        // when ClickBtnGo raises that event itself.
        EventSys.Instance.AddHander(EEventType.PveTeamSys_GotoWaitDoor, delegate(EEventType eventid, object o1, object o2) { InitWindow(false); });
        SetLabel(GetTrans("btn_exit"), TextData.GetText(193111));
        SetLabel(GetTrans("priviteRoomLabel"), TextData.GetText(193206));
        m_memberItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_memberItemName, RessStorgeType.RST_Never);
        // The member prototype is added first, so it sits at index 0; RefreshScrollView's group
        // ids rely on this order.
        m_scrollViewCS.Add(new CScrollConstruct(m_memberItem, m_memberItemScale, 1));
        m_inviteItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_inviteItemName, RessStorgeType.RST_Never);
        m_scrollViewCS.Add(new CScrollConstruct(m_inviteItem, m_inviteItemScale, 1));
	}
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string objName = gb.name;
		// Widgets are dispatched by GameObject name, so renaming a prefab child breaks its button.
		switch (objName)
		{
            case "btn_bg":
            case "btn_close":
				InitWindow(false);
				break;
			case "btn_go":
				ClickBtnGo();
                break;
			case "btn_exit":
				ClickBtnExit();
                break;
			case "btn_kickoff":
                ClickBtnKickOff(gb.transform);
                break;
            case "btn_invite":
                ClickInvite();
                break;
            case "setPriviteBtn":
                SetPrivateRoom();
                break;
            case "btn_yaoqing":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 1, "new_pvp_invite_ui_window");
                break;
        }
    }
    /// <summary>
    /// 邀请
    /// </summary>
    private void ClickInvite()
    {
        FuncMsgMgr.SendFuncMsg(FuncMsgEnum.FuncMsg_InvitedInPveTeamScreen,PveTeamDataMgr.Instance.MyTeamInfo.teamID,PveTeamDataMgr.Instance.MyTeamInfo.difficul);        
    }
    private void ClickBtnGo()
    {
        // A run that has already begun takes priority: the button becomes a rejoin request instead
        // of start or ready.
        if (PveTeamDataMgr.Instance.CheckHasBegin())
        {
            RebackPveTeam();
            return;
        }
        if (PveTeamTaskData.Instance.m_taskNum > 0)
        {
            // Pending tasks send the player to the waiting door; the handler registered in
            // CreateWindow closes this window.
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_GotoWaitDoor, PveTeamDataMgr.Instance.MyTeamInfo.difficul);
            return;
        }
        if (PveTeamDataMgr.Instance.IsLeader())
        {
            PveTeamDataMgr.Instance.ReqLeaderStart();
        }
        else//这里是队员准备
        {
            // Readiness is toggled: a ready member (status 1) sends 0 and an unready one sends 1.
            bool isReady = IsMyselfReady();
            PveTeamDataMgr.Instance.ReqMemberReady(isReady == true ? 0 : 1);
        }
    }

    private void RebackPveTeam()
    {
        // On success the task state is rebuilt from the server's start data and the window closes;
        // on failure the local team data is reset before closing.
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_REBACK, null, delegate(SCPackage msg)
        {
            PveTeamDataMgr.Instance.InitPveTeamTask(msg.body.teamPVEStart.task, msg.body.teamPVEStart.stime, 1, (int)(msg.body.teamPVEStart.screen));
            InitWindow(false);
        }, delegate  (){
            PveTeamDataMgr.Instance.Reset();
            InitWindow(false);
        });
    }

    private void ClickBtnExit()
    {
        PveTeamDataMgr.Instance.ReqQuitTeam();
    }

    private void ClickBtnKickOff(Transform trans)
    {
        if (NullUtil.IsNull(trans) || NullUtil.IsNull(trans.parent))
        {
            return;
        }
        Transform parentTrans = trans.parent;
        string strname = parentTrans.gameObject.name;
        // The row was renamed in InitOneItem to the member prefix plus its index, so the suffix is
        // the member index, e.g. "pve_team_myteam_member_item2" gives 2; a parent without that
        // numeric suffix makes int.Parse throw.
        int index = int.Parse(strname.Substring(m_memberItemName.Length));
        TeamPVETeamInfo teamInfo = PveTeamDataMgr.Instance.MyTeamInfo;
        if (index >= teamInfo.members.Count)
        {
            Debug.LogError("ClickBtnKickOff index overflow");
            return;
        }
        // On the player's own row the button is labelled as exit, so clicking it leaves the team
        // instead of kicking.
        if (teamInfo.members[index].rid == CAccMgr.Instance.RID)
        {
            ClickBtnExit();
        }
        else
        {
            PveTeamDataMgr.Instance.ReqKickOffMember(teamInfo.members[index].rid);
        }
    }

	protected void OnDestroy()
	{
		base.OnDestroy();
	}

    public void UpdateWindowStatus()
    {
        if (PveTeamDataMgr.Instance.HasTeam())
        {
            // Reuses the m_currentPve loaded by SetTitle, so SetTitle must have run after the
            // window opened.
            SetLabel(GetTrans("txt_title"), TextData.GetText(193187, m_currentPve.name, PveTeamDataMgr.Instance.GetLeaderName()));
            RefreshScrollView();
        }
        else
        {
            InitWindow(false);
        }
    }

    private void RefreshScrollView()
    {
        if (m_scrollView == null)
        {
            // The scroll view is built once and reused; later refreshes only reset its camera
            // position.
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_scrollViewCS, ScrollViewDirection.SVD_Vertical);
            m_scrollView.m_hasShowd = false;
        }
        else
        {
            m_scrollView.ResetCameraPos();
        }
        TeamPVETeamInfo teamInfo = PveTeamDataMgr.Instance.MyTeamInfo;
        // Computed once per refresh and captured by the row callback, so every row in this build
        // agrees on whether rewards are shown.
        bool hasLowFightMember = PveTeamDataMgr.Instance.CheckHasLowFightMember();

        List<CScrollGet> scrollViewArray = new List<CScrollGet>();
        // The invite references are cleared first, so InitLockStat only touches invite buttons
        // that the current build's invite row has set.
        m_worldInviteTrans = null;
        m_friendInviteTrans = null;
        scrollViewArray.Add(new CScrollGet(0, teamInfo.members.Count, delegate(Transform trans, int transIndex)
        {
            InitOneItem(trans, transIndex, PveTeamDataMgr.Instance.IsLeader(), hasLowFightMember);
        }));
        // The invite row (group 1, one item) appears only for the leader while the team has fewer
        // than five members.
        if (teamInfo.members.Count < 5 && PveTeamDataMgr.Instance.IsLeader())
        {
            scrollViewArray.Add(new CScrollGet(1, 1, delegate(Transform trans, int transIndex)
            {
                m_worldInviteTrans = GetTrans(trans, "btn_invite");
                m_friendInviteTrans = GetTrans(trans, "btn_yaoqing");
                SetLabel(m_worldInviteTrans, TextData.GetText(5113));
                SetLabel(m_friendInviteTrans, TextData.GetText(5112));
            }));
        }
        m_scrollView.GetScrollView(scrollViewArray);

        SetGoBtnLabel();
        // InitLockStat runs after the build so the invite buttons, when the row callback has set
        // them, get the current lock state.
        InitLockStat();
    }

    private void InitOneItem(Transform trans, int nIndex, bool isLeader, bool hasLowFightMember)
    {
        TeamPVETeamInfo teamInfo = PveTeamDataMgr.Instance.MyTeamInfo;
        if (NullUtil.IsNull(trans) || nIndex >= teamInfo.members.Count)
        {
            return;
        }
        // The row name carries its member index, which ClickBtnKickOff parses back.
        trans.name = m_memberItemName + nIndex;
        TeamPVEMember member = teamInfo.members[nIndex];
        // Index 0 is treated as the leader's slot, both for the banner and for hiding the kick
        // button.
        SetActive(GetTrans(trans, "leader_banner"), nIndex == 0);
        SetLabelForce(GetTrans(trans, "leader_banner/dui"), TextData.GetText(3143));
        if (LocalSys.Instance.IsMIRALIO)
        {
            GetComponent<UILabel>(GetTrans(trans, "leader_banner/dui")).fontSize = 16;
        }
        if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
        {
            Transform lableTrans = GetTrans(trans, "leader_banner/dui");
            SetLabel(lableTrans, TextData.GetText(3143));
            GetComponent<UILabel>(lableTrans).fontSize = 18;
        }
        string zoneName = "";
        if (member.zname != null)
        {
            // Spaces become dashes and only the first dash segment is kept, e.g. zname "East Zone"
            // becomes "-East"; a null zname leaves the suffix empty.
            zoneName = "-" + member.zname.Replace(' ', '-').Split('-')[0];
        }
        if (member.rid == CAccMgr.Instance.RID)
        {
            SetLabel(GetTrans(trans, "name"), TortaDorTools.LinkStr("[f6b202]", member.name, zoneName));
            SetActive(GetTrans(trans, "btn_kickoff"), true);
            SetLabel(GetTrans(trans, "btn_kickoff"), TextData.GetText(193111));
        }
        else
        {
            SetLabel(GetTrans(trans, "name"), TortaDorTools.LinkStr("[ffe1ad]", member.name, zoneName));
            // Other members' kick buttons show only to the leader and never on slot 0.
            SetActive(GetTrans(trans, "btn_kickoff"), isLeader && nIndex != 0);
            SetLabel(GetTrans(trans, "btn_kickoff"), TextData.GetText(193109));
        }
        // The ready mark is hidden on slot 0 and shown on other rows only for status 1.
        SetActive(GetTrans(trans, "ready"), (nIndex != 0 && member.status == 1));
        SetSprite(GetTrans(trans, "headico"), GetHeadByAvatar(member.avatar));
        SetLabel(GetTrans(GetTrans(trans, "zdl"), "value"), (TextData.GetText(3182) + ":" + member.fight));
        SetLabel(GetTrans(trans, "level"), member.level);

        Item item = PveTeamDataMgr.Instance.GetCostItem(teamInfo.difficul);
        SetLabel(GetTrans(trans, "cost_item"), TextData.GetText(193189, item.m_resItem.name, member.hufu.ToString()));
        //设置奖励
        if (hasLowFightMember)
        {
            SetActive(GetTrans(trans, "rewardItem"), true);
            PrizeItem rewardItem = null;
            if (teamInfo.leader == member.rid)
            {
                rewardItem = m_currentPve.leaderReward;
            }
            else
            {
                rewardItem = m_currentPve.memberReward;
            }
            var resItemsList = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(rewardItem.id);
            InitToolShowItem(GetTrans(trans, "rewardItem"), resItemsList);
            Transform numTrans = GetTrans(GetTrans(trans, "rewardItem"), "txt_num");
            // A count of 1 or less hides the number label.
            if (rewardItem.num > 1)
            {
                SetActive(numTrans, true);
                SetLabel(numTrans, rewardItem.num);
            }
            else
            {
                SetActive(numTrans, false);
            }
        }
        else
        {
            SetActive(GetTrans(trans, "rewardItem"), false);
        }
    }

    private void SetGoBtnLabel()
    {
        Transform goTrans = GetTrans("btn_go");
        Action<bool> statusChange = delegate(bool active)
        {
            SetGray(goTrans, !active);
            SetClickable(goTrans, active);
        };
        // Any running countdown is stopped first so repeated refreshes never run two AutoStart
        // coroutines; stopping by name matches StartAutoStart's string start.
        StopCoroutine("AutoStart");
        if (PveTeamSys.Instance.CheckISPveTeam())
        {
            // While CheckISPveTeam is true the go button is disabled and the timer hidden,
            // whatever the team state.
            statusChange(false);
            SetActive(GetTrans("Label_time"), false);
        }
        else
        {
            statusChange(true);
            if (PveTeamDataMgr.Instance.CheckHasBegin())
            {
                SetLabel(goTrans, TextData.GetText(193114));
            }
            else if (PveTeamDataMgr.Instance.IsLeader())
            {
                // The leader's start button stays disabled here; the all-ready check below is what
                // enables it.
                statusChange(false);
                SetLabel(goTrans, TextData.GetText(193113));
            }
            else if (IsMyselfReady())
            {
                statusChange(!PveTeamDataMgr.Instance.CheckHasBegin());
                SetLabel(goTrans, TextData.GetText(193112));
            }
            else
            {
                SetLabel(goTrans, TextData.GetText(193110));
            }
            if (PveTeamDataMgr.Instance.CheckAllReady())
            {
                // All-ready re-enables the button for every role; only a full team of five also
                // starts the countdown.
                statusChange(true);
                if (PveTeamDataMgr.Instance.MyTeamInfo.members.Count == 5)
                {
                    SetActive(GetTrans("Label_time"), true);
                    StartAutoStart();
                }
                else
                {
                    SetActive(GetTrans("Label_time"), false);
                }
            }
            else
            {
                SetActive(GetTrans("Label_time"), false);
            }
        }
    }

    public void StartAutoStart()
    {
        StartCoroutine("AutoStart");
    }

    IEnumerator AutoStart()
    {
        m_autoGODestTime = PveTeamDataMgr.Instance.m_autoStarTime;
        SetActive(GetTrans("Label_time"), true);
        // The difference is used as whole seconds and counted down locally without rereading the
        // clock, e.g. a difference of 3 shows 3, 2, 1, 0 over about four seconds; a negative
        // difference skips the loop and hides the label at once.
        int leftTime = (int)(m_autoGODestTime - TimerSys.Instance.GetCurrentDateTimeLong());
        while (leftTime >= 0)
        {
            SetLabel(GetTrans("Label_time"), TextData.GetText(193210, leftTime.ToString()));
            leftTime--;
            yield return new WaitForSeconds(1);
        }
        SetActive(GetTrans("Label_time"), false);
        m_autoGODestTime = 0;
    }

    private bool IsMyselfReady()
    {
        TeamPVETeamInfo teamInfo = PveTeamDataMgr.Instance.MyTeamInfo;
        for (int i = 0; i < teamInfo.members.Count; i++)
        {
            if (CAccMgr.Instance.RID == teamInfo.members[i].rid)
            {
                // Readiness is status 1 on the player's own entry; a player not found in the list
                // counts as not ready.
                return teamInfo.members[i].status == 1;
            }
        }
        return false;
    }

    private void SetTitle()
    {
        TeamPVETeamInfo teamInfo = PveTeamDataMgr.Instance.MyTeamInfo;
        // The pve entry is looked up by the team's difficulty and kept for titles and reward rows.
        m_currentPve = (ResPve)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPveList>(teamInfo.difficul);
        SetLabel(GetTrans("txt_title"), TextData.GetText(193187, m_currentPve.name, PveTeamDataMgr.Instance.GetLeaderName()));
        SetLabel(GetTrans("txt_btn_name"), TextData.GetText(193113));
    }

    private void InitLockStat()
    {
        // Any password above 0 counts as locked.
        bool hasLock = PveTeamDataMgr.Instance.MyTeamInfo.passwd > 0;
        SetActive(GetTrans("selectIcon"), hasLock);
        if (m_worldInviteTrans != null)
        {
            // Locking blocks only the world invite; once the run has begun both invite buttons are
            // disabled.
            SetClickable(m_worldInviteTrans, !hasLock && !PveTeamDataMgr.Instance.CheckHasBegin());
            SetGray(m_worldInviteTrans, hasLock || PveTeamDataMgr.Instance.CheckHasBegin());
        }
        if (m_friendInviteTrans != null)
        {
            SetClickable(m_friendInviteTrans, !PveTeamDataMgr.Instance.CheckHasBegin());
            SetGray(m_friendInviteTrans, PveTeamDataMgr.Instance.CheckHasBegin());
        }
        // Only the leader may toggle the private room.
        SetGray(GetTrans("setPriviteBtn"), !PveTeamDataMgr.Instance.IsLeader());
        SetClickable(GetTrans("setPriviteBtn"), PveTeamDataMgr.Instance.IsLeader());
    }

    private void SetPrivateRoom()
    {
        // The request toggles the lock: an unlocked room (password 0) asks the server to lock and
        // stores the password it returns, otherwise it unlocks and stores 0; only the success
        // callbacks change the local state.
        if (PveTeamDataMgr.Instance.MyTeamInfo.passwd == 0)
        {
            CSPackageBody reqBody = new CSPackageBody
            {
                teamPVELock = new CSTeamPVELock { teamID = PveTeamDataMgr.Instance.MyTeamInfo.teamID }
            };
            SendNetRequest(CS_CMD.CS_LOGIC_CMD_PVE_TEAM_LOCK, reqBody,
                delegate(SCPackage msg)
                {
                    PveTeamDataMgr.Instance.SetRoomPwd(msg.body.teamPVELock.passwd);
                    InitLockStat();
                    return;
                });
        }
        else
        {
            CSPackageBody reqBody = new CSPackageBody
            {
                teamPVEUnlock = new CSTeamPVEUnlock { teamID = PveTeamDataMgr.Instance.MyTeamInfo.teamID }
            };
            SendNetRequest(CS_CMD.CS_LOGIC_CMD_PVE_TEAM_UNLOCK, reqBody,
                delegate(SCPackage msg)
                {
                    PveTeamDataMgr.Instance.SetRoomPwd(0);
                    InitLockStat();
                    return;
                });
        }
    }
}
