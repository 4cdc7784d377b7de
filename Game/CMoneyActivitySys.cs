/*
 * Loads activity definitions from the ResActivityList table into a dictionary keyed by
 * type*1000+level, and keeps per-type runtime state fed by the server: remaining fight counts,
 * cooldown deadlines and sweep rewards. Init reads the table, reloads it on a language switch, and
 * refetches cooldowns and counts at the 5 AM reset. UI code picks a type and level with the
 * setters; getCurActivityItem, AddCurActivityCD() and updateCurActivityFightTime then act on that
 * selection. Cooldowns are absolute deadlines in TimerSys time, and each one also arms a timer
 * that posts refresh and red-point events when it ends. The red-point checks combine player level,
 * cooldown state and remaining fights.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using zenrelin;
using tortador;

public class CMoneyActivitySys : ISystem
{
    public static CMoneyActivitySys Instance;
    
    /// <summary>
    /// Runtime copy of one Activity table row. It holds the static fields plus UI-facing state such
    /// as the remaining count and the drop list.
    /// </summary>
    public class CMoneyActivityItem
    {
        public CMoneyActivityItem(zenrelin.Activity activityInfo)
        {
            m_ID = activityInfo.ID;
            m_type = activityInfo.type;
            m_level = activityInfo.maplevel;
            m_name = activityInfo.name;
            m_levelLimit = activityInfo.levellimit;
            m_dayStart = activityInfo.timestart;
            m_CP = activityInfo.CP;
            m_consume = activityInfo.consume;
            m_icon = activityInfo.icon;
            m_levelCondition = new List<ActivityCondition>();
            m_mapName = activityInfo.mapname;
            // Types 0 to 2 and 7 start with the count from constant 80004, and every other type
            // starts with constant 80003. m_totalTime is then set to the same value, which
            // replaces its field default of 2.
            if (m_type <= 2 || (m_type == 7))//经验活动
            {
                m_curRemainTime = (int)ConstantsData.GetValue(80004);
            }
            else//女性活动
            {
                m_curRemainTime = (int)ConstantsData.GetValue(80003);
            }
            m_totalTime = m_curRemainTime;

            m_timeLimit = activityInfo.timelimit;
            m_mapInformation = activityInfo.mapinformation;
            m_totalBatch = activityInfo.batch;

            // The first drop is copied out separately, so a row with an empty item list throws
            // here and the whole table load stops.
            m_dropId = activityInfo.item[0].id;
            m_dropNum = activityInfo.item[0].num;
            m_monsterLevel = activityInfo.monsterlevel;
            m_difficulty = activityInfo.IDmainlandDifficulty;

            foreach (ActivityCondition condition in activityInfo.condition)
            {
                m_levelCondition.Add(condition);            
            }

            // m_dropList receives every item, including the first one already stored in m_dropId
            // and m_dropNum.
            foreach (zenrelin.Item value in activityInfo.item)
            {
                m_dropList.Add(value);            
            }
        }

        ~CMoneyActivityItem()
        {
            m_levelCondition.Clear();
        }

        public int m_ID;
        public int m_type;
        public int m_level;
        public string m_name;
        public int m_levelLimit;
        public string m_dayStart;

        public int m_timeLimit;
        public int m_CP;
        public int m_consume;
        public int m_totalTime = 2;
        public int m_totalGold = 500000;
        public string m_icon;

        public List<ActivityCondition> m_levelCondition;
        public string m_mapInformation;
        public string m_mapName;
        public int m_totalBatch;

        public int m_dropId;
        public int m_dropNum;

        public List<zenrelin.Item> m_dropList = new List<zenrelin.Item>();

        public int m_monsterLevel;
        public int m_difficulty;

        public bool m_isCanFight;
        public int m_curRemainTime;
        public int m_curFinishPass;
        public int m_getGold;
    }

    /// <summary>
    /// The selected type. getCurActivityItem, getCurActivityFightTime, updateCurActivityFightTime
    /// and AddCurActivityCD() all read it, so set it before calling them.
    /// </summary>
    private ActivityType m_activityType = ActivityType.Activity_Gold;//starting type
    private ActivityType m_saoDangActivityType = ActivityType.Activity_Gold;//starting type
    /// <summary>
    /// Together with m_activityType, this forms the key into m_activityList. For example, type 2
    /// and level 3 give key 2003.
    /// </summary>
    private int m_activityLevel = 1;
    /// <summary>
    /// Keyed by type*1000+level, so each type can hold up to 999 levels before its keys run into
    /// the next type's.
    /// </summary>
    Dictionary<int, CMoneyActivityItem> m_activityList = new Dictionary<int, CMoneyActivityItem>();
    Dictionary<int, int> m_teamFubenActivityDic = new Dictionary<int, int>();//key:level , value:activityID

    /// <summary>
    /// The table load comes before the handlers are registered, so lookups work as soon as Init
    /// returns. The language-switch handler rebuilds every item, because the text fields come from
    /// localized table rows.
    /// </summary>
    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CMoneyActivitySys>();

        //提取静态数据
        ReadStaticData();

        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, (eventid, p1, p2) =>
        {
            ResetAt5AM();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.Lang_Switch, (eventId, p1, p2) =>
        {
            ReadStaticData();
        });

        base.Init();

    }

    /// <summary>
    /// Clears server-driven state: the selection, the counts, the cooldowns, the sweep lists and
    /// the fetched flag. m_activityList is not cleared, so static data loaded in Init survives a
    /// reset.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_activityType = ActivityType.Activity_Gold;
        m_activityLevel = 1;

        m_curGoldRemainTime = 0;
        m_curExpRemainTime = 0;
        m_curBeautifulGirlOneRemainTime = 0;
        m_curBeautifulGirlTwoRemainTime = 0;
        m_curBeautifulGirlThreeRemainTime = 0;
        m_curEquipRemainTime = 0;

        m_CDTimeDic.Clear();
        m_saoDangItemList.Clear();
        m_vipPlusList.Clear();
        m_isRequstCDTime = false;
    }

    public void ResetAt5AM()
    { 
        //重置5点的活动信息
        CSPackageBody body = new CSPackageBody();
      
        // The request goes out with a null body. The callback clears all cooldowns before saving
        // the fresh list, so a type missing from the reply loses its old deadline.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME, (CSPackageBody)null, (SCPackage msg) =>
        {
            m_CDTimeDic.Clear();
            SaveNetCDTime(msg.body.activityGetCDtimeRsp.CDTimes);
            SetRequstCDTime(true);

            // The third event argument is the function's unlock state (player level at or above
            // the unlock level), not the result of the red-point checks.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.NorthStation, CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.NorthStation));
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Rescue, CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Rescue));
      });
    }

    /// <summary>
    /// Clears both dictionaries and rebuilds them from every table row. This means the existing
    /// CMoneyActivityItem objects are replaced, and any references callers still hold go stale.
    /// </summary>
    public void ReadStaticData()
    {
        m_activityList.Clear();
        m_teamFubenActivityDic.Clear();
        ResourceSys ressys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> item = ressys.GetTable<ResActivityList>();
        foreach (var value in item)
        {
            CMoneyActivityItem newItem = new CMoneyActivityItem((Activity)value.Value);

            //存储字典
            int activityLevel = newItem.m_type * 1000 + newItem.m_level;
            // When two rows give the same type*1000+level key, this logs an error and then the Add
            // below throws ArgumentException.
            if (m_activityList.ContainsKey(activityLevel))
            { 
                Debug.LogError("what");
            }

            m_activityList.Add(activityLevel, newItem);

            // For team activities, only the first row seen for a level is kept. Later rows with
            // the same level are ignored.
            if (newItem.m_type == (int)ActivityType.Activity_Team && !m_teamFubenActivityDic.ContainsKey(newItem.m_level))
            {
                m_teamFubenActivityDic.Add(newItem.m_level, newItem.m_ID);
            }
        }
    }

    //查询当前副本等级对应的组队副本ID
    public int GetTeamFubenActivityIDByLevel(int level)
    {
        if (m_teamFubenActivityDic.ContainsKey(level))
        {
            return m_teamFubenActivityDic[level];

        }
        else
        {  
            // An unknown level falls back to the level-1 entry, and that lookup throws
            // KeyNotFoundException if level 1 is also missing.
            Debug.LogError("get null when GetTeamFubenActivityIDByLevel ");
            return m_teamFubenActivityDic[1];
        }
    }

    //设置扫荡活动类型
    public void setSaoDangActivityType(ActivityType type)
    {
        m_saoDangActivityType = type;
    }

    //获取扫荡活动类型
    public ActivityType getSaoDangActivityType()
    {
        return m_saoDangActivityType;
    }

    //设置当前活动系统的活动类型
    public void setSelectActivityType(ActivityType type)
    {
        m_activityType = type;
    }

    //获取当前活动系统的活动类型
    public ActivityType getSelectActivityType()
    {
        return m_activityType;
    }

    //设置当前活动系统的活动等级
    public void setSelectActivityLevel(int level)
    {
        m_activityLevel = level;
    }

    //获取当前活动系统的活动等级
    public int getSelectActivityLevel()
    {
        return m_activityLevel;
    }

    //获取活动列表
    public Dictionary<int,CMoneyActivityItem> getActivityList()
    {
        return m_activityList;
    }

    /// <summary>
    /// Builds the same key as ReadStaticData. For example, type 4 and level 1 give 4001. An absent
    /// key throws KeyNotFoundException.
    /// </summary>
    public CMoneyActivityItem getActivityItem(int type, int level)
    {
        return m_activityList[type*1000 + level];
    }

    //获取当前活动项目
    public CMoneyActivityItem getCurActivityItem()
    {
        // Uses the current selection. If no row exists for that combination, the indexer throws.
        int type = (int)m_activityType;
        return m_activityList[type * 1000 + m_activityLevel];
    }
    #region [服务端发下来的信息处理]
    /// <summary>
    /// Remaining fight counts per type. Other types have no counter: they read as 0 and writes to
    /// them are dropped.
    /// </summary>
    int m_curGoldRemainTime = 0;
    int m_curExpRemainTime = 0;
    int m_curBeautifulGirlOneRemainTime = 0;
    int m_curBeautifulGirlTwoRemainTime = 0;
    int m_curBeautifulGirlThreeRemainTime = 0;
    int m_curEquipRemainTime = 0;
    /// <summary>
    /// Overwrites the count with the server's value. It is called from SaveNetCDTime for each entry
    /// in the server's list.
    /// </summary>
    public void setActivityFightTime(ActivityType activityType, int time)
    {
        switch (activityType)
        {
            case ActivityType.Activity_Gold:
                m_curGoldRemainTime = time;
                break;
            case ActivityType.Activity_Exp:
                m_curExpRemainTime = time;
                break;
            case ActivityType.Activity_ProectGirlOne:
                m_curBeautifulGirlOneRemainTime = time;
                break;
            case ActivityType.Activity_ProectGirlTwo:
                m_curBeautifulGirlTwoRemainTime = time;
                break;
            case ActivityType.Activity_ProectGirlThree:
                m_curBeautifulGirlThreeRemainTime = time;
                break;
            case ActivityType.Activity_Equip:
                m_curEquipRemainTime = time;
                break;
        }
    }

    /// <summary>
    /// The sweep diamond cost comes from constant 80048 for gold, exp and equip, and from 80049 for
    /// the three girl types. Every other type costs 0.
    /// </summary>
    public int getSaoDangDiamondNeed(ActivityType type)
    {
        int diamond = 0;
        switch (type)
        {
            case ActivityType.Activity_Gold:
            case ActivityType.Activity_Exp:
            case ActivityType.Activity_Equip:
                diamond = (int)ConstantsData.GetValue(80048);
                break;
            case ActivityType.Activity_ProectGirlOne:
            case ActivityType.Activity_ProectGirlTwo:
            case ActivityType.Activity_ProectGirlThree:
                diamond = (int)ConstantsData.GetValue(80049);
                break;
            default:
                diamond = 0;
                break;
        }

        return diamond;
    }

    /// <summary>
    /// 根据类型获取剩余战斗次数
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int getActivityFightTimeByType(ActivityType type)
    {
        int curTime = 0;

        switch (type)
        {
            case ActivityType.Activity_Gold:
                curTime = m_curGoldRemainTime;
                break;
            case ActivityType.Activity_Exp:
                curTime = m_curExpRemainTime;
                break;
            case ActivityType.Activity_ProectGirlOne:
                curTime = m_curBeautifulGirlOneRemainTime;
                break;
            case ActivityType.Activity_ProectGirlTwo:
                curTime = m_curBeautifulGirlTwoRemainTime;
                break;
            case ActivityType.Activity_ProectGirlThree:
                curTime = m_curBeautifulGirlThreeRemainTime;
                break;
            case ActivityType.Activity_Equip:
                curTime = m_curEquipRemainTime;
                break;
            // Types without a counter, such as team, always read as 0, so the red-point and
            // cooldown checks treat them as exhausted.
            default:
                curTime = 0;
                break;
        }

        return curTime;
    }

    public int getCurActivityFightTime()
    {
        return getActivityFightTimeByType(m_activityType);
    }

    //战斗完成，更新剩余挑战次数
    public void updateCurActivityFightTime(int time)
    {
        // Adds a signed delta to the selected type's count. For example, a count of 3 with time =
        // -1 becomes 2. Unlisted types are ignored.
        switch (m_activityType)
        {
            case ActivityType.Activity_Gold:
                m_curGoldRemainTime += time;
                break;
            case ActivityType.Activity_Exp:
                m_curExpRemainTime += time;
                break;
            case ActivityType.Activity_ProectGirlOne:
                m_curBeautifulGirlOneRemainTime += time;
                break;
            case ActivityType.Activity_ProectGirlTwo:
                m_curBeautifulGirlTwoRemainTime += time;
                break;
            case ActivityType.Activity_ProectGirlThree:
                m_curBeautifulGirlThreeRemainTime += time;
                break;
            case ActivityType.Activity_Equip:
                m_curEquipRemainTime += time;
                break;
        }
    }

    /// <summary>
    /// Stores an absolute deadline, replacing any earlier one for the same type.
    /// </summary>
    public void AddCDTimeQueue(ActivityType type, long time)
    {
        if (!m_CDTimeDic.ContainsKey(type))
        {
            m_CDTimeDic.Add(type, time);
            return; 
        }
        m_CDTimeDic[type] = time;
    }

    /// <summary>
    /// Arms a cooldown for the selected type using a length taken from a constant. Types outside
    /// the two groups get neither a deadline nor a timer.
    /// </summary>
    public void AddCurActivityCD()
    {
        long curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
        float leftTime = 0;
        ActivityType activityType = m_activityType;
        switch (m_activityType)
        {
            case ActivityType.Activity_Gold:
            case ActivityType.Activity_Exp: 
            case ActivityType.Activity_Equip: 
                {
                    leftTime = ConstantsData.GetValue(80047);//正常普通活动CD
                    // The float constant is truncated to long for the stored deadline, but the
                    // timer gets the untruncated value.
                    long armTime = curTime + (long)leftTime;
                    AddCDTimeQueue(m_activityType, armTime);
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    { 
                        // The callback refreshes the type that went into cooldown, as armed.
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_MoneyActivityMainWindowRefresh, activityType);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.NorthStation, checkRedPointOfSouthNorth());
                    }, leftTime);
                }
                break;
            case ActivityType.Activity_ProectGirlOne:
            case ActivityType.Activity_ProectGirlTwo:
            case ActivityType.Activity_ProectGirlThree:
                {
                    leftTime = ConstantsData.GetValue(80019);//根据静态_常量表字段获取
                    long armTime = curTime + (long)leftTime;
                    AddCDTimeQueue(m_activityType, armTime);
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_BeautyActivityMainWindowRefresh, activityType);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Rescue, checkRedPointOfJiuMei());
                    }, leftTime);
                }
                break;
        }
    }

    /// <summary>
    /// Server-driven version. The deadline and the refresh event both use activityType. Types
    /// outside these cases, such as team, get a
    /// deadline but no timer.
    /// </summary>
    public void AddCurActivityCD(ActivityType activityType, int leftTime)
    {
        long curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();

        // The deadline is set before the switch, so every type gets one. For example, now = 1000
        // and leftTime = 60 store 1060.
        long armTime = (long)(curTime + leftTime);
        AddCDTimeQueue(activityType, armTime);
        switch (activityType)
        {
            case ActivityType.Activity_Gold:
            case ActivityType.Activity_Exp:
            case ActivityType.Activity_Equip:
                {

                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_MoneyActivityMainWindowRefresh, activityType);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.NorthStation, checkRedPointOfSouthNorth());
                    }, leftTime);
                }
                break;
            case ActivityType.Activity_ProectGirlOne:
            case ActivityType.Activity_ProectGirlTwo:
            case ActivityType.Activity_ProectGirlThree:
                {

                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_BeautyActivityMainWindowRefresh, activityType);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Rescue, checkRedPointOfJiuMei());
                    }, leftTime);
                }
                break;
        }
    }
    /// <summary>
    /// Has side effects: expired entries are removed, and so are entries for types with no fights
    /// left. This is why red-point checks can change m_CDTimeDic.
    /// </summary>
    public bool CheckTypeInCD(ActivityType type)
    {
        long curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
        if (m_CDTimeDic.ContainsKey(type))
        {
            // With no fights remaining, the cooldown is dropped and the type reports as not in
            // cooldown, whatever its deadline.
            if (getActivityFightTimeByType(type) <= 0)
            {
                m_CDTimeDic.Remove(type);
                return false; 
            }
            else if (m_CDTimeDic[type] - curTime > 0)
            {
                return true;
            }
            else
            {
                // The deadline has passed, with equality counting as passed. The entry is pruned
                // so later lookups skip it.
                m_CDTimeDic.Remove(type);
                return false; 
            }
        }

        return false;
    }

    /// <summary>
    /// The indexer throws if the type has no deadline, so call this only after CheckTypeInCD
    /// returned true. The result is in the same units as GetCurrentDateTimeLong and is negative
    /// once the deadline passes.
    /// </summary>
    public int GetCDTimeByType(ActivityType type)
    {
        long curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
        int timeResult = (int)(m_CDTimeDic[type] - curTime);
        return timeResult;
    }

    /// <summary>
    /// Reports whether a cooldown list from the server has been saved since the last Reset.
    /// ResetAt5AM sets it to true, and Reset clears it.
    /// </summary>
    public bool CheckIsRequstCDTimeFromNet()
    {

        return m_isRequstCDTime;
    }

    public void SetRequstCDTime(bool isRec)
    {
        m_isRequstCDTime = isRec;
    }

    /// <summary>
    /// For each server entry, this stores the fight count. A nonzero CDTime also arms a cooldown of
    /// that length from now, while a zero leaves any existing deadline untouched.
    /// </summary>
    public void SaveNetCDTime(System.Collections.Generic.List<ActivityCD> cdTimeList)
    {
        foreach (ActivityCD cdValue in cdTimeList)
        {
            setActivityFightTime((ActivityType)cdValue.type, cdValue.times);

            // An entry with CDTime 0 adds no deadline and no timer.
            if (cdValue.CDTime != 0)
            {
                AddCurActivityCD((ActivityType)cdValue.type, cdValue.CDTime);
            }
        }
    }

    /// <summary>
    /// Returns false until the NorthStation function is unlocked, and otherwise true if any of
    /// gold, exp or equip is playable. Each sub-check may prune m_CDTimeDic through CheckTypeInCD.
    /// </summary>
    public bool checkRedPointOfSouthNorth()
    {
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.NorthStation))
        {
            if (checkRedPointOfGoldActivity() || checkRedPointOfExpActivity() || checkRedPointOfEquipActivity())
            {
                return true;
            }
         
        }
        return false;
    }

    /// <summary>
    /// The level limit comes from table entry 10101. The &amp;&amp; chain short-circuits, so
    /// CheckTypeInCD and its pruning run only when the player's level is high enough.
    /// </summary>
    public bool checkRedPointOfGoldActivity()
    {
        ResourceSys ressys = GameRoot.GetGameSystem<ResourceSys>();
        if (CAccMgr.Instance.Level >= ((Activity)ressys.GetEntry<ResActivityList>((object)10101)).levellimit
          && !CheckTypeInCD(ActivityType.Activity_Gold)
          && getActivityFightTimeByType(ActivityType.Activity_Gold) > 0)
        {
            return true;
        }
        return false;
    }

    public bool checkRedPointOfEquipActivity()
    {
        ResourceSys ressys = GameRoot.GetGameSystem<ResourceSys>();
        if (CAccMgr.Instance.Level >= ((Activity)ressys.GetEntry<ResActivityList>((object)10701)).levellimit
          && !CheckTypeInCD(ActivityType.Activity_Equip)
          && getActivityFightTimeByType(ActivityType.Activity_Equip) > 0)
        {
            return true;
        }
        return false;
    }

    public bool checkRedPointOfExpActivity()
    {
        ResourceSys ressys = GameRoot.GetGameSystem<ResourceSys>();
        if (CAccMgr.Instance.Level >= ((Activity)ressys.GetEntry<ResActivityList>((object)10201)).levellimit
          && !CheckTypeInCD(ActivityType.Activity_Exp)
          && getActivityFightTimeByType(ActivityType.Activity_Exp) > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// day uses DayOfWeek numbering, where Sunday is 0. The previous day is mapped to 7 for Monday,
    /// to 6 for Sunday, and to day-1 otherwise. Days are matched as substrings of containDays. For
    /// example, Tuesday (2) at 03:00 with "135" gives lastday 1, and the result is true.
    /// </summary>
    private bool checkLastDayFiveIsArrive(string containDays, int day, int hour)
    {
        int lastday = 0;

        if (day == 1) { lastday = 7; }
        else if (day == 0) { lastday = 6; }
        else { lastday = day - 1; }

        return containDays.Contains(lastday.ToString()) && hour < 5;
    }

    /// <summary>
    /// index 0 reads the level-1 item of type 3, and higher indexes read the types after it. The
    /// type is open on a listed day from 5 o'clock, or before 5 o'clock if the previous day is
    /// listed.
    /// </summary>
    public bool checkIsOpenOfJiuMei(int index)
    {
        System.DateTime curDate = TimerSys.Instance.GetCurrentDate();
        int dayOfWeek = (int)(curDate.DayOfWeek);
        int hour = curDate.Hour;

        CMoneyActivityItem myItemInfo = getActivityItem(3 + index, 1);
        if (myItemInfo.m_dayStart.Contains(dayOfWeek.ToString()) && hour >= 5)//包含并且时间在5点之后，则开启
        {
            return true;
        }
        else if (checkLastDayFiveIsArrive(myItemInfo.m_dayStart, dayOfWeek, hour))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false until the Rescue function is unlocked. Otherwise it returns true if any of the
    /// three girl types is playable. Short-circuiting stops at the first playable type, so later
    /// types are not pruned.
    /// </summary>
    public bool checkRedPointOfJiuMei()
    {
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Rescue))
        {
            
            if (CheckRedPointOfSingleJiuMei(ActivityType.Activity_ProectGirlOne)
                || CheckRedPointOfSingleJiuMei(ActivityType.Activity_ProectGirlTwo)
                || CheckRedPointOfSingleJiuMei(ActivityType.Activity_ProectGirlThree))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A type is playable when the level requirement is met, it is not in cooldown, and it has
    /// fights left.
    /// </summary>
    public bool CheckRedPointOfSingleJiuMei(ActivityType type)
    {
        return CAccMgr.Instance.Level >= GetJiuMeiLevelByFunction(type) && CheckTypeInCD(type) == false && getActivityFightTimeByType(type) > 0;
    }

    /// <summary>
    /// Reads all three table entries on every call, whichever type is asked for. An unmatched type
    /// returns -1, so the level comparison in CheckRedPointOfSingleJiuMei always passes for it.
    /// </summary>
    public int GetJiuMeiLevelByFunction(ActivityType type)
    {
        Activity girlOneActivityItem = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>((object)10301);
        Activity girlTwoActivityItem = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>((object)10401);
        Activity girlThreeActivityItem = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>((object)10501);

        if (type == ActivityType.Activity_ProectGirlOne)
        {
            return girlOneActivityItem.levellimit;
        }
        else if (type == ActivityType.Activity_ProectGirlTwo)
        {
            return girlTwoActivityItem.levellimit;
        }
        else if (type == ActivityType.Activity_ProectGirlThree)
        {
            return girlThreeActivityItem.levellimit;
        }

        return -1;
    }

    /// <summary>
    /// Stores the sweep reply and builds m_vipPlusList parallel to the drop list, in the same order
    /// and with the same ids. For example, drops [A×5, B×3] and VIP [B×1] give [A×0, B×1].
    /// </summary>
    public void saveSangDangData(SCActivitySweepRsp msg)
    {
        m_saoDangItemList.Clear();
        m_vipPlusList.Clear();
        // Keeps a reference to the message's list rather than a copy.
        m_saoDangItemList = msg.items;

        for (int i = 0; i < m_saoDangItemList.Count; i++)
        {
            CSItem plusItem = new CSItem();
            plusItem.id = m_saoDangItemList[i].id;
            plusItem.num = 0;
            // A drop with no VIP match keeps num 0. If several VIP entries share an id, the last
            // one wins.
            for (int j = 0; j < msg.vipawardItems.Count; j++)
            {
                if (msg.vipawardItems[j].id == m_saoDangItemList[i].id)
                {
                    plusItem.num = msg.vipawardItems[j].num; //VIP奖励
                }
            }

            m_vipPlusList.Add(plusItem);
        }
    }

    public List<CSItem> getSaoDangDropItemList()
    {
        return m_saoDangItemList;
    }

    public List<CSItem> getSaoDangVipPlusList()
    {
        return m_vipPlusList;
    }

    /// <summary>
    /// Returns the highest key of this type whose level limit the player meets. Keys are assumed to
    /// be consecutive from level 1, with the dictionary's Count equal to the number of levels. For
    /// example, limits 10, 20 and 30 at level 25 stop at index 2 and return type*1000+2.
    /// </summary>
    public  int getSaoDangSelectKey(ActivityType type,  Dictionary<int,CMoneyActivityItem> m_saoDangActivityList)
    {
        int RESULT_1001 = 1001;  
        int selectKey = 1000 * (int)(type) + 1;
        if (m_saoDangActivityList != null)
        {
            int index = 0;
            //寻找下一个可以扫荡的副本
            for (index = 0; index < m_saoDangActivityList.Count; index++)
            {
                // If the first level is already above the player, this returns type*1000, a key
                // that ReadStaticData does not create from level-1 rows.
                if (CAccMgr.Instance.Level < m_saoDangActivityList[selectKey + index].m_levelLimit)
                {
                    return selectKey + index - 1;
                }
            }

            //如果已经到达扫描级别最高，则返回最后一个
            if (CAccMgr.Instance.Level >= m_saoDangActivityList[selectKey+(m_saoDangActivityList.Count - 1)].m_levelLimit)
            {
                // Reached when every level's limit is met, and the result is the last level's key.
                return selectKey + (m_saoDangActivityList.Count - 1);
            }
        }
        // Returned when no dictionary is passed in.
        return RESULT_1001;
    }
    #endregion

    //扫荡信息
    public List<CSItem> m_saoDangItemList = new List<CSItem>();
    /// <summary>
    /// Parallel to m_saoDangItemList: the entry at each index holds the VIP bonus for the drop at
    /// the same index.
    /// </summary>
    public List<CSItem> m_vipPlusList = new List<CSItem>();

    /// <summary>
    /// Maps each type to an absolute deadline in GetCurrentDateTimeLong units. Entries are added by
    /// AddCDTimeQueue and removed lazily in CheckTypeInCD.
    /// </summary>
    public Dictionary<ActivityType, long> m_CDTimeDic = new Dictionary<ActivityType, long>();//各个活动冷却列表
    bool m_isRequstCDTime = false;//检测是否拉取CD时间（是否需要拉取）
}
