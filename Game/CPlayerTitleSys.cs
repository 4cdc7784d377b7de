/*
 * Keeps the player's titles. Rows from the ResChengHaoList table become one CTitleData per ID,
 * grouped by mode. The server's title info response then marks which titles are obtained, which
 * one is worn, whether display is hidden and whether the worn one timed out. Activation checks
 * compare each row's param fields against other systems (pack, equipment, skills, cards, account
 * level, sign-in data read through Lua), and those checks drive sorting, red points and
 * owned/not-owned splits. Request callbacks update the same maps and raise UI events. SysUpdate
 * unequips an expired timed title, and static helpers draw a title onto NGUI transforms and format
 * attribute and count strings.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using ProtoBuf;
using UnityEngine;

public class CPlayerTitleSys : ISystem
{
    /// <summary>
    /// Cast from each row's typeId; selects which condition CheckTitleDataCanActivate and
    /// GetFinishNum evaluate and how param_1..param_3 of the row are read for it.
    /// </summary>
    public enum TitleType
    {
        None = 0,
        ObtainItem = 1,         //吉星|数量
        FullStarEquip = 2,      //六星装|id
        CheckStill = 3,         //天赐版的见字如面（统计签到次数，当前连续签到次数）|数量
        UnlockWeaponTypeNum = 4,//聚魔之力 解锁兵器类型数量|数量
        LevelWeaponSkillTypeNum = 5,//兵器之力 解锁技能加点类型数量（不分种类）|种类|数量
        ObtainStarCardNum = 6,//收集颜色品阶神策 拥有对应星神策数|数量|星
        ObtainQualityCardNum = 7,//收集橙色品阶神策 拥有对应品阶神策数|数量|品阶
        PlayerLevel = 8,//达成人物级别 人物级别|数量
        ShenShouUnLock = 9,//神兽解锁生效|神兽id
        SignInTotalNum = 10,//签到次数达成|数量
        CardSoul = 11,//梅花天命 已选择天命|数量|品级|星级
    }
    /// <summary>
    /// Cast from each row's modeId and used as the grouping key of m_sortedTitleMap; a cast does
    /// not validate, so table values outside these members still form their own groups.
    /// </summary>
    public enum ModeType
    {
        None = 0,
        Rank = 1,
        RoadPoint = 2,
        GrowTree = 3,

    }
    /// <summary>
    /// Set from the info response's timeout flag and by SysUpdate when the worn title expires;
    /// cleared when a title is equipped.
    /// </summary>
    public bool m_isOutTime
    {
        set
        {
            _m_isOutTime = value;
        }

        get
        {
            return _m_isOutTime;
        }    
    }
    /// <summary>
    /// Assigned in Init; ShowOrHideChengHaoTitle and other static callers go through it, so it is
    /// null until Init has run.
    /// </summary>
    public static CPlayerTitleSys Instance;
    /// <summary>
    /// Zero means nothing worn: SysUpdate skips its expiry check for zero.
    /// </summary>
    private int m_curEquipedID;
    public bool m_hideShowTitle;
    /// <summary>
    /// Integer mode values in the order they were first met while reading the table; SortTitleMap
    /// sorts them ascending.
    /// </summary>
    private List<int> m_titleMapKeyList = new List<int>(); 
    /// <summary>
    /// Holds the single CTitleData per title ID; the ID lists in m_sortedTitleMap point into this
    /// map, so all obtained/equip/time state lives here.
    /// </summary>
    private Dictionary<int, CTitleData> m_titleMemoryMap = new Dictionary<int, CTitleData>();
    private Dictionary<ModeType, List<int>> m_sortedTitleMap = new Dictionary<ModeType, List<int>>();
    /// <summary>
    /// Condition values from the server keyed by condition type; only the first value received for
    /// a type is kept.
    /// </summary>
    private Dictionary<int, int> m_conditionDataDic = new Dictionary<int, int>();
    
    private bool _m_isOutTime = false;

    /// <summary>
    /// Instance is set before anything else so later calls through Instance work. The check-in
    /// handler fires the ObtainTitle guide trigger only when the guide system reports it is needed.
    /// </summary>
    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CPlayerTitleSys>();
        ReadStaticData();
        EventSys.Instance.AddHander(EEventType.UI_CheckinSuccessReward, delegate(EEventType eventId, object p1, object p2)
        {
            if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainTitle))
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainTitle, new string[0]);
        }
        );
    }

    /// <summary>
    /// Drops per-player state and rebuilds the static title maps, so obtained and equipped flags
    /// return to their defaults.
    /// </summary>
    public override void Reset()
    {
        ResetData();
    }

    /// <summary>
    /// Rebuilds both maps from the table. A duplicate ID keeps its first CTitleData, and an ID is
    /// listed at most once per mode. A mode seen for the first time gets a new list and is recorded
    /// in m_titleMapKeyList. Until a sort runs, list order follows the table dictionary's
    /// enumeration.
    /// </summary>
    void ReadStaticData()
    {
        m_titleMemoryMap.Clear();
        m_titleMapKeyList.Clear();
        m_sortedTitleMap.Clear();
        Dictionary<object, IExtensible> dic = ResourceSys.Instance.GetTable<ResChengHaoList>();
        foreach (object key in dic.Keys)
        {
            ResChengHao titleRes = (ResChengHao) dic[key];
            ModeType mode = (ModeType) titleRes.modeId;
            if (!m_titleMemoryMap.ContainsKey(titleRes.ID))
            {
                m_titleMemoryMap.Add(titleRes.ID, new CTitleData(titleRes));
            }
            //分类型存储
            if (m_sortedTitleMap.ContainsKey(mode))
            {
                if(!m_sortedTitleMap[mode].Contains(titleRes.ID))
                    m_sortedTitleMap[mode].Add(titleRes.ID);
            }
            else
            {
                List<int> tempList = new List<int>();
                tempList.Add(titleRes.ID);
                m_sortedTitleMap.Add(mode, tempList);
                m_titleMapKeyList.Add((int) mode);
            }
        }
    }

    /// <summary>
    /// The maps are cleared here and again inside ReadStaticData; the rebuild creates fresh
    /// CTitleData objects, so the per-title flags revert along with the equipped ID and hide flag.
    /// </summary>
    void ResetData()
    {
        m_conditionDataDic.Clear();
        m_sortedTitleMap.Clear();
        m_titleMapKeyList.Clear();
        m_titleMemoryMap.Clear();
        m_hideShowTitle = false;
        m_curEquipedID = 0;
        ReadStaticData();
    }

    /// <summary>
    /// Sorts every mode list in place with SortFunc. Because SortFunc depends on m_isGet and live
    /// activation checks, it is called again after server state changes.
    /// </summary>
    public void SortTitleMap()
    {
        foreach (List<int> modeTitleIds in m_sortedTitleMap.Values)
        {
            // Each ID is looked up in m_titleMemoryMap; the lists only hold IDs that were added
            // from the same table, so the lookups find entries.
            modeTitleIds.Sort((int x, int y) => { return SortFunc(GetTitleDataByID(x), GetTitleDataByID(y)); } );
        }
        // Mode keys go ascending, e.g. 3, 1, 2 becomes 1, 2, 3.
        m_titleMapKeyList.Sort((int x, int y) => { return  x - y; });
    }

    /// <summary>
    /// A negative result puts x first.
    /// </summary>
    private int SortFunc(CTitleData x, CTitleData y)
    {
        if (x.m_resData != null && x.m_resData == null)
        {
            return 1;
        }
        else if (x.m_resData == null && y.m_resData != null)
        {
            return -1;
        }

        // An obtained title goes ahead of an unobtained one unless the unobtained one can be
        // activated now. Example: x obtained, y not obtained but ready gives 1, so y is listed
        // before x.
        if (x.m_isGet && !y.m_isGet)
        {
            if (CheckTitleDataCanActivate(y)) return 1;
            return -1;
        }
        else if (!x.m_isGet && y.m_isGet)
        {
            if (CheckTitleDataCanActivate(x)) return -1;
            return 1;
        }
        else if (!x.m_isGet && !x.m_isGet)
        {
            // Among unobtained titles, ready ones come first, and within the same readiness IDs go
            // ascending. Example: 1005 and 1002 both not ready gives 3, so 1002 comes first.
            bool isxCanActivate = CheckTitleDataCanActivate(x);
            bool isyCanActivate = CheckTitleDataCanActivate(y);
            if ((isxCanActivate && isyCanActivate) || (!isxCanActivate && !isyCanActivate))
            {
                return x.m_resData.ID - y.m_resData.ID;
            }
            else
            {
                if (isxCanActivate && !isyCanActivate)
                {
                    return -1;
                }
                return 1;
            }
        }
        else
        {
            // Reached when both titles are obtained; they are ordered by ID ascending.
            return x.m_resData.ID - y.m_resData.ID;
        }
    }

    /// <summary>
    /// Returns null for an ID not read from the table.
    /// </summary>
    public CTitleData GetTitleDataByID(int id)
    {
        if (m_titleMemoryMap.ContainsKey(id))
        {
            return m_titleMemoryMap[id];
        }
        return null;
    }

    public CTitleData GetCurEquipTitle()
    {
        return GetTitleDataByID(m_curEquipedID);
    }

    /// <summary>
    /// Sorts the mode's list in place and returns the stored list itself, so callers that change it
    /// change this system's state. An unknown mode yields a new empty list.
    /// </summary>
    public List<int> GetSortedTitleIDList(ModeType type)
    {
        if (m_sortedTitleMap.ContainsKey(type))
        {
            m_sortedTitleMap[type].Sort((int x, int y) => { return SortFunc(GetTitleDataByID(x), GetTitleDataByID(y)); } );
            return m_sortedTitleMap[type];
        }
        return new List<int>();
    }

    /// <summary>
    /// Appends without clearing either list. "Own" covers obtained titles and titles that meet
    /// their condition but are not yet activated. IDs missing from the map go into neither list.
    /// </summary>
    public void SplitTitleList(List<int> sourceList, ref List<int> ownList, ref List<int> notOwnList )
    {
        for (int i = 0; i < sourceList.Count; ++i)
        {
            CTitleData titleData = GetTitleDataByID(sourceList[i]);
            if (titleData != null)
            {
                if ((titleData.m_isGet == false && CheckTitleDataCanActivate(titleData)) || titleData.m_isGet == true)
                {
                    ownList.Add(sourceList[i]);
                }
                else
                {
                    notOwnList.Add(sourceList[i]);
                }
            }
        }
    }

    /// <summary>
    /// Uses the list's current order without re-sorting; returns null when the mode is missing or
    /// index is not below the list's count.
    /// </summary>
    public CTitleData GetTitleByTypeAndIndex(ModeType type, int index)
    {
        if (m_sortedTitleMap.ContainsKey(type) && m_sortedTitleMap[type].Count > index)
        {
            return GetTitleDataByID(m_sortedTitleMap[type][index]);
        }
        return null;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<ModeType, List<int>> GetSortedTitleMap()
    {
        return m_sortedTitleMap;
    }

    public List<int> GetCurEquipTitleBufList()
    {
        CTitleData titleData = GetTitleDataByID(m_curEquipedID);
        return GetTitleBufList(titleData);
    }

    /// <summary>
    /// Re-sorts everything first and returns the position inside the title's own mode list, not a
    /// global index. An ID that is not found returns 0, the same value as the first position.
    /// </summary>
    public int GetTitleIndexFromSortMap(int id)
    {
        SortTitleMap();
        foreach (List<int> modeTitleIds in m_sortedTitleMap.Values)
        {
            for (int i = 0; i < modeTitleIds.Count; ++i)
            {
                if (modeTitleIds[i] == id)
                {
                    return i;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns a new list of the row's buff IDs, or an empty list when there is no title or row.
    /// </summary>
    public static List<int> GetTitleBufList(CTitleData title)
    {
        List<int> bufList = new List<int>();
        if (title != null && title.m_resData != null)
        {
            bufList.AddRange(title.m_resData.buff);
        }
        return bufList;
    }

    /// <summary>
    /// Copies the eight stat fields of the row one to one into a new AttrData.
    /// </summary>
    public static AttrData ResChengHaoTransferAttrData(ResChengHao titleData)
    {
        AttrData attr = new AttrData();
        attr.m_maxHP = titleData.maxHP;
        attr.m_attack = titleData.attack;
        attr.m_defense = titleData.defense;
        attr.m_magicDefense = titleData.magicDefense;
        attr.m_hit = titleData.hit;
        attr.m_dodge = titleData.dodge;
        attr.m_crit = titleData.crit;
        attr.m_score = titleData.score;
        return attr;
    }

    /// <summary>
    /// Sums the stats of every obtained title, worn or not, using AttrData's + operator.
    /// </summary>
    public AttrData GetAllTitleAttr()
    {
        AttrData attr = new AttrData();
        foreach (int key in m_titleMemoryMap.Keys)
        {
            CTitleData title = m_titleMemoryMap[key];
            if (title.m_isGet)
            {
                attr += title.m_attr;
            }
        }
        return attr;
    }

    /// <summary>
    /// Runtime state of one title: the static row plus the flags the server reports. With no row,
    /// m_type stays None and m_attr keeps its default AttrData.
    /// </summary>
    public class CTitleData
    {
        public ResChengHao m_resData;
        public TitleType m_type;
        public bool m_isGet;
        public bool m_isEquip;
        /// <summary>
        /// Server time of obtaining. SysUpdate subtracts it from TimerSys's current time and
        /// compares the result with a day count times 86400, so both values are in seconds.
        /// </summary>
        public int m_getTime;
        public AttrData m_attr = new AttrData();

        public CTitleData(ResChengHao item, bool isGet = false, bool isEquip = false, int time = 0)
        {
            m_resData = item;
            m_isGet = isGet;
            m_isEquip = isEquip;
            if (m_resData != null)
            {
                m_type = (TitleType)m_resData.typeId;
                m_attr = ResChengHaoTransferAttrData(m_resData);
            }
            m_getTime = time;
        }
    }

    /// <summary>
    /// True only for a title that is not yet obtained and whose condition is met right now, meaning
    /// it is ready to activate. An obtained title always returns false. Example: PlayerLevel with
    /// param_1 = 30 and account level 32 gives true.
    /// </summary>
    public bool CheckTitleDataCanActivate(CTitleData data)
    {
        if (data.m_isGet) return false;
        if (data.m_resData == null) return false;
        
        bool isReachCondition = false;
        switch (data.m_type)
        {
            case TitleType.CheckStill:
                // Lua returns the longest consecutive sign-in run as a double, which is compared
                // with the integer target.
                isReachCondition = WindowBaseLua.GetValueFrom<double>("checkinData", "GetSignMaxSeries", true) >= data.m_resData.param_1;
                break;
            case TitleType.ObtainItem:
                // param_1 is the item ID and param_2 the required count; the looked-up item's num
                // is read directly.
                int itemNum = PackSys.CreateInstance().GetItemByID(data.m_resData.param_1).num;
                isReachCondition = itemNum >= data.m_resData.param_2;
                break;
            case TitleType.UnlockWeaponTypeNum:
                int weaponNum = EquipSys.Instance.CheckActivedWeaponNum();
                isReachCondition = weaponNum >= data.m_resData.param_1;
                break;
            case TitleType.FullStarEquip:
                isReachCondition = EquipSys.Instance.CheckEquipExist(data.m_resData.param_1);
                break;
            case TitleType.LevelWeaponSkillTypeNum:
                // Both params are handed to PSkillSys, which does the whole comparison.
                isReachCondition = PSkillSys.Instance.CheckWeaponAdvCondition(data.m_resData.param_1, data.m_resData.param_2);
                break;
            case TitleType.ObtainStarCardNum:
                // param_2 is the star filter and param_1 the required card count; the quality case
                // below uses the same layout.
                int cardNum = CCardSys.Instance.GetEnableCardNumByStar(data.m_resData.param_2);
                isReachCondition = cardNum >= data.m_resData.param_1;
                break;
            case TitleType.ObtainQualityCardNum:
                int quality = CCardSys.Instance.GetEnableCardNumByQuality(data.m_resData.param_2);
                isReachCondition = quality >= data.m_resData.param_1;
                break;
            case TitleType.PlayerLevel:
                isReachCondition = CAccMgr.Instance.Level >= data.m_resData.param_1;
                break;
            case TitleType.ShenShouUnLock:
                isReachCondition = ConstellationSys.Instance.CheckHasConstellation(data.m_resData.param_1);
                break;
            case TitleType.SignInTotalNum:
                isReachCondition = WindowBaseLua.GetValueFrom<double>("checkinData", "GetSignTotalCount", true) >= data.m_resData.param_1;
                break;
            case TitleType.CardSoul:
                // param_3 and param_2 are passed as filters, and the resulting card count must
                // reach param_1.
                int soulCardNum = CCardSys.Instance.GetCardNumAchiveSoulGrade(data.m_resData.param_3, data.m_resData.param_2);
                isReachCondition = soulCardNum >= data.m_resData.param_1;
                break;
            // None and any typeId outside the enum are never ready.
            default:
                break;
        }
        return isReachCondition;
    }

    /// <summary>
    /// Raw progress count for display, not a yes/no check. It is 0 unless the row's degree is
    /// positive, and 0 for types without a case here, including ShenShouUnLock.
    /// </summary>
    public int GetFinishNum(CTitleData data)
    {
        int result = 0;
        if (data != null && data.m_resData != null && data.m_resData.degree > 0)
        {
            switch (data.m_type)
            {
                case TitleType.CheckStill:
                    {
                        // Shows the best run once it reaches the target, otherwise the current
                        // run. Example: target 7, best 5, current 3 gives 3; best 9 gives 9.
                        // Doubles are truncated by the int cast.
                        double num = WindowBaseLua.GetValueFrom<double>("checkinData", "GetSignMaxSeries", true);
                        result = (int)num;
                        if (result >= data.m_resData.param_1) break;
                        double num2 = WindowBaseLua.GetValueFrom<double>("checkinData", "GetCurSignSeries", true);
                        result = (int)num2;
                        break;
                    }
                case TitleType.ObtainItem:
                    result = PackSys.CreateInstance().GetItemByID(data.m_resData.param_1).num;
                    break;
                case TitleType.UnlockWeaponTypeNum:
                    result = EquipSys.Instance.CheckActivedWeaponNum();
                    break;
                case TitleType.FullStarEquip:
                    // Progress for this type is only 0 or 1.
                    if (EquipSys.Instance.CheckEquipExist(data.m_resData.param_1))
                    {
                        result = 1;
                    }
                    break;
                case TitleType.LevelWeaponSkillTypeNum:
                    // Counts only by param_2, while the activation check passes both params.
                    result = PSkillSys.Instance.CheckWeaponAdvCount(data.m_resData.param_2);
                    break;
                case TitleType.ObtainStarCardNum:
                    result = CCardSys.Instance.GetEnableCardNumByStar(data.m_resData.param_2);
                    break;
                case TitleType.ObtainQualityCardNum:
                    result = CCardSys.Instance.GetEnableCardNumByQuality(data.m_resData.param_2);
                    break;
                case TitleType.PlayerLevel:
                    result = CAccMgr.Instance.Level;
                    break;
                case TitleType.SignInTotalNum:
                    {
                        double totalNum = WindowBaseLua.GetValueFrom<double>("checkinData", "GetSignTotalCount", true);
                        result = (int)totalNum;
                        break;
                    }
                case TitleType.CardSoul:
                    result = CCardSys.Instance.GetCardNumAchiveSoulGrade(data.m_resData.param_3, data.m_resData.param_2);
                    break;
                default:
                    break;
            }
        }
        return result;
    }

    /// <summary>
    /// Stops at the first mode with a ready title.
    /// </summary>
    public bool CheckAllTitleRedPoint()
    {
        foreach (ModeType type in m_sortedTitleMap.Keys)
        {
            if (CheckTitleRedPointByType(type)) 
                return true;
        }
        return false;
    }

    /// <summary>
    /// True when any title of the mode can be activated now; an unknown mode gives false.
    /// </summary>
    public bool CheckTitleRedPointByType(ModeType type)
    {
        if (m_sortedTitleMap.ContainsKey(type))
        {
            List<int> list = m_sortedTitleMap[type];
            for (int i = 0; i < list.Count; ++i)
            {
                CTitleData data = GetTitleDataByID(list[i]);
                if(CheckTitleDataCanActivate(data))
                {
                    return true;
                }
            }
        }
        return false;
    }
    //发请求
    public void SendTitleInfoNetReq()
    {
        // Asks for the full title state with no request body; success goes to
        // OnTitleInfoNetCallBack, and failure does nothing.
        CS_CMD messageID = CS_CMD.CS_CMD_TITLE_INFO_REQ;
        NetMsgCallBack okEvent = delegate(SCPackage msg)
        {
            OnTitleInfoNetCallBack(msg);
        };

        NetMsgFailCallBack failEvent = delegate
        {
        }
        ;
        WindowRoot.SendNetRequest(messageID, null, okEvent, failEvent, true, false, true);
    }

    /// <summary>
    /// The local state changes only if the response carries titleActiveRsp. The title is then
    /// marked obtained with the server's time, the activation and combat-value events are raised
    /// (obtained titles add to GetAllTitleAttr), and cb receives the ID.
    /// </summary>
    public void SendActiveTitleNetReq(int id, Action<int> cb)
    {
        CSPackageBody sendBody = new CSPackageBody();
        sendBody.titleActiveReq = new CSTitleActiveReq();
        sendBody.titleActiveReq.id = id;
        CS_CMD messageID = CS_CMD.CS_CMD_TITLE_ACTIVE_REQ;
        CSPackageBody okEventBody = sendBody;
        NetMsgCallBack okEvent = delegate(SCPackage msg)
        {
            if (msg != null && msg.body != null && msg.body.titleActiveRsp != null)
            {
                OnActiveTitleNetCallBack(id, msg.body.titleActiveRsp.gettime);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_TitleActive);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
                if (cb != null)
                {
                    cb(id);
                }
            }
        };

        NetMsgFailCallBack failEvent = delegate
        {
        }
        ;

        WindowRoot.SendNetRequest(messageID, okEventBody, okEvent, failEvent, true, false, true);
    }

    /// <summary>
    /// The success callback does not inspect the response; it moves the equip flag to id, raises
    /// the set event and calls cb.
    /// </summary>
    public void SendEquipTitleNetReq(int id, Action<int> cb)
    {
        CSPackageBody sendBody = new CSPackageBody();
        sendBody.titleSetReq = new CSTitleSetReq();
        sendBody.titleSetReq.id = id;
        CS_CMD messageID = CS_CMD.CS_CMD_TITLE_SET_REQ;
        CSPackageBody okEventBody = sendBody;
        NetMsgCallBack okEvent = delegate(SCPackage msg)
        {
            OnEquipTitleNetCallBack(id);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_TitleSet);
            if(cb != null)
            {
                cb(id);
            }
        };

        NetMsgFailCallBack failEvent = delegate
        {
        }
        ;

        WindowRoot.SendNetRequest(messageID, okEventBody, okEvent, failEvent, true, false, true);
    }

    /// <summary>
    /// On success the local hide flag is toggled rather than read from hideCode, so it stays in
    /// step only when hideCode is the opposite of the current state.
    /// </summary>
    public void SendHideTitleNetReq(int hideCode, Action cb)
    {
        CSPackageBody sendBody = new CSPackageBody();
        sendBody.titleHideReq = new CSTitleHideReq();
        sendBody.titleHideReq.hide = hideCode;
        CS_CMD messageID = CS_CMD.CS_CMD_TITLE_SET_REQ;
        CSPackageBody okEventBody = sendBody;
        NetMsgCallBack okEvent = delegate(SCPackage msg)
        {
            m_hideShowTitle = !m_hideShowTitle;
            EventSys.Instance.AddEvent(EEventType.UI_Msg_TitleSet);
            if (cb != null)
            {
                cb();
            }
        };

        NetMsgFailCallBack failEvent = delegate
        {
        }
        ;

        WindowRoot.SendNetRequest(messageID, okEventBody, okEvent, failEvent, true, false, true);
    }


    //回应
    public void OnTitleInfoNetCallBack(SCPackage msg)
    {
        // msg.body is read without a null check. The handler only sets titles to obtained and
        // never clears m_isGet for titles missing from the list, so it adds to the current state
        // until ResetData rebuilds the maps.
        SCTitleInfoRsp rsp = msg.body.titleInfoRsp;
        if(rsp != null)
        {
            //已激活列表
            foreach (activeTitle activeTitle in rsp.actived)
            {
                // IDs the static table does not contain are ignored.
                if (m_titleMemoryMap.ContainsKey(activeTitle.id))
                {
                    m_titleMemoryMap[activeTitle.id].m_isGet = true;
                    m_titleMemoryMap[activeTitle.id].m_getTime = activeTitle.gettime;
                }
            }
            //称号条件值列表
            foreach (condValue value in rsp.values)
            {
                // A type already present keeps its old value; later responses do not overwrite it.
                if (!m_conditionDataDic.ContainsKey(value.type))
                {
                    m_conditionDataDic[value.type] = value.value;
                }
            }
            //当前佩戴
            if(m_titleMemoryMap.ContainsKey(rsp.current))
            {
                // Marks the worn title but does not clear m_isEquip on a title marked before.
                m_titleMemoryMap[rsp.current].m_isEquip = true;
            }
            // Stored even when the ID is not in the map; GetCurEquipTitle then returns null.
            m_curEquipedID = rsp.current;
            //隐藏
            m_hideShowTitle = rsp.hide == 1;//true是隐藏
            //超时过期
            m_isOutTime = rsp.timeout == 1;
            m_hideShowTitle = rsp.hide == 1;
            // Re-sorts because the order depends on the m_isGet values just written.
            SortTitleMap();
        }
    }

    /// <summary>
    /// Indexes the map directly, so an ID not read from the table throws KeyNotFoundException.
    /// </summary>
    public void OnActiveTitleNetCallBack(int activeID, int getTime)
    {
        m_titleMemoryMap[activeID].m_isGet = true;
        m_titleMemoryMap[activeID].m_getTime = getTime;
    }
    /// <summary>
    /// The previous title loses its flag before the new one gets it. Equipping clears the timeout
    /// state, and an equipID missing from the map throws.
    /// </summary>
    public void OnEquipTitleNetCallBack(int equipID)
    {
        if (m_titleMemoryMap.ContainsKey(m_curEquipedID))
        {
            m_titleMemoryMap[m_curEquipedID].m_isEquip = false;
        }
        m_curEquipedID = equipID;
        m_titleMemoryMap[equipID].m_isEquip = true;
        m_isOutTime = false;
    }

    /// <summary>
    /// Reverts a title to not obtained; its equip flag and m_curEquipedID are left as they are.
    /// </summary>
    public void OnDisableLimitTimeTitle(int activeID)
    {
        m_titleMemoryMap[activeID].m_isGet = false;
        m_titleMemoryMap[activeID].m_getTime = 0;
    }

    /// <summary>
    /// Checks only the worn title, and only if its row has a positive day count. The remaining
    /// seconds are days times 86400 minus the time elapsed since it was obtained. Example: 7 days
    /// is 604800; obtained at T and now T+605000 leaves -200, so the title is taken off.
    /// </summary>
    public override void SysUpdate()
    {
        if (m_curEquipedID != 0)
        {
            CTitleData title = GetTitleDataByID(m_curEquipedID);
            if (title != null && title.m_resData != null && title.m_resData.time > 0)
            {
                int nCurDataTime = TimerSys.Instance.GetCurrentDateTime();
                int m_leftTime = title.m_resData.time * 24 * 3600 - (nCurDataTime - title.m_getTime);
                if (m_leftTime <= 0)
                {
                    if(m_titleMemoryMap.ContainsKey(m_curEquipedID))
                    {
                        m_titleMemoryMap[m_curEquipedID].m_isEquip = false;
                    }
                    // Setting the ID to 0 stops later checks, so the event fires once per expiry;
                    // the title itself stays obtained.
                    m_curEquipedID = 0;
                    m_isOutTime = true;
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_TitleSet);
                }
            }
        }
    }

    /// <summary>
    /// For another player's detail info, reads the worn title's buffs straight from the static
    /// table rather than from this player's map.
    /// </summary>
    public static List<int> GetTitleBufListOther(DetailInfo info)
    {
        List<int> titleList = new List<int>();
        if (info != null && info.titleInfo != null)
        {
            ResChengHao resTitle = GetResChengHaoByID(info.titleInfo.current);
            if (resTitle != null)
            {
                titleList.AddRange(resTitle.buff);
            }
        }
        return titleList;
    }

    /// <summary>
    /// Does nothing when the transform has no UIWidget.
    /// </summary>
    private static void SetTitleColor(Transform trans, string colorString)
    {
        UIWidget widget = trans.GetComponent<UIWidget>();
        if (widget != null )
        {
            widget.color = TortaDorUITools.GetColorByStr(colorString);
        } 
    }

    /// <summary>
    /// Keeps a single "fx_root" child under trans. An existing root has every active child
    /// deactivated; a missing one is created with zero local position, unit scale and trans's
    /// layer. An empty fxName only hides effects.
    /// </summary>
    private static void AddFx(Transform trans, string fxName, float scale = 1)
    {
        Transform fxRoot = TortaDorUITools.GetTrans(trans, "fx_root");
        if (fxRoot != null)
        {
            for (int i = 0, count = fxRoot.childCount; i < count; ++i)
            {
                Transform fxTrans = fxRoot.GetChild(i);
                if (fxTrans.gameObject.activeSelf)
                {
                    TortaDorUITools.SetActive(fxTrans, false);
                }
            }
        }
        else
        {
            GameObject fxObj = new GameObject { name = "fx_root" };
            fxRoot = fxObj.transform;
            fxRoot.parent = trans;
            fxRoot.localPosition = Vector3.zero;
            fxRoot.localScale = Vector3.one;
            NGUITools.SetLayer(fxObj, trans.gameObject.layer);
            TortaDorUITools.SetActive(fxRoot, true);
        }

        if (fxName.Length > 0)
        {
            // Effects are found by name under the root, so naming the new instance fxName lets
            // later calls reuse it instead of instantiating again.
            Transform dstTrans = TortaDorUITools.GetTrans(fxRoot, fxName);
            if (dstTrans == null)
            {
                GameObject srcFxObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, fxName, RessStorgeType.RST_Never ,false);
                if (srcFxObj != null)
                {
                    dstTrans = srcFxObj.transform;
                    dstTrans.parent = fxRoot;
                    dstTrans.localPosition = Vector3.zero;
                    dstTrans.name = fxName;
                    NGUITools.SetLayer(srcFxObj, trans.gameObject.layer);
                    // The scale goes both onto the transform and, through AutoSizeParticle, onto
                    // the particle sizes.
                    dstTrans.localScale = Vector3.one * scale;
                    WindowRoot.AutoSizeParticle(dstTrans.gameObject, scale);
                    TortaDorUITools.SetActive(dstTrans, false);
                    TortaDorUITools.SetActive(dstTrans, true);
                }
            }
            else {
                TortaDorUITools.SetActive(dstTrans, true);
            }
        }
    }

    /// <summary>
    /// Expects "sprite" and "label" children under trans. With a row, it sets the name (two-color
    /// gradient only when both color strings are present, otherwise white), the background icon,
    /// the background color and the effects. Without a row, it shows a white label with one of two
    /// texts chosen by isOutTime, hides the background and clears the effects.
    /// </summary>
    public static void SetTitle(Transform trans, ResChengHao res, float defalutSize = 153, bool isOutTime = false, bool useFX = true)
    {
        Transform title_bg = TortaDorUITools.GetTrans(trans, "sprite");
        Transform title_lable = TortaDorUITools.GetTrans(trans, "label");
        if (res != null)
        {
            if (res.name.Length > 0)
            {
                TortaDorUITools.SetActive(title_lable, true);
                TortaDorUITools.SetLabel(title_lable, res.name);
                if (!string.IsNullOrEmpty(res.namecolor1) && !string.IsNullOrEmpty(res.namecolor2))
                {
                    WindowRoot.SetLabelGradient(title_lable, TortaDorUITools.GetColorByStr(res.namecolor1), TortaDorUITools.GetColorByStr(res.namecolor2));
                }
                else
                {
                    WindowRoot.SetLabelGradient(title_lable, new Color(1,1,1), new Color(1,1,1));
                    SetTitleColor(title_lable, "");
                }
            }
            else
            {
                TortaDorUITools.SetActive(title_lable, false);
            }

            if (res.background.Length > 0)
            {
                TortaDorUITools.SetActive(title_bg, true);
                TortaDorUITools.LoadIcon(title_bg, res.background);
            }
            else
            {
                TortaDorUITools.SetActive(title_bg, false);
            }

            if (res.color.Length > 0)
            {
                SetTitleColor(title_bg, res.color);
            }
            else
            {
                SetTitleColor(title_bg, "");
            }

            //添加特效
            if (res.effects.Length > 0 && useFX)
            {
                // The effect scale is the sprite height divided by defalutSize, e.g. 76.5 / 153 =
                // 0.5; this needs a UISprite on the background.
                float titleHeight = title_bg.GetComponent<UISprite>().localSize.y;
                AddFx(trans, res.effects, titleHeight / defalutSize);
            }
            else
            {
                AddFx(trans, "");
            }
        }
        else
        {
            //默认情况
            WindowRoot.SetLabelGradient(title_lable, new Color(1, 1, 1), new Color(1, 1, 1));
            SetTitleColor(title_bg, "");
            TortaDorUITools.SetActive(title_lable, true);
            TortaDorUITools.SetActive(title_bg, false);
            if (isOutTime)
            {
                TortaDorUITools.SetLabel(title_lable, TextData.GetText(188052));
            }
            else
            {
                TortaDorUITools.SetLabel(title_lable, TextData.GetText(188029));
            }
            AddFx(trans, "");
        }
    }

    /// <summary>
    /// Appends each positive stat in a fixed order: maxHP, attack, defense, magicDefense, crit,
    /// hit, dodge. Every piece uses its text entry with the prefix maoHao plus addStr and the
    /// value. Zero or negative stats are skipped, and no positive stat gives "".
    /// </summary>
    public static string GetAttrNameBase(AttrData attr, string changeFlagStr = " ", bool isNeedMaoHao = true, string addStr = "+", string secFlagStr = "")
    {
        string str = "";
        int attrNum = 0;
        string maoHao = isNeedMaoHao ? ":" : "";
        bool hasSecFlag = false;
        int strNum = 0;
        if (secFlagStr.Length > 0)
        {
            hasSecFlag = true;
        }

        if (attr.m_maxHP > 0)
        {
            attrNum = attr.m_maxHP;
            str += TextData.GetText(185039, maoHao + addStr, attrNum.ToString());
            // A separator follows every piece, including the last. With a non-empty secFlagStr,
            // pieces 0, 2, 4 get secFlagStr and pieces 1, 3, 5 get changeFlagStr, which lays stats
            // out in pairs; otherwise every piece gets changeFlagStr.
            if (hasSecFlag && strNum % 2 == 0)
            {
                str += secFlagStr;
            }
            else
            {
                str += changeFlagStr;
            }
            strNum++;
        }
        if (attr.m_attack > 0)
        {
            attrNum = attr.m_attack;
            str += TextData.GetText(185040, maoHao + addStr, attrNum.ToString());
            if (hasSecFlag && strNum % 2 == 0)
            {
                str += secFlagStr;
            }
            else
            {
                str += changeFlagStr;
            }
            strNum++;
        }
        if (attr.m_defense > 0)
        {
            attrNum = attr.m_defense;
            str += TextData.GetText(185041, maoHao + addStr, attrNum.ToString());
            if (hasSecFlag && strNum % 2 == 0)
            {
                str += secFlagStr;
            }
            else
            {
                str += changeFlagStr;
            }
            strNum++;
        }
        if (attr.m_magicDefense > 0)
        {
            attrNum = attr.m_magicDefense;
            str += TextData.GetText(185042, maoHao + addStr, attrNum.ToString());
            if (hasSecFlag && strNum % 2 == 0)
            {
                str += secFlagStr;
            }
            else
            {
                str += changeFlagStr;
            }
            strNum++;
        }
        if (attr.m_crit > 0)
        {
            attrNum = attr.m_crit;
            str += TextData.GetText(185043, maoHao + addStr, attrNum.ToString());
            if (hasSecFlag && strNum % 2 == 0)
            {
                str += secFlagStr;
            }
            else
            {
                str += changeFlagStr;
            }
            strNum++;
        }
        if (attr.m_hit > 0)
        {
            attrNum = attr.m_hit;
            str += TextData.GetText(185044, maoHao + addStr, attrNum.ToString());
            if (hasSecFlag && strNum % 2 == 0)
            {
                str += secFlagStr;
            }
            else
            {
                str += changeFlagStr;
            }
            strNum++;
        }
        if (attr.m_dodge > 0)
        {
            attrNum = attr.m_dodge;
            str += TextData.GetText(185045, maoHao + addStr, attrNum.ToString());
            if (hasSecFlag && strNum % 2 == 0)
            {
                str += secFlagStr;
            }
            else
            {
                str += changeFlagStr;
            }
            strNum++;
        }
        return str;
    }

    /// <summary>
    /// Direct table lookup, not the local map, so static callers can use it for titles of other
    /// players.
    /// </summary>
    public static ResChengHao GetResChengHaoByID(int id)
    {
        return (ResChengHao)ResourceSys.Instance.GetEntry<ResChengHaoList>(id);
    }
    //获取某个类型的称号中已激活的数量
    public int GetActiveNum(List<int> list)
    {
        int num = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            CTitleData data = GetTitleDataByID(list[i]);
            if (data != null && data.m_isGet)
            {
                num++;
            }
        }
        return num;
    }

    public string GetSingleActiveNumStr(List<int> list)
    {
        // Produces "(obtained/total)" with NGUI color tags, e.g. 3 of 10 gives
        // "[f6b202]([05d300]3[f6b202]/10)".
        return AddColor(GetActiveNum(list), list.Count, "[05d300]", "[f6b202]");
    }

    /// <summary>
    /// Sums obtained and total counts over every mode.
    /// </summary>
    public string GetTotalActiveNumStr()
    {
        int numA = 0;
        int numB = 0;
        
        foreach (ModeType type in m_sortedTitleMap.Keys)
        {
            numB += m_sortedTitleMap[type].Count;
            numA += GetActiveNum(m_sortedTitleMap[type]);
        }
        return AddColor(numA, numB, "[05d300]", "[f6b202]");
    }

    public static string AddColor(int a, int b, string colorA, string colorB)
    {
        // colorB wraps the brackets and slash while colorA colors only the first number.
        return (string.Concat(new object[]
            {
                colorB,
                "(",
                colorA,
                a,
                colorB,
                "/",
                b,
                ")"
            }));
    }

    public static string AddColorNOFlag(int a, int b, string colorA, string colorB)
    {
        // Same as AddColor without the brackets, e.g. "[05d300]3[f6b202]/10".
        return (string.Concat(new object[]
            {
                colorA,
                a,
                colorB,
                "/",
                b,
            }));
    }
    //显示当前称号
    public void ShowOrHideChengHaoTitle(Transform trans)
    {
        // Reads through Instance rather than this. The title shows only when something is worn,
        // its row exists and the hide flag is off, using the fixed reference height 153.
        CTitleData curTitleData = Instance.GetCurEquipTitle();
        if (curTitleData != null && curTitleData.m_resData != null && !Instance.m_hideShowTitle)
        {
            TortaDorUITools.SetActive(trans, true);
            SetTitle(trans, curTitleData.m_resData, 153, false, true);
        }
        else
        {
            TortaDorUITools.SetActive(trans, false);
        }
    }
    //显示指定称号
    public void ShowOrHideChengHaoTitle(Transform trans, int titleID, int hide)
    {
        // hide == 0 shows the title and any other value hides it. The ID must exist in this
        // player's map, which holds every table row.
        CTitleData titleData = GetTitleDataByID(titleID);
        if (titleData != null && titleData.m_resData != null && hide == 0)
        {
            TortaDorUITools.SetActive(trans, true);
            SetTitle(trans, titleData.m_resData, 153, false, true);
        }
        else
        {
            TortaDorUITools.SetActive(trans, false);
        }
    }

    /// <summary>
    /// Meant for another player's detail info. A null trans or info leaves the UI unchanged, while
    /// missing title info hides it.
    /// </summary>
    public void SetChengHaoTitleByDetailInfo(Transform trans, DetailInfo info)
    {
        if (trans == null || info == null)
        {
            return;
        }
        SCTitleInfoRsp msg = info.titleInfo;
        if(msg == null)
        {
            TortaDorUITools.SetActive(trans, false);
            return;
        }

        ShowOrHideChengHaoTitle(trans, msg.current, msg.hide);
    }
}
