/*
 * Keeps the client-side state of the guild escort activity. It starts from a login snapshot, which
 * is replaced by a full data response, and it sends the network requests for starting an escort,
 * buying extra attempts, refreshing the carriage, and grabbing other players' carriages. Success
 * callbacks update the cached response fields locally, so counters and timers stay current without
 * another fetch. Carriage lists are kept in a dictionary keyed by -1 for the main list, 0 for the
 * grabber list, and guild id for guild lists. The player's own entry is removed and re-inserted
 * first in those lists whenever their escort state changes. The battle helpers need
 * InitEnemyPlayer to run first, because they all read the chosen opponent from EnemyPlayer.
 */
using tortador;
using zenrelin;
using System;
using System.Collections.Generic;
using UnityEngine;

public class YunBiaoSys : ISystem
{

    /*yunbiao版本数据打通*/
    public void InitLoginData(SCPackage msg)
    {
        // The login snapshot is only a fallback: the counter properties and CheckNeedRedPoint read
        // it only while m_data is still null, before the first full data response arrives.
        if (msg != null && msg.body != null && msg.body.guildEscortOnlineDataRsp != null)
        {
            m_loginData = msg.body.guildEscortOnlineDataRsp;
        }
    }

    /// <summary>
    /// Seconds a fetched carriage list counts as fresh; GetDoubleTimeStr also divides by this value
    /// as seconds per minute, so changing it changes that output too.
    /// </summary>
    private const int CacheHorseListTime = 60;
    /// <summary>
    /// Full escort data from the server; null until the first ReqYunBiaoInfo succeeds and again
    /// after Reset.
    /// </summary>
    private SCGuildEscortDataRsp m_data;
    private SCGuildEscortOnlineDataRsp m_loginData;
    /// <summary>
    /// Cached carriage lists: key -1 holds the main carriage list, key 0 the grabber list, and any
    /// other key a guild id.
    /// </summary>
    private Dictionary<int, HorseCache> m_guildCarriages = new Dictionary<int, HorseCache>();
    private static YunBiaoSys m_instance;
    private UnityEngine.Random m_random = new UnityEngine.Random();
    /// <summary>
    /// Returned by every MyCarriageInfo call, so the one object is inserted into several lists at
    /// once, and a change to it shows up in all of them.
    /// </summary>
    private CarriageInfo m_carriageInfo = new CarriageInfo();//自己的报名表

    public static YunBiaoSys Instance
    {
        get
        {
            return m_instance;
        }
    }

    public override void Init()
    {
        // The singleton is assigned before base.Init, so anything run during base initialisation
        // can already reach Instance.
        m_instance = this;
        base.Init();
        // The daily reset re-requests full data so the per-day counters match the server again.
        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, delegate (EEventType eventId, object p1, object p2)
        {
            ReqYunBiaoInfo();
        });
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_RECORD_PUSH, OnRecordPush);
    }

    private void OnRecordPush(SCPackage msg)
    {
        // Pushes that arrive before the first full data response are dropped, because there is no
        // record list to append to.
        if (m_data == null)
        {
            return;
        }
        // Flag 2 goes to the guild's records; any other flag is treated as a record about the
        // player's own carriage.
        if (msg.body.guildEscortRecordPushRsp.flag == 2)
        {
            m_data.guildRecords.Add(msg.body.guildEscortRecordPushRsp.record);
        }
        else
        {
            m_data.ownRecords.Add(msg.body.guildEscortRecordPushRsp.record);
            // Own records other than text 100939 count as a grab: both the response and the own
            // carriage entry get one more grabbed count, and a protection end time of now plus
            // config value 80121.
            if (msg.body.guildEscortRecordPushRsp.record.textID != 100939)
            {
                m_data.grabed_times = m_data.grabed_times + 1;
                m_carriageInfo.grabed_times = m_carriageInfo.grabed_times + 1;
                m_data.rest_protect_time = (int)((long)ConstantsData.GetValue(80121) + TimerSys.Instance.GetCurrentDateTime());
                m_carriageInfo.protect_time = (long)ConstantsData.GetValue(80121) + TimerSys.Instance.GetCurrentDateTime();

            }

        }
        // Re-applies the updated own entry to the cached lists before the UI is told to refresh
        // its records.
        RefreshMyInfo();
        EventSys.Instance.AddEvent(EEventType.YunBiao_RecordsRefresh);
        // Setting the grabber list's timer to zero makes GetGuildCarriageInfo(0) return null, so
        // the next reader has to fetch it again.
        if (m_guildCarriages.ContainsKey(0))
        {
            m_guildCarriages[0].m_timer.Value = 0;
        }

    }

    /// <summary>
    /// 这个用于运镖红点判断
    /// </summary>
    /// <returns></returns>
    public bool CheckNeedRedPoint()
    {
        // Before full data exists, only the login snapshot's reward flag and escort-times counter
        // are checked; the grab-time check needs the full data.
        if (m_data == null)
        {
            if(m_loginData == null)
            {
                return false;
            }
            if(m_loginData.is_reward == 1)
            {
                return true;
            }
            if (m_loginData.surplus_escort_times < 0)
            {
                return true;
            }
            return false;
        }


        if (m_data.is_reward == 1)
        {
            return true;
        }
        if (m_data.surplus_escort_times < 0)
        {
            return true;
        }
        // A grab hint only shows when attempts remain and IsGoodTime is true.
        if (MyRobTime > 0 && IsGoodTime())
        {
            return true;
        }
        return false;
    }

    private bool IsGoodTime()
    {
        // Adds the UTC offset to the current time and takes it modulo 86400 to get the local
        // second of the day; the result is true inside a double window or after second 72000,
        // which is 20:00.
        return CheckIsDoubleTime() || ((TimerSys.Instance.GetCurrentDateTimeLong() + TimerSys.Instance.UtcNeedSeconds()) % 86400) > 20 * 3600;
    }

    public override void Reset()
    {
        // Only the carriage caches and full data are cleared; m_loginData and m_carriageInfo keep
        // their values across a reset.
        base.Reset();
        m_guildCarriages.Clear();
        m_data = null;
    }

    #region EscortInfo
    /// <summary>
    /// 打开窗体
    /// </summary>
    public void OpenMainWindow()
    {
        // Without data, the window opens only after the fetch succeeds, so it never renders
        // against a null m_data.
        if (m_data == null)
        {
            ReqYunBiaoInfo(delegate (SCPackage msg)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yayun_main_ui_window, true);
            });
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yayun_main_ui_window, true);
        }
    }

    /// <summary>
    /// 不存在时需要还是用再拉去窗口打开
    /// </summary>
    /// <returns></returns>
    public void OpenYunBiaoBeginWindow()
    {
        // A failed carriage refresh leaves local data uncertain, so the data is fetched again
        // before the window opens, and the flag is cleared only after that succeeds.
        if(isReqRefreshCarriageFail)
        {
            ReqYunBiaoInfo(delegate (SCPackage msg)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yayun_begin_ui_window, true);
                isReqRefreshCarriageFail = false;
            });
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yayun_begin_ui_window, true);
        }
    }
    /// <summary>
    /// Only reads YaYunLeftTime, whose getter runs RefreshYunBiao, so this call can mark a finished
    /// escort as ready for reward.
    /// </summary>
    private void RegisterFinishTime()
    {
        //判断结束时间
        long leftTime = YaYunLeftTime;
    }

    private void FinishYunbiao()
    {
        // A start time of zero means no escort was started, so there is nothing to reward.
        if (m_data.escort_starttime != 0)
        {
            m_data.is_reward = 1;
            EventSys.Instance.AddEvent(EEventType.YunBiao_RedPoint);
        }
    }

    private void RefreshYunBiao()
    {
        if(m_data == null)
        {
            return;
        }
        // Only an escort not yet rewarded (state 0) is checked. For example, with a duration of
        // 1800, a start at 1000 and now at 2900, leftTime is -100 and the escort is marked
        // finished.
        if (m_data.is_reward == 0)
        {
            int maxTime = (int)ConstantsData.GetValue(80111);
            long curTime = TimerSys.Instance.GetCurrentDateTimeLong();
            long leftTime = maxTime - (curTime - m_data.escort_starttime);
            if (leftTime <= 0)
            {
                FinishYunbiao();
            }
        }
    }

    public void ClearYunBiao()
    {
        // Reward state 2 makes MyCarriageInfo return null, so the RefreshMyInfo call below only
        // removes the own entry from every list.
        m_data.is_reward = 2;
        m_data.carriage_type = 1;
        RefreshMyInfo();
        m_carriageInfo.protect_time = 0;
    }
    /// <summary>
    /// Set when a carriage refresh request fails; OpenYunBiaoBeginWindow reads it to decide whether
    /// to fetch again first.
    /// </summary>
    public bool isReqRefreshCarriageFail;
    public void ReqYunBiaoInfo(NetMsgCallBack cb = null)
    {
        CSPackageBody csBody = new CSPackageBody();
        // On success the data is stored first, then the caller's callback runs, and then the
        // success event fires, so both see the new m_data.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_DATA, csBody, delegate (SCPackage msg)
        {

            OnReqYunBiaoInfoSuc(msg);
            if (cb != null)
            {
                cb(msg);
            }
            EventSys.Instance.AddEvent(EEventType.YunBiao_SucessGetNet);
        }, OnReqYunBiaoInfoFailed);
    }
    /// <summary>
    /// 成功的回馈消息
    /// </summary>
    /// <param name="msg"></param>
    private void OnReqYunBiaoInfoSuc(SCPackage msg)
    {
        // Replaces all previous full data; earlier local changes to counters are dropped in favour
        // of the server's values.
        m_data = msg.body.guildEscortDataRsp;
        // Seeding Unity's random generator with the account id makes the shuffle below repeat the
        // same swaps for a list of the same length.
        UnityEngine.Random.seed = (int)CAccMgr.Instance.RID;
        CarriageInfo info = MyCarriageInfo();
        if (info != null)
        {
            m_data.carriageInfo.Add(info);
            // The player's own carriage always goes first. Everyone else gets a random order,
            // so the list is shuffled rather than sorted.
            ShuffleWithMineFirst(m_data.carriageInfo);
        }
        // Guild ranks are sorted ascending by rank number, so rank 1 comes first.
        m_data.guildRankInfo.Sort(delegate (GuildRankInfo rank1, GuildRankInfo rank2)
        {
            return rank1.rank - rank2.rank;
        });
        RegisterFinishTime();
    }

    /// <summary>
    /// Reads m_data through GetData, so this needs full data to be loaded.
    /// </summary>
    public int CurBuyRoboteTime()
    {
        return Instance.GetData().buy_times;

    }
    public int MaxBuyRoboteTime()
    {
        // Walks the purchase table for system 13, starting at the current count or at 1, and stops
        // at the first tier that is missing or needs a higher VIP level. For example, with
        // buy_times 2, tiers 2 and 3 allowed and tier 4 needing more VIP, it returns 3.
        int num = Instance.GetData().buy_times;
        if (num == 0)
        {
            num = 1;
        }
        BuytimesID id = new BuytimesID();
        while (true)
        {
            id.sys = 13;
            id.num = num;
            Buytimes lastData = (Buytimes)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuytimesList>(id);
            if (lastData == null)
            {
                if (num == 0)
                {
                    num = 0;
                }
                else
                {
                    num--;
                }
                return num;
            }
            else
            {
                if (lastData.vipneed > VipSys.Instance.GetCurrentVip().ID)
                {
                    if (num == 0)
                    {
                        num = 0;
                    }
                    else
                    {
                        num--;
                    }
                    return num;
                }
                num++;
            }

        }
    }
    private void OnReqYunBiaoInfoFailed()
    {

    }
    #region buy
    /// <summary>
    /// Caller's callback, kept so the purchase loop can pass it again on every repeat.
    /// </summary>
    NetMsgCallBack m_BuyQiangDuoCB;
    public void ReqBuyTimes(NetMsgCallBack cb = null)
    {
        // Only opens the diamond purchase popup; the actual request is sent from BuyCallback when
        // the popup confirms.
        m_BuyQiangDuoCB = cb;
        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_YaYunTime, 0, null, EnumUISounds.UI_Physical_Buy_1);
        BuyDiamondWindow.callback = BuyCallback;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
    }

    private void BuyCallback()
    {
        // Stops with a tip when the purchase count already equals the highest tier the VIP level
        // allows.
        if (Instance.CurBuyRoboteTime() == Instance.MaxBuyRoboteTime())
        {
            WindowRoot.ShowTips(TextData.GetText(100961));
            return;
        }
        BuytimesID id = new BuytimesID();
        id.sys = 13;
        // The price comes from the next tier, one above the current purchase count.
        id.num = Instance.GetData().buy_times + 1;
        zenrelin.Buytimes dataInfo = (zenrelin.Buytimes)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuytimesList>(id);

        if (PackSys.CreateInstance().GetDiamond() < dataInfo.coinnum)
        {
            WindowRoot.HandleDiamondNotEngough();
            return;
        }
        CSPackageBody csBody = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_BUY_TIMES, csBody, delegate (SCPackage msg)
        {
            OnReqBuyTimesSuc(msg);
            if (m_BuyQiangDuoCB != null)
            {
                m_BuyQiangDuoCB(msg);
            }
        }, OnReqBuyTimesFailed);
    }

    private void OnReqBuyTimesSuc(SCPackage msg)
    {
        // The bought attempt is added to both counters locally instead of fetching the data again.
        m_data.buy_times += 1;
        m_data.surplus_grab_times += 1;
        // Opens the purchase popup again with the same callback, so the player can keep buying
        // until BuyCallback hits the cap.
        Instance.ReqBuyTimes(m_BuyQiangDuoCB);
    }
    private void OnReqBuyTimesFailed()
    {

    }
    #endregion

    #region buyyayuntimes
    NetMsgCallBack m_BuyYaYunTimesCB;
    public int GetMaxYaYunTimesCanBuy()
    {
        // Same tier walk as MaxBuyRoboteTime, but over purchase system 16 and the escort purchase
        // count.
        int num = Instance.GetData().buy_escort_times;
        if (num == 0)
        {
            num = 1;
        }
        BuytimesID id = new BuytimesID();
        while (true)
        {
            id.sys = 16;
            id.num = num;
            Buytimes lastData = (Buytimes)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuytimesList>(id);
            if (lastData == null)
            {
                if (num == 0)
                {
                    num = 0;
                }
                else
                {
                    num--;
                }
                return num;
            }
            else
            {
                if (lastData.vipneed > VipSys.Instance.GetCurrentVip().ID)
                {
                    if (num == 0)
                    {
                        num = 0;
                    }
                    else
                    {
                        num--;
                    }
                    return num;
                }
                num++;
            }

        }
    }

    public int CurYaYunBuyTimes()
    {
        return GetData().buy_escort_times;
    }
    public Buytimes GetBuyYaYunTimesConfig()
    {
        // Looks up the table entry at the count GetMaxYaYunTimesCanBuy returns; null means no
        // entry exists for that count.
        int needCount = GetMaxYaYunTimesCanBuy();
        BuytimesID id = new BuytimesID();
        id.sys = 16;
        id.num = needCount;
        Buytimes dataInfo = (Buytimes)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuytimesList>(id);
        return dataInfo;
    }
    public void ReqBuyYaYunTimes(NetMsgCallBack cb = null)
    {
        m_BuyYaYunTimesCB = cb;
        Buytimes dataInfo = YunBiaoSys.Instance.GetBuyYaYunTimesConfig();
        // With no entry, the diamond popup is shown instead of the confirmation dialog.
        if (dataInfo == null)
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_YaBiaoTimes, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
            return;
        }
        // Opens a confirmation dialog whose text holds the entry's coin price; DoBuyYaYunTimes
        // runs only when the player confirms.
        HandleErrorWindow.m_contentID = -100;
        HandleErrorWindow.m_contentStr = TextData.GetText(100980, YunBiaoSys.Instance.GetBuyYaYunTimesConfig().coinnum.ToString());
        HandleErrorWindow.m_okCallBack = DoBuyYaYunTimes;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
    }

    private void DoBuyYaYunTimes(System.Object ob1 = null, System.Object ob2 = null)
    {
        SCGuildEscortDataRsp data;
        data = Instance.GetData();
        // Checks the cap again at confirm time, because the count may have changed while the
        // dialog was open.
        if (data.buy_escort_times >= Instance.GetMaxYaYunTimesCanBuy())
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_YaBiaoTimes, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
            return;
        }
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_BUY_ESCORTTIMES, null, delegate (SCPackage msg)
        {
            OnBuyYaYunTimesSuc(msg);
            if (m_BuyYaYunTimesCB != null)
            {
                m_BuyYaYunTimesCB(msg);
            }
        }, OnBuyYaYunTimesFail);
    }
    private void OnBuyYaYunTimesSuc(SCPackage msg)
    {
        // If full data is not loaded yet, the login snapshot's counters are increased instead, so
        // the counter properties show the purchase either way.
        if (NullUtil.IsNull(m_data))
        {
            m_loginData.buy_escort_times += 1;
            m_loginData.surplus_escort_times += 1;
            return;
        }
        m_data.buy_escort_times += 1;
        m_data.surplus_escort_times += 1;
    }
    private void OnBuyYaYunTimesFail()
    {

    }
    #endregion

    /// <summary>
    /// Type selects the kind of list: 2 and 4 replace a guild's cached list, 3 merges updated
    /// entries, and 1 updates the main list. Results go through OnReqCarriageInfoSuc, and failures
    /// mark the guild id as in error.
    /// </summary>
    public void ReqCarriageInfo(int type, int gid, long rid, NetMsgCallBack cb = null)
    {
        CSPackageBody csBody = new CSPackageBody();
        csBody.guildEscortCarriageInfoReq = new CSGuildEscortCarriageInfoReq();
        csBody.guildEscortCarriageInfoReq.type = type;
        csBody.guildEscortCarriageInfoReq.gid = gid;
        csBody.guildEscortCarriageInfoReq.rid = rid;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_CARRIAGE_INFO, csBody, delegate (SCPackage msg)
        {
            OnReqCarriageInfoSuc(gid, msg, type);
            if (cb != null)
            {
                cb(msg);
            }
        }, delegate ()
        {
            OnReqCarriageInfoFailed(gid);
        });
    }


    /// <summary>
    /// 自己的个人信息
    /// </summary>
    /// <returns></returns>
    private CarriageInfo MyCarriageInfo()
    {
        // Returns null unless an escort has been started and not yet rewarded; callers treat null
        // as "remove my entry".
        if (m_data == null)
        {
            return null;
        }
        if (m_data.is_reward != 0)
        {
            return null;
        }
        if (m_data.escort_starttime == 0)
        {
            return null;
        }
        CarriageInfo info = m_carriageInfo;
        info.avatar = CClothesSys.Instance.getCurClothesId();
        info.carriage_type = m_data.carriage_type;
        info.escort_start_time = m_data.escort_starttime;
        info.fight = CombatValue.GetCurrentTotalAttackCombat();
        if (GuildSys.Instance.CheckHasJoinGuild() && GuildSys.Instance.getGuildInfo() != null)
        {
            info.gid = GuildSys.Instance.getGuildInfo().id;
            // A guild level of 0 is shown as 1, in both the in-guild and no-guild branches.
            info.guild_level = m_data.guild_level == 0 ? 1 : m_data.guild_level;
            info.guildName = m_data.start_guildName;
        }
        else
        {
            info.gid = 0;
            info.guild_level = m_data.guild_level == 0 ? 1 : m_data.guild_level;
            info.guildName = m_data.start_guildName;
        }
        info.level = CAccMgr.Instance.Level;
        info.name = CAccMgr.Instance.Name;
        info.grabed_times = m_data.grabed_times;
        // The account id is cast to int here, while AddMyInfo and ShuffleWithMineFirst compare rid
        // with the account id directly.
        info.rid = (int)CAccMgr.Instance.RID;
        info.vip = VipSys.Instance.GetCurrentVip().ID;
        info.protect_time = m_data.rest_protect_time;
        return info;
    }
    /// <summary>
    /// 请求个人资料信息中为
    /// </summary>
    /// <param name="msg"></param>
    private void OnReqCarriageInfoSuc(int gid, SCPackage msg, int type)
    {
        // Types 2 and 4 store the response as the guild's list and restart its timer at
        // CacheHorseListTime; when it is the player's own guild, the own entry is re-applied.
        if (type == 2 || type == 4)
        {
            List<CarriageInfo> infoList = msg.body.guildEscortCarriageInfoRsp.infos;
            //防止刷新太过频繁
            if (m_guildCarriages.ContainsKey(gid))
            {
                HorseCache cache = m_guildCarriages[gid];
                cache.m_timer.Value = CacheHorseListTime;
                m_guildCarriages[gid].m_list = infoList;
            }
            else
            {
                HorseCache cache = new HorseCache();
                cache.m_list = infoList;
                cache.m_timer = new TimeValue();
                cache.m_timer.Value = CacheHorseListTime;
                m_guildCarriages.Add(gid, cache);
            }
            if (GuildSys.Instance.CheckHasJoinGuild() && GuildSys.Instance.getGuildInfo().id == gid)
            {
                RefreshMyInfo();
            }
        }
        else if (type == 3)
        {
            // Type 3 only patches a list that is already cached: each returned entry replaces the
            // cached entry with the same rid. If it is the current opponent, EnemyPlayer is
            // rebuilt from the new data.
            if (m_guildCarriages.ContainsKey(gid))
            {
                HorseCache cache = m_guildCarriages[gid];
                for (int i = 0; i < msg.body.guildEscortCarriageInfoRsp.infos.Count; i++)
                {
                    CarriageInfo myinfo = cache.m_list.Find(delegate (CarriageInfo carriage)
                    {
                        return carriage.rid == msg.body.guildEscortCarriageInfoRsp.infos[i].rid;
                    });
                    cache.m_list.Remove(myinfo);
                    cache.m_list.Add(msg.body.guildEscortCarriageInfoRsp.infos[i]);
                    if (EnemyPlayer != null && EnemyPlayer.m_record.rid == msg.body.guildEscortCarriageInfoRsp.infos[i].rid)
                    {
                        InitEnemyPlayer(msg.body.guildEscortCarriageInfoRsp.infos[i]);
                    }
                }
            }
        }
        else if (type == 1)
        {
            // Type 1 only changes a main list that is already cached (key -1), replacing its
            // content with the response; RefreshMyInfo then runs either way.
            if (m_guildCarriages.ContainsKey(-1))
            {
                //防止刷新太过频繁
                if (m_guildCarriages.ContainsKey(-1))
                {
                    HorseCache cache = m_guildCarriages[gid];
                    cache.m_timer.Value = CacheHorseListTime;
                    m_guildCarriages[-1].m_list = msg.body.guildEscortCarriageInfoRsp.infos;
                    cache.m_timer.Value = CacheHorseListTime;
                }
                else
                {

                    HorseCache cache = new HorseCache();
                    cache.m_list = msg.body.guildEscortCarriageInfoRsp.infos;
                    cache.m_timer = new TimeValue();
                    cache.m_timer.Value = CacheHorseListTime;
                    m_guildCarriages.Add(-1, cache);
                }
            }
            RefreshMyInfo();
        }


    }

    private void RefreshMyInfo()
    {
        // The own entry goes into the cached main list if there is one, otherwise into
        // m_data.carriageInfo. This needs m_data to be non-null when key -1 is absent.
        if (m_guildCarriages.ContainsKey(-1))
        {
            AddMyInfo(m_guildCarriages[-1].m_list, MyCarriageInfo());
        }
        else
        {
            AddMyInfo(m_data.carriageInfo, MyCarriageInfo());
        }

        // For a guild member, the own entry is also placed in the guild's list. An empty guild
        // cache is created when none exists, so the entry is never lost.
        if (GuildSys.Instance.CheckHasJoinGuild())
        {
            int gid = GuildSys.Instance.getGuildInfo().id;
            List<CarriageInfo> m_carries = null;
            if (m_guildCarriages.ContainsKey(gid))
            {
                m_carries = m_guildCarriages[gid].m_list;
            }
            else
            {
                HorseCache cache = new HorseCache();
                cache.m_list = new List<CarriageInfo>();
                cache.m_timer = new TimeValue();
                cache.m_timer.Value = CacheHorseListTime;
                m_carries = cache.m_list;
                m_guildCarriages.Add(gid, cache);
            }
            AddMyInfo(m_carries, MyCarriageInfo());
        }
    }

    /// <summary>
    /// 扰乱自己的信息
    /// </summary>
    /// <returns></returns>
    private void AddMyInfo(List<CarriageInfo> list, CarriageInfo carriaeInfo)
    {
        // Any previous own entry is removed first, so the list never holds two entries for the
        // player; if none is found, the Remove call does nothing.
        CarriageInfo myinfo = list.Find(delegate (CarriageInfo ca)
    {
        return ca.rid == CAccMgr.Instance.RID;
    });
        list.Remove(myinfo);
        // With null input, the method stops after the removal, which takes the player out of the
        // list.
        if (carriaeInfo == null)
        {
            return;
        }
        //加入自己的数据
        list.Add(carriaeInfo);
        ShuffleWithMineFirst(list);
    }

    private void ShuffleWithMineFirst(List<CarriageInfo> list)
    {
        // Fisher–Yates shuffle from the end: Unity's Range with int arguments excludes the upper
        // bound, so j falls in 0..i. For three items, i=2 picks j from 0–2 and i=1 picks j from
        // 0–1.
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            CarriageInfo tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
        int mine = list.FindIndex(delegate (CarriageInfo c)
        {
            return c.rid == CAccMgr.Instance.RID;
        });
        // Index 0 needs no move and -1 means the player is not in the list, so only a positive
        // index is moved to the front.
        if (mine > 0)
        {
            CarriageInfo me = list[mine];
            list.RemoveAt(mine);
            list.Insert(0, me);
        }
    }

    public List<CarriageInfo> GetGuildCarriageInfo(int gid)
    {
        // The first read of -1 or 0 adds a cache entry that holds the same list object as m_data,
        // so later edits through either one reach both.
        if (gid == -1 && !m_guildCarriages.ContainsKey(gid))
        {
            HorseCache cache = new HorseCache();
            cache.m_list = m_data.carriageInfo;
            cache.m_timer = new TimeValue();
            cache.m_timer.Value = CacheHorseListTime;
            m_guildCarriages.Add(gid, cache);
            return m_data.carriageInfo;
        }

        if (gid == 0 && !m_guildCarriages.ContainsKey(gid))
        {
            HorseCache cache = new HorseCache();
            cache.m_list = m_data.grabberInfos;
            cache.m_timer = new TimeValue();
            cache.m_timer.Value = CacheHorseListTime;
            m_guildCarriages.Add(gid, cache);
            return m_data.grabberInfos;
        }
        if (m_guildCarriages != null && m_guildCarriages.ContainsKey(gid))
        {
            // An errored guild returns an empty list, not null, so the caller does not request
            // again.
            if(m_guildCarriages[gid].m_error)
            {
                return new List<CarriageInfo>();
            }
            // Null comes back when there is no cache or its timer has reached zero; the caller is
            // then expected to call ReqCarriageInfo.
            if (m_guildCarriages[gid].m_timer.Value > 0)
            {
                return m_guildCarriages[gid].m_list;
            }
        }
        return null;
    }

    private void OnReqCarriageInfoFailed(int gid)
    {
        // Keys 0 and -1 are filled from m_data, so no error is recorded for them.
        if (gid == 0 || gid == -1)
        {
            return;
        }
        HorseCache cache = null;
        if (m_guildCarriages.ContainsKey(gid))
        {
            cache = m_guildCarriages[gid];
        }
        else
        {
            cache = new HorseCache();
            cache.m_list = new List<CarriageInfo>();//放置请求多次
            m_guildCarriages.Add(gid, cache);
        }
        cache.m_error = true;
    }
    #region 保险
    /// <summary>
    /// 这个本来应该走服务器，但是自己点击的时候就赋值，下次打开窗口通过当前的key就会开启
    /// 这里主要是记录一个当前默认开关状态，保险这块不知道会不会达到什么效果
    /// </summary>
    public bool CurYaYunIsUseInsurance
    {
        get
        {
            // Reads the insurance flag from full data first, then from the login snapshot, and is
            // false when neither exists.
            if (m_data != null)
            {
                return m_data.insurance;
            }
            if (m_loginData != null)
            {
                return m_loginData.insurance;
            }
            return false;
        }
    }

    /// <summary>
    /// Writes only to the source CurYaYunIsUseInsurance will read, so the two stay consistent.
    /// </summary>
    private void SetMyInsurance(bool useInsurance)
    {
        if (m_data != null)
        {
            m_data.insurance = useInsurance;
            return;
        }
        if (m_loginData != null)
        {
            m_loginData.insurance = useInsurance;
            return;
        }
    }
    #endregion
    public void ReqStart(bool useInsurance, NetMsgCallBack cb = null)
    {
        CSPackageBody csBody = new CSPackageBody();
        csBody.guildEscortStartReq = new CSGuildEscortStartReq();
        csBody.guildEscortStartReq.insurance = useInsurance;
        // The local flag is set before the request is sent, so it keeps the player's choice even
        // if the start fails.
        SetMyInsurance(useInsurance);
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_START, csBody, delegate (SCPackage msg)
        {
            OnReqStartSuc(msg);
            if (cb != null)
            {
                cb(msg);
            }
        }, false, OnReqStartFailed);
    }
    private void OnReqStartSuc(SCPackage msg)
    {
        // Without full data the success is not mirrored locally; the counters update only on the
        // next fetch.
        if (m_data == null)
        {
            return;
        }
        DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_YaBiao);
        // Mirrors the server's start locally: start time now, one escort used, reward state 0, and
        // the grab count reset. The guild name and level are captured at start time and used later
        // by MyCarriageInfo and EscortHorse.
        m_data.escort_starttime = TimerSys.Instance.GetCurrentDateTimeLong();
        m_data.escort_times += 1;
        m_data.surplus_escort_times -= 1;
        m_data.is_reward = 0;
        m_data.grabed_times = 0;
        m_data.guild_level = 1;
        m_data.start_guildName = "";
        if (GuildSys.Instance.CheckHasJoinGuild() && GuildSys.Instance.getGuildInfo() != null)
        {
            m_data.start_guildName = GuildSys.Instance.getGuildInfo().name;
            m_data.guild_level = GuildSys.Instance.getGuildInfo().level;
        }
        RefreshMyInfo();
        EventSys.Instance.AddEvent(EEventType.YunBiao_Start, 2);
        RegisterFinishTime();
    }
    private void OnReqStartFailed(SCPackage msg)
    {
        // Hitting the escort limit means local counters are stale, so full data is fetched again
        // to resync.
        if (msg.head.errno == CS_ERRNO.ERRNOR_GUILD_ESCORT_TIMES_LIMIT)
        {
            ReqYunBiaoInfo();
        }
    }
    #region refresh
    public void ReqRefreshCarriage(NetMsgCallBack cb = null)
    {
        CSPackageBody csBody = new CSPackageBody();
        // Uses WindowRoot.SendNetRequest with extra flags, unlike most requests here, which use
        // CNetSys directly.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_REFRESH_CARRIAGE, csBody, delegate (SCPackage msg)
        {
            OnReqRefreshCarriageSuc(msg);
            if (cb != null)
            {
                cb(msg);
            }
        }, OnReqRefreshCarriageFailed, true, false, true);
    }
    private void OnReqRefreshCarriageSuc(SCPackage msg)
    {
        // Status 1 upgrades the carriage type by one, capped at 5; for example 4 becomes 5, and 5
        // stays 5.
        if (msg.body.guildEscortRefreshCarriageRsp.status == 1)
        {
            if (m_data.carriage_type < 5)
            {
                m_data.carriage_type = m_data.carriage_type + 1;
            }
        }
    }
    private void OnReqRefreshCarriageFailed()
    {
        // OpenYunBiaoBeginWindow reads this flag and fetches data again before opening.
        isReqRefreshCarriageFail = true;
    }
    #endregion

    #region QIangBiao 
    public void ReqGrabStart(int type, NetMsgCallBack cb = null)
    {
        CSPackageBody csBody = new CSPackageBody();
        csBody.guildEscortGrabStartReq = new CSGuildEscortGrabStartReq();
        csBody.guildEscortGrabStartReq.type = type;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_GRAB_START, csBody, delegate (SCPackage msg)
        {
            OnReqGrabStartSuc(msg);
            if (cb != null)
            {
                cb(msg);
            }
        }, OnReqGrabStartFailed);
    }
    private void OnReqGrabStartSuc(SCPackage msg)
    {
        DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_QiangBiaoTimes);
    }
    private void OnReqGrabStartFailed()
    {

    }
    public void ReqGrabFinish(int status, NetMsgCallBack cb = null)
    {
        CSPackageBody csBody = new CSPackageBody();
        csBody.guildEscortGrabFinishReq = new CSGuildEscortGrabFinishReq();

        csBody.guildEscortGrabFinishReq.status = status;
        // HandleBattleOver gets the request body by reference before sending, so it can add its
        // battle-check data to the finish request.
        CAttCheckSys.Instance.HandleBattleOver(ref csBody);
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_GRAB_FINISH, csBody, delegate (SCPackage msg)
        {
            OnReqGrabFinishSuc(msg);
            if (cb != null)
            {
                cb(msg);
            }
        }, OnReqGrabFinishFailed);
    }
    private void OnReqGrabFinishSuc(SCPackage msg)
    {


    }
    private void OnReqGrabFinishFailed()
    {

    }
    #endregion

    #endregion

    #region readAPI
    public SCGuildEscortDataRsp GetData()
    {
        return m_data;
    }
    /// <summary>
    /// 按照时间算出返回状态
    /// </summary>
    /// <returns></returns>
    public bool CheckIsSelfYunBiao()
    {
        // Depends on time, not on a server flag: true only while GetYunBiaoLeftTime is above zero.
        return GetYunBiaoLeftTime() > 0;
    }
    public long GetYunBiaoLeftTime()
    {
        // Returns 0 for no data, no start, or an escort already finished or rewarded; otherwise
        // returns the configured duration 80111 minus the elapsed seconds.
        if (m_data == null)
        {
            return 0;
        }
        if (m_data.escort_starttime == 0)
        {
            return 0;
        }
        if (m_data.is_reward != 0)
        {
            return 0;
        }
        int maxTime = (int)ConstantsData.GetValue(80111);
        long curTime = TimerSys.Instance.GetCurrentDateTimeLong();
        long leftTime = maxTime - (curTime - m_data.escort_starttime);
        if (leftTime <= 0)
        {
            return 0;
        }
        return leftTime;
    }
    public bool CheckIsDoubleTime(long time = 0)
    {
        // Checks both configured windows; a time of 0 means "now".
        return CheckIsDoubleTime(1, time) || CheckIsDoubleTime(2, time);
    }

    /// <summary>
    /// Index 1 uses config ids 80101 and 80102 and index 2 uses 80103 and 80104, each read as a
    /// second of the day.
    /// </summary>
    public bool CheckIsDoubleTime(int index, long time)
    {
        int guildTime1;
        int guildTime2;
        GetDoubleTimeID(index, out guildTime1, out guildTime2);
        int from = (int)ConstantsData.GetValue(guildTime1);
        int to = (int)ConstantsData.GetValue(guildTime2);
        return CheckIsDoubleTime(from, to, time);
    }


    private bool CheckIsDoubleTime(int from, int to, long curTime = 0)
    {
        // Both branches turn the time into a local second of the day: add the UTC offset, then
        // take it modulo 86400.
        if (curTime == 0)
        {
            curTime = TimerSys.Instance.GetCurrentDateTimeLong() + TimerSys.Instance.UtcNeedSeconds();
            curTime = curTime % (24 * 3600);
        }
        else
        {
            curTime += TimerSys.Instance.UtcNeedSeconds();
            curTime = curTime % (24 * 3600);
        }
        // When from is greater than to, the window wraps past midnight. With from 79200 and to
        // 7200, a time of 3600 gives true and 36000 gives false. Both bounds are inclusive.
        if (from > to)
        {
            return !(curTime < from && curTime > to);
        }
        else
        {
            return !(curTime < from || curTime > to);
        }
    }
    /// <summary>
    /// 获取加倍时间
    /// </summary>
    /// <param name="index">第几个加倍规则</param>
    /// <returns></returns>
    public string GetDoubleTimeStr(int index)
    {
        int guildTime1;
        int guildTime2;
        GetDoubleTimeID(index, out guildTime1, out guildTime2);
        int from = (int)ConstantsData.GetValue(guildTime1);
        int to = (int)ConstantsData.GetValue(guildTime2);
        return GetDoubleTimeStr(from, to);
    }
    /// <summary>
    /// 获取离得最近的，之后显示出加倍
    /// </summary>
    /// <returns></returns>
    public int LeftBeginDoubleTime()
    {
        // Runs RefreshYunBiao first, so calling this also flags an expired escort for reward.
        RefreshYunBiao();
        // Returns the large value 1000000 when feature 47 is still locked or no window is coming,
        // so callers can treat it as "none".
        if (OpenFunctionAdvanceSys.Instance.GetFunctionByID(47).ConditionLevel > CAccMgr.Instance.Level)//没开启直接就不管
        {
            return 1000000;
        }
        if (CheckIsDoubleTime())
        {
            return 0;
        }
        // Window 1 wins when both windows start soon, even if window 2 starts earlier.
        int time1 = LeftDoubleStartTime(1);
        int time2 = LeftDoubleStartTime(2);
        if (time1 == -1)
        {
            if (time2 == -1)
            {
                return 1000000;
            }
            else
            {
                return time2;
            }
        }
        return time1;
    }
    private int LeftDoubleStartTime(int index)
    {
        int guildTime1;
        int guildTime2;
        GetDoubleTimeID(index, out guildTime1, out guildTime2);
        int end = (int)ConstantsData.GetValue(guildTime1);
        // Gives the seconds until the window's start second today, or -1 if the start has passed
        // or lies more than config value 80123 seconds ahead.
        long curTime = TimerSys.Instance.GetCurrentDateTimeLong() + TimerSys.Instance.UtcNeedSeconds();
        curTime = curTime % (24 * 3600);
        if (curTime > end)
        {
            return -1;
        }
        if (end - curTime > (long)ConstantsData.GetValue(80123))
        {
            return -1;
        }
        return (int)(end - curTime);

    }
    /// <summary>
    /// Formats a seconds count with the shared short time helper.
    /// </summary>
    public string ToShortString(int times)
    {
        return TortaDorTools.GetSecToShortStr(times);
    }

    /// <summary>
    /// 时间转换为小时
    /// </summary>
    /// <returns></returns>
    private string GetDoubleTimeStr(int from, int to)//范围转换
    {
        // Splits seconds of the day into hours and minutes and pads only the minutes: for 73800
        // and 75600 it gives "20:30-21:00", and 33000 gives "9:10".
        int beginHour = from / 3600;
        int beginMin = from % 3600 / CacheHorseListTime;
        int endHour = to / 3600;
        int endMin = to % 3600 / CacheHorseListTime;
        string beginMinStr = beginMin.ToString();
        if (beginMinStr.Length <= 1)
        {
            beginMinStr = "0" + beginMinStr;
        }
        string endMinStr = endMin.ToString();
        if (endMinStr.Length <= 1)
        {
            endMinStr = "0" + endMinStr;
        }
        string str = beginHour + ":" + beginMinStr + "-" + endHour + ":" + endMinStr;
        return str;
    }

    private void GetDoubleTimeID(int index, out int id1, out int id2)
    {
        // Any index other than 1 or 2 leaves both ids at 0.
        id1 = 0;
        id2 = 0;
        if (index == 1)
        {
            id1 = 80101;
            id2 = 80102;
        }
        else if (index == 2)
        {
            id1 = 80103;
            id2 = 80104;
        }
    }

    public GuildEscortRecord GetOwnRecord(int index)
    {
        if (m_data == null)
        {
            return null;
        }
        // An index past the end returns null instead of throwing.
        if (m_data.ownRecords.Count <= index)
        {
            return null;
        }
        return m_data.ownRecords[index];
    }

    public bool CheckHasAward()
    {
        // Reward state 1 means finished and not yet claimed; 0 is running and 2 is claimed or
        // cleared.
        return (m_data != null && m_data.is_reward == 1);
    }

    public int GetEnemyCount()
    {
        if (m_data == null || m_data.grabberInfos == null)
        {
            return 0;
        }
        return m_data.grabberInfos.Count;
    }
    public static int YunBiaoGuildExp = 100100;
    public static int YunBiaoPointID = 100260;
    public static int YunBiaoHorseStartId = 99804;

    public ResItem GetHorseItem(int index)
    {
        // Carriage items are read as consecutive item ids starting at 99804, offset by the index.
        return ResourceSys.Instance.GetEntry<ResItemsList>(YunBiaoHorseStartId + index) as ResItem;
    }

    public int GetMaxRobedTime()
    {
        return (int)ConstantsData.GetValue(80113);
    }

    public ResEscort EscortHorse
    {
        get
        {
            // A carriage type of -1 means no carriage; otherwise the type is a 1-based index into
            // the guild level's escort array.
            if (m_data == null || m_data.carriage_type == -1)
            {
                return null;
            }
            // The level-1 guild row is used when the stored guild level has no row.
            ResGuild res = ResourceSys.Instance.GetEntry<ResGuildList>(m_data.guild_level) as ResGuild;
            if (res == null)
            {
                res = ResourceSys.Instance.GetEntry<ResGuildList>(1) as ResGuild;
            }
            return res.escort[m_data.carriage_type - 1];
        }
    }
    public long YaYunLeftTime
    {
        get
        {
            // Reading this property also marks an expired escort for reward through
            // RefreshYunBiao.
            RefreshYunBiao();
            return GetYunBiaoLeftTime();
        }
    }
    public int QuickYayunDiamond
    {
        get
        {
            if (m_data == null)
            {
                return 0;
            }
            // The full price is config value 80123 plus the carriage type (type 2 reads 80125) and
            // is scaled by the remaining share of the duration: with a price of 100 and 900 of
            // 1800 seconds left, the result is 50.
            float singleValue = (int)ConstantsData.GetValue(80123 + m_data.carriage_type);
            return (int)(singleValue * YaYunLeftTime / ConstantsData.GetValue(80111));//除以时间单位
        }
    }

    public int MyRobTime
    {
        get
        {
            // Like the counter properties below, prefers full data, falls back to the login
            // snapshot, and returns 0 when neither exists.
            if (m_data != null)
            {
                return m_data.surplus_grab_times;
            }
            if (m_loginData != null)
            {
                return m_loginData.surplus_grab_times;
            }
            return 0;
        }
    }

    public int MyRobBuyTime
    {
        get
        {
            if (m_data != null)
            {
                return m_data.buy_times;
            }
            if (m_loginData != null)
            {
                return m_loginData.buy_times;
            }
            return 0;
        }
    }

    public int MyRobUsedTime
    {
        get
        {
            if (m_data != null)
            {
                return m_data.grab_times;
            }
            if (m_loginData != null)
            {
                return m_loginData.grab_times;
            }
            return 0;
        }
    }

    public int YaYunTime
    {
        get
        {
            if (m_data != null)
            {
                return m_data.surplus_escort_times;
            }
            if (m_loginData != null)
            {
                return m_loginData.surplus_escort_times;
            }
            return 0;
        }
    }
    public int YaYunUsedTime
    {
        get
        {
            if (m_data != null)
            {
                return m_data.escort_times;
            }
            if (m_loginData != null)
            {
                return m_loginData.escort_times;
            }
            return 0;
        }
    }

    public int EscortHorseId
    {
        // Reads m_data directly, so it needs full data to be loaded.
        get { return m_data.carriage_type; }
    }
    /// <summary>
    /// 产出惩罚
    /// </summary>
    /// <param name="enemyCP"></param>
    private void HandleYunBiaoHPScale(int enemyCP, ref CreatureData enemyData)
    {
        // The player's power is the total attack value with the used card team's value swapped for
        // the fight card team's value.
        int myCP = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat) + CombatValue.GetCurrentFightCardTeamCombat();
        // The power ratio is clamped between config values 180007 and 180008 and raised to the
        // power of 50024. With 12000 against 10000, a ratio of 1.2 stays 1.2 if the bounds are 0.5
        // and 2 and the exponent is 1.
        float cpDelta = myCP * 1.0f / enemyCP;
        cpDelta = Mathf.Max(ConstantsData.GetValue(180007), cpDelta);
        cpDelta = Mathf.Min(ConstantsData.GetValue(180008), cpDelta);
        cpDelta = Mathf.Pow(cpDelta, ConstantsData.GetValue(50024));
        float hpValue = 1;
        if (EnemyPlayer != null)
        {
            // The HP factor comes from the suppression row for the higher of the two levels,
            // capped at 100; with no opponent it stays 1.
            int lvValue = Mathf.Min(Mathf.Max(EnemyPlayer.m_record.level, CAccMgr.Instance.Level), 100);
            ResScoreSuppress res = ResourceSys.Instance.GetEntry<ResScoreSuppressList>(lvValue) as ResScoreSuppress;
            hpValue = res.Hpcoef;
        }
        //这里并没有在决斗场怪物那边做简略操作，只是做了逻辑计算，没有做实际值的判定
        CPlayer.GetSelf().m_maxHP.m_totalScale = hpValue * cpDelta;
        CPlayer.GetSelf().m_currentHP = (long)CPlayer.GetSelf().m_maxHP.m_totalValue;//置篮自己
        enemyData.m_maxHP.m_totalScale = hpValue / cpDelta;
        enemyData.m_currentHP = (long)enemyData.m_maxHP.m_totalValue;
    }

    public List<GuildEscortRecord> CurYaYunEscortList
    {
        get
        {
            if (m_data == null || m_data.carriage_type == -1)
            {
                return new List<GuildEscortRecord>();
            }
            var listRecord = new List<GuildEscortRecord>();
            for (int i = 0; i < m_data.ownRecords.Count; i++)
            {
                // Only records newer than the current escort's start are returned, so earlier
                // escorts' history is left out.
                if (m_data.escort_starttime < m_data.ownRecords[i].time)
                {
                    listRecord.Add(m_data.ownRecords[i]);
                }

            }
            return listRecord;
        }
    }

    public List<GuildEscortRecord> CurYayunLoseEscortList
    {
        get
        {
            if (m_data == null || m_data.carriage_type == -1)
            {
                return new List<GuildEscortRecord>();
            }
            var listRecord = new List<GuildEscortRecord>();
            for (int i = 0; i < m_data.ownRecords.Count; i++)
            {
                // Also requires at least one item, keeping only records in which goods were taken.
                if (m_data.escort_starttime < m_data.ownRecords[i].time && m_data.ownRecords[i].items.Count != 0)
                {
                    listRecord.Add(m_data.ownRecords[i]);
                }
            }
            return listRecord;
        }
    }

    #region battle
    YunBiaoPlayer m_YunbiaoPlayer;

    public YunBiaoPlayer EnemyPlayer
    {
        get { return m_YunbiaoPlayer; }
    }
    public void InitEnemyPlayer(CarriageInfo info)
    {
        // Each call builds a new YunBiaoPlayer holding only the given record; anything set on the
        // previous one, such as m_detailInfo, is not carried over.
        m_YunbiaoPlayer = new YunBiaoPlayer();
        m_YunbiaoPlayer.m_record = info;
    }
    private bool m_isInBattle = false;

    private void InitBattle()
    {

    }
    public void SendBattleStart(int startType, Action<SCPackage> action, Action errorAction = null)
    {
        CSPackageBody csBody = new CSPackageBody();
        csBody.guildEscortGrabStartReq = new CSGuildEscortGrabStartReq();
        csBody.guildEscortGrabStartReq.type = startType;
        // EnemyPlayer must already be set, since its record supplies the opponent id.
        csBody.guildEscortGrabStartReq.opprid = EnemyPlayer.m_record.rid;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_GRAB_START, csBody, delegate (SCPackage msg)
        {
            // On success the grab is counted locally, with one more used and one fewer left.
            Instance.GetData().grab_times += 1;
            Instance.GetData().surplus_grab_times -= 1;
            if (!NullUtil.IsNull(action))
            {
                action(msg);
            }
        }, delegate ()
        {
            // On failure the opponent's entry is fetched again with type 3, which patches the
            // cache and EnemyPlayer; errorAction runs only after that refresh succeeds.
            YunBiaoSys.Instance.ReqCarriageInfo(3, EnemyPlayer.m_record.gid, EnemyPlayer.m_record.rid, delegate (SCPackage tempMsg)
            {
                if (!NullUtil.IsNull(errorAction))
                {
                    errorAction();
                }
            });
        });
    }
    private YunBiaoAward m_fishRsp;
    public int EnemyAvatar
    {
        get { return EnemyPlayer.m_record.avatar; }
    }
    public DetailInfo EnemyDetailInfo
    {
        get { return EnemyPlayer.m_detailInfo; }
    }
    public YunBiaoAward YunbiaoAward 
    {
        get{ return m_fishRsp; }
        set { m_fishRsp = value; }
    }

    public void SendBattleResult(int result, Action<SCPackage> action, Action errorAction)
    {
        CSPackageBody csBody = new CSPackageBody();
        csBody.guildEscortGrabFinishReq = new CSGuildEscortGrabFinishReq();
        csBody.guildEscortGrabFinishReq.status = result;
        csBody.guildEscortGrabFinishReq.rid = EnemyPlayer.m_record.rid;
        CAttCheckSys.Instance.HandleBattleOver(ref csBody);
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_GRAB_FINISH, csBody, delegate (SCPackage msg)
        {
            // Stores the normal and extra item lists for the result screen; a reply without a
            // finish body clears the award to null.
            if (msg.body != null && msg.body.guildEscortGrabFinishRsp != null)
            {
                m_fishRsp = new YunBiaoAward();
                m_fishRsp.m_list = msg.body.guildEscortGrabFinishRsp.items;
                m_fishRsp.m_extraList = msg.body.guildEscortGrabFinishRsp.extraitems;
            }
            else
            {
                m_fishRsp = null;
            }
            // Result 1 also updates the opponent's cached record with one more grab and a new
            // protection end of now plus config value 80121.
            if (result == 1)
            {
                Instance.EnemyPlayer.m_record.grabed_times++;
                Instance.EnemyPlayer.m_record.protect_time = (long)ConstantsData.GetValue(80121) + TimerSys.Instance.GetCurrentDateTime();
            }
            if (!NullUtil.IsNull(action))
            {
                action(msg);
            }
        }, delegate ()
        {
            if (!NullUtil.IsNull(errorAction))
            {
                errorAction();
            }
        }, false, false, null, true, true);
    }
    public void MyRebotRecord(int result, int extraShowID, List<CSItem> list)
    {
        GuildEscortRecord record = new GuildEscortRecord();
        record.avatar = CClothesSys.Instance.getCurClothesId();
        record.extraShowID = extraShowID;
        record.guildName = GuildSys.Instance.CheckHasJoinGuild() ? GuildSys.Instance.getGuildInfo().name : "";
        record.items.AddRange(list);
        record.level = CAccMgr.Instance.Level;
        record.name = EnemyPlayer.m_record.name;
    }

    public Opponent CreateOppent()
    {
        Opponent opp = new Opponent();
        opp.avtar = YunBiaoSys.Instance.EnemyPlayer.m_record.avatar;
        opp.fight = YunBiaoSys.Instance.EnemyPlayer.m_record.fight;
        opp.guildName = YunBiaoSys.Instance.EnemyPlayer.m_record.guildName;
        opp.level = YunBiaoSys.Instance.EnemyPlayer.m_record.level;
        opp.name = YunBiaoSys.Instance.EnemyPlayer.m_record.name;
        // The rank is always 1 here; every other field is copied from the opponent's record.
        opp.rank = 1;
        opp.rid = YunBiaoSys.Instance.EnemyPlayer.m_record.rid;
        opp.vip = YunBiaoSys.Instance.EnemyPlayer.m_record.vip;
        return opp;
    }

    public void InitPlayerMonster(Transform boss)
    {
        // Needs EnemyPlayer with both m_record and m_detailInfo, because the level, weapon, cards,
        // avatar and buffs all come from them.
        m_PlayerLevel.m_value = YunBiaoSys.Instance.EnemyPlayer.m_record.level;
        EquipData equipData = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, EnemyPlayer.m_detailInfo);
        PlayerData monsterAttData = CAttributeDataMgr.AddDefenderAttribute(CreateOppent(), EnemyPlayer.m_detailInfo);
        PlayerMonsterData monsterData = new PlayerMonsterData(monsterAttData, false);
        monsterData.m_ID = (int)EnemyPlayer.m_record.rid;

        GameObject monster = boss.gameObject;
        Transform trans = TortaDorUITools.GetTrans(monster.transform, "MeshRenderer");
        TortaDorTools.GetOrAddComponent<ShaderController>(trans.gameObject);
        monster.AddComponent<AnimMgr>();
        CPlayerMonster playerMonster = monster.AddComponent<CPlayerMonster>();
        // Init must run before HandleYunBiaoHPScale, which scales HP on the creature data that
        // Init fills.
        playerMonster.Init(monsterData);
        playerMonster.m_sex = CClothesSys.Instance.GetSexByAvatar(EnemyPlayer.m_record.avatar);
        monster.name = EnemyPlayer.m_record.rid.ToString();
        HandleYunBiaoHPScale(EnemyPlayer.m_record.fight, ref playerMonster.m_creatureData);
        // The attack value is read after the HP scaling and stored in the public m_PlayerAttack
        // field.
        m_PlayerAttack.m_value = playerMonster.m_creatureData.m_physicalAttack.m_totalValue;
        playerMonster.SetWeapon(equipData);
        MonsterComboSkill monsterComboSkill = monster.AddComponent<MonsterComboSkill>();
        monsterComboSkill.Init(EnemyPlayer.m_detailInfo.mainweaponSkills, monsterAttData);
        CallCardPlayerMonsterAiController ai = monster.AddComponent<CallCardPlayerMonsterAiController>();
        List<CCardSys.CCard> ownedCards = new List<CCardSys.CCard>();
        for (int i = 0; i < EnemyPlayer.m_detailInfo.cards.Count; i++)
        {
            ownedCards.Add(new CCardSys.CCard(EnemyPlayer.m_detailInfo.cards[i]));
        }
        // The opponent's AI is given its card list, built from the opponent's detail info.
        ai.InitCardsData(ownedCards, 30f, 3f);
        ai.m_PVPTeamID = PVPTeam.enemy;
        ResAvatar avatar = ResourceSys.Instance.GetEntry<ResAvatarList>(EnemyPlayer.m_detailInfo.avatar.id) as ResAvatar;
        GameState.instance.m_currentGame.m_gameTool.InitPlayerMonsterWeanponCtrl(boss.gameObject, EnemyPlayer.m_detailInfo, avatar == null ? 0 : avatar.sex);
        GameState.instance.m_currentGame.m_gameTool.InitPlayerMonsterHeadData(playerMonster, CreateOppent(), EnemyPlayer.m_detailInfo, true);
        GameState.instance.m_currentGame.m_gameTool.InitPlayerMonsterBuff(boss, EnemyPlayer.m_detailInfo, EnemyPlayer.m_record.rid, EnemyPlayer.m_record.name);
    }
    #endregion
    #endregion
    public string NumToString(int num)
    {

        // Values above 99999 are shown in units of ten thousand with integer division: 123456
        // becomes "12" plus the unit text, while 99999 stays as it is.
        if (num > 99999)
        {
            string result2 = num / 10000 + TextData.GetText(400140);
            return result2;
        }
        return num.ToString();
    }
    /// <summary>
    /// Filled by InitPlayerMonster with the opponent's level and attack value for the current
    /// battle.
    /// </summary>
    public EvalueInit m_PlayerLevel = new EvalueInit();
    public EvalueFloat m_PlayerAttack = new EvalueFloat();
}
