/*
 * Runs the client side of a guild boss PVE mode. It is built around a small state machine of five
 * states, which is fed by three things: events from the event system, pushes from the logic server
 * and from a separate battle server, and a once-per-second tick that runs countdown timers and
 * connection checks. Init must run first: it builds the states, registers the event and
 * logic-server handlers, and loads static data. The battle-server push handlers are only handed
 * over when HandleStartPVE opens that connection. Handlers write mode data into the shared
 * PVEDataManager, and timers read it back; state changes mostly arrive as PVEGameStateChange
 * events that end in ChangeGameState.
 */
using System.Collections.Generic;
using UnityEngine;
using tools;
using MapData = tools.MapData;
using tortador;
using zenrelin;
using ProtoBuf;
using System;
using System.Linq;

/// <summary>
/// A singleton system that overrides Init, Reset and SysUpdate. Other code reaches it through
/// Instance once Init has run.
/// </summary>
public class CPVESys : ISystem
{
    /// <summary>
    /// Assigned in Init, not in a constructor, so it stays null until Init runs. Several methods
    /// here read Instance.m_dataManager rather than this.
    /// </summary>
    public static CPVESys Instance;

    //当前状态
    PVEBaseGameState m_currentState = null;
    //当前状态类型
    PVEGameStateType m_currentStateType = PVEGameStateType.None;
    //状态列表
    public List<PVEBaseGameState> m_stateList = new List<PVEBaseGameState>();

    /// <summary>
    /// Holds the mode's shared values and its named timers. Nearly every push handler writes it,
    /// and it is reset in Init, Reset and LeavePrepareScene.
    /// </summary>
    public PVEDataManager m_dataManager = new PVEDataManager();

    /// <summary>
    /// Game time of the last one-second tick, compared with GameRoot.m_gameTime in SysUpdate. Reset
    /// does not clear it.
    /// </summary>
    private float m_lastUpdateTime = 0;

    /// <summary>
    /// Set once the network error window has been opened, so later triggers do not open it again.
    /// ResetCheckUnConnectPara clears it.
    /// </summary>
    private bool m_isShowNetError = false;
    /// <summary>
    /// True from the first tick that finds a lost connection until a tick finds it restored.
    /// </summary>
    private bool m_isReconnectCountDown = false;
    /// <summary>
    /// Ticks left before the error window opens. CheckNetUnConnect arms it from a constant and
    /// counts it down by one per tick.
    /// </summary>
    private float m_reconnectTime = 0;

    #region 状态机

    //创建状态
    private void CreateState<T>() where T : PVEBaseGameState, new()
    {
        // Each state is built with new(), initialised at once and appended. Init is the only
        // caller, so the list order is the creation order.
        var newState = new T();
        newState.Init();
        m_stateList.Add(newState);
    }

    //根据状态类型获取相应的状态
    private PVEBaseGameState GetGameStateByType(PVEGameStateType type)
    {
        // A linear search: the first state whose GetStateType matches is returned, so a second
        // state of the same type would never be reached.
        for (int i = 0; i < m_stateList.Count; i++)
        {
            if (m_stateList[i].GetStateType() == type)
            {
                return m_stateList[i];
            }
        }
        // Null for any type that has no registered state, for example None.
        return null;
    }

    //切换状态
    private void ChangeGameState(PVEGameStateType type)
    {
        // Asking for the current state again does nothing, so OnLeave and OnEnter never run for a
        // self-transition. OnEnter receives the previous state type.
        if (m_currentStateType != type)
        {
            if (m_currentState != null)
            {
                m_currentState.OnLeave();
            }

            var prevType = m_currentStateType;
            m_currentStateType = type;
            // A type with no registered state, such as None, leaves the current state null, so
            // SysUpdate skips OnUpdate.
            m_currentState = GetGameStateByType(type);
            if (m_currentState != null)
            {
                m_currentState.OnEnter(prevType);
            }
        }
    }
    #endregion

    /// <summary>
    /// None before any state is entered and again after Reset or LeavePrepareScene.
    /// </summary>
    public PVEGameStateType GetPVEGameType()
    {
        return m_currentStateType;
    }

    #region 系统公共接口

    public override void Init()
    {
        // Set first so that handlers registered below, and anything they run later, find
        // CPVESys.Instance already assigned.
        Instance = this;
        // Clearing first keeps a repeated Init from registering every state twice.
        m_stateList.Clear();
        // States are looked up by type, so each type must be created only once.
        CreateState<PVEPrepareState>();
        CreateState<PVEBossNormalState>();
        CreateState<PVEBossWaitState>();
        CreateState<PVEBossEndState>();
        CreateState<PVEOverState>();
        // Event handlers and logic-server push handlers are registered here. Battle-server pushes
        // go through RegPvpNetMsg, which is handed to CreateConnect instead.
        RegisterEvtHandler();
        RegLogicNetMsg();
        // The data is reset before static data is read into it.
        m_dataManager.ReSet();
        m_dataManager.ReadStaticData();
    }

    public override void Reset()
    {
        // Clears the current state without calling its OnLeave. The next ChangeGameState then
        // starts from None and calls no leave callback.
        m_currentState = null;
        m_currentStateType = PVEGameStateType.None;
        m_dataManager.ReSet();
        // Also clears the error-window flag and the reconnect countdown, so a later disconnect can
        // show the window again.
        ResetCheckUnConnectPara();
        base.Reset();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();

        // OnUpdate runs every frame. The timer and connection checks below run at most once per
        // game-time second.
        if (m_currentState != null)
        {
            m_currentState.OnUpdate();
        }

        // Runs once per second of game time, so every per-tick counter below (the reconnect
        // countdown, the timers in the data manager) advances in whole seconds.
        if(GameRoot.m_gameTime - m_lastUpdateTime >= 1.0f)      //1s
        {
            // Stores the current time rather than adding one second, so a long frame drops the
            // missed seconds instead of running several ticks in a row. For example, a frame at
            // 3.7 after a tick at 2.5 runs one tick and sets the mark to 3.7.
            m_lastUpdateTime = GameRoot.m_gameTime;
            // Order inside the tick: data-manager timers first, then the reconnect countdown, then
            // the overlong-fight check.
            m_dataManager.UpdateTimer();
            CheckNetUnConnect();
            CheckLongWait();
        }
    }

    #endregion

    #region 网络重连

    private void ResetCheckUnConnectPara()
    {
        m_isShowNetError = false;
        m_reconnectTime = 0;
        m_isReconnectCountDown = false;
    }

    private void CheckNetUnConnect()
    {
        //检查当前网络状态，给予重连时间,超过则弹框提示
        bool isInRTPVE = (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVE());
        // The connection is watched only while inside the real-time PVE battle or in the Prepare
        // state; in any other state a lost connection is ignored here.
        if (isInRTPVE || (m_currentStateType == PVEGameStateType.Prepare))
        {
            // The battle-server link is tested only when in the real-time PVE battle. The
            // logic-server connection is tested in both cases.
            if ( (isInRTPVE && !RealTimePVPSys.Instance.CheckConnectOk())
                || !CNetSys.Instance.CheckConnected() )
            {
                // A failing tick with no countdown running only arms it. Counting down starts on
                // the next failing tick.
                if (!m_isReconnectCountDown)
                {
                    m_isReconnectCountDown = true;
                    // The countdown starts on the first disconnected tick and only takes effect on
                    // later ticks. If the constant holds 10, the error window opens about ten
                    // ticks after the first failure.
                    m_reconnectTime = ConstantsData.GetValue(810109);
                }
                else
                {
                    // The countdown floors at 0, so once it runs out every later failed tick tries
                    // to open the window; ShowNetErrorWindow's flag lets it open only once.
                    if (m_reconnectTime > 0)
                    {
                        m_reconnectTime--;
                    }

                    if (m_reconnectTime <= 0)
                    {
                        ShowNetErrorWindow();
                    }
                }
            }
            else
            {
                // A good tick disarms the countdown, so the next failure starts a full wait again.
                // The error-window flag is not touched here.
                m_isReconnectCountDown = false;
                m_reconnectTime = 0;
            }
        }

        
    }

    private void CheckLongWait()
    {
        // Runs only inside the real-time PVE battle with a known start time. HandleBattleResult
        // sets the start time to 0, which turns this check off after a result.
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVE() && m_dataManager.m_fightStartTime > 0)
        {
            int curTimer = TimerSys.Instance.GetCurrentDateTime();
            int timePass = curTimer - m_dataManager.m_fightStartTime;
            // Allows 20 seconds past the full fight length before treating the player as stuck;
            // the settlement (Over) state never triggers this. For example, with TOTAL_FIGHT_TIME
            // of 600 the window opens once 621 seconds have passed.
            if (timePass > (m_dataManager.TOTAL_FIGHT_TIME + 20) && m_currentStateType != PVEGameStateType.Over)     //除开结算阶段超过时间
            {
                ShowNetErrorWindow();
            }
        }
    }

    private void ShowNetErrorWindow()
    {
        // Guard so repeated triggers (reconnect timeout, long wait, heartbeat failure, server
        // push) show a single error window; ResetCheckUnConnectPara clears it.
        if (!m_isShowNetError)
        {
            m_isShowNetError = true;
            // The text and OK callback go into HandleErrorWindow's static fields before
            // SetWindowStatus opens the error window.
            HandleErrorWindow.m_contentStr = TextData.GetText(189257);
            // On OK the flags are cleared and the battle-server link is marked closed, so the next
            // HandleStartPVE reconnects. The exit event raised here reaches HandleExitScene
            // through its own handler.
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
                {
                    ResetCheckUnConnectPara();
                    m_dataManager.m_isConnectPvpSvr = false;
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame, null);
                };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0);
        }
    }

    #endregion

    #region 事件回调

    private void RegisterEvtHandler()
    {
        // Each handler unpacks its arguments by cast. Callers must pass the boxed types cast here,
        // such as a PVEGameStateType for PVEGameStateChange or a double for PVEBattleBegin, or the
        // unboxing throws.
        EventSys.Instance.AddHander(EEventType.PVEEnterPrepareScene, (eventID, p1, p2) =>
            {
                SendEnterPrepareScene();
            }
        );
        EventSys.Instance.AddHander(EEventType.PVEGameStateChange, (type, p1, p2) =>
            {
                // The target state comes in the first argument; the second argument is ignored.
                PVEGameStateType stateType = (PVEGameStateType)p1;
                ChangeGameState(stateType);
            }
        );

        EventSys.Instance.AddHander(EEventType.RTPVP_PlayerLeave, (eventid, p1, p2) =>
            {
                SCPackage data = (SCPackage)p1;
                HandlePlayerLeave(data);
            }
        );

        EventSys.Instance.AddHander(EEventType.PVEConnectServe, (eventid, p1, p2) =>
            {
                HandleStartPVE();
            }
        );

        EventSys.Instance.AddHander(EEventType.PVEBattleBegin, (eventid, p1, p2) =>
            {
                // The room index arrives as a double and is truncated to int inside
                // SendEnterBattleScene.
                SendEnterBattleScene((double)p1); 
            }
        );

        EventSys.Instance.AddHander(EEventType.PVEBattleRevive, (eventid, p1, p2) =>
            {
                // The first argument is the revive type and the second the zone. Zone 1 revives in
                // the prepare scene; any other zone revives in battle.
                SendSelfRevive((int)p1, (int)p2);
            }
        );
        // This event is also raised by the error window's OK callback. HandleExitScene ignores it
        // outside this mode.
        EventSys.Instance.AddHander(EEventType.UI_Msg_ExitGame, (eventID, p1, p2) =>
            {
                HandleExitScene();
            }
        );
        EventSys.Instance.AddHander(EEventType.RTPVP_SelfReady, (eventID, p1, p2) =>
            {
                HandleSelfReady();
            }
        );

        //怪物死亡通知
        EventSys.Instance.AddHander(EEventType.PVEGuardDie, (eventID, p1, p2) =>
            {
                AddBossReduceHurtBuffByKilledGuardNum();
            }
        );
        //Boss给自己添加身上Buff
        EventSys.Instance.AddHander(EEventType.PVEBossAddAtrrBuff, (eventID, p1, p2) =>
            {
                AddBossAddAttrBuffByRemainGuardNum();
            }
        );

        //为了显示 需提前加载Boss小怪
        EventSys.Instance.AddHander(EEventType.PVECreatePreLoadMonster, (eventID, p1, p2) =>
            {
                CreatePreLoadMonster();
            }
        );

        EventSys.Instance.AddHander(EEventType.PVEBossKneel, (eventID, p1, p2) =>
            {
                BossKneel();
            }
        );

        EventSys.Instance.AddHander(EEventType.PVEBossStandUp, (eventID, p1, p2) =>
            {
                BossStandUp();
            }
        );

        //Boss狂暴前杀死所有的小怪
        EventSys.Instance.AddHander(EEventType.PVEBossCrazyBeforeHandle, (eventID, p1, p2) =>
            {
                KillAllAliveGuard();
            }
        );

        EventSys.Instance.AddHander(EEventType.RTBattle_OtherRevive, (eventID, p1, p2) =>
            {
                HandlePlayerRevive((SCPackage)p1);
            }
        );

        EventSys.Instance.AddHander(EEventType.RTBattle_OtherKilled, (eventID, p1, p2) =>
            {
                HandlePlayerBeKilled((SCPackage)p1);
            }
        );

        EventSys.Instance.AddHander(EEventType.PVEBossSkillEnd, (eventID, p1, p2) =>
            {
                SendBossSkillMove((PVEBossSkillMoveInfo)p1);
            }
        );

        EventSys.Instance.AddHander(EEventType.PVEOpenSelectRoomWindow, (eventID, p1, p2) =>
            {
                SendReqEntranceInfo();
            }
        );

        EventSys.Instance.AddHander(EEventType.PVEBattleResult, (eventID, p1, p2) =>
            {
                // The result arrives as a double and is truncated to int when stored.
                HandleBattleResult((double)p1);
            }
        );

        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdatePVEDiffAndPattern, (eventID, p1, p2) =>
            {
                // Records the difficulty and pattern locally and refreshes the selection UI. No
                // request is sent from this handler.
                HandleSendBossSelectReq((double)p1, (double)p2);
            }
        );

        EventSys.Instance.AddHander(EEventType.NetReconnectSuccess, (eventId, p1, p2) =>
            {
                HandleNetReconnectSuccess();
            }
        );

        // A server report that the player is not fighting opens the error window at once, with no
        // countdown.
        EventSys.Instance.AddHander(EEventType.PVESelfNoFightNow, (eventId, p1, p2) =>
            {
                ShowNetErrorWindow();
            }
        );
    }

    private void HandleStartPVE() 
    {
        // A player who is still inside the revive wait after reconnecting does not connect. As a
        // side effect, CheckPlayerIsInDead also marks them dead.
        if (CheckPlayerIsInDead())
        {
            return;
        }
        TortaDorTools.PvpDebug("ip", m_dataManager.m_pvpSvrIP, "port", m_dataManager.m_pvpSvrPort);
        EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_ShowFishHidenJuxian, true);

        // Reuses an open battle-server connection. Otherwise it closes any old link first and
        // opens the room window only after a successful connect.
        if (!m_dataManager.m_isConnectPvpSvr)
        {
            RealTimePVPSys.Instance.CloseConnect();
            // RegPvpNetMsg is passed to CreateConnect. The battle-server push handlers are not
            // registered anywhere else here.
            RealTimePVPSys.Instance.CreateConnect(m_dataManager.m_pvpSvrIP, m_dataManager.m_pvpSvrPort, (isConnected) =>
            {
                // A failed connect does nothing: the flag stays false and no window opens, so a
                // later PVEConnectServe event tries the connection again.
                if (isConnected)
                {
                    m_dataManager.m_isConnectPvpSvr = true;
                    EventSys.Instance.AddEvent(EEventType.PVEOpenSelectRoomWindow);
                }
            }, RegPvpNetMsg);
        }
        else
        {
            EventSys.Instance.AddEvent(EEventType.PVEOpenSelectRoomWindow);
        }
    }

    private void HandlePlayerLeave(SCPackage msg)
    {
        // Only a push that carries the quit payload, for a creature this client knows, has an
        // effect. That creature's object is deactivated, not destroyed.
        if(msg.body != null && msg.body.chanllengeQuitPush != null)
        {
            Creature cre = RealTimePVPSys.Instance.m_data.GetCreatureByRid(msg.body.chanllengeQuitPush.rid);
            if (cre != null)
            {
                cre.gameObject.SetActive(false);
            }
        }
    }

    private void HandleExitScene()
    {
        // Exit is handled only from the real-time PVE battle or the common prepare state;
        // otherwise the event is for another mode.
        if (!RealTimePVPSys.Instance.CheckIsRTPVE() 
            && GameRoot.Instance.GetCurStateType() != EGameStateType.PreapareCommonState)
        {
            return;
        }

        // The quit message goes out only while the game is not over. The connection is closed in
        // its reply, not here.
        if (!m_dataManager.m_bGameOver)
        {
            CSPackageBody req = new CSPackageBody();
            RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_LOGIC_CMD_GUILD_BOSS_QUIT, req, (msg) =>
            {
                m_dataManager.m_isConnectPvpSvr = false;
                RealTimePVPSys.Instance.CloseConnect();
            });
        }
        // Reset clears the current state before the None state change is queued below, so the None
        // change leaves the cleared state alone.
        Reset();
        // Leaving from the common prepare state also returns the game to the main city. Leaving
        // from the battle makes no game state change here.
        if(GameRoot.Instance.GetCurStateType() == EGameStateType.PreapareCommonState)
        {
            GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
        }
        EventSys.Instance.AddEvent(EEventType.PVEGameStateChange, PVEGameStateType.None);
    }

    private void HandlePlayerBeKilled(SCPackage msg)
    {
        // HandleKill raises this event with its own kill push, so in real-time PVE every kill push
        // for another player adds that player to the death list.
        if(RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE)
        {
            if (msg.body != null && msg.body.PVEKill != null)
            {
                // A report whose rid matches the local player is ignored here.
                long deathRid = msg.body.PVEKill.be_kill;
                if (deathRid == CAccMgr.Instance.RID)
                {
                    return;
                }

                AddDeathPeople(deathRid);
            }
        }
    }

    private void HandleSelfReady()
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVE())
        {
            // Used when the server reports no stage and the monster scan below finds neither a
            // guard nor a boss that still holds guards.
            var gameStateType = PVEGameStateType.BossNormal;
            if (m_dataManager.m_srvStage > 0)
            {
                // Maps the server stage straight onto the state enum by offset: stage n becomes
                // the state whose value is n + 1. Reordering PVEGameStateType changes this
                // mapping.
                gameStateType = (PVEGameStateType)(m_dataManager.m_srvStage + 1);
                // The first guard batch is already out, so rejoining during it has to resume in
                // the waiting state rather than the normal boss state.
                if (gameStateType == PVEGameStateType.BossNormal && m_dataManager.m_curGuardBatch == 1)
                {
                    gameStateType = PVEGameStateType.BossWait;
                }
            }
            else
            {
                // With no server stage, the state is inferred from the monsters present. A live
                // guard wins at once (BossWait). A boss still holding guards gives BossEnd, but
                // the scan keeps going in case a guard appears later in the list.
                var monsterList = RealTimePVPSys.Instance.m_monsterMgr.GetAllMonsterInfoList();
                // Instance is this same system, assigned in Init.
                var bossList = Instance.m_dataManager.GetCurBossIDList();
                var guardID = Instance.m_dataManager.GetCurGuardResID();
                for (int i = 0; i < monsterList.Count; i++)
                {
                    if (monsterList[i].m_resID == guardID)
                    {
                        gameStateType = PVEGameStateType.BossWait;
                        break;
                    }
                    else if (bossList.Contains(monsterList[i].m_resID) && monsterList[i].m_guardNum > 0)
                    {
                        gameStateType = PVEGameStateType.BossEnd;
                    }
                }
            }

            // A negative boss HP overrides every earlier choice and sends the player straight to
            // the Over state.
            if (m_dataManager.m_bossCurrentHP < 0)
            {
                gameStateType = PVEGameStateType.Over;
            }
            // The chosen state goes out through the event, whose handler calls ChangeGameState.
            EventSys.Instance.AddEvent(EEventType.PVEGameStateChange, gameStateType);
        }
    }

    private void HandlePlayerRevive(SCPackage msg)
    {
        if(RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE)
        {
            if(msg != null && msg.body != null && msg.body.battleRelivePush != null)
            {
                // The player is removed from the death list even when no creature is found for
                // them. The HP refresh and revive handling below need the creature.
                m_dataManager.RemoveDeathPeople(msg.body.battleRelivePush.rid);
                Creature cre = RealTimePVPSys.Instance.m_data.GetCreatureByRid(msg.body.battleRelivePush.rid);
                if(cre != null)
                {
                    // Revive type 0 is passed for other players.
                    RealTimePVPSys.Instance.m_data.HandleRevive(msg.body.battleRelivePush.rid, 0);
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, cre);
                }
            }
        }
    }

    public void HandleBattleResult(double result)
    {
        // The result and the cleared start time are stored before the mode check, so both happen
        // even when the result arrives outside this mode.
        m_dataManager.m_gameResult = (int)result;
        m_dataManager.m_fightStartTime = 0;
        if (RealTimePVPSys.Instance.CheckIsRTPVE() || GameRoot.Instance.GetCurStateType()
            == EGameStateType.PreapareCommonState)
        {
            // Timers are reset and Over is entered at once through AddEventNow. The self state
            // returns to not begun only after that.
            m_dataManager.ResetTimer();
            EventSys.Instance.AddEventNow(EEventType.PVEGameStateChange, PVEGameStateType.Over);
            m_dataManager.m_selfState = WorldBossSys.EnumState.ES_NotBegin;
        }
    }
    #endregion

    #region 网络消息

    void RegLogicNetMsg()
    {
        // These three pushes come over the logic-server connection and are registered once in
        // Init, so they arrive before any battle-server link exists.
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_GUILD_BOSS_OPEN, OpenBattlePush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_GUILD_BOSS_SYNC, MonsterSyncPush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_GUILD_BOSS_PRE_END, PreEndPush);
    }

    void RegPvpNetMsg()
    {
        // These pushes come over the battle-server connection. This method is handed to
        // CreateConnect in HandleStartPVE.
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_LOGIC_CMD_PVE_CRAZY, CrazyMonsterPush);
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_LOGIC_CMD_PVE_GURD, GuardMonsterPush);
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_LOGIC_CMD_PVE_MAKE_MONSTER, CreateMonsterPush);
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_LOGIC_CMD_PVE_KILL, HandleKill);
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_LOGIC_CMD_GUILD_BOSS_LOAD, GuildBossTakeInPlayerNumPush);
    }
    #region Push
    void CrazyMonsterPush(SCPackage msg)
    {
        if(msg.body != null && msg.body.PVECrazy != null)
        {
            // Frenzy replaces the frenzy countdown with the fight-end countdown. The buff goes to
            // the boss with the pushed key, the frenzy timer is removed and its display hidden,
            // and then the end timer is added.
            AddBossCrazyBuff(msg.body.PVECrazy.mid);
            m_dataManager.RemoveTimer("BossCrazyTimer");
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEBossCountDown, false, 0);
            m_dataManager.AddTimer("FightEndTimer", FightEndTimer);
        }
    }

    void GuardMonsterPush(SCPackage msg)
    {
        if(msg.body != null && msg.body.PVEGurd != null)
        {
            // Each entry updates one monster's guard info by key. The push as a whole then moves
            // the mode to BossEnd and ends the guard sing countdown, even if the list is empty.
            List<PVEGurd> updateList = msg.body.PVEGurd.gurd;
            for(int i=0; i<updateList.Count; i++)
            {
                RealTimePVPSys.Instance.m_monsterMgr.UpdateMonsterInfo(updateList[i].mid, updateList[i].gurd);
            }
            EventSys.Instance.AddEvent(EEventType.PVEGameStateChange, PVEGameStateType.BossEnd);
            m_dataManager.RemoveTimer("GuardSingTimer");
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEDefenderCountDown, false, 0);
        }
    }

    void CreateMonsterPush(SCPackage msg)
    {
        if(msg.body != null && msg.body.PVEMakeMonsrer != null)
        {
            PVEDebug("CreateMonsterPush");
            bool hasGurd = false;
            // A guard is detected by comparing each monster's cid with the current guard resource
            // id. Any match counts the whole push as one new batch, however many guards it holds.
            int guardID = Instance.m_dataManager.GetCurGuardResID();
            foreach (PVEMonster item in msg.body.PVEMakeMonsrer.monsters)
            {
                // Every monster in the push is recorded and queued for preload here. Creating them
                // in the scene happens later, in CreatePreLoadMonster.
                PreCreateOneMonster(item);
                if (item.cid == guardID)
                {
                    hasGurd = true;
                }
            }

            if (hasGurd)
            {
                // For example, a push holding two guards while the batch is 1 raises it to 2, and
                // GetKillGuardNum then expects four guards.
                m_dataManager.m_curGuardBatch++;
                // A new guard batch in the normal state moves to waiting. Already waiting, it
                // plays the cut scene instead.
                if (m_currentStateType == PVEGameStateType.BossNormal)
                {
                    EventSys.Instance.AddEvent(EEventType.PVEGameStateChange, PVEGameStateType.BossWait);
                }
                else if (m_currentStateType == PVEGameStateType.BossWait)
                {
                    EventSys.Instance.AddEvent(EEventType.PVEBossWaitPlayCutScene);
                }
            }
        }
    }

    void OpenBattlePush(SCPackage msg)
    {
        if(msg.body != null && msg.body.guildBossOpen != null)
        {
            // The battle-server address is stored for HandleStartPVE, which connects to it later.
            m_dataManager.m_pvpSvrIP = msg.body.guildBossOpen.ip;
            m_dataManager.m_pvpSvrPort = (int)msg.body.guildBossOpen.port;
            // The server sends only the end time, so the start is derived from it. For example,
            // war_end_time 10000 with TOTAL_FIGHT_TIME 600 gives a start of 9400.
            m_dataManager.m_fightStartTime = msg.body.guildBossOpen.war_end_time - m_dataManager.TOTAL_FIGHT_TIME;
            m_dataManager.m_selectDiffcult = msg.body.guildBossOpen.difficul;
            m_dataManager.m_selettModel = msg.body.guildBossOpen.pattern;
            // The start countdown plays only for players already inside the mode. The 4-second
            // timer below turns the flag off again.
            if(m_currentStateType != PVEGameStateType.None)
            {
                m_dataManager.m_isPlayBeginCountDown = true;
            }
            EventSys.Instance.AddEvent(EEventType.PVEBattleOpenTransfer, AreaCollider.AreaColliderType.PVE);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_PVEHideLastRank, false);
            // The same end time is also handed to the Lua guild boss system.
            WindowBaseLua.m_luaMgr.CallLuaFunction("guildBossSys.SetGuildBossEndTime", msg.body.guildBossOpen.war_end_time);
            m_dataManager.UpdateBossIDList();
            // A non-positive start time means no fight clock, so no frenzy countdown is started.
            if (m_dataManager.m_fightStartTime > 0)
            {
                // Only the frenzy timer is started here. The fight-end timer is added by the
                // frenzy push or by InitPVETimer.
                m_dataManager.AddTimer("BossCrazyTimer", BossCrazyTimer);
            }
            // Four seconds after the open push, a system chat message is added and the
            // begin-countdown flag is cleared, whether or not it was set.
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    CChatSys.Instance.AddSystemMsgItemSelf(1, 103, new List<string>());
                    m_dataManager.m_isPlayBeginCountDown = false;
                }, 4.0f);
        }
    }

    void MonsterSyncPush(SCPackage msg)
    {
        // Syncs are ignored until the mode has entered a state, so HP pushes that arrive before
        // Prepare change nothing.
        if(m_currentStateType != PVEGameStateType.None)
        {
            if(msg.body != null && msg.body.guildBossSync != null)
            {
                List<GuildBossHpSync> hpList = msg.body.guildBossSync.monsters;
                int guardID = m_dataManager.GetCurGuardResID();
                // Recounted from zero on each sync, so the live-guard count reflects only this
                // push.
                m_dataManager.m_aliveGuardNum = 0;
                for (int i = 0; i < hpList.Count; i++)
                {
                    // Only guards with positive HP are counted. A guard at zero HP counts as dead
                    // even before its creature's death is handled.
                    if(guardID == hpList[i].cid && hpList[i].hp > 0)
                    {
                        m_dataManager.m_aliveGuardNum++;
                    }

                    // A monster not created on this client still counts toward alive guards, but
                    // gets no HP update or death handling.
                    Creature monsterCreture = RealTimePVPSys.Instance.m_monsterMgr.GetMonsterCretureByKey(hpList[i].mid);
                    if(monsterCreture != null)
                    {
                        monsterCreture.m_creatureData.m_currentHP = hpList[i].hp;
                        PVEDebug("MonsterSyncPush:", hpList[i].mid, hpList[i].hp);
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, monsterCreture);
                        // The state check keeps HandleDeath from running twice for a monster that
                        // already died, even if later syncs still report zero HP.
                        if (monsterCreture.m_creatureData.m_currentHP <= 0 && monsterCreture.CreatureState != Creature.CreatureGameState.CGS_Death)
                        {
                            monsterCreture.HandleDeath();
                        }
                    }
                }

                // An empty list leaves the stored boss HP unchanged rather than zeroing it.
                if (hpList.Count > 0)
                {
                    UpdateBossHP(hpList);
                }

                // The guard count, start time, sing start and rank data are taken from every sync
                // that passes the checks above, even when its monster list is empty.
                UpdateSyncData(msg.body.guildBossSync);
            }
        }
    }

    void HandleKill(SCPackage msg)
    {
        PVEDebug("killPush");
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE)
        {
            if (msg != null && msg.body != null && msg.body.PVEKill != null)
            {
                // The player death is applied first. The same push is then raised again as
                // RTBattle_OtherKilled, whose handler skips the local player.
                RealTimePVPSys.Instance.HandlePlayerDeath(msg.body.PVEKill.be_kill);
                EventSys.Instance.AddEvent(EEventType.RTBattle_OtherKilled, msg);
            }
        }
    }

    void PreEndPush(SCPackage msg)
    {
        PVEDebug("PreEndPush");
        // The pre-end time is stored first, so BossResetTimer, added below, measures from the new
        // value.
        m_dataManager.m_resetStartTime = msg.body.guildBossPreEnd.time;
        // A positive pre-end time starts the reset countdown; zero or less removes it and hides
        // the display.
        if(m_dataManager.m_resetStartTime > 0)
        {
            m_dataManager.AddTimer("BossResetTimer", BossResetTimer);
        }
        else
        {
            m_dataManager.RemoveTimer("BossResetTimer");
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEResetTime, false, 0);
        }
    }
    void GuildBossTakeInPlayerNumPush(SCPackage msg)
    {
        if(msg.body != null && msg.body.guildBossLoad != null)
        {
            // The entered-player count goes to the room UI with 0 as the second argument.
            EventSys.Instance.AddEvent(EEventType.PVERefreshRoomNum, msg.body.guildBossLoad.enter, 0);
        }
    }
    #endregion

    #region Send Data
    public void SendEnterPrepareScene(System.Action cb = null)
    {
        CS_CMD msg_id = CS_CMD.CS_LOGIC_CMD_GUILD_BOSS_ENTER;
        NetMsgCallBack msgCallback = (msg) =>
        {
            // On the reply, the mount follow system is switched, the enter data is applied, and
            // only then is the optional callback run.
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_GUILD_BOSS);
            HandleEnterPrepareSceneReq(msg.body.guildBossEnter);
            if (cb != null)
            {
                cb();
            }
        };
        WindowRoot.SendNetRequest(msg_id, null, msgCallback, () => { }, true, false);
    }

    public void SendBossSelectReq(int diffcult, int model)
    {
        LuaSystemRoot luaSys = GameRoot.Instance.GetLuaSystem("guildBossSys");
        // Only forwards the difficulty and model to a Lua function by name. Local values change in
        // HandleSendBossSelectReq, on the UI_Msg_UpdatePVEDiffAndPattern event.
        luaSys.CallLuaFunc("SendGuildBossSetDifficultReq", diffcult, model);
    }

    public void SendOpenBattleReq(System.Action successCB = null, System.Action failCB = null)
    {
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_BOSS_OPEN, null, (msg) =>
        {
            // On success the boss id list is refreshed before the callback runs, so the callback
            // sees the new list. A failure only runs the fail callback.
            m_dataManager.UpdateBossIDList();
            if (successCB != null)
            {
                successCB();
            }
        },
        () =>
        {
            if (failCB != null)
            {
                failCB();
            }
        });
    }

    public void SendEnterBattleScene(double roomIndex, System.Action cb = null)
    {
        // -1 marks the result as not yet known for the fight about to start.
        m_dataManager.m_gameResult = -1;
        CSPackageBody req = new CSPackageBody();
        req.PVEEnter = new CSPVEEnter();
        req.PVEEnter.index = (int)roomIndex;

        //boss位置
        int bossNum = m_dataManager.GetCurBossIDList().Count;
        // Position reservations are cleared first, so the slots below are picked from a fresh set.
        // CreateSceneItem does the same before it creates monsters.
        RealTimePVPSys.Instance.m_monsterMgr.ReSetUsePosIndexList();
        for (int i = 0; i < bossNum; i++)
        {
            // Slots are chosen by boss count and index, one per boss. A slot the map cannot supply
            // is left out of the request.
            MapData.ReqMapItem mapItem = RealTimePVPSys.Instance.m_monsterMgr.GetMapPos(CRTMonsterMgr.RTMonsterType.Boss, bossNum, i);
            if(mapItem != null)
            {
                req.PVEEnter.boss_pos.Add(RealTimePVPSys.Instance.CopyReqMapItemToPossition(mapItem));
            }
        }

        //小怪位置
        for (int i = 0; i < 4; i++)
        {
            // Four guard slots are asked for with a count of 1. Missing slots are skipped, so
            // fewer than four positions may be sent.
            MapData.ReqMapItem mapItem = RealTimePVPSys.Instance.m_monsterMgr.GetMapPos(CRTMonsterMgr.RTMonsterType.Defener, 1, i);
            if (mapItem != null)
            {
                req.PVEEnter.gurd_pos.Add(RealTimePVPSys.Instance.CopyReqMapItemToPossition(mapItem));
            }
        }

        // The freeze points mirror the kneel points set in CreateMonsters: point 1 for a single
        // boss, 2 and 3 otherwise.
        if (bossNum == 1)
        {
            MapData.ReqMapItem mapItem = RealTimePVPSys.Instance.m_data.GetTransferPoint(1);
            if (mapItem != null)
            {
                req.PVEEnter.boss_freeze.Add(RealTimePVPSys.Instance.CopyReqMapItemToPossition(mapItem));
            }
        }
        else
        {
            for (int i = 2; i <= 3; i++)
            {
                MapData.ReqMapItem mapItem = RealTimePVPSys.Instance.m_data.GetTransferPoint(i);
                if (mapItem != null)
                {
                    req.PVEEnter.boss_freeze.Add(RealTimePVPSys.Instance.CopyReqMapItemToPossition(mapItem));
                }
            }
        }


        // The heartbeat chain starts only after a successful enter reply, once the reply handling
        // and callback have run. A failed enter is only logged.
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_PVP_CMD_BATTLE_ENTER, req, (msg) =>
        {
            HandleEnterBattleSceneReq(msg);
            if (cb != null)
            {
                cb();
            }
            StartHeartConnect();
        }, ((msg) =>
        {
            Debug.Log("SendEnterBattleScene unsuccess ");
        }), null, false, true);
    }

    public void SendSelfRevive(int type, int zone)
    {
        // The revive count is raised before the request is sent, so it counts attempts whether or
        // not the server accepts them.
        m_dataManager.m_revivedTimes++;
        if(zone == 1)
        {
            SendReviveInPrepare(type);
        }
        else
        {
            SendReviveInBattle(type);
        }
    }

    public void SendReviveInBattle(int type)
    {
        CSPackageBody req = new CSPackageBody();
        req.battleRelive = new CSBattleRelive();
        req.battleRelive.type = type;
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_PVP_CMD_BATTLE_RELIVE, req, (msg) =>
        {
            // On success, buffs are removed, the level state and fight window restored, and HP,
            // camera and death effects reset. The self state then returns to normal and the death
            // time is cleared, so CheckPlayerIsInDead no longer finds the player dead.
            CAttributeDataMgr.RemoveBuff(CPlayer.GetSelf());
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal,true);
            RealTimePVPSys.Instance.m_canEffectMaxHpEffect = true;
            RealTimePVPSys.Instance.m_data.HandleRevive(CAccMgr.Instance.RID, type);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window,RessType.RT_FightWindow,true,0);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
            EventSys.Instance.AddEventNow(EEventType.MoveCamera, "", false);
            EventSys.Instance.AddEvent(EEventType.HidePlayerDieFx);
            RealTimePVPSys.Instance.SyncSelfState(Creature.CreatureGameState.CGS_Transfering);
            m_dataManager.m_selfState = WorldBossSys.EnumState.ES_Normal;
			// The local player's object is added back to the auto-focus target list.
			CAutoFocusTarget.m_playerTarget.Add(CPlayer.GetSelf().m_player.gameObject);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEReviveTime, false, 0);
            m_dataManager.m_deadTime = 0;
        }, null);
    }

    public void SendReviveInPrepare(int type)
    {
        CSPackageBody req = new CSPackageBody();
        req.guildBossClearDead = new CSGuildBossClearDead();
        req.guildBossClearDead.type = type;
        // Goes over the logic-server connection, unlike the in-battle revive. The reply clears the
        // death time and the revive display in the same way.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_BOSS_CLEAR_DEAD, req, (msg) =>
        {
            RealTimePVPSys.Instance.m_data.HandleRevive(CAccMgr.Instance.RID, type);
            RealTimePVPSys.Instance.SyncSelfState(Creature.CreatureGameState.CGS_Transfering);
            m_dataManager.m_selfState = WorldBossSys.EnumState.ES_Normal;
            m_dataManager.m_deadTime = 0;
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEReviveTime, false, 0);
        });
    }

    public void SendBossHarmSelf(List<PVEHarm> harmList)
    {
        CSPackageBody req = new CSPackageBody();
        req.PVEHarm = new CSPVEHarm();
        // All given harms go in one battle-server request, and the reply is only logged.
        req.PVEHarm.harms.AddRange(harmList);
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_PVP_CMD_PVE_HRAM_SELF, req, (msg) =>
        {
            CDebug.LogError("SendBossHarmSelf Success");
        });
    }

    public void SendBossSkillMove(PVEBossSkillMoveInfo info)
    {
        CSPackageBody req = new CSPackageBody();
        req.PVESkillMove = new CSPVESkillMove();
        // The monster key is truncated to int for the request, and the position is copied one
        // component at a time.
        req.PVESkillMove.mid = (int)info.m_monsterKey;
        req.PVESkillMove.sindex = info.m_skillTag;
        req.PVESkillMove.pos = new Possition();
        req.PVESkillMove.pos.x = info.m_pos.x;
        req.PVESkillMove.pos.y = info.m_pos.y;
        req.PVESkillMove.pos.z = info.m_pos.z;
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_PVP_CMD_PVE_SKILL_MOVE, req, (msg) =>
        {
            CDebug.LogError("SendBossSkillMove Success");
        });
    }

    public void SendReqEntranceInfo()
    {
        // The request body is null. The room list is handled only when the reply carries it, and a
        // failure does nothing here.
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_LOGIC_CMD_PVE_ENTERS, null, (msg) =>
        {
            if (msg.body != null && msg.body.PVEEnters != null)
            {
                HandleSendReqEntranceInfo(msg.body.PVEEnters);
            }
        }, null, null, false, true);
    }
    #endregion

    #region Handle Msg
    void HandleEnterPrepareSceneReq(SCGuildBossEnter msg)
    {
        // The server's enter reply refreshes the mode data. The fight start is derived from the
        // end time, the same way as in OpenBattlePush.
        m_dataManager.m_selectDiffcult = msg.difficul;
        m_dataManager.m_selettModel = msg.pattern;
        m_dataManager.m_lastFightDiffcult = msg.last_difficul;
        m_dataManager.m_lastFightModel = msg.last_pattern;
        m_dataManager.m_lastRankInfo = msg.lastInfo;
        m_dataManager.m_sceneID = msg.screen;
        m_dataManager.m_fightStartTime = msg.end_time - m_dataManager.TOTAL_FIGHT_TIME;
        m_dataManager.m_pvpSvrIP = msg.ip;
        m_dataManager.m_pvpSvrPort = (int)msg.port;
        m_dataManager.m_resetStartTime = msg.pre_end_time;
        m_dataManager.m_deadTime = msg.dead_time;
        m_dataManager.m_revivedTimes = msg.relive_times;
        m_dataManager.m_isCanEnterFightScene = msg.is_in_war;
        // The return value is ignored; the call sets the self state to dead when the player is
        // still within the revive wait.
        CheckPlayerIsInDead();
        m_dataManager.UpdateBossIDList();
        // Prepare is entered at once through AddEventNow. The timers are then restored from the
        // values stored just above.
        EventSys.Instance.AddEventNow(EEventType.PVEGameStateChange, PVEGameStateType.Prepare);
        InitPVETimer();
        // Marks the battle-server link as not connected, so the next HandleStartPVE closes it and
        // opens it again.
        m_dataManager.m_isConnectPvpSvr = false;
    }

    void HandleEnterBattleSceneReq(SCPackage msg)
    {
        if(msg != null && msg.body != null)
        {
            // Starts a new real-time PVE session before the players and monsters from the reply
            // are added to it.
            RealTimePVPSys.Instance.StartNewPVP(RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE, (cdata) =>
            {
                HandleHPScale((CreatureData)cdata);
            }, () =>
            {
                HandleHPScale(CPlayer.GetSelf());
            });
            SCBattleEnter enterData = msg.body.battleEnter;
            if(enterData != null)
            {
                RealTimePVPSys.Instance.m_data.AddPlayer(enterData.units);
                RealTimePVPSys.Instance.m_monsterMgr.AddMonster(enterData.monsters);
            }

            if(msg.body.PVEEnter != null)
            {
                m_dataManager.m_createGuardNum = msg.body.PVEEnter.gurd_num;
                m_dataManager.m_srvStage = msg.body.PVEEnter.stage;
                // Guards come in batches of two, and integer division drops an odd leftover. For
                // example, 5 created guards gives batch 2.
                m_dataManager.m_curGuardBatch = m_dataManager.m_createGuardNum/ 2;
            }

            // The PVE card team is applied only if one has been set up for that function type.
            if (CCardSys.Instance.m_cardTeamList.ContainsKey((int)GameFuncType.GameFuncType_PVE))
            {
                CCardSys.Instance.UpdateCurrentFightCard(CCardSys.Instance.m_cardTeamList[(int)GameFuncType.GameFuncType_PVE]);
            }

            m_dataManager.m_selfState = WorldBossSys.EnumState.ES_Normal;
			SoundManager.instance.PlayDelayCommonSounds (EnumCommonSounds.ES_Copy_Enter_1);
            LoadingState.IsNeedStopBg = true;
            EventSys.Instance.AddEvent(EEventType.SelfLeaveScene);
            // Finally switches the game to the battle scene, chosen by map name.
            EventSys.Instance.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, RealTimePVPSys.Instance.m_data.GetMapNameByType(RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE));
        }
        // The single-challenge info request runs even when the reply had no body.
        RealTimePVPSys.Instance.ReqSingleChallengeWarInfo(true, null);
    }

    void HandleSendBossSelectReq(double diffcult, double model)
    {
        m_dataManager.m_selectDiffcult = (int)diffcult;
        m_dataManager.m_selettModel = (int)model;
        EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdatePVEBossSelect);
    }

    void HandleSendReqEntranceInfo(SCPVEEnters msg)
    {
        m_dataManager.m_selectRooms = msg;
        LuaSystemRoot luaSys = GameRoot.Instance.GetLuaSystem("guildBossSys");
        luaSys.CallLuaFunc("OpenGuildPVEEntranceListWindow");
    }

    void HandleNetReconnectSuccess()
    {
        // In Prepare the enter request is sent again to refresh all data. In the three boss states
        // only the battlefield data is cleared, and any other state does nothing.
        switch(m_currentStateType)
        {
            case PVEGameStateType.Prepare:
                SendEnterPrepareScene();
                break;
            case PVEGameStateType.BossNormal:
            case PVEGameStateType.BossWait:
            case PVEGameStateType.BossEnd:
                CBattleFieldData.Instance.Clear();
                break;
        }
    }
    #endregion
    #endregion
    #region 工具方法

    //离开报名场景
    public void LeavePrepareScene()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene);
        GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
        m_dataManager.ReSet();
        // Only the type field is set to None. m_currentState keeps its old value and no OnLeave
        // runs.
        m_currentStateType = PVEGameStateType.None;
    }

    //创建场景中的其他物体 
    public void CreateSceneItem()
    {
        // Works only in real-time PVE mode. Position reservations are cleared, then other players
        // are created before monsters.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE)
        {
            RealTimePVPSys.Instance.m_monsterMgr.ReSetUsePosIndexList();
            CreateOtherPlayers();
            CreateMonsters();
        }
    }

    //创建其他玩家
    void CreateOtherPlayers()
    {
        List<CRTPVPPlayerData> players = RealTimePVPSys.Instance.m_data.GetCurrentPlayers(false, true);         //不包括自己看待
        for(int i=0; i<players.Count; i++)
        {
            // Each player is initialised by rid, and any player with negative HP is put straight
            // into the death state.
            RealTimePVPSys.Instance.m_data.InitRTPVPPlayer(players[i].m_basicInfo.rid); 
            if(players[i].m_rtPlayer.m_creatureData.m_currentHP < 0)
            {
                players[i].m_rtPlayer.CreatureState = Creature.CreatureGameState.CGS_Death;
            }
        }
    }

    void CreateMonsters()
    {
        List<CRTMonsterMgr.MonsterInfo> monsterList = RealTimePVPSys.Instance.m_monsterMgr.GetAllMonsterInfoList();
        List<int> bossIDList = m_dataManager.GetCurBossIDList();
        int transferPointType = 1;
        if(bossIDList.Count > 1)
        {
            transferPointType = 2;
        }
        for (int i=0; i<monsterList.Count; i++)
        {
            // Every monster in the manager is initialised, guards and bosses alike. Only bosses
            // also get a kneel position.
            var monster = RealTimePVPSys.Instance.m_monsterMgr.InitRTMonster(monsterList[i].m_key);
            // A boss already frenzied when the scene is built gets the frenzy buff again on the
            // client.
            if(monsterList[i].m_isCrazy == 1)   //狂暴
            {
                AddBossCrazyBuff(monsterList[i].m_key);
            }
            if(bossIDList.Contains(monsterList[i].m_resID) && monster != null && monster.m_creature != null)
            {
                CRTMonster crtMonster = monster.m_creature as CRTMonster;
                // Post-increment gives each boss its own transfer point in list order: point 1 for
                // a single boss, points 2 and 3 for two. This matches the freeze points sent in
                // SendEnterBattleScene.
                MapData.ReqMapItem transferPoint = RealTimePVPSys.Instance.m_data.GetTransferPoint(transferPointType++);
                if(transferPoint != null)
                {
                    crtMonster.m_kneelPos = new Vector3(transferPoint.m_position.x, transferPoint.m_position.y, transferPoint.m_position.z);
                }
            }
        }

        //发送boss血量信息
        ShowBossHP(monsterList);
    }

    void ShowBossHP(List<CRTMonsterMgr.MonsterInfo> list)
    {
        var bossIDList = m_dataManager.GetCurBossIDList();
        long totalHP = 0;
        long currentHP = 0;
        for (int i=0; i<list.Count; i++)
        {
            // HP is summed over every monster in the list, guards included. For example, a boss at
            // 800 of 1000 and a guard at 50 of 100 give 850 of 1100.
            totalHP += list[i].m_totalHP;
            currentHP += list[i].m_currentHP;
        }
        // When no monster reports total HP, the boss HP bar and stored HP are left untouched.
        if(totalHP > 0)
        {
            m_dataManager.m_bossTotalHP = totalHP;
            m_dataManager.m_bossCurrentHP = currentHP;
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBossHP, new BossHPClass(BossHPDataType.InputData, true, false, currentHP, totalHP));
            EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdatePVEBossHP, currentHP);
        }
    }


    public bool CheckIsInFight()
    {
        return m_dataManager.CheckIsInFight();
    }

    public bool CheckIsCanShowResultWindow()
    {
        // True in any state other than None.
        return m_currentStateType != PVEGameStateType.None;
    }
    public int CheckSelfRank()
    {
        return m_dataManager.CheckSelfRank();
    }

    public WorldBossSys.EnumState GetSelfState()
    {
        return m_dataManager.GetSelfState();
    }

    public List<WorldBossSys.CWbRank> GetLastRankDataByType(PVEDataManager.RankType type)
    {
        return m_dataManager.GetLastRankDataByType(type);
    }

    void UpdateRealTimeRankData(SCGuildBossHpSync syncData)
    {
        m_dataManager.UpdateRealTimeRankData(syncData);
    }

    public void InitPVETimer()
    {
        //人物是否阵亡
        if (m_dataManager.m_deadTime > 0)
        {
            // A dead player gets the revive wait timer only when a revive is allowed. Otherwise
            // the UI is told there is no revive time.
            if (m_dataManager.CheckCanRevive())
            {
                m_dataManager.AddTimer("RevieWaitTimer", RevieWaitTimer);
            }
            else
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_NOPVEReviveTime);
            }
        }

        if(m_dataManager.m_fightStartTime > 0)
        {
            // For example, with BOSS_CRAZY_OWN_TIME 300 and TOTAL_FIGHT_TIME 600: at 120 elapsed
            // the frenzy timer is added, at 400 the end timer, and at 700 neither.
            int curTimer = TimerSys.Instance.GetCurrentDateTime();
            int timePass = curTimer - m_dataManager.m_fightStartTime;
            // Picks the countdown that fits the elapsed time. Before frenzy it shows the frenzy
            // countdown. After frenzy, but before the fight ends, it shows the end countdown.
            // After the fight nothing is shown.
            if (timePass < m_dataManager.BOSS_CRAZY_OWN_TIME)
            {
                m_dataManager.AddTimer("BossCrazyTimer", BossCrazyTimer);
            }
            else if (timePass < m_dataManager.TOTAL_FIGHT_TIME)
            {
                m_dataManager.AddTimer("FightEndTimer", FightEndTimer);
            }
        }

        // The guard sing countdown is restored only when the server reports stage 2 along with a
        // sing start time.
        if(m_dataManager.m_guardSingStartTime > 0 && m_dataManager.m_srvStage == 2)
        {
            m_dataManager.AddTimer("GuardSingTimer", GuardSingTimer);
        }

        if(m_dataManager.m_resetStartTime > 0)
        {
            // Each timer is checked on its own, so one call can add several of them.
            m_dataManager.AddTimer("BossResetTimer", BossResetTimer);
        }
    }

    void RevieWaitTimer()
    {
        // Runs on every data-manager tick. While the player is not dead it does nothing and stays
        // registered.
        if(m_dataManager.m_selfState == WorldBossSys.EnumState.ES_Dead)
        {
            int curTimer = TimerSys.Instance.GetCurrentDateTime();
            int timePass = curTimer - m_dataManager.m_deadTime;
            // Counts down through REVIVE_WAIT_TIME inclusive. After that the player is set back to
            // normal, and inside a battle an automatic revive is raised.
            if (timePass <= m_dataManager.REVIVE_WAIT_TIME)
            {
                // For example, with REVIVE_WAIT_TIME 10 and a death at 100, the display shows 10
                // at 100, 3 at 107 and 0 at 110; at 111 the wait ends.
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEReviveTime, true, m_dataManager.REVIVE_WAIT_TIME - timePass);
            }
            else
            {
                m_dataManager.m_selfState = WorldBossSys.EnumState.ES_Normal;
                m_dataManager.RemoveTimer("RevieWaitTimer");
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEReviveTime, false, 0);
                // In Prepare or None the player is only set back to normal, and no revive request
                // is sent.
                if (m_currentStateType != PVEGameStateType.Prepare && m_currentStateType != PVEGameStateType.None)
                {
                    // Zone 2 is not 1, so SendSelfRevive takes the in-battle revive path.
                    EventSys.Instance.AddEvent(EEventType.PVEBattleRevive, 4, 2);
                }
            }
        }
    }

    void BossCrazyTimer()
    {
        // A start time of 0 leaves this timer registered but silent.
        if(m_dataManager.m_fightStartTime > 0)
        {
            int curTimer = TimerSys.Instance.GetCurrentDateTime();
            int timePass = curTimer - m_dataManager.m_fightStartTime;
            // The bound is inclusive: the last tick shows 0, and the next tick removes the timer
            // and hides the display.
            if (timePass <= m_dataManager.BOSS_CRAZY_OWN_TIME)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEBossCountDown, true, m_dataManager.BOSS_CRAZY_OWN_TIME - timePass);
            }
            else
            {
                m_dataManager.RemoveTimer("BossCrazyTimer");
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEBossCountDown, false, 0);
            }
        }
    }

    void GuardSingTimer()
    {
        if(m_dataManager.m_guardSingStartTime > 0)
        {
            int curTimer = TimerSys.Instance.GetCurrentDateTime();
            int timePass = curTimer - m_dataManager.m_guardSingStartTime;
            // Follows the frenzy timer's pattern, measured from the guard sing start against
            // GUARD_SING_TIME.
            if (timePass <= m_dataManager.GUARD_SING_TIME)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEDefenderCountDown, true, m_dataManager.GUARD_SING_TIME - timePass);
            }
            else
            {
                m_dataManager.RemoveTimer("GuardSingTimer");
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEDefenderCountDown, false, 0);
            }
        }
    }

    void BossResetTimer()
    {
        if(m_dataManager.m_resetStartTime > 0)
        {
            int curTimer = TimerSys.Instance.GetCurrentDateTime();
            int timePass = curTimer - m_dataManager.m_resetStartTime;
            // Follows the same pattern, measured from the pre-end time against RESET_TIME.
            if (timePass <= m_dataManager.RESET_TIME)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEResetTime, true, m_dataManager.RESET_TIME - timePass);
            }
            else
            {
                m_dataManager.RemoveTimer("BossResetTimer");
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEResetTime, false, 0);
            }
        }
    }

    void FightEndTimer()
    {
        if (m_dataManager.m_fightStartTime > 0)
        {
            int curTimer = TimerSys.Instance.GetCurrentDateTime();
            int timePass = curTimer - m_dataManager.m_fightStartTime;
            PVEDebug("FightEndTimer", timePass, m_dataManager.BOSS_CRAZY_OWN_TIME, m_dataManager.TOTAL_FIGHT_TIME);
            // Starts one second before frenzy so the end countdown takes over with no visible gap
            // after the frenzy countdown stops. Outside this window the timer removes itself.
            if (timePass >= (m_dataManager.BOSS_CRAZY_OWN_TIME - 1) && timePass < m_dataManager.TOTAL_FIGHT_TIME)
            {
                // For example, with BOSS_CRAZY_OWN_TIME 300 and TOTAL_FIGHT_TIME 600: 299 elapsed
                // shows 301, 599 shows 1, and 600 removes the timer. A first call before 299
                // removes it at once.
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEEndCountDown, true, m_dataManager.TOTAL_FIGHT_TIME - timePass);
            }
            else
            {
                m_dataManager.RemoveTimer("FightEndTimer");
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePVEEndCountDown, false, 0);
            }
        }
    }

    void UpdateDeathPeople()
    {
        m_dataManager.UpdateDeathPeople();
    }

    void AddDeathPeople(long rid)
    {
        m_dataManager.AddDeathPeople(rid);
    }

    public void ShowPVEAliveWindow()
    {
        // After game over a death is not handled here at all.
        if(m_dataManager.m_bGameOver)
        {
            return;
        }
        // Avoids restarting the revive wait, which would push back the death time, when a death is
        // reported more than once.
        if(m_dataManager.m_selfState == WorldBossSys.EnumState.ES_Dead)     //已死亡
        {
            return;
        }

        m_dataManager.m_selfState = WorldBossSys.EnumState.ES_Dead;
        // The death timestamp drives both RevieWaitTimer and the check on reconnect, so it is set
        // before the timer is added.
        m_dataManager.m_deadTime = TimerSys.Instance.GetCurrentDateTime();
        // The death effect is shown at once, before the revive check.
        EventSys.Instance.AddEventNow(EEventType.ShowPlayerDieFx);
        if(m_dataManager.CheckCanRevive())
        {
            m_dataManager.AddTimer("RevieWaitTimer", RevieWaitTimer);
        }
        else
        {
            // When no revive is allowed, any running wait timer is dropped so it cannot
            // auto-revive the player.
            m_dataManager.RemoveTimer("RevieWaitTimer");
            EventSys.Instance.AddEvent(EEventType.UI_Msg_NOPVEReviveTime);
        }
    }

    public string GetCurrentHPStr()
    {
        return m_dataManager.GetCurrentHPStr();
    }

    public string GetOwnGuildDamage()
    {
        return m_dataManager.GetOwnGuildDamage();
    }

    public float GetCurrentHPRate()
    {
        return m_dataManager.GetCurrentHPRate();
    }

    public List<int> GetCurBossIDList()
    {
        return m_dataManager.GetCurBossIDList();
    }

    public bool CheckIsBoss(int monsterID)
    {
        // Matches against the current boss id list, which UpdateBossIDList refreshes on the open
        // push, the open reply and the enter reply.
        return m_dataManager.GetCurBossIDList().Contains(monsterID);
    }

    void UpdateBossHP(List<GuildBossHpSync> list)
    {
        m_dataManager.UpdateBossHP(list);
    }

    public ResGuildPVEGroup GetCurResGuildPVEGroupInfo()
    {
        LuaSystemRoot luaSys = GameRoot.Instance.GetLuaSystem("guildBossSys");
        // The group id comes from a Lua function keyed by the selected difficulty. It is returned
        // as a double and truncated to int.
        int groupID = (int)luaSys.GetLuaDoubleData("GetGuildBossGroupID", Instance.m_dataManager.m_selectDiffcult);

        var res = PVEDataManager.GetResGuildPVEGroup(groupID);
        return res;
    }

    public ResGuildPVELevel GetCurResGuildPVELevelInfo()
    {
        // Looked up by the stored difficulty and model.
        var res = (PVEDataManager.GetResGuildPVELevel(Instance.m_dataManager.m_selectDiffcult, Instance.m_dataManager.m_selettModel));
        return res;
    }

    /// <summary>
    /// Both other creatures and the local player start the battle at full max HP.
    /// </summary>
    void HandleHPScale(CreatureData cdata)
    {
        // The cast to long drops any fraction of the total max HP.
        cdata.m_currentHP = (long)cdata.m_maxHP.m_totalValue;
    }

    void PreCreateOneMonster(PVEMonster item)
    {
        // A monster pushed twice updates its info instead of being added again. Either way it is
        // queued for preloading.
        if (!RealTimePVPSys.Instance.m_monsterMgr.CheckHasMonster(item.mid))
        {
            RealTimePVPSys.Instance.m_monsterMgr.AddMonster(item.mid, new CRTMonsterMgr.MonsterInfo(item));
        }
        else
        {
            RealTimePVPSys.Instance.m_monsterMgr.UpdateMonsterInfo(item.mid, item);
        }
        m_dataManager.AddPreLoadMonster(item);
    }

    void CreatePreLoadMonster()
    {
        // Preloaded monsters are created only during the boss battle states.
        if (m_currentStateType == PVEGameStateType.BossNormal || m_currentStateType == PVEGameStateType.BossWait || m_currentStateType == PVEGameStateType.BossEnd)
        {
            // Every queued monster is initialised by key. This method does not clear the list.
            List<PVEMonster> preLoadList = m_dataManager.GetPreLoadMonsterList();
            for (int i = 0; i < preLoadList.Count; i++)
            {
                RealTimePVPSys.Instance.m_monsterMgr.InitRTMonster(preLoadList[i].mid);
            }
        }
    }

    void BossKneel()
    {
        // Acts on every boss creature that the monster manager returns.
        List<Creature> bossList = RealTimePVPSys.Instance.m_monsterMgr.GetBossCreture();
        for (int i = 0; i < bossList.Count; i++)
        {
            // Dead bosses are skipped so they are not put back into a kneeling pose.
            if (bossList[i].CreatureState != Creature.CreatureGameState.CGS_Death)
            {
                bossList[i].CreatureState = Creature.CreatureGameState.CGS_Kneel;
            }
        }
    }

    void BossStandUp()
    {
        List<Creature> bossList = RealTimePVPSys.Instance.m_monsterMgr.GetBossCreture();
        for (int i = 0; i < bossList.Count; i++)
        {
            // Bosses whose fight logic is not a PVEMonsterController are skipped. Unlike
            // BossKneel, dead bosses are not filtered out here.
            PVEMonsterController fightLogic = (bossList[i].m_fightLogic as PVEMonsterController);
            if (fightLogic != null)
            {
                fightLogic.PlayWakeUpSkill();
            }
        }
    }


    //检查重连之后是否已经阵亡
    bool CheckPlayerIsInDead()
    {
        // A death time of 0 means not dead. Past the wait, the method returns false and leaves the
        // self state unchanged.
        if (m_dataManager.m_deadTime > 0)
        {
            int curTimer = TimerSys.Instance.GetCurrentDateTime();
            int timePass = curTimer - m_dataManager.m_deadTime;
            // After a reconnect, the player still counts as dead while within the revive wait. In
            // that case HandleStartPVE returns early and does not connect.
            if (timePass <= m_dataManager.REVIVE_WAIT_TIME)
            {
                m_dataManager.m_selfState = WorldBossSys.EnumState.ES_Dead;
                return true;
            }
        }
        return false;
    }

    public int GetCreatedGuardNum()
    {
        return m_dataManager.m_createGuardNum;
    }

    public int GetFightStartTime()
    {
        return m_dataManager.m_fightStartTime;
    }

    public int GetGuardSingStartTime()
    {
        return m_dataManager.m_guardSingStartTime;
    }

    void UpdateSyncData(SCGuildBossHpSync data)
    {
        // The server's begin time overwrites the derived start time on every sync.
        m_dataManager.m_createGuardNum = data.gurd_num;
        m_dataManager.m_fightStartTime = data.begin_time;
        // Compared before song_time is stored below, so the sing timer starts only when the server
        // reports a newer sing start. Swapping these two steps would stop the timer from ever
        // being added.
        if(m_dataManager.m_guardSingStartTime < data.song_time)
        {
            m_dataManager.AddTimer("GuardSingTimer", GuardSingTimer);
        }
        m_dataManager.m_guardSingStartTime = data.song_time;
        m_dataManager.UpdateRealTimeRankData(data);
    }

    public List<PVEEnterInfo> GetRoomData()
    {
        // Returns a new empty list when no room info has arrived, so callers get a list rather
        // than null.
        if(m_dataManager.m_selectRooms != null)
        {
            return m_dataManager.m_selectRooms.enters;
        }
        return new List<PVEEnterInfo>();
    }

    //Boss添加得到小怪后减弱Buff
    public void AddBossReduceHurtBuffByKilledGuardNum()
    {
        // Acts only in BossWait; in any other state the guard death event is ignored.
        if(m_currentStateType == PVEGameStateType.BossWait)
        {
            int killedNum = GetKillGuardNum();
            int reduceBuffAttrID = 0;
            // Fewer kills give a stronger damage-reduction buff id. Four kills, or any count
            // outside 0 to 4, passes 0.
            switch (killedNum)
            {
                case 0:
                    reduceBuffAttrID = (int)ConstantsData.GetValue(810016);
                    break;
                case 1:
                    reduceBuffAttrID = (int)ConstantsData.GetValue(810015);
                    break;
                case 2:
                    reduceBuffAttrID = (int)ConstantsData.GetValue(810014);
                    break;
                case 3:
                    reduceBuffAttrID = (int)ConstantsData.GetValue(810013);
                    break;
                case 4:
                    reduceBuffAttrID = 0;
                    break;
            }
            // The id is passed on even when it is 0.
            m_dataManager.AddBossReduceHurtedBuff(reduceBuffAttrID);
        }
    }

    //Boss开始击杀小怪
    public void AddBossAddAttrBuffByRemainGuardNum()
    {
        if(m_currentStateType == PVEGameStateType.BossEnd)
        {
            // Uses the monster manager's end-guard alive count.
            int aliveNum = RealTimePVPSys.Instance.m_monsterMgr.GetEndGuardAliveNum();
            List<int> addBuffAttrIDList = new List<int>();
            // Each count from 1 to 4 adds two buff ids. Zero or any other count passes an empty
            // list.
            switch (aliveNum)
            {
                case 1:
                    addBuffAttrIDList.Add((int)ConstantsData.GetValue(810017));
                    addBuffAttrIDList.Add((int)ConstantsData.GetValue(810018));
                    break;
                case 2:
                    addBuffAttrIDList.Add((int)ConstantsData.GetValue(810019));
                    addBuffAttrIDList.Add((int)ConstantsData.GetValue(810020));
                    break;
                case 3:
                    addBuffAttrIDList.Add((int)ConstantsData.GetValue(810021));
                    addBuffAttrIDList.Add((int)ConstantsData.GetValue(810022));
                    break;
                case 4:
                    addBuffAttrIDList.Add((int)ConstantsData.GetValue(810023));
                    addBuffAttrIDList.Add((int)ConstantsData.GetValue(810024));
                    break;
                case 0:
                default: break;
            }
            // The list is passed on even when it is empty.
            m_dataManager.AddBossAddBuffAttrBuff(addBuffAttrIDList);
            // The effect name takes the alive count as a suffix, for example
            // BossDefenderFXName_Pre followed by 3 for three guards.
            if(aliveNum > 0)
            {
                EventSys.Instance.AddEvent(EEventType.PVEAddBossFX, true, PVEDataManager.BossDefenderFXName_Pre + aliveNum);
            }
        }
    }

    public void AddBossCrazyBuff(int monsterKey)
    {
        // A single buff id read from constants is given to the boss with this key. The top message
        // and frenzy effect events follow.
        List<int> buffList = new List<int>();
        buffList.Add((int)ConstantsData.GetValue(810025));
        m_dataManager.AddBossCrazyBuff(monsterKey, buffList);
        // Called both from the frenzy push and from CreateMonsters for a boss already frenzied, so
        // the message and effect can appear again when the scene is rebuilt.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdatePVETopMsg, Instance.GetFightUITopMsg(PVEDataManager.TopMsgType.BossCrazy));
        EventSys.Instance.AddEvent(EEventType.PVEAddBossFX, true, PVEDataManager.BossCrazyShowFXName);
    }

    public void KillAllAliveGuard()
    {
        List<Creature> aliveList = RealTimePVPSys.Instance.m_monsterMgr.GetAliveGuardCreture();
        for(int i=0; i<aliveList.Count; i++)
        {
            CRTMonster rtMonster = (aliveList[i] as CRTMonster);
            // Creatures that are not CRTMonster, and ones already dead, are skipped.
            if(rtMonster != null && rtMonster.CreatureState != Creature.CreatureGameState.CGS_Death)
            {
                rtMonster.HandleAutoDeath();
            }
        }
    }

    public string GetGuardAliveNumStr()
    {
        // Shown as alive/created, for example "2/4".
        return m_dataManager.m_aliveGuardNum + "/" + m_dataManager.m_createGuardNum;
    }

    //小怪击杀数
    int GetKillGuardNum()
    {
        int guardID = m_dataManager.GetCurGuardResID();
        int aliveNum = RealTimePVPSys.Instance.m_monsterMgr.GetAliveMonsterNum(guardID);
        // preCreateNum is the size of the preload list. That list gets every monster from
        // CreateMonsterPush, not only guards, and the full size is subtracted.
        int preCreateNum = m_dataManager.m_preLoadMonsterList.Count;

        int killedNum = 0;
        // This branch runs when the current batch differs from createGuardNum / 2: only the guards
        // of batches so far count, at two per batch. For example, batch 2 with 6 created gives 4 -
        // alive - preloaded, so 1 alive and 0 preloaded means 3 killed.
        if (m_dataManager.m_curGuardBatch != (m_dataManager.m_createGuardNum / 2))
        {
            // Preloaded guards not yet spawned are subtracted as well, so they are not counted as
            // killed.
            killedNum = m_dataManager.m_curGuardBatch * 2 - aliveNum - preCreateNum;
        }
        else
        {
            // Once the batch matches createGuardNum / 2, every created guard counts instead. For
            // example, 5 created, 1 alive and 0 preloaded gives 4 killed.
            killedNum = m_dataManager.m_createGuardNum - aliveNum - preCreateNum;
        }

        return killedNum;
    }

    public string GetFightUITopMsg(PVEDataManager.TopMsgType type)
    {
        // A type not handled below returns an empty string.
        string retStr = "";
        int guardID = m_dataManager.GetCurGuardResID();
        int aliveNum = RealTimePVPSys.Instance.m_monsterMgr.GetAliveMonsterNum(guardID);
        int killedNum = GetKillGuardNum();
        switch (type)
        {
            case PVEDataManager.TopMsgType.KillGuardType:
                retStr = GetKillGuardTypeText(killedNum);
                break;
            case PVEDataManager.TopMsgType.GuardSingOver:
                retStr = GetGuardSingOverText(RealTimePVPSys.Instance.m_monsterMgr.GetEndGuardAliveNum());
                break;
            case PVEDataManager.TopMsgType.BossCrazy:
                retStr = TextData.GetText(189256);
                break;
        }
        return retStr;
    }

    string GetKillGuardTypeText(int killedNum)
    {
        string text = "";
        int reduceBuffAttrID = 0;
        CBuff reduceBuff = null;
        // Zero kills uses one text id with only the percent. One to three kills use another id,
        // with the count passed as text. Four has its own text, and any other count gives an empty
        // string.
        switch (killedNum)
        {
            case 0:
                reduceBuffAttrID = (int)ConstantsData.GetValue(810016);
                reduceBuff = new CBuff(reduceBuffAttrID);
                // The buff's first misc value is shown as a whole percent of its absolute value.
                // For example, -0.25 shows as 25%.
                text = TextData.GetText(189270, ((reduceBuff != null) ? (int)(Mathf.Abs(reduceBuff.m_effectMiscValue1) * 100) : 0) + "%");
                break;
            case 1:
                reduceBuffAttrID = (int)ConstantsData.GetValue(810015);
                reduceBuff = new CBuff(reduceBuffAttrID);
                text = TextData.GetText(189272, "1", ((reduceBuff != null) ? (int)(Mathf.Abs(reduceBuff.m_effectMiscValue1) * 100) : 0) + "%");
                break;
            case 2:
                reduceBuffAttrID = (int)ConstantsData.GetValue(810014);
                reduceBuff = new CBuff(reduceBuffAttrID);
                text = TextData.GetText(189272, "2", ((reduceBuff != null) ? (int)(Mathf.Abs(reduceBuff.m_effectMiscValue1) * 100) : 0) + "%");
                break;
            case 3:
                reduceBuffAttrID = (int)ConstantsData.GetValue(810013);
                reduceBuff = new CBuff(reduceBuffAttrID);
                text = TextData.GetText(189272, "3", ((reduceBuff != null) ? (int)(Mathf.Abs(reduceBuff.m_effectMiscValue1) * 100) : 0) + "%");
                break;
            case 4:
                text = TextData.GetText(189273);
                break;
        }
        return text;
    }

    string GetGuardSingOverText(int aliveNum)
    {
        string text = "";
        // Counts 0 to 4 each map to a text id. Any other count gives an empty string.
        switch (aliveNum)
        {
            case 0:
                text = TextData.GetText(189273);
                break;
            case 1:
                text = TextData.GetText(189274);
                break;
            case 2:
                text = TextData.GetText(189286);
                break;
            case 3:
                text = TextData.GetText(189287);
                break;
            case 4:
                text = TextData.GetText(189288);
                break;
        }
        return text;
    }


    //初始化地图上的点
    Dictionary<PointType, List<MapData.ReqMapItem>> InitReqMapItem(MapData.ReqMap reqMap)
    {
        Dictionary<PointType, List<MapData.ReqMapItem>> dic = new Dictionary<PointType, List<MapData.ReqMapItem>>();
        // A null map yields an empty dictionary instead of throwing.
        for (int i = 0; reqMap != null && i < reqMap.m_mapItemList.Count; i++)
        {
            var item = reqMap.m_mapItemList[i];
            List<MapData.ReqMapItem> reqList = null;
            // Items are grouped by point type, and each group keeps the file order.
            if (dic.ContainsKey((PointType)item.m_pointType))
            {
                reqList = dic[(PointType)item.m_pointType];
            }
            else
            {
                reqList = new List<MapData.ReqMapItem>();
                dic.Add((PointType)item.m_pointType, reqList);
            }
            reqList.Add(item);
            dic[(PointType)item.m_pointType] = reqList;
        }
        return dic;
    }

    //读取记录的Boss、小怪出生点信息
    public void ReadMapPosInfo()
    {
        // Loads this mode's map file by map name and deserializes it with protobuf-net into a
        // ReqMap.
        string filePath = TortaDorTools.GetResPath(UpdateType.MapFile, RealTimePVPSys.Instance.m_data.GetMapNameByType(RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE));
        byte[] bytes = TortaDorTools.ReadFile(filePath);
        System.IO.Stream stream = new System.IO.MemoryStream(bytes);
        var reqMap = ProtoBuf.Serializer.Deserialize<MapData.ReqMap>(stream);
        Dictionary<PointType, List<MapData.ReqMapItem>> dataDic = InitReqMapItem(reqMap);
        // Transfer points go to the player data, where GetTransferPoint later finds them for kneel
        // and freeze positions. Every point group is also given to the monster manager, which
        // GetMapPos draws from.
        if (dataDic.ContainsKey(PointType.PT_RTPVPTransferPoint))
        {
            List<MapData.ReqMapItem> mapItemList = dataDic[PointType.PT_RTPVPTransferPoint];
            for (int j = 0; j < mapItemList.Count; j++)
            {
                RealTimePVPSys.Instance.m_data.AddTransferPoint(mapItemList[j]);
            }
        }
        RealTimePVPSys.Instance.m_monsterMgr.InitMapPos(dataDic);
    }

    /// <summary>
    /// A heartbeat goes out 5 seconds after battle entry and after each successful reply. A failed
    /// reply ends the chain.
    /// </summary>
    public void StartHeartConnect()
    {
        // Each call schedules one send. The next one is scheduled only from SendHeartPackage's
        // success callback.
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            SendHeartPackage();
        }, 5.0f);
    }

    void SendHeartPackage()
    {
        CSPackageBody req = new CSPackageBody();
        req.heartbeat = new SCHeartBeat();
        // The heartbeat carries two current timestamps from the timer system.
        req.heartbeat.smtime = TimerSys.Instance.GetCurrentDateMTimes();
        req.heartbeat.stime = TimerSys.Instance.GetCurrentDateTime();
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_LOGIC_CMD_HEARTBEAT, req, (msg) =>
        {
            StartHeartConnect();
        }, (msg) =>
        {
            // Any other error neither shows the window nor restarts the chain.
            if(msg.head.errno == CS_ERRNO.ERRNO_CHANLLENGE_PLAYER_NO_FIGHT)
            {
                // On a no-fight error, the window appears after 10 seconds, and only if still in a
                // boss battle state by then.
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        if(m_currentStateType == PVEGameStateType.BossNormal
                            || m_currentStateType == PVEGameStateType.BossEnd
                            || m_currentStateType == PVEGameStateType.BossWait)
                        {
                            ShowNetErrorWindow();
                        }
                    }, 10);
            }
        });
    }

    /// <summary>
    /// 获取战场界面相应的武器图片
    /// </summary>
    public string GetSpriteNameBytWeaponSet(int weaponSet)
    {
        string spriteName = "";
        // An unknown weapon set gives an empty sprite name.
        WeaponSet tempSet = (WeaponSet)weaponSet;
        switch (tempSet)
        {
            case WeaponSet.Knife:
                spriteName = "ico_weapon_dd";
                break;
            case WeaponSet.Fan:
                spriteName = "ico_weapon_ys";
                break;
            case WeaponSet.DoubleSword:
                spriteName = "ico_weapon_sr";
                break;
            case WeaponSet.Bow:
                spriteName = "ico_weapon_gj";
                break;
            case WeaponSet.Glove:
                spriteName = "ico_weapon_qt";
                break;
            case WeaponSet.Gun:
                spriteName = "ico_weapon_sq";
                break;
        }
        return spriteName;
    }

    Possition CopyReqMapItemToPossition(MapData.ReqMapItem item)
    {
        Possition possition = new Possition();
        possition.x = item.m_position.x;
        possition.y = item.m_position.y;
        possition.z = item.m_position.z;
        return possition;
    }


    public bool CheckCanOpenBattle()
    {
        DateTime dt = TimerSys.Instance.GetCurrentDate();
        // Minutes since the start of the week, with Sunday as day 0. For example, Monday 10:30 is
        // 1*1440 + 630 = 2070. Both bounds are inclusive and block opening.
        int currentTime = (int)dt.DayOfWeek * 24 * 60 + dt.Hour * 60 + dt.Minute;
        // A range whose start constant is greater than its end constant blocks nothing.
        if (currentTime >= (int)ConstantsData.GetValue(810112) && currentTime <= (int)ConstantsData.GetValue(810113))
        {
            return false;
        }
        return true;
    }

    public void PVEDebug(params object[] ob)
    {
        // Does nothing unless openDebug is set, and nothing here sets it.
        if (openDebug)
        {
            string str = "";
            for (int i = 0; ob != null && i < ob.Length; i++)
            {
                // Each argument is turned into text with ToString and prefixed by a comma. The
                // line is logged at error level with a wall-clock timestamp and its milliseconds.
                str = str + "," + ob[i].ToString();
            }
            Debug.LogError("[pvp debug:time" + DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString() + "]" + str);
        }
    }
    /// <summary>
    /// Switch for PVEDebug output.
    /// </summary>
    bool openDebug = false;


    //获取伤害参数P2相关数据
    public float GetCoef(int attackerFight, int defenserFight)
    {
        // Passes the two fight values, three constants and a fixed 1 to the damage calculator, and
        // returns its result unchanged.
        var param = CAttackDamageCaculate.Instance.GetCoef(attackerFight, defenserFight, ConstantsData.GetValue(810103), 1, ConstantsData.GetValue(810104), ConstantsData.GetValue(810105));
        return param;
    }
    #endregion

}
