/*
 * Drives the client side of a scheduled team PvP event. It derives the event's join, start, war
 * and over times from table constants and server data, keeps the phase in m_currentState, and
 * moves the local player between the wait scene and a real-time battle. A match push leads through
 * StartBattle, the PvP connection and GetBattleInfo to EnterBattle. A result push leads back
 * through HandleBackWaitScene to HandleEnterDone, whose info request feeds InitStat and then
 * either StartBattle again or EnterWaitScene. Timer callbacks re-check m_currentState before
 * acting, so a later state change makes them do nothing. Init must run first, and InitSelf before
 * any battle step.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;
using System;

/// <summary>
/// Instance is set in Init. All times below are integer seconds on the TimerSys clock, the scale
/// InitEventTime relies on when it subtracts a TotalSeconds span from GetCurrentDateTime.
/// </summary>
public class CTigerVsDragonSys : ISystem
{
    public GameObject m_selfGB = null;
    public CPlayer m_selfPlayer = null;
    /// <summary>
    /// Default only: ReadTable overwrites it from the constants table, and HandleResult clamps the
    /// floor counter to it.
    /// </summary>
    public int M_MAX_FLOORS = 10;

    /// <summary>
    /// Position saved before the player is moved into battle; HandleBackWaitScene and the timeout
    /// callback put the player back here.
    /// </summary>
    private Vector3 m_enterPos = Vector3.zero;
    EnumTVD m_currentState = EnumTVD.ETVD_None;
    /// <summary>
    /// Starts at 1 and is reset to 1 by ClearEvent; server info and won battles change it.
    /// </summary>
    public int m_currentFloors = 1;
    public int m_currentRound = 0;
    /// <summary>
    /// After InitMatchInfo this is the team holding the local player's RID, whatever colour the
    /// server gave it; if neither list holds it, it is the second list passed in.
    /// </summary>
    public List<TeamPvpMatchInfo> m_leftMembers = new List<TeamPvpMatchInfo>();
    public List<TeamPvpMatchInfo> m_rightMembers = new List<TeamPvpMatchInfo>();
    public int m_win_num = 0;
    public int m_lose_num = 0;
    public int m_con_win_num = 0;
    /// <summary>
    /// One (x, y) pair per weekly slot, where x is the join offset and y the start offset, both in
    /// seconds from the week start that InitEventTime computes; InitEventTime scans them in list
    /// order.
    /// </summary>
    public List<Vector2> m_eventTime = new List<Vector2>();
    public int m_eventJoinBeginTime = 0;
    public int m_eventBeginTime = 0;
    public int m_eventOverTime = 0;
    public int m_matchBeginTime = 0;
    public int m_warBeginTime = 0;
    public int m_warEndTime = 0;
    /// <summary>
    /// Set from server info and by HandleSelfReadySuc; InitStat uses it to tell a running war the
    /// player joined from one the player is not in.
    /// </summary>
    bool m_hasReady = false;
    /// <summary>
    /// RIDs of players still alive on each side, filled by AddLiveNum without duplicates and pruned
    /// by HandleKill.
    /// </summary>
    public List<long> m_leftLiveIDLs = new List<long>();
    public List<long> m_rightLiveIDLs = new List<long>();
    /// <summary>
    /// Set only when the self-ready event arrives; the delayed check in StartBattle treats false as
    /// a failed entry.
    /// </summary>
    bool m_enterPvpScene = false;
    CResourceClearTool m_ressClearTool = new CResourceClearTool();
    CWaitWindowViewData m_waitWinData = null;
    /// <summary>
    /// Rounds per event; default 2, overwritten by ReadTable.
    /// </summary>
    int M_MAX_ROUND = 2;
    public SCTeamPvpWarEndPush m_eventEndData = null;
    public CTVDResult m_BattleResult = new CTVDResult();
    /// <summary>
    /// Marks that the player is headed for or in the wait scene even before the scene type
    /// switches, so CheckIsInWaitScene and HandleNetReconnect can see it during loading.
    /// </summary>
    bool m_enterInWaitScene = false;
    public bool m_warBegin = false;
    /// <summary>
    /// Guards SysUpdate so one overdue phase triggers at most one reconnect until the timer clears
    /// the flag.
    /// </summary>
    bool m_hasHandleTimeOut = false;
    public static CTigerVsDragonSys Instance { get; private set; }

    /// <summary>
    /// True from StartBattle until the ready event, a timeout, or a return to the wait scene;
    /// HandleNetReconnect returns early in the battle and loading branches while it is set.
    /// </summary>
    public bool m_isConnectingPvpSvr = false;

    public override void Init()
    {
        base.Init();
        Instance = this;
        SetEvtListener();
        // ReadTable also computes the first event schedule and over time, so it runs before any
        // state check can use them.
        ReadTable();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        // Only the Matching and Over phases are polled for a server push that is overdue.
        if (m_currentState == EnumTVD.ETVD_Matching || m_currentState == EnumTVD.ETVD_Over)
        {
            // Checks once every 60 frames instead of every frame.
            if (Time.frameCount % 60 == 0)
            {
                if (!m_hasHandleTimeOut)
                {
                    // Overdue means more than five seconds past the expected war begin while
                    // matching, or past the event over time once over; e.g. warBegin 1000 and now
                    // 1006 while Matching triggers a reconnect.
                    bool isOverTime = m_currentState == EnumTVD.ETVD_Matching && TimerSys.Instance.GetCurrentDateTime() > m_warBeginTime + 5;
                    isOverTime = isOverTime || m_currentState == EnumTVD.ETVD_Over && TimerSys.Instance.GetCurrentDateTime() > m_eventOverTime + 5;
                    if (isOverTime)
                    {
                        // The flag is set before the reconnect call and cleared by a timer with
                        // left time 10, so overdue checks in between are skipped.
                        m_hasHandleTimeOut = true;
                        HandleNetReconnect();
                        TimerSys.Instance.AddUniqueTimerEventByLeftTime(() => 
                        {
                            m_hasHandleTimeOut = false;
                        }, 10);
                    }
                }
            }
        }
    }

    void ReadTable()
    {
        // Table values are truncated by the int cast.
        M_MAX_FLOORS = (int)ConstantsData.GetValue(811310);
        // Four weekly slots, each pairing a join offset with a start offset.
        m_eventTime.Add(new Vector2(ConstantsData.GetValue(811312), ConstantsData.GetValue(811313)));
        m_eventTime.Add(new Vector2(ConstantsData.GetValue(811314), ConstantsData.GetValue(811315)));
        m_eventTime.Add(new Vector2(ConstantsData.GetValue(811316), ConstantsData.GetValue(811317)));
        m_eventTime.Add(new Vector2(ConstantsData.GetValue(811318), ConstantsData.GetValue(811319)));
        M_MAX_ROUND = (int)ConstantsData.GetValue(811311);
        // Both steps depend on m_eventTime and M_MAX_ROUND set just above, so the reads must come
        // first.
        InitEventTime();
        InitOverTime();
    }

    void SetEvtListener()
    {
        // Logic-server pushes: match found, server-set schedule, finish reward, a member leaving,
        // and event end.
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_TEAM_PVP_MATCH_PUSH, HandleMatchSuccess);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PVP_GM_ENTER_PUSH, HandleGMTimePush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_TEAM_PVP_FINISH_PUSH, HandleBattleFinish);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_TEAM_PVP_ROLE_LEAVE_PUSH, HandleMemberLeavePush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PVP_INFO_WAR_END_PUSH, (tortador.SCPackage msg) => { HandleEventOver(msg.body.teamPvpWarEndPush); });
        // Local events carry their payloads as object and are cast back to the expected type
        // inside each handler; a payload of another type would throw there.
        EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadSuc, (EEventType eventid, System.Object o1, System.Object o2) => { HandleSelfReadySuc((tortador.SCPackage)o1); });
        EventSys.Instance.AddHander(EEventType.NetReconnectSuccess, (EEventType eventid, System.Object o1, System.Object o2) => { HandleNetReconnect(); });
        EventSys.Instance.AddHander(EEventType.Msg_Exit_Tiger_Dragon, (EEventType eid, System.Object p1, System.Object p2) => { HandleExitGame(); });
        EventSys.Instance.AddHander(EEventType.RTBattle_OtherKilled, (EEventType eventID, System.Object p1, System.Object p2) => { HandleKill((tortador.SCPackage)p1); });
        EventSys.Instance.AddHander(EEventType.RTPVP_BattleBegin, (EEventType eventID, System.Object o1, System.Object o2) => { HandleBattleBegin(); });
        EventSys.Instance.AddHander(EEventType.RTPVP_CreatePlayer, (EEventType eventid, System.Object o1, System.Object o2) => { HandleCreatePlayer((CRTPVPPlayerData)o1); });
        EventSys.Instance.AddHander(EEventType.RTPVP_NetReconnectSuc, (EEventType eventid, System.Object o1, System.Object o2) => { HandleRTPvpNetReconnect((List<ChanllengeObject>)o1); });
    }

    void StartBattle(string ip, double port)
    {
        // State is set to Fighting before connecting, so timer callbacks waiting on other states
        // do nothing.
        m_currentState = EnumTVD.ETVD_Fighting;
        // Cleared so the timeout below passes only once HandleSelfReadySuc fires for this
        // connection.
        m_enterPvpScene = false;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_match_success_ui_window, RessType.RT_FightWindow, true);
        LeaveWaitScene();
        m_isConnectingPvpSvr = true;
        // GetBattleInfo runs only on a successful connect; a failed connect is not retried here
        // and ends up in the timeout below.
        RealTimePVPSys.Instance.CreateConnect(ip, (int)port, (bool isConnected) =>
        {
            if (isConnected)
            {
                GetBattleInfo();
            }
        }, RegPvpNetMsg);

        // If the ready event has not arrived when this timer fires, the entry is treated as failed
        // and HandleReadyTimeOut offers the way back.
        TimerSys.Instance.AddUniqueTimerEventByLeftTime(() =>
        {
            if (!m_enterPvpScene)
            {
                HandleReadyTimeOut();
            }
        }, 15);
    }

    private void RegPvpNetMsg()
    {
        // Passed to CreateConnect as its registration callback: the battle result push, a push
        // routed to PlayerRageSys by its numeric command id, and battle chat.
        RealTimePVPSys.Instance.RegPvpPush( CS_CMD.SC_PVP_CMD_BATTLE_RESULT_PUSH, HandleResult);
        RealTimePVPSys.Instance.RegPvpPush((CS_CMD)472021, (tortador.SCPackage msg) => { PlayerRageSys.Instance.RecvPlayerRage(msg); });
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_LOGIC_CMD_CHAT_TEAM_PVP_WAR_PUSH, CChatSys.Instance.AddRTPVPBattleAreaChatItem);
    }
    public void Leave()
    {
        // Clears end-of-event data and both flags, then exits the wait scene only if it is the
        // current scene.
        m_eventEndData = null;
        m_enterInWaitScene = false;
        m_isConnectingPvpSvr = false;
        if (SceneManager.Instance.m_curSceneType == (int)SceneType.TigerVsDragonWait)
        {
            SceneManager.Instance.Exit(false);
        }
    }

    void InitMatchInfo(int floor, int round, List<TeamPvpMatchInfo> left, List<TeamPvpMatchInfo> right)
    {
        m_currentFloors = floor;
        m_currentRound = round;
        bool hasLeft = false;
        // Searches the first (red) list for the local RID; e.g. red [A, B] and blue [C, self]
        // gives left = blue and right = red.
        for (int i = 0; i < left.Count; i++ )
        {
            if (left[i].rid == CAccMgr.Instance.RID)
            {
                hasLeft = true;
                break;
            }
        }
        if (hasLeft)
        {
            m_leftMembers = left;
            m_rightMembers = right;
        }
        else
        {
            m_leftMembers = right;
            m_rightMembers = left;
        }
    }

    void HandleMatchSuccess(SCPackage msg)
    {
        // The war-begun flag is cleared even when the push is ignored.
        m_warBegin = false;
        // Match pushes that arrive outside the wait scene are dropped.
        if (CheckIsInWaitScene())
        {
            m_currentState = EnumTVD.ETVD_Fighting;
            if (msg != null && msg.body != null && msg.body.teamPvpMatchPush != null)
            {
                SCTeamPvpMatchPush rsp = msg.body.teamPvpMatchPush;
                InitMatchInfo(rsp.curr_layer, rsp.curr_turn, rsp.red_members, rsp.blue_members);
                // The previous result is cleared before the new battle starts, so members and
                // reward from the last battle are not kept.
                m_BattleResult.Clear();
                StartBattle(rsp.ip, rsp.port);
            }
        }
    }

    void HandleGMTimePush(SCPackage msg)
    {
        // A schedule push starts a new event run, so old end data is discarded.
        m_eventEndData = null;
        if (CheckIsInWaitScene())
        {
            if (msg != null && msg.body != null && msg.body.teamPvpEnterPush != null)
            {
                InitEventTime(msg.body.teamPvpEnterPush.join_time, msg.body.teamPvpEnterPush.start_time);

                // Existing wait window data is reused and only its times updated; a team list is
                // created if missing so the Lua side gets a non-null list.
                if (m_waitWinData == null)
                {
                    m_waitWinData = new CWaitWindowViewData();
                }
                m_waitWinData.m_joinTime = m_eventJoinBeginTime;
                m_waitWinData.m_matchStartTime = m_eventBeginTime;
                if (m_waitWinData.m_selfTeam == null)
                {
                    m_waitWinData.m_selfTeam = new List<TeamPvpMatchInfo>();
                }
                EventSys.Instance.AddEventNow(EEventType.Msg_Update_TeamData_Lua, m_waitWinData);
                // State drops to None, and a timer at the new start time moves it to WaitMatch
                // unless something else changed the state first.
                m_currentState = EnumTVD.ETVD_None;
                TimerSys.Instance.AddUniqueTimerEventByDestTime(() =>
                {
                    if (m_currentState == EnumTVD.ETVD_None)
                    {
                        m_currentState = EnumTVD.ETVD_WaitMatch;
                    }
                }, m_eventBeginTime);
            }
        }
    }

    void HandleBattleFinish(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.teamPvpFinishPush != null)
        {
            // Only records the reward in m_BattleResult; nothing is shown here.
            m_BattleResult.InitReward(msg.body.teamPvpFinishPush);
        }
    }

    void HandleMemberLeavePush(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.teamPvpRoleLeavePush != null)
        {
            // Forwards the leaving player's RID to a function of the named Lua system.
            var d = GameRoot.Instance.GetLuaSystem("RTPVP_DragonTigerSys");
            d.CallLuaFunc("SomeOneBattleLeave", msg.body.teamPvpRoleLeavePush.rid);
        }
    }

    void AddLiveNum(long rid, int group)
    {
        // Any group value other than left or right is ignored, and Contains keeps each RID once.
        if (group == (int)CRTPVPPlayerData.EnumPvpGroup.EPG_Left)
        {
            if (!m_leftLiveIDLs.Contains(rid))
            {
                m_leftLiveIDLs.Add(rid);
            }
        }
        else if (group == (int)CRTPVPPlayerData.EnumPvpGroup.EGP_Right)
        {
            if (!m_rightLiveIDLs.Contains(rid))
            {
                m_rightLiveIDLs.Add(rid);
            }
        }
    }

    void GetBattleInfo()
    {
        // Asks the PvP server for the battle snapshot; the success handler builds the battle, the
        // failure handler reports a timeout.
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_BATTLE_ENTER
            , null
            , (tortador.SCPackage msg) =>
        {
            // Lists are cleared first so the live counts are rebuilt for this battle.
            m_leftLiveIDLs.Clear();
            m_rightLiveIDLs.Clear();
            if (msg.body != null && msg.body.battleEnter != null)
            {
                m_warEndTime = msg.body.battleEnter.end_time;
                // War begin is derived back from the server end time, e.g. end 5000 with a span of
                // 300 gives 4700.
                m_warBeginTime = m_warEndTime - (int)ConstantsData.GetValue(811307);
                // Both callbacks apply HandleHPScale, one to each creature data handed to it and
                // one to the local player.
                RealTimePVPSys.Instance.StartNewPVP( RealTimePVPSys.EnumRTPVPType.EPPT_TigerVsDragon, (object cdata) => { HandleHPScale((CreatureData)cdata); }, () => { HandleHPScale(CPlayer.GetSelf()); });
                RealTimePVPSys.Instance.m_data.AddPlayer(msg.body.battleEnter.units);
                CCardSys.Instance.UpdateCurrentFightCard(CCardSys.CardTeamType.ECCT_TigerVsDragon);
                SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
                CChatSys.Instance.SetCurAreaChatType(CChatSys.AreaChatType.TigerVsDragon);
                CChatSys.Instance.SetCurTeamChatType(CChatSys.TeamChatType.TigerVsDragon);
            }
            // EnterBattle runs even when the snapshot body is missing, so the scene switch still
            // happens.
            EnterBattle();
        }, (tortador.SCPackage msg) =>
        {
            HandleReadyTimeOut();
        });
    }

    void CloseWin()
    {
        // Closes windows that must not stay over the battle; the card select window is closed only
        // if it is open.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "main_ui_window");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "new_pvp_invite_ui_window");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "new_pvp_wInviteSet_ui_window");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "tiger_vs_dragon_team_ui_window");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_emotion_ui_window, false);
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.cardSelect_ui_window))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false);
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_award_ui_window, false);
    }

    void EnterBattle()
    {
        // With this flag cleared, CheckIsInWaitScene depends on the scene type alone.
        m_enterInWaitScene = false;
        // Any exception in the setup is sent to the server log and swallowed, so the ready check
        // below still runs.
        try
        {
            // m_ressClearTool is initialised here and cleared in ClearBattle, bracketing the
            // battle's resources.
            m_ressClearTool.Init();
            TransferToWar();
            InitOtherPlayer();
            CloseWin();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_play_ui_window, RessType.RT_FightWindow, true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window, true, 1);
            // The joystick state is sent off, the extra joystick transform recovered, then the
            // state sent on, in that order.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_HandeJoyStickStat, false, true);
            EventSys.Instance.AddEventNow(EEventType.RecoveryExtraJostickTrans);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_HandeJoyStickStat, true, true);
            EventSys.Instance.AddEventNow(EEventType.Msg_Set_PlayWindow_Chat_Stat, false);

            // Buffs are cleared and HP refilled to the max total so the player starts the battle
            // at full health.
            CBuffSys.Instance.ClearBuff();
            CAttributeDataMgr.RemoveBuff(CPlayer.GetSelf());
            EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, true);
            CPlayer.GetSelf().m_currentHP = (long)CPlayer.GetSelf().m_maxHP.m_totalValue;

            EventSys.Instance.AddEventNow(EEventType.UI_Msg_ClearCD);
            // Unloads unused assets and forces a collection after the switch.
            Resources.UnloadUnusedAssets();
            System.GC.Collect();

            EventSys.Instance.AddEventNow(EEventType.ViewToWar);
        }
        catch (System.Exception e)
        {
            CNetSys.Instance.SendImportantLogWithBugly(true, "[Exception]" + e.ToString());
        }
        // The self-ready event is raised only while the war has not yet begun; an entry after war
        // begin skips it.
        if (m_warBeginTime > TimerSys.Instance.GetCurrentDateTime())
        {
            EventSys.Instance.AddEventNow(EEventType.RTPVP_SelfReady);
        }
    }

    void LeaveWaitScene()
    {
        EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false);
        EventSys.Instance.AddEventNow(EEventType.SelfLeaveScene, true);
    }

    void TransferToWar()
    {
        // Saves where the player stood in the wait scene before handing the player to
        // RealTimePVPSys; the Transfering state is later reset to Idle by HandleSelfReadySuc or
        // HandleBackWaitScene.
        if (m_selfPlayer != null)
        {
            m_enterPos = m_selfGB.transform.position;
            RealTimePVPSys.Instance.InitSelf(m_selfPlayer);
            m_selfPlayer.CreatureState = Creature.CreatureGameState.CGS_Transfering;
        }
    }

    void HandleHPScale(CreatureData cdata)
    {
        // Multiplies the max HP scale by a table factor, then sets current HP to the max total
        // read after that change; e.g. a factor of 3 turns a scale of 1 into 3.
        cdata.m_maxHP.m_totalScale *= ConstantsData.GetValue(811306);
        cdata.m_currentHP = (long)cdata.m_maxHP.m_totalValue;
    }

    void HandleKill(SCPackage msg)
    {
        // Only kills in this event's battle type with a full payload are handled.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.EPPT_TigerVsDragon
            && msg != null &&msg.body != null && msg.body.battleKillPush != null)
        {
            // Death is applied first; the live lists are pruned only if player data for the killed
            // RID exists.
            RealTimePVPSys.Instance.HandlePlayerDeath(msg.body.battleKillPush.be_kill);
            CRTPVPPlayerData cData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(msg.body.battleKillPush.be_kill);
            if (cData != null)
            {
                if (cData.m_group == CRTPVPPlayerData.EnumPvpGroup.EPG_Left)
                {
                    if (m_leftLiveIDLs.Contains(msg.body.battleKillPush.be_kill))
                    {
                        m_leftLiveIDLs.Remove(msg.body.battleKillPush.be_kill);
                    }
                }
                else if (cData.m_group == CRTPVPPlayerData.EnumPvpGroup.EGP_Right)
                {
                    if (m_rightLiveIDLs.Contains(msg.body.battleKillPush.be_kill))
                    {
                        m_rightLiveIDLs.Remove(msg.body.battleKillPush.be_kill);
                    }
                }

                // The play window is refreshed after each handled kill.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_play_ui_window, RessType.RT_FightWindow, true, 1);
            }
        }
    }

    void RecoveryWeapon()
    {
        // If the play window is showing a secondary weapon, the main weapon set's buff is applied
        // and the weapon UI events are sent; otherwise nothing changes.
        HandlePlayWindow playWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.play_ui_window) as HandlePlayWindow;
        if (playWindow != null)
        {
            if (!playWindow.m_IsMainWeapon)
            {
                CBuffSys.Instance.HandleWeaponTypeBuff(EquipSys.Instance.GetCurMainWeaponSet(), m_selfPlayer);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_ClearCD);
                EventSys.Instance.AddEventNow(EEventType.ChangeWeaponBtnBg, 0);
                EventSys.Instance.AddEventNow(EEventType.ChangeWeaponEnd, CAccMgr.Instance.RID);
            }
        }
    }

    void HandleResult(SCPackage msg)
    {
        // The connection is closed before any check, so it closes even when the result is ignored.
        m_hasReady = false;
        RealTimePVPSys.Instance.CloseConnect();
        // The rest runs only in the game state during this event's battle type.
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.EPPT_TigerVsDragon)
        {
            if (msg != null && msg.body != null && msg.body.battleResultPush != null)
            {
                m_BattleResult.Init(msg.body.battleResultPush);
                if (m_BattleResult.m_win)
                {
                    // A win raises the floor, capped at M_MAX_FLOORS; e.g. with max 10, a win on
                    // floor 10 stays at 10.
                    m_currentFloors++;
                    if (m_currentFloors > M_MAX_FLOORS)
                    {
                        m_currentFloors = M_MAX_FLOORS;
                    }
                }
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_play_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_rusult_ui_window, RessType.RT_FightWindow, true);
            // Restores the weapon, returns the player and clears the battle, then requests fresh
            // info to pick the next phase.
            RecoveryWeapon();
            HandleBackWaitScene();
            HandleEnterDone();
        }
    }

    void HandleSelfReadySuc(SCPackage msg)
    {
        // Ignored unless the current PvP is this event.
        if (RealTimePVPSys.Instance.CheckIsTigerVsDragon())
        {
            // Setting this makes the timeout armed in StartBattle do nothing.
            m_enterPvpScene = true;
            m_hasReady = true;
            AddLiveNum(CAccMgr.Instance.RID, (int)RealTimePVPSys.Instance.m_data.m_selfGroup);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_play_ui_window, RessType.RT_FightWindow, true, 1);
            // Ends the Transfering state set by TransferToWar.
            m_selfPlayer.CreatureState = Creature.CreatureGameState.CGS_Idle;
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
            m_isConnectingPvpSvr = false;
        }
    }

    void HandleBackWaitScene()
    {
        // Position is restored only when the player is not parented to an object named P_mount01.
        if (null == m_selfGB.transform.parent || m_selfGB.transform.parent.name != "P_mount01")
        {
            m_selfGB.transform.position = m_enterPos;
        }
        m_selfPlayer.CreatureState = Creature.CreatureGameState.CGS_Idle;
        m_selfPlayer.m_fightLogic.ClearAttack(false);
        // The CharacterController is re-enabled if present.
        UnityEngine.CharacterController selfCC = m_selfGB.GetComponent<UnityEngine.CharacterController>();
        if (selfCC != null)
        {
            selfCC.enabled = true;
        }
        EventSys.Instance.AddEventNow(EEventType.MoveCamera, "", false);
        // The player is resurrected and the attack state cleared before the battle data is
        // dropped.
        m_selfPlayer.HandlePlayerResurrect(0, false);
        ClearBattle();
    }

    void ClearBattle()
    {
        // Notifies listeners, releases resources tracked since EnterBattle, closes and resets the
        // PvP connection, then frees memory; after HandleResult the connection is closed a second
        // time here.
        EventSys.Instance.AddEventNow(EEventType.Tiger_Vs_Dragon_Back_To_Wait);
        m_ressClearTool.Clear();
        RealTimePVPSys.Instance.CloseConnect();
        RealTimePVPSys.Instance.ResetData();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    void InitOtherPlayer()
    {
        // Other players are initialised only for this event type.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.EPPT_TigerVsDragon)
        {
            RealTimePVPSys.Instance.InitOtherPlayers(true);
        }
    }

    void HandleExitGame()
    {
        // Leaves the scene, returns to the main city state and clears this event's area chat.
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.SelfLeaveScene);
        GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
        SceneManager.Instance.Exit();
        CChatSys.Instance.ClearAreaChatDatByType(CChatSys.AreaChatType.TigerVsDragon);
    }

    public float GetCoef(int attackerFight, int defenserFight)
    {
        // Delegates to the shared coefficient calculation with four table constants used only for
        // this event.
        return CAttackDamageCaculate.Instance.GetCoef(attackerFight, defenserFight, ConstantsData.GetValue(811301), ConstantsData.GetValue(811305), ConstantsData.GetValue(811303), ConstantsData.GetValue(811302));
    }

    public void Enter()
    {
        // Does nothing unless the function is open.
        if (WindowRoot.CheckHasOpen(EnumFunctionID.TigerVsDraon))
        {
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_TIGER_VS_DRAGON);
            // From the solo world boss scene the forced state change is sent; otherwise the normal
            // one.
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && SceneManager.Instance.m_curSceneType == (int)SceneType.PvpWorldBossAlone)
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameStateForce, EGameStateType.GameState, "TigerVsDragon");
            }
            else
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameState, EGameStateType.GameState, "TigerVsDragon");
            }
            GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
        }
    }

    public void InitSelf(GameObject selfGB)
    {
        // Must run before battle steps; HandleBackWaitScene and HandleSelfReadySuc use these
        // fields without null checks.
        m_selfGB = selfGB;
        m_selfPlayer = m_selfGB.GetComponent<CPlayer>();
        m_enterPos = selfGB.transform.position;
    }

    /// <summary>
    /// Initializes the event time.
    /// </summary>
    public void InitEventTime(int joinTime = 0, int beginTime = 0)
    {
        // A join time of zero means compute the next slot from the weekly table; any other value
        // takes the server's join and start times as given.
        if (joinTime == 0)
        {
            DateTime curDate = TimerSys.Instance.GetCurrentDate();
            // weekSecond is the week start in seconds; on Sunday it is recomputed as midnight six
            // days earlier, a Monday, minus the server start, so Sunday counts as the end of the
            // current week.
            int weekSecond = (int)TimerSys.Instance.GetWeekTimeLong(1);
            if (curDate.DayOfWeek == System.DayOfWeek.Sunday)
            {
                DateTime lastDate = curDate.AddDays(-6);
                lastDate = new DateTime(lastDate.Year, lastDate.Month, lastDate.Day);
                weekSecond = (int)(lastDate - TimerSys.Instance.GetaServerUtcStart()).TotalSeconds;
            }
            // Seconds since that week start, comparable with the slot offsets.
            int tempCurrentTime = TimerSys.Instance.GetCurrentDateTime() - weekSecond;
            int i = 0;
            for (i = 0; i < m_eventTime.Count; i++)
            {
                // The first slot whose join offset is still ahead is chosen, and this path returns
                // before the InitOverTime call at the end; e.g. offsets 1000, 5000, 9000, 13000
                // and a current offset of 6000 pick the 9000 slot.
                if (tempCurrentTime < m_eventTime[i].x)
                {
                    m_eventJoinBeginTime = (int)m_eventTime[i].x + weekSecond;
                    m_eventBeginTime = (int)m_eventTime[i].y + weekSecond;
                    return;
                }
            }
            // When every slot has passed, slot 0 of next week is used, with next week's start from
            // GetWeekTimeLong(8), or GetWeekTimeLong(1) on Sunday to match the Sunday rule above.
            if (i >= m_eventTime.Count)
            {
                int nextWeekSecond = (int)TimerSys.Instance.GetWeekTimeLong(8);
                if (curDate.DayOfWeek == System.DayOfWeek.Sunday)
                {
                    nextWeekSecond = (int)TimerSys.Instance.GetWeekTimeLong(1);
                }
                m_eventJoinBeginTime = (int)m_eventTime[0].x + nextWeekSecond;
                m_eventBeginTime = (int)m_eventTime[0].y + nextWeekSecond;
            }
        }
        else
        {
            m_eventJoinBeginTime = joinTime;
            m_eventBeginTime = beginTime;
        }
        InitOverTime();
    }

    /// <summary>
    /// 计算准备时间
    /// </summary>
    /// <returns>The next match time.</returns>
    int CaculateNextMatchTime()
    {
        // Returns the start of the next match cycle and sets m_currentRound. Before the event
        // start it is the start itself. Otherwise each pass subtracts one cycle (the sum of three
        // table spans) and counts a round, but only rounds below M_MAX_ROUND add to the offset;
        // e.g. cycle 390, max 2, 500 seconds in gives round 2 and start+390. At 800 seconds in it
        // gives round 3 and still start+390, which InitStat turns into Over.
        int sinceBegin = TimerSys.Instance.GetCurrentDateTime() - m_eventBeginTime;
        int time = 0;
        if (sinceBegin < 0)
        {
            time = m_eventBeginTime;
        }
        else
        {
            int round = 0;
            int remainTime = 0;
            int oneTime = (int)ConstantsData.GetValue(811309) + (int)ConstantsData.GetValue(811307) + (int)ConstantsData.GetValue(811308);
            while (sinceBegin >= 0)
            {
                sinceBegin -= oneTime;
                round++;
                if (round < M_MAX_ROUND)
                {
                    remainTime += oneTime;
                }
            }
            time = remainTime + m_eventBeginTime;
            m_currentRound = round;
        }
        return time;
    }

    void InitOverTime()
    {
        // Start plus full cycles for all rounds but the last, plus the last round's first two
        // spans; e.g. spans 30, 300, 60 and 2 rounds give start + 390 + 330 = start + 720.
        m_eventOverTime = m_eventBeginTime + (M_MAX_ROUND - 1) * ((int)ConstantsData.GetValue(811309) + (int)ConstantsData.GetValue(811307) + (int)ConstantsData.GetValue(811308))
        + (int)ConstantsData.GetValue(811309) + (int)ConstantsData.GetValue(811307);
    }

    void HandleRegister()
    {
        // Enters Register and arms a timer at the event start; if still registering then, war
        // begin is set one span after the start and matching begins.
        m_currentState = EnumTVD.ETVD_Register;
        TimerSys.Instance.AddUniqueTimerEventByDestTime(() =>
        {
            if (m_currentState == EnumTVD.ETVD_Register)
            {
                m_warBeginTime = m_eventBeginTime + (int)ConstantsData.GetValue(811309);
                SetMatchingStat();
            }
        }, m_eventBeginTime);
    }

    /// <summary>
    /// Picks the phase from the current time; branches are checked in order and the first match
    /// wins, so a leave flag only counts once the event start has passed, and a player not in a
    /// running war either skips to the next round's times or, with rounds used up, is Over.
    /// </summary>
    void InitStat(bool isLeave)
    {
        // Before the join time: idle, with a timer to register at the join time.
        if (m_eventJoinBeginTime > TimerSys.Instance.GetCurrentDateTime())
        {
            m_currentState = EnumTVD.ETVD_None;
            m_currentRound = 0;
            TimerSys.Instance.AddUniqueTimerEventByDestTime(() =>
            {
                HandleRegister();
            }, m_eventJoinBeginTime);
        }
        else if (m_eventBeginTime > TimerSys.Instance.GetCurrentDateTime())
        {
            // Between join and start: register now.
            HandleRegister();
            m_currentRound = 0;
        }
        else if (isLeave)
        {
            // Has left the event: over, with war end cleared.
            m_warEndTime = 0;
            m_currentState = EnumTVD.ETVD_Over;
        }
        else if (m_warBeginTime > TimerSys.Instance.GetCurrentDateTime())
        {
            // War not yet begun: ready.
            m_currentState = EnumTVD.ETVD_Ready;
        }
        else if (m_warEndTime > TimerSys.Instance.GetCurrentDateTime() && m_hasReady)
        {
            // War running and the player joined it: fighting.
            m_currentState = EnumTVD.ETVD_Fighting;
        }
        else if (m_warEndTime > TimerSys.Instance.GetCurrentDateTime() && !m_hasReady && m_currentRound < M_MAX_ROUND)
        {
            // War running without the player: the next match is one span after this war ends and
            // its war one span after that; e.g. end 5000 with spans 60 and 30 gives match 5060 and
            // war 5090.
            m_matchBeginTime = m_warEndTime + (int)ConstantsData.GetValue(811308);
            m_warBeginTime = m_matchBeginTime + (int)ConstantsData.GetValue(811309);
            m_warEndTime = 0;
            m_currentState = EnumTVD.ETVD_WaitMatch;
        }
        else if (m_warEndTime > TimerSys.Instance.GetCurrentDateTime() && !m_hasReady && m_currentRound >= M_MAX_ROUND)
        {
            // Not in the running war and no rounds left: over.
            m_warEndTime = 0;
            m_currentState = EnumTVD.ETVD_Over;
        }
        else if (m_warEndTime <= TimerSys.Instance.GetCurrentDateTime())
        {
            // War ended, or never set since 0 is in the past: wait for the next computed match,
            // with a timer moving to Matching if still waiting; Over if the final round's war time
            // has passed or the round count exceeds the maximum.
            m_currentState = EnumTVD.ETVD_WaitMatch;
            m_matchBeginTime = CaculateNextMatchTime();
            TimerSys.Instance.AddUniqueTimerEventByDestTime(() =>
            {
                if (m_currentState == EnumTVD.ETVD_WaitMatch)
                {
                    SetMatchingStat();
                }
            }, m_matchBeginTime);
            m_warBeginTime = m_matchBeginTime + (int)ConstantsData.GetValue(811309);
            if ((m_currentRound == M_MAX_ROUND && m_warBeginTime < TimerSys.Instance.GetCurrentDateTime()) || m_currentRound > M_MAX_ROUND)
            {
                m_currentState = EnumTVD.ETVD_Over;
            }
        }
        // Wait window data is refreshed only if that Lua window is open.
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "tiger_vs_dragon_wait_ui_window"))
        {
            InitWaitWinData();
        }
    }

    void ReqTeamPvpInfo(System.Action<SCTeamPvpInfoRsp> cb)
    {
        // Ready is cleared at request time so the old value is not used until the reply sets it.
        m_hasReady = false;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_PVP_INFO, null, (tortador.SCPackage msg) =>
        {
            SCTeamPvpInfoRsp rsp = msg.body.teamPvpInfo;
            // Schedule and over time are set first because InitStat below compares against them;
            // war begin is again end minus the war span.
            InitEventTime(rsp.join_time, rsp.start_time);
            InitOverTime();
            InitMatchInfo(rsp.curr_layer, rsp.curr_turn, rsp.red_members, rsp.blue_members);
            m_win_num = rsp.win_num;
            m_lose_num = rsp.lose_num;
            m_con_win_num = rsp.con_win_num;
            m_warEndTime = rsp.end_time;
            m_warBeginTime = m_warEndTime - (int)ConstantsData.GetValue(811307);
            m_hasReady = rsp.is_ready;
            // Any non-zero leave value counts as having left.
            InitStat(rsp.is_leave != 0);
            if (cb != null)
            {
                cb.Invoke(rsp);
            }
        });
    }

    void ResetScene()
    {
        // Prepares the wait scene: auto attack off, war flag cleared, and the player marked as in
        // the wait scene before it loads.
        AutoAttackSys.instance.SetCurrentATT(AutoAttackSys.AutoAttackType.AAT_None);
        m_warBegin = false;
        m_enterInWaitScene = true;
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans);
        EventSys.Instance.AddEventNow(EEventType.Msg_Set_PlayWindow_Chat_Stat, false);
    }

    void ShowLeaveText(int isLeave)
    {
        // Leave codes 1 and 2 choose different messages; any other value keeps the previous
        // content id.
        if (isLeave == 1)
        {
            HandleErrorWindow.m_contentID = 193599;
        }
        else if (isLeave == 2)
        {
            HandleErrorWindow.m_contentID = 193597;
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
    }

    public void HandleEnterDone()
    {
        // War begin is zeroed before the request; the reply recomputes it.
        m_warBeginTime = 0;
        ResetScene();
        ReqTeamPvpInfo((SCTeamPvpInfoRsp data) =>
            {
                // Leaving takes priority over a live battle; otherwise Fighting or Ready, as set
                // by InitStat, reconnects with the reply's address.
                if (data.is_leave > 0)
                {
                    ShowLeaveText(data.is_leave);
                    EnterWaitScene();
                }
                else if (m_currentState == EnumTVD.ETVD_Fighting || m_currentState == EnumTVD.ETVD_Ready)
                {
                    StartBattle(data.ip, data.port);
                }
                else
                {
                    EnterWaitScene();
                }
            });
    }

    public void InitWaitWinData()
    {
        // A new object is built on every call; m_selfTeam refers to the same list as m_leftMembers
        // rather than a copy.
        m_waitWinData = new CWaitWindowViewData();
        m_waitWinData.m_curLayer = m_currentFloors;
        m_waitWinData.m_curTurn = m_currentRound;
        m_waitWinData.m_joinTime = m_eventJoinBeginTime;
        m_waitWinData.m_matchStartTime = m_eventBeginTime;
        m_waitWinData.m_warBeginTime = m_warBeginTime;
        m_waitWinData.m_warEndTime = m_warEndTime;
        // Ready is passed as 1 or 0 and the state as its enum number, so changing EnumTVD values
        // changes what this data carries.
        m_waitWinData.m_hasReady = m_hasReady ? 1 : 0;
        m_waitWinData.m_stat = (int)m_currentState;
        m_waitWinData.m_overEndTime = m_eventOverTime;
        m_waitWinData.m_win_num = m_win_num;
        m_waitWinData.m_lose_num = m_lose_num;
        m_waitWinData.m_con_win_num = m_con_win_num;
        m_waitWinData.m_selfTeam = m_leftMembers;
        m_waitWinData.m_matchBeginTime = m_matchBeginTime;
        EventSys.Instance.AddEventNow(EEventType.Msg_Update_TeamData_Lua, m_waitWinData);
    }

    void ClearEvent()
    {
        // Resets per-event data after an event ends: teams, war times, tallies, ready flag and
        // floor, then computes the next schedule and, with war times already zeroed, the phase.
        m_leftMembers.Clear();
        m_rightMembers.Clear();
        InitEventTime();
        m_warEndTime = 0;
        m_warBeginTime = 0;
        m_win_num = 0;
        m_lose_num = 0;
        m_con_win_num = 0;
        m_hasReady = false;
        m_currentFloors = 1;
        InitStat(false);
        m_isConnectingPvpSvr = false;
    }

    void EnterWaitScene()
    {
        // Clearing the connecting flag lets reconnect handling run again in the wait scene.
        m_isConnectingPvpSvr = false;
        CChatSys.Instance.SetCurTeamChatType(CChatSys.TeamChatType.TigerVsDragon);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_match_success_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_death_ui_window, false);
        CCardSys.Instance.UpdateCurrentFightCard(CCardSys.CardTeamType.ECCT_TigerVsDragon);
        // Data is refreshed before the scene is entered.
        InitWaitWinData();
        SceneManager.Instance.Enter(SceneType.TigerVsDragonWait);
    }

    public CWaitWindowViewData GetWaitWindowData()
    {
        return m_waitWinData;
    }

    public void SetMatchingStat()
    {
        m_currentState = EnumTVD.ETVD_Matching;
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "tiger_vs_dragon_wait_ui_window"))
        {
            InitWaitWinData();
        }
    }

    public bool CheckShowRedPoint()
    {
        // True strictly between the join time and the event over time.
        return (TimerSys.Instance.GetCurrentDateTime() < m_eventOverTime && TimerSys.Instance.GetCurrentDateTime() > m_eventJoinBeginTime);
    }

    public void HandleReadyTimeOut()
    {
        HandleErrorWindow.CallBack del = null; 
        m_isConnectingPvpSvr = false;
        // The OK callback is only attached, and the error window shown, when in this event's
        // battle or its wait scene.
        if (RealTimePVPSys.Instance.CheckIsTigerVsDragon() || CheckIsInWaitScene())
        {
            HandleErrorWindow.m_contentID = 193578;
            del = (object o1, object o2) =>
            {
                // Acts only while the match-success window is still open: tears down the battle,
                // restores the saved position and reruns HandleEnterDone.
                if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tiger_vs_dragon_match_success_ui_window))
                {
                    ClearBattle();
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_play_ui_window, false);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_match_success_ui_window, false);
                    m_selfGB.transform.position = m_enterPos;
                    HandleEnterDone();
                }
            };
            HandleErrorWindow.m_okCallBack = del;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
        }
    }

    public void HandleEventOver(SCTeamPvpWarEndPush data)
    {
        // End data is stored before ClearEvent, which resets the tallies but not this object.
        m_eventEndData = data;
        ClearEvent();
        if (CheckIsInWaitScene())
        {
            // The end window opens only if no result, award or end window is already up and the
            // player fought at least once; e.g. 0 wins and 0 losses shows nothing.
            if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tiger_vs_dragon_rusult_ui_window) &&
                !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tiger_vs_dragon_award_ui_window) &&
                !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tiger_vs_dragon_end_ui_window) &&
                m_eventEndData.win_num + m_eventEndData.lose_num > 0)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_end_ui_window, RessType.RT_FightWindow, true);
            }
            if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "tiger_vs_dragon_wait_ui_window"))
            {
                InitWaitWinData();
            }
        }
    }

    public bool CheckIsInWaitScene()
    {
        // The flag set by ResetScene counts as being in the wait scene even while another scene is
        // current, such as during loading.
        if (SceneManager.Instance.m_curSceneType == (int)SceneType.TigerVsDragonWait)
        {
            return true;
        }
        else
        {
            return m_enterInWaitScene;
        }
    }

    public void HandleRTPvpNetReconnect(List<ChanllengeObject> obLs)
    {
        // Rebuilds the live lists from the server snapshot: hp above 0 is alive, and dead ready
        // players whose creature is not yet dead are put to death locally.
        m_leftLiveIDLs.Clear();
        m_rightLiveIDLs.Clear();
        if (obLs != null)
        {
            for (int i = 0; i < obLs.Count; i++)
            {
                ChanllengeObject data = obLs[i];
                if (data.hp > 0)
                {
                    AddLiveNum(data.rid, data.team);
                }
                else if (data.hp <= 0 && data.is_ready)
                {
                    Creature cData = RealTimePVPSys.Instance.m_data.GetCreatureByRid(data.rid);
                    if (cData != null && cData.CreatureState != Creature.CreatureGameState.CGS_Death)
                    {
                        cData.HandleDeath();
                    }
                }
            }
        }
        // The play window is refreshed only if it is open.
        if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tiger_vs_dragon_play_ui_window))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_play_ui_window, RessType.RT_FightWindow, true, 1);
        }
    }

    public void HandleNetReconnect()
    {
        if (RealTimePVPSys.Instance.CheckIsTigerVsDragon())
        {
            // No reconnect handling while a PvP connection is in progress.
            if (m_isConnectingPvpSvr)
            {
                return;
            }
            // Round before the request; a different round after it means the battle the player was
            // in has ended.
            int tempRound = m_currentRound;
            ReqTeamPvpInfo((SCTeamPvpInfoRsp data) =>
            {
                // A changed round, or a state other than Fighting or Ready, tears the battle down
                // and returns to the wait scene.
                if (tempRound != m_currentRound
                    || (m_currentState != EnumTVD.ETVD_Fighting && m_currentState != EnumTVD.ETVD_Ready))
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_play_ui_window, false);
                    RecoveryWeapon();
                    HandleBackWaitScene();
                    ResetScene();
                    EnterWaitScene();
                }
            });
        }
        else if (m_enterInWaitScene && SceneManager.Instance.m_curSceneType == (int)SceneType.ESLandLoadingScene)
        {
            // Reconnected while loading toward the wait scene: drop any PvP connection and repeat
            // the enter flow.
            if (m_isConnectingPvpSvr)
            {
                return;
            }
            RealTimePVPSys.Instance.CloseConnect();
            RealTimePVPSys.Instance.ResetData();
            HandleEnterDone();
        }
        else if (CheckIsInWaitScene() && GameState.GetGameType() == GameType.TYPE_TigerVsDragon)
        {
            // Already in this game's wait scene: refresh info, then go to battle or stay, as
            // HandleEnterDone does.
            ReqTeamPvpInfo((SCTeamPvpInfoRsp data) =>
            {
                if (m_currentState == EnumTVD.ETVD_Fighting || m_currentState == EnumTVD.ETVD_Ready)
                {
                    StartBattle(data.ip, data.port);
                }
                else
                {
                    if (data.is_leave > 0)
                    {
                        ShowLeaveText(data.is_leave);
                    }
                    EnterWaitScene();
                    if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "tiger_vs_dragon_wait_ui_window"))
                    {
                        InitWaitWinData();
                    }
                }
            });
        }
    }

    public List<Item> GetEventEndReward()
    {
        List<Item> itemList = new List<Item>();
        // Looks up the reward list for the end layer, which needs m_eventEndData set by
        // HandleEventOver; entries whose item is not found are skipped, and a missing list gives
        // an empty result.
        ResTigerVsDragonItem iList = ResourceSys.Instance.GetEntry<ResTigerVsDragonItemList>(m_eventEndData.layer) as ResTigerVsDragonItem;
        if (iList != null)
        {
            for (int i = 0; i < iList.item.Count; i++)
            {
                ResItem res = ResourceSys.Instance.GetEntry<ResItemsList>(iList.item[i].id) as ResItem;
                if (res != null)
                {
                    itemList.Add(new Item(iList.item[i].num, res));
                }
            }
        }
        return itemList;
    }

    void HandleBattleBegin()
    {
        // Marks the war as begun and lets the local player leave the safe area.
        m_warBegin = true;
        EventSys.Instance.AddEventNow(EEventType.RTPVP_LeaveSafeArea, CAccMgr.Instance.RID, true);
    }

    public bool CheckSelfInTeam()
    {
        return WindowBaseLua.GetValueFrom("RTPVP_DragonTigerData", "SelfIsInTeam", true, "RTPVP_DragonTigerData");
    }

    void OnApplicationPause(bool pause)
    {
        // On resume (pause false), reconnect handling runs.
        if (!pause)
        {
            HandleNetReconnect();
        }
    }

    /// <summary>
    /// 监听玩家对象创建
    /// </summary>
    void HandleCreatePlayer(CRTPVPPlayerData rtpd)
    {
        // Each created player counts as alive on its side; the play window refreshes only if open.
        AddLiveNum(rtpd.m_basicInfo.rid, (int)rtpd.m_group);
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tiger_vs_dragon_play_ui_window))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_play_ui_window, RessType.RT_FightWindow, true, 1);
        }
    }

    /// <summary>
    /// One row of a battle result: the member's result, its player data and whether it is the MVP.
    /// </summary>
    public class CTVDResultItem
    {
        public bool m_mvp = false;
        public BattleResultInfo m_resultInfo = null;
        public CRTPVPPlayerData m_playerInfo = null;

        public CTVDResultItem(long mvpRid, BattleResultInfo resultInfo, CRTPVPPlayerData playerData)
        {
            m_resultInfo = resultInfo;
            // MVP is a plain RID match.
            m_mvp = (m_resultInfo.rid == mvpRid);
            m_playerInfo = playerData;
        }
    }

    /// <summary>
    /// Result of one battle plus the reward from the finish push; cleared when a new match starts.
    /// </summary>
    public class CTVDResult
    {
        public bool m_win = false;
        public Item m_reward = null;
        public List<CTVDResultItem> m_leftMembers = new List<CTVDResultItem>();
        public List<CTVDResultItem> m_rightMembers = new List<CTVDResultItem>();

        public void Init(SCBattleResultPush netData)
        {
            m_leftMembers.Clear();
            m_rightMembers.Clear();
            // Win when the winning group number equals the local player's group.
            m_win = (netData.winner == (int)RealTimePVPSys.Instance.m_data.m_selfGroup);
            for (int i = 0; i < netData.members.Count; i++)
            {
                // Members without player data, or in a group other than left or right, are left
                // out.
                CRTPVPPlayerData cData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(netData.members[i].rid);
                if (cData != null)
                {
                    if (cData.m_group == CRTPVPPlayerData.EnumPvpGroup.EPG_Left)
                    {
                        m_leftMembers.Add(new CTVDResultItem(netData.mvp, netData.members[i], cData));
                    }
                    else if (cData.m_group == CRTPVPPlayerData.EnumPvpGroup.EGP_Right)
                    {
                        m_rightMembers.Add(new CTVDResultItem(netData.mvp, netData.members[i], cData));
                    }
                }
            }
        }

        public void InitReward(SCTeamPvpFinishPush data)
        {
            // Reward is set only for a non-null item with a non-zero id; otherwise the previous
            // reward stays.
            if (data.item != null && data.item.id != 0)
            {
                m_reward = new Item(data.item.num, ResourceSys.Instance.GetEntry<ResItemsList>(data.item.id) as ResItem);
            }
        }

        public void Clear()
        {
            m_reward = null;
            m_leftMembers.Clear();
            m_rightMembers.Clear();
            m_win = false;
        }
    }

    /// <summary>
    /// Numbers are handed to the wait window as m_stat, so changing them changes what that window
    /// receives.
    /// </summary>
    public enum EnumTVD
    {
        ETVD_None = 0,
        ETVD_Register = 1,
        ETVD_WaitMatch = 2,
        ETVD_Ready = 3,
        ETVD_Fighting = 4,
        ETVD_Over = 5,
        ETVD_Matching = 6,
    }
}
