/*
 * Fetches guild-war UI data from the server and caches it in fields. The current week is fetched
 * with is_last_week 0, and the "last week" data uses a request type chosen by the clock.
 * UINetDataReq overwrites the rankings, finalists, duel status, result and pairings, checks that
 * the data covers the phase the caller expects, and re-requests on a timer until it does or the
 * retry limit is hit. The needReqNet and needReqNetLastWeek flags let later calls reuse the cache
 * without a network round trip. Most "_last" properties and m_lastWeekDataReqType keep separate
 * storage chosen by m_isISGuildWarFlag, so SetISGuildWarContext must run before they are read or
 * written. Lookup helpers over the cached lists, red-point checks and tunable settings complete
 * the piece.
 */
using UnityEngine;
using tortador;
using System.Collections.Generic;
using System;
using static WorldBossSys;

public partial class CGuildWarSys : ISystem
{
    /// <summary>
    /// 请求数据函数 会清理掉上一阶段的数据
    /// </summary>
    public void UINetDataReq(Action<int> cb, GuildWarStatus warStatus = GuildWarStatus.GuildWar_None, int reqCount = 0)
    {
        if (needReqNet == false)
        {
            //需要缓存
            if (cb != null)
                cb(0);                
            return;
        }

        CSPackageBody packgeBody = new CSPackageBody();
        packgeBody.gwarDuelUIReq = new CSGWarDuelUI();
        // 0 asks for current-week data; UINetDataReqLastWeek sends its computed
        // m_lastWeekDataReqType here instead.
        packgeBody.gwarDuelUIReq.is_last_week = 0;
        CDebug.LogError("start UINetDataReq" + TimerSys.Instance.GetCurrentDate());
        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_CLIENT_UI, packgeBody, (SCPackage msg) =>
        {
            CDebug.LogError("CS_LOGIC_CMD_GWAR_CLIENT_UI:");
            //city rank
            _m_cityWarPersonRank = msg.body.gwarSiegeRankRsp;
            if (_m_cityWarPersonRank != null)
            {
                CDebug.LogError("msg.body.gwarSiegeRankRsp" + _m_cityWarPersonRank.items.Count);
            }
            else
            {
                CDebug.LogError("msg.body.gwarSiegeRankRsp null");
            }
            _m_cityWarGuildRank = msg.body.gwarSiegeGRankRsp;
            if (_m_cityWarGuildRank != null)
            {
                CDebug.LogError("msg.body.gwarSiegeGRankRsp" + _m_cityWarGuildRank.items.Count);
            }
            else
            {
                CDebug.LogError("msg.body.gwarSiegeGRankRsp null");
            }
            //final list
            m_cityWarFinalList = msg.body.gwarDuelFinalistRsp;
            if (m_cityWarFinalList != null)
            {
                CDebug.LogError("msg.body.gwarDuelFinalistRsp finalist count = " + m_cityWarFinalList.finalist.Count);
            }
            else
            {
                CDebug.LogError("msg.body.gwarDuelFinalistRsp null");
            }
            //pk war list
            _m_gwDuelStatusList = msg.body.gwarDuelStatusRsp;
            m_gwDuelResult = msg.body.gwarDuelResultRep;
            _m_PkWarPairsArr = msg.body.gwarDuelPairsRep;
            // _m_isSelfInPkWar is only ever raised here: 1 when the own guild id is in the
            // finalist list, then up to the highest pairing turn by UpdateInPkWarStatus. For
            // example, a finalist paired in turns 1 and 2 ends at 2. Only winReset lowers it back
            // to 0.
            int selfGID = GuildSys.Instance.GetSelfGuildID();
            if (m_cityWarFinalList != null)
                for (int fi = 0; fi < m_cityWarFinalList.finalist.Count; fi++)
                {
                    if (selfGID == m_cityWarFinalList.finalist[fi].gid)
                    {
                        _m_isSelfInPkWar = 1;
                    }
                }
            // This runs before the result check below, so the in-pk-war level and the main-UI
            // refresh event are updated even when the war has already ended.
            UpdateInPkWarStatus();
            // A non-null duel result means the whole war is over. The status is forced to AllEnd
            // and the completeness checks are skipped. needReqNet was true to get this far and
            // stays true, so the next call requests again.
            if (m_gwDuelResult != null)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_AllEnd;
                if (cb != null)
                    cb(0);
                return;
            }
            // Each expected phase needs enough data. For PKWarN, pairings must cover at least N
            // turns and duel status at least N-1 turns; for example, PKWar3 needs 3 pairing turns
            // and 2 status turns. CityWarEnd needs the finalist list and a non-empty guild rank
            // list. Any shortfall sets bReTry.
            bool bReTry = false;
            if (warStatus == GuildWarStatus.GuildWar_CityWarEnd)
            {
                if (m_cityWarFinalList == null || _m_cityWarGuildRank == null || (_m_cityWarGuildRank != null && _m_cityWarGuildRank.items.Count == 0))
                {
                    bReTry = true;
                    CDebug.LogError("UINetDataReq GuildWar_CityWarEnd 失败");
                }
            }
            if (warStatus == GuildWarStatus.GuildWar_PKWar1)
            {
                if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count < 1))
                {
                    bReTry = true;
                    CDebug.LogError("UINetDataReq pkwar1 去对阵失败");
                }
            }


            if (warStatus == GuildWarStatus.GuildWar_PKWar2)
            {
                if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count < 2))
                {
                    bReTry = true;
                    CDebug.LogError("UINetDataReq pkwar2 去对阵失败");
                }
                if (_m_gwDuelStatusList == null || (_m_gwDuelStatusList != null && _m_gwDuelStatusList.turns.Count < 1))
                {
                    bReTry = true;
                    CDebug.LogError("UINetDataReq pkwar2 第一轮结果失败");
                }
            }
            if (warStatus == GuildWarStatus.GuildWar_PKWar3)
            {
                if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count < 3))
                {
                    bReTry = true;
                    CDebug.LogError("UINetDataReq pkwar3 去对阵失败");
                }
                if (_m_gwDuelStatusList == null || (_m_gwDuelStatusList != null && _m_gwDuelStatusList.turns.Count < 2))
                {
                    bReTry = true;
                    CDebug.LogError("UINetDataReq pkwar3 第二轮结果失败");
                }
            }

            // PKWar4 to PKWar6 are checked only when GetIsISGuildWar() is true; otherwise those
            // statuses never cause a retry.
            if (Instance.GetIsISGuildWar())
            {
                if (warStatus == GuildWarStatus.GuildWar_PKWar4)
                {
                    if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count < 4))
                    {
                        bReTry = true;
                        CDebug.LogError("UINetDataReq pkwar4 去对阵失败");
                    }
                    if (_m_gwDuelStatusList == null || (_m_gwDuelStatusList != null && _m_gwDuelStatusList.turns.Count < 3))
                    {
                        bReTry = true;
                        CDebug.LogError("UINetDataReq pkwar4 第三轮结果失败");
                    }
                }

                if (warStatus == GuildWarStatus.GuildWar_PKWar5)
                {
                    if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count < 5))
                    {
                        bReTry = true;
                        CDebug.LogError("UINetDataReq pkwar5 去对阵失败");
                    }
                    if (_m_gwDuelStatusList == null || (_m_gwDuelStatusList != null && _m_gwDuelStatusList.turns.Count < 4))
                    {
                        bReTry = true;
                        CDebug.LogError("UINetDataReq pkwar5 第四轮结果失败");
                    }
                }

                if (warStatus == GuildWarStatus.GuildWar_PKWar6)
                {
                    if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count < 6))
                    {
                        bReTry = true;
                        CDebug.LogError("UINetDataReq pkwar6 去对阵失败");
                    }
                    if (_m_gwDuelStatusList == null || (_m_gwDuelStatusList != null && _m_gwDuelStatusList.turns.Count < 5))
                    {
                        bReTry = true;
                        CDebug.LogError("UINetDataReq pkwar6 第五轮结果失败");
                    }
                }
            }


            if (warStatus == GuildWarStatus.GuildWar_AllEnd)
            {
                if (m_gwDuelResult == null)
                {
                    bReTry = true;
                    CDebug.LogError("UINetDataReq GuildWar_AllEnd 取结果失败");
                }
            }
            if (bReTry)
            {
                // Retries happen only when reqCount is 1 through m_reTryNetReqLimit (15). A first
                // call with the default 0 never retries. Starting at 1 through ReUINetDataReq,
                // attempts 1 to 15 each schedule the next one m_reqTimeDuring later, and attempt
                // 16 gives up, for at most 16 requests. cb is called only once, by the attempt
                // that ends the chain.
                if (reqCount <= m_reTryNetReqLimit && reqCount > 0)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() => { UINetDataReq(cb, warStatus, reqCount+1); })
                        , m_reqTimeDuring);
                }
                else
                {
                    // When giving up, needReqNet stays true and cb still receives 0, so the caller
                    // shows whatever partial data arrived and the next call fetches again.
                    needReqNet = true;
                    if (cb != null)
                        cb(0);
                }
            }
            else
            {
                if (cb != null)
                    cb(0);
                // The data passed its checks, so later calls use the cache until something sets
                // needReqNet again.
                needReqNet = false;
                CDebug.LogError("UINetDataReq ");
            }
        },
        false,
        (SCPackage msg) =>
        {
            // The failure callback reports -1 without retrying and leaves needReqNet true, so the
            // next call sends a fresh request.
            if (cb != null)
                cb(-1);
            CDebug.LogError("UINetDataReq null");
        },false,false);
    }
    /// <summary>
    /// Walks the pairing turns in order and passes the 1-based turn number (index 0 gives 1) to
    /// SetInPKWarStatus. The stored level therefore ends at the highest turn containing the own
    /// guild. Afterwards, a main-UI refresh event is raised.
    /// </summary>
    void UpdateInPkWarStatus()
    {
        if (_m_PkWarPairsArr == null)
            return;
        for (int phti = 0; phti < _m_PkWarPairsArr.turns.Count; phti++)
        {
            GWarDuelTurnPair pkWarPair = Instance.m_PkWarPairsArr.turns[phti];
            SetInPKWarStatus(pkWarPair, phti+1);
        }
        m_eventSys.AddEventNow(EEventType.GuildWarStatus_RefreshMainUI);
    }
    /// <summary>
    /// Scans every group and pair of one turn. On the first pair with the own guild id on either
    /// the black or red side, it raises _m_isSelfInPkWar to inStuatus if that is higher, then
    /// returns. Keeping the maximum makes the result independent of the order of turns.
    /// </summary>
    void SetInPKWarStatus(GWarDuelTurnPair pkWarPair, int inStuatus)
    {
        int selfGID = GuildSys.Instance.GetSelfGuildID();
        for (int phgri = 0; phgri < pkWarPair.groups.Count; phgri++)
        {            
            for (int phgpi = 0; phgpi < pkWarPair.groups[phgri].pairs.Count; phgpi++)
                if (selfGID == pkWarPair.groups[phgri].pairs[phgpi].black ||
                    selfGID == pkWarPair.groups[phgri].pairs[phgpi].red)
                {
                    if (_m_isSelfInPkWar < inStuatus)
                        _m_isSelfInPkWar = inStuatus;
                    return ;
                }
        }        
    }

    /// <summary>
    /// Forces a network request and starts reqCount at 1, which enables the timed retries in
    /// UINetDataReq.
    /// </summary>
    public void ReUINetDataReq(Action<int> cb, GuildWarStatus newStatus = GuildWarStatus.GuildWar_None)
    {
        needReqNet = true;
        UINetDataReq(cb, newStatus,1);
    }
    /// <summary>
    /// The last-week person and guild rankings are single fields shared by both contexts, unlike
    /// the context-routed _last properties below.
    /// </summary>
    public SCGWarSiegeRank m_cityWarPersonRank_last
    {
        get
        {
            return _m_cityWarPersonRank_last;
        }
    }
    public SCGWarSiegeGRank m_cityWarGuildRank_last
    {
        get
        {
            return _m_cityWarGuildRank_last;
        }
    }

    /// <summary>
    /// Both the getter and the setter pick storage by m_isISGuildWarFlag at the moment of the call.
    /// A value written under one context is therefore invisible after switching to the other.
    /// UINetDataReqLastWeek sets the context before it writes through these properties.
    /// </summary>
    public SCGWarDuelFinalist m_cityWarFinalList_last
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwCityWarFinalList_last;
            }
            return _m_ogwCityWarFinalList_last;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwCityWarFinalList_last = value;
            }
            else
            {
                _m_ogwCityWarFinalList_last = value;
            }
        }
    }
    public SCGWarDuelPairs m_PkWarPairsArr_last
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwPkWarPairsArr_last;
            }
            return _m_ogwPkWarPairsArr_last;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwPkWarPairsArr_last = value;
            }
            else
            {
                _m_ogwPkWarPairsArr_last = value;
            }
        }
    }
    public SCGWarDuelResult m_gwDuelResult_last
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwDuelResult_last;
            }
            return _m_ogwDuelResult_last;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwDuelResult_last = value;
            }
            else
            {
                _m_ogwDuelResult_last = value;
            }
        }
    }
    /// <summary>
    /// Returns 1 when last week's in-pk-war level reaches the turn that the phase window holding
    /// winstatus requires, and 0 otherwise. This relies on the enum's numeric order PKWar1 ≤
    /// PKWar1_End &lt; PKWar2_End &lt; PKWar3_End and so on. For example, a status after PKWar1_End
    /// but not after PKWar2_End needs a level of at least 2, so a guild at level 1 gets 0. Any
    /// status below PKWar1, or a level of 0, gives 0.
    /// </summary>
    public int GetLastIsSelfInPkWar(GuildWarStatus winstatus)
    {
        int lastInPKWar = 0;
        if (_m_isSelfInPkWar_last > 0 && winstatus >= GuildWarStatus.GuildWar_PKWar1)
        {
            //pk war 1 prepare 
            if (winstatus <= GuildWarStatus.GuildWar_PKWar1_End)
            {
                                
                // The outer check already ensures a level of at least 1, so any status up to
                // PKWar1_End returns 1.
                if (_m_isSelfInPkWar_last >= 1)
                {
                    lastInPKWar = 1;
                }
            }
            else
            {
                //pk war 1 真正开打
                if (winstatus <= GuildWarStatus.GuildWar_PKWar2_End)
                {
                    if (_m_isSelfInPkWar_last >= 2)
                    {
                        lastInPKWar = 1;
                    }
                }
                else
                {
                    if (winstatus <= GuildWarStatus.GuildWar_PKWar3_End)
                    {
                        if (_m_isSelfInPkWar_last >= 3)
                        {
                            lastInPKWar = 1;
                        }
                    }
                    else
                    {
                        // Past PKWar3_End, only the GetIsISGuildWar() branch checks turns 4 to 6.
                        // Otherwise any positive level returns 1 for statuses up to AllEnd.
                        if (Instance.GetIsISGuildWar())
                        {
                            if (winstatus <= GuildWarStatus.GuildWar_PKWar4_End)                                
                            {
                                if (_m_isSelfInPkWar_last >= 4)
                                {
                                    lastInPKWar = 1;
                                }
                            }
                            else
                            {
                                if (winstatus <= GuildWarStatus.GuildWar_PKWar5_End)
                                {
                                    if (_m_isSelfInPkWar_last >= 5)
                                    {
                                        lastInPKWar = 1;
                                    }
                                }
                                else 
                                {
                                    if (winstatus <= GuildWarStatus.GuildWar_PKWar6_End)
                                    {
                                        if (_m_isSelfInPkWar_last >= 6)
                                        {
                                            lastInPKWar = 1;
                                        }
                                    }
                                    else
                                    {
                                        if (winstatus <= GuildWarStatus.GuildWar_AllEnd)
                                        {
                                            lastInPKWar = 1;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (winstatus <= GuildWarStatus.GuildWar_AllEnd)
                            {
                                lastInPKWar = 1;
                            }
                        }        
                    }
                }
            }        
        }
        return lastInPKWar;
    }
    public SCGWarDuelStatus m_gwDuelStatusList_last
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwDuelStatusList_last;
            }
            return _m_ogwDuelStatusList_last;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwDuelStatusList_last = value;
            }
            else
            {
                _m_ogwDuelStatusList_last = value;
            }
        }
    }
    /// <summary>
    /// turn is 1-based. bLast reads last week's list through the context-routed property. When
    /// GetIsISGuildWar() is true, a turn past the end clamps to the last known turn: with 3 turns,
    /// turn 5 returns turns[2]. In the other mode, such a turn returns null.
    /// </summary>
    public GWarDuelTurnStatus GetDuelStatusByTurn(int turn, bool bLast)
    {
        SCGWarDuelStatus test = _m_gwDuelStatusList;
        if (bLast)
            test = m_gwDuelStatusList_last;
        if (Instance.GetIsISGuildWar())
        {
            if (test != null && test.turns != null && test.turns.Count > 0)
            {
                if (test.turns.Count >= turn)
                {
                    return test.turns[turn - 1];
                }
                else
                {
                    return test.turns[test.turns.Count - 1];
                }
            }
        }
        else
        {
            if (test != null && test.turns.Count >= turn)
                return test.turns[turn - 1];
        }
        return null;
    }
    /// <summary>
    /// Mirrors UpdateInPkWarStatus for last week's pairings and raises the 1-based turn level in
    /// _m_isSelfInPkWar_last. No refresh event is raised here.
    /// </summary>
    void UpdateInPkWarStatusLast()
    {
        if (m_PkWarPairsArr_last == null)
            return;
        for (int phti = 0; phti < m_PkWarPairsArr_last.turns.Count; phti++)
        {
            GWarDuelTurnPair pkWarPair = Instance.m_PkWarPairsArr_last.turns[phti];
            SetInPKWarStatusLast(pkWarPair, phti + 1);
        }
    }
    /// <summary>
    /// Unlike SetInPKWarStatus, this looks only at groups 0 and 1 and returns early when the turn
    /// has fewer groups. A match in any later group is ignored.
    /// </summary>
    void SetInPKWarStatusLast(GWarDuelTurnPair pkWarPair, int inStuatus)
    {
        int selfGID = GuildSys.Instance.GetSelfGuildID();
        for (int phri = 0; phri < 2; phri++)
        {
            if (phri >= pkWarPair.groups.Count)
                return;
            for (int phgpi = 0; phgpi < pkWarPair.groups[phri].pairs.Count; phgpi++)
                if (selfGID == pkWarPair.groups[phri].pairs[phgpi].black ||
                    selfGID == pkWarPair.groups[phri].pairs[phgpi].red)
                {
                    if (_m_isSelfInPkWar_last < inStuatus)
                        _m_isSelfInPkWar_last = inStuatus;
                    return;
                }
        }
    }

    //-1 no data for somewhere
    //0  local
    //1  last week data =>待机状态
    private int m_lastWeekDataReqType
    {
        // Kept separately per context. -1 (the initial value, also set by winReset) differs from
        // both 0 and 1, so the first GetLastWeekDataReqType call after a reset always marks the
        // last-week cache stale.
        get
        {
            if (m_isISGuildWarFlag)
            {
                 return _m_lastWeekDataReqTypeISGW;
            }
            return _m_lastWeekDataReqTypeOGW;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_lastWeekDataReqTypeISGW = value;
            }
            else
            {
                _m_lastWeekDataReqTypeOGW = value;
            }
        }
    }
    /// <summary>
    /// Calls UpdateGuildWar first so the war times are current. It then picks 0 once the clock is
    /// at or past the AllEnd start time, and 1 before that. With m_isGMStartTime set, it also picks
    /// 0 before the time from GetWeekTime(2, 0, 0, 0). A change of value, for example from 1 to 0
    /// once AllEnd time passes, sets needReqNetLastWeek so the next request refetches.
    /// </summary>
    void GetLastWeekDataReqType()
    {        
        UpdateGuildWar();
        int oldValue = m_lastWeekDataReqType;
        if (m_isGMStartTime)
        {
            if (TimerSys.Instance.GetCurrentDate() >= GetPKWarStarTime(GuildWarStatus.GuildWar_AllEnd)
                || TimerSys.Instance.GetCurrentDate() < TimerSys.Instance.GetWeekTime(2, 0, 0, 0))
            {   //RefreshData
                m_lastWeekDataReqType = 0;
            }
            else
            {//reqFDATAData
                m_lastWeekDataReqType = 1;                
            }
        }
        else
        {
            if (TimerSys.Instance.GetCurrentDate() >= GetPKWarStarTime(GuildWarStatus.GuildWar_AllEnd))
            {   //RefreshData
                m_lastWeekDataReqType = 0;
            }
            else
            {//reqFDATAData
                m_lastWeekDataReqType = 1;
            }
        }
        if (oldValue != m_lastWeekDataReqType)
            needReqNetLastWeek = true;
    }
    public void UINetDataReqLastWeek(Action<int> cb, bool is_isgwFlag = false)
    {
        // The context must be set first. GetLastWeekDataReqType and the _last setters in the
        // response all read m_isISGuildWarFlag to pick their storage.
        SetISGuildWarContext(is_isgwFlag);
        GetLastWeekDataReqType();
        if (needReqNetLastWeek == false)
        {
            //需要缓存
            if (cb != null)
                cb(0);
            return;
        }
        CSPackageBody packgeBody = new CSPackageBody();
        packgeBody.gwarDuelUIReq = new CSGWarDuelUI();
        packgeBody.gwarDuelUIReq.is_last_week = m_lastWeekDataReqType;
        CDebug.LogError("UINetDataReqLastWeek is_last_week = " + m_lastWeekDataReqType);
        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_CLIENT_UI, packgeBody, (SCPackage msg) =>
        {
            CDebug.LogError("UINetDataReqLastWeek sucess");
            // The two rank lists go into shared fields, while the other four parts go through the
            // context-routed properties. UpdateInPkWarStatusLast then only raises
            // _m_isSelfInPkWar_last, which no shown code lowers.
            _m_cityWarPersonRank_last = msg.body.gwarSiegeRankRsp;
            _m_cityWarGuildRank_last = msg.body.gwarSiegeGRankRsp;
            m_cityWarFinalList_last = msg.body.gwarDuelFinalistRsp;
            m_gwDuelStatusList_last = msg.body.gwarDuelStatusRsp;
            m_gwDuelResult_last = msg.body.gwarDuelResultRep;
            m_PkWarPairsArr_last = msg.body.gwarDuelPairsRep;
            UpdateInPkWarStatusLast();
            needReqNetLastWeek = false;
            if (cb != null)
                cb(0);
        },
        false,
        (SCPackage msg) =>
        {
            // A failure sets the flag again so the next call retries the request, and cb receives
            // -1.
            needReqNetLastWeek = true;
            if (cb != null)
                cb(-1);
            CDebug.LogError("UINetDataReqLastWeek null");
        },false,false);
    }

    /// <summary>
    /// A high-water mark for GetCountOfPkWar. It starts at -1, and OpenGuildWarMainWindow resets it
    /// to 0 when the window opens.
    /// </summary>
    int m_countPKWar = -1;
    /// <summary>
    /// Finds which of the first two groups in turn 1 holds the own guild. Starting from twice that
    /// group's pair count, it counts halvings, with odd counts rounded up, until one guild remains.
    /// For example, 4 pairs gives 8→4→2→1, which is 3 rounds, and 3 pairs gives 6→3→2→1, also 3.
    /// Not being found, or having no data, counts 0.
    /// </summary>
    public int GetCountOfPkWar()
    {
        int selfGID = GuildSys.Instance.GetSelfGuildID();
        int selfInGroup = -1;
        int countPkWar = 0;
        // Casting to object makes the null test a plain reference comparison that no overloaded
        // operator can change.
        if (_m_PkWarPairsArr != null && (object)_m_PkWarPairsArr.turns != null && m_PkWarPairsArr.turns.Count > 0)
        {
            GWarDuelTurnPair pkWarPair = Instance.m_PkWarPairsArr.turns[0];
            for (int gi = 0; gi < 2 && selfInGroup < 0; gi++)
            {
                if (pkWarPair.groups.Count > gi)
                {
                    for (int phri = 0; phri < pkWarPair.groups[gi].pairs.Count; phri++)
                    {
                        if (selfGID == pkWarPair.groups[gi].pairs[phri].black ||
                            selfGID == pkWarPair.groups[gi].pairs[phri].red)
                        {
                            selfInGroup = gi;
                            break;
                        }
                    }
                }
            }
            if (selfInGroup < 0)
                countPkWar = 0;
            else
            {
                int countGuild = pkWarPair.groups[selfInGroup].pairs.Count * 2;
                while (countGuild > 1)
                {
                    countPkWar++;
                    if (countGuild % 2 == 0)
                    {
                        countGuild = countGuild / 2;
                    }
                    else
                    {
                        countGuild = (countGuild + 1) / 2;
                    }
                }
            }
        }
        else
        {
            if (_m_PkWarPairsArr == null)
            {
                CDebug.LogError("GetCountOfPkWar _m_PkWarPairsArr null ");
            }
            else
                if (_m_PkWarPairsArr.turns != null)
                {
                    CDebug.LogError("GetCountOfPkWar error _m_PkWarPairsArr.turn count =  " + _m_PkWarPairsArr.turns.Count);
                }
        }
        // Only a larger count replaces the stored one, so a later 0 (for example from missing
        // data) never lowers it. A first call from -1 stores at least 0.
        if (countPkWar > m_countPKWar)
        {
            m_countPKWar = countPkWar;
        }
        CDebug.LogError("GetCountOfPkWar =  " + m_countPKWar);
        return m_countPKWar;
    }
    /// <summary>
    /// Looks in groups 0 and 1 of the given 1-based turn. The own gid on the black side yields the
    /// red guild, and on the red side yields the black guild. break leaves only the inner loop, and
    /// the outer loop stops when the copied opponent gid is non-zero.
    /// </summary>
    public GuildWarPlayerItem GetEnemyByPKWarTurn(int myGid, int turn)
    {
        GuildWarPlayerItem pkEnemy = new GuildWarPlayerItem();
        // Requires at least one turn of pairings and a turn within the known turns. Returns null
        // when the guild is not paired.
        if (_m_PkWarPairsArr != null
            && (object)_m_PkWarPairsArr.turns != null && m_PkWarPairsArr.turns.Count > 0
            && turn <= m_PkWarPairsArr.turns.Count)
        {
            GWarDuelTurnPair pkWarPair = Instance.m_PkWarPairsArr.turns[turn-1];
            bool bFind = false;
            for (int gi = 0; gi < 2 && pkEnemy.gid == 0; gi++)
            {
                if (pkWarPair.groups.Count > gi)
                {
                    for (int i = 0; i < pkWarPair.groups[gi].pairs.Count; i++)
                    {
                        if (myGid == pkWarPair.groups[gi].pairs[i].black)
                        {
                            pkEnemy.gid = pkWarPair.groups[gi].pairs[i].red;
                            pkEnemy.name = pkWarPair.groups[gi].pairs[i].red_name;
                            bFind = true;
                            break;
                        }
                        else if (myGid == pkWarPair.groups[gi].pairs[i].red)
                        {
                            pkEnemy.gid = pkWarPair.groups[gi].pairs[i].black;
                            pkEnemy.name = pkWarPair.groups[gi].pairs[i].black_name;
                            bFind = true;
                            break;
                        }
                    }
                }
            }
            if (!bFind)
                pkEnemy = null;
        }
        else
        {
            if (_m_PkWarPairsArr == null)
            {
                CDebug.LogError("GetEnemyByPKWarTurn _m_PkWarPairsArr null ");
            }
            else
                if (_m_PkWarPairsArr.turns != null)
                {
                    CDebug.LogError("GetEnemyByPKWarTurn error _m_PkWarPairsArr.turn count =  " + _m_PkWarPairsArr.turns.Count);
                }
            pkEnemy = null;
        }
        return pkEnemy;
    }

   

    public void GetTheGuildWarEndRank()
    {
    }

    /// <summary>
    /// Clears the current-week caches, the in-pk-war level and the war state. The pairings field
    /// and all _last data are left as they are. m_lastWeekDataReqType is reset only for the context
    /// active at the time of the call.
    /// </summary>
    void winReset()
    {
        _m_cityWarPersonRank = null;
        _m_cityWarGuildRank = null;
        m_cityWarFinalList = null;
        //pk war
        _m_isSelfInPkWar = 0;
        _m_gwDuelStatusList = null;
        m_gwDuelResult = null;
        m_isInGuildWarState = false;

        m_isGMStartTime = false;
        m_GuildWarStatus = GuildWarStatus.GuildWar_None;
        needReqNetLastWeek = true;
        m_lastWeekDataReqType = -1;
    }

    public void GMReset()
    {
        winReset();
    }

    /// <summary>
    /// Rank is the 1-based position in the cached guild rank list. The loop does not break, so with
    /// a duplicate gid the last match wins. It returns -1 when the list is missing or the gid is
    /// absent.
    /// </summary>
    public int GetCityRankByGid(int gid)
    {
        int rank = -1;
        if (Instance.m_cityWarGuildRank != null)
            for (int i = 0; i < Instance.m_cityWarGuildRank.items.Count; i++)
            {
                if (gid == Instance.m_cityWarGuildRank.items[i].gid)
                {
                    rank = i + 1;
                }
            }
        return rank;
    }

    /// <summary>
    /// Reads last week's guild rank list and returns -1 when the list is missing or the gid is
    /// absent; with duplicates the last match wins.
    /// </summary>
    public long GetCityHarmByGid(int gid)
    {
        long harm = -1;

        if (Instance.m_cityWarGuildRank_last != null)
            for (int i = 0; i < Instance.m_cityWarGuildRank_last.items.Count; i++)
            {
                if (gid == Instance.m_cityWarGuildRank_last.items[i].gid)
                {
                    harm = Instance.m_cityWarGuildRank_last.items[i].harm;
                }
            }
        return harm;
    }
    /// <summary>
    /// rank is 1-based. A rank of 0 or less, or one past the list, returns 0; for example, rank 3
    /// with 2 items gives 0.
    /// </summary>
    public int GetCityRankGidByRank(int rank)
    {
        int gid = 0;
        if (Instance.m_cityWarGuildRank != null
            && Instance.m_cityWarGuildRank.items.Count >= rank
            && rank > 0)
        {
            gid = Instance.m_cityWarGuildRank.items[rank - 1].gid;
        }
        return gid;
    }
    /// <summary>
    /// Returns the zid of the first finalist with this gid, or 0 when there is no list or no match.
    /// </summary>
    public int GetZidByGid(int gid)
    {
        if (Instance.m_cityWarFinalList != null && (object)Instance.m_cityWarFinalList.finalist != null)
        {
            for (int i = 0; i < Instance.m_cityWarFinalList.finalist.Count; i++)
            {
                if (gid == Instance.m_cityWarFinalList.finalist[i].gid)
                {
                    return Instance.m_cityWarFinalList.finalist[i].zid;
                }
            }
        }
        return 0;
    }
    //1 nameA Rank is better
    //0 not find
    //-1 nameB Rank is better
    public int CheckCityWarRankBetterByName(string nameA, string nameB)
    {
        if (Instance.m_cityWarGuildRank != null)
            for (int i = 0; i < Instance.m_cityWarGuildRank.items.Count; i++)
            {
                if (nameA == Instance.m_cityWarGuildRank.items[i].name)
                {
                    return 1;
                }
                else if (nameB == Instance.m_cityWarGuildRank.items[i].name)
                {
                    return -1;
                }
            }
        return 0;
    }
    public void OpenGuildWarMainWindow()
    {
        // The guild level is compared with the same constant as the red-point checks and
        // GuildWarNeedLevel. A guild below it gets a tip and no request.
        if (GuildSys.Instance.m_data.m_guildInfo.level < ConstantsData.GetValue(800718))
        {
            CDebug.LogError("level less");
            WindowRoot.ShowTips(TextData.GetText((EnumText)100469, new string[] { ConstantsData.GetValue(800718).ToString() }));
            return;
        }
        Instance.UpdateGuildWar();
        needReqNet = true;
        // The default warStatus of None skips every completeness check, and reqCount 0 disables
        // retries. So one response either opens the window or shows an error, unless a final
        // result forces AllEnd first.
        UINetDataReq((int code) =>
        {
            if (code == 0)
            {
                m_isInGuildWarState = true;
                m_OpenMainWindow = true;
                // Resetting to 0 drops the previous high-water mark, so GetCountOfPkWar recomputes
                // the count for the data just loaded.
                m_countPKWar = 0;
                HandleGuildWarMainWindow.SetShowType(false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_main_ui_window, true);
            }
            else
            {
                ShowTips("请求数据错误");
            }
        });
    }

    /// <summary>
    /// Replaced wholesale by SafeUseGuessInfo on each valid response. It starts empty, which
    /// CheckShowGuessPage reads as no guesses yet.
    /// </summary>
    private List<GuessInfo> m_guess_info = new List<GuessInfo>();
    public List<GuessInfo> GetGuessInfo()
    {
        return m_guess_info;
    }

    public void OpenGuildGuessResultWindow()
    {
        SafeUseGuessInfo(()=> 
        {
            
        });
    }

    public void OpenGuildGuessWindow()
    {
        SafeUseGuessInfo(() =>
        {

        });        
    }

    /// <summary>
    /// Sends the request with a null body. If any level of the guess-info response is missing, it
    /// returns without changing m_guess_info and without calling cb.
    /// </summary>
    public void SafeUseGuessInfo( Action cb)
    {
        int CS_LOGIC_CMD_GET_GUESS_INFO_REQ_VALUE = 451003;
        SendNetMsg((CS_CMD)CS_LOGIC_CMD_GET_GUESS_INFO_REQ_VALUE, null, (SCPackage msg) =>
        {
              if (msg == null || msg.body == null || msg.body.pvpgwarGuessInfoRsp == null || msg.body.pvpgwarGuessInfoRsp.info == null)
            {
                return;
            }
            m_guess_info = msg.body.pvpgwarGuessInfoRsp.info;
            if (cb != null)
            {
                cb();
            }
        }, true, (SCPackage msg) =>{}, true, false, null, true, false);
    }
    //已经开始战争以后 一般的竞猜按钮不显示了        
    public bool CheckShowGuessPage()
    {

        if (GetGuessInfo().Count > 0)
        {
            return false;
        }

        if (CheckGuessBtnEnableFlag() == false)
            return false;
        return true;
    }
    /// <summary>
    /// True only while m_isISGuildWarFlag is set and the current time is within [m_beginGuessTime,
    /// m_GuildPKWarTime), with the start included and the end excluded.
    /// </summary>
    public bool CheckGuessBtnEnableFlag()
    {
        if (m_isISGuildWarFlag == false)
        {
            return false;
        }

        DateTime nowTime = TimerSys.Instance.GetCurrentDate();
        if (nowTime >= m_beginGuessTime
            && nowTime < m_GuildPKWarTime)
        {
            return true;
        }
        return false;
    }
    public bool CheckISGWStarted()
    {
        if (m_isISGuildWarFlag == false)
        {
            return false;
        }
        DateTime nowTime = TimerSys.Instance.GetCurrentDate();
        return nowTime >= m_GuildPKWarTime;
    }
    /// <summary>
    /// Unlike the two checks above, this ignores m_isISGuildWarFlag and compares only the clock
    /// with m_beginGuessTime.
    /// </summary>
    public bool CheckBeforeISGWGetInPKFinallist()
    {
        DateTime nowTime = TimerSys.Instance.GetCurrentDate();
        return nowTime < m_beginGuessTime;
    }
    /// <summary>
    /// Saves the flag, switches to the false context and recomputes m_GuildWarStatus before
    /// evaluating. It then restores the flag and calls UpdateGuildWar again, so the status matches
    /// the restored context. Without that second call, other code would read the status computed
    /// for the wrong context.
    /// </summary>
    public bool CheckNeedRedPoint()
    {
        if (GuildSys.Instance.m_data == null)
        {
            return false;
        }
        bool temp = m_isISGuildWarFlag;
        SetISGuildWarContext(false);
        UpdateGuildWar();
        bool bNeedRedPoint = SubCheckNeedRedPoint();
        CDebug.LogError("guildWar redPoint false " + m_GuildWarStatus);
        SetISGuildWarContext(temp);
        UpdateGuildWar();

        return bNeedRedPoint;
    }
    /// <summary>
    /// A red point shows in two status windows: from CityWarEnd up to PKWar1, and from PKWar1_End
    /// up to AllEnd, with each end excluded.
    /// </summary>
    public bool SubCheckNeedRedPoint()
    {
        if (GuildSys.Instance.m_data.m_guildInfo.level < ConstantsData.GetValue(800718))
        {
            CDebug.LogError("level less");
            return false;
        }

        if (m_GuildWarStatus >= GuildWarStatus.GuildWar_CityWarEnd
            && m_GuildWarStatus < GuildWarStatus.GuildWar_PKWar1)
        {
            return true;
        }
        if (m_GuildWarStatus >= GuildWarStatus.GuildWar_PKWar1_End
            && m_GuildWarStatus < GuildWarStatus.GuildWar_AllEnd)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same save, switch, evaluate, restore and recompute sequence as CheckNeedRedPoint, but
    /// evaluated under the true context.
    /// </summary>
    public bool CheckISGWNeedRedPoint()
    {
        if (GuildSys.Instance.m_data == null)
        {
            return false;
        }
        bool temp = m_isISGuildWarFlag;
        SetISGuildWarContext(true);
        UpdateGuildWar();
        bool bNeedRedPoint = SubCheckISGWNeedRedPoint();
        CDebug.LogError("inter service guildWar redPoint false " + m_GuildWarStatus);
        SetISGuildWarContext(temp);
        UpdateGuildWar();

        return bNeedRedPoint;
    }
    /// <summary>
    /// In this context, the red point also requires CheckOpenedISGWFunction. It covers the
    /// PKWar1_End to AllEnd window and the case where the guess page should be shown.
    /// </summary>
    public bool SubCheckISGWNeedRedPoint()
    {
        if (GuildSys.Instance.m_data.m_guildInfo.level < ConstantsData.GetValue(800718))
        {
            CDebug.LogError("level less");
            return false;
        }
        if (!CheckOpenedISGWFunction())
        {
            return false;
        }
        if (m_GuildWarStatus >= GuildWarStatus.GuildWar_PKWar1_End
            && m_GuildWarStatus < GuildWarStatus.GuildWar_AllEnd)
        {
            return true;
        }
        if (CheckShowGuessPage())
        {
            return true;
        }
        return false;
    }

    private int m_inspireAddRatio = 5;
    private int m_attackCityStartTime = 75600;
    private int m_attackCityFightTime = 600;
    private int m_attackCityOpenDay = 2;
    private int m_reviveWaitTime = 30;
    private int m_maxInspireTime = 5;
    private int m_inspireDiamondCost = 50;
    private int m_reviveDiamondCost = 50;
    private int m_bossKillAllManInterval = 30;
    private SceneType m_sceneType = SceneType.GuildWar_AttackCity;
    private Vector3 m_resurrectionPos = Vector3.zero;
    private long m_bossCurrentHp = long.MaxValue;
    private long m_bossTotalHp = long.MaxValue;
    private string m_worldBossHpStr = "";
    private int m_roomPeopleNum = 1;
    private int m_bossKillPeopleSaveTime = 60;
    private bool m_peopleInWaitArea = true;
    /// <summary>
    /// The field initializer reads the same level constant as the window and red-point gates, once,
    /// when the instance is constructed.
    /// </summary>
    private int GuildWarNeedLevel = (int)ConstantsData.GetValue(800718);
    private List<CWbRank> m_attackCityDamageRankList = new List<CWbRank>();
    public float AttackRatio = 1f;
    private int OGW_MAX_SCENE = 3;
    private int ISGW_MAX_SCENE = 6;
    private int _m_ogwBattleStartTime = 75600;
    private int _m_isgwBattleStartTime = 75600;
    private int _m_ogwBattleOpenDay = 2;
    private int _m_isgwBattleOpenDay = 2;
    public int m_curFightScene = 1;
    private int _curFightRound = 1;
    private int m_preFightRound = 1;
    private Dictionary<BattleBornType, Vector3> m_bornPosDic = new Dictionary<BattleBornType, Vector3>();
    private BattleBornType m_ownBornType = BattleBornType.ES_TeamOne;
    private Dictionary<CReportID, FightReport> m_oneRoundFightReportDic = new Dictionary<CReportID, FightReport>();
    private int m_reConnectReqCount = 10;
    private int m_CityPrepareTime = 900;
    /// <summary>
    /// The highest reqCount that still schedules another attempt in UINetDataReq.
    /// </summary>
    private int m_reTryNetReqLimit = 15;
    /// <summary>
    /// The delay handed to TimerSys.AddTimerEventByLeftTime between retries.
    /// </summary>
    private int m_reqTimeDuring = 2;
    private int _m_isgwPkPrepareTime = 1800;
    private int _m_ogwPkPrepareTime = 1800;
    private int _m_isgwCityWarEndTime = 1800;
    private int _m_ogwCityWarEndTime = 1800;
    /// <summary>
    /// Starts true so the first UINetDataReq and UINetDataReqLastWeek always go to the network. One
    /// needReqNetLastWeek flag serves both contexts.
    /// </summary>
    private bool needReqNet = true;
    private bool needReqNetLastWeek = true;
    /// <summary>
    /// Per-context storage behind m_lastWeekDataReqType; -1 means no type has been chosen yet.
    /// </summary>
    private int _m_lastWeekDataReqTypeOGW = -1;
    private int _m_lastWeekDataReqTypeISGW = -1;
}
