/*
 * Works out which phase of the guild war schedule the client is in, keeps that phase in
 * m_GuildWarStatus, and requests ranking, finalist, pairing and duel data from the server, caching
 * each reply. m_isISGuildWarFlag picks between two schedules, the ISGW one with up to six PK
 * rounds and the other with a city war followed by three PK rounds, and several properties store
 * separate values per schedule. Status changes come from UpdateGuildWar recomputing by clock, from
 * timer events scheduled through AddDestEventChangeStatus, or from direct sets, and the direct
 * sets raise GuildWarStatus_Change. Request methods report through a callback: -1 for not in guild
 * war state or a failed request, 0 for a fresh reply, 1 for a reused cache. The Try wrappers
 * repeat a request on a timer every m_reqTimeDuring until the data is usable or m_reTryNetReqLimit
 * is passed.
 */
using UnityEngine;
using System;
using tortador;

public partial class CGuildWarSys : ISystem {

    /// <summary>
    /// Schedules a switch to status at destDateTime, tagged with the request number req and the
    /// current schedule flag so that the event can be recognised as stale later.
    /// </summary>
    private void AddDestEventChangeStatus(DateTime destDateTime, GuildWarStatus status ,int req) {
        // A destination already in the past schedules nothing; that phase can then only come from
        // a recomputation by clock or a direct set.
        if (destDateTime < TimerSys.Instance.GetCurrentDate())
        {
            return;
        }
        // The timer takes the destination as a count of seconds measured from the server UTC
        // start, so the span is taken from that point and not from now.
        DateTime destTime = TimerSys.Instance.GetaServerUtcStart();
        TimeSpan span = destDateTime - destTime;
        long sec = (long)span.TotalSeconds;
        // Snapshot of the flag at scheduling time, compared when the event fires.
        bool is_isgwFlag = m_isISGuildWarFlag;
        TimerSys.Instance.AddTimerEventByDestTime(() => {
            CDebug.LogError(" m_nowReq = " +m_nowReq +" req = "+req+" status + "+ status);
            // Bumping m_nowReq or switching the schedule flag after scheduling makes every pending
            // event return without touching the status.
            if (m_nowReq != req
                || is_isgwFlag != m_isISGuildWarFlag ) {
                CDebug.LogError("return !");
                return;
            }
            SetGuildWarStatus(status);
            // Entering the wait-for-city-war phase also reruns SysWinInit after the status event
            // has been raised.
            if (status == GuildWarStatus.GuildWar_WaitCityWar)
            {
                SysWinInit();
            }
        }, sec);
    }

    /// <summary>
    /// Maps the current time onto a phase using the city war start and end, the PK start and the
    /// round boundaries, checking them in time order; it only reads fields and returns the phase
    /// without storing it.
    /// </summary>
    private GuildWarStatus GetOGWStatusByTime() {
        DateTime nowTime = TimerSys.Instance.GetCurrentDate();
        GuildWarStatus oldStates = m_GuildWarStatus;
        GuildWarStatus nowStatuse = GuildWarStatus.GuildWar_None;

        // Before the city war starts, the phase is AllEnd before the reset time and WaitCityWar
        // from the reset time on.
        if (nowTime < m_GuildCityWarTime)
        { //未开打
            if (nowTime < m_GuildWarResetTime)
            {//上周结局，且这周没有开打
                nowStatuse = GuildWarStatus.GuildWar_AllEnd;
            }
            else if (nowTime >= m_GuildWarResetTime || nowStatuse == GuildWarStatus.GuildWar_None)
            {
                nowStatuse = GuildWarStatus.GuildWar_WaitCityWar;
            }
            //需要特殊判断状态  城战预备阶段时间
            var sec = m_GuildCityWarTime - nowTime;
            // This check runs after both branches above and overrides them: with m_CityPrepareTime
            // 180 and the city war at 20:00, 19:58 gives 120 s, so PrepareCityWar, while 19:50
            // keeps the earlier result.
            if (sec.TotalSeconds <= m_CityPrepareTime)
            {
                nowStatuse = GuildWarStatus.GuildWar_PrepareCityWar;
            }
        }
        else if (nowTime <= m_GuildCityWarEndTime)
        {//城战
            // The city war phase includes the exact end time, because this test uses <=.
            nowStatuse = GuildWarStatus.GuildWar_CityWar;
        }
        else if (nowTime < m_GuildPKWarTime)
        {
            // Seconds since the city war ended; the settlement window is checked before the PK
            // preparation window, so it takes priority when both apply.
            var time3 = nowTime - m_GuildCityWarEndTime;
            //城战结束 数据结算
            if (time3.TotalSeconds < m_CityWarEndTime)
            {
                // With m_CityWarEndTime 30, 20 s after the end gives CityWarEnd; from 30 s on, the
                // PK preparation or waiting test below decides.
                nowStatuse = GuildWarStatus.GuildWar_CityWarEnd;
            }
            //// PK赛预备阶段时间
            else if ((m_GuildPKWarTime - nowTime).TotalSeconds <= m_PkPrepareTime)
            {
                nowStatuse = GuildWarStatus.GuildWar_PreparePkWar;
            }
            else
            {
                nowStatuse = GuildWarStatus.GuildWar_WaitPKWar;
            }
        }
        else
        { //战斗时间
            if (nowStatuse == GuildWarStatus.GuildWar_None)
            {
                nowStatuse = GuildWarStatus.GuildWar_PKWar1;
            }
            // Round boundaries come from GetPKWarStarTime, and the AllEnd key gives the end of the
            // last round; this schedule has three rounds.
            var pk2Time = GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar2);
            var pk3Time = GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar3);
            var AllPkEnd = GetPKWarStarTime(GuildWarStatus.GuildWar_AllEnd);
            // The first boundary that now falls before wins, so the boundaries must increase for
            // each round to be reached.
            if (nowTime < pk2Time)
            {
                nowStatuse = GuildWarStatus.GuildWar_PKWar1;
            }
            else if (nowTime < pk3Time)
            {
                nowStatuse = GuildWarStatus.GuildWar_PKWar2;
            }
            else if (nowTime < AllPkEnd)
            {
                nowStatuse = GuildWarStatus.GuildWar_PKWar3;
            }
            else
            {
                nowStatuse = GuildWarStatus.GuildWar_AllEnd;
            }
        }
        return nowStatuse;
    }


    /// <summary>
    /// ISGW version of the phase calculation: there is no city war here, and the result waits for
    /// the PK rounds until m_beginGuessTime, then moves into preparation and on through six rounds.
    /// </summary>
    private GuildWarStatus GetISGWStatusByTime() {
        DateTime nowTime = TimerSys.Instance.GetCurrentDate();

        GuildWarStatus oldStates = m_GuildWarStatus;
        GuildWarStatus nowStatuse = GuildWarStatus.GuildWar_None;

        if (nowTime < m_beginGuessTime)
        {
            // Before the guess time the phase is WaitPKWar even if the PK start is near, because
            // the preparation window is only checked after this point.
            nowStatuse = GuildWarStatus.GuildWar_WaitPKWar;
        }
        else {
            if (nowTime < m_GuildPKWarTime)
            {
                // PK赛预备阶段时间
                if ((m_GuildPKWarTime - nowTime).TotalSeconds <= m_PkPrepareTime)
                {
                    nowStatuse = GuildWarStatus.GuildWar_PreparePkWar;
                }
                else
                {
                    nowStatuse = GuildWarStatus.GuildWar_WaitPKWar;
                }
            }
            else
            { //战斗时间
                if (nowStatuse == GuildWarStatus.GuildWar_None)
                {
                    nowStatuse = GuildWarStatus.GuildWar_PKWar1;
                }
                var pk2Time = GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar2);
                var pk3Time = GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar3);
                var pk4Time = GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar4);
                var pk5Time = GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar5);
                var pk6Time = GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar6);

                var AllPkEnd = GetPKWarStarTime(GuildWarStatus.GuildWar_AllEnd);
                // For example, a time between pk4Time and pk5Time gives PKWar4, and anything from
                // AllPkEnd on gives AllEnd.
                if (nowTime < pk2Time)
                {
                    nowStatuse = GuildWarStatus.GuildWar_PKWar1;
                }
                else if (nowTime < pk3Time)
                {
                    nowStatuse = GuildWarStatus.GuildWar_PKWar2;
                }
                else if (nowTime < pk4Time)
                {
                    nowStatuse = GuildWarStatus.GuildWar_PKWar3;
                }
                else if (nowTime < pk5Time)
                {
                    nowStatuse = GuildWarStatus.GuildWar_PKWar4;
                }
                else if (nowTime < pk6Time)
                {
                    nowStatuse = GuildWarStatus.GuildWar_PKWar5;
                }
                else if (nowTime < AllPkEnd)
                {
                    nowStatuse = GuildWarStatus.GuildWar_PKWar6;
                }
                else
                {
                    nowStatuse = GuildWarStatus.GuildWar_AllEnd;
                }
            }
        }
        return nowStatuse;
    }


    /// <summary>
    /// True once the current date reaches the first server open date plus (constant 800814 − 1)
    /// days, rounding the remaining days up.
    /// </summary>
    public bool CheckOpenedISGWFunction() {
        DateTime nowTime = TimerSys.Instance.GetCurrentDate();
        DateTime serverOpenDate = TimerSys.Instance.GetDateByUtcTime(CAccMgr.Instance.FirstServerOpenDate);
        serverOpenDate = serverOpenDate.AddDays(ConstantsData.GetValue(800814) - 1);
        // With the constant at 7 the threshold is the open date plus 6 days; 1.5 days before the
        // threshold rounds to 2 and 0.5 days rounds to 1, both false, and only the threshold
        // itself or later gives 0 or less, which is true.
        int day = Mathf.CeilToInt((float)(serverOpenDate - nowTime).TotalDays);

        if (day <= 0)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Recomputes the phase for the active schedule, applies overrides in a fixed order, and raises
    /// the change event only when sendRef is set; otherwise the field changes silently.
    /// </summary>
    public void UpdateGuildWar(bool sendRef = false)
    {
        DateTime tmpDatestarTime = m_GuildPKWarTime;
        tmpDatestarTime.AddSeconds(m_PkWarARoundGapTime * 2 + GetAPkWarTotalTime() * 3);
        DateTime nowTime = TimerSys.Instance.GetCurrentDate();
        var oldState = m_GuildWarStatus;

        if (m_isISGuildWarFlag)
        {
            
            m_GuildWarStatus = GetISGWStatusByTime();
            
            // Before the ISGW function opens on this server, the ISGW phase stays WaitPKWar
            // whatever the clock says.
            if (!CheckOpenedISGWFunction()) {
                m_GuildWarStatus = GuildWarStatus.GuildWar_WaitPKWar;
            }

        }
        else {
            m_GuildWarStatus = GetOGWStatusByTime();
        }

        // Once a duel result is cached for the active schedule, every phase from CityWarEnd onward
        // collapses to AllEnd; this relies on the enum values being declared in phase order.
        if(m_gwDuelResult != null && m_GuildWarStatus >= GuildWarStatus.GuildWar_CityWarEnd)
        {
            m_GuildWarStatus = GuildWarStatus.GuildWar_AllEnd;
        }

        // The phase never moves backwards: a lower recomputed value keeps the old one, unless the
        // old phase was AllEnd, so a new cycle can start, or the ISGW function is not yet open.
        if (m_GuildWarStatus < oldState && oldState != GuildWarStatus.GuildWar_AllEnd
            && CheckOpenedISGWFunction())
        {
            m_GuildWarStatus = oldState;
        }
        CDebug.LogError("UpdateGuildWar old = " + oldState + "new = " + m_GuildWarStatus);
        if (oldState != m_GuildWarStatus){
            if (sendRef)
            {
                m_eventSys.AddEventNow(EEventType.GuildWarStatus_Change, oldState, m_GuildWarStatus);
            }
            
        }
    }

    public GuildWarStatus GetGuildWarStatus()
    {
        return m_GuildWarStatus;
    }

    /// <summary>
    /// Unlike UpdateGuildWar, a direct set raises the change event whenever the value differs.
    /// </summary>
    public void SetGuildWarStatus(GuildWarStatus status)
    {
        GuildWarStatus old = m_GuildWarStatus;
        m_GuildWarStatus = status;
        CDebug.LogError("SetGuildWarStatus old = " + old + "new = " + m_GuildWarStatus);
        if (old != m_GuildWarStatus)
        {
            m_eventSys.AddEventNow(EEventType.GuildWarStatus_Change, old, m_GuildWarStatus);
        }
    }

    /// <summary>
    /// Steps to the next enum value and wraps past AllEnd back to WaitCityWar; the change event is
    /// raised with no comparison.
    /// </summary>
    public void AddGuildWarStatus()
    {
        var old = m_GuildWarStatus;
        m_GuildWarStatus = m_GuildWarStatus + 1;
        if (m_GuildWarStatus > GuildWarStatus.GuildWar_AllEnd)
        {
            m_GuildWarStatus = GuildWarStatus.GuildWar_WaitCityWar;
        }
        m_eventSys.AddEventNow(EEventType.GuildWarStatus_Change, old, m_GuildWarStatus);
    }



    public DateTime GetThisWeekCityWarDate()
    {
        return m_GuildCityWarTime;
    }

    public DateTime GetThisWeekCityWarEndDate()
    {
        return m_GuildCityWarEndTime;
    }

    public DateTime GetThisWeekPKWarDate()
    {
        return m_GuildPKWarTime;
    }


     /// <summary>
     /// Reads and writes one of two backing fields chosen by the schedule flag, so switching the
     /// flag switches which value is visible; the later per-schedule properties work the same way.
     /// </summary>
     bool m_isGMStartTime
    {
        get {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwISGMStartTime;
            }
            else  {
                return _m_ogwISGMStartTime ;
            }

        } set {            
            if (m_isISGuildWarFlag)
            {
                _m_isgwISGMStartTime = value;
            }
            else
            {
                _m_ogwISGMStartTime = value;
            }
        }
    }
     int m_lastGMStartTime {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwLastGMStartTime;
            }
            else
            {
                return _m_ogwLastGMStartTime;
            }

        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwLastGMStartTime = value;
            }
            else
            {
                _m_ogwLastGMStartTime = value;
            }
        }
    }

    /// <summary>
    /// Sets a test schedule: startime is minutes from 00:00 on Monday of the current week, and the
    /// city war, PK and guess times are all derived from it.
    /// </summary>
    void GMSetStartTime(int startime)
    {
        
        // Window state is reset only when the start time differs from the last one stored for the
        // active schedule.
        if (m_lastGMStartTime != startime){
            winReset();
        }
        m_lastGMStartTime = startime;
        m_isGMStartTime = true;
        DateTime now = TimerSys.Instance.GetCurrentDate();
        now = new DateTime(now.Year, now.Month, now.Day);
        // DayOfWeek gives Sunday as 0, so it is mapped to 7; Wednesday (3) minus 3 days is Sunday,
        // plus 1 is Monday, and Sunday minus 7 plus 1 is the Monday six days earlier.
        double week = (int)now.DayOfWeek;
        if ((int)now.DayOfWeek == 0)
        {
            week = 7;
        }
        now = now.AddDays(-week);
        now = now.AddDays(1);
        m_thisWeekStartTime = now;
        // For example, startime 1200 puts the city war start at Monday 20:00, and the end follows
        // m_cityWarDurTime minutes later.
        m_GuildCityWarTime = m_thisWeekStartTime.AddMinutes(startime);
        m_GuildCityWarEndTime = m_thisWeekStartTime.AddMinutes(startime + m_cityWarDurTime);
        // Fixed values of 180 s for PK preparation and 30 s for settlement replace whatever
        // windows were set before.
        int pkPrepareTime = 180;
        int cityWarEndTime = 30;
        m_CityWarEndTime = cityWarEndTime;
        m_PkPrepareTime = pkPrepareTime;
        // The ISGW PK start is the city war end plus 5 + constant 800842 + 6 minutes; the other
        // schedule waits 5 minutes.
        if (m_isISGuildWarFlag)
        {
            m_GuildPKWarTime = m_GuildCityWarEndTime.AddMinutes(5+ (int)ConstantsData.GetValue(800842) + 6);
        }
        else
        {
            m_GuildPKWarTime = m_GuildCityWarEndTime.AddMinutes(5);
        }
        m_beginGuessTime = _m_isgwGuildPKWarTime.AddMinutes(-5);

        // Runs only after every time field above has been assigned, followed by the update of the
        // remaining time.
        ResetStatusChangeTimeEvent();

        SendGuildWarLeftTime();
        
    }

    public void ViewGuid(int guildId,int guildWarRank,int zid = 0) {
        GuildSys.Instance.ViewGuildWar(guildId, guildWarRank, zid);
    }

    /// <summary>
    /// Builds a role record with watch type 1, makes it the chat system's current selection, and
    /// puts the watch data into the temp pool before the window is opened.
    /// </summary>
    public void ViewPlayer(Transform trans,Transform camTrans, long  rid, string roleName, int roleLevel) {
        CRoleInfo playerInfo = new CRoleInfo();
        playerInfo.m_roleId = rid;
        playerInfo.m_roleName = roleName;
        playerInfo.m_roleLevel = roleLevel;
        playerInfo.m_watchType = 1;
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(playerInfo);
        CWatchPeopleData m_watchData = new CWatchPeopleData(trans,playerInfo, camTrans);
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, m_watchData);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window,true);
    }

    /// <summary>
    /// Only the six round phases count; the preparation, waiting and end phases return false.
    /// </summary>
    public bool CheckInPKWar() {
        return m_GuildWarStatus == GuildWarStatus.GuildWar_PKWar1 ||
        m_GuildWarStatus == GuildWarStatus.GuildWar_PKWar2 ||
        m_GuildWarStatus == GuildWarStatus.GuildWar_PKWar3 ||
        m_GuildWarStatus == GuildWarStatus.GuildWar_PKWar4 ||
        m_GuildWarStatus == GuildWarStatus.GuildWar_PKWar5 ||
        m_GuildWarStatus == GuildWarStatus.GuildWar_PKWar6;
    }

    /*
     * =============================排行榜服务
     */

    public SCGWarSiegeRank m_cityWarPersonRank { get { return _m_cityWarPersonRank; } }

    public SCGWarSiegeGRank m_cityWarGuildRank { get { return _m_cityWarGuildRank; } }

    /// <summary>
    /// Fetches the personal city war ranking once; a cached reply with no items counts as missing
    /// and is requested again, while a non-empty cache is reused with code 1.
    /// </summary>
    public void CityWarPersonRankReq(Action<int> cb = null)
    {
        if (!m_isInGuildWarState) {
            if (cb != null)
            {
                cb(-1);
            }
            CDebug.LogError("CityWarPersonRankReq m_isInGuildWarState = false");
            return;
        }
        if (_m_cityWarPersonRank == null
            || (_m_cityWarPersonRank != null
            && _m_cityWarPersonRank.items.Count == 0))
        {
            //发送请求
            CS_CMD netReq = CS_CMD.CMD_CG_REQ_GWAR_SIEGE_RANK;
            NetMsgCallBack cb2 = delegate (SCPackage msg)
            {
                // The reply replaces the cache before the callback runs, so the callback can read
                // _m_cityWarPersonRank.
                _m_cityWarPersonRank = msg.body.gwarSiegeRankRsp;
                if (cb != null)
                {
                    cb(0);
                }
                CDebug.LogError("CityWarPersonRankReq count = " + _m_cityWarPersonRank.items.Count);
            };
            bool bUIBlock = false;
            NetMsgSpecialFailCallBack cbFailCall = delegate (SCPackage msg)
            {
                if (cb != null)
                {
                    cb(-1);
                }
                CDebug.LogError("CityWarPersonRankReq null");
            };
            SendNetMsg(netReq, null, cb2, bUIBlock, cbFailCall, false, false, null, false, true, null);

        }
        else {
            if (cb != null)
            {
                cb(1);
            }
        }
    }


    /// <summary>
    /// Shows the personal ranking once data exists; with the default reqCount of 0 an empty reply
    /// is not retried, because retries need reqCount &gt; 0.
    /// </summary>
    public void JustShowCityWarPersonRankReq(int reqCount = 0) {

        CityWarPersonRankReq((code) => {
            if (code == -1)
            {
                CDebug.LogError(" can't not request damage rank server errcode");
            }
            else if (_m_cityWarPersonRank == null
              || (_m_cityWarPersonRank != null
              && _m_cityWarPersonRank.items.Count == 0))
            {
                // Starting from 1 with m_reTryNetReqLimit at 3, retries go out with counts 2, 3
                // and 4, and count 4 gives up, so there are at most four requests.
                if (reqCount > 0 && reqCount <= m_reTryNetReqLimit)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() => {
                        CDebug.LogError(" retry request damage rank!");
                        JustShowCityWarPersonRankReq(reqCount + 1);
                    }, m_reqTimeDuring);
                }
                else
                {
                    CDebug.LogError(" can't not request damage rank!");
                }
            }
            else
            {
                // DelayShowRank is called by name through the base class's Invoke after 1 second.
                base.Invoke("DelayShowRank", 1f);
            }
        });
    }

    /// <summary>
    /// The rank window opens only if the game is still in GameState when the delay ends.
    /// </summary>
    void DelayShowRank() {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_rank_ui_window, true, 1);
        }
    }

    /// <summary>
    /// Same caching rules as the personal ranking, but forceReq sends the request even when a
    /// non-empty reply is cached.
    /// </summary>
    public void CityWarGuildRankReq(Action<int> cb = null, bool forceReq = false)
    {
        if (!m_isInGuildWarState)
        {
            if (cb != null)
            {
                cb(-1);
            }
            CDebug.LogError("CityWarGuildRankReq m_isInGuildWarState = false");
            return;
        }
        if (forceReq
            || _m_cityWarGuildRank == null
             || (_m_cityWarGuildRank != null
            && _m_cityWarGuildRank.items.Count == 0))
        {
            //发送请求
            CS_CMD netReq = CS_CMD.CMD_CG_REQ_GWAR_SIEGEG_RANK;
            NetMsgCallBack cb2 = delegate (SCPackage msg)
            {
                _m_cityWarGuildRank = msg.body.gwarSiegeGRankRsp;
                if (cb != null)
                {
                    cb(0);
                }
                CDebug.LogError("CityWarGuildRankReq count" + _m_cityWarGuildRank.items.Count);

            };
            bool bUIBlock = false;
            NetMsgSpecialFailCallBack cbFailCall = delegate (SCPackage msg) {
                if (cb != null)
                {
                    cb(-1);
                }
                CDebug.LogError("CityWarGuildRankReq null" + msg.head.errno);
            };
            SendNetMsg(netReq, null, cb2, bUIBlock, cbFailCall, false, false, null, false, true, null);
        }
        else {
            if (cb != null)
            {
                cb(1);
            }
        }

    }


    /// <summary>
    /// Always forces a fresh guild ranking and repeats the request until the player's own guild has
    /// a rank of 0 or more; it calls cb(0) when the guild is found, and -1 on failure or when
    /// retries run out.
    /// </summary>
    public void TryCityWarGuildRankReq(Action<int> cb,int reqCount = 1)
    {
        CDebug.LogError("TryCityWarGuildRankReq " + TimerSys.Instance.GetCurrentDate());
        CityWarGuildRankReq((code) => {
            if (code == -1)
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            else {
                if (_m_cityWarGuildRank == null
              || Instance.GetCityRankByGid(GuildSys.Instance.GetSelfGuildID()) < 0)
                {
                    if (reqCount > 0 && reqCount <= m_reTryNetReqLimit)
                    {
                        TimerSys.Instance.AddTimerEventByLeftTime(() => {
                            CDebug.LogError(" retry request GuildRank rank!=>" + (reqCount + 1));
                            TryCityWarGuildRankReq(cb, reqCount + 1);
                        }, m_reqTimeDuring);
                    }
                    else
                    {
                        int code2 = -1;
                        if (code == -1)
                        {
                            code2 = -2;
                        }
                        if (cb != null)
                        {
                            cb(code2);
                        }
                        CDebug.LogError(" can't not request GuildRank rank!");
                    }
                }
                else
                {
                    if (cb != null)
                    {
                        cb(0);
                    }
                }
            }

        },true);
    }

    /*
    * 最终决赛名单
    */
     public SCGWarDuelFinalist m_cityWarFinalList
    {
        // The finalist list is stored per schedule, so each schedule keeps its own cached list.
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwCityWarFinalList;
            }
            return _m_ogwCityWarFinalList;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwCityWarFinalList = value;
            }
            else
            {
                _m_ogwCityWarFinalList = value;
            }
        }
    }


    /// <summary>
    /// Fetches the finalist list once; unlike the rankings, any non-null list counts as cached,
    /// even an empty one.
    /// </summary>
    public void CityWarGetFinalListReq(Action<int> cb = null)
    {
        if (!m_isInGuildWarState)
        {
            if (cb != null)
            {
                cb(-1);
            }
            CDebug.LogError("CityWarGetFinalListReq m_isInGuildWarState = false");
            return;
        }
        if (m_cityWarFinalList == null)
        {
            //发送请求
            CS_CMD netReq = CS_CMD.CMD_CG_REQ_GWAR_DUEL_FINALIST;
            NetMsgCallBack cb2 = delegate (SCPackage msg)
            {
                m_cityWarFinalList = msg.body.gwarDuelFinalistRsp;
                // The own-guild marker is only raised to 1 here and never cleared, so a guild
                // missing from the list keeps whatever value it had before.
                for (int i = 0; i < m_cityWarFinalList.finalist.Count; i++)
                {
                    if (GuildSys.Instance.m_data.m_guildID == m_cityWarFinalList.finalist[i].gid)
                    {
                        _m_isSelfInPkWar = 1;
                    }
                }
                if (cb != null)
                {
                    cb(0);
                }
                CDebug.LogError("CityWarGetFinalListReq count" + m_cityWarFinalList.finalist.Count);

            };
            bool bUIBlock = false;
            NetMsgSpecialFailCallBack cbFailCall = delegate (SCPackage msg) {
                if (cb != null)
                {
                    cb(-1);
                }
                CDebug.LogError("CityWarGetFinalListReq null");
            };
            SendNetMsg(netReq, null, cb2, bUIBlock, cbFailCall, true, false, null, false, false, null);
        }
        else {
            if (cb != null)
            {
                cb(1);
            }
        }
    }


    /// <summary>
    /// 对方信息
    /// </summary>
    public SCGWarDuelPairs m_PkWarPairsArr { get { return _m_PkWarPairsArr; } }

    /// <summary>
    /// Fetches the PK pairings once; a reply with no turns counts as missing and is requested
    /// again.
    /// </summary>
    public void CityWarGetPkPairsListReq(Action<int> cb = null)
    {
        if (!m_isInGuildWarState)
        {
            if (cb != null)
            {
                cb(-1);
            }
            CDebug.LogError("CityWarGetPkPairsListReq m_isInGuildWarState = false");
            return;
        }
        if (_m_PkWarPairsArr == null|| 
            (_m_PkWarPairsArr != null&& _m_PkWarPairsArr.turns.Count == 0))
        {
            //发送请求
            CS_CMD netReq = CS_CMD.CMD_CG_REQ_GWAR_DUEL_PAIRS;
            NetMsgCallBack cb2 = delegate (SCPackage msg)
            {
                _m_PkWarPairsArr = msg.body.gwarDuelPairsRep;
                if (cb != null)
                {
                    cb(0);
                }
                CDebug.LogError("CityWarGetPkPairsListReq");
            };
            bool bUIBlock = false;
            NetMsgSpecialFailCallBack cbFailCall = delegate (SCPackage msg) {
                if (cb != null)
                {
                    cb(-1);
                }
                CDebug.LogError("CityWarGetPkPairsListReq null ");
            };
            SendNetMsg(netReq, null, cb2, bUIBlock, cbFailCall, true, false, null, false, false, null);
        }
        else {
            if (cb != null)
            {
                cb(1);
            }
        }
    }


    /// <summary>
    /// Calls cb(0) once the pairings hold at least turn entries: with turn 2 and one turn received,
    /// it schedules another attempt until the retry limit is passed, then calls cb(-1).
    /// </summary>
    public void TryGetPairListReq(Action<int> cb,int turn,int reqCount = 1)
    {
        CityWarGetPkPairsListReq((code) => {
            if (code == -1)
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            else if (_m_PkWarPairsArr == null
              || (_m_PkWarPairsArr != null
              && _m_PkWarPairsArr.turns.Count <turn))
            {
                if (reqCount <= m_reTryNetReqLimit && reqCount > 0)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() => {
                        TryGetPairListReq(cb,turn, reqCount + 1);
                    }, m_reqTimeDuring);
                }
                else if (cb != null)
                {
                    cb(-1);
                    return;
                }
            }
            else if (cb != null)
            {
                cb(0);
            }
        });
    }



     /// <summary>
     /// Per-schedule count of PK rounds the own guild has reached; it is compared against round
     /// numbers below.
     /// </summary>
     int _m_isSelfInPkWar {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwIsSelfInPkWar;
            }
            return _m_ogwIsSelfInPkWar;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwIsSelfInPkWar = value;
            }
            else
            {
                _m_ogwIsSelfInPkWar = value;
            }
        }
    }

    /// <summary>
    /// Gives 1 when the own guild is still in play for the current phase; below CityWarEnd, or with
    /// a count of 0, it gives 0.
    /// </summary>
    public int m_isSelfInPkWar
    {
        get
        {
            int rs = 0;
            if (_m_isSelfInPkWar > 0
                && m_GuildWarStatus >= GuildWarStatus.GuildWar_CityWarEnd
                )
            {
                // From CityWarEnd through PKWar1 a count of 1 is enough; in PKWar2 it needs 2, so
                // a count of 2 gives 1 in PKWar2 and 0 in PKWar3.
                if (m_GuildWarStatus <= GuildWarStatus.GuildWar_PKWar1)
                {
                    if (_m_isSelfInPkWar >= 1)
                    {
                        rs = 1;
                    }
                }
                else if (m_GuildWarStatus <= GuildWarStatus.GuildWar_PKWar2)
                {
                    if (_m_isSelfInPkWar >= 2)
                    {
                        rs = 1;
                    }
                }
                else if (m_GuildWarStatus <= GuildWarStatus.GuildWar_PKWar3)
                {
                    if (_m_isSelfInPkWar >= 3)
                    {
                        rs = 1;
                    }
                }
                else if (Instance.GetIsISGuildWar())
                {

                    if (m_GuildWarStatus <= GuildWarStatus.GuildWar_PKWar4)
                    {
                        if (_m_isSelfInPkWar >= 4)
                        {
                            rs = 1;
                        }
                    }
                    else if (m_GuildWarStatus <= GuildWarStatus.GuildWar_PKWar5)
                    {

                        if (_m_isSelfInPkWar >= 5)
                        {
                            rs = 1;
                        }
                    }
                    else if (m_GuildWarStatus <= GuildWarStatus.GuildWar_PKWar6)
                    {

                        if (_m_isSelfInPkWar >= 6)
                        {
                            rs = 1;
                        }

                    }
                    else if (m_GuildWarStatus <= GuildWarStatus.GuildWar_AllEnd)
                    {
                        rs = 1;
                    }
                }
                else if (m_GuildWarStatus <= GuildWarStatus.GuildWar_AllEnd)
                {
                    rs = 1;
                }
            }
           return  rs;

        }
    }


    /// <summary>
    /// Checks only the stored count and ignores the current phase.
    /// </summary>
    public bool GetIfInPKWar1() {
        return _m_isSelfInPkWar >=1;
    }

    /// <summary>
    /// Each of these three properties returns the turn at a fixed index (0, 1, 2), or null when the
    /// list is missing or too short.
    /// </summary>
    public GWarDuelTurnStatus m_gwDuelStatus1 {
        get
        {
            if (_m_gwDuelStatusList != null
                && _m_gwDuelStatusList.turns.Count > 0)
            {
                return _m_gwDuelStatusList.turns[0];
            }
            return null;
        }
    }
    public GWarDuelTurnStatus m_gwDuelStatus2
    {
        get
        {
            if (_m_gwDuelStatusList != null
                && _m_gwDuelStatusList.turns.Count > 1)
            {
                return _m_gwDuelStatusList.turns[1];
            }
            return null;
        }
    }

    public GWarDuelTurnStatus m_gwDuelStatus3
    {
        get
        {
            if (_m_gwDuelStatusList != null
                && _m_gwDuelStatusList.turns.Count > 2)
            {
                return _m_gwDuelStatusList.turns[2];
            }
            return null;
        }
    }



    /// <summary>
    /// Fetches the duel turn status once and reuses any non-null reply; this cache is read directly
    /// rather than through a per-schedule property.
    /// </summary>
    public void PKWarResultReq(Action<int> cb = null)
    {
        if (!m_isInGuildWarState)
        {
            if (cb != null)
            {
                cb(-1);
            }
            CDebug.LogError("PKWarResultReq m_isInGuildWarState = false");
            return;
        }
        if (_m_gwDuelStatusList == null)
        {
            //发送请求
            CS_CMD netReq = CS_CMD.CMD_CG_REQ_GWAR_DUEL_STATUS;
            NetMsgCallBack cb2 = delegate (SCPackage msg)
            {
                _m_gwDuelStatusList = msg.body.gwarDuelStatusRsp;
                if (cb != null)
                {
                    cb(0);
                }
                CDebug.LogError("PKWarResultReq get ");
            };
            bool bUIBlock = false;
            NetMsgSpecialFailCallBack cbFailCall = delegate (SCPackage msg) {
                if (cb != null)
                {
                    cb(-1);
                }
                CDebug.LogError("PKWarResultReq null");
            };
            SendNetMsg(netReq, null, cb2, bUIBlock, cbFailCall, true, false, null, false, false, null);
        }
        else {
            if (cb != null)
            {
                cb(1);
            }
        }
    }


     /// <summary>
     /// Per-schedule duel result; once it is non-null, UpdateGuildWar reports AllEnd for every
     /// phase from CityWarEnd on.
     /// </summary>
     public SCGWarDuelResult m_gwDuelResult
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwDuelResult;
            }
            return _m_ogwDuelResult;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwDuelResult = value;
            }
            else
            {
                _m_ogwDuelResult = value;
            }
        }
    }



    /// <summary>
    /// Fetches the overall duel result once and reuses any non-null reply with code 1.
    /// </summary>
    public void PKWarAllResultReq(Action<int> cb = null)
    {
        if (!m_isInGuildWarState)
        {
            if (cb != null)
            {
                cb(-1);
            }
            CDebug.LogError("PKWarAllResultReq m_isInGuildWarState = false");
            return;
        }
        if (m_gwDuelResult == null)
        {
            //发送请求
            CS_CMD netReq = CS_CMD.CMD_CG_REQ_GWAR_DUEL_RESULT;
            NetMsgCallBack cb2 = delegate (SCPackage msg)
            {
                m_gwDuelResult = msg.body.gwarDuelResultRep;
                if (cb != null)
                {
                    cb(0);
                }
                CDebug.LogError("PKWarAllResultReq count = " + m_gwDuelResult.result.Count);
            };
            bool bUIBlock = false;
            NetMsgSpecialFailCallBack cbFailCall = delegate (SCPackage msg) {
                if (cb != null)
                {
                    cb(-1);
                }
                CDebug.LogError("PKWarAllResultReq null");
            };
            SendNetMsg(netReq, null, cb2, bUIBlock, cbFailCall, true, false, null, false, false, null);
        }
        else {
            if (cb != null)
            {
                cb(1);
            }
        }
    }


    /// <summary>
    /// Repeats the request on a timer while no result is cached after a non-failure reply, up to
    /// m_reTryNetReqLimit, then calls cb(-1).
    /// </summary>
    public void TryGetllResultReq(Action<int> cb, int reqCount = 1)
    {
        PKWarAllResultReq((code) => {
            if (code == -1)
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            else if (m_gwDuelResult == null)
            {
                if (reqCount <= m_reTryNetReqLimit && reqCount > 0)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() => {
                        TryGetllResultReq(cb, reqCount + 1);
                    }, m_reqTimeDuring);
                }
                else if (cb != null)
                {
                    cb(-1);
                    return;
                }
            }
            else if (cb != null)
            {
                cb(0);
            }
        });
    }


}
