/*
 * Runs the client side of a real-time battle: it owns one battle-server connection, applies server
 * pushes (moves, inputs, buffs, attribute changes, damage, revives, kills, monster actions and
 * war-info snapshots) to local creatures, and sends the local player's state, inputs, buffs and
 * cached damage back. Init builds the player, monster and movement managers, reads timing
 * constants and hooks global events. CreateConnect opens the link and registers push handlers. A
 * ready request marks the local player ready and creates other players queued in the pre-init
 * list. SysUpdate pumps the connection each frame and, only in a real-time battle state, polls war
 * info, flushes cached damage and runs the safe-area countdown; SysLateUpdate flushes queued
 * buffs.
 */
using UnityEngine;
using System;
using tortador;
using System.Collections.Generic;

public partial class RealTimePVPSys : ISystem
{
    /// <summary>
    /// Battle modes stored in m_currentRTPTPType; every Check* predicate below compares against
    /// these values.
    /// </summary>
    public enum EnumRTPVPType
    {
        ERPT_Solo = 0,
        ERPT_BattleField = 1,
        ERPT_TianTi = 2,
        ERPT_RTPVE = 3,
        ERPT_RTGuildWar = 4,
        EPPT_PveTeamBoss = 5,
        EPPT_TigerVsDragon = 6,

        /// <summary>
        /// ResetData sets this value, so no mode-specific predicate matches after a reset.
        /// </summary>
        EPPT_None = 1000,

    };
    public enum EnumPlayerStatus
    {
        EPS_WeaponChange = 1,
    };
    /// <summary>
    /// Default of 5 seconds between non-forced war-info polls; Init overwrites it from the
    /// constants table.
    /// </summary>
    private float SYNC_WAR_INFO_TIME = 5f;
    /// <summary>
    /// Default of 1 second between cached-damage flushes; Init overwrites it from the constants
    /// table.
    /// </summary>
    private float M_CACHE_MAX_TIME = 1.0f;
    /// <summary>
    /// Set in Init; several methods reach this object through Instance rather than this.
    /// </summary>
    public static RealTimePVPSys Instance;

    RealTimePVPConnection m_connection;
    public CRTPVPPlayerMgr m_data { get; private set; }

    public CRTMonsterMgr m_monsterMgr { get; private set; }

    public CRealTimePVPMove m_move { get; private set; }

    public EnumRTPVPType m_currentRTPTPType { get; private set; }

    /// <summary>
    /// Buff records queued by AddSyncBuff during a frame; SyncBuff sends them as one package in
    /// SysLateUpdate and then empties the list.
    /// </summary>
    List<tortador.BuffInfo> m_needSyncBuffLs = new List<tortador.BuffInfo>();

    /// <summary>
    /// Rids of other players reported ready; OnReqChallengeSuc creates each one once the local
    /// player is ready and then clears the list. AddPreInitID keeps it free of duplicates and of
    /// rids that CheckRidLegal rejects.
    /// </summary>
    List<long> m_preInitOptherLs = new List<long>();

    public Action<object> m_otherPeopleInitCallBack { get; private set; }

    /// <summary>
    /// Invoked at most once, at the end of InitSelf(bool), and nulled straight after, so a later
    /// InitSelf call does not fire it again.
    /// </summary>
    public Action m_seltInitCallBack { get; private set; }

    /// <summary>
    /// Becomes true only in OnReqChallengeSuc; CloseConnect and ResetData clear it. While it is
    /// false, other players are queued instead of created, and the cache flush and safe-area
    /// countdown stay idle.
    /// </summary>
    public bool m_seftReady { get; private set; }

    private CPlayer _m_player;

    public CPlayer m_player
    {
        get { return _m_player; }
        set { _m_player = value; }
    }

    private PlayerController _m_playerController;
    public PlayerController m_playerController
    {
        get { return _m_playerController; }
        set { _m_playerController = value; }
    }

    /// <summary>
    /// Frame time summed in SysUpdate; each war-info request resets it to 0, forced or not.
    /// </summary>
    private float m_synWarInfoDeltaTime;

    /// <summary>
    /// Frame time summed in ReqSyncClientCache and reset after every flush; HandleHPZero can push
    /// it close to the limit so the next flush comes sooner.
    /// </summary>
    private float m_clientHasCachedTime;

    public override void Init()
    {
        // Instance is assigned before the managers and listeners exist, so code reaching Instance
        // during setup finds this object.
        Instance = this;
        m_data = new CRTPVPPlayerMgr();
        m_connection = new RealTimePVPConnection();
        m_move = new CRealTimePVPMove();
        m_monsterMgr = new CRTMonsterMgr();
        base.Init();

        // Table values are divided by 1000, so a stored 1500 becomes 1.5 seconds. This overrides
        // the field defaults above.
        M_CACHE_MAX_TIME = ConstantsData.GetValue(806132) / 1000f;
        SYNC_WAR_INFO_TIME = ConstantsData.GetValue(806133) / 1000f;
        
        SetEventListener();
    }

    /// <summary>
    /// Hooks four global events to this system. The lambdas read p1 as a boxed long, so a raiser
    /// must pass a long rid or the cast throws.
    /// </summary>
    private void SetEventListener()
    {
        // A self-ready event sends the ready request. Its result arrives through OnReqChallengeSuc
        // or OnReqChallengeReadyFail.
        EventSys.Instance.AddHander(EEventType.RTPVP_SelfReady, delegate
        {
            ReqChallengeReady();
        });

        EventSys.Instance.AddHander(EEventType.RTPVP_LeaveSafeArea, delegate(EEventType eventid, object p1, object p2)
        {
            HandlePlayerLeaveSafeArea((long)p1);
        });

        EventSys.Instance.AddHander(EEventType.RTPVP_ForceSendDamage, delegate(EEventType eventid, object p1, object p2)
        {
            // A forced damage send does not flush straight away. HandleHPZero moves the cache
            // timer forward so ReqSyncClientCache flushes within a short time.
            HandleHPZero();
        });

        EventSys.Instance.AddHander(EEventType.RTBattle_ReliveBackToSafeArea, delegate(EEventType eventid, object p1, object p2)
        {
            // After a relive back in the safe area, the safe-area countdown and its warning
            // restart.
            ResetInSafeareaTime();
        });
    }
   
    public void RegPvpPush(tortador.CS_CMD cmd, PVPNetMsgCallBack cb)
    {
        m_connection.RegPushCB(cmd, cb, false);
    }
   
    /// <summary>
    /// Push handlers are registered straight away and again inside the callback handed to InitData.
    /// That callback also repeats the caller's requests and then asks for detailed war info through
    /// HandleReconnectSuc.
    /// </summary>
    public void CreateConnect(string ip, int port, ConnectCallBack connectCallBack, Action reqNetMsg)
    {
        m_connection.InitData(ip, port, delegate(tortador.SCPackage msg)
        {
            RegPvpNetMsg();
            if (reqNetMsg != null)
            {
                reqNetMsg();
            }
            HandleReconnectSuc();
        });
        m_connection.Connect(delegate(bool isConnected)
        {
            // SendMsgToPVPSrv checks m_isInWar, so nothing reaches the server until this callback
            // has run.
            m_isInWar = true;
            connectCallBack(isConnected);
        });
        RegPvpNetMsg();
        if (reqNetMsg != null)
        {
            reqNetMsg();
        }
    }
    /// <summary>
    /// 关闭战斗服连接
    /// </summary>
    public void CloseConnect()
    {
        // Besides dropping the link, this clears the ready and in-war flags. After that,
        // SendMsgToPVPSrv drops every message.
        m_connection.DisConnect();
        m_seftReady = false;
        m_isInWar = false;
    }

    /// <summary>
    /// Tears down one battle. It clears the pending list, resets the managers and the monster
    /// position map, clears the shared battle-field and PVP data, and closes the connection. It
    /// then sets the mode to EPPT_None, so every mode predicate fails until SetRTPVPType or
    /// StartNewPVP runs again.
    /// </summary>
    public void ResetData()
    {
        m_preInitOptherLs.Clear();
        m_seftReady = false;

        if (m_data != null)
        {
            m_data.Reset();
        }
        if (m_move != null)
        {
            m_move.Reset();
        }
        if (m_monsterMgr != null)
        {
            m_monsterMgr.Reset();
            m_monsterMgr.ResetMapPosDic();
        }
        CBattleFieldData.Instance.Clear();
        CBattlePVPSys.Instance.Clear();
        Instance.CloseConnect();

        m_warInfoNeedDetail = false;
        m_currentRTPTPType = EnumRTPVPType.EPPT_None;
    }

    /// <summary>
    /// 检测战斗服务器连接是否成功
    /// </summary>
    /// <returns></returns>
    public bool CheckConnectOk()
    {
        // Returns false when no connection exists, as well as when it exists but is not in the
        // connected state.
        bool ret = false;
        if(m_connection != null)
        {
            if (m_connection.State == NetConnectionBase.NETSTATE.ns_Connected)
            {
                ret = true;
            }
        }
        
        return ret;
    }

    public void SetRTPVPType(EnumRTPVPType type)
    {
        this.m_currentRTPTPType = type;
    }

    /// <summary>
    /// The mode must be set before the battle starts, because CheckIsRTPVPState and the other
    /// predicates that SysUpdate relies on read it.
    /// </summary>
    public void StartNewPVP(EnumRTPVPType type, Action<object> otherPeopleInitCB, Action selfInitCB)
    {
        m_currentRTPTPType = type;
        m_otherPeopleInitCallBack = otherPeopleInitCB;
        m_seltInitCallBack = selfInitCB;
    }

    /// <summary>
    /// Maps each push command to its handler. It runs on connect and again from the InitData
    /// callback.
    /// </summary>
    private void RegPvpNetMsg()
    {
        RegPvpPush(tortador.CS_CMD.CS_CHANLLENGE_SYNC_PUSH, OnPushSync);
        RegPvpPush(tortador.CS_CMD.CS_CHANLLENGE_MOVE_PUSH, OnPushMove);
        RegPvpPush(tortador.CS_CMD.CS_CHANLLENGE_INPUT_PUSH, OnPushInput);
        RegPvpPush(tortador.CS_CMD.CS_CHANLLENGE_BUFF_PUSH, OnPushBuff);
        RegPvpPush(tortador.CS_CMD.CS_CHANLLENGE_BUFF_CHANGE_ATTR_PUSH, OnPushBuffChangedAttr);
        RegPvpPush(tortador.CS_CMD.CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH, OnPushNormalAttackDamage);
        RegPvpPush(tortador.CS_CMD.SC_CHANLLENGE_READY, OnPushEnemyReady);
        RegPvpPush(tortador.CS_CMD.CS_CHANLLENGE_QUIT_PUSH, HandleEnemyQuit);
        RegPvpPush(tortador.CS_CMD.CS_LOGIC_CMD_KICKOFF, HandleKickOff);
        RegPvpPush(tortador.CS_CMD.CS_BATTLE_ENTER_PUSH, HandleOhterEnter);
        RegPvpPush(tortador.CS_CMD.SC_PVP_CMD_BATTLE_RELIVE, HandlePlayerRevive);
        RegPvpPush(tortador.CS_CMD.SC_PVP_CMD_BATTLE_KILL, HandleKill);
        RegPvpPush(tortador.CS_CMD.SC_PVP_CMD_BATTLE_SET_STATUS, HandleChangeStatus);

        RegPvpPush(tortador.CS_CMD.SC_LOGIC_CMD_PVE_SKILL, MonsterSkillPush);
        RegPvpPush(tortador.CS_CMD.SC_LOGIC_CMD_PVE_MOVE, MonsterMovePush);
        RegPvpPush(tortador.CS_CMD.SC_LOGIC_CMD_PVE_HARM, HarmMonsterPush);

    }

    public void SendMsgToPVPSrv(tortador.CS_CMD cmd, tortador.CSPackageBody body, PVPNetMsgCallBack sucCB = null, PVPNetMsgFailCallBack failCB = null, PVPNetMsgFailCallBack notConnectCB = null, bool canAbandon = false, bool needShowErrorWindow = false)
    {
        // When m_isInWar is false the message is dropped, and none of sucCB, failCB or
        // notConnectCB runs. A caller waiting on a callback then gets no answer.
        if (m_isInWar)
        {
            m_connection.SendMsg(cmd, body, sucCB, failCB, notConnectCB, canAbandon, needShowErrorWindow);
        }
    }

    private void OnPushSync(SCPackage msg)
    {

    }
    /// <summary>
    /// Only the local player, and only while still flagged as in the safe area, gets the tip and a
    /// fresh direction and speed send. Every other case just clears the safe flag.
    /// </summary>
    private void HandlePlayerLeaveSafeArea(long rid)
    {
        CRTPVPPlayerData pd = m_data.GetPlayerByRid(rid);
        if (pd != null)
        {
            if(rid == CAccMgr.Instance.RID && pd.m_isInSafeArea)
            {
                pd.SetSafe(false);
                WindowRoot.ShowTips(182046);
                ReqSyncDirAndSpeed(); //只有主玩家才需要处理
            }
            else
            {
                pd.SetSafe(false);
            }
           
        }
    }
    private void OnPushMove(SCPackage msg)
    {
        // Body fields are read with no null checks, so the push must carry a chanllengeMove body.
        SyncPlayerState(msg.body.chanllengeMove.rid, msg.body.chanllengeMove.state, msg.body.chanllengeMove.speed, msg.body.chanllengeMove.speedbonus, msg.body.chanllengeMove.posNow);
    }
    private void OnPushInput(SCPackage msg)
    {
        // Damage popups are synced and the enemy-action event is raised before the input itself is
        // applied to the target's controller.
        TortaDorTools.PvpDebug("get input", msg.body.chanllengeInput.input, msg.body.chanllengeInput.skillInfo.id, msg.body.chanllengeInput.skillInfo.step);
        CBattleFieldData.Instance.SyncDamagePop(msg.body.chanllengeInput.damagePotInfo);
        EventSys.Instance.AddEventNow(EEventType.RTSOLO_EnemyAction, null, null);
        SyncPlayerInput(msg.body.chanllengeInput.targetRid, msg.body.chanllengeInput.input, msg.body.chanllengeInput.skillInfo, msg.body.chanllengeInput.posNow);
    }
    private void OnPushBuff(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.chanllengeBuff != null)
        {
            // Every buff entry in the package is applied with the package's rid and add flag, not
            // values stored per entry.
            for (int ii = 0; ii < msg.body.chanllengeBuff.buff.Count; ++ii)
            {
                SyncPlayerBuff(msg.body.chanllengeBuff.rid, msg.body.chanllengeBuff.buff[ii], msg.body.chanllengeBuff.add);
            }
        }
    }
    private void OnPushBuffChangedAttr(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.chanllengeBuffChangedAttr != null)
        {
            TortaDorTools.PvpDebug("push attr count", msg.body.chanllengeBuffChangedAttr.attrs.Count);
            // Per-attribute changes are applied first. Then the target's max HP is overwritten
            // with the pushed value and its HP bar is refreshed.
            SyncPlayerBuffChangeAttr(msg.body.chanllengeBuffChangedAttr.attrs);
            Creature target = m_data.GetCreatureByRid(msg.body.chanllengeBuffChangedAttr.rid);
            if (target != null)
            {
                target.m_creatureData.m_maxHP.m_totalValue = msg.body.chanllengeBuffChangedAttr.max_hp;
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, target);
                TortaDorTools.PvpDebug("rid," + target.m_rid, "maxhp", target.m_creatureData.m_maxHP.m_totalValue);
            }
        }
    }
    private void OnPushNormalAttackDamage(SCPackage msg)
    {
        SyncPlayerNormalAttackDamage(msg.body.chanllengeNormalAttackDamage.rid, msg.body.chanllengeNormalAttackDamage.skill, msg.body.chanllengeNormalAttackDamage.damages);
    }

    /// <summary>
    /// Handles another player's ready notice in two parts. The part below the war-info request runs
    /// at once: it raises the event, marks the player ready, creates the player only if the local
    /// player is already ready and the rid is legal, and always queues the rid. The forced war-info
    /// callback runs only when the response arrives, and it places that player.
    /// </summary>
    private void OnPushEnemyReady(SCPackage msg)
    {
        CPVESys.Instance.PVEDebug("other ready", msg.body.chanllengeReadyPush.rid);
        TortaDorTools.PvpDebug("other ready", msg.body.chanllengeReadyPush.rid);
        ReqSingleChallengeWarInfo(true, delegate(SCPackage warMsg)
        {
            if (warMsg != null && warMsg.body != null && warMsg.body.chanllengeWarInfo != null && warMsg.body.chanllengeWarInfo.objects != null)
            {
                List<ChanllengeObject> info = warMsg.body.chanllengeWarInfo.objects;
                ChanllengeObject cit = info.Find(item => item.rid == msg.body.chanllengeReadyPush.rid);
                if (cit != null)
                {
                    CRTPVPPlayerData player = m_data.GetPlayerByRid(cit.rid);
                    if (player != null)
                    {
                        player.m_isReady = true;
                    }

                    // A player still waiting to enter gets the in-war event with true. A player
                    // that already has a game object is moved into place, and the event is raised
                    // with false.
                    if (player != null && player.CheckNewIn())
                    {
                        EventSys.Instance.AddEventNow(EEventType.RTBattle_PeopleInWar, true, cit.rid);
                    }
                    else if (player != null && player.m_gb != null)
                    {
                        // A zero vector counts as "no server position", so the player goes back to
                        // the born position instead.
                        if (Vector3Util.Position(cit.pos) != Vector3.zero)
                        {
                            player.m_gb.transform.position = Vector3Util.Position(cit.pos);
                        }
                        else
                        {
                            player.ResetToBornPos(true);
                        }
                        EventSys.Instance.AddEventNow(EEventType.RTBattle_PeopleInWar, false, cit.rid);
                    }
                }
            }
        });

        EventSys.Instance.AddEventNow(EEventType.RTPVP_EnemyReadyDone, msg.body.chanllengeReadyPush.rid);

        CRTPVPPlayerData otheday = m_data.GetPlayerByRid(msg.body.chanllengeReadyPush.rid);
        if (otheday != null)
        {
            otheday.m_isReady = true;
        }
        

        if (m_seftReady && CheckRidLegal(msg.body.chanllengeReadyPush.rid))
        {
            m_data.InitRTPVPPlayer(msg.body.chanllengeReadyPush.rid);
        }

        AddPreInitID(msg.body.chanllengeReadyPush.rid);
    }

    private bool CheckRidLegal(int rid)
    {
        // Outside TianTi every rid passes. In TianTi only the recorded enemy rid passes, so other
        // rids are never added, queued or created.
        return !CheckIsTianTi() || rid == CTianTiSys.Instance.m_enemyRid;
    }

    private bool CheckRidLegal(long rid)
    {
        return CheckRidLegal((int)rid);
    }

    /// <summary>
    /// The rid is added only if it is not already present and passes CheckRidLegal. A duplicate or
    /// rejected rid is silently ignored.
    /// </summary>
    public void AddPreInitID(long id)
    {
        if (!m_preInitOptherLs.Contains(id) && CheckRidLegal(id))
        {
            m_preInitOptherLs.Add(id);
        }
    }

    /// <summary>
    /// The whole package is forwarded as the event argument, and listeners pull the rid out
    /// themselves.
    /// </summary>
    private void HandleEnemyQuit(SCPackage msg)
    {
        EventSys.Instance.AddEventNow(EEventType.RTPVP_PlayerLeave, msg);
    }
    private void HandleResult(SCPackage msg)
    {
    }

    
    public override void Reset()
    {
        base.Reset();

        ResetData();
    }

    public override void SysUpdate()
    {
        // The connection is pumped every frame, even outside a battle state. The polling, flushing
        // and countdown below run only during a real-time battle.
        base.SysUpdate();

        if(m_connection != null)
        {
            m_connection.Update();
        }

        if(!CheckIsRTPVPState())
        {
            return;
        }

        // The timer grows every frame, but the non-forced request below returns early until it
        // reaches SYNC_WAR_INFO_TIME. At 5 seconds and 60 fps, that is about one request every 300
        // frames.
        m_synWarInfoDeltaTime += Time.deltaTime;
        ReqSingleChallengeWarInfo(false);
        ReqSyncClientCache();

        UpdateCheckTransferPoint();
    }

    public override void SysLateUpdate()
    {
        base.SysLateUpdate();
        // Runs after the frame's updates, so all buffs queued during the frame go out in one
        // package.
        SyncBuff();
    }
    /// <summary>
    /// 请求战地獠牙的信息
    /// </summary>
    public void ReqSingleChallengeWarInfo(bool force, PVPNetMsgCallBack onSend = null)
    {
        // Forced calls skip both the interval check and the pre-flush. A due, non-forced poll
        // first flushes cached damage, but only once the local player is ready, so the server has
        // the newest damage before it reports state.
        if (!force && m_synWarInfoDeltaTime < SYNC_WAR_INFO_TIME)
        {
            return;
        }else if (!force && m_seftReady)
        {
            ReqSyncClientCache(true);
        }
        m_synWarInfoDeltaTime = 0;

        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.chanllengeWarInfo = new tortador.CSChanllengeWarInfo();
        // Full details are requested in RTPVE mode, or while HandleReconnectSuc has the detail
        // flag set.
        if (CheckIsRTPVE() || m_warInfoNeedDetail)
        {
            body.chanllengeWarInfo.need_detail = true;
        }
        else
        {
            body.chanllengeWarInfo.need_detail = false;
        }
        SendMsgToPVPSrv(tortador.CS_CMD.CS_CHANLLENGE_WAR_INFO, body, delegate(SCPackage msg)
        {
            // The response is applied with ready set to false, which allows the self-death check,
            // before the caller's callback runs.
            HandleWarInfo(msg, false);
            if (onSend != null)
            {
                onSend(msg);
            }
        });
    }

    /// <summary>
    /// Applies a war-info snapshot. For each known player it updates the safe flag, battle status
    /// and server position. It adds unknown alive players in RTPVE. It sets HP only for entries
    /// marked ready. It then adds or updates monsters and hands the whole snapshot to
    /// CBattlePVPSys. The ready argument is true only for the ready response.
    /// </summary>
    private void HandleWarInfo(SCPackage msg, bool ready)
    {
        if (msg != null && msg.body != null && msg.body.chanllengeWarInfo != null && msg.body.chanllengeWarInfo.objects != null)
        {
            for (int ii = 0; ii < msg.body.chanllengeWarInfo.objects.Count; ++ii)
            {
                tortador.ChanllengeObject pd = msg.body.chanllengeWarInfo.objects[ii];
                if(pd != null)
                {
                    CRTPVPPlayerData player = m_data.GetPlayerByRid(pd.rid);
                    if (player != null)
                    {
                        if (player.m_isSelf)
                        {
                            if(ready)
                            {
                                // isSafe 0 means inside the safe area. This mapping matches how
                                // ReqChallengeReady and ReqSyncChallengeState encode it.
                                player.SetSafe(pd.pos.isSafe == 0);
                            }
                            else if (pd.hp <= 0 && !player.m_isInSafeArea && pd.pos.isSafe != 0 && CheckIs3V3() && player.m_player != null && player.m_player.CreatureState != Creature.CreatureGameState.CGS_Death)
                            {
                                HandleSelfDie(pd.dead_num, pd.dead_time);
                            }
                        }
                        else if(pd.pos.isSafe != 0 || pd.hp > 0)
                        {
                            player.SetSafe(pd.pos.isSafe == 0);
                        }
                        
                       
                        player.InitBattleStatus(pd.status);
                        player.SyncSvrInfo(pd.pos);
                    }
                    else if(CheckIsRTPVE() && pd.hp > 0 && pd.basic != null && pd.detail != null && CAccMgr.Instance.RID != pd.rid && CheckRidLegal(pd.rid))
                    {
                        m_data.AddPlayer(pd.basic, pd.detail, 0,0,1, new List<BattleStatus>(), true, "", 0);
                        // pd is declared inside the loop, so each preload callback creates its own
                        // player and not the last one in the list.
                        CPreloadSys.Instance.AddRTPVPLoadItem(pd.basic, pd.detail, delegate() {
                            m_data.InitRTPVPPlayer(pd.rid);
                        });
                    }

                    Creature target = m_data.GetCreatureByRid(pd.rid);
                    // HP comes from the server only for entries flagged ready. The local player
                    // refreshes its own HP UI, and anyone else refreshes the creature's bar.
                    if (target != null && pd.is_ready == true)
                    {
                        target.m_creatureData.m_maxHP.m_totalValue = pd.max_hp;
                        target.m_creatureData.m_currentHP = pd.hp;
                        TortaDorTools.PvpDebug("rid", pd.rid, "curhp", pd.hp, "maxhp", pd.max_hp);
                        if (pd.rid == CAccMgr.Instance.RID)
                        {
                            EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
                        }
                        else
                        {
                            EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, target);
                            // In RTPVE, another player at zero or less HP is also reported as a
                            // death.
                            if(pd.hp <= 0 && CheckIsRTPVE())
                            {
                                EventSys.Instance.AddEventNow(EEventType.RTBattle_AddDeathPeople, pd.rid);
                            }
                        }
                    }
                }

                
            }

            for (int ii = 0; ii < msg.body.chanllengeWarInfo.monsters.Count; ++ii)
            {
                tortador.PVEMonster md = msg.body.chanllengeWarInfo.monsters[ii];
                if (md != null)
                {
                    // A new monster id is added, and a known one is updated in place, so repeated
                    // polls never duplicate monsters.
                    if (!m_monsterMgr.CheckHasMonster(md.mid))
                    {
                        m_monsterMgr.AddMonster(md.mid, new CRTMonsterMgr.MonsterInfo(md));
                    }
                    else
                    {
                        m_monsterMgr.UpdateMonsterInfo(md.mid, md);
                    }

                    Creature target = m_monsterMgr.GetMonsterCretureByKey(md.mid);
                    if (target != null)
                    {
                        target.m_creatureData.m_maxHP.m_totalValue = md.max_hp;
                        target.m_creatureData.m_currentHP = md.hp;
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, target);
                        CPVESys.Instance.PVEDebug("rid", md.mid, "curhp", md.hp, "maxhp", md.max_hp);
                    }
                    else if(md.hp > 0 && CPVESys.Instance.GetPVEGameType() == PVEGameStateType.BossWait)
                    {
                        m_monsterMgr.InitRTMonster(md.mid);
                    }
                }
            }
            CBattlePVPSys.Instance.UpdateBattleData(msg.body.chanllengeWarInfo);
        }
    }

    /// <summary>
    /// Set only around the single request built in HandleReconnectSuc; ResetData also clears it.
    /// </summary>
    bool m_warInfoNeedDetail = false;

    /// <summary>
    /// Sends the local player's max HP, position, safe-area flag and resurrect-buff list. Success
    /// goes to OnReqChallengeSuc and failure raises RTPVP_SelfReadFail. m_player must already be
    /// set by InitSelf(CPlayer), because its transform is read.
    /// </summary>
    private void ReqChallengeReady(PVPNetMsgCallBack onSend = null)
    {
        bool isMemberInSafeArea = false;
        CRTPVPPlayerData player = m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        List<int> buffls = new List<int>();

        if (player != null && player.m_isInSafeArea)
        {
            isMemberInSafeArea = true;
        }

        if(player != null && player.m_player != null)
        {
            buffls = player.m_player.m_ownResurrectBuffLs;
            if(buffls == null)
            {
                buffls = new List<int>();
            }
        }

        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.chanllengeReady = new tortador.CSChanllengeReady();
        body.chanllengeReady.hp = (long)CPlayer.GetSelf().m_maxHP.m_totalValue;
        body.chanllengeReady.pos = Vector3Util.PVPPosition(m_player.transform);
        // Encoding is 0 for inside the safe area and 1 for outside.
        body.chanllengeReady.pos.isSafe = isMemberInSafeArea ? 0 : 1;
        // Each resurrect buff is resolved through buffs of effect type 4, which point to another
        // buff id by m_effectMiscValue1, until a buff of another type is reached. For example,
        // buff 10 (type 4, misc 20) leads to buff 20 (misc 50), which sends type 10 and php 50. A
        // buff that fails to initialise is left out.
        for (int ii = 0; ii < buffls.Count; ii++)
        {
            CBuff tempBuff = new CBuff(buffls[ii]);
            while (tempBuff.m_initSuccess == true && tempBuff.m_effectType == 4)
            {
                tempBuff = new CBuff((int)tempBuff.m_effectMiscValue1);
            }
            if (tempBuff.m_initSuccess == true)
            {
                tortador.ChanllengeReliveInfo tempSkillInfo = new tortador.ChanllengeReliveInfo();
                tempSkillInfo.type = buffls[ii];
                tempSkillInfo.php = tempBuff.m_effectMiscValue1;
                body.chanllengeReady.skill_relives.Add(tempSkillInfo);
            }
        }
        SendMsgToPVPSrv(tortador.CS_CMD.CS_CHANLLENGE_READY, body, delegate (SCPackage msg) {
            OnReqChallengeSuc(msg);
            if(onSend != null)
            {
                onSend(msg);
            }
        }, OnReqChallengeReadyFail);
    }

    /// <summary>
    /// Shows the revive window and plays the death animation. It does nothing while that window is
    /// already open, which stops repeated polls from reopening it, and nothing in TigerVsDragon.
    /// </summary>
    void HandleSelfDie(int deadNum, int deadTime)
    {
        if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "new_pvp_alive_ui_window"))
        {
            return;
        }

        if (m_currentRTPTPType == EnumRTPVPType.EPPT_TigerVsDragon)
        {
            return;
        }

        // The window variant depends on the death count. With a constant of 3, deaths 3 and 6 (and
        // 0) give variant 0, and deaths 1, 2 and 4 give variant 1. A constant of 0 would throw a
        // divide-by-zero exception.
        if (deadNum % (int)ConstantsData.GetValue(806007) == 0)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true, 0, "new_pvp_alive_ui_window");
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true, 1, "new_pvp_alive_ui_window");
        }
 

        // 计算复活时间
        float reliveWaitTime = deadTime + ConstantsData.GetValue(806022) - TimerSys.Instance.GetCurrentDateTime();
        // The wait is the death time plus the revive delay minus now, with a floor of 2 seconds.
        // With death at 1000 and a delay of 10, now 1005 gives 5, and now 1009 gives 1, which is
        // raised to 2.
        if (reliveWaitTime <= 2f)
        {
            reliveWaitTime = 2f;
        }
        // The local creature must exist in m_data here, because the result is used without a null
        // check.
        m_data.GetCreatureByRid(CAccMgr.Instance.RID).m_animMgr.PlayDeath(1.0f);
        EventSys.Instance.AddEventNow(EEventType.RTBattle_ReliveWaitTime, reliveWaitTime);
    }

    void OnReqChallengeSuc(SCPackage msg)
    {  
        // The ready response carries war info, so it is applied with ready set to true, which
        // takes the local safe flag from the server.
        HandleWarInfo(msg, true);
        if (msg != null && msg.body != null && msg.body.chanllengeWarInfo != null)
        {
           float gameEndTime = msg.body.chanllengeWarInfo.end_time - TimerSys.Instance.GetCurrentDateTime();
            // The end-time event is raised only while the battle end is still in the future.
            if(gameEndTime > 0)
            {
                EventSys.Instance.AddEvent(EEventType.RTBattle_GameEndTime, msg.body.chanllengeWarInfo.end_time);
            }
            
            List<ChanllengeObject> info = msg.body.chanllengeWarInfo.objects;
            ChanllengeObject cit = info.Find(findValue => findValue.rid == CAccMgr.Instance.RID);
            if(cit != null)
            {
                // Places the local player from the server position and runs the safe-area logic,
                // and starts death handling if the server already shows zero HP.
                InitSelf(true);
                if(cit.hp <= 0)
                {
                    HandleSelfDie(cit.dead_num, cit.dead_time);
                }
            }
        }

        // The ready flag is set before the pending players are created, and the list is then
        // emptied. Ready notices arriving later are created directly in OnPushEnemyReady.
        m_seftReady = true;

        for (int ii = 0; ii < m_preInitOptherLs.Count; ii++)
        {
            m_data.InitRTPVPPlayer(m_preInitOptherLs[ii]);
        }
        m_preInitOptherLs.Clear();
        EventSys.Instance.AddEventNow(EEventType.RTPVP_SelfReadSuc, msg);
    }

    void HandleReconnectSuc()
    {
        // The flag is read while ReqSingleChallengeWarInfo builds the request body, so clearing it
        // right after the call limits detail to this one request.
        m_warInfoNeedDetail = true;
        ReqSingleChallengeWarInfo(true, delegate(SCPackage msg) {
            if(msg != null && msg.body != null && msg.body.chanllengeWarInfo != null && msg.body.chanllengeWarInfo.objects != null)
            {
                for (int ii = 0; ii < msg.body.chanllengeWarInfo.objects.Count; ii++)
                {
                    ChanllengeObject item = msg.body.chanllengeWarInfo.objects[ii];
                    // Each reported unit is added or refreshed as an entered player. When the
                    // local player is already ready, every legal other player is also created and
                    // snapped to its server position.
                    HandleOhterEnter(item.basic, item.detail, item.team, item.index, item.status, item.zname, item.counter);

                    if (m_seftReady && item.basic.rid != CAccMgr.Instance.RID && CheckRidLegal(item.basic.rid))
                    {
                        m_data.InitRTPVPPlayer(item.basic.rid);
                        Creature createture = m_data.GetCreatureByRid(item.basic.rid);
                        if(createture != null && createture.transform != null)
                        {
                            createture.transform.position = Vector3Util.Position(item.pos);
                        }
                    }
                }
                EventSys.Instance.AddEventNow(EEventType.RTPVP_NetReconnectSuc, msg.body.chanllengeWarInfo.objects);
            }
        });
        m_warInfoNeedDetail = false;
    }

    private void OnReqChallengeReadyFail(SCPackage msg)
    {
        EventSys.Instance.AddEventNow(EEventType.RTPVP_SelfReadFail, msg);
    }

    public void ReqSyncDirAndSpeed()
    {
        // Resends the state, direction, speed and bonus last recorded in the movement manager.
        ReqSyncChallengeState(m_move.m_currentCreatureState, m_move.m_currentSyncDirection, m_move.m_currentSyncSpeed, m_move.m_currentSyncSpeedBonus);
    }

    public void ReqSetStatus(EnumPlayerStatus type, int value)
    {
        // Sends one status entry of the given type and value. The response is ignored.
        tortador.BattleStatus battleStatus = new tortador.BattleStatus();
        battleStatus.type = (int)type;
        battleStatus.value = (int)value;
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.battleSetStatus = new tortador.CSBattleSetStatus();
        body.battleSetStatus.status.Add(battleStatus);
        SendMsgToPVPSrv(tortador.CS_CMD.CS_BATTLE_SET_STATUS, body, delegate(SCPackage msg)
        {

        });
    }


    public void ReqSyncChallengeState(Creature.CreatureGameState state, int direction, float speed, float speedBonus)
    {
        // Nothing is sent without a local player, in the victory state, or at zero or less HP.
        if (m_player == null || state == Creature.CreatureGameState.CGS_Victory || m_player.m_creatureData.m_currentHP <= 0)
        {
            return;
        }
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.chanllengeMove = new tortador.CSChanllengeMove();
        body.chanllengeMove.state = (int)state;
        body.chanllengeMove.speed = speed;
        body.chanllengeMove.speedbonus = speedBonus;
        // The position is taken from the transform, and then the direction passed in and the
        // current safe-area flag are written over it.
        body.chanllengeMove.posNow = Vector3Util.PVPPosition(m_player.transform);
        body.chanllengeMove.posNow.dir = direction;
        body.chanllengeMove.posNow.isSafe = m_data.CheckIsInSafeArea(CAccMgr.Instance.RID) ? 0 : 1;
        TortaDorTools.PvpDebug("send:", "speed:", speed, "speedbonus", speedBonus, "dir:", direction, "pos",  m_player.transform.position);
        SendMsgToPVPSrv(tortador.CS_CMD.CS_CHANLLENGE_MOVE, body, delegate(SCPackage msg)
        {
        });
    }

    /// <summary>
    /// Sends the current position as an idle, zero-speed move. Unlike ReqSyncChallengeState, it
    /// does not set a direction.
    /// </summary>
    public void ReqPlayAttackPosition()
    {
        if (m_player == null || m_player.m_creatureData.m_currentHP <= 0)
        {
            return;
        }

        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.chanllengeMove = new tortador.CSChanllengeMove();
        body.chanllengeMove.state = (int)Creature.CreatureGameState.CGS_Idle;
        body.chanllengeMove.speed = 0;
        body.chanllengeMove.speedbonus = 0;
        body.chanllengeMove.posNow = Vector3Util.PVPPosition(m_player.transform);
        body.chanllengeMove.posNow.isSafe = m_data.CheckIsInSafeArea(CAccMgr.Instance.RID) ? 0 : 1;

        SendMsgToPVPSrv(tortador.CS_CMD.CS_CHANLLENGE_MOVE, body, delegate (SCPackage msg)
        {

        });
    }

    /// <summary>
    /// Only x, y and z are copied. dir and isSafe keep their default values.
    /// </summary>
    public tortador.Possition CopyReqMapItemToPossition(tools.MapData.ReqMapItem item)
    {
        tortador.Possition pos = new tortador.Possition();
        pos.x = item.m_position.x;
        pos.y = item.m_position.y;
        pos.z = item.m_position.z;
        return pos;
    }

    public void ReqSyncSingleChallengeInput(CCombo combo, int input, float skillPercent = 1.0f, PVPNetMsgCallBack onSend = null)
    {
        // Ignored when there is no combo or no real-time battle is active. The damage popup list
        // is built first, because InitInputDamagePop then copies it into the outgoing body.
        if (combo == null || !RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            return;
        }
        // The last argument is true only for input 0.
        CBattleFieldData.Instance.InitDamagePopLs(combo, true, skillPercent, input == 0);
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.chanllengeInput = new tortador.CSChanllengeInput();
        body.chanllengeInput.input = input;
        body.chanllengeInput.skillInfo = new tortador.PvpSkillInfo();
        body.chanllengeInput.skillInfo.id = combo.m_id;
        body.chanllengeInput.skillInfo.step = combo.m_comboIndex;
        body.chanllengeInput.skillInfo.key = CBattleFieldData.Instance.GetClientKey(true);
        body.chanllengeInput.posNow = Vector3Util.PVPPosition(m_player.transform);
        CBattleFieldData.Instance.InitInputDamagePop(body.chanllengeInput.damagePotInfo);

        SendMsgToPVPSrv(tortador.CS_CMD.CS_CHANLLENGE_INPUT, body, delegate(SCPackage msg)
        {
            if (onSend != null)
            {
                onSend(msg);
            }
        });
    }
    /// <summary>
    /// 添加需要向服务器广播的BUFF效果信息
    /// </summary>
    public void AddSyncBuff(int bID, int causeType, int causeID, long targetRID, long carriaerRID, bool add, int clientKey, BuffData buffObject)
    {
        tortador.BuffInfo tempBuffInfo = new tortador.BuffInfo();
        tempBuffInfo.bid = bID;
        tempBuffInfo.type = causeType;
        tempBuffInfo.id = causeID;
        tempBuffInfo.targetRid = targetRID;
        tempBuffInfo.carriaerRid = carriaerRID;
        tempBuffInfo.key = clientKey;

        if (!NullUtil.IsNull(buffObject.m_fromCreature) && buffObject.m_fromCreature.m_rid != 0)
        {
            tempBuffInfo.fromRid = buffObject.m_fromCreature.m_rid;
        }
        else
        {
            tempBuffInfo.fromRid = CAccMgr.Instance.RID;
        }
        m_needSyncBuffLs.Add(tempBuffInfo);
    }
    /// <summary>
    /// 同步BUFF到服务器
    /// </summary>
    public void SyncBuff()
    {
        if (m_needSyncBuffLs.Count == 0)
        {
            return;
        }

        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.chanllengeBuff = new tortador.CSChanllengeBuff();
        body.chanllengeBuff.add = true;
        for(int ii = 0; ii < m_needSyncBuffLs.Count; ii++)
        {
            body.chanllengeBuff.buff.Add(m_needSyncBuffLs[ii]);
        }
        SendMsgToPVPSrv(tortador.CS_CMD.CS_CHANLLENGE_BUFF, body);
        m_needSyncBuffLs.Clear();
    }

    /// <summary>
    /// Moves the cache timer to 0.2 seconds below its limit, and never lowers it. With a limit of
    /// 1.0, a timer at 0.3 becomes 0.8, so the flush comes within about 0.2 seconds, while a timer
    /// at 0.9 stays as it is.
    /// </summary>
    private void HandleHPZero()
    {
        if (m_clientHasCachedTime <= M_CACHE_MAX_TIME - 0.2f)
        {
            m_clientHasCachedTime = M_CACHE_MAX_TIME - 0.2f;
        }
    }
    /// <summary>
    /// 尝试将伤害发送到服务器
    /// </summary>
    private void ReqSyncClientCache(bool force = false)
    {
        m_clientHasCachedTime += Time.deltaTime;
        // && binds tighter than ||, so the test reads (timer at the limit and ready) or force. A
        // forced call flushes even before the ready response.
        if (m_clientHasCachedTime >= M_CACHE_MAX_TIME && m_seftReady || force)
        {
            // Sends cached player damage, monster damage and queued attribute changes, and then
            // the local state, so the server gets the current position with each flush.
            CBattleFieldData.Instance.SendDamageToSvr();
            CBattleFieldData.Instance.SendMonsterDamageToSvr();
            CBattleFieldData.Instance.SendSyncAttr();
            // 每次发送位置
            if(m_player != null)
            {
                SyncSelfState(m_player.CreatureState);
            }
           
            m_clientHasCachedTime = 0;
        }
    }
    /// <summary>
    /// 属性发生改变的时候，额外属性释放SVR返还了
    /// </summary>
    public void OnAttrChanged(CreatureAttributeType type, CreatureAttributeValueType valueType, double valueChanged, double curValue, AttrChangeType changeType = AttrChangeType.None, int changeID = 0, long attackerRid = 0, long attackedRid = 0)
    {
        if (CheckPvpToEnemy(attackerRid, changeType) && changeType == AttrChangeType.Buff)
        {
            BuffData tempBuff = CBuffSys.Instance.GetBuff(changeID, attackedRid);
            // A changeID of -1 skips the buff lookup. Any other id whose buff is missing drops the
            // change.
            if(tempBuff == null && changeID != -1)
            {
                return;
            }

            tortador.AttrChangedInfo tempInfo = new tortador.AttrChangedInfo();
            tempInfo.targetRid = attackedRid;
            tempInfo.attrType = (int)type;
            tempInfo.valueType = (int)valueType;
            tempInfo.valueChanged = valueChanged;
            tempInfo.curValue = curValue;
            CBattleFieldData.Instance.AddNeedSyncAttr(tempInfo);
            TortaDorTools.PvpDebug("defenser rid", attackedRid, "cat", type, "cavt", valueType, "curvalue", curValue);
        } 
    }

    /// <summary>
    /// True only during a real-time battle, when the attacker is the local player and the change
    /// type is not None.
    /// </summary>
    public bool CheckPvpToEnemy(long attID, AttrChangeType changeType)
    {
        if (CheckIsRTPVPState() && attID == CAccMgr.Instance.RID && changeType != AttrChangeType.None)
        {
            return true;
        }
        else
        {
            return false;
        }
            
    }

    /// <summary>
    /// Binds the local player's components to this system and its data manager, then positions it
    /// with InitSelf(false), which skips the safe-area work, and registers it as a focus target.
    /// </summary>
    public void InitSelf(CPlayer player)
    {
        m_player = player;
        m_playerController = player.GetComponent<PlayerController>();
        m_data.UpdateSelfData(player, player.GetComponent<PlayerController>(), player.gameObject);
        m_data.UpdateSelfRTPVPAttr();
        Instance.InitSelf(false);

        CAutoFocusTarget.m_playerTarget.Add(player.gameObject);
    }

    /// <summary>
    /// Places the local player from the stored server position, or sends it to the born position
    /// when none is stored. With resetAreaSafeTime true, it also sets up combat outside the safe
    /// area or restarts the safe-area countdown inside it. It then fires the one-shot self-init
    /// callback.
    /// </summary>
    public void InitSelf(bool resetAreaSafeTime)
    {
        CRTPVPPlayerData player = m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        if (player != null && player.m_gb != null)
        {
            // A zero server position means none is known. The player then starts at the born
            // position, and a transferring state is sent.
            if (player.m_svrPos != Vector3.zero)
            {
                player.m_gb.transform.position = player.m_svrPos;
                player.m_gb.transform.eulerAngles = Instance.m_move.GetEulerAnglesByDirection(player.m_direction);

                if (!player.m_isInSafeArea)
                {
                    // 安全区初始化不需要给人设置战斗
                    if (resetAreaSafeTime)
                    {
                        Creature mainPlayer = m_data.GetCreatureByRid(CAccMgr.Instance.RID);
                        if (mainPlayer != null)
                        {
                            mainPlayer.InitPlayerDefaultSkill(mainPlayer);
                            mainPlayer.HandleTriggerBuff();
                        }
                        if (!CheckIsTigerVsDragon())
                        {
                            EventSys.Instance.AddEventNow(EEventType.RTPVP_LeaveSafeArea, CAccMgr.Instance.RID, true);
                        }
                    }
                }
            }
            else
            {
                player.ResetToBornPos(resetAreaSafeTime);
                Instance.SyncSelfState(Creature.CreatureGameState.CGS_Transfering);
            }
            if (resetAreaSafeTime && player.m_isInSafeArea)
            {
                ResetInSafeareaTime();
            }
            // The flag follows the safe-area state, except in TigerVsDragon, where it is always
            // true.
            m_canEffectMaxHpEffect = player.m_isInSafeArea;

            if (CheckIsTigerVsDragon())
            {
                m_canEffectMaxHpEffect = true;
            }
        }

        if (m_seltInitCallBack != null)
        {
            m_seltInitCallBack();
            m_seltInitCallBack = null;
        }
    }

    /// <summary>
    /// Creates the other players' creatures. With ignoreNotReady true, players not yet flagged
    /// ready are skipped.
    /// </summary>
    public void InitOtherPlayers(bool ignoreNotReady = false)
    {
        // 初始化其他人
        List<CRTPVPPlayerData> othersList = Instance.m_data.GetCurrentPlayers(false, true);
        for (int ii = 0; ii < othersList.Count; ++ii)
        {
            if(!ignoreNotReady || othersList[ii].m_isReady)
            {
                Instance.m_data.InitRTPVPPlayer(othersList[ii].m_basicInfo.rid);
                // Only HP strictly below zero forces the death state. HP of exactly 0 leaves the
                // state as it is.
                if (othersList[ii].m_rtPlayer.m_creatureData.m_currentHP < 0)
                {
                    othersList[ii].m_rtPlayer.CreatureState = Creature.CreatureGameState.CGS_Death;
                }
            }
        }
    }

    /// <summary>
    /// Sends the given state with the direction taken from the player's current rotation.
    /// </summary>
    public void SyncSelfState(Creature.CreatureGameState creatureState)
    {
        if (m_player != null)
        {
            ReqSyncChallengeState(creatureState, m_move.GetDirectionByEuler(m_player.transform.eulerAngles), m_player.m_speed, m_player.m_speedBonus);
        }
    }

    private void SyncPlayerState(long rid, int state, float speed, float speedBonus, tortador.Possition pos)
    {
        // The direct cast throws if the controller found for the rid is not an
        // RTPVPPlayerController. An unknown rid is ignored.
        RTPVPPlayerController pc = (RTPVPPlayerController)m_data.GetPlayerCtrlByRid(rid);
        if (pc == null)
        {
            return;
        }
        pc.SyncState(state, speed, speedBonus, pos.dir, Vector3Util.Position(pos));
    }

    private void SyncPlayerInput(long rid, int input, tortador.PvpSkillInfo skill, tortador.Possition pos)
    {
        RTPVPPlayerController pc = (RTPVPPlayerController)m_data.GetPlayerCtrlByRid(rid);
        if (pc == null)
        {
            return;
        }

        // The input is applied before the controller's direction and position are updated.
        pc.SyncInput(input, skill, pos);
        pc.SyncState(pos.dir, Vector3Util.Position(pos));
    }

    private void SyncPlayerBuff(long rid, tortador.BuffInfo bi, bool add)
    {
        // The controller is looked up by the buff's target rid, while the package rid is passed
        // along as the buff source.
        PlayerControllerBase pc = m_data.GetPlayerCtrlByRid(bi.targetRid);
        if (pc == null)
        {
            return;
        }
        pc.SyncBuff(rid, bi, add);
    }

    private void SyncPlayerBuffChangeAttr(List<tortador.AttrChangedInfo> acis)
    {
        for (int ii = 0; ii < acis.Count; ii++)
        {
            Creature target = m_data.GetCreatureByRid(acis[ii].targetRid);
            if (target != null)
            {
                target.SyncBuffChangeAttr(acis[ii]);
                // The HP bar is refreshed only for attribute types 0 and 1. Other types change the
                // creature without a UI update.
                if (acis[ii].attrType == 1 || acis[ii].attrType == 0)
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, target);
                }
            }
        }
    }

    private void SyncPlayerNormalAttackDamage(long rid, tortador.PvpSkillInfo si, List<tortador.DamageInfo> dis)
    {
        // When the attacker is unknown locally, none of the listed damage is applied.
        Creature attacker = m_data.GetCreatureByRid(rid);

        for (int ii = 0; ii < dis.Count; ++ii)
        {
            Creature taret = m_data.GetCreatureByRid(dis[ii].targetRid);
            if (taret != null && attacker != null)
            {
                taret.SyncDamage(attacker, dis[ii]);
            }
        }
    }

    /// <summary>
    /// Restarts the safe-area countdown from the constants table and allows the warning tip to show
    /// again.
    /// </summary>
    private void ResetInSafeareaTime()
    {
        m_inSafeAreaTime = ConstantsData.GetValue(806024);
        m_hasShowSafeAreaWarnTips = false;
    }

    float m_inSafeAreaTime;
    bool m_hasShowSafeAreaWarnTips;

    /// <summary>
    /// Counts down while the ready local player stays in the safe area, in any mode except solo and
    /// TianTi. When the count passes zero, the player is transferred out and a transferring state
    /// is sent.
    /// </summary>
    private void UpdateCheckTransferPoint()
    {
        if (m_seftReady && (!CheckIsSolo()) && !CheckIsTianTi())
        {
            CRTPVPPlayerData player = m_data.GetPlayerByRid(CAccMgr.Instance.RID);
            if (player != null && player.m_isInSafeArea)
            {
                m_inSafeAreaTime -= Time.deltaTime;
                if (m_inSafeAreaTime < 0)
                {
                    // Through the listener in SetEventListener, this event reaches
                    // HandlePlayerLeaveSafeArea, which clears the safe flag, and that stops this
                    // countdown.
                    EventSys.Instance.AddEventNow(EEventType.RTPVP_LeaveSafeArea, CAccMgr.Instance.RID);
                    player.Transfer();
                    SyncSelfState(Creature.CreatureGameState.CGS_Transfering);
                }
                else if (m_inSafeAreaTime <= ConstantsData.GetValue(806025) && !m_hasShowSafeAreaWarnTips)
                {
                    WindowRoot.ShowTips(TextData.GetText(182110, ((int)ConstantsData.GetValue(806025)).ToString()));
                    m_hasShowSafeAreaWarnTips = true;
                }
            }
        }
    }

    private void HandleKickOff(SCPackage msg)
    {
        // Shows the server's kick-off reason, and confirming the dialog exits the game.
        if (msg == null || msg.body == null || msg.body.kickoff == null) return;
        HandleErrorWindow.m_okCallBack = (p1, p2) => { EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame); };
        HandleErrorWindow.m_contentStr = TextData.GetText(msg.body.kickoff.why_id);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 106, "");
    }

    /// <summary>
    /// Adds a new player or refreshes a known one, then queues its assets for preloading with no
    /// callback, so creating the player is left to other paths. savecounter takes the count of the
    /// first counter entry with id 1, or 0 when there is none.
    /// </summary>
    private void HandleOhterEnter(tortador.Opponent basicInfo, tortador.DetailInfo detailInfo, int team, int index, List<tortador.BattleStatus> status, string zname, List<tortador.ChanllengeCounter> counter)
    {
        int savecounter = 0;
        for(int ii = 0; counter != null && ii < counter.Count; ii++)
        {
            if(counter[ii].id == 1)
            {
                savecounter = counter[ii].count;
                break;
            }
        }
        if (CheckRidLegal(basicInfo.rid))
        {
            if (!Instance.m_data.CheckHasPlayer(basicInfo.rid))
            {
                Instance.m_data.AddPlayer(basicInfo, detailInfo, team, index, 1, status, false, zname, savecounter);
            }
            else
            {
                CRTPVPPlayerData player = Instance.m_data.GetPlayerByRid(basicInfo.rid);
                player.UpdateData(basicInfo, detailInfo, status, savecounter);
            }

            CPreloadSys.Instance.AddRTPVPLoadItem(basicInfo, detailInfo, null);
        }
    }

    private void HandleOhterEnter(SCPackage msg)
    {
        if (msg.body != null && msg.body.battleEnterPush != null)
        {
            for (int ii = 0; msg.body.battleEnterPush.units != null && ii < msg.body.battleEnterPush.units.Count; ii++)
            {
                UnitDetailInfo info = msg.body.battleEnterPush.units[ii];
                HandleOhterEnter(info.basicInfo, info.detailInfo, info.team, info.index, info.status, info.zname, info.counter);
            }
        }
    }

    private void HandlePlayerRevive(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.battleRelivePush != null)
        {
            // The revive is applied, and events raised, only when a creature for the rid exists.
            Creature creature = Instance.m_data.GetCreatureByRid(msg.body.battleRelivePush.rid);
            if(creature != null)
            {
                Instance.m_data.HandleRevive(msg.body.battleRelivePush.rid, msg.body.battleRelivePush.type);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, creature);
                EventSys.Instance.AddEvent(EEventType.RTBattle_OtherRevive, msg);
            }
        }
    }

    private void HandleKill(tortador.SCPackage msg)
    {
        // The mode is checked directly, without the game-state check, and only BattleField and
        // TigerVsDragon process kills.
        if (Instance.m_currentRTPTPType == EnumRTPVPType.ERPT_BattleField || Instance.m_currentRTPTPType == EnumRTPVPType.EPPT_TigerVsDragon)
        {
            if (msg != null && msg.body != null && msg.body.battleKillPush != null)
            {
                HandlePlayerDeath(msg.body.battleKillPush.be_kill);
                EventSys.Instance.AddEvent(EEventType.RTBattle_OtherKilled, msg);
            }
        }
    }

    public void HandlePlayerDeath(long rid)
    {
        // 有人被mg
        if (Instance.m_seftReady)
        {
            Creature creature = Instance.m_data.GetCreatureByRid(rid);
            if (creature != null)
            {
                creature.HandleDeath();
            }
        }
    }

    private void HandleChangeStatus(tortador.SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.battleSetStatus != null)
        {
            CRTPVPPlayerData player = m_data.GetPlayerByRid(msg.body.battleSetStatus.rid);
            if (player != null)
            {
                player.InitBattleStatus(msg.body.battleSetStatus.status);
            }
        }
    }

    void MonsterSkillPush(tortador.SCPackage msg)
    {
        if (msg.body != null && msg.body.PVESkill != null)
        {
            tortador.SCPVESkill spv = msg.body.PVESkill;
            Creature tempCd = m_monsterMgr.GetMonsterCretureByKey(spv.mid);
            if (tempCd != null)
            {
                // The push applies only when the monster's fight logic is a PVEMonsterController.
                // Otherwise it is ignored.
                PVEMonsterController pvec = tempCd.m_fightLogic as PVEMonsterController;
                if(pvec != null)
                {
                    pvec.SyncSkill(spv);
                }
            }
        }
    }

    void MonsterMovePush(tortador.SCPackage msg)
    {
        if (msg.body != null && msg.body.PVEMove != null)
        {
            tortador.SCPVEMove spv = msg.body.PVEMove;
            Creature tempCd = m_monsterMgr.GetMonsterCretureByKey(spv.mid);
            if (tempCd != null)
            {
                PVEMonsterController pvec = tempCd.m_fightLogic as PVEMonsterController;
                if (pvec != null)
                {
                   pvec.SyncMove(spv);
                }
            }
        }
    }

    void HarmMonsterPush(SCPackage msg)
    {
        if(msg.body != null && msg.body.PVEHarm != null)
        {
            for(int ii = 0; ii < msg.body.PVEHarm.harms.Count; ii++)
            {
                tortador.PVEHarm harmInfo = msg.body.PVEHarm.harms[ii];
                // Targets are resolved through m_data, the player manager, and the server's HP
                // value is written directly.
                Creature target = m_data.GetCreatureByRid(harmInfo.target);
                if (target != null)
                {
                    target.m_creatureData.m_currentHP = harmInfo.hp;
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, target);
                }
            }
        }
        // The boss-damage event is raised even when the package has no harm body.
        EventSys.Instance.AddEventNow(EEventType.RTPVP_PVE_BOSS_DAMAGE);
    }

    public bool m_canEffectMaxHpEffect = true;
    /// <summary>
    /// Set by the Connect callback and cleared by CloseConnect. SendMsgToPVPSrv sends only while it
    /// is true.
    /// </summary>
    public bool m_isInWar;

    public bool CheckIsRTPVPState()
    {
        // The first clause accepts any mode while the game type is TYPE_RTPVP. The other three
        // clauses require both their game type and their mode.
        return GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_RTPVP || CheckIsRTGuildWar() || CheckiSPveTeamBoss() || CheckIsTigerVsDragon();
    }

    public bool CheckIsRTGuildWar()
    {
        return (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle && m_currentRTPTPType == EnumRTPVPType.ERPT_RTGuildWar);
    }

    bool CheckiSPveTeamBoss()
    {
        // Requires the team-boss game type and mode together with task type 2.
        return (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_PveTeam && m_currentRTPTPType == EnumRTPVPType.EPPT_PveTeamBoss && PveTeamTaskData.Instance.GetCurrentTaksType() == 2);
    }

    public bool CheckIsSolo()
    {
        return CheckIsRTPVPState() && m_currentRTPTPType == EnumRTPVPType.ERPT_Solo;
    }
    public bool CheckIsBattleWar()
    {
        return CheckIsRTPVPState() && m_currentRTPTPType == EnumRTPVPType.ERPT_BattleField;
    }

    public bool CheckIsRTPVE()
    {
        return CheckIsRTPVPState() && m_currentRTPTPType == EnumRTPVPType.ERPT_RTPVE;
    }

    public bool CheckIsTianTi()
    {
        return CheckIsRTPVPState() && m_currentRTPTPType == EnumRTPVPType.ERPT_TianTi;
    }

    public bool CheckIsPveTeamBoss()
    {
        return CheckIsRTPVPState() && m_currentRTPTPType == EnumRTPVPType.EPPT_PveTeamBoss;
    }

    public bool CheckIs3V3()
    {
        // Both BattleField and TigerVsDragon count as 3v3. This controls death handling in
        // HandleWarInfo.
        return CheckIsRTPVPState() && (m_currentRTPTPType == EnumRTPVPType.ERPT_BattleField || m_currentRTPTPType == EnumRTPVPType.EPPT_TigerVsDragon);
    }

    public bool CheckIsTigerVsDragon()
    {
        return GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_TigerVsDragon && m_currentRTPTPType == EnumRTPVPType.EPPT_TigerVsDragon;
    }

    public bool CheckHideWind()
    {
        return CheckIsRTPVPState() && (m_currentRTPTPType == EnumRTPVPType.ERPT_BattleField || m_currentRTPTPType == EnumRTPVPType.ERPT_RTPVE || m_currentRTPTPType == EnumRTPVPType.EPPT_TigerVsDragon);
    }

    private void OnApplicationQuit()
    {
        // Stops the connection's worker thread when a connection exists.
        if (m_connection != null)
            m_connection.CloseThread();
    }

    /// <summary>
    /// Destroys every non-local player's model, pet and fabao objects and removes their records,
    /// keeping only the local player.
    /// </summary>
    public void DestoryGuildWarEnemy()
    {
        Dictionary<long,CRTPVPPlayerData> infoDic = m_data.GetScenePlayerInfoDic();
        List<long> removeList = new List<long>();

        foreach(KeyValuePair<long,CRTPVPPlayerData> pair in infoDic)
        {
            if (pair.Key != CAccMgr.Instance.RID)
            {
                if(pair.Value.m_gb != null)
                {
                    GameObject.Destroy(pair.Value.m_gb);
                }
                if(pair.Value.m_petGameObject != null)
                {
                    GameObject.Destroy(pair.Value.m_petGameObject);
                }
                if(pair.Value.m_fabaoGameObject != null)
                {
                    GameObject.Destroy(pair.Value.m_fabaoGameObject);
                }
                removeList.Add(pair.Key);
            }            
        }

        // Removal runs after the loop, so the dictionary is not changed while it is being
        // enumerated.
        for(int ii =0; ii < removeList.Count; ii++)
        {
            m_data.RemovePlayer(removeList[ii]);
        }
    }
}
