/*
 * Runs the two-player team dungeon: room lists, invites and joins before the run, then a sync
 * state machine for loading, waiting for the partner and fighting, and the per-pass flow of
 * monsters, score, revives and rewards. Network pushes registered in Init and InitMsg, and replies
 * to the LOADED, SYNC, START, RELIVE and QUIT requests, write into shared fields such as
 * m_syncGameState, m_curPass, m_passNum, m_scoreData and m_friendStatus; timers and the repeating
 * NetUpdate poll read them. A run goes through HandleStartFight (monster batches, Loading), the
 * PlayerInSceneOver event (WaitFriendInTime plus the LOADED request that starts NetUpdate), the
 * friend-loaded push (FriendIn), and then portal 0 calling StartTeamFuBen (Fight). While fighting,
 * a server floor above m_passNum runs HandlePassSet once per message, which either plays the pass
 * sequence or ends the run at MaxPass. initSystemPara clears per-fight state and cancels pending
 * Invokes, and Reset also clears room and invite data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using System;
public class CTeamFuBenSys : ISystem
{
    /// <summary>
    /// Stages of the run as seen by ChangSyncState and NetUpdate. ChangSyncState refuses some
    /// backward moves, so the order of the members matters only through the guards written there,
    /// not through their numeric values.
    /// </summary>
    public enum SyncGameState
    {
        None,//系统还未启动
        Loading,//自己加载场景中
        WaitFriendInTime,//自己加载结束，等队友加载
        /// <summary>
        /// Reached through SendFriendTimeOutReq. The next NetUpdate tick turns it into FriendIn
        /// even if no server reply has come.
        /// </summary>
        WaitFriendOutTime,
        FriendIn,//玩家加载结束或者队友加载结束，等待副本开始页面加载完成
        GoToFight,///副本开始页面加载完成，等待副本开始
        Fight,//副本开始
    }
    /// <summary>
    /// The two "From" values are transitions that CheckFriendLiveState sets. They stay in place
    /// until ChangeFriendLiveState writes a settled value, so a reader can react to the change
    /// once.
    /// </summary>
    public enum FriendLiveStateEnum
    {
        Dead = 0,
        LiveFromDead= 1,    //从死亡复活
        Live = 2,  //其他状态
        DeadFromLive = 3, //从其他状态死亡
    }

    /// <summary>
    /// Scores for the current run. m_totalScore is recomputed as own plus friend by AddOwnScore and
    /// UpdateScoreData, but SaveCurPassNetInfo can overwrite it with the server total on a resumed
    /// run.
    /// </summary>
    public class ScoreData
    {
        public int m_totalScore;
        public int m_ownScore;
        public int m_friendScore;
    }

    /// <summary>
    /// The partner's last known status, filled from sync pushes. m_hp holds the value sent in those
    /// pushes, and starts at 100 with a Live state, so a partner with no push yet counts as alive.
    /// </summary>
    public class FriendStatus
    {
        public long m_rid;
        public int m_quited;
        public int m_score;
        public int m_isInScene;
        public int m_killMonsterNum;
        public int m_hp = 100;
        public FriendLiveStateEnum m_liveState = FriendLiveStateEnum.Live;
    }

    /// <summary>
    /// Base activity IDs. Selectable difficulties are base+1 upward (10601… for equip, 10801… for
    /// pet), which is why SetBestActivityID starts at base+1 and join handlers pick Pet when the
    /// activity ID is greater than PET_FUBEN.
    /// </summary>
    public const int EQUIP_FUBEN = 10600;
    public const int PET_FUBEN = 10800;

    public static CTeamFuBenSys Instance;
    /// <summary>
    /// The pass at which HandlePassSet marks the level complete instead of moving on.
    /// </summary>
    public int MaxPass = 10;
    public int MaxBatch = 10;
    /// <summary>
    /// One-based current pass. SetCurrentPass ignores values above 10, and SaveCurPassNetInfo sets
    /// it to the server floor plus one.
    /// </summary>
    public int m_curPass;
    /// <summary>
    /// Set only when the LOADED reply shows a floor past the first, that is, when a run resumes
    /// mid-way.
    /// </summary>
    public int m_initPassFromSever;
    public int m_currentDiffcult = 1;
    public bool m_teamGameStart;
    /// <summary>
    /// Monster library IDs from the start message, one per batch, in server order;
    /// GenerateTotalMonsterIDDic turns each one into a monster list keyed by its index.
    /// </summary>
    public List<int> m_HuanJingIDDic = new List<int>();
    /// <summary>
    /// Batch index to monster IDs, rebuilt by GenerateTotalMonsterIDDic; GetMosnterByBatch reads it
    /// with the indexer, so a batch outside 0..Count-1 throws.
    /// </summary>
    private Dictionary<int, List<int>> m_monsterDic = new Dictionary<int, List<int>>();
    public ScoreData m_scoreData = new ScoreData();
    public FriendStatus m_friendStatus = new FriendStatus();
    /// <summary>
    /// Reset to 3 by initSystemPara and decremented once per successful RELIVE reply.
    /// ShowReviveWindow picks the cost from this count.
    /// </summary>
    public int m_curLevelReviveTime = 3; //每一关可以复活几次,初始值3;
    /// <summary>
    /// -1 until the friend-loaded push arrives. InitPlayerFriend swaps in 809000 when no equip
    /// config exists for this ID, so -1 also leads to the fallback.
    /// </summary>
    public int m_friendUseWeaponID = -1;
    public int m_friendWingLevel = -1;
    public int m_friendWingAdv = -1;
    public int m_friendPetID = -1;
    public string m_friendPetName = "";
    public int m_friendPetLevel = 1;
    public int m_friendPetStarLevel = 1;
    public List<Equiped> m_petEquiped = new List<Equiped>();
    /// <summary>
    /// True from HandlePassSet until ShowPassFinishAnimalCallBack or the StartTeamFuBen window
    /// callback clears it. While true, CheckNeedSendFinishReq does nothing, so reaching the score
    /// target only pauses the timer once per pass.
    /// </summary>
    public bool m_isNeedStopGenerateMonster = false;
    /// <summary>
    /// Count of passes the client has already handled. A sync whose server floor+1 is above it
    /// triggers one HandlePassSet and one increment, so each server floor plays the pass sequence
    /// once.
    /// </summary>
    public int m_passNum = 1;
    
    public bool m_friendWingHide = false;
    public long m_friendRoleID = 0;
    public int m_friendTitleID = 0;
    public int m_friend_fuwen_SuitID = 0;

    private int m_goToFightProtectTime = 10; //出srvloaded协议多久内，发送srvstart协议，否则战斗开始(防止队友断线)

    public int m_useWeaponAvatarID = 0;//装备自由外观ID
    private int m_maxLevel = 5;//当前开启经验副本难度
    public int m_activityID = 10601;
    

    public bool m_isReadyGoToScene = false;
    public bool m_goNextPass = false;
    private Transform m_passLuoShiFXTrans;
    private List<CPortal> m_portalList = new List<CPortal>();

    /// <summary>
    /// Written only through ChangSyncState, apart from the direct reset to None in initSystemPara.
    /// </summary>
    private SyncGameState m_syncGameState;

    /// <summary>
    /// Set to true when HandlePassSet runs and set back to false by every SaveMonsterNetInfo call,
    /// that is, by each LOADED reply and sync.
    /// </summary>
    public bool m_ownCheckToPass = false;

    public bool m_canControlByKeypad = false;

    public bool m_showReconnectWindow = false;

    /// <summary>
    /// Time stamp taken when the own scene finished loading in a team run.
    /// </summary>
    private long m_singleFightStartTime = 0;

    /// <summary>
    /// True during the 5.5 s window between the start message and the scene change scheduled in
    /// HandleStartFight; CheckIsPrepareTime exposes it.
    /// </summary>
    private bool m_isInPrepareTime = false;

    public string skip_name;//强制跳转的场景名字，关卡相关

    /// <summary>
    /// Set by the first sync push from the partner and cleared only by initSystemPara.
    /// </summary>
    public bool m_friendIsLoad = false;

    /// <summary>
    /// Set when a LOADED reply arrives, from either the first send or a retry.
    /// </summary>
    public bool m_netLoadSuccess = false;

    /// <summary>
    /// False from HandlePassSet until ShowPassFinishAnimalCallBack sets it, i.e. while the pass
    /// animation is running.
    /// </summary>
    public bool m_hasGoToNext;

    public SCTWorldRoomList m_roomList;

    /// <summary>
    /// The room this client is in. Several push handlers return early while it is null, and
    /// GetFriendRoleInfo reads the partner from its others list.
    /// </summary>
    public SCTWorldRoomJoin m_joinRoom;

    public BattleResult m_BattleResult;

    /// <summary>
    /// Guards some moves: neither wait state may overwrite Fight or FriendIn, FriendIn may not
    /// overwrite Fight or GoToFight, and GoToFight may not repeat or overwrite Fight. None, Loading
    /// and Fight are always accepted. Example: a late friend-loaded push during Fight leaves the
    /// state at Fight.
    /// </summary>
    public void ChangSyncState(SyncGameState state)
    {
        CDebug.LogError(state);
        switch (state)
        {
            case SyncGameState.None:
                m_syncGameState = state;
                break;
            case SyncGameState.Loading:
                m_syncGameState = state;
                break;
            case SyncGameState.WaitFriendInTime:
                if(m_syncGameState!=SyncGameState.Fight&&m_syncGameState!=SyncGameState.FriendIn)
                {
                    m_syncGameState = state;
                }
                break;
            case SyncGameState.WaitFriendOutTime:
                if (m_syncGameState != SyncGameState.Fight && m_syncGameState != SyncGameState.FriendIn)
                {
                    m_syncGameState = state;
                }
                break;
            case SyncGameState.FriendIn:
                // Re-entering FriendIn from FriendIn is allowed. Each time, the pending 3 s
                // FriendInSceneOver call is cancelled and scheduled again, so the event fires
                // once, 3 s after the last such change.
                if (m_syncGameState != SyncGameState.Fight && m_syncGameState != SyncGameState.GoToFight)
                {
                    m_syncGameState = state;
                    CancelInvoke("DelayFriendInSceneOver");
                    Invoke("DelayFriendInSceneOver", 3.0f);
                }
                break;
            case SyncGameState.GoToFight:
                if(m_syncGameState!=SyncGameState.Fight&&m_syncGameState!=SyncGameState.GoToFight)
                {
                    m_syncGameState = state;
                }
                break;
            case SyncGameState.Fight:
                m_syncGameState = state;
                break;
            default:
                break;
        }
    }
    //延迟发兰与其已经在场景中的event
    private void DelayFriendInSceneOver()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, false);
    }

    /// <summary>
    /// Picks the highest difficulty the player's level allows. It scans up to m_maxLevel entries
    /// from base+1 and stops at the first entry whose levellimit is above the player level; entries
    /// missing from the table are skipped. Example: level 40, limits 20, 30, 45 → i=0 and i=1 pass,
    /// i=2 breaks → activityID 1 → 10602 for equip.
    /// </summary>
    public void SetBestActivityID()
    {
        // Function switch 100 decides whether the scan covers five difficulties or four.
        if (FunctionSwitchSys.Instance.GetFunctionSwitch(100))
        {
            m_maxLevel = 5;
        }
        else
        {
            m_maxLevel = 4;
        }
        int startID = CTeamFuBenSys.EQUIP_FUBEN + 1;
        if (m_fightType == TeamFubenType.Pet)
        {
            startID = PET_FUBEN + 1;
        }
        {
            ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
            int activityID = 0;
            for (int i = 0; i < m_maxLevel; i++)
            {
                Activity info = (Activity)resSys.GetEntry<ResActivityList>(startID + i);
                if (info == null) continue;
                else
                {
                    if (CAccMgr.Instance.Level < info.levellimit)
                    {
                        break;
                    }
                    activityID = i;
                }
            }
            // The Min keeps the result at or below base+4, so even a five-entry scan picks at most
            // the fifth difficulty; if nothing passes, activityID stays 0 and base+1 is chosen.
            Instance.SetSelectActivityID(Mathf.Min(startID + activityID, startID + 4));
        }
    }

    /// <summary>
    /// The ID must exist in ResActivityList, because maplevel is read from GetCurActivityInfo
    /// without a null check; the difficulty used by the award lookups comes from that field.
    /// </summary>
    public void SetSelectActivityID(int id)
    {
        m_activityID = id;
        m_currentDiffcult = GetCurActivityInfo().maplevel;
    }
    public int GetSelectActivityID()
    {
        return m_activityID;
    }
    public Activity GetCurActivityInfo()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        return (Activity)resSys.GetEntry<ResActivityList>(m_activityID);
    }
    /// <summary>
    /// Instance is taken from GameRoot before base.Init. The event and network handlers are
    /// registered once here, so any run in a later scene relies on the same subscriptions.
    /// </summary>
    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CTeamFuBenSys>();
        
        base.Init();
        // Fires when the own scene has loaded. Only in team-dungeon mode does it move to
        // WaitFriendInTime and send the LOADED request that, on reply, starts the NetUpdate poll.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerInSceneOver, (eventid, p1, p2) =>
        {
            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                ChangSyncState(SyncGameState.WaitFriendInTime);
                SendLoadingOverReq();
                m_singleFightStartTime = TimerSys.Instance.GetCurrentDateTimeLong();
            }
        });
        // A player death pushes an immediate sync, so the server gets the new HP without waiting
        // for the next 3 s NetUpdate tick.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenPlayerDie, (eventid, p1, p2) =>
            {
                SendSyncReq();
            }
        );
        InitMsg();
        RegisterNetDeal();
    }
    public void RegisterNetDeal()
    {
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_SYNC_PUSH, HandleSYNCPush);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_LOADED_PUSH, HandleFriendLoadedPush);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_START_PUSH, HandleGameStartPush);
    }

    /// <summary>
    /// A partner sync push also means the partner is loaded. The save step updates scores, HP and
    /// kills and may advance the pass before the UI refresh event.
    /// </summary>
    private void HandleSYNCPush(SCPackage msg)
    {
        if (!m_friendIsLoad)
        {
            m_friendIsLoad = true;
        }
        SaveSyncNetPushInfo(msg);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFuBenRefreshPlayeUI, null);
    }

    /// <summary>
    /// Acts only before the fight is under way and only on the first push (m_isInScene still 0). It
    /// copies the partner's look, pet and title into the fields that InitPlayerFriend later reads,
    /// then moves to FriendIn.
    /// </summary>
    private void HandleFriendLoadedPush(SCPackage msg)
    {
        if (m_syncGameState != SyncGameState.Fight && m_syncGameState != SyncGameState.FriendIn)
        {
            if (m_friendStatus.m_isInScene == 0)
            {
                SaveFriendStatusInScene(1);
                SetWeaponID(msg.body.tworldLoadedPush.weapon);
                m_friendWingLevel = msg.body.tworldLoadedPush.wing_lev;
                m_friendWingAdv = msg.body.tworldLoadedPush.wing_adv;
                m_friendWingHide = msg.body.tworldLoadedPush.wing_hide;
                m_friendPetID = msg.body.tworldLoadedPush.pet_id;
                m_friendPetName = msg.body.tworldLoadedPush.pet_name;
                m_friendRoleID = msg.body.tworldLoadedPush.rid;
                m_friendTitleID = msg.body.tworldLoadedPush.title;
                m_friendPetLevel = msg.body.tworldLoadedPush.pet_level;
                m_friendPetStarLevel = msg.body.tworldLoadedPush.pet_starlevel;
                m_petEquiped = msg.body.tworldLoadedPush.equiped;
                m_friend_fuwen_SuitID = msg.body.tworldLoadedPush.fuwen_suit;
                m_useWeaponAvatarID = msg.body.tworldLoadedPush.weapon_avatar;

                // For a pet that has not been renamed, the name comes from the pet config. In the
                // Arab locale it goes through TextData, otherwise the raw config name is used. If
                // no config entry exists, the pushed name stays.
                if (!msg.body.tworldLoadedPush.pet_is_rename)
                {
                    ResPet petEntry = (ResPet)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPetList>(m_friendPetID);
                    if (petEntry != null)
                    {
                        if (LocalSys.Instance.IsArab)
                        {
                            m_friendPetName = TextData.GetText(petEntry.name);
                        }
                        else
                        {
                            m_friendPetName = petEntry.name;
                        }
                    }
                }

                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenFriendLoadOver, null);
                ChangSyncState(SyncGameState.FriendIn);
                
            }
        }
    }

    private void HandleGameStartPush(SCPackage msg)
    {
        HandleStartFight(msg);
    }

    /// <summary>
    /// 清屏副本数据外，普通数据
    /// </summary>
    public override void Reset()
    {
        initSystemPara();
        m_roomList = new SCTWorldRoomList();
        m_InviteFriends.Clear();
        m_friendList.Clear();
        m_worldColdTime.Value = 0;
        m_NeedRedPoint = false;
        m_rewardsTimes = 0;
        m_passLuoShiFXTrans = null;
        m_fightType = TeamFubenType.Equip;
        base.Reset();
    }

    /// <summary>
    /// 初始化副本系统每场战斗的相关数据
    /// </summary>
    public void initSystemPara()
    {
        m_friendUseWeaponID = -1;
        m_scoreData = new ScoreData();
        m_friendStatus = new FriendStatus();
        m_isNeedStopGenerateMonster = false;
        m_teamGameStart = false;
        m_goNextPass = false;
        m_curPass = 1;
        m_curLevelReviveTime = 3;
        m_portalList.Clear();
        m_isReadyGoToScene = false;
        m_ownCheckToPass = false;
        m_canControlByKeypad = false;
        m_passNum = 1;
        m_showReconnectWindow = false;
        m_syncGameState = SyncGameState.None;
        m_friendIsLoad = false;
        m_passLuoShiFXTrans = null;
        CancelInvoke();
        m_scoreDistributeFlag = false;
        m_netLoadSuccess = false;
    }
    /// <summary>
    /// 保存网络传过来的信息
    /// </summary>
    /// <param name="msg"></param>
    private void SaveCurPassNetInfo(SCPackage msg)
    {
        TWorldStatus passInfo = msg.body.tworldLoadedRsp.world;
        m_curPass = passInfo.floor+1;
        m_scoreData.m_totalScore = (int)passInfo.score;
        m_ownCheckToPass = false;
        if (m_curPass> 1)
        {
            m_passNum = m_curPass;
            skip_name = passInfo.skip_name;
            m_initPassFromSever = m_curPass;
        }
    }
    private void SaveMonsterNetInfo(TWorldStatus passInfo)
    {
        m_ownCheckToPass = false;
    }
    /// <summary>
    /// Handles the reply to an own SYNC request. Each reply can move the pass forward by one at
    /// most. Example: m_passNum 1 and floor 1 → 1 &lt; 2 → HandlePassSet runs and m_passNum becomes
    /// 2, and a repeat of floor 1 does nothing more.
    /// </summary>
    void SaveSyncNetInfo(SCPackage msg)
    {
        if (msg != null)
        {
            if (msg.body != null)
            {
                TWorldStatus curPassInfo = msg.body.tworldSyncRsp.world;
                if (curPassInfo != null)
                {
                    SaveMonsterNetInfo(curPassInfo);
                    if (m_passNum < (curPassInfo.floor+1))
                    {
                        HandlePassSet();
                        m_passNum++;
                        CDebug.LogError("SaveSyncNetInfo");
                    }
                }
            }
        }
    }
    /// <summary>
    /// Handles a partner sync push: partner HP and live state, score and kills first, then the same
    /// pass check as SaveSyncNetInfo. The score update only sums totals once StartTeamFuBen has set
    /// m_scoreDistributeFlag.
    /// </summary>
    void SaveSyncNetPushInfo(SCPackage msg)
    {
        TWorldMember member = msg.body.tworldSyncPush.member;
        CheckFriendLiveState(member.hp);
        m_scoreData.m_friendScore = (int)member.score;
        m_friendStatus.m_rid = member.rid;
        m_friendStatus.m_quited = member.quited;
        m_friendStatus.m_hp = member.hp;
        m_friendStatus.m_killMonsterNum = member.kills;
        UpdateScoreData();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFuBenRefreshPlayeUI, null);
        TWorldStatus passInfo = msg.body.tworldSyncPush.world;
        if (msg.body.tworldSyncPush.world != null)
        {
            SaveMonsterNetInfo(msg.body.tworldSyncPush.world);
            if (m_passNum < (passInfo.floor+1))
            {
                HandlePassSet();
                m_passNum++;
                CDebug.LogError("SaveSyncNetPushInfo");
            }
        }
    }
    /// <summary>
    /// Moves from the two settled states to a transition state: Dead with HP above 0 becomes
    /// LiveFromDead, and Live with HP 0 or less becomes DeadFromLive. Transition states are left as
    /// they are here, so a second push with the same HP does not report the change again.
    /// </summary>
    void CheckFriendLiveState(int curHp)
    {
        switch (m_friendStatus.m_liveState)
        {
            case FriendLiveStateEnum.Dead:
                {
                    if (curHp > 0)
                    {
                        m_friendStatus.m_liveState = FriendLiveStateEnum.LiveFromDead;
                    }
                    break;
                }
            case FriendLiveStateEnum.Live:
                {
                    if (curHp <= 0)
                    {
                        m_friendStatus.m_liveState = FriendLiveStateEnum.DeadFromLive;
                    }
                    break;
                }
        }
    }
    public void ChangeFriendLiveState(FriendLiveStateEnum state)
    {
        m_friendStatus.m_liveState = state;
    }
    public void SetWeaponID(int weaponID)
    {
        m_friendUseWeaponID = weaponID;
    }
    public int GetWeaponID()
    {
        return m_friendUseWeaponID;
    }
    public void SetGameStatus(bool isStart)
    {
        m_teamGameStart = isStart;
    }
    public bool GetGameStatus()
    {
        return m_teamGameStart;
    }
    /// <summary>
    /// Asks the server to start the run. A successful reply takes the same path as the START push,
    /// and on failure the team window is closed.
    /// </summary>
    public void StartFight()
    {   
        CNetSys netsys = GameRoot.GetGameSystem<CNetSys>();
        int cmd = (int)CS_CMD.CS_LOGIC_CMD_TWORLD_START;
        NetMsgCallBack suc = (msg) =>
         {
             HandleStartFight(msg);
         };
        netsys.SendNetMsg((CS_CMD)cmd, null, suc, () => 
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, false);
        });
    }
    /// <summary>
    /// accept the message of game starting
    /// </summary>
    /// <param name="msg"></param>
    public void HandleStartFight(SCPackage msg)
    {
        {
            m_HuanJingIDDic.Clear();
            if (msg.body.tworldStartPush != null)
            {
                for (int i = 0; i < msg.body.tworldStartPush.monsterLibID.Count; i++)
                {
                    m_HuanJingIDDic.Add(msg.body.tworldStartPush.monsterLibID[i]);
                }
            }
            else if (msg.body.tworldStartRsp != null)
            {
                for (int i = 0; i < msg.body.tworldStartRsp.monsterLibID.Count; i++)
                {
                    m_HuanJingIDDic.Add(msg.body.tworldStartRsp.monsterLibID[i]);
                }
            }
       }
        GenerateTotalMonsterIDDic();
        //预开始显示
        //全员加载并显示成功后，进入副本
        EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.TeamFubenPreStart);
        m_isInPrepareTime = true;
        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene, true);
            GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
            GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_TeamFuBen);
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_zhuduifuben_Ex);
            EventSys c = GameRoot.GetGameSystem<EventSys>();
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            LoadingState.IsNeedStopBg = true;
            if (c != null)
            {
                // The target scene is the current activity's map name. initSystemPara runs just
                // after, inside this timer, so per-fight fields start fresh for the new scene.
                c.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().mapname);
                GameRoot.GetGameSystem<CTeamFuBenSys>().initSystemPara();
            }
            m_isInPrepareTime = false;
            CChatSys.Instance.SetCurTeamChatType(CChatSys.TeamChatType.TeamFuenben);
        }), 5.5f);

        // Loading is set right away, before the 5.5 s timer fires.
        ChangSyncState(SyncGameState.Loading);
        // Analytics bucket by activity ID range: 10601–10603 and 10604–10606 each report under
        // their own level type; other IDs report nothing.
        if (m_activityID >= 10601 && m_activityID <= 10603)
        {
            DataEyeSys.Instance.DataEyeLevelComplete(LevelType.Level_TaiXu, m_activityID);
        }
        else if (m_activityID >= 10604 && m_activityID <= 10606)
        {
            DataEyeSys.Instance.DataEyeLevelComplete(LevelType.level_PetHuanJing, m_activityID);
        }
    }

    //获取网络传过来的当前第几关
    public int GetCurrentPass()
    {
        return m_curPass;
    }
    /// <summary>
    /// Values above 10 are ignored, so the pass does not go past the MaxPass default.
    /// </summary>
    public void SetCurrentPass(int pass)
    {
        if (pass <= 10)
        {
            m_curPass = pass;
        }
    }

    /// <summary>
    /// Batch i uses random offset i*1000 so batches built in the same call do not draw the same
    /// random values. Example: three library IDs give keys 0, 1, 2 with offsets 0, 1000, 2000.
    /// </summary>
    public void GenerateTotalMonsterIDDic()
    {
        m_monsterDic.Clear();
        for (int i = 0; i < m_HuanJingIDDic.Count; i++)
        {
            m_monsterDic.Add(i, GetOneBatchMonsterIDList(m_HuanJingIDDic[i], i * 1000));
        }
    }

    public List<int> GetMosnterByBatch(int batch)
    {
        return m_monsterDic[batch];
    }

    /// <summary>
    /// Builds one batch in a fixed order: monsternum draws from monster3ID, then jynum from
    /// monster2ID, then bossnum from monster1ID. Draw offsets are randomPara+i, +i*10 and +i*100.
    /// Example: randomPara 1000, second draw of the middle group uses offset 1010. An unknown
    /// library ID returns an empty list.
    /// </summary>
    public List<int> GetOneBatchMonsterIDList(int monsterDicID, int randomPara)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        List<int> monsterIDs = new List<int>();
        ResHuanJing config = (ResHuanJing)resSys.GetEntry<ResHuanJingList>(monsterDicID);
        if (config == null)
        {
            CDebug.LogError("monsterDicID is not find in excel");
            return monsterIDs;
        }

        for (int i = 0; i < config.monsternum; i++)
        {
            BOSSrandom monsterlib = (BOSSrandom)resSys.GetEntry<ResBOSSrandomList>(config.monster3ID);
            int index = GetRandomIndex(monsterlib.BOSS.Count, randomPara + i);
            // The range check drops a draw when the pool is empty: Range(0, 0) returns 0, which is
            // not below a Count of 0.
            if (index < monsterlib.BOSS.Count && index >= 0)
            {
                monsterIDs.Add(monsterlib.BOSS[index].ID);
            }
        }
        for (int i = 0; i < config.jynum; i++)
        {
            BOSSrandom monsterlib = (BOSSrandom)resSys.GetEntry<ResBOSSrandomList>(config.monster2ID);
            int index = GetRandomIndex(monsterlib.BOSS.Count, randomPara + i * 10);
            if (index < monsterlib.BOSS.Count && index >= 0)
            {
                monsterIDs.Add(monsterlib.BOSS[index].ID);
            }
        }
        for (int i = 0; i < config.bossnum; i++)
        {
            BOSSrandom monsterlib = (BOSSrandom)resSys.GetEntry<ResBOSSrandomList>(config.monster1ID);
            int index = GetRandomIndex(monsterlib.BOSS.Count, randomPara + i * 100);
            if (index < monsterlib.BOSS.Count && index >= 0)
            {
                monsterIDs.Add(monsterlib.BOSS[index].ID);
            }
        }
        return monsterIDs;
    }

    /// <summary>
    /// Reseeds Unity's global Random with the current time plus the offset, then draws an int in
    /// [0, len). Two calls in the same time unit with the same offset give the same index, which is
    /// why callers vary the offset for each draw.
    /// </summary>
    public int GetRandomIndex(int len, int randomPara)
    {
        UnityEngine.Random.seed = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime() + randomPara;
        int randVal = UnityEngine.Random.Range(0, len);
        return randVal;
    }

    /// <summary>
    /// Key is pass*10 + batch - 1. Example: pass 3, batch 2 → entry 31.
    /// </summary>
    public ResHuanJing GetCurHuanJingInfo(int batch)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResHuanJing curHuanJingInfo = (ResHuanJing)resSys.GetEntry<ResHuanJingList>((m_curPass * 10) + batch - 1);
        return curHuanJingInfo;
    }

    /// <summary>
    /// Key is difficulty*10 + pass - 1. Example: difficulty 2, pass 3 → entry 22;
    /// CheckScoreToFinishCurPass uses this entry's score as the pass target.
    /// </summary>
    public ResHuanJingAward GetCurHuanJingAwardInfo()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResHuanJingAward curHuanJingAwardInfo = (ResHuanJingAward)resSys.GetEntry<ResHuanJingAwardList>((m_currentDiffcult * 10) + m_curPass - 1);
        return curHuanJingAwardInfo;
    }

    /// <summary>
    /// Same key scheme as GetCurHuanJingAwardInfo. The entry must exist, since prizeitem is read
    /// without a null check.
    /// </summary>
    public List<zenrelin.Item> GetLevelPassRewardByPass(int diffcult, int pass)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResHuanJingAward award = (ResHuanJingAward)resSys.GetEntry<ResHuanJingAwardList>(diffcult * 10 + pass - 1);
        return award.prizeitem;
        
    }

    public List<zenrelin.Item> GetCurLevelPassReward(int pass)
    {
        return GetLevelPassRewardByPass(m_currentDiffcult, pass);
    }

    public ScoreData GetScoreData()
    {
        return m_scoreData;
    }
    /// <summary>
    /// Quality 2 or less, 3–4, and 5 or more each take their points from a separate constant. After
    /// adding, the finish check may pause the level timer.
    /// </summary>
    public void AddKillMosnterScore(int quality)
    {
        int scoreNum = 0;
        if (quality <= 2)
        {
            scoreNum = (int)ConstantsData.GetValue(250003);
        }
        else if (quality < 5)
        {
            scoreNum = (int)ConstantsData.GetValue(250004);
        }
        else
        {
            scoreNum = (int)ConstantsData.GetValue(250005);
        }
        AddOwnScore(scoreNum);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFuBenRefreshPlayeUI, null);
        CheckNeedSendFinishReq();
    }
    /// <summary>
    /// The total is recomputed from own plus friend, so any server total stored by
    /// SaveCurPassNetInfo is replaced after the first kill.
    /// </summary>
    public void AddOwnScore(int addScore)
    {
        m_scoreData.m_ownScore += addScore;
        m_scoreData.m_totalScore = m_scoreData.m_ownScore + m_scoreData.m_friendScore;
    }
    private bool m_scoreDistributeFlag=false;
    /// <summary>
    /// Set true by StartTeamFuBen and false by initSystemPara. Before the fight starts, partner
    /// pushes store the friend score but leave the total alone, so a resumed total from the server
    /// is not overwritten.
    /// </summary>
    public void UpdateScoreData()
    {
        if(m_scoreDistributeFlag)
        {
            m_scoreData.m_totalScore = m_scoreData.m_ownScore + m_scoreData.m_friendScore;
            CheckNeedSendFinishReq();
        }
    }
    /// <summary>
    /// False when no award entry exists for the current difficulty and pass, so such a pass is
    /// never finished by score.
    /// </summary>
    public bool CheckScoreToFinishCurPass()
    {
        ResHuanJingAward curFinishScoreInfo = GetCurHuanJingAwardInfo();
        if (curFinishScoreInfo != null)
        {
            if (m_scoreData.m_totalScore >= curFinishScoreInfo.score)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sends the time-pause event when the score target is met, but only while monsters are still
    /// being generated; HandlePassSet sets the stop flag, so the pause is sent no more than once
    /// per pass.
    /// </summary>
    public void CheckNeedSendFinishReq()
    {
        if (CheckScoreToFinishCurPass()&&(!m_isNeedStopGenerateMonster))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, true);
            CDebug.LogError("CheckNeedSendFinishReq");
        }
    }

    /// <summary>
    /// Called once per new server floor. It first stops monster generation and clears the next-pass
    /// flags. At MaxPass the level completes. In Fight it plays the pass sequence: animation and
    /// reward box now, the camera and effect at 2 s, and next-pass setup at 5 s. In GoToFight or
    /// FriendIn it only steps m_curPass. In any other state it forces FriendIn.
    /// </summary>
    public void HandlePassSet()
    {
        m_hasGoToNext = false;
        SetGoToNextPassFlag(false);
        m_isNeedStopGenerateMonster = true;
        if (m_curPass >= MaxPass)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
            m_BattleResult = BattleResult.BattleCompolete;
            return;
        }
        if (m_syncGameState == SyncGameState.Fight)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.TeamFuBenPassAnimal, null);
            SoundManager.instance.PlayDelaySounds(EnumUISounds.General_Fish_Success_1);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenRewardBoxInScene, null);
            TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
            {
                ShowPassFinishAnimalCallBack();
            }), 5f);
            TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
            {
                PlayPassAnimal();
            }), 2f);
        }
        else if (m_syncGameState == SyncGameState.GoToFight ||
            m_syncGameState == SyncGameState.FriendIn)
        {
            SetCurrentPass(m_curPass + 1);
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, false);
            ChangSyncState(SyncGameState.FriendIn);
        }
        m_ownCheckToPass = true;
    }
    ///动画镜头加宝箱
    public void PlayPassAnimal()
    {
        ShowPassLuoShiFX(true);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 4, -8f);
        CMonsterCache.Instance.ForceClear();
    }
    /// <summary>
    /// 显示落石过关动画的落石
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowPassLuoShiFX(bool isShow)
    {
        if (m_passLuoShiFXTrans == null)
        {
            GameObject luoshi = GameObject.Find("fx_luoshi_root");
            if (luoshi != null)
            {
                m_passLuoShiFXTrans = TortaDorUITools.GetTrans(luoshi.transform, "fx_luoshi_for_control");
                OpenParticle(m_passLuoShiFXTrans, isShow);
            }
        }
        else
        {
            OpenParticle(m_passLuoShiFXTrans, isShow);
        }
    }
    /// <summary>
    /// trans must not be null; callers check or pass the cached transform.
    /// </summary>
    public void OpenParticle(Transform trans, bool isPlay)
    {
        TortaDorTools.SetActive(trans.gameObject, isPlay);

    }

    /// <summary>
    /// 动画结束后结束动画镜头,发送下个关卡的准备的通知
    /// </summary>
    public void ShowPassFinishAnimalCallBack()
    {
        if (m_passLuoShiFXTrans != null) OpenParticle(m_passLuoShiFXTrans, false);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.DragCamera, 3, 0f);
        SetGoToNextPassFlag(true);
        m_isNeedStopGenerateMonster = false;
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.TeamFubenGoNextPass, null);
        m_hasGoToNext = true;
        CPreloadSys.Instance.PreLoadNextPass(GetCurrentPass() + 1);
        SoundManager.instance.ResumeBGMusic();
    }
    /// <summary>
    /// 设置好下一关的准备工作已经做好
    /// </summary>
    public void SetGoToNextPassFlag(bool flag)
    {
        m_goNextPass = flag;
    }
    /// <summary>
    /// 得到是否下一关的准备工作已经做好
    /// </summary>
    /// <returns></returns>
    public bool GetGoToNextPassFlag()
    {
        return m_goNextPass;
    }
    public bool GetIsNeedStopGenerateMonster()
    {
        return m_isNeedStopGenerateMonster;
    }
    /// <summary>
    /// Polled every 3 s by InvokeRepeating once a LOADED reply arrives, and only acts in
    /// team-dungeon mode. In WaitFriendOutTime it moves on to FriendIn. In Fight with a normal
    /// level it refreshes the UI and sends a sync.
    /// </summary>
    private void NetUpdate()
    {
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            switch (m_syncGameState)
            {
                case SyncGameState.Loading:
                    {
                        break;
                    }
                case SyncGameState.WaitFriendInTime:
                    {
                        break;
                    }
                case SyncGameState.WaitFriendOutTime:
                    {
                        CDebug.LogError("NetUpdate:CPlayerMosnter");
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, false);
                        ChangSyncState(SyncGameState.FriendIn);
                        break;
                    }
                case SyncGameState.FriendIn:
                    {
                        break;
                    }
                case SyncGameState.GoToFight:
                    {
                        break;
                    }
                case SyncGameState.Fight:
                    {
                        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal)
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFuBenRefreshPlayeUI, null);
                            SendSyncReq();
                        }
                        else if (GameRoot.GetGameSystem<CNetSys>().CheckConnected() && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, false);
                            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
                            break;
                        }
                        else
                        {
                            // Standby states go back to Normal here, so the next tick resumes
                            // syncing.
                            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerStandBy)
                            {
                                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// 战斗开始时发送
    /// </summary>
    public void SendLoadingOverReq()
    {
        if (GameRoot.GetGameSystem<CNetSys>().CheckConnected())
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_LOADED, null, (p) =>
            {
                CancelInvoke();
                CDebug.LogError("team fuben load success");
                SaveCurPassNetInfo(p);
                InvokeRepeating("NetUpdate", 0f, 3.0f);
                m_netLoadSuccess = true;
            }, LoadGameTimeOutCallBack, false, false, null, false, false, null);
        }
        else
        {
            InvokeRepeating("RetrySendLoadingOverReq", 0f, 5.0f);
        }
    }

    /// <summary>
    /// Called by name every 5 s. While offline it shows the reconnect window and pauses the game
    /// only once, guarded by m_showReconnectWindow. A reply made in WaitFriendOutTime also moves on
    /// to FriendIn, since the timeout path was taken while offline.
    /// </summary>
    void RetrySendLoadingOverReq()
    {
        if (GameRoot.GetGameSystem<CNetSys>().CheckConnected())
        {
            m_showReconnectWindow = false;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_LOADED, null, (p) =>
            {
                CancelInvoke();
                CDebug.LogError("team fuben load success");
                SaveCurPassNetInfo(p);
                InvokeRepeating("NetUpdate", 0f, 3.0f);
                m_netLoadSuccess = true;
                if (m_syncGameState==SyncGameState.WaitFriendOutTime) {
                    ChangSyncState(SyncGameState.FriendIn);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, false);
                    CDebug.LogError("RetrySendLoadingOverReq:");
                }
            },LoadGameTimeOutCallBack, false, false, null, false, false, null);
        }
        else
        {
            if (!m_showReconnectWindow)
            {
                GameRoot.GetGameSystem<CNetSys>().ShowErrorWindow(false);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, true);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, true);
                m_showReconnectWindow = true;
            }
        }
    }

    //load世界的失败回调
    public void LoadGameTimeOutCallBack()
    {
        CancelInvoke();
        m_showReconnectWindow = false;
        HandleErrorWindow.m_contentStr = TextData.GetText(77013);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "" ,null);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
        JuXianState.TeamFubenPosition = new Vector3(51.0f, 0.630f, 40.50f);	
        SceneManager.Instance.Enter(SceneType.JuXianZhuang);
    }

    /// <summary>
    /// Sends own HP, own score and kill count. Nothing is sent once the level is complete. HP is
    /// sent as current/max times 100, truncated to int. Kills are counted as the number of distinct
    /// keys in the level's kill dictionary.
    /// </summary>
    public void SendSyncReq()
    {
        if(GameState.GetLevelStateType()==GameState.ELevelStateType.Level_Complete)
        {
            return;
        }
        CSPackageBody msg = new CSPackageBody();
        CSTWorldSync syncReq = new CSTWorldSync();
        msg.tworldSyncReq = syncReq;
        int hp = (int)((CPlayer.GetSelf().m_currentHP / CPlayer.GetSelf().m_maxHP.m_totalValue)*100f);
        syncReq.hp = hp;
        syncReq.score = m_scoreData.m_ownScore;
        Dictionary<int, int> monsterList = GameRoot.GetGameSystem<CFightInfoSys>().m_finishLevelData.m_singleLevelKillMonsterIDs;
        int killNum = monsterList.Count;
        syncReq.kills = killNum;
        if (GameRoot.GetGameSystem<CNetSys>().CheckConnected())
        {
            m_showReconnectWindow = false;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_SYNC, msg,
                (p) =>
                {
                    CDebug.LogError("team fuben sync success");
                    SaveSyncNetInfo(p);
                },
                true,
                (SCPackage p) =>
                {
                    if (p != null)
                    {
                        // The server reports the run not started. The leave dialog is shown only
                        // while the level is not complete and a partner exists in the room. The
                        // time-limit pause is cleared either way.
                        if (p.head.errno == CS_ERRNO.ERRNO_TWORLD_NOT_START)
                        {
                            //如果不是死亡状态，说明队友还在
                            if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete && GetFriendRoleInfo() != null)
                            {
                                HandleErrorWindow.m_contentStr = TextData.GetText(400583);
                                HandleErrorWindow.m_okCallBack = (param1, param2) =>
                                {
                                    GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
                                    JuXianState.TeamFubenPosition = new Vector3(51.0f, 0.630f, 40.50f);	
                                    SceneManager.Instance.Enter(SceneType.JuXianZhuang);
                                };
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_FightWindow, true, 0 ,"", null);
                                CancelInvoke();
                                m_showReconnectWindow = false;
                            }
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LevelLimitTimePause, false);
                        }
                        else if (p.head.errno == CS_ERRNO.ERRNO_TWORLD_NOT_MEMBER)
                        {
                            long curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
                            //如果不是死亡状态，说明队友还在
                            if (GetFriendRoleInfo() != null)
                            {
                                HandleErrorWindow.m_contentStr = TextData.GetText(400583);
                            }
                            else
                            {
                                HandleErrorWindow.m_contentStr = TextData.GetText(5160);
                            }
                            HandleErrorWindow.m_okCallBack = (param1, param2) =>
                            {
                                GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
                                JuXianState.TeamFubenPosition = new Vector3(51.0f, 0.630f, 40.50f);	
                                SceneManager.Instance.Enter(SceneType.JuXianZhuang);
                            };
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_FightWindow, true, 0 ,"", null);
                            CancelInvoke();
                            m_showReconnectWindow = false;
                        }
                        else if(p.head.errno == CS_ERRNO.ERRNO_PLAYER_DAMAGE_ERROR)
                        {
                            HandleErrorWindow.m_contentStr = TextData.GetText(61025);
                            HandleErrorWindow.m_okCallBack = (param1, param2) =>
                            {
                                GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
                                JuXianState.TeamFubenPosition = new Vector3(51.0f, 0.630f, 40.50f);	
                                SceneManager.Instance.Enter(SceneType.JuXianZhuang);
                            };
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_FightWindow, true, 0 ,"", null);
                            CancelInvoke();
                            m_showReconnectWindow = false;
                        }
                    }
                }, 
                false , false , new CNetSendOption(-1 , true , 8000) , false , true);
        }
        else
        {
            // Offline: the error window is shown once per disconnect, and the game is paused only
            // if the level was in Normal state. The flag is cleared by the next connected send.
            if (!m_showReconnectWindow)
            {
                m_showReconnectWindow = true;
                GameRoot.GetGameSystem<CNetSys>().ShowErrorWindow(false);
                if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, true);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, true);
                }
                
            }
        }
    }

	/// <summary>
	/// 复活请求
	/// </summary>
	/// <param name="cb"></param>
	public void SendReiveReq(Action cb)
	{
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_RELIVE, null, (p) =>
        {
            SubCurLevelReviveTime();
            if (!NullUtil.IsNull(cb))
            {
                cb();
            }
        }, null , true , false , true);
    }
	/// <summary>
	/// Stops the sync machine and all Invokes before leaving. An unfinished run sends a last sync
	/// and a QUIT request. Per-fight data is cleared at the end either way.
	/// </summary>
	public void SendQuitReq()
    {
        ChangSyncState(SyncGameState.None);
        CancelInvoke();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
        if (m_BattleResult == BattleResult.BattleCompolete)
        {
            GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
            JuXianState.TeamFubenPosition = new Vector3(51.42f, -0.34f, 32.50f);	
            SceneManager.Instance.Enter(SceneType.JuXianZhuang);
        }
        else
        {
            SendSyncReq();//post data
            GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
            JuXianState.TeamFubenPosition = new Vector3(51.42f, -0.34f, 32.50f);	
            SceneManager.Instance.Enter(SceneType.JuXianZhuang);
            // The QUIT request is sent after the scene change has been requested; its reply only
            // logs.
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_QUIT, null,
                (p) =>
                {
                    CDebug.LogError("team fuben quit success");
                });
        }
        initSystemPara();
    }

    /// <summary>
    /// Same as SendQuitReq but stays in the current scene and closes no window.
    /// </summary>
    public void SendQuitToMain()
    {
        ChangSyncState(SyncGameState.None);
        CancelInvoke();
        if (m_BattleResult == BattleResult.BattleCompolete)
        {
            GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
        }
        else
        {
            SendSyncReq();//post data
            GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_QUIT, null,
                (p) =>
                {
                });
        }
        initSystemPara();
    }

    /// <summary>
    /// Asks the server which members timed out while loading. The reply moves to FriendIn and
    /// raises FriendInSceneOver with false when any rid timed out and true when none did.
    /// </summary>
    public void SendFriendTimeOutReq()
    {
        ChangSyncState(SyncGameState.WaitFriendOutTime);
        CNetSys netsys = GameRoot.GetGameSystem<CNetSys>();
        int cmd = (int)CS_CMD.CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT;
        NetMsgCallBack suc = (msg) =>
        {
            ChangSyncState(SyncGameState.FriendIn);
            if (msg.body.tworldLoadingTimeout.timeout_rids.Count > 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, false);
            }
            else
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, true);

            }
            CDebug.LogError("SendFriendTimeOutReq:");
        };
        netsys.SendNetMsg((CS_CMD)cmd, null, suc, LoadGameTimeOutCallBack, false, false, null, false, false, null);
    }
    /// <summary>
    /// Only acts when the player is dead in a team run. The cost steps with remaining revives: 3
    /// left, 2 left, and 1 or fewer each use their own constant. OK checks the stock of item 100030
    /// against the cost before sending the RELIVE request.
    /// </summary>
    public void ShowReviveWindow()
    {
		int cost = 0;
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
        {
            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                int ReviveTime = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurLevelReviveTime();
                if (ReviveTime == 3)
                {
                    cost = (int)ConstantsData.GetValue(250011);
                }
                else if (ReviveTime == 2)
                {
                    cost = (int)ConstantsData.GetValue(250012);
                }
                else if (ReviveTime <= 1)
                {
                    cost = (int)ConstantsData.GetValue(250013);
                }
                HandleSecErrorWindow.m_contentStr = TextData.GetText(5153, new string[] { cost.ToString() });
				HandleSecErrorWindow.m_okCallBack = (param1, param2) => 
				{
                    if (PackSys.CreateInstance().GetItemByID(100030).num < cost)
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(400110);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                        return;
                    }
					SendReiveReq(TeamFuBenReviveCallBack);
				};
                HandleSecErrorWindow.m_noCallBack = (param1, param2) =>
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true);
                    SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Lose);
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, true,1);
            }
        }
    }
    /// <summary>
    /// Runs after a successful RELIVE. It acts only if the level is still in PlayerDie, so a late
    /// reply after the state has changed does nothing. The time-limit revive event is sent only for
    /// activities with a time limit.
    /// </summary>
    private void TeamFuBenReviveCallBack()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
        {
            CPlayer.GetSelf().m_player.HandlePlayerResurrect(0f, false);
            EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Resurrect, null);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.MoveCamera, "", false);
            if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_TeamFuBen&&GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().timelimit>0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, true);
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
        }
    }
    public void SubCurLevelReviveTime()
    {
        m_curLevelReviveTime--;
    }
    public int GetCurLevelReviveTime()
    {
        return m_curLevelReviveTime;
    }
    /// <summary>
    /// Builds the partner as a monster-controlled character on the given transform, using the look
    /// data stored by HandleFriendLoadedPush. If the weapon config is missing, weapon 809000 is
    /// used. The object gets a CPlayerMonster, an AI controller and the "Enemy" tag, and its sex
    /// comes from avatar entry 2101.
    /// </summary>
    public void InitPlayerFriend(Transform friend)
    {
        int lv = 30;
        ResItem equip = EquipSys.GetEquipConfig(m_friendUseWeaponID);
        if (equip == null)
        {
            m_friendUseWeaponID = 809000;
            equip = EquipSys.GetEquipConfig(809000);
        }
        WindowRoot ui = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        if (ui != null)
        {
            ui.InitWeaponObject(equip.model[1], friend, "weaponNodeRight", 1.0f, -1, false);
        }
        PlayerData playerData = new PlayerData("friend", lv);
        PlayerMonsterData monsterData = new PlayerMonsterData(playerData, false);
        monsterData.m_ID = m_friendRoleID;
        GameObject friendParent = friend.gameObject;
        Transform m_MeshRenderer = TortaDorUITools.GetTrans(friendParent.transform, "MeshRenderer");
        TortaDorTools.GetOrAddComponent<ShaderController>(m_MeshRenderer.gameObject);
        friendParent.AddComponent<AnimMgr>();
        CPlayerMonster playerMonster = friendParent.AddComponent<CPlayerMonster>();

        playerMonster.Init(monsterData);
        var set = equip.set;
        friendParent.AddComponent<PlayerMonsterAIController>();
        friendParent.tag = "Enemy";
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResAvatar avatar = (ResAvatar)resSys.GetEntry<ResAvatarList>(2101);
        ChangeControllerMgr chg = TortaDorTools.GetOrAddComponent<ChangeControllerMgr>(friendParent);
        chg.m_isSelf = false;
        if (avatar != null)
        {
            chg.RoleSex = avatar.sex;
        }

        chg.m_wingAdv = m_friendWingAdv;
        chg.m_wingLev = m_friendWingLevel;
        chg.m_wingHide = m_friendWingHide;
        
        EquipData weapon = new EquipData(m_friendUseWeaponID, 0, 1);
        weapon.m_UseWeaponAvatarID = m_useWeaponAvatarID;
        chg.m_weapon = weapon;
        ResFuWenNumBuff fuwenSuitNumBuff = CFuWenSys.GetResFuWenNumBuff(m_friend_fuwen_SuitID);
        if (fuwenSuitNumBuff != null)
        {
            chg.m_fuwenDragFxName = fuwenSuitNumBuff.fxName;
        }
        chg.Init();
    }
	
    public bool CheckCanShowPassAnimal()
    {
        return m_isReadyGoToScene;
    }
    public void SetCanShowPassAnimal(bool isCanGo)
    {
        m_isReadyGoToScene = isCanGo;
    }
    /// <summary>
    /// Only the first member in the list is read; an empty list leaves the stored status as it is.
    /// </summary>
    public void SaveFriendStatus(List<TWorldMember> friendInfoList)
    {
        if (friendInfoList.Count > 0)
        {
            m_scoreData.m_friendScore = (int)friendInfoList[0].score;
            m_friendStatus.m_rid = friendInfoList[0].rid;
            m_friendStatus.m_quited = friendInfoList[0].quited;
            m_friendStatus.m_hp = friendInfoList[0].hp;
            m_friendStatus.m_killMonsterNum = friendInfoList[0].kills;
        }
    }
    public void SaveFriendStatusInScene(int isInscene)
    {
        m_friendStatus.m_isInScene = isInscene;
    }
    public FriendStatus GetFriendStatus()
    {
        return m_friendStatus;
    }

    /// <summary>
    /// Returns the first member in the joined room's others list, or null when no room is joined or
    /// it has no others.
    /// </summary>
    public TWorldRoomMember GetFriendRoleInfo()
    {
        TWorldRoomMember other = null;
        if (m_joinRoom != null && m_joinRoom.others != null && m_joinRoom.others.Count > 0)
        {
            other = m_joinRoom.others[0];
        }
        return other;
    }

    /// <summary>
    /// Portal callback that starts the fight. On a resumed run (pass above 1) it sets the layer,
    /// splits the stored total score and shows the resume window after 1.5 s; the window's callback
    /// then starts the fight. Score summing is enabled at the end of this method in both cases.
    /// </summary>
    private void StartTeamFuBen()
    {
        if (m_curPass > 1)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.TeamFubenSetLayer, m_curPass);
            if (GetFriendRoleInfo() == null)
            {
                m_scoreData.m_ownScore = m_scoreData.m_totalScore;
            }
            else
            {
                m_scoreData.m_ownScore = m_scoreData.m_totalScore / 2;
                m_scoreData.m_friendScore = m_scoreData.m_totalScore / 2;
            }

            TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
            {
                HandleSaoDangShowWindow.type = HandleSaoDangShowWindow.WindowType.TYPE_TEAMFUBEN;
                HandleSaoDangShowWindow.time_left_saodang = 1f;
				HandleSaoDangShowWindow.m_CallBack = (param1,param2) => 
				{
					m_isNeedStopGenerateMonster = false;
					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenGameBegin, null);
					m_canControlByKeypad = true;
					ChangSyncState(SyncGameState.Fight);
					ShowPassLuoShiFX(false);
					EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
				};
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.show_saodang_ui_window, true, 0);
            }), 1.5f);
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenGameBegin, null);
            m_canControlByKeypad = true;
            ChangSyncState(SyncGameState.Fight);
            ShowPassLuoShiFX(false);
            EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
        }
        m_scoreDistributeFlag=true;
    }
    /// <summary>
    /// Every portal is tracked, but only portal 0 starts the fight when opened; the others open
    /// with no callback.
    /// </summary>
    public void InitPortal(CPortal portal, int portalID)
    {
        m_portalList.Add(portal);
        if (portalID == 0)
        {
            OpenPortal(portal);
        }
        else
        {
            portal.Open(null, null);
        }
    }
    public void OpenPortal(CPortal portal)
    {
        if (portal != null)
        {
            portal.Open(StartTeamFuBen, null);
        }
    }
    public List<CPortal> GetPortal()
    {
        return m_portalList;
    }

    public List<zenrelin.Item> getOwnPrizeList()
    {
        return getPrizeListByScore(m_scoreData.m_ownScore);
    }

    public List<zenrelin.Item> getFriendPrizeList()
    {
        return getPrizeListByScore(m_scoreData.m_friendScore);
    }

    /// <summary>
    /// A score of 0 or less, or no matching prize row, gives an empty list.
    /// </summary>
    public List<zenrelin.Item> getPrizeListByScore(int score)
    {
        List<zenrelin.Item> itemList = new List<zenrelin.Item>();
        if (score > 0)
        {
            int retPrizeID = GetRandAwardIndex(score);
            if (retPrizeID > 0)
            {
                ResHuanJingArenaPrize prizeItem = (ResHuanJingArenaPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResHuanJingArenaPrizeList>(retPrizeID);
                itemList = prizeItem.prizeitem;
            }
        }
        return itemList;
    }

    /// <summary>
    /// Walks the prize table in its enumeration order and, among rows for the current difficulty,
    /// keeps the last one whose score the player reaches, returning at the first row it does not
    /// reach. This expects rows of a difficulty to be ordered by rising score. Example: thresholds
    /// 100, 200, 300 and score 250 → the ID of the 200 row; score 50 → 0.
    /// </summary>
    public int GetRandAwardIndex(int score)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> prizeTable = resSys.GetTable<ResHuanJingArenaPrizeList>();
        int retID = 0;
        foreach (KeyValuePair<object, ProtoBuf.IExtensible> pair in prizeTable)
        {
            if (m_currentDiffcult == ((ResHuanJingArenaPrize)pair.Value).Dungeonlevel)
            {
                if (score >= ((ResHuanJingArenaPrize)pair.Value).score)
                {
                    retID = ((ResHuanJingArenaPrize)pair.Value).ID;
                }
                else return retID;
            }
        }
        return retID;
    }

    public bool CheckIsPrepareTime()
    {
        return m_isInPrepareTime;
    }
    
    #region SCTWorldRoomList/Team
    public int m_rewardsTimes = 1;

    /// <summary>
    /// Backing store for WorldInviteColdTime; Reset sets it to 0.
    /// </summary>
    private TimeValue m_worldColdTime = new TimeValue();
    public int WorldInviteColdTime
    {
        get
        {
            return m_worldColdTime.Value;
        }
        set
        {
            m_worldColdTime.Value = value;
        }
    }

    private Dictionary<long, InviteFriendInfo> m_InviteFriends = new Dictionary<long, InviteFriendInfo>();
    private List<InviteFriendInfo> m_friendList = new List<InviteFriendInfo>();
    /// <summary>
    /// Merges the online list into the invite data. A new rid is added to both the dictionary and
    /// the ordered list; a known rid has its info replaced but keeps its InviteFriendInfo and
    /// timer. Friends missing from a later list are not removed.
    /// </summary>
    public void SetFriends(SCFriendsOnlines m_friendsList)
    {

        for (int i = 0; i < m_friendsList.friends.Count; i++)
        {
            if (!m_InviteFriends.ContainsKey(m_friendsList.friends[i].rid))
            {
                InviteFriendInfo f = new InviteFriendInfo();
                f.m_time = new TimeValue();
                f.m_friend = m_friendsList.friends[i];
                m_InviteFriends.Add(m_friendsList.friends[i].rid, f);
                m_friendList.Add(f);
            }
            else
            {
                InviteFriendInfo f = m_InviteFriends[m_friendsList.friends[i].rid];
                f.m_friend = m_friendsList.friends[i];
            }
        }

    }
    /// <summary>
    /// Reused by GetFriends, so each call clears the list returned by the previous call.
    /// </summary>
    List<InviteFriendInfo> m_tempList = new List<InviteFriendInfo>();
    /// <summary>
    /// Keeps friends whose level meets the current activity's levellimit, in first-seen order. The
    /// returned list is shared and is refilled on the next call.
    /// </summary>
    public List<InviteFriendInfo> GetFriends()
    {
        m_tempList.Clear();
        for (int i = 0; i < m_friendList.Count; i++)
        {
            if (m_friendList[i].m_friend.level >= GetCurActivityInfo().levellimit)
            {
                m_tempList.Add(m_friendList[i]);
            }
        }
        return m_tempList;
    }

    private bool m_NeedRedPoint = false;
    /// <summary>
    /// True when the room list's times differs from constant 250002; recomputed by both room-list
    /// handlers.
    /// </summary>
    public bool NeedPoint { get { return m_NeedRedPoint; } private set { m_NeedRedPoint = value; } }


    /// <summary>
    /// Registers room and team push handlers. Init calls this once, together with RegisterNetDeal.
    /// </summary>
    public void InitMsg()
    {
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE_PUSH, SomeBodyLeavelTeam);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN_PUSH, SomeBodyJoinMyTeam);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE_PUSH, SomeBodyInviteMe);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE_WORLD_PUSH, WorldInvite);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_READY_PUSH, ReadyRecv);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_CHAT_PUSH, RecvChatContent);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_ADD_REWARD_PUSH, RewardTimePush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_ROOM_LIST, RecvRoomList);

    }

    private void SomeBodyLeavelTeam(SCPackage pack)
    {
        if (m_joinRoom == null) return;
        if (pack.body != null && pack.body.tworldRoomLeavePush != null && m_joinRoom != null)
        {
            EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.QuiteTeam, pack.body.tworldRoomLeavePush.why);
        }
    }
    /// <summary>
    /// Only the room leader appends the new member to the local room. Other clients ignore this
    /// push.
    /// </summary>
    private void SomeBodyJoinMyTeam(SCPackage msg)
    {
        if (m_joinRoom == null || m_joinRoom.leader != CAccMgr.Instance.RID) return;
        if (m_joinRoom.leader == CAccMgr.Instance.RID &&
            msg.body != null &&
            msg.body.tworldRoomJoinPush != null &&
            msg.body.tworldRoomJoinPush.member != null)
        {
            m_joinRoom.others.Add(msg.body.tworldRoomJoinPush.member);
            EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.SomeBodyJoinMyTeam, null);
        }
    }
    /// <summary>
    /// Ignored while already in a room (with a tip) or when the player is below the function or
    /// activity level. CheckAndShowErrJoinAGame decides whether the invite dialog is shown; any
    /// result other than "0" declines the invite.
    /// </summary>
    public void SomeBodyInviteMe(SCPackage msg)
    {
        if (msg.body != null && msg.body.tworldRoomInvitePush == null)
            return;
        if (m_joinRoom != null)
        {
            WindowRoot.ShowTips(TextData.GetText(400585));
            return;
        }
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.Activity activity = (zenrelin.Activity)resSys.GetEntry<zenrelin.ResActivityList>(
            CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(msg.body.tworldRoomInvitePush.wid));
        if (activity == null)
        {
            return;
        }
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.TeamFuben) ||
            CAccMgr.Instance.Level < activity.levellimit)
        {
            WindowRoot.ShowTips(TextData.GetText(400587));
            return;
        }
        GameRoot.Instance.CheckAndShowErrJoinAGame(1, delegate(string st)
        {
            if (st == "0")
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(5123, new string[] { msg.body.tworldRoomInvitePush.name, activity.name });
                HandleErrorWindow.m_contentID = -100;
                HandleErrorWindow.m_noCallBack = (param1, param2) =>
                {
                    ClientNotice.Instance.TeamFubenInviteReply(msg.body.tworldRoomInvitePush.trid, -1);
                };
                HandleErrorWindow.m_okCallBack = (param1, param2) =>
                {
                    CSPackageBody body = new CSPackageBody();
                    body.tworldRoomJoinReq = new CSTWorldRoomJoin();
                    body.tworldRoomJoinReq.rid = msg.body.tworldRoomInvitePush.rid;
                    body.tworldRoomJoinReq.wid = msg.body.tworldRoomInvitePush.wid;
                    body.tworldRoomJoinReq.is_same_server = TeamFubenMainWindow.m_bShowSameServer ? 1 : 0;
                    // On join success, activity IDs above PET_FUBEN select the pet fight type:
                    // 10801 → Pet, 10603 → Equip. Outside JuXianZhuang the client moves there and
                    // marks the battle complete, so a later quit takes the no-QUIT branch.
                    CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN, body, (SCPackage joinMsg) =>
                    {
                        int activityID = CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(body.tworldRoomJoinReq.wid);
                        if (activityID > CTeamFuBenSys.PET_FUBEN)
                        {
                            SetFightType(TeamFubenType.Pet);
                        }
                        else
                        {
                            SetFightType(TeamFubenType.Equip);
                        }
                        SetSelectActivityID(activityID);
                        if (GameRoot.Instance.GetCurStateType() != EGameStateType.JuXianZhuangState)
                        {
                            JuXianState.TeamFubenPosition = new Vector3(51.42f, -0.34f, 32.50f);
                            m_BattleResult = BattleResult.BattleCompolete;
                            SceneManager.Instance.Enter(SceneType.JuXianZhuang);
                        }
                        else
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true, 1);
                        }
                    });
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
            }
            else
            {
                ClientNotice.Instance.TeamFubenInviteReply(msg.body.tworldRoomInvitePush.trid, -1);
            }
        });
    }
    /// <summary>
    /// Coroutine that waits while an error window is open, summing frame time up to 20 s, then
    /// shows the invite dialog or a tip depending on the state.
    /// </summary>
    private System.Collections.IEnumerator DelayShowInviteWindow(SCPackage msg, zenrelin.Activity activity)
    {
        float cc = 0;
        HandleErrorWindow.CallBack SureClick = null;
        if (SureClick == null)
            SureClick = new HandleErrorWindow.CallBack((object p1, object p2) =>
            {
                CSPackageBody body = new CSPackageBody();
                body.tworldRoomJoinReq = new CSTWorldRoomJoin();
                body.tworldRoomJoinReq.rid = msg.body.tworldRoomInvitePush.rid;
                body.tworldRoomJoinReq.wid = msg.body.tworldRoomInvitePush.wid;
				body.tworldRoomJoinReq.is_same_server = TeamFubenMainWindow.m_bShowSameServer ? 1 : 0;
                CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN, body, (SCPackage msg1) =>
                {
                    int activityID = CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(body.tworldRoomJoinReq.wid);
                    if (activityID > CTeamFuBenSys.PET_FUBEN)
                    {
                       SetFightType(TeamFubenType.Pet);
                    }
                    else
                    {
                       SetFightType(TeamFubenType.Equip);
                    }
                    SetSelectActivityID(CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(body.tworldRoomJoinReq.wid));
                    if (GameRoot.Instance.GetCurStateType() != EGameStateType.JuXianZhuangState)
                    {
                        JuXianState.TeamFubenPosition = new Vector3(51.42f, -0.34f, 32.50f);
                        m_BattleResult = BattleResult.BattleCompolete;
                        SceneManager.Instance.Enter(SceneType.JuXianZhuang);
                    }
                    else
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true,1);
                    }
                }); 
            });
        while (true)
        {
            if (HandleErrorWindow.m_isOpen)
            {
                cc += Time.deltaTime;
                if (cc < 20)
                {
                    yield return null;
                }
                else
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }
        if (cc > 20)
        {

            WindowRoot.ShowTips(TextData.GetText(400588));
        }
        else
        {
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState
                ||
                GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState)
            {
                if (SceneManager.Instance.IsFish && GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
                {
                    WindowRoot.ShowTips(TextData.GetText(400589));
                }
                else
                {
                    HandleErrorWindow.m_contentStr = TextData.GetText(5123, new string[] { msg.body.tworldRoomInvitePush.name, activity.name });
                    HandleErrorWindow.m_contentID = -100;
                    HandleErrorWindow.m_okCallBack = SureClick;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
                }
            }
            else
            {
                WindowRoot.ShowTips(TextData.GetText(400590));
            }
        }
    }
    /// <summary>
    /// In the SMT locale, messages from other players are translated first, and the UI event is
    /// raised from the translate callback; own messages go to the UI at once.
    /// </summary>
    private void RecvChatContent(SCPackage msg)
    {
        if (m_joinRoom == null) return;
        if (msg.body != null && msg.body.tworldRoomChatPush != null)
        {
            
            if (LocalSys.Instance.IsSMT() && msg.body.tworldRoomChatPush.rid != CAccMgr.Instance.RID)
            {
                SMTTranslateSys.Instance.DoTranslate(MultilingualSys.Instance.GetLang(), msg.body.tworldRoomChatPush.msg, (res, suc) =>
                {
                    msg.body.tworldRoomChatPush.msg = res;
                    EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.MemberChatConent, msg.body.tworldRoomChatPush);
                });
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.MemberChatConent, msg.body.tworldRoomChatPush);
            }
        }
    }
    void ReadyRecv(SCPackage mgs)
    {
        if (m_joinRoom == null) return;
        if (mgs.body != null && mgs.body.tworldRoomReadyPush != null)
        {
            EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.SomeBodyReady, mgs.body.tworldRoomReadyPush);
        }
    }

    /// <summary>
    /// The server's count replaces m_rewardsTimes before the UI event.
    /// </summary>
    private void RewardTimePush(SCPackage msg)
    {
        if (m_joinRoom == null) return;
        if (msg.body != null && msg.body.tworldAddRewardPush != null)
        {
            m_rewardsTimes = msg.body.tworldAddRewardPush.times;
            EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.TeamRewardsTime, msg.body.tworldAddRewardPush.times);
        }
    }
    /// <summary>
    /// Sort order: rooms in BEGIN status go to the end, then fewer members first, then more reward
    /// times first. Example: members 1 and 2 → the 1-member room comes first; equal members with
    /// rewards 3 and 1 → 3 first.
    /// </summary>
    public void HandleLoginRecv(SCPackage msg)
    {
        if (msg.body != null && msg.body.tworldRoomListRsp != null)
        {
            m_roomList = msg.body.tworldRoomListRsp;
            m_roomList.rooms.Sort((room1, room2) =>
                {
                    if (room1.status == (int)RoomStatus.TWORLD_ROOM_STATUS_BEGIN) return 1;
                    if (room2.status == (int)RoomStatus.TWORLD_ROOM_STATUS_BEGIN) return -1;
                    if (room1.member_num == room2.member_num)
                    {
                        return room1.reward_times == room2.reward_times ? 1 : room2.reward_times - room1.reward_times;
                    }
                    else
                    {
                        return room1.member_num - room2.member_num;
                    }
                });
            NeedPoint = !(m_roomList.times == ConstantsData.GetValue(250002));
        }
    }
    /// <summary>
    /// Applied only in the JuXianZhuang state; elsewhere the list is reset to empty. A
    /// server-reported own room, when the team window is closed, sets m_joinRoom and the activity
    /// and opens that window, with mode 0 for the leader and 1 otherwise.
    /// </summary>
    private void RecvRoomList(SCPackage msg)
    {
        if (msg.body != null && msg.body.tworldRoomListRsp != null && GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
        {
            m_roomList = msg.body.tworldRoomListRsp;
            m_roomList.rooms.Sort((room1, room2) =>
            {
                if (room1.status == (int)RoomStatus.TWORLD_ROOM_STATUS_BEGIN) return 1;
                if (room2.status == (int)RoomStatus.TWORLD_ROOM_STATUS_BEGIN) return -1;
                if (room1.member_num == room2.member_num)
                {
                    return room1.reward_times == room2.reward_times ? 1 : room2.reward_times - room1.reward_times;
                }
                else
                {
                    return room1.member_num - room2.member_num;
                }
            });
            NeedPoint = !(m_roomList.times == ConstantsData.GetValue(250002));
            EventSys.Instance.AddEvent(EEventType.Juxian_Msg_RefreshRedPoint, null);
            TeamFubenMainWindow.RefreshTeamData();
            if (msg.body.tworldRoomListRsp.myroom != null)
            {
                if (!TeamFubenWindow.TeamWindowIsOpen)
                {
                    m_joinRoom = msg.body.tworldRoomListRsp.myroom;
                    SetSelectActivityID(CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(m_joinRoom.wid));
                    Instance.m_rewardsTimes = msg.body.tworldRoomListRsp.myroom.reward_times;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, true,
                        msg.body.tworldRoomListRsp.myroom.leader == CAccMgr.Instance.RID ? 0 : 1);
                }
            }
            else
            {
                if (TeamFubenWindow.TeamWindowIsOpen)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, false);
                }
            }
        }
        else
        {
            m_roomList = new SCTWorldRoomList();
            TeamFubenMainWindow.RefreshTeamData();
        }
    }
    /// <summary>
    /// The reply callback does nothing; the list is expected through the ROOM_LIST handler
    /// registered in InitMsg.
    /// </summary>
    public void SendRefreshRoomList(int worldId)
    {
        CSPackageBody body = new CSPackageBody();
        body.tworldRoomListReq = new CSTWorldRoomList();
        body.tworldRoomListReq.world_id = worldId;
        if (TeamFubenMainWindow.m_bShowSameServer)
        {
            body.tworldRoomListReq.is_same_server = 1;
        }
        else
        {
            body.tworldRoomListReq.is_same_server = 0;
        }
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_ROOM_LIST, body, delegate(SCPackage msg) { }, null, true, false, null, true, false, null);
    }

    /// <summary>
    /// World invites sent by this player (trid equal to own RID) are ignored. Other invites become
    /// a system chat entry whose action opens the join dialog, and the level checks run only when
    /// OK is pressed.
    /// </summary>
    public void WorldInvite(SCPackage mgs)
    {
        if (mgs.body != null && mgs.body.tworldRoomInviteWorldPush == null)
            return;
        if (mgs.body.tworldRoomInviteWorldPush.trid == CAccMgr.Instance.RID)
            return;
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.Activity activity = (zenrelin.Activity)resSys.GetEntry<zenrelin.ResActivityList>(
            CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(mgs.body.tworldRoomInviteWorldPush.world_id));
        if (activity == null)
        {
            return;
        }
        CChatSys.Instance.AddWorldOtherSysMsgItem(SystemMsgType.MSG_TEAMFUBEN, () =>
        {
            GameRoot.Instance.CheckAndShowErrJoinAGame(1, delegate(string st)
            {

                if (st == "0")
                {
                    HandleErrorWindow.m_contentStr = TextData.GetText(5129, new string[] { mgs.body.tworldRoomInviteWorldPush.name, activity.name });
                    HandleErrorWindow.m_contentID = -100;
                    HandleErrorWindow.m_okCallBack = (param1, param2) =>
                    {
                        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.TeamFuben) ||
                                CAccMgr.Instance.Level < activity.levellimit)
                        {
                            WindowRoot.ShowTips(TextData.GetText(5122));
                            return;
                        }
                        CSPackageBody body = new CSPackageBody();
                        body.tworldRoomJoinReq = new CSTWorldRoomJoin();
                        body.tworldRoomJoinReq.rid = mgs.body.tworldRoomInviteWorldPush.rid;
                        body.tworldRoomJoinReq.wid = mgs.body.tworldRoomInviteWorldPush.world_id;
						body.tworldRoomJoinReq.is_same_server = TeamFubenMainWindow.m_bShowSameServer ? 1 : 0;
                        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN, body, (SCPackage msg) =>
                            {
                                int cc=CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(body.tworldRoomJoinReq.wid);
                                if (cc >CTeamFuBenSys.PET_FUBEN)
                                {
                                    SetFightType(TeamFubenType.Pet);
                                }
                                else
                                {
                                    SetFightType(TeamFubenType.Equip);
                                }
                                SetSelectActivityID(cc);
                                if (!SceneManager.Instance.CheckInJuxianZhuan())
                                {
                                    JuXianState.TeamFubenPosition = new Vector3(51.42f, -0.34f, 32.50f);	
                                    m_BattleResult = BattleResult.BattleCompolete;
                                    SceneManager.Instance.Enter(SceneType.JuXianZhuang);
                                }
                                else
                                {
                                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true,1);
                                }  
                            }); 
                    };
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
                }
            });
        }, activity.name, mgs.body.tworldRoomInviteWorldPush.trid.ToString(), (mgs.body.tworldRoomInviteWorldPush.name).ToString(), mgs.body.tworldRoomInviteWorldPush.level.ToString(),
        mgs.body.tworldRoomInviteWorldPush.vip.ToString()
        );
    }

    public void SetFightType(TeamFubenType type)
    {
        m_fightType = type;
    }
    public TeamFubenType GetFightType()
    {
        return m_fightType;
    }
    /// <summary>
    /// Decides whether SetBestActivityID scans from the equip or the pet base. Join handlers set it
    /// from the joined activity ID, and Reset sets it back to Equip.
    /// </summary>
    public TeamFubenType m_fightType = TeamFubenType.Equip;

    public void ClearRoomList()
    {
        m_roomList = new SCTWorldRoomList();
    }

    #endregion

    /// <summary>
    /// Returns the base ID only; selectable activity IDs start one above it.
    /// </summary>
    public int GetStartIDIndexByType(TeamFubenType type)
    {
        if (type == TeamFubenType.Equip)
        {
            return EQUIP_FUBEN;
        }
        else
        {
            return PET_FUBEN;
        }
    }

}
