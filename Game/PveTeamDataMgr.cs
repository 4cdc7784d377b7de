/*
 * Tracks the client's view of PVE teams: the list of open teams and the team this role belongs to,
 * and turns requests, replies and server notifications into changes to that state and refreshes of
 * the team windows. A single instance is created on first access to Instance, whose Init registers
 * the four team notification handlers and two event handlers, so notifications are only processed
 * after Instance has been touched once. Request methods send packets and apply replies through
 * InitMyTeamInfo or ClearMyTeamInfo. Join, quit and ready notifications edit the member list in
 * place, re-sort it and re-evaluate auto-start. The start notification loads the team's tasks
 * through InitPveTeamTask, which either moves the role toward the running map or, for reconnects,
 * lets HandleReback decide per leader or member.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using tortador;
using zenrelin;

class PveTeamDataMgr
{
    public int N_Diffcult_Lowest = 1;
    public int N_Diffcult_Highest = 6;
    /// <summary>
    /// Auto-start requires the member count to equal exactly this value, so a team of four never
    /// starts itself.
    /// </summary>
    public const int N_MaxMember = 5;

    // 队伍状态 (TeamPVEInfo.status)
    public enum EnumTeamStatus
    {
        /// <summary>
        /// Mirrors the numeric status of TeamPVEInfo; the code below compares status with the
        /// literal 1 instead of these members.
        /// </summary>
        ETS_Wait = 0,
        ETS_Running = 1,
    }

    /// <summary>
    /// Start time taken from the start notification. It is reset to 0 when the team is cleared or a
    /// run finishes, and GetStartTimeStr measures the interval from it.
    /// </summary>
    public long m_startTime = 0;
    /// <summary>
    /// Absolute time at which a pending auto-start fires, or 0 while the auto-start conditions do
    /// not hold.
    /// </summary>
    public long m_autoStarTime = 0;
    /// <summary>
    /// Generation counter shared by every scheduled auto-start timer. Each timer captures the value
    /// it was scheduled with and does nothing if a later CheckAutoStart has bumped it.
    /// </summary>
    static int m_reqInd = 0;
    static int m_curReq = 0;

    private static PveTeamDataMgr instance = null;
    /// <summary>
    /// Init runs once, right after the instance is created, so handlers are registered exactly once
    /// through this path.
    /// </summary>
    public static PveTeamDataMgr Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new PveTeamDataMgr();
                instance.Init();
            }
            return instance;
        }
    }
    public void Init()
    {
        CNetSys netSys = GameRoot.GetGameSystem<CNetSys>();

        // msgs
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_JOIN_NOTIFY, NotifyPveMemberJoin);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_QUIT_NOTIFY, NotifyPveMemberQuit);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_READY_NOTIFY, NotifyPveMemberReady);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_START_NOTIFY, NotifyPveLeaderStart);
        
        // events
        EventSys.Instance.AddHander(EEventType.PveTeamSys_AllFinish, delegate(EEventType eventid, object o1, object o2)
        {
            HandleFinishTask();
        });

        // When this role enters the running map, the scene id is re-derived from the current task.
        EventSys.Instance.AddHander(EEventType.PveTeamSys_SelfEnterRunning, delegate(EEventType eventid, object o1, object o2)
        {
			InitSceenID();
        });

    }

    #region request
	public delegate void ReqMyTeamInfoCB();
    /// <summary>
    /// nState is sent as the difficulty filter. The reply replaces the whole cached list, sorts it
    /// with SortTeamList, then calls cb when it is not null.
    /// </summary>
    public void ReqTeamList(int nState, ReqTeamListCB cb)
    {
		CSPackageBody body = new CSPackageBody();
		body.teamPVEList = new CSTeamPVEList();
		body.teamPVEList.difficul = nState;
		
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_LIST, body, delegate(SCPackage msg) 
        {
		    // The old list is cleared only once the reply arrives, so until then readers still see
		    // the previous list.
		    m_pveTeamList.Clear();
		    m_pveTeamList.AddRange(msg.body.teamPVEList.list);
		    SortTeamList();
            if (NullUtil.IsNull(cb) == false)
            {
                cb();
            }

		});
    }

	public delegate void ReqTeamListCB();

    /// <summary>
    /// Unlike the other requests this one goes through NetRequest with a dedicated failure
    /// callback. On success the returned team becomes this role's team and the window switches from
    /// the team list to the team detail view.
    /// </summary>
    public void ReqJoinTeam(int nTeamId, int nDiffcult, int pwd = 0)
    {
		CSPackageBody body = new CSPackageBody();
		body.teamPVEJoin = new CSTeamPVEJoin();
        body.teamPVEJoin.teamID = nTeamId;
		body.teamPVEJoin.difficul = nDiffcult;
		body.teamPVEJoin.passwd = pwd;
		
        WindowRoot.NetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_JOIN, body, delegate(SCPackage msg)
        {
		    // Team data is installed before the detail window opens, so that window reads the new
		    // roster.
		    InitMyTeamInfo(msg.body.teamPVEJoin.teamInfo);

			// 关闭 队伍主窗口、显示 队伍编辑窗口
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_teammain_ui_window, false, 0, "");
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_myteam_ui_window, true, 0, "");
			
		}, true, delegate(SCPackage msg) // special fail cb
        {
            // The no-team error together with a team id of 0 picks one of two texts: a fixed one
            // when no difficulty was given, otherwise one formatted with the difficulty's display
            // string.
            if (msg.head.errno == CS_ERRNO.ERRNO_TEAM_PVE_NOT_TEAM && nTeamId == 0)
            {
				if( nDiffcult == 0 )
				{
                    HandleErrorWindow.m_contentStr = TextData.GetText(1040102);
				}
				else
				{
					HandleErrorWindow.m_contentStr = TextData.GetText(193181, PveTeamSys.Instance.GetDiffStrByLev(nDiffcult));
				}
				
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, "");
            }
            else if( CS_ERRNO.ERRNO_TEAM_PVE_TEAM_NOT_EXIST == msg.head.errno ) // 队伍不存在
            {
                WindowRoot.ShowTips(193201);
                
            }
            else if( CS_ERRNO.ERRNO_TEAM_PVE_TEAM_FULL == msg.head.errno ) // 队伍满员
            {
            	WindowRoot.ShowTips(193198);
            }
            else
            {
                // Any other error shows the error number's own text, with text id 51 on the
                // confirm button.
                HandleErrorWindow.m_yesTextID = 51;  // ok
                HandleErrorWindow.m_contentID = (int)msg.head.errno;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, "");
            }

			// Raised after every failure branch so listeners reload the team list.
			EventSys.Instance.AddEventNow(EEventType.PveTeamSys_RefreshPveList, null, null);
        });
    }

    /// <summary>
    /// On success installs the new team, closes the team main and create windows and opens the team
    /// detail window.
    /// </summary>
    public void ReqCreateTeam(int nDiffcult)
    {
		CSPackageBody body = new CSPackageBody();
		body.teamPVECreate = new CSTeamPVECreate();
		body.teamPVECreate.difficul = nDiffcult;
		
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_CREATE, body, delegate(SCPackage msg)
        {
		    InitMyTeamInfo(msg.body.teamPVECreate.teamInfo);

			// 关闭 队伍主窗口
			// 关闭 队伍编辑窗口
			// 显示 队伍主窗口
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_teammain_ui_window, false, 0, "");
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_creatteam_ui_window, false, 0, "");
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_myteam_ui_window, true, 0, "");
            // InitMyTeamInfo has already computed the slot through SortMyTeamMembers; this forces
            // the creator into slot 1 regardless.
            m_index = 1;//新建的时候将队长的位置定成1
        });
    }

    /// <summary>
    /// The reply handler is empty, so local state is untouched here; individual members leave the
    /// roster only inside NotifyPveMemberQuit.
    /// </summary>
    public void ReqKickOffMember(long rid)
    {
        CSPackageBody body = new CSPackageBody();
        body.teamPVEKickoff = new CSTeamPVEKickoff();
        body.teamPVEKickoff.teamID = m_myTeamInfo.teamID;
        body.teamPVEKickoff.rid = rid;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_KICKOFF, body, delegate(SCPackage msg)
        {});
    }

    /// <summary>
    /// The reply does full local cleanup only when this role was the leader and the only member. In
    /// other cases only the task data is cleared and the roster is left for the quit notification
    /// to update.
    /// </summary>
    public void ReqQuitTeam()
    {
        CSPackageBody body = new CSPackageBody();
        body.teamPVEQuit = new CSTeamPVEQuit();
        body.teamPVEQuit.teamID = m_myTeamInfo.teamID;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_QUIT, body, delegate(SCPackage msg) 
        {
            if( m_myTeamInfo.members.Count == 1 && m_myTeamInfo.leader == CAccMgr.Instance.RID )
            {
                // Sampled before ClearMyTeamInfo, so the branch below acts on the map state from
                // before the team was cleared.
                bool isInRunningMap = CPveTeamRuningMap.Instance.CheckInRunningMap();
                ClearMyTeamInfo();

                if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_myteam_ui_window))
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_myteam_ui_window, false, 0, "");  // 关闭详细信息窗口

                }
                WindowRoot.ShowTips(193129);
                UpdateMyTeamWindow(); // 刷新二级界面
                UpdateWaitWindow();  // 刷新等待界面
                // Inside the running map the role first raises SelfLeaveScene and then enters the
                // wait scene; outside it, the wait-door event is raised instead.
                if(isInRunningMap)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.SelfLeaveScene, null, null);                
                    PveTeamSys.Instance.EnterWaitScene();
                }
                else
                {
                    EventSys.Instance.AddEventNow(EEventType.PveTeamSys_GotoWaitDoor, m_myTeamInfo.difficul,null);
                }
              
            }
            // Runs in every reply, whether or not the solo-leader branch was taken.
            PveTeamTaskData.Instance.Clear();
        });
    }

    /// <summary>
    /// Sends the ready status only; the member's status changes locally when NotifyPveMemberReady
    /// reports it.
    /// </summary>
    public void ReqMemberReady(int status)
    {
		CSPackageBody body = new CSPackageBody();
		body.teamPVEReady = new CSTeamPVEReady();
		body.teamPVEReady.teamID = m_myTeamInfo.teamID;
		body.teamPVEReady.status = status;
		
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_READY, body, delegate(SCPackage msg)
        {});

    }

    /// <summary>
    /// Called by the player or by the auto-start timer. The reply only records a join event; the
    /// team's running state is set by NotifyPveLeaderStart.
    /// </summary>
    public void ReqLeaderStart()
    {
		CSPackageBody body = new CSPackageBody();
		body.teamPVEStart = new CSTeamPVEStart();
		body.teamPVEStart.teamID = m_myTeamInfo.teamID;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_START, body, delegate(SCPackage msg)
        {
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_pve_EX);
		});	
    }
    /// <summary>
    /// Sends no body. A reply without team info falls into ClearMyTeamInfo inside InitMyTeamInfo.
    /// </summary>
    public void ReqPveTeamInfo()
    {
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_INFO, null, delegate(SCPackage msg)
        {
            InitMyTeamInfo(msg.body.teamPVEInfo.teamInfo);
        });
    }

    #endregion

    #region notify

    /// <summary>
    /// Replaces the team object reference rather than copying fields into it. Sorting must come
    /// before the window refreshes, because it recomputes m_index and the members-except-self list
    /// those windows read.
    /// </summary>
    private void InitMyTeamInfo(TeamPVETeamInfo info)
    {
        if (info != null)
        {
            m_myTeamInfo = info;
            SortMyTeamMembers();

            // 刷新 等待界面 和 team main界面 和 team my 界面
            UpdateWaitWindow();
            UpdateMyTeamWindow();

            PveTeamTaskData.Instance.Clear();
        }
        else
        {
            // Clearing resets the existing object in place, so m_myTeamInfo stays non-null on this
            // path.
            ClearMyTeamInfo();
        }
    }

    /// <summary>
    /// Appends the new member and re-sorts, so the leader stays first and the others keep join-time
    /// order.
    /// </summary>
    private void NotifyPveMemberJoin(SCPackage msg)
    {
        TeamPVEMember member = msg.body.teamPVEJoinNotify.member;
        m_myTeamInfo.members.Add(member);
        SortMyTeamMembers();
        // 刷新 队伍详细信息界面
        UpdateMyTeamWindow();

        // 刷新 等到界面
        UpdateWaitWindow();
    }

    // 有队员退出队伍
    void NotifyPveMemberQuit(SCPackage msg)
    {
        // Captured before the notification overwrites the leader, so the tail of the method can
        // tell whether this role has just been promoted.
        long oldleader = m_myTeamInfo.leader;
        SCTeamPVEQuitNotify notify = msg.body.teamPVEQuitNotify;

        if (notify.rid == CAccMgr.Instance.RID)  // 自己离开了队伍
		{
            // Both checks are taken before ClearMyTeamInfo so the scene choice below uses the
            // state from before the team was cleared.
            bool bisPveTeam = PveTeamSys.Instance.CheckISPveTeam();
            bool bisRunScene = CPveTeamRuningMap.Instance.CheckInRunningMap();

            ClearMyTeamInfo();
            if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_myteam_ui_window))
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_myteam_ui_window, false, 0, "");  // 关闭详细信息窗口
            }
            // 如果自己是被队长踢向等待场景的, 提示你被踢了离开队伍
            if (notify.reason == 1)
            {
                 WindowRoot.ShowTips(193129);
            }
            else
            {
                WindowRoot.ShowTips(193127);
            }
            

            // Inside a PVE team the role leaves the running scene if it is in one and then enters
            // the wait scene; otherwise only the wait-door event is raised.
            if(bisPveTeam)
            {
                if(bisRunScene)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.SelfLeaveScene, null, null);                    
                }
                PveTeamSys.Instance.EnterWaitScene();
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.PveTeamSys_GotoWaitDoor, m_myTeamInfo.difficul,null);
            }
            
		}
		else // 其他队员离开队伍
		{
			// One pass finds the leaving member's slot and name and the new leader's name. Because
			// of the else-if, a leaver whose rid equals notify.leader only fills strName.
			string strName = "";
            string strNewLeaderName = "";
            int ind = 0;
            for (int i = 0; i < m_myTeamInfo.members.Count; i++)
            {
                if (m_myTeamInfo.members[i].rid == notify.rid)
                {
                    ind = i;
                    strName = m_myTeamInfo.members[i].name;

                }
                else if (m_myTeamInfo.members[i].rid == notify.leader)
                {
                    strNewLeaderName = m_myTeamInfo.members[i].name;
                }

            }

            // With an empty member list the count is 0, so nothing is removed. With three members
            // and the leaver at slot 2, RemoveAt(2) leaves two.
            if (m_myTeamInfo.members.Count > ind)
            {
                m_myTeamInfo.members.RemoveAt(ind);

            }


			// 判断队员离开队伍的原因
			// 判断队长是否发生了变化
			if (notify.reason == 1 ) // 队员被队长踢了
			{
                if (m_myTeamInfo.leader == notify.leader)  // 队长没有改变
                {
                    WindowRoot.ShowTips(TextData.GetText(193128, strName));
                }
                else if (notify.leader == CAccMgr.Instance.RID)  // 队长自己
                {
                    // 你已成为新的队长
                    WindowRoot.ShowTips(TextData.GetText(193166, strName));
                    m_myTeamInfo.passwd = notify.passwd;  //队长换了串口密码ye变了
                }
                else
                {
                    m_myTeamInfo.passwd = notify.passwd;  //队长换了串口密码ye变了
                    WindowRoot.ShowTips(TextData.GetText(193165, strName, strNewLeaderName));
                }
			}
			else  // 主动离开
			{
                WindowRoot.ShowTips(TextData.GetText(193126, strName));
			}

			// Leader and password are applied only after the tips above, which depend on the old
			// leader.
			m_myTeamInfo.leader = notify.leader;
            m_myTeamInfo.passwd = notify.passwd;
		}

        // Shared tail for both branches: auto-start is re-evaluated, and the re-sort moves the new
        // leader to the top and recomputes m_index before the windows refresh.
        CheckAutoStart();
        SortMyTeamMembers();
        UpdateMyTeamWindow(); // 更新界面
        UpdateWaitWindow();

        // Listeners receive the leaving rid and the new leader rid.
        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_SelfMemberQuit, notify.rid, notify.leader);  // notify PveTeamSys 有玩家退出队伍
        // This role, which did not lead before the notice, becomes the leader of the run it is in.
        if (notify.leader == CAccMgr.Instance.RID && oldleader != notify.leader && PveTeamSys.Instance.CheckISPveTeam()) EventSys.Instance.AddEventNow(EEventType.PveTeamSys_SelfBeLeader);
        // 队长发生变化有可能需要进入副本
            if (!PveTeamSys.Instance.CheckLeaderEnterRunningMap() && CheckHasBegin() && notify.leader == CAccMgr.Instance.RID && oldleader != notify.leader)  // 掉线队员前的leader发生变化
            {
                // Reached only when this role has just become leader, the team has begun, and
                // PveTeamSys reports that the leader has not entered the running map. Inside the
                // running map, Enter is called and the method returns.
                if (CPveTeamRuningMap.Instance.CheckInRunningMap())
                {
                    CPveTeamRuningMap.Instance.Enter();
                    return;
                }

                // Otherwise, in scene type 6 with the team still begun, the wait-door event is
                // raised.
                if(SceneManager.Instance.m_curSceneType == 6
                    && CheckHasBegin())
                {
                    EventSys.Instance.AddEventNow(EEventType.PveTeamSys_GotoWaitDoor, m_myTeamInfo.difficul,null);
                }  
            }
	}




	// 队伍队员准备/取消准备	
	void NotifyPveMemberReady(SCPackage msg)
	{
        // Updates every member whose rid matches, because the loop does not break, then
        // re-evaluates auto-start since readiness is one of its conditions.
        SCTeamPVEReadyNotify notify = msg.body.teamPVEReadyNotify;
		for (int i = 0; i < m_myTeamInfo.members.Count; i++)
        {
			if (m_myTeamInfo.members[i].rid == notify.rid)
            {
                m_myTeamInfo.members[i].status = notify.status;
            }
        }

        CheckAutoStart();
        UpdateMyTeamWindow();
        UpdateWaitWindow();
	}

    private void NotifyPveLeaderStart(SCPackage msg)
    {
        // Status 1 is what CheckHasBegin tests. The task load that follows uses type 0 with scene
        // id 0, so it resets the running map and raises the wait-door event.
        m_myTeamInfo.status = 1;
		InitPveTeamTask(msg.body.teamPVEStartNotify.task, msg.body.teamPVEStartNotify.stime, 0, 0);
    }

    #endregion

    /// <summary>
    /// When the conditions hold, the fire time is now plus a configured delay. Only the leader
    /// schedules a timer, and the timer re-checks leadership, the conditions and the generation.
    /// Example: a first call moves m_reqInd from 0 to 1, and a second call before firing moves it
    /// to 2, so the first timer sees 2 != 1 and sends nothing.
    /// </summary>
    public void CheckAutoStart()
    {
        if (IsCanAutoStart())
        {
            m_autoStarTime = TimerSys.Instance.GetCurrentDateTimeLong() + (long)ConstantsData.GetValue(810935);
            if (IsLeader())
            {
                m_reqInd++;
                int curReq = m_reqInd;
                TimerSys.Instance.AddTimerEventByDestTime(delegate() {
                    if (IsLeader() && IsCanAutoStart() && m_reqInd == curReq)
                    {
                        Instance.ReqLeaderStart();
                    }
                }, m_autoStarTime);

            }

            // Every member with the detail window open starts its countdown display, not only the
            // leader.
            if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_myteam_ui_window))
            {
                HandlePveTeamMyTeamWindow window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pve_team_myteam_ui_window) as HandlePveTeamMyTeamWindow;
                window.StartAutoStart();
            }
        }
        else
        {
            // A failed check does not bump m_reqInd, but any pending timer still re-checks
            // IsCanAutoStart when it fires.
            m_autoStarTime = 0;
        }
    }

    /// <summary>
    /// All five must hold: the role is in the wait scene, it has a team, no tasks are loaded, every
    /// non-leader is ready with enough of the cost item, and the team is full. Example: five ready
    /// members but m_taskNum of 1 gives false.
    /// </summary>
    private bool IsCanAutoStart()
    {
        if (   PveTeamSys.Instance.CheckIsInWaitScene()
            && Instance.HasTeam() 
            && PveTeamTaskData.Instance.m_taskNum <= 0 
            && Instance.CheckAllReady()
            && Instance.MyTeamInfo.members.Count == N_MaxMember)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The type selects the flow: 0 starts the first task, 1 continues after the player confirms, 2
    /// handles a reconnect. The server scene id is stored for every type.
    /// </summary>
    public void InitPveTeamTask(List<TeamPVETask> task, long time, int type, int sceenID)
    {
        m_svrSceenID = sceenID;
        // Types 0 and 1 reset the running map; type 2 leaves it as it is for HandleReback to
        // inspect.
        if (type == 0 || type == 1)
        {
            CPveTeamRuningMap.Instance.Reset();
        }

        // Tasks must be loaded before GetCurrentTask so the current item reflects this
        // notification.
        PveTeamTaskData.Instance.InitTaskInfo(task);
        m_startTime = time;
        

        PveTeamTaskData.PveTeamTaskItem item = PveTeamTaskData.Instance.GetCurrentTask();

        if (type == 0)  // 玩家开始的任务
        {
            // 玩家开始的是第一个任务,不需要断线重连逻辑
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_GotoWaitDoor, m_myTeamInfo.difficul, null);
        }
        else if (type == 1)  // 玩家点击OK继续前进，开始后续的动作
        {
            // Type 1 sets m_reback true; only the branch with neither a running task nor a
            // finished one clears it again.
            CPveTeamRuningMap.Instance.m_reback = true;
            // A running task resolves its scene id from the running table, keyed by the task's map
            // id and the team difficulty.
            if (item.m_status == PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Running)
            {
                // 进入战斗
                ResPveTeamRunningID runlevel = new ResPveTeamRunningID(item.m_mapID, MyTeamInfo.difficul);
                ResPveTeamRunning runingdata = ResourceSys.Instance.GetEntry<ResPveTeamRunningList>(runlevel) as ResPveTeamRunning;
                m_sceenID = runingdata.screenid;

                PveTeamSys.Instance.EnterRunningMap();
            }
            else 
            {
                // 当前任务已经做完， 传的SceenID 为0，队伍第一个任务还未开始，进入到等待界面等待队长点开始按钮

                if (sceenID == 0)
                {
                    PveTeamTaskData.PveTeamTaskItem finishItem = PveTeamTaskData.Instance.GetLastOverTask();
                    if (null != finishItem)
                    {
                        ResPveTeamRunningID runlevel = new ResPveTeamRunningID(finishItem.m_mapID, MyTeamInfo.difficul);
                        ResPveTeamRunning runingdata = ResourceSys.Instance.GetEntry<ResPveTeamRunningList>(runlevel) as ResPveTeamRunning;
                        m_sceenID = runingdata.screenid;

                        // 进入 战斗场景
                        CPveTeamRuningMap.Instance.SetCurrentMapID(m_sceenID);
                        PveTeamSys.Instance.EnterRunningMap();
                    }
                    else
                    {
                        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_GotoWaitDoor, m_myTeamInfo.difficul, null);
                        CPveTeamRuningMap.Instance.m_reback = false;
                    }


                }
                else
                {
                    // A nonzero server scene id is used as given.
                    m_sceenID = sceenID;
                    PveTeamSys.Instance.EnterRunningMap();
                }

            }
        }
        else if (type == 2)  // reback
        {
            HandleReback(sceenID);
        }

        // Runs for every type so the wait window shows the new task progress.
        UpdateWaitWindow();  // 刷新等待界面的进度
    }


    // 玩家发生重新
    // 玩家在不同的情况下  需要 做不同的动作
    // 1,玩家不在副本内，进入相应的副本
    // 2，玩家在副本内，
    //           1，不该在Map中[任务已经结束, 并且不是队长]，退出Map
    //           2, 当前Map需要变换，change Map
    //           3，当前地图和现在需要的地图相同 [战斗完成，并且任务已经结束，领取奖励] ，不需要做任何动作，直接进入等待界面
    //       3 ，玩家在战斗地图中
    //           1，当前地图和现在需要的地图不同，进入相应的场景
    //           2，地图相同，并且战斗序号相同，不需要任何动作，战斗继续
    //           3，地图相同，其他情况
    //               1，  任务未完成， 退出战斗
    //               2，  任务已经完成， 不需要动作
    private void HandleReback(int sceenID)
    {

        // Raised first so listeners refresh this role's task state before the branching below.
        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_UpdateTaskInfo, null, null);  // 更改自己状态等相关信息
        PveTeamTaskData.PveTeamTaskItem item = PveTeamTaskData.Instance.GetCurrentTask();
        
        // Inside the running map, the leader resumes the battle if the task is running, or
        // otherwise syncs an exit to the members and checks for a map change. Outside it, a task
        // that is no longer running closes the result window, exits the level and syncs the exit;
        // a running task leaves nothing to do but clear m_reback.
        if (Instance.IsLeader())
        {
            if (CPveTeamRuningMap.Instance.CheckInRunningMap())
            {
                if (item.m_status == PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Running)  // 任务正在执行中，进入战斗
                {
                    PveTeamSys.Instance.HandleRebackBattle();
                }
                else // 任务已经执行结束，退出战斗，回到等待界面
                {
                    CPveTeamRuningMap.Instance.m_reback = false;
                    EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderSync, PveTeamSys.EnumTeamMessage.ETM_ExitLevel, null);
                    CPveTeamRuningMap.Instance.CheckNeedChangeMap();
                }
            }
            else
            {
                CPveTeamRuningMap.Instance.m_reback = false;
                if (item.m_status != PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Running)  // 不在战斗中
                {
                    // 不在相应场景汇总，也不在等待界面，退出队伍，回到初始场景
                    // 退出战斗，回到等待界面
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_result_ui_window, false, 0, "");
                    CPveTeamRuningMap.Instance.ExitLevel(false);
                    EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderSync, PveTeamSys.EnumTeamMessage.ETM_ExitLevel, null);
                }
            }
        }
        else  // 队员
        {
            // In the running map, a member rebuilds the current war before resuming a running
            // task. Otherwise it compares the server scene id with its own: if they differ it
            // syncs a map change and adopts the server's id, and if they match it only checks
            // whether the map needs changing.
            if (CPveTeamRuningMap.Instance.CheckInRunningMap())
            {
                if (item.m_status == PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Running)
                {
                    CPveTeamRuningMap.Instance.InitCurrentWar(); // 玩家刚进入战斗过程， 需要初始化地图
                    PveTeamSys.Instance.HandleRebackBattle();
                }
                else
                {
                    if (sceenID != m_sceenID)  // 需要更换场景
                    {
                        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_MemberSync, PveTeamSys.EnumTeamMessage.ETM_ChangeMap, null);
                        m_sceenID = sceenID;
                        CPveTeamRuningMap.Instance.m_reback = false;
                       
                    }
                    else 
                    {
                        CPveTeamRuningMap.Instance.m_reback = false;
                        CPveTeamRuningMap.Instance.CheckNeedChangeMap();
                        
                    }
                }

            }
            else if (CPveTeamRuningMap.Instance.CheckInWarMap())
            {
                if (item.m_status == PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Running)  // 任务执行中
                {
                    // Compares the local battle index with the task index. Equal means the battle
                    // continues, and a lower local index exits the level. Example: local index 2
                    // against task index 3 exits, while a higher local index does nothing.
                    if (CPveTeamBaseWar.m_index == item.m_index)  // 当前战斗序号等于，任务序号，战斗继续
                    {
                        CPveTeamRuningMap.Instance.m_reback = false;
                    }
                    else if (CPveTeamBaseWar.m_index < item.m_index) // 退出战斗，回到等待界面
                    {
                        CPveTeamRuningMap.Instance.m_reback = true;
                        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_MemberSync, PveTeamSys.EnumTeamMessage.ETM_ExitLevel, null);
                    }
                }
                else
                {
                    // A task that is no longer running adopts the server scene id and changes map.
                    m_sceenID = sceenID;
                    CPveTeamRuningMap.Instance.m_reback = true;
                    CPveTeamRuningMap.Instance.HandleChangeMap(false);
                }
            }
            else
            {
                // A member in neither map adopts the server scene id and enters the running map.
                m_sceenID = sceenID;
                CPveTeamRuningMap.Instance.m_reback = true;
                CPveTeamRuningMap.Instance.Enter();
            }
        }
    }

    /// <summary>
    /// Drops both the cached team list and this role's own team.
    /// </summary>
    public void Reset()
    {
        m_pveTeamList.Clear();
        ClearMyTeamInfo();
    }

    /// <summary>
    /// Resets fields of the existing team object instead of replacing it, then clears the
    /// other-members list and the task data.
    /// </summary>
    void ClearMyTeamInfo()
    {
        m_startTime = 0;
        m_myTeamInfo.teamID = 0;
        m_myTeamInfo.leader = 0;
        m_myTeamInfo.difficul = 0;
        m_myTeamInfo.members.Clear();
        m_myTeamInfo.status = 0;
        m_membersExceptSelfList.Clear();

        PveTeamTaskData.Instance.Clear();
    }

    /// <summary>
    /// nId is the key into the ResPve table, and the entry's cost id is resolved through PackSys.
    /// </summary>
    public Item GetCostItem(int nId)
    {
        ResPve respve = (ResPve)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPveList>(nId);
        return PackSys.CreateInstance().GetItem(respve.cost.id);
    }

    public int GetCostNum(int nId)
    {
        ResPve respve = (ResPve)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPveList>(nId);
        return respve.cost.num;
    }

    /// <summary>
    /// After ClearMyTeamInfo the leader is 0, so this is false for any nonzero role id.
    /// </summary>
    public bool IsLeader() // 自己是不是队长
    {
        return m_myTeamInfo.leader == CAccMgr.Instance.RID;
    }

    /// <summary>
    /// A leader counts as having a team without checking the team id. Anyone else needs a nonzero
    /// team id and its own rid in the member list.
    /// </summary>
    public bool HasTeam() // 自己有没有队伍
    {
        if (IsLeader())
        {
            return true;
        }
        else
        {
            if (m_myTeamInfo.teamID != 0 && m_myTeamInfo.members.Count != 0)
            {
                foreach (TeamPVEMember member in m_myTeamInfo.members)
                {
                    if (member.rid == CAccMgr.Instance.RID)
                    {
                        return true;
                    }
                }
            }


            return false;
        }
    }

    /// <summary>
    /// The comparison puts the leader first and orders the rest by ascending join time. Example:
    /// A(jtime 30), leader B(jtime 50) and C(jtime 10) sort to B, C, A, and A's slot becomes 3.
    /// </summary>
    private void SortMyTeamMembers()
    {
        // 队长置顶
        m_myTeamInfo.members.Sort(delegate(TeamPVEMember left, TeamPVEMember right)
        {
            if (left.rid == m_myTeamInfo.leader && right.rid != m_myTeamInfo.leader)
            {
                return -1;
            }
            else if (left.rid != m_myTeamInfo.leader && right.rid == m_myTeamInfo.leader)
            {
                return 1;
            }

            return left.jtime.CompareTo(right.jtime);
        });

        // 队伍中自己的序号
        if (IsLeader())
        {
            m_index = 1;
        }
        else
        {
            // Slots are 1-based. If this role is not in the list, m_index keeps its previous
            // value.
            for (int i = 0; i < m_myTeamInfo.members.Count; i++)
            {
                if (m_myTeamInfo.members[i].rid == CAccMgr.Instance.RID)
                {
                    m_index = i + 1;
                    break;
                }
            }
        }

        // Rebuilt after every sort so the list without self matches the sorted order.
        UpdateMembersList();
    }

    /// <summary>
    /// Orders by ascending status, then ascending member count. List.Sort is not stable, so teams
    /// that tie on both may swap places between refreshes.
    /// </summary>
    private void SortTeamList()
    {
        m_pveTeamList.Sort(delegate(TeamPVETeamAbsInfo left, TeamPVETeamAbsInfo right)
        {
            if (left.status != right.status)
            {

                return  left.status.CompareTo(right.status);
            }
            else
            {
                if (left.memberNum != right.memberNum)
                {
                    return left.memberNum.CompareTo(right.memberNum);
                }
                return 0;
            }
        } );
    }

    /// <summary>
    /// Does nothing unless the wait window is open.
    /// </summary>
    private void UpdateWaitWindow()
    {
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_wait_ui_window))
        {
            HandlePveTeamWaitWindow window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pve_team_wait_ui_window) as HandlePveTeamWaitWindow;
            window.UpdateTeamStatus();
        }
    }

    /// <summary>
    /// Does nothing unless the team detail window is open.
    /// </summary>
    private void UpdateMyTeamWindow()
    {
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_myteam_ui_window))
        {
            HandlePveTeamMyTeamWindow window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pve_team_myteam_ui_window) as HandlePveTeamMyTeamWindow;
            window.UpdateWindowStatus();
        }
    }

    /// <summary>
    /// Returns -1 only when the team object is null, which can happen only through the MyTeamInfo
    /// setter; after a clear it returns 0.
    /// </summary>
    public int GetSelfTeamID()
    {
        if (m_myTeamInfo != null)
        {
            return m_myTeamInfo.teamID;
        }

        return -1;
    }

    public string GetDiffculityStr()
    {
        return PveTeamSys.Instance.GetDiffStrByLev(m_myTeamInfo.difficul);
    }

    public string GetStartTimeStr()
    {
        // Elapsed time since m_startTime, formatted by TortaDorTools.
        return TortaDorTools.GetTimeStrMinSec(TortaDorTools.GetTimeInterval(m_startTime));
    }

    /// <summary>
    /// The leader always maps to 1, others to their sorted position plus one, and an unknown rid
    /// also falls back to 1. This matches m_index because the sorted list keeps the leader at slot
    /// 0.
    /// </summary>
    public int GetIndexByRid(long rid)
    {
        if (m_myTeamInfo != null)
        {
            if (m_myTeamInfo.leader == rid)
            {
                return 1;
            }

            for (int i = 0; i < m_myTeamInfo.members.Count; i++)
            {
                if (m_myTeamInfo.members[i].rid == rid)
                {
                    return i + 1;
                }
            }
        }

        return 1;
    }

    /// <summary>
    /// The same list instance is cleared and refilled, so anyone holding the result of
    /// GetMembersExceptSelf sees the update.
    /// </summary>
    void UpdateMembersList()
    {
        m_membersExceptSelfList.Clear();
        for (int i = 0; m_myTeamInfo != null && i < m_myTeamInfo.members.Count; i++)
        {
            if (m_myTeamInfo.members[i].rid != CAccMgr.Instance.RID)
            {
                m_membersExceptSelfList.Add(m_myTeamInfo.members[i]);
            }
        }
    }

    public List<TeamPVEMember> GetMembersExceptSelf()
    {
        return m_membersExceptSelfList;
    }

    /// <summary>
    /// Clears the start time and tasks, then re-runs CheckAutoStart after a delay of 10.0 so a
    /// full, ready team can start again.
    /// </summary>
    public void HandleFinishTask()
    {
        m_startTime = 0;
        PveTeamTaskData.Instance.Clear();

        // 恢复为匹配模式
        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            CheckAutoStart();

        }, 10.0f);
    }

    /// <summary>
    /// True only after the start notification set status 1; a clear resets it to 0.
    /// </summary>
    public bool CheckHasBegin()
    {
        return m_myTeamInfo != null && m_myTeamInfo.status == 1; 
    }

    /// <summary>
    /// False when no task is loaded.
    /// </summary>
    public bool CheckISDuringFight()
    {
        PveTeamTaskData.PveTeamTaskItem item = PveTeamTaskData.Instance.GetCurrentTask();
        return null != item && item.m_status == PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Running;
    }

    /// <summary>
    /// With no current task, m_sceenID keeps its old value.
    /// </summary>
    void InitSceenID()
    {
        PveTeamTaskData.PveTeamTaskItem item = PveTeamTaskData.Instance.GetCurrentTask();
        if(item != null)
        {
            ResPveTeamRunningID runlevel = new ResPveTeamRunningID(item.m_mapID, MyTeamInfo.difficul);
            ResPveTeamRunning runingdata = ResourceSys.Instance.GetEntry<ResPveTeamRunningList>(runlevel) as ResPveTeamRunning;
            m_sceenID = runingdata.screenid;
        }
    }

    /// <summary>
    /// The leader is exempt from both checks. Every other member needs status 1 and at least the
    /// difficulty's cost amount of hufu. Example: with a cost of 2, a ready member holding 1 makes
    /// this false. An empty member list gives true.
    /// </summary>
    public bool CheckAllReady()
    {
        ResPve respvedata = ResourceSys.Instance.GetEntry<ResPveList>(MyTeamInfo.difficul) as ResPve;

        for (int i = 0; i < MyTeamInfo.members.Count; i++)
        {
            if (MyTeamInfo.members[i].rid != MyTeamInfo.leader)
            {
                if (MyTeamInfo.members[i].status != 1)
                {
                    return false;
                }
                if (MyTeamInfo.members[i].hufu < respvedata.cost.num)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Returns an empty string when the leader is not in the member list.
    /// </summary>
    public string GetLeaderName()
    {
        for (int i = 0; i < MyTeamInfo.members.Count; i++)
        {
            if (MyTeamInfo.members[i].rid == MyTeamInfo.leader)
            {
                return MyTeamInfo.members[i].name;
            }
        }

        return "";
    }

    /// <summary>
    /// Checks every member, the leader included, against the difficulty's suggested fight value.
    /// </summary>
    public bool CheckHasLowFightMember()
    {
        ResPve respvedata = ResourceSys.Instance.GetEntry<ResPveList>(MyTeamInfo.difficul) as ResPve;

        for (int i = 0; i < MyTeamInfo.members.Count; i++)
        {
            if (MyTeamInfo.members[i].fight < respvedata.suggestFight)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Changes only the local copy; no request is sent.
    /// </summary>
    public void SetRoomPwd(int pwd)
    {
        MyTeamInfo.passwd = pwd;
    }

    public List<TeamPVETeamAbsInfo> PveTeamList
    {
        get { return m_pveTeamList; }
        set { m_pveTeamList = value; }
    }

    public TeamPVETeamInfo MyTeamInfo
    {
        get { return m_myTeamInfo; }
        set { m_myTeamInfo = value; }
    }

    /// <summary>
    /// 1-based slot of this role in the sorted member list, set by SortMyTeamMembers and
    /// ReqCreateTeam.
    /// </summary>
    public int m_index { get; private set; }
	/// <summary>
	/// Scene id for the running map, derived from task data or adopted from the server during
	/// reconnects.
	/// </summary>
	public int m_sceenID { get; private set; }
    /// <summary>
    /// Scene id passed to the most recent InitPveTeamTask call, stored before any branching.
    /// </summary>
    public int m_svrSceenID { get; private set; }

    List<TeamPVETeamAbsInfo> m_pveTeamList = new List<TeamPVETeamAbsInfo>();
    /// <summary>
    /// Created once here, so the team object is non-null unless the setter replaces it or
    /// InitMyTeamInfo installs another object.
    /// </summary>
    TeamPVETeamInfo m_myTeamInfo = new TeamPVETeamInfo();
    List<TeamPVEMember> m_membersExceptSelfList = new List<TeamPVEMember>();
}
