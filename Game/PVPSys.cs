//<Summary>
//<para>竞技场系统,数据结构与逻辑系统必须分开</para>
//</Summary>
using System.Collections.Generic;
using tortador;
using zenrelin;

/// <summary>
/// Holds the client-side arena state: the latest arena data response, three opponent slots, the
/// selected duel and observe indices, the best-rank award push, reward items, remaining attempts
/// and a cooldown deadline. Init registers a handler for best-rank pushes. OpenPvpWin requests
/// arena data, and the response flows through OnRecvData into RestroeData, which updates attempts
/// and cooldown, then raises red-point events before the main window opens. The duel getters and
/// SendCheckResult all read m_enemyList at m_duelIndex, so SetDuelIndex must point at the fought
/// opponent first. SendCheckResult reports the outcome, stores the returned items and result, then
/// shows the result window.
/// </summary>
public class PVPSys : ISystem
{
    //<Summary>
    //<para>被挑战的人数据</para>
    //</Summary>
    public SCArenaDataRsp[] m_data = new SCArenaDataRsp[1];
    // OpenPvpInfoWin 的 state
    public static class infoType
    {
        /// <summary>
        /// Equals the state that OpenPvpInfoWin serves from the locally observed opponent, with no
        /// network request.
        /// </summary>
        public const int field = (int)PVPPlayerWindowState.Observe_Status;
        /// <summary>
        /// In OpenPvpInfoWin, state 2 requests details of the observed opponent with request type 1
        /// and opens jingji_sec_ui_window.
        /// </summary>
        public const int top3 = 2;
        /// <summary>
        /// Matches the fallback branch of OpenPvpInfoWin, which sends request type 7 with the given
        /// rid and zid.
        /// </summary>
        public const int archenemy = 7;
        /// <summary>
        /// State 8 sends request type 8 with the given rid and zid; like type 7, the result opens
        /// check_main_ui_window.
        /// </summary>
        public const int cross_enemy = 8;
    }
    //<Summary>
    //<para>一个匹配的挑战对象（对应竞技场3个人）</para>
    //</Summary>
    public class EnemyInfo
    {
        //<Summary>
        //<para>开始时间(匹配完成时的时间)</para>
        //</Summary>
        public float start_time;
        //<Summary>
        //<para>基础数据</para>
        //</Summary>
        public Opponent base_data;
        //<Summary>
        //<para>详细数据</para>
        //</Summary>
        public DetailInfo data;

        /// <summary>
        /// Clears the slot in place, so the object stays in m_enemyList and any reference to it
        /// sees the cleared fields.
        /// </summary>
        public void Reset()
        {
            start_time = 0f;
            base_data = null;
            data = null;
        }
    }
    //<Summary>
    //<para>3个挑战对象</para>
    //</Summary>
    public EnemyInfo[] m_enemyList = new PVPSys.EnemyInfo[3] { new EnemyInfo(), new EnemyInfo(), new EnemyInfo() };

    //<Summary>
    //<para>最佳排名</para>
    //</Summary>
    private SCArenaBestRankChangePush m_awardInfo;
    //<Summary>
    //<para>当前挑战的对手</para>
    //</Summary>
    private int m_duelIndex = 0;
    //<Summary>
    //<para>当前围观的对手 主界面3个对手中 目前选择的一个的下标</para>
    //</Summary>
    private int m_observeIndex = 0;
    //<Summary>
    //<para>物品</para>
    //</Summary>
    private List<CSItem> m_buffItems = new List<CSItem>();
    //<Summary>
    //<para>结果</para>
    //</Summary>
    public static bool m_needWin;
    /// <summary>
    /// Outcome code from SendCheckResult, stored when the finish response arrives and passed to the
    /// result window.
    /// </summary>
    private int m_result = 0;

    #region DataBase


    //<Summary>
    //<para>可用次数</para>
    //</Summary>
    private int m_availableTimes = 0;


    //<Summary>
    //<para>CD时间戳,两次被挑战的时间最小间隔时间(服务器时间)</para>
    //</Summary>
    private long m_cdTime = 0;

    #endregion


    /// <summary>
    /// Indexes without a range check, so m_duelIndex must be 0, 1 or 2.
    /// </summary>
    public EnemyInfo GetEnemyInfo()
    {
        return m_enemyList[m_duelIndex];
    }
    /// <summary>
    /// Every duel getter and SendCheckResult index m_enemyList with this value, so pass only 0 to
    /// 2.
    /// </summary>
    public void SetDuelIndex(int index)
    {
        m_duelIndex = index;
    }

    /// <summary>
    /// Builds the main weapon from the duel opponent's detail info, then replaces its look with the
    /// opponent's worn weapon avatar for that weapon's set; e.g. set 5 mapped to 1203 in avatarDic
    /// makes m_UseWeaponAvatarID 1203. info.data must already be filled.
    /// </summary>
    public EquipData GetEnemyWeapon()
    {
        EnemyInfo info = m_enemyList[m_duelIndex];
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        EquipData weapon_data = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, info.data);

        //修正Equipdata的武器外形ID
        Dictionary<int, int> avatarDic = WeaponAvatarSys.Instance.GetWearDicDetailInfo(info.data);
        // With no table data, or no worn avatar for the set, the weapon keeps its default look.
        if (weapon_data.m_tableData != null && avatarDic.ContainsKey(weapon_data.m_tableData.set))
            weapon_data.m_UseWeaponAvatarID = avatarDic[weapon_data.m_tableData.set];

        return weapon_data;
    }
    //获取配置表中 选定的对手的性别
    public int GetEnemySex()
    {
        EnemyInfo info = m_enemyList[m_duelIndex];
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        // Looks up the avatar table entry by the opponent's avatar id and reads its sex.
        ResAvatar avatar = (ResAvatar)resSys.GetEntry<ResAvatarList>(info.base_data.avtar);

        if (avatar == null)
        {
            //为空时默认给为男性
            return 1;
        }
        return avatar.sex;
    }

    /// <summary>
    /// Unchecked index, like GetEnemyInfo; m_observeIndex must be 0 to 2.
    /// </summary>
    public EnemyInfo GetObserveEnemy()
    {
        return m_enemyList[m_observeIndex];
    }
    public void SetObserveIndex(int index)
    {
        m_observeIndex = index;
    }
    /// <summary>
    /// Null until a best-rank push arrives, and again after ClearAwardInfo or Reset.
    /// </summary>
    public SCArenaBestRankChangePush GetAwardInfo()
    {
        return m_awardInfo;
    }
    public void ClearAwardInfo()
    {
        m_awardInfo = null;
    }
    /// <summary>
    /// Returns the held list itself; after a finish response it is the response's item list.
    /// </summary>
    public List<CSItem> GetBuffItems()
    {
        return m_buffItems;
    }

    /// <summary>
    /// 获取被挑战玩家的翅膀与时装增加的buff ID列表
    /// </summary>
    public List<int> GetWingAndClothesAddBuffID()
    {
        List<int> buffIDList = new List<int>();

        // Past the three slots it returns an empty list. Otherwise it builds a wing key from the
        // opponent's wing level and advance, and passes it with avatar data to CClothesSys.
        if (m_duelIndex < m_enemyList.Length)
        {
            ResWingID wingID = new ResWingID(m_enemyList[m_duelIndex].data.wing.lev, m_enemyList[m_duelIndex].data.wing.adv);

            buffIDList = CClothesSys.Instance.GetWingAndClothesAddBuffID(m_enemyList[m_duelIndex].data.avatar.pos_lev, m_enemyList[m_duelIndex].data.allAvatars, wingID);
        }

        return buffIDList;
    }

    public override void Init()
    {
        // The push handler is registered before base initialization runs.
        RegistBestRank();
        base.Init();
    }
    //<Summary>
    //<para>收到Rank包</para>
    //</Summary>
    public void OnRecvData(SCPackage msg)
    {
        // Packages without an arena data body are ignored and leave the previous state intact.
        if (msg.body == null) return;
        if (msg.body.arenaDataRsp == null) return;

        // Keeps only the latest response; IsAvailable reads its currRank.
        m_data[0] = msg.body.arenaDataRsp;
        //还原账户数据
        RestroeData(msg.body.arenaDataRsp);

        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        // IsAvailable runs after RestroeData, so the main-city red point reflects the attempts and
        // cooldown just received.
        eventSys.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ArenaSystem, GameRoot.GetGameSystem<PVPSys>().IsAvailable());
        eventSys.AddEvent(EEventType.UI_Msg_checkPvpRedPoint, null, null);
    }



    //<Summary>
    //<para>重置系统</para>
    //</Summary>
    public override void Reset()
    {
        base.Reset();
        m_data[0] = null;
        // Slots are reset in place rather than replaced, so objects already handed to
        // UITempDataPool are cleared too.
        for (int i = 0; i < m_enemyList.Length; ++i)
        {
            m_enemyList[i].Reset();
        }
        m_awardInfo = null;
        m_duelIndex = 0;
        m_observeIndex = 0;
        m_buffItems.Clear();
        m_result = 0;
        m_availableTimes = 0;
        m_cdTime = 0;
    }
    //<Summary>
    //<para>排名变化时,如果有奖励就会后台先推送奖励信息，然后PVP界面再读取</para>
    //</Summary>
    private void SetAwardInfo(SCPackage msg)
    {
        // Keeps the latest push until ClearAwardInfo or Reset; the PVP window reads it through
        // GetAwardInfo.
        if (msg.body == null) return;
        if (msg.body.arenaBestRankChangePush == null) return;
        m_awardInfo = msg.body.arenaBestRankChangePush;
    }
    private void RegistBestRank()
    {
        CNetSys NetSys = GameRoot.GetGameSystem<CNetSys>();
        NetSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ARENA_BESTRANK_CHANGE_PUSH, SetAwardInfo);
    }
    //<Summary>
    //<para>打开结果条</para>
    //</Summary>
    private void ShowPvpResult()
    {
        // The stored m_result is passed as the window's state.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_result_ui_window, RessType.RT_FightWindow, true, m_result);
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module53);
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module54);
    }

    //<Summary>
    //<para>发送'CS_LOGIC_CMD_ARENA_FINISH'(5511):被挑战完成,0安全，1逃跑，2被挑战者赢</para>
    //</Summary>
    public void SendCheckResult(int result)
    {
        // Cleared before sending, so a response without a finish body leaves no items from an
        // earlier fight.
        m_buffItems.Clear();
        CSPackageBody body = new CSPackageBody();
        body.arenaFinishReq = new CSArenaFinishReq();
        // The fight is identified by the duel opponent's rid and rank, so m_duelIndex must not
        // change between the fight and this call.
        body.arenaFinishReq.rid = m_enemyList[m_duelIndex].base_data.rid;
        body.arenaFinishReq.rank = m_enemyList[m_duelIndex].base_data.rank;
        body.arenaFinishReq.status = result;
        // The attribute check system adds its battle-over data to the request body before it is
        // sent.
        CAttCheckSys.Instance.HandleBattleOver(ref body);
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_FINISH, body, (msg) =>
        {
            if (msg != null && msg.body != null && msg.body.arenaFinishRsp != null)
            {
                m_buffItems = msg.body.arenaFinishRsp.additionalItems;
            }
            // Set even when the response is null or has no finish body, so the result window opens
            // in every case.
            m_result = result;
            ShowPvpResult();
        }, null, false);
    }

    //根据头像id读性别
    public int getPVPPlayerSex()
    {
        // Same lookup as GetEnemySex, including the fallback to 1 when the table has no entry.
        var avatarid = m_enemyList[m_duelIndex].base_data.avtar;
        ResAvatar serverdata = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(avatarid);
        if (serverdata == null)
        {
            //为空时默认给为男性
            return 1;
        }
        return serverdata.sex;
    }


    /// <summary>
    /// 还原数据
    /// </summary>
    public void RestroeData(SCArenaDataRsp data)
    {
        if (data == null)
        {
            return;
        }

        m_availableTimes = data.times;

        // Turns the relative CD into an absolute deadline: if now is 1000 and CDTime is 300,
        // m_cdTime becomes 1300, and IsCD stays true until then. Both values use the units of
        // GetCurrentDateTime.
        m_cdTime = (TimerSys.Instance.GetCurrentDateTime() + data.CDTime);
    }
    //重置cd时间
    public void ResetCDTime()
    {
        // A deadline equal to now ends the cooldown at once, because IsCD uses a strict less-than.
        m_cdTime = TimerSys.Instance.GetCurrentDateTime();
    }
    public bool IsCD()
    {
        if (TimerSys.Instance.GetCurrentDateTime() < m_cdTime)
        {
            return true;
        }

        return false;
    }

    public bool IsAvailable()
    {
        // Checks in order: unlock level reached, attempts above 0, cooldown passed, and a current
        // rank above 1. For example, 3 attempts, an expired cooldown and currRank 1 give false.
        // Before any data arrives, the rank check is skipped.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ArenaSystem))
        {
            if (m_availableTimes <= 0)
            {
                return false;
            }

            if (TimerSys.Instance.GetCurrentDateTime() < m_cdTime)
            {
                return false;
            }

            if ((m_data != null) && (m_data.Length > 0) && (m_data[0] != null) && (m_data[0].currRank <= 1))
            {
                return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// The window opens only after a response with arena data; any other response leaves it closed.
    /// </summary>
    public void OpenPvpWin()
    {
        //请求
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_DATA, null, (msg) =>
        {
            if (msg.body != null && msg.body.arenaDataRsp != null)
            {
                //接收消息
                OnRecvData(msg);
                //开启界面
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_main_ui_window, true, 0, "");
            }
        }, null, true);
    }

    public void OpenPvpInfoWin(int state, long rid = 0, int zid = 0)
    {
        PVPSys.EnemyInfo pvpInfoData = null;
        // Builds an opponent from SnatchSys's current enemy, with no request to the server.
        if (state == 4)        //焚决首领
        {
            var s = SnatchSys.Instance.CurEnemy;
            pvpInfoData = new PVPSys.EnemyInfo();
            pvpInfoData.base_data = new tortador.Opponent();
            pvpInfoData.base_data.avtar = s.record.avatar;
            pvpInfoData.base_data.fight = s.record.fight;
            pvpInfoData.base_data.level = s.record.level;
            pvpInfoData.base_data.name = s.record.name;
            pvpInfoData.base_data.guildName = s.record.gname;
            pvpInfoData.base_data.vip = s.record.vip;
            pvpInfoData.base_data.rank = 1;    //这个1 表示笼统第一，非指向第一名
            // The record's rid is cast to int.
            pvpInfoData.base_data.rid = (int)s.record.rid;
            pvpInfoData.data = s.detailInfo;
            UITempDataPool.InsetData(EnumUITempData.ETD_PvpInfo, pvpInfoData);
            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeopleZid, zid);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.jingji_sec_ui_window, true, state, "");
        }
        else if (state == (int)PVPPlayerWindowState.Observe_Status)
        {
            // Hands over the observed slot object itself, not a copy.
            pvpInfoData = GameRoot.GetGameSystem<PVPSys>().GetObserveEnemy();
            UITempDataPool.InsetData(EnumUITempData.ETD_PvpInfo, pvpInfoData);
            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeopleZid, zid);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.jingji_sec_ui_window, true, state, "");
        }
        else
        {
            CSPackageBody request = new CSPackageBody();
            request.arenaOpponentInfoReq = new CSArenaOpponentInfoReq();
            PVPSys.EnemyInfo enemy = null;

            // State 2 reuses the observed slot, so the response below overwrites that slot's data
            // and base_data.
            if (state == 2)
            {
                enemy = GameRoot.GetGameSystem<PVPSys>().GetObserveEnemy();
                request.arenaOpponentInfoReq.rid = enemy.base_data.rid;
                request.arenaOpponentInfoReq.type = 1;
            }
            else if (state == 8)
            {
                enemy = new PVPSys.EnemyInfo();
                request.arenaOpponentInfoReq.rid = rid;
                request.arenaOpponentInfoReq.type = 8;
                request.arenaOpponentInfoReq.zid = zid;
            }
            else
            {
                enemy = new PVPSys.EnemyInfo();
                request.arenaOpponentInfoReq.rid = rid;
                request.arenaOpponentInfoReq.type = 7;
                request.arenaOpponentInfoReq.zid = zid;
            }

            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_OPPONENT_INFO, request, (msg) =>
            {
                if (msg.body != null && msg.body.arenaOpponentInfoRsp != null)
                {
                    enemy.data = msg.body.arenaOpponentInfoRsp.detailInfo;
                    //显示排名
                    int tempRank = -1;
                    // Only state 2 has base_data here; new EnemyInfo objects leave tempRank at -1.
                    if (enemy.base_data != null && enemy.base_data.rank > 0)
                    {
                        tempRank = enemy.base_data.rank;
                    }
                    enemy.base_data = msg.body.arenaOpponentInfoRsp.basicInfo;
                    // Keeps the known rank when the server sends 0 or less; e.g. a slot rank of 15
                    // and a response rank of 0 gives 15.
                    if (tempRank > 0 && enemy.base_data.rank <= 0) enemy.base_data.rank = tempRank;

                    pvpInfoData = enemy;
                    UITempDataPool.InsetData(EnumUITempData.ETD_PvpInfo, pvpInfoData);
                    UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeopleZid, zid);
                    // State 2 opens the arena info window, while types 7 and 8 open the check
                    // window.
                    if (state == 2)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.jingji_sec_ui_window, true, state, "");
                    }
                    else
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, true, state, "");
                    }
                }
            }, null, true);
        }
    }

    /// <summary>
    /// Set and read by callers through SetTimeOutFlag and GetTimeOutFlag; Reset does not change it.
    /// </summary>
    private bool m_timeOutFlag = false;
    public void SetTimeOutFlag(bool flag)
    {
        m_timeOutFlag = flag;
    }
    public bool GetTimeOutFlag()
    {
        return m_timeOutFlag;
    }
}
