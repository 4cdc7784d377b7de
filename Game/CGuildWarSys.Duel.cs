/*
 * Runs the client side of a guild-war duel. It asks the server to enter the battle and loads the
 * battle scene, then each round requests an opponent, opens a real-time PVP connection, runs the
 * fight and turns the server's result push into a round outcome. m_curFightScene and
 * m_curFightRound are the turn and round values shared by the opponent, fight-over and
 * round-result requests, and the server can resync them on error. The HandleChange*State methods
 * accept a new SyncGameState only from certain current states, giving the order Match to GoToFight
 * to Fight to a result. m_pvpConnected marks a live duel connection: FinishFight clears it, and
 * LeaveBattleScene and LoseConnect branch on it.
 */
using zenrelin;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;

public partial class CGuildWarSys : ISystem
{
    /// <summary>
    /// Acts only when the current state is Match; from any other state the call changes nothing.
    /// With a recorded opponent it commits GoToFight and tears down any leftover enemy creature;
    /// with m_curEnemyRid at 0 it falls back to Wait and drops all enemy data instead.
    /// </summary>
    private void HandleChangeGoToFightState(SyncGameState state)
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.Match:
                // m_curEnemyRid is set by SaveOpponentInfo and reset to 0 by HandleNetConnectFail
                // and the else branch below, so 0 means no opponent was recorded for this round.
                if (m_curEnemyRid != 0)
                {
                    m_curSyncGameState = state;
                    // The old enemy is removed from the target manager, the pet list and the
                    // auto-focus set before its GameObject is destroyed, so none of them keeps an
                    // entry for a destroyed object. HandleBattleOneRoundOverReq and
                    // HandleNetConnectFail repeat the same five steps.
                    if (m_curEnemyCreature != null)
                    {
                        GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
                        GameTargetManager.CreateInstance().RemovePet(m_curEnemyCreature);
                        CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
                        m_curEnemyCreature.ClearCurrentBuff();
                        GameObject.Destroy(m_curEnemyCreature.gameObject);
                    }

                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_PlayerInFightScene, null);

                    // The transition kind is tracked separately from SyncGameState; here it
                    // records GoToFightToFight.
                    ChangeSyncGameStateChange(SynGameStateChange.GoToFightToFight);

                    PlayerData data = CPlayer.GetSelf();
                    // Buffs are stripped from the player's attribute data first. The two events
                    // then re-initialise buffs and reset the resurrection count, so each duel
                    // starts from a fresh buff set and revive count.
                    CAttributeDataMgr.RemoveBuff(data);

                    EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 1, false);
                    EventSys.Instance.AddEventNow(EEventType.BuffPlayerResuCountReset, 1, false);
                }
                else
                {
                    // Without an opponent the player sees a tip and returns to Wait. The enemy
                    // info and creature references are dropped so nothing from this round carries
                    // into the next.
                    ShowTips(TextData.GetText(160011));
                    ChangeSyncGameState(SyncGameState.Wait);
                    m_curEnemyRid = 0;
                    if (m_curEnemyCreature != null)
                    {
                        GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
                        GameTargetManager.CreateInstance().RemovePet(m_curEnemyCreature);
                        CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
                        m_curEnemyCreature.ClearCurrentBuff();
                        GameObject.Destroy(m_curEnemyCreature.gameObject);
                    }
                    m_curFightEnemyInfo = null;
                    m_curEnemyCreature = null;
                }
                break;
        }
    }

    /// <summary>
    /// Wait is accepted from None, Prepare or Match. From GoToFight, Fight or a result state the
    /// request is ignored. Entering Wait also resets the transition kind to None.
    /// </summary>
    private void HandleChangeWaitState(SyncGameState state)
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.None:
            case SyncGameState.Prepare:
            case SyncGameState.Match:
                m_curSyncGameState = state;

                ChangeSyncGameStateChange(SynGameStateChange.None);
                break;
        }
    }

    /// <summary>
    /// Fight can only follow GoToFight. A Fight request from any other state is ignored.
    /// </summary>
    private void HandleChangeFightState(SyncGameState state)
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.GoToFight:
                m_curSyncGameState = state;
                break;
        }
    }

    /// <summary>
    /// A success result is only taken while in Fight. Once the state has moved to Result_Success,
    /// further result requests fall through the switch and are ignored.
    /// </summary>
    private void HandleChangeResultSuccessState(SyncGameState state)
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.Fight:
                m_curSyncGameState = state;
                break;
        }
    }

    /// <summary>
    /// Like the success handler, this needs Fight, so through these handlers at most one of the two
    /// result states is applied to a fight.
    /// </summary>
    private void HandleChangeResultFailState(SyncGameState state)
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.Fight:
                m_curSyncGameState = state;
                break;
        }
    }

    /// <summary>
    /// InSceneOverLogic starts this method every 0.1 s through InvokeRepeating by its string name,
    /// so renaming it breaks that call without a compile error.
    /// </summary>
    public void UpdateSyncGameState()
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.Idle:
                break;
            case SyncGameState.Prepare:
                break;
            case SyncGameState.Match:
                break;
            case SyncGameState.Wait:
                break;
            case SyncGameState.GoToFight:
                break;
            case SyncGameState.Fight:
                break;
            case SyncGameState.Result_Success:
                break;
            case SyncGameState.Result_Fail:
                break;
        }
    }

    /// <summary>
    /// Registers handlers for two server pushes, fight reports and per-team role counts. Each
    /// lambda passes its body field on, and the handlers ignore the push outside the guild-war
    /// battle scene.
    /// </summary>
    void InitBattleNetPush()
    {
        CNetSys sys = GameRoot.GetGameSystem<CNetSys>();

        sys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_FIGTH_PUSH, (msg) =>
        {
            HandleBattleFightReportPush(msg.body.gwarDuelFightPush);
        });

        sys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_ROLE_NUM, (msg) =>
        {
            HandleBattlePeopleNumPush(msg.body.gwarDuelRoleNum);
        });
    }

    /// <summary>
    /// Sends the enter request with no body. The success callback captures isAgain, so the response
    /// handler knows whether to reload the level or switch the game state.
    /// </summary>
    public void SendBattleGuildEnterReq(bool isAgain = false)
    {
        int cmdID = (int)CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_ENTER;

        NetMsgCallBack netMsgSuccCB = delegate (SCPackage msg)
        {
            HandleBattleGuildEnterReq(
                msg.body.gwarDuelEnterRsp, isAgain);
        };
        NetMsgFailCallBack netMsgFailCB = delegate ()
        {
        };
        // These locals are passed to SendNetMsg by position below, so their order in that call
        // must stay as written.
        bool isNeedCregisterCallBack = true;
        bool isNeedOpenWaitUI = false;
        bool isNeedCheckRecvPackage = false;
        bool isNeedNetFailPrompt = true;
        NetMsgFailCallBack finalFailCB = delegate ()
        {
        };

        SendNetMsg((CS_CMD)cmdID, null
            , netMsgSuccCB,
         netMsgFailCB,
          isNeedCregisterCallBack,
           isNeedOpenWaitUI,
            null,
             isNeedCheckRecvPackage,
              isNeedNetFailPrompt,
               finalFailCB);
    }

    /// <summary>
    /// True while in the guild-war battle scene with no live PVP connection, which is the time
    /// between duels. CheckInBattleScene below is the same test without the connection check.
    /// </summary>
    public bool CheckWaitingBattle()
    {
        return GameRoot.Instance.GetCurStateType() == EGameStateType.GameState
            && GameState.GetGameType() == GameType.TYPE_GuildWarBattle && !m_pvpConnected;
    }

    public bool CheckInBattleScene()
    {
        return GameRoot.Instance.GetCurStateType() == EGameStateType.GameState
            && GameState.GetGameType() == GameType.TYPE_GuildWarBattle;
    }

    /// <summary>
    /// A live duel is ended through LoseConnect, which reports this fight as Player_Die and a loss.
    /// Otherwise only the guild-war enemy is destroyed. The leave request is sent on both paths.
    /// </summary>
    public void LeaveBattleScene()
    {
        if (m_pvpConnected)
        {
            LoseConnect();
        }
        else
        {
            RealTimePVPSys.Instance.DestoryGuildWarEnemy();
        }
        SendBattleGuildLeaveReq();
    }


    public void SendBattleGuildLeaveReq()
    {
        int cmdID = (int)CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_LEAVE;

        NetMsgCallBack netMsgSuccCB = delegate (SCPackage msg)
        {

        };
        NetMsgFailCallBack netMsgFailCB = null;
        bool isNeedCregisterCallBack = true;
        bool isNeedOpenWaitUI = false;
        bool isNeedCheckRecvPackage = true;
        bool isNeedNetFailPrompt = false;
        NetMsgFailCallBack finalFailCB = null;

        SendNetMsg((CS_CMD)cmdID, null
            , netMsgSuccCB,
         netMsgFailCB,
          isNeedCregisterCallBack,
           isNeedOpenWaitUI,
            null,
             isNeedCheckRecvPackage,
              isNeedNetFailPrompt,
               finalFailCB);
        // Runs right after the send rather than in the success callback, so the client resets and
        // returns to the main city without waiting for the server's reply.
        HandleBattleGuildLeaveReq();
    }


    /// <summary>
    /// Asks for the opponent of the current turn and round. On success the transition kind
    /// MatchToGoToFight is recorded before the reply is handled. Each special failure schedules
    /// another attempt after 0.5 s. The final failure callback logs and falls back to Wait through
    /// HandleNetConnectFail.
    /// </summary>
    public void SendBattleOneRoundStartReq()
    {
        CSGWarDuelGetOpponents req = new CSGWarDuelGetOpponents();
        req.round = m_curFightRound;
        req.turn = m_curFightScene;
        // This line only logs the turn and round at error level; the request goes ahead
        // regardless.
        CDebug.LogError(TextData.GetText(400486) + req.turn + TextData.GetText(400487) + req.round);

        CSPackageBody cSPackageBody = new CSPackageBody();
        cSPackageBody.gwarDuelGetOpponentsReq = req;
        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENT, cSPackageBody,
            (msg) =>
            {
                ChangeSyncGameStateChange(SynGameStateChange.MatchToGoToFight);
                HandleBattleOneRoundStartReq(msg.body.gwarDuelGetOpponentsRsp);
            }, true,
            new NetMsgSpecialFailCallBack((SCPackage msg) =>
            {
                // If the server rejects the round and sends its own values, the local counters are
                // overwritten. Example: the client sends turn 2 round 3, and the server replies
                // with a round error carrying turn 2 round 5. Both fields are updated, so the
                // retry sends round 5.
                if (msg.head.errno == CS_ERRNO.ERRNO_GWAR_DUEL_ROUND_ERROR && msg.body.gwarTurnRound != null)
                {
                    m_curFightScene = msg.body.gwarTurnRound.turn;
                    m_curFightRound = msg.body.gwarTurnRound.round;
                }
                // The retry is scheduled for every special failure, not just round errors. For
                // other errors the next attempt reuses the unchanged counters.
                StartCoroutine(DelayRetrySendBattleOneRoundStartReq());
            }), true, false, null, false, true, () =>
             {
                 CDebug.LogError(TextData.GetText(400488));
                 HandleNetConnectFail();
             });
    }

    /// <summary>
    /// The retry reads m_curFightRound and m_curFightScene when it sends, so any values resynced in
    /// the failure callback take effect.
    /// </summary>
    IEnumerator DelayRetrySendBattleOneRoundStartReq()
    {
        yield return new WaitForSeconds(0.5f);

        SendBattleOneRoundStartReq();
    }


    /// <summary>
    /// Reports this duel's outcome for the current turn and round. isWin goes into the int field
    /// is_win. The reply body is not used.
    /// </summary>
    void SendBattleOneRoundOverReq(int isWin)
    {
        CSPackageBody cSPackageBody = new CSPackageBody();
        cSPackageBody.gwarDuelFightOverReq = new CSGWarDuelFightOver();
        cSPackageBody.gwarDuelFightOverReq.round = m_curFightRound;
        cSPackageBody.gwarDuelFightOverReq.turn = m_curFightScene;
        cSPackageBody.gwarDuelFightOverReq.is_win = isWin;

        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_FIGHT_OVER, cSPackageBody,
           (msg) =>
           {

           });
    }

    /// <summary>
    /// Asks for every fight result of the current turn and round.
    /// </summary>
    void SendBattleOneRoundAllReportReq()
    {
        CSPackageBody cSPackageBody = new CSPackageBody();
        cSPackageBody.gwarDuelRoundRstReq = new CSGWarDuelRoundRst();
        cSPackageBody.gwarDuelRoundRstReq.round = m_curFightRound;
        cSPackageBody.gwarDuelRoundRstReq.turn = m_curFightScene;

        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_ROUND_RST, cSPackageBody, (msg) =>
        {
            // The round comes from the request object captured by the closure, not from
            // m_curFightRound when the reply arrives. Results are therefore filed under the round
            // that was asked for, even if the counter has moved on.
            HandleBattleOneRoundAllReportReq(msg.body.gwarDuelRoundRstRsp, cSPackageBody.gwarDuelRoundRstReq.round);
        });
    }

    /// <summary>
    /// Stores own guild data, born side and room index from the enter reply. Enemy guild data is
    /// null when the reply has no opponents. Past fights are replayed into the report dictionary,
    /// the scene is reloaded or switched, and fight statistics are reset.
    /// </summary>
    void HandleBattleGuildEnterReq(SCGWarDuelEnter msg, bool isAgain = false)
    {
        m_ownGuildEnterData = new GuildBattleInfo(msg.ours);
        m_ownGuildEnterData.m_joinNum = 1;
        // msg.pos becomes the born side. StartFight later uses it to choose team one or team two.
        m_ownBornType = (BattleBornType)msg.pos;
        m_battleRoomIndex = msg.screen;

        if (msg.opponents != null)
        {
            m_enemyGuildEnterData = new GuildBattleInfo(msg.opponents);
        }
        else
        {
            m_enemyGuildEnterData = null;
        }

        // msg.historyFights must be non-null, and an empty list adds nothing. ProcessFgihtReport
        // skips reports it already holds, so later pushes repeating these fights are not added
        // twice.
        foreach (var fightReport in msg.historyFights)
        {
            ProcessFgihtReport(fightReport.fights, fightReport.round);
        }

        if (isAgain)
        {
            RealTimePVPSys.Instance.SetRTPVPType(RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar);
            //切场景
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.LevelAgain, true, null);
        }
        else
        {
            RealTimePVPSys.Instance.SetRTPVPType(RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar);

            //切场景
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameState, EGameStateType.GameState, "guildwar_battle");
        }

        //重置战报信息
        GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_GuildWar);
        // Clears the previous level's results and the running fight account once the fight type is
        // set to guild war.
        GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();

        // Only a re-entry restarts the timers and idle state here. A first entry does not start
        // them in this method.
        if (isAgain)
        {
            InSceneOverLogic();
        }
    }

    /// <summary>
    /// CancelInvoke first stops every earlier InvokeRepeating on this component, so calling this
    /// twice does not run two copies of each timer. Both timers start with zero delay, and their
    /// method names are looked up as strings.
    /// </summary>
    public void InSceneOverLogic()
    {
        CancelInvoke();
        ChangeSyncGameState(SyncGameState.Idle);
        InvokeRepeating("RefreshTimer_OneSec", 0.0f, 1.0f);
        InvokeRepeating("UpdateSyncGameState", 0.0f, 0.1f);
    }

    /// <summary>
    /// Clears local battle parameters and raises the camera and leave events before switching to
    /// the main city. The fight type is reset last.
    /// </summary>
    private void HandleBattleGuildLeaveReq()
    {
        LeaveGameResetPara();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSetCamera, false, null);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene, null);
        GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
    }

    /// <summary>
    /// The server must report is_in_fight as 1 for the reply to be used. A rid above 0 starts a
    /// connection to the opponent. A reply with is_in_fight other than 1 shows a tip and goes
    /// through HandleNetConnectFail, which also sets the wait deadline.
    /// </summary>
    void HandleBattleOneRoundStartReq(SCGWarDuelGetOpponents msg)
    {
        if (msg.is_in_fight == 1)
        {
            if (msg.rid > 0)    //rid == 0 代表空房间休息
            {
                // Saving first makes m_curEnemyRid non-zero, which HandleChangeGoToFightState
                // checks when the state later moves to GoToFight.
                SaveOpponentInfo(msg);
                StartGuildWarChallenge(msg.detail.basicInfo, msg.detail.detailInfo, msg.ip, msg.port, true);
            }
            else
            {
                ShowTips(TextData.GetText(160013));
                ChangeSyncGameState(SyncGameState.Wait);
            }
        }
        else
        {
            ShowTips(TextData.GetText(160010));
            HandleNetConnectFail();
        }
    }

    /// <summary>
    /// Opens the PVP connection to the given ip and port, and passes RegPvpNetMsg so the result
    /// push gets registered. Only a successful connect marks the duel live and starts it. A failed
    /// connect does nothing here. The team is team one exactly when the own born type is
    /// ES_TeamOne.
    /// </summary>
    public void StartGuildWarChallenge(Opponent bi, DetailInfo di, string ip, int port, bool selfInviter)
    {
        RealTimePVPSys.Instance.CreateConnect(ip, port, (bool isConnected) =>
        {
            if (isConnected)
            {
                m_pvpConnected = true;
                StartFight(bi, di, CGuildWarSys.Instance.GetOwnBornType() == BattleBornType.ES_TeamOne ? true : false);
            }
        }, RegPvpNetMsg);
    }

    void StartFight(Opponent bi, DetailInfo di, bool is_team_one)
    {
        // Both fighters are scaled by the higher of the two levels. Example: opponent level 30 and
        // own level 25 give higher_level 30, so both get the HP coefficient for 30.
        int higher_level = bi.level > CAccMgr.Instance.Level ? bi.level : CAccMgr.Instance.Level;

        RealTimePVPSys.Instance.StartNewPVP(RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar,
            (object enemyData) =>
            {
                HandleHPScale((CreatureData)enemyData, higher_level);
            },
            () =>
            {
                HandleHPScale(CPlayer.GetSelf(), higher_level);

            });

        // Team one puts self in camp 1 with id 1001 and the opponent in camp 2 with id 2001. Team
        // two swaps them.
        RealTimePVPSys.Instance.m_data.AddSelf(is_team_one ? 1 : 2, is_team_one ? 1001 : 2001);

        RealTimePVPSys.Instance.m_data.AddPlayer(bi, di, is_team_one ? 2 : 1, is_team_one ? 2001 : 1001);
        RealTimePVPSys.Instance.AddPreInitID(bi.rid);

        SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
        LoadingState.IsNeedStopBg = true;

        // Marks that the born position still has to be synced. HandleBattleOneRoundOverReq clears
        // this after moving the player back.
        m_bNeedSyncBornPos = true;
        ChangeSyncGameState(SyncGameState.GoToFight);

        DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DateEye_PVP_Ex);
    }

    /// <summary>
    /// Looks up the score-suppress entry keyed by level and sets its Hpcoef as the max-HP total
    /// scale, or 1 when there is no entry. Current HP is then set from m_maxHP.m_totalValue, cast
    /// to long, so the fighter starts at full HP after the scale change.
    /// </summary>
    void HandleHPScale(CreatureData self_data, int higher_level)
    {
        ResScoreSuppress t_RSS = (ResScoreSuppress)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResScoreSuppressList>(higher_level);
        self_data.m_maxHP.m_totalScale = t_RSS != null ? t_RSS.Hpcoef : 1;
        self_data.m_currentHP = (long)self_data.m_maxHP.m_totalValue;
    }

    /// <summary>
    /// Passed to CreateConnect as the registration callback, so HandleResult receives the guild-war
    /// PVP result push.
    /// </summary>
    void RegPvpNetMsg()
    {
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_LOGIC_CMD_PVP_GWAR_RESULT_PUSH, HandleResult);
    }

    /// <summary>
    /// Closes the PVP connection before evaluating the result. With flag 2 the winner's rid decides
    /// the branch. Any other flag is treated as NoOne_Die with the win argument true.
    /// </summary>
    void HandleResult(SCPackage msg)
    {
        EventSys.Instance.AddEventNow(EEventType.RTPVP_CloseConnect, null);
        FinishFight(false);
        SCPvpGwarResultPush t_scproto = msg.body.pvpgwarResultPushRsp;
        TortaDorTools.PvpDebug("比赛结果win uid:" + t_scproto.winner + "draw flag:" + t_scproto.flag + ",reason:" + t_scproto.reason);

        if (t_scproto.flag == 2)
        {
            //win
            if (t_scproto.winner == CAccMgr.Instance.RID)
            {
                // For the winner, reason 2 plays the enemy's death and reports Enemy_Die. Reasons
                // 1, 3 and any other value report NoOne_Die.
                switch (t_scproto.reason)
                {
                    case 2:
                        // Only the first enemy in the list gets the death handling. An empty list
                        // skips it but still reports Enemy_Die.
                        List<Creature> enemyCreatureLs = RealTimePVPSys.Instance.m_data.GetEnemyCreatureLs(true);

                        if (enemyCreatureLs.Count > 0)
                        {
                            Creature enemyCreature = enemyCreatureLs[0];

                            if (enemyCreature != null)
                            {
                                enemyCreature.HandleDeath();
                            }
                        }

                        HandleBattleFightOver(BattleSingleTurnFightResultType.Enemy_Die, true);
                        break;
                    case 1:
                    case 3:
                        HandleBattleFightOver(BattleSingleTurnFightResultType.NoOne_Die, true);
                        break;
                    default:
                        HandleBattleFightOver(BattleSingleTurnFightResultType.NoOne_Die, true);
                        break;
                }

            }
            else
            //lose
            {
                // For the loser, reason 1 defers the report until the error window is confirmed.
                // Reason 2 plays own death and reports Player_Die, and reason 3 reports NoOne_Die.
                // Any other reason reports no fight-over here.
                switch (t_scproto.reason)
                {
                    case 1:
                        HandleErrorWindow.m_contentStr = TextData.GetText(173010);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                        HandleErrorWindow.m_noCallBack = null;
                        // The callback is stored in a static field of HandleErrorWindow, so the
                        // fight-over is only reported when the player presses OK.
                        HandleErrorWindow.m_okCallBack = (object p1, object p2) =>
                        {
                            HandleBattleFightOver(BattleSingleTurnFightResultType.NoOne_Die, false);
                        };
                        break;
                    case 2:
                        Creature playerSelf = RealTimePVPSys.Instance.m_player;

                        if (playerSelf != null)
                        {
                            playerSelf.HandleDeath();
                        }
                        HandleBattleFightOver(BattleSingleTurnFightResultType.Player_Die, false);
                        break;
                    case 3:
                        HandleBattleFightOver(BattleSingleTurnFightResultType.NoOne_Die, false);
                        break;
                    default:
                        break;
                }
            }
        }
        else
        //平
        {
            HandleBattleFightOver(BattleSingleTurnFightResultType.NoOne_Die, true);
            
        }
        
        // Runs on every path, including loser reason 1, where the enemy is destroyed before the
        // player confirms the window.
        RealTimePVPSys.Instance.DestoryGuildWarEnemy();
    }

    /// <summary>
    /// Does nothing unless a duel is live. FinishFight clears m_pvpConnected, so repeat calls
    /// become no-ops. A live duel is closed and reported as a Player_Die loss.
    /// </summary>
    public void LoseConnect()
    {
        if (m_pvpConnected)
        {
            EventSys.Instance.AddEventNow(EEventType.RTPVP_CloseConnect, null);
            FinishFight(false);
            Instance.HandleBattleFightOver(BattleSingleTurnFightResultType.Player_Die, false);
            RealTimePVPSys.Instance.DestoryGuildWarEnemy();
        }
    }
    /// <summary>
    /// Subscribes to exit, ready, enemy-ready, player-leave and weapon-change events. The ready,
    /// fail and leave handlers cast p1 to SCPackage.
    /// </summary>
    void SetEventListener()
    {
        EventSys.Instance.AddHander(EEventType.UI_Msg_ExitGame, (EEventType eventID, object p1, object p2) =>
        {
            HandleExitGame();
        });
        EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadSuc, (EEventType eventid, object p1, object p2) =>
        {
            OnReqSingleChallengeReady((SCPackage)p1);
        });
        EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadFail, (EEventType eventid, object p1, object p2) =>
        {
            OnReqSingleChallengeReadyFail((SCPackage)p1);
        });
        EventSys.Instance.AddHander(EEventType.RTPVP_EnemyReadyDone, (EEventType eventid, object p1, object p2) =>
        {
            HandleEnemyReadyDone();
        });
        EventSys.Instance.AddHander(EEventType.RTPVP_PlayerLeave, (EEventType eventid, object p1, object p2) =>
        {
            HandleEnemyQuit((SCPackage)p1);
        });
        EventSys.Instance.AddHander(EEventType.ChangeWeaponEnd, (EEventType eventid, object p1, object p2) =>
        {
            // (long)p1 unboxes, so p1 must be a boxed long or the cast throws. Only the local
            // player's changes in a guild-war duel count.
            if (RealTimePVPSys.Instance.CheckIsRTGuildWar() && (long)p1 == CAccMgr.Instance.RID)
            {
                // The flag toggles on each change. Changing twice in one fight leaves it false, so
                // HandleBattleOneRoundOverReq switches the weapon back only after an odd number of
                // changes.
                m_changeWeaponInFight = !m_changeWeaponInFight;
            }
        });
    }

    /// <summary>
    /// Only in a guild-war PVP session: sends a quit with an empty body to the PVP server and
    /// closes the connection when the reply arrives.
    /// </summary>
    void HandleExitGame()
    {
        if (!RealTimePVPSys.Instance.CheckIsRTGuildWar()) return;
        CSPackageBody cSPackageBody = new CSPackageBody();
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_QUIT, cSPackageBody, (msg) =>
        {
            FinishFight(false);
        }, null, null);
    }

    /// <summary>
    /// Closes the PVP connection and clears the live flag, after which CheckWaitingBattle is true
    /// again inside the battle scene. The result argument is not read.
    /// </summary>
    private void FinishFight(bool result)
    {
        RealTimePVPSys.Instance.CloseConnect();
        m_pvpConnected = false;
    }
    /// <summary>
    /// When the ready reply says can_fight, both sides are ready and the enemy-ready event fires. A
    /// missing body or a false can_fight raises the self-ready event, meaning the player waits for
    /// the enemy.
    /// </summary>
    private void OnReqSingleChallengeReady(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar)
        {
            if (msg.body != null && msg.body.chanllengeReady != null && msg.body.chanllengeReady.can_fight)
            {
                TortaDorTools.PvpDebug("can fight");
                EventSys.Instance.AddEventNow(EEventType.RTSOLO_EnemyReadyDone, null);
            }
            else
            {
                TortaDorTools.PvpDebug("wait enemy");
                EventSys.Instance.AddEventNow(EEventType.RTSOLO_SelfReadyDone, null);
            }
        }
    }

    /// <summary>
    /// Acts only for guild-war PVP while in the PVP state. The error window's OK shows the lose
    /// window, hides the play window and closes the connection.
    /// </summary>
    private void OnReqSingleChallengeReadyFail(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar
            && RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(173010);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
            HandleErrorWindow.m_noCallBack = null;
            HandleErrorWindow.m_okCallBack = (object p1, object p2) =>
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false);
                FinishFight(false);
            };
            TortaDorTools.PvpDebug("ready fail");
        }
    }

    /// <summary>
    /// Forwards the enemy-ready event as RTSOLO_EnemyReadyDone, but only in guild-war mode.
    /// </summary>
    void HandleEnemyReadyDone()
    {
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar)
        {
            EventSys.Instance.AddEventNow(EEventType.RTSOLO_EnemyReadyDone, null);
        }
    }

    /// <summary>
    /// When the opponent leaves a guild-war duel, the connection closes and the level-end window
    /// opens with argument 1. The msg argument is not read.
    /// </summary>
    void HandleEnemyQuit(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar)
        {
            FinishFight(false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow, true, 1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false);
        }

    }

    /// <summary>
    /// Returns the player to the waiting layout after a duel: buffs are cleared, the player is
    /// resurrected, the enemy creature is destroyed, and a weapon swapped mid-fight is switched
    /// back. The fight windows then become wait windows, and the player moves to the own born point
    /// and goes idle.
    /// </summary>
    void HandleBattleOneRoundOverReq()
    {
        CPlayer.GetSelf().m_player.ClearCurrentBuff();
        CPlayer.GetSelf().m_player.HandlePlayerResurrect(0, false);

        if (m_curEnemyCreature != null)
        {
            GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
            GameTargetManager.CreateInstance().RemovePet(m_curEnemyCreature);
            CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
            m_curEnemyCreature.ClearCurrentBuff();
            GameObject.Destroy(m_curEnemyCreature.gameObject);
        }
        m_curEnemyCreature = null;

        PlayerController tPlayerController = CPlayer.GetSelf().m_player.GetComponent<PlayerController>();
        ChangeControllerMgr tChangeControllerMgr = CPlayer.GetSelf().m_player.GetComponent<ChangeControllerMgr>();
        if (m_changeWeaponInFight)
        {
            m_eventSys.AddEventNow(EEventType.ChangeWeaponBtnBg, 1, null);
            EquipSys.Instance.SwitchWeaponInBattle();
            if (tChangeControllerMgr != null)
            {
                // The weapon type is set to 0 before ChangeWeaponInScene rebuilds the controller.
                tChangeControllerMgr.m_weaponType = 0;
                tChangeControllerMgr.ChangeWeaponInScene();
            }
            m_changeWeaponInFight = false;
        }

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 3);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_wait_ui_window, RessType.RT_FightWindow, true);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window,true,Instance.GetIsISGuildWar()?2:1);

        m_eventSys.AddEvent(EEventType.GuildWar_BattleSetCamera, true, null);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(
            EEventType.HideExtraJostickTrans, null);

        // The player is placed at the born point for its side before the sync flag set in
        // StartFight is cleared.
        GameTargetManager.CreateInstance().GetPlayer().transform.position = GetBattleOwnBornPosByType();
        m_bNeedSyncBornPos = false;

        if (tPlayerController != null)
        {
            // Pending attacks from the last duel are cleared so none carry over into the wait
            // phase.
            tPlayerController.ClearAttack(false);
        }       

        CPlayer.GetSelf().m_player.CreatureState = Creature.CreatureGameState.CGS_Idle;
        EventSys.Instance.AddEvent(EEventType.PetResetPos,null,null);
    }

    /// <summary>
    /// Pushes outside the guild-war battle scene are ignored. Red score goes to ES_TeamOne and
    /// black score to ES_TeamSec.
    /// </summary>
    void HandleBattleFightReportPush(SCGWarDuelFightPush msg)
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState
            && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            if (msg != null)
            {
                UpdateBattleFightScore(BattleBornType.ES_TeamOne, msg.red_score);
                UpdateBattleFightScore(BattleBornType.ES_TeamSec, msg.black_score);

                ProcessFgihtReport(msg.rst, msg.round);
            }
        }
    }

    /// <summary>
    /// Same scene guard and red/black to team mapping as the report push. The UI event fires only
    /// after both counts are stored.
    /// </summary>
    void HandleBattlePeopleNumPush(SCGWarDuelRoleNum msg)
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState
            && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            if (msg != null)
            {
                UpdateBattlePeopleNum(BattleBornType.ES_TeamOne, msg.red);
                UpdateBattlePeopleNum(BattleBornType.ES_TeamSec, msg.black);

                GameRoot.GetGameSystem<EventSys>().AddEvent(
                    EEventType.GuildWar_UI_Msg_UpdateBattleGuildInfo, null, null);
            }
        }
    }

    /// <summary>
    /// Uses the same score mapping as the push. round is the value captured when the request was
    /// made.
    /// </summary>
    void HandleBattleOneRoundAllReportReq(SCGWarDuelRoundRst msg, int round)
    {
        if (msg != null)
        {
            UpdateBattleFightScore(BattleBornType.ES_TeamOne, msg.red_score);
            UpdateBattleFightScore(BattleBornType.ES_TeamSec, msg.black_score);

            ProcessFgihtReport(msg.rst, round);
        }
    }

    /// <summary>
    /// Adds a round header entry keyed with a null fight, then one entry per fight. The UI event
    /// gets argument 1 for a header and 0 for a fight. Keys already present are skipped. Example:
    /// the first call for round 3 with two fights raises three events, and an identical second call
    /// raises none, provided equal CReportID values match as keys.
    /// </summary>
    void ProcessFgihtReport(List<GWarDuelFight> rst, int round)
    {
        CReportID roundReportId = new CReportID(null, round);
        if (!m_oneRoundFightReportDic.ContainsKey(roundReportId))
        {
            m_oneRoundFightReportDic.Add(roundReportId, new FightReport(round, null));

            GameRoot.GetGameSystem<EventSys>().AddEvent(
                EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, m_oneRoundFightReportDic[roundReportId], 1);
        }
        

        // rst must be non-null. An empty list adds only the header.
        foreach (var proto in rst)
        {
            var reportID = new CReportID(proto, round);

            if (!m_oneRoundFightReportDic.ContainsKey(reportID))
            {
                CDebug.LogError(TextData.GetText(400489) + proto.red_rid+"round:"+round);

                m_oneRoundFightReportDic.Add(reportID, new FightReport(round, proto));
                
                GameRoot.GetGameSystem<EventSys>().AddEvent(
                    EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, m_oneRoundFightReportDic[reportID], 0);
            }

        }
    }

    /// <summary>
    /// Drops all enemy data and sets the wait deadline to the current time plus the turn time and
    /// the server wait time. The state then moves to Wait.
    /// </summary>
    private void HandleNetConnectFail()
    {
        m_curEnemyRid = 0;
        if (m_curEnemyCreature != null)
        {
            GameTargetManager.CreateInstance().erase(
                m_curEnemyCreature.key);
            GameTargetManager.CreateInstance().RemovePet(
                m_curEnemyCreature);
            CAutoFocusTarget.m_monsterTarget.Remove(
                m_curEnemyCreature.gameObject);
            m_curEnemyCreature.ClearCurrentBuff();
            GameObject.Destroy(m_curEnemyCreature.gameObject);
        }

        m_curFightEnemyInfo = null;
        m_curEnemyCreature = null;

        m_fightStateTime = TimerSys.Instance.GetCurrentDateTime() +
            m_PkWarATurnTime + m_PkWarATurnWaitServerTime;
        ChangeSyncGameState(
            SyncGameState.Wait);
    }

    /// <summary>
    /// msg.detail must be non-null. The rid set here is what HandleChangeGoToFightState checks
    /// before entering GoToFight.
    /// </summary>
    public void SaveOpponentInfo(SCGWarDuelGetOpponents msg)
    {
        m_curEnemyRid = msg.rid;
        m_curFightEnemyInfo = new SnatchPlayerInfo();
        m_curFightEnemyInfo.basicInfo = msg.detail.basicInfo;
        m_curFightEnemyInfo.detailInfo = msg.detail.detailInfo;
    }
}
