using tortador;

/// <summary>
/// Team dungeon (组队副本) flow: the wait scene, the running map, the local player of the team game
/// type and the leader's messages to the members. Team data itself is in PveTeamDataMgr, the tasks
/// in PveTeamTaskData.
/// </summary>
public class PveTeamSys : ISystem
{
    /// <summary>
    /// Messages the leader sends the members (PveTeamSys_LeaderSync out, PveTeamSys_MemberSync in).
    /// </summary>
    public enum EnumTeamMessage
    {
        ETM_EnterRunningMap,
        ETM_AcceptTask,
        ETM_ExitLevel,
        ETM_ChangeMap,
        ETM_LevelStatus,
        ETM_EnterWar,
    }

    public static PveTeamSys Instance;
    CPlayer m_player;
    bool m_leaderEnterRunningMap;

    public override void Init()
    {
        Instance = this;
        base.Init();
        EventSys.Instance.AddHander(EEventType.PveTeamSys_LeaderSync, (id, p1, p2) => SendLeaderSync((EnumTeamMessage)p1, p2 as string));
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC, OnMemberSync);
    }

    public override void Reset()
    {
        Clear();
    }

    /// <summary>
    /// The running map's walk and war go on each frame.
    /// </summary>
    public override void SysUpdate()
    {
        CPveTeamRuningMap.Instance.Update();
    }

    public void Clear()
    {
        m_player = null;
        m_leaderEnterRunningMap = false;
    }

    /// <summary>
    /// Only the leader's messages go out; the server echoes the message to the members.
    /// </summary>
    void SendLeaderSync(EnumTeamMessage type, string msg)
    {
        if (!PveTeamDataMgr.Instance.IsLeader())
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.teamPVEMemberSync = new CSTeamPVEMemberSync();
        body.teamPVEMemberSync.type = (int)type;
        body.teamPVEMemberSync.text = msg ?? "";
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC, body, null);
    }

    void OnMemberSync(SCPackage msg)
    {
        CSTeamPVEMemberSync sync = msg.body.teamPVEMemberSync;
        if (sync == null || PveTeamDataMgr.Instance.IsLeader())
        {
            return;
        }
        int type = sync.type;
        string text = sync.text;
        if ((EnumTeamMessage)type == EnumTeamMessage.ETM_EnterWar)
        {
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_EnterWar, int.Parse(text));
            return;
        }
        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_MemberSync, (EnumTeamMessage)type, text);
    }

    public void InitPlayer(CPlayer player)
    {
        m_player = player;
    }

    public CPlayer GetPlayer()
    {
        return m_player;
    }

    /// <summary>
    /// In the run's game state: the game type stays the run's after that state is left for the
    /// waiting scene (a JuXianZhuangState).
    /// </summary>
    public bool CheckISPveTeam()
    {
        return GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_PveTeam;
    }

    public bool CheckIsInWaitScene()
    {
        return SceneManager.Instance.m_curSceneType == (int)SceneType.PveTeamWait;
    }

    public void EnterWaitScene()
    {
        SceneManager.Instance.Enter(SceneType.PveTeamWait);
    }

    public void EnterRunningMap()
    {
        m_leaderEnterRunningMap = PveTeamDataMgr.Instance.IsLeader();
        CPveTeamRuningMap.Instance.Enter();
    }

    public bool CheckLeaderEnterRunningMap()
    {
        return m_leaderEnterRunningMap;
    }

    /// <summary>
    /// The leader reached the war portal: the war starts for everyone (TASK_START_NOTIFY) and the
    /// members are told to go through the portal of that war.
    /// </summary>
    public void HandleLeaderStartBattle()
    {
        PveTeamTaskData.PveTeamTaskItem war = PveTeamTaskData.Instance.GetCurrentWar();
        if (war == null)
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.teamPVETaskStart = new CSTeamPVETaskStart();
        body.teamPVETaskStart.idx = war.m_index;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_TASK_START, body, null);
        SendLeaderSync(EnumTeamMessage.ETM_EnterWar, war.m_index.ToString());
        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_EnterWar, war.m_index);
    }

    /// <summary>
    /// Back into a war that is running (reconnect): the server answers with the war's start notify,
    /// and the war is entered through its portal as a member's is.
    /// </summary>
    public void HandleRebackBattle()
    {
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_TASK_REBACK, new CSPackageBody(), (SCPackage msg) =>
        {
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_RebackWar, msg.body.teamPVETaskStartNotify);
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_EnterWar, msg.body.teamPVETaskStartNotify.idx);
        });
    }

    /// <summary>
    /// In the running map: when the team's current task is a running war, back into it.
    /// </summary>
    public void CheckNeedRebackToWar()
    {
        if (PveTeamDataMgr.Instance.CheckISDuringFight())
        {
            HandleRebackBattle();
        }
    }

    /// <summary>
    /// All wars are over: the result window shows the whole run (state 1); leaving it ends the run.
    /// </summary>
    public void HandleFinishTask()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_result_ui_window, RessType.RT_FightWindow, true, 1, "");
    }

    /// <summary>
    /// A member came into the running map: its scene is the leader's view (entered without a request).
    /// </summary>
    public void HandleMemberEnter()
    {
        SceneManager.Instance.Enter(CPveTeamRuningMap.Instance.GetCurrentMapID(), false);
    }

    public void HandleBeInvited(int teamID, int difficult, int pwd, System.Action cb)
    {
        PveTeamDataMgr.Instance.ReqJoinTeam(teamID, difficult, pwd);
        if (cb != null)
        {
            cb();
        }
    }

    public void InviteFriends(long rid)
    {
        CSPackageBody body = new CSPackageBody();
        body.teamPVEInvite = new CSTeamPVEInvite();
        body.teamPVEInvite.rid = rid;
        body.teamPVEInvite.teamID = PveTeamDataMgr.Instance.GetSelfTeamID();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_INVITE, body, null);
    }

    /// <summary>
    /// Difficulty 1 to 6 is shown as its number.
    /// </summary>
    public string GetDiffStrByLev(int lev)
    {
        return lev.ToString();
    }
}
