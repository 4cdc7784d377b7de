/*
 * Runs one-on-one real-time PVP challenges between players: sending an invite, showing and
 * answering an incoming one, and starting the fight once either side accepts. Init registers the
 * server pushes for invites, acceptances and rejections, plus EventSys listeners for ready, leave,
 * battle-begin and exit events. Invite dialogs are driven through HandleErrorWindow's static
 * content text, OK/No callbacks and countdown, so each dialog overwrites the previous one's
 * callbacks. An acceptance on either side leads to StartSingleChallenge, which connects through
 * RealTimePVPSys, and then to StartFight, which loads the solo map and scales both sides' HP.
 * Results, enemy leaves and exits end in FinishFight, and m_isWaitState and m_isInFight decide
 * whether a new invite can be accepted.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using tortador;
using zenrelin;

public class SnatchPlayerInfo
{
    public SnatchRecord record;
    public DetailInfo detailInfo;
    public Opponent basicInfo;

    public bool isPlayer;
    public List<int> items;
}

/// <summary>
/// Singleton system. Instance is assigned only in Init, so other code must not use Instance before
/// Init has run.
/// </summary>
public class CSoloPvpSys : ISystem
{
    public static CSoloPvpSys Instance;
    /// <summary>
    /// The current counterpart. These fields are set when this client sends an invite and when it
    /// receives one. Accept and reject pushes are ignored unless their rid equals m_curInviteRID.
    /// </summary>
    public string m_curInviteName;
    public long m_curInviteRID;
    public int m_curInviteZid;

    /// <summary>
    /// True from StartSingleChallenge until the connection fails, the 10-second check finds no
    /// connection, or FinishFight runs. HandleResult only acts on a result while this is set.
    /// </summary>
    public bool m_isInFight;
    /// <summary>
    /// True while an invite dialog is pending on either side. While it is set,
    /// CheckCanAcceptSingleChallenge refuses further incoming invites.
    /// </summary>
    bool m_isWaitState;
    /// <summary>
    /// Set by the RTPVP_BattleBegin event. Cleared at the start of each challenge and in Reset.
    /// </summary>
    public bool m_isBattleBegin;
    /// <summary>
    /// Incremented by each StartSingleChallenge so that the timer from an older attempt can tell it
    /// has been superseded.
    /// </summary>
    int m_seq;
     

    public override void Init()
    {
        // Instance is assigned before the listeners and handlers are registered, because the
        // handlers reach this system through the singleton.
        Instance = this;
        m_isInFight = false;
        base.Init();
        SetEventListener();
        RegMainNetMsg();
    }

    void SetEventListener()
    {
        EventSys.Instance.AddHander(EEventType.UI_Msg_ExitGame, (evid, p1, p2) =>
        {
            HandleExitGame();
        });

        EventSys.Instance.AddHander(EEventType.RTPVP_BattleBegin, (evid, p1, p2) =>
        {
            m_isBattleBegin = true;
        });

        EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadSuc, (eventid, p1, p2) =>
        {
            // The handlers cast p1 to SCPackage, so whoever raises these events must pass the
            // package as the first argument.
            OnReqSingleChallengeReady((SCPackage)p1);
        });

        EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadFail, (eventid, p1, p2) =>
        {
            OnReqSingleChallengeReadyFail((SCPackage)p1);
        });

        EventSys.Instance.AddHander(EEventType.RTPVP_EnemyReadyDone, (eventid, p1, p2) =>
        {
            HandleEnemyReadyDone();
        });

        EventSys.Instance.AddHander(EEventType.RTPVP_PlayerLeave, (eventid, p1, p2) =>
        {
            HandleEnemyQuit((SCPackage)p1);
        });         
    }

    /// <summary>
    /// These three pushes arrive on the main logic connection. The challenge result instead comes
    /// over the PVP connection and is registered in RegPvpNetMsg.
    /// </summary>
    void RegMainNetMsg()
    {
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_PUSH, OnSingleChallengePush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_ACCEPTED, OnSingleChallengeInviteAccepted);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REJECTED, OnSingleChallengeInviteRejected);
    }

    /// <summary>
    /// Handed to CreateConnect in StartSingleChallenge so the result push is registered with
    /// RealTimePVPSys's PVP connection.
    /// </summary>
    void RegPvpNetMsg()
    {
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_CHANLLENGE_RESULT, HandleResult);
    }

    void HandleResult(SCPackage msg)
    {
        // The fight window is hidden for every result. The rest runs only while a fight is active,
        // so a result arriving after FinishFight only hides the window.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rtpvp_ui_window, RessType.RT_FightWindow, false);
        if (m_isInFight)
        {
            // The connection is closed and the flags cleared before the body is read, so every
            // branch below runs with m_isInFight already false.
            EventSys.Instance.AddEventNow(EEventType.RTPVP_CloseConnect, null, null);
            FinishFight(false);
            SCChanllengeResult hitbody = msg.body.chanllengeResult;
            TortaDorTools.PvpDebug("比赛结果win uid:" + hitbody.winner + ",reason:" + hitbody.reason);
            // The winner is compared to this account's RID: the first switch covers winning, the
            // second covers losing.
            if (hitbody.winner == CAccMgr.Instance.RID)
            {
                switch (hitbody.reason)
                {
                    // For reason 2, the first enemy creature is killed and the method returns
                    // before the level-end window opens. If the list is empty or its first entry
                    // is null, the break leaves without opening any window.
                    case 2:
                        List<Creature> enemyls = RealTimePVPSys.Instance.m_data.GetEnemyCreatureLs(true);
                        if (enemyls.Count > 0)
                        {
                            Creature enemy = enemyls[0];
                            if (enemy != null)
                            {
                                enemy.HandleDeath();
                                return;
                            }
                        }
                        break;
                    // Reasons 1, 3 and any unlisted reason show the level-end window (argument 1)
                    // and hide the play window.
                    case 1:
                    case 3:
                    default:
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow, true, 1);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false, 0, "");
                        break;
                }
            }
            else
            {
                // Losing: reason 1 shows an error dialog whose OK opens the lose window, reason 2
                // kills the own creature, and reason 3 opens the lose window directly. Any other
                // reason does nothing here.
                switch (hitbody.reason)
                {
                    case 1:
                        HandleErrorWindow.m_contentStr = TextData.GetText(173010);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                        // The No callback is cleared because the dialog's static callbacks may
                        // still hold the one set by an earlier invite dialog.
                        HandleErrorWindow.m_noCallBack = null;

                        HandleErrorWindow.CallBack onOk = null;
                        if (onOk == null) onOk = (p1, p2) =>
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false, 0, "");
                        };
                        HandleErrorWindow.m_okCallBack = onOk;
                        break;
                    case 2:
                        Creature player = RealTimePVPSys.Instance.m_player;
                        if (player != null)
                        {
                            player.HandleDeath();
                            break;
                        }
                        break;
                    case 3:
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false, 0, "");
                        break;
                }
            }
        }
    }

    public override void Reset()
    {
        // Only the three flags are cleared. The current invite name, RID and zone, and m_seq, keep
        // their values.
        base.Reset();

        this.m_isWaitState = false;
        this.m_isInFight = false;
        this.m_isBattleBegin = false;
    }      

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    public int GetSingleChallengeTime()
    {
        // Constant 805003, truncated to int.
        return (int)ConstantsData.GetValue(805003);
    }

    public void ReqSingleChallengeInvite(long opponentRID, string name, int zid = 0, NetMsgCallBack onSend = null)
    {
        // Inviting oneself only shows a tip. Blocked requests return before m_curInviteName and
        // m_curInviteRID change.
        if (opponentRID == CAccMgr.Instance.RID)
        {
            WindowRoot.ShowTips(173001);
            return;
        }
        if (!CheckCanRequestSingleChallenge()) { return; }
        // Name and RID are stored before sending so the later accept or reject push can be matched
        // against them.
        m_curInviteName = name;
        m_curInviteRID = opponentRID;

        CSPackageBody body = new CSPackageBody();
        body.PVPChanllengeReq = new CSPVPChanllengeReq();
        body.PVPChanllengeReq.rid = opponentRID;
        // A zid equal to the current zone node's sid is sent as 0. For example, with the current
        // sid at 5, zid 5 is sent as 0 and zid 7 as 7.
        body.PVPChanllengeReq.zid = zid == CNetSys.Instance.getCurZoneNode().sid ? 0 : zid;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REQ, body,
        (SCPackage msg) => 
        {
            if (onSend != null) onSend(msg);

            this.m_isWaitState = true;
            // Message 173007 takes the invitee name and the seconds left. The countdown callback
            // set below rebuilds this text from m_countdown whenever the window invokes it.
            HandleErrorWindow.m_contentStr = TextData.GetText(173007, m_curInviteName, HandleErrorWindow.m_countdown.ToString());
            // The RID is captured so that the No handler clears m_curInviteRID only if no newer
            // invite has replaced it since this dialog opened.
            long rid = m_curInviteRID;
            HandleErrorWindow.m_noCallBack = (o1, o2) =>
            {
                if (rid == m_curInviteRID) m_curInviteRID = 0;
                HandleErrorWindow.m_contentStr = TextData.GetText(173008);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                m_isWaitState = false;
            };
            HandleErrorWindow.m_okCallBack = null;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 2);

            // The inviter waits for the full value of constant 805000. An invitee's dialog counts
            // down only half of it.
            int timeout = (int)ConstantsData.GetValue(805000);
            HandleErrorWindow.m_countdown = timeout;
            HandleErrorWindow.m_CountDownCB = (o1, o2) =>
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(173007, m_curInviteName, HandleErrorWindow.m_countdown.ToString());
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshErrorContent, null, null);
            };
        },
        true,
        (msg) => 
        {
            // On failure, the server error number is used as the text id of the tip.
            WindowRoot.ShowTips(TextData.GetText((int)msg.head.errno));
        });
    }

    void OnSingleChallengePush(SCPackage msg)
    {
        if (CheckCanAcceptSingleChallenge())
        {
            // Half the invite timeout, truncated. For example, 31 gives 15.
            int timeout = (int)(ConstantsData.GetValue(805000) / 2);
            // Message 173002 receives the inviter's name twice, then level, fight value and
            // seconds left.
            HandleErrorWindow.m_contentStr = TextData.GetText(173002, msg.body.PVPChanllengePush.name, msg.body.PVPChanllengePush.name, msg.body.PVPChanllengePush.level.ToString(), msg.body.PVPChanllengePush.fight.ToString(), timeout.ToString());
            this.m_curInviteName = msg.body.PVPChanllengePush.name;
            this.m_curInviteRID = msg.body.PVPChanllengePush.rid;
            this.m_curInviteZid = msg.body.PVPChanllengePush.zid;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
            this.m_isWaitState = true;

            // OK sends accept code 1 but leaves the dialog and m_isWaitState alone. The reply's
            // success path starts the challenge, which clears the wait state, and its other
            // callback clears it as well.
            HandleErrorWindow.CallBack o = null;
            if (o == null) o = (o1, o2) =>
            {
                ReqSingleChallengeInviteReply(msg.body.PVPChanllengePush.rid, 1, msg.body.PVPChanllengePush.zid);
            };
            HandleErrorWindow.m_okCallBack = o;

            // No closes the dialog, sends code 2 and ends the wait.
            HandleErrorWindow.CallBack oc = null;
            if (oc == null) oc = (o1, o2) =>
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
                ReqSingleChallengeInviteReply(msg.body.PVPChanllengePush.rid, 2, msg.body.PVPChanllengePush.zid);
                this.m_isWaitState = false;
            };
            HandleErrorWindow.m_noCallBack = oc;
            HandleErrorWindow.m_countdown = timeout;

            HandleErrorWindow.CallBack occ = null;
            if (occ == null) occ = (o1, o2) =>
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(173002, msg.body.PVPChanllengePush.name, msg.body.PVPChanllengePush.name, msg.body.PVPChanllengePush.level.ToString(), msg.body.PVPChanllengePush.fight.ToString(), HandleErrorWindow.m_countdown.ToString());
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshErrorContent, null, null);
            };
            HandleErrorWindow.m_CountDownCB = occ;
        }
        else
        {
            // When the invite cannot be accepted, no dialog is shown and code 3 is sent back at
            // once.
            ReqSingleChallengeInviteReply(msg.body.PVPChanllengePush.rid, 3, msg.body.PVPChanllengePush.zid);
        }
    }

    /// <summary>
    /// Sends reply code 1, 2 or 3 for the given inviter. Only for code 1 does the success callback
    /// start the challenge, using the opponent data and server address from the reply body. The
    /// second callback clears m_isWaitState.
    /// </summary>
    void ReqSingleChallengeInviteReply(long rid, int reply, int zid = 0, NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.PVPChanllengeReply = new CSPVPChanllengeReply();
        body.PVPChanllengeReply.accept = reply;
        body.PVPChanllengeReply.rid = rid;
        body.PVPChanllengeReply.zid = zid;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REPLY, body, (SCPackage msg) =>
        {
            if (reply == 1)
            {
                OnReqSingleChallengeInviteReply(msg);
                if (onSend != null) onSend(msg);
            }
        },
        () => 
        {
            m_isWaitState = false;
        }, true, false, null, true);
    }

    void OnSingleChallengeInviteAccepted(SCPackage msg)
    {
        // Acceptances for any player other than the one last invited are ignored.
        if (m_curInviteRID != msg.body.PVPChanllengeAccepted.basicInfo.rid) return;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
        // Started as the inviter, so this client takes side 1 in StartFight.
        StartSingleChallenge(msg.body.PVPChanllengeAccepted.basicInfo, msg.body.PVPChanllengeAccepted.detailInfo, msg.body.PVPChanllengeAccepted.ip, msg.body.PVPChanllengeAccepted.port, true);
    }

    void OnSingleChallengeInviteRejected(SCPackage msg)
    {
        // Rejections for any player other than the current invitee are ignored.
        if (m_curInviteRID != msg.body.PVPChanllengeReject.rid) return;

        // Code 2 comes from the invitee pressing No and shows text 173003. Code 3 comes from an
        // automatic refusal and shows 173008. With any other code, the dialog reopens with its
        // previous content and callbacks.
        if (msg.body.PVPChanllengeReject.reply == 2)
        {
            HandleErrorWindow.m_okCallBack = null;
            HandleErrorWindow.m_noCallBack = null;
            HandleErrorWindow.m_contentStr = TextData.GetText(173003, m_curInviteName);
            m_isWaitState = false;
        }
        else if (msg.body.PVPChanllengeReject.reply == 3)
        {
            HandleErrorWindow.m_okCallBack = null;
            HandleErrorWindow.m_noCallBack = null;
            HandleErrorWindow.m_contentStr = TextData.GetText(173008, m_curInviteName);
            m_isWaitState = false;
        }

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
    }

    void OnReqSingleChallengeInviteReply(SCPackage msg)
    {
        // The invitee path: same start as the inviter, but with selfInviter false.
        StartSingleChallenge(msg.body.PVPChanllengeReply.basicInfo, msg.body.PVPChanllengeReply.detailInfo, msg.body.PVPChanllengeReply.ip, msg.body.PVPChanllengeReply.port, false);
    }

    void StartSingleChallenge(Opponent bi, DetailInfo di, string ip, int port, bool selfInviter)
    {
        // The flags change before connecting, so CheckCanAcceptSingleChallenge already refuses new
        // invites during the attempt.
        m_isInFight = true;
        m_isWaitState = false;
        m_isBattleBegin = false;
        m_seq++;
        int tempSeq = m_seq;
        bool connectSuc = false;
        RealTimePVPSys.Instance.CreateConnect(ip, port, (bool isConnected) =>
        {
            if (isConnected)
            {
                connectSuc = true;
                StartFight(bi, di, selfInviter);
            }
            else
            {
                m_isInFight = false;
            }
        }, 
        RegPvpNetMsg);
        // Ten units after the start, a timer drops m_isInFight if this attempt is still the latest
        // and never connected. For example, if attempt 3 is followed by attempt 4, attempt 3's
        // timer sees 3 != 4 and leaves the flag alone.
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if (tempSeq == m_seq && !connectSuc)
            {
                m_isInFight = false;
            }
        }, 10);
    }

    void HandleEnemyQuit(SCPackage msg)
    {
        // Only acted on in solo mode. The opponent leaving is shown with the same level-end window
        // as a win.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
        {
            FinishFight(false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow, true, 1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false, 0, "");
        }
    }

    void StartFight(Opponent bi, DetailInfo di, bool seftInviter)
    {
        RealTimePVPSys.Instance.StartNewPVP(RealTimePVPSys.EnumRTPVPType.ERPT_Solo, (enemyData) =>
        {
            // Both HP callbacks take the opponent's fight value and level. The enemy's HP is
            // divided by the ratio and the own HP multiplied by it.
            HandleHPScale(bi.fight, bi.level, (CreatureData)enemyData, false);
        },
        () =>
        {
            HandleHPScale(bi.fight, bi.level, CPlayer.GetSelf(), true);
        });
        // The inviter takes side 1 with id 1001 and its opponent side 2 with id 2001; the invitee
        // uses the mirror image. Both clients therefore agree on positions.
        RealTimePVPSys.Instance.m_data.AddSelf(seftInviter ? 1 : 2, seftInviter ? 1001 : 2001);
        RealTimePVPSys.Instance.m_data.AddPlayer(bi, di, seftInviter ? 2 : 1, seftInviter ? 2001 : 1001);
        RealTimePVPSys.Instance.AddPreInitID(bi.rid);

        SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
        LoadingState.IsNeedStopBg = true;
        EventSys.Instance.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, RealTimePVPSys.Instance.m_data.GetMapNameByType(RealTimePVPSys.EnumRTPVPType.ERPT_Solo));

        // The ids of the current combat cards become the fight card list for this match.
        List<CCardSys.CCard> use = CCardSys.Instance.GetCombatUseCardLs();
        List<int> ids = new List<int>();
        for (int i = 0; i < use.Count; i++)
        {
            ids.Add(use[i].m_id);
        }
        CCardSys.Instance.UpdateCurrentFightCard(ids);

        DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DateEye_PVP_Ex);
    }

    /// <summary>
    /// Ratio = own attack combat (total, minus the use-card team, plus the fight-card team) / enemy
    /// fight value. It is clamped to [805006, 805005] and raised to the power 805004. For example,
    /// 1200/1000 = 1.2; with exponent 0.5 this gives about 1.095, so own HP scales by coef*1.095
    /// and the enemy's by coef/1.095. An enemyCP of 0 with positive attack gives float infinity,
    /// which the Min clamps.
    /// </summary>
    void HandleHPScale(int enemyCP, int lv, CreatureData cdata, bool self)
    {
        int atk = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat) + CombatValue.GetCurrentFightCardTeamCombat();
        float total = atk * 1f / enemyCP;
        total = Mathf.Max(ConstantsData.GetValue(805006), total);
        total = Mathf.Min(ConstantsData.GetValue(805005), total);
        total = Mathf.Pow(total, ConstantsData.GetValue(805004));
        float desHPCoef = 1;
        // Uses the higher of the opponent's and own level, capped at 100. For example, 120 and 80
        // give 100.
        int atLv = Mathf.Min(Mathf.Max(lv, CAccMgr.Instance.Level), 100);
        ResScoreSuppress resscoresuppress = ResourceSys.Instance.GetEntry<ResScoreSuppressList>(atLv) as ResScoreSuppress;
        desHPCoef = resscoresuppress.Hpcoef;
        if (self)
        {
            cdata.m_maxHP.m_totalScale = desHPCoef * total;
        }
        else
        {
            cdata.m_maxHP.m_totalScale = desHPCoef / total;
        }
        // Current HP is set to the new maximum so each side starts at full scaled health.
        cdata.m_currentHP = (long)cdata.m_maxHP.m_totalValue;
    }

    void HandleExitGame()
    {
        // Only a solo match sends the quit message. FinishFight waits for the server's reply.
        if (!RealTimePVPSys.Instance.CheckIsSolo()) return;
        CSPackageBody body = new CSPackageBody();
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_QUIT, body, (msg) =>
        {
            FinishFight(false);
        });
    }

    /// <summary>
    /// Clears both flags and closes the PVP connection. The result argument is not read.
    /// </summary>
    void FinishFight(bool result)
    {
        this.m_isInFight = false;
        this.m_isWaitState = false;
        RealTimePVPSys.Instance.CloseConnect();
    }

    bool CheckCanRequestSingleChallenge()
    {
        // Each refusal shows its own tip and returns false.
        if (SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom"))
        {
            WindowRoot.ShowTips(182144);
            return false;
        }
        if(RealTimePVPSys.Instance.CheckIsRTGuildWar())
        {
            WindowRoot.ShowTips(190074);
            return false;
        }
        return true;
    }

    void OnReqSingleChallengeReady(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
        {
            // can_fight true means both sides are ready and is raised as RTSOLO_EnemyReadyDone. A
            // missing body or false means still waiting and is raised as RTSOLO_SelfReadyDone.
            if (msg.body != null && msg.body.chanllengeReady != null && msg.body.chanllengeReady.can_fight)
            {
                TortaDorTools.PvpDebug("can fight");
                EventSys.Instance.AddEventNow(EEventType.RTSOLO_EnemyReadyDone, null, null);
            }
            else
            {
                TortaDorTools.PvpDebug("wait enemy");
                EventSys.Instance.AddEventNow(EEventType.RTSOLO_SelfReadyDone, null, null);
            }
        }
    }

    void OnReqSingleChallengeReadyFail(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
        {
            // The failure dialog is shown only while RealTimePVPSys reports it is in the real-time
            // PVP state. Its OK opens the lose window and ends the fight.
            if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(173010);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                HandleErrorWindow.m_noCallBack = null;

                HandleErrorWindow.CallBack o = null;
                if (o == null) o = (p1, p2) =>
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false, 0, "");
                    FinishFight(false);
                };
                HandleErrorWindow.m_okCallBack = o;
                TortaDorTools.PvpDebug("ready fail");
            }
        }   
    }

    void HandleEnemyReadyDone()
    {
        // Re-raises the generic enemy-ready event as the solo-specific one, only in solo mode.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
        {
            EventSys.Instance.AddEventNow(EEventType.RTSOLO_EnemyReadyDone, null, null); 
        }        
    }

    bool CheckCanAcceptSingleChallenge()
    {
        // Invites are only accepted from the main city or JuXianZhuang states. A false result
        // makes OnSingleChallengePush auto-reply with code 3.
        if (GameRoot.Instance.GetCurStateType() != EGameStateType.MainCityState &&
            GameRoot.Instance.GetCurStateType() != EGameStateType.JuXianZhuangState)
            return false;

        if (CTeamFuBenSys.Instance.CheckIsPrepareTime()) return false;
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.lotteryResult_ui_window)) return false;
        if (PveTeamDataMgr.Instance.CheckHasBegin()) return false;
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.fishing_ui_window)) return false;
        if (SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom")) { return false; }
        // The Lua flag isShowInviteWindow must be true for invites to be shown.
        if(!SystemBaseLua.GetLuaBoolStatic("newPvp1v1Sys.isShowInviteWindow"))
        {
            return false;
        }
        // A pending invite dialog or an active or connecting fight also refuses new invites.
        if (m_isWaitState) return false;
        if (m_isInFight) return false;
        if (JuXianZhuangWindow.m_fishlook == 1) return false;

        if (SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom"))
        {
            WindowRoot.ShowTips(182145); return false;
        }
        return true;
    }

    public float GetCoef(int attackerFight,int defenserFight)
    {
        // Returns 1 for any pair of fight values.
        return 1;
    }
}
