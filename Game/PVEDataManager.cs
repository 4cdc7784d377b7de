/*
 * Holds the shared state of the guild PVE fight, used by the PVE states and systems. This covers
 * the selection, server connection, boss HP, guard counts, rank tables, death list, buff
 * bookkeeping, a monster preload queue and a keyed callback table. ReSet clears the per-fight
 * state, and ReadStaticData fills the tuning values from ConstantsData. Server sync lists are
 * turned into HP totals, percentage strings and CWbRank lists, and level resources are looked up
 * by the pair m_selectDiffcult and m_selettModel. UpdateDeathPeople and UpdateTimer act only when
 * a caller invokes them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using tortador;
/// <summary>
/// 所有的数据信息
/// </summary>
public class PVEDataManager
{
    #region Static Data
    public static string GuardLineFXName = "fx_shouweizhe";
    public static string BossKneelFXName = "fx_shouweizhe_bossdun";
    public static string BossTransferFXName = "fx_shouweizhe_bosscs";
    public static string BossDefenderFXName_Pre = "fx_shouweizhe_hudun";
    public static string BossCrazyShowFXName = "fx_shouweizhe_boss_kuangbao";
    public static string GuardDeadFXName = "fx_shouweizhe_siwang";

    /// <summary>
    /// m_selectDiffcult and m_selettModel together key the ResGuildPVELevel lookups below: guard
    /// id, level info and weapon reduction.
    /// </summary>
    public int m_selectDiffcult = 0;
    public int m_selettModel = 0;

    public int m_lastFightDiffcult = 0;
    public int m_lastFightModel = 0;
    public int m_remainFightTime = 0;

    public SCGuildBossGroup m_lastRankInfo = null;

    public int m_sceneID = 0;
    public string m_pvpSvrIP = "";
    public int m_pvpSvrPort = 0;

    public WorldBossSys.EnumState m_selfState = WorldBossSys.EnumState.ES_NotBegin;

    public int m_deadTime = 0;
    public bool m_bGameOver = false;
    /// <summary>
    /// -1 means no result yet, and ReSet restores it.
    /// </summary>
    public int m_gameResult = -1;

    public long m_bossTotalHP;
    public long m_bossCurrentHP;

    /// <summary>
    /// Resource ids of the current group's bosses. The boss HP sync only sums entries whose id is
    /// in this list.
    /// </summary>
    public List<int> m_curBossIDList = new List<int>();

    /// <summary>
    /// Replaced as a whole on each rank sync, with one entry for Boss and one for Guard.
    /// </summary>
    public Dictionary<PVEDataManager.RankType, List<GuildBossHarmRankItem>> m_realTimeRankDic = new Dictionary<RankType, List<GuildBossHarmRankItem>>();

    /// <summary>
    /// Keyed by role id. AddDeathPeople ignores duplicate ids, and UpdateDeathPeople drops entries
    /// once CheckNeedDispear reports true.
    /// </summary>
    private Dictionary<long, CBattlePVPSys.CDeathPeople> m_deathPeopleDic = new Dictionary<long, CBattlePVPSys.CDeathPeople>();
    /// <summary>
    /// Scratch list that collects keys during iteration, so they are removed after the foreach ends
    /// rather than while the dictionary is being enumerated.
    /// </summary>
    private List<long> m_needRemoveDeathPeopleKeyLs = new List<long>();

    //当前产生怪物
    public int m_createGuardNum;
    //注意 存在客户端数量是小于存活数量，因为服务器会提前告诉客户端死亡信息
    public int m_aliveGuardNum = 0;
    public int m_srvStage = 0;
    public int m_fightStartTime = 0;
    public int m_guardSingStartTime = 0;
    public int m_resetStartTime;

    //boss免疫伤害buff信息
    public List<int> m_bossReduceHurtBuffList = new List<int>();
    /// <summary>
    /// Filled by AddPreLoadMonster and emptied all at once by GetPreLoadMonsterList.
    /// </summary>
    public List<PVEMonster> m_preLoadMonsterList = new List<PVEMonster>();

    /// <summary>
    /// Keyed callbacks, each invoked every time UpdateTimer runs until it is removed.
    /// </summary>
    public Dictionary<string, System.Action> m_timerOpenCBList = new Dictionary<string, System.Action>();

    public SCPVEEnters m_selectRooms = null;

    public bool m_isConnectPvpSvr = false;
    public int m_curGuardBatch = 0;

    //复活信息
    public int m_revivedTimes = 0;

    public bool m_isPlayBeginCountDown = false;
    public bool m_isCanEnterFightScene = true;


    #endregion


    #region skill data

    //复活等待时间
    public int REVIVE_WAIT_TIME;
    //复活消耗砖石数量
    public int REVIVE_COST;
    //前戏时间倒计时
    public int BOSS_CRAZY_OWN_TIME;
    //守卫念咒时间
    public int GUARD_SING_TIME;
    //boss流程时间
    public int TOTAL_FIGHT_TIME;
    //boss血量触发点
    public float TRIGGER_BOSSHP_RATIO;
    //boss散发余波重置时间
    public int RESET_TIME;
    //boss狂暴Buff
    public int BOSS_CRAZY_BUFF_ID;

    public int DEAD_TIME_LIMIT;
    #endregion

    #region tool

    public void ReSet()
	{
        m_selectDiffcult = 0;
        m_selettModel = 0;
        m_lastFightDiffcult = 0;
        m_lastFightModel = 0;
        m_remainFightTime = 0;
        m_lastRankInfo = null;
        m_sceneID = 0;
        m_pvpSvrIP = "";
        m_pvpSvrPort = 0;
        m_selfState = WorldBossSys.EnumState.ES_NotBegin;

        m_bGameOver = false;
        m_gameResult = -1;
        m_bossTotalHP = 0;
        m_bossCurrentHP = 0;

        m_curBossIDList.Clear();
        m_realTimeRankDic.Clear();
        m_deathPeopleDic.Clear();

        m_createGuardNum = 0;
        m_aliveGuardNum = 0;
        m_guardSingStartTime = 0;
        m_fightStartTime = 0;
        m_bossReduceHurtBuffList.Clear();
        m_preLoadMonsterList.Clear();

        m_timerOpenCBList.Clear();
        // Pending timer removals are dropped as well, since the callback table was just cleared.
        tempRemoveList.Clear();

        m_srvStage = 0;
        m_selectRooms = null;
        m_resetStartTime = 0;
        m_curGuardBatch = 0;

        m_revivedTimes = 0;
        m_isPlayBeginCountDown = false;
        m_isCanEnterFightScene = true;
	}

    public void ReadStaticData()
    {
        // Each tuning value is read from ConstantsData by its id and cast to int.
        REVIVE_WAIT_TIME = (int)ConstantsData.GetValue(810009);
        REVIVE_COST = (int)ConstantsData.GetValue(810010);
        BOSS_CRAZY_OWN_TIME = (int)ConstantsData.GetValue(810011);
        GUARD_SING_TIME = (int)ConstantsData.GetValue(810012);
        TOTAL_FIGHT_TIME = (int)ConstantsData.GetValue(810002);
        TRIGGER_BOSSHP_RATIO = (int)ConstantsData.GetValue(810003);
        RESET_TIME = (int)ConstantsData.GetValue(810004);
        BOSS_CRAZY_BUFF_ID = (int)ConstantsData.GetValue(810025);
        DEAD_TIME_LIMIT = (int)ConstantsData.GetValue(810110);
    }

    #region boss hp
    public string GetCurrentHPStr()
    {
        // Rounds to two decimals. Example: a rate of 0.123456 gives 1234.56 + 0.5, truncated to
        // 1235, divided by 100 to 12.35, which becomes "12.35%".
        string hpStr = (int)((GetCurrentHPRate() * 10000) + 0.5f) / 100f + "%";
        return hpStr;
    }

    public string GetOwnGuildDamage()
    {
        // Same rounding applied to the share already lost. Example: a rate of 0.25 gives 7500.5,
        // truncated to 7500, which becomes "75%".
        return (int)(((1 - GetCurrentHPRate()) * 10000) + 0.5f) / 100f + "%";
    }

    public float GetCurrentHPRate()
    {
        // Negative current HP counts as 0. Because the division is floating point, a total of 0
        // gives NaN or infinity rather than an exception.
        return (float)((m_bossCurrentHP > 0 ? m_bossCurrentHP : 0) * 1.0 / m_bossTotalHP);
    }
    #endregion

    #region boss
    public List<int> GetCurBossIDList()
    {
        // Before the fight the list is rebuilt from the current group resource. Once the fight has
        // started, the stored list is returned unchanged.
        if (!CheckIsInFight())
        {
            UpdateBossIDList();
        }
        return m_curBossIDList;
    }

    /// <summary>
    /// 只有在开战之前才更新下内存中的Boss信息，否则一律从RealTime中获取
    /// </summary>
    public void UpdateBossIDList()
    {
        var group = CPVESys.Instance.GetCurResGuildPVEGroupInfo();
        UpdateBossIDList(group);

    }

    public void UpdateBossIDList(zenrelin.ResGuildPVEGroup group)
    {
        // A null group leaves the previous list as it was. Otherwise the list is rebuilt in the
        // group's boss order.
        if (group != null)
        {
            m_curBossIDList.Clear();
            for (int i = 0; i < group.Boss.Count; i++)
            {
                m_curBossIDList.Add(group.Boss[i].id);
            }
        }
    }


    /// <summary>
    /// 更新Boss血量
    /// </summary>
    /// <param name="list"></param>
    public void UpdateBossHP(List<GuildBossHpSync> list)
    {
        long total = 0;
        long current = 0;
        var curbossIDList = GetCurBossIDList();
        for (int i = 0; i < list.Count; i++)
        {
            // An entry is matched by the resource id of the live monster found by its mid. If no
            // monster is found, the entry's cid is compared instead.
            var monster = RealTimePVPSys.Instance.m_monsterMgr.GetMonsterInfoByKey(list[i].mid);
            if (monster != null)
            {
                if (curbossIDList.Contains(monster.m_resID))
                {
                    total += list[i].max_hp;
                    current += list[i].hp;
                }
            }
            else
            {
                if (curbossIDList.Contains(list[i].cid))
                {
                    total += list[i].max_hp;
                    current += list[i].hp;
                }
            }
        }

        // A sync with no matching boss leaves the stored HP unchanged and raises no UI event.
        if (total > 0)
        {
            // The event is raised before the fields are written, so its flag is true only while
            // the stored total is still 0 or less, as on the first matching sync after ReSet.
            EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdatePVEBossHP, (object)current, (object)(m_bossTotalHP <= 0));
            m_bossTotalHP = total;
            m_bossCurrentHP = current;
        }
    }
    #endregion


    public void UpdateDeathPeople()
    {
        // Entries only age while the real-time PVP state is active; otherwise they are kept as
        // they are.
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            m_needRemoveDeathPeopleKeyLs.Clear();
            foreach (var pair in m_deathPeopleDic)
            {
                // Each entry is given this frame's Time.deltaTime to decide whether it should
                // disappear.
                if (pair.Value.CheckNeedDispear(Time.deltaTime))
                {
                    m_needRemoveDeathPeopleKeyLs.Add(pair.Key);
                }
            }
            for (int i = 0; i < m_needRemoveDeathPeopleKeyLs.Count; i++)
            {
                m_deathPeopleDic.Remove(m_needRemoveDeathPeopleKeyLs[i]);
            }
        }
    }

    public void AddDeathPeople(long rid)
    {
        if (!m_deathPeopleDic.ContainsKey(rid))
        {
            // The callback deactivates m_gb on the object it receives. If the creature is already
            // known, HandleDeath also runs right away, but only the first time an id is added.
            m_deathPeopleDic.Add(rid, new CBattlePVPSys.CDeathPeople(rid, rtpd =>
            {
                rtpd.m_gb.SetActive(false);
            }));
            Creature ctr = RealTimePVPSys.Instance.m_data.GetCreatureByRid(rid);
            if (ctr != null)
            {
                ctr.HandleDeath();
            }
        }
    }

    public void RemoveDeathPeople(long rid)
    {
        if (m_deathPeopleDic.ContainsKey(rid))
        {
            m_deathPeopleDic.Remove(rid);
        }
    }

    public bool CheckCanRevive()
    {
        // Example: with DEAD_TIME_LIMIT 3, reviving is allowed while m_revivedTimes is 0, 1 or 2,
        // and GetCanReviveTime then returns 3, 2 or 1.
        return m_revivedTimes < DEAD_TIME_LIMIT;
    }

    public int GetCanReviveTime()
    {
        return DEAD_TIME_LIMIT - m_revivedTimes;
    }
    #region fight
    public bool CheckIsInFight()
    {
        // A start time of 0 means not scheduled. The fight counts as started only once the current
        // time is strictly past the start time.
        return m_fightStartTime > 0 && m_fightStartTime < TimerSys.Instance.GetCurrentDateTime();
    }

    public bool CheckIsPlayBeginCountDown()
    {
        return m_isPlayBeginCountDown;
    }


    #endregion

    #region rank info
    public int CheckSelfRank()
    {
        return -1;
    }
    #endregion

    public WorldBossSys.EnumState GetSelfState()
    {
        return m_selfState;
    }
    #endregion

    /// <summary>
    /// 获取上次Boss战的结算信息
    /// </summary>
    /// <returns></returns>
    public List<WorldBossSys.CWbRank> GetLastRankDataByType(RankType type)
    {
        List<WorldBossSys.CWbRank> rankLs = new List<WorldBossSys.CWbRank>();
        if (type == RankType.Boss)
        {
            // m_lastRankInfo must be set before this call. Each row's rank is its index plus one,
            // and its total is the stored boss HP (guard HP for guard rows).
            for (int i = 0; i < m_lastRankInfo.boss_harm_rank.Count; i++)
            {
                WorldBossSys.CWbRank cWbData = null;
                cWbData = new WorldBossSys.CWbRank(m_lastRankInfo.boss_harm_rank[i], i + 1, m_lastRankInfo.boss_hp);
                rankLs.Add(cWbData);
            }
        }
        else if(type == RankType.Guard)
        {
            for (int i = 0; i < m_lastRankInfo.gurd_harm_rank.Count; i++)
            {
                WorldBossSys.CWbRank cWbData = null;
                cWbData = new WorldBossSys.CWbRank(m_lastRankInfo.gurd_harm_rank[i], i + 1, m_lastRankInfo.gurd_hp);
                rankLs.Add(cWbData);
            }
        }
        // Any other rank type gives an empty list.
        return rankLs;
    }

    /// <summary>
    /// 更新实时Boss战的排名信息
    /// </summary>
    /// <param name="syncData"></param>
    public void UpdateRealTimeRankData(tortador.SCGuildBossHpSync syncData)
    {
        // The latest sync replaces both lists, and then the rank UI is told to refresh.
        m_realTimeRankDic.Clear();
        m_realTimeRankDic.Add(RankType.Boss, syncData.boss_harm_rank);
        m_realTimeRankDic.Add(RankType.Guard, syncData.gurd_harm_rank);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdatePVERank, true);
    }

    public List<WorldBossSys.CWbRank> GetRealTimeRankDataByType(RankType type)
    {
        List<WorldBossSys.CWbRank> rankLs = new List<WorldBossSys.CWbRank>();
        if (m_realTimeRankDic.ContainsKey(type))
        {
            for (int i = 0; i < m_realTimeRankDic[type].Count; i++)
            {
                WorldBossSys.CWbRank cWbData = null;
                if (type == RankType.Boss)
                {
                    // Boss rows use the live total kept by UpdateBossHP.
                    cWbData = new WorldBossSys.CWbRank(m_realTimeRankDic[type][i], i + 1, m_bossTotalHP);
                }
                else
                {
                    int resID = GetCurGuardResID();
                    var lvInfo = GetCurLevelInfo();
                    if (lvInfo != null)
                    {
                        MonsterData md = new MonsterData(resID, lvInfo.Gurd.level, lvInfo.Gurd.mainlandDifficulty);
                        md.m_maxHP.m_totalValue = lvInfo.GurdBlood;
                        // Guard rows use four times GurdBlood as the total. Example: a GurdBlood
                        // of 50000 gives 200000.
                        cWbData = new WorldBossSys.CWbRank(m_realTimeRankDic[type][i], i + 1, 4 * md.m_maxHP.m_totalValue);
                    }
                    else
                    {
                        // Without level data the guard total is unknown and given as 0.
                        cWbData = new WorldBossSys.CWbRank(m_realTimeRankDic[type][i], i + 1, 0);
                    }
                }
                rankLs.Add(cWbData);
            }
        }
        return rankLs;
    }

    #region skill
    /// <summary>
    /// For each boss that is not dead, the buffs recorded by the previous call are cleared before
    /// the new buff is added. Afterwards the record holds only this buff id.
    /// </summary>
    public void AddBossReduceHurtedBuff(int buffID)
    {
        CPVESys.Instance.PVEDebug("AddBossReduceHurtedBuff", buffID);
        var list = RealTimePVPSys.Instance.m_monsterMgr.GetBossCreture();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].CreatureState != Creature.CreatureGameState.CGS_Death)
            {
                for (int j = 0; j < m_bossReduceHurtBuffList.Count; j++)
                {
                    EventSys.Instance.AddEventNow(EEventType.BuffClearByCreatureAndBuffID, list[i], m_bossReduceHurtBuffList[j]);
                }

                CBuffSys.Instance.AddBuffToBuffSys(buffID, list[i], BuffCauseType.None);
            }
        }
        m_bossReduceHurtBuffList.Clear();
        // The id is recorded only when the boss list is non-empty, so that the next call clears it
        // from those bosses.
        if (list.Count > 0)
        {
            m_bossReduceHurtBuffList.Add(buffID);
        }
    }

    /// <summary>
    /// Clears the recorded reduce-hurt buffs from the living bosses and then adds all the given
    /// buffs. The record is emptied and these ids are not stored, so a later call will not clear
    /// them.
    /// </summary>
    public void AddBossAddBuffAttrBuff(List<int> buffIDList)
    {
        CPVESys.Instance.PVEDebug("AddBossAddBuffAttrBuff", buffIDList.Count);
        var list = RealTimePVPSys.Instance.m_monsterMgr.GetBossCreture();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].CreatureState != Creature.CreatureGameState.CGS_Death)
            {
                for (int j = 0; j < m_bossReduceHurtBuffList.Count; j++)
                {
                    EventSys.Instance.AddEventNow(EEventType.BuffClearByCreatureAndBuffID, list[i], m_bossReduceHurtBuffList[j]);
                }
                CBuffSys.Instance.AddBuffToBuffSys(buffIDList, list[i], BuffCauseType.None);
            }
        }
        m_bossReduceHurtBuffList.Clear();
    }
    public void AddBossCrazyBuff(int monsterKey, List<int> buffIDList)
    {
        // Unknown monster keys are ignored.
        Creature monster = RealTimePVPSys.Instance.m_monsterMgr.GetMonsterCretureByKey(monsterKey);
        if (monster != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(buffIDList, monster, BuffCauseType.None);
        }
    }
    #endregion


    /// <summary>
    /// 添加要预加载的怪物多余字段
    /// </summary>
    /// <param name="monster"></param>
    public void AddPreLoadMonster(PVEMonster monster)
    {
        m_preLoadMonsterList.Add(monster);
    }

    public List<PVEMonster> GetPreLoadMonsterList()
    {
        // Returns a copy and empties the queue, so each queued monster is handed out once.
        List<PVEMonster> retList = new List<PVEMonster>(m_preLoadMonsterList);
        m_preLoadMonsterList.Clear();
        return retList;
    }

    public static ResGuildPVEGroup GetResGuildPVEGroup(int groupID)
    {
        return (ResGuildPVEGroup)ResourceSys.Instance.GetEntry<ResGuildPVEGroupList>(groupID);
    }

    public static ResGuildPVELevel GetResGuildPVELevel(int diffcult, int model)
    {
        // Level rows are keyed by the pair of difficulty and model.
        return (ResGuildPVELevel)ResourceSys.Instance.GetEntry<ResGuildPVELevelList>(new ResGuildPVELevelHead(diffcult, model));
    }

    public int GetCurGuardResID()
    {
        var res = GetResGuildPVELevel(m_selectDiffcult, m_selettModel);
        if (res != null)
        {
            return res.GurdID;
        }
        // 0 when no level row matches the current selection.
        return 0;
    }

    public ResGuildPVELevel GetCurLevelInfo()
    {
        return GetResGuildPVELevel(m_selectDiffcult, m_selettModel);
    }

    public int GetGuardHurtedReduceHP(bool isRight)
    {
        int ret = 0; 
        var res = GetResGuildPVELevel(m_selectDiffcult, m_selettModel);
        if (res != null)
        {
            if (isRight)
            {
                // SpWeapon is applied as a per-mille factor and the result is truncated. Example:
                // OrWeapons 200 with SpWeapon 1500 gives 300.
                ret = (int)(res.OrWeapons * res.SpWeapon / 1000.0f);
            }
            else
            {
                // Otherwise the base OrWeapons value is used. The result is 0 when no level row
                // exists.
                ret = res.OrWeapons;
            }
        }
        return ret;
    }

    #region common timer
    /// <summary>
    /// Keys queued by RemoveTimer. They are applied at the start of the next UpdateTimer, so the
    /// callback table never changes while it is being enumerated.
    /// </summary>
    private List<string> tempRemoveList = new List<string>();
    public void AddTimer(string key, System.Action cb)
    {
        // Null callbacks and keys already present are ignored, so the first callback added for a
        // key is kept.
        if (cb != null && !m_timerOpenCBList.ContainsKey(key))
        {
            m_timerOpenCBList.Add(key, cb);
        }
    }

    public void RemoveTimer(string key)
    {
        // Removal is deferred: the callback is dropped at the start of the next UpdateTimer,
        // before any callbacks run.
        if (m_timerOpenCBList.ContainsKey(key))
        {
            tempRemoveList.Add(key);
        }
    }

    public void UpdateTimer()
    {
        foreach(var str in tempRemoveList)
        {
            m_timerOpenCBList.Remove(str);
        }
        tempRemoveList.Clear();
        foreach(var kdv in m_timerOpenCBList)
        {
            if (kdv.Value != null)
            {
                kdv.Value();
            }
        }
    }

    public void ResetTimer()
    {
        // Clears the table at once. Keys already queued in tempRemoveList stay queued until the
        // next UpdateTimer.
        m_timerOpenCBList.Clear();
    }
    #endregion

    public enum RankType
    {
        Boss,
        Guard
    }

    /// <summary>
    /// The boss-wait state uses KillGuardType and the boss-end state uses GuardSingOver when
    /// requesting the top message.
    /// </summary>
    public enum TopMsgType
    {
        KillGuardType,
        GuardSingOver,
        BossCrazy,
    }
}
