/*
 * Keeps the client-side state of the FuWen feature and derives everything the UI and requests need
 * from it. The shared state is m_holeMap, which maps each equipment position and hole index to a
 * CHoleData, plus the bag, which is m_bagDataDic keyed by CFuWenBagID together with
 * m_fuWenBagIDSortList holding the same keys in display order. SendFuWenInfoReq leads to
 * OnFuWenInfoReqCallBack, which rebuilds the holes with InitHoleMap and then AddItemToHoleMap, and
 * fills the bag. After that, push handlers and the success callbacks of each Send...Req keep the
 * state current, and local state changes only when the server answers with success. The remaining
 * methods read this state to compute attributes and scores from the resource tables, choose pieces
 * for auto-equip, simulate experience for level-up, decide red points, and build display strings
 * and effects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;
using zenrelin;
using tortador;
using Debug = UnityEngine.Debug;


/// <summary>
/// Game system whose single instance is stored in the static Instance field by Init. Several static
/// helpers reach back through that field, so Init must run before they are used on the local
/// player's data.
/// </summary>
public class CFuWenSys : ISystem
{
    /// <summary>
    /// Bag key made of an item id and a caseID. Equality is by value, so a key rebuilt from network
    /// data finds the entry stored under an equal key, and two stacks with the same id but
    /// different caseIDs stay apart.
    /// </summary>
    public class CFuWenBagID
    {
        public int id;
        public int caseID;
        public CFuWenBagID(int _id, int _caseID = 0)
        {
            id = _id;
            caseID = _caseID;
        }
        public override int GetHashCode()
        {
            // Example: id 12 with caseID 3 hashes to 12003. A caseID of 1000 or more can give two
            // different keys the same hash, but Equals still tells them apart.
            return id * 1000 + caseID;
        }
        public bool Equals(CFuWenBagID obj)
        {
            // A direct call needs a non-null argument. The object overload below screens out null
            // and other types before it delegates here.
            return obj.id == id && this.caseID == obj.caseID;
        }
        public override bool Equals(object obj)
        {
            if(obj==null)
            {
                return false;
            }
            CFuWenBagID tempObj = obj as CFuWenBagID;
            if(tempObj==null)
            {
                return false;
            }
            return this.Equals(tempObj);
        }
    }
    /// <summary>
    /// Table data for one piece. It looks up ShuXing rows 1 to 3 by (id, row), takes the suit ID
    /// and quality from the first row found, loads TaoZhuang rows 1 to 3 for that suit, and loads
    /// the level row.
    /// </summary>
    public class CFuWenBase
    {
        public int m_ID;
        public int m_attrType;
        public int m_score;
        public int m_suitID;
        public int m_level;
        public int m_exp;
        public int m_caseID;
        public ResFuWenLevel m_levelInfo;
        public int m_quality;

        public List<ResFuWenShuXing> m_attList = new List<ResFuWenShuXing>();
        public List<ResFuWenTaoZhuang> m_taoZhuangAttrList = new List<ResFuWenTaoZhuang>();

        /// <summary>
        /// The type argument becomes m_attrType. CFuWenData passes ResItem.set here, and that value
        /// is also used as the hole index when the piece is equipped.
        /// </summary>
        public CFuWenBase(int id, int type, int level = 0, int exp = 0, int caseID = 0)
        {
            this.m_ID = id;
            this.m_level = level;
            this.m_exp = exp;
            this.m_caseID = caseID;

            // A missing row is skipped without stopping the loop, so m_attList can hold 0 to 3
            // entries. For example, rows 1 and 3 present give two entries.
            for (int i = 1; i <= 3; i++)
            {
                ResFuWenShuXing shuXing = (ResFuWenShuXing)ResourceSys.Instance.GetEntry<ResFuWenShuXingList>(new FuWenShuXingID(id,i));
                if (shuXing != null)
                {
                    m_attList.Add(shuXing);
                }
            }
            // With no ShuXing rows, m_suitID and m_quality stay 0, and the TaoZhuang lookup below
            // is skipped.
            if (m_attList.Count > 0)
            {
                m_suitID = m_attList[0].suitid;
                m_quality = m_attList[0].quality;
            }
            // Only a suit ID above zero has TaoZhuang rows to load. The list keeps table order 1
            // to 3, and GetTaoZhuangAttrText later reads indexes 0 to 2 from it.
            if(m_suitID>0)
            {
                for (int j = 1; j <= 3; j++)
                {
                    ResFuWenTaoZhuang taoZhuangAttr = (ResFuWenTaoZhuang)ResourceSys.Instance.GetEntry<ResFuWenTaoZhuangList>(new FuWenTaoZhuangID(this.m_suitID, j));
                    if (taoZhuangAttr != null)
                    {
                        m_taoZhuangAttrList.Add(taoZhuangAttr);
                    }
                }
            }
            
            // The level table is keyed by the level number itself, so level 0 needs its own row.
            // m_levelInfo is null when that row does not exist.
            m_levelInfo = (ResFuWenLevel)ResourceSys.Instance.GetEntry<ResFuWenLevelList>(level);
            m_attrType = type;
        }
    }
    /// <summary>
    /// One piece as held in a hole or in the bag: its item row, its table data, and the position it
    /// sits at. m_baseData stays null when the item row is missing or the item is a
    /// TYPE_FuWenStrongMaterial, so that null check is how the rest of the class separates
    /// fragments from pieces.
    /// </summary>
    public class CFuWenData
    {
        public CFuWenBase m_baseData;
        public EquipPos m_pos;
        public ResItem m_itemInfo;
        public CFuWenData(int id, int level = 0, int exp = 0, int caseID = 0,EquipPos pos = EquipPos.None)
        {
            this.m_itemInfo = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(id);
            // Fragment items get an item row but no CFuWenBase. The bag code still stores them as
            // CBagData, with their count in m_num.
            if (this.m_itemInfo != null && m_itemInfo.type != (int)ITEM_TYPE.TYPE_FuWenStrongMaterial)
            {
                this.m_baseData = new CFuWenBase(id, m_itemInfo.set, level, exp, caseID);
            }
            m_pos = pos;
        }
        /// <summary>
        /// The copy rebuilds CFuWenBase from the tables and does not share the source's object. The
        /// source must therefore have non-null m_baseData and m_itemInfo.
        /// </summary>
        public CFuWenData(CFuWenData data)
        {
            this.m_pos = data.m_pos;
            this.m_itemInfo = data.m_itemInfo;
            this.m_baseData = new CFuWenBase(data.m_baseData.m_ID, data.m_itemInfo.set, data.m_baseData.m_level,
                data.m_baseData.m_exp, data.m_baseData.m_caseID);
        }

        /// <summary>
        /// Scores against the equipment currently worn at m_pos. Bag copies carry EquipPos.None, so
        /// CheckBaseAttrIsActivated falls back to the bag rule and only unconditional rows count.
        /// </summary>
        public int CalculateBaseScore()
        {
            EquipData data = EquipSys.Instance.GetEquipedEquip((int)m_pos);
            return CalculateBaseScoreByPos(m_pos, data);
        }

        /// <summary>
        /// Same score computed against equipment supplied by the caller, for example equipment that
        /// is not the local player's worn item.
        /// </summary>
        public int CalculateBaseScoreOther(EquipData equipData)
        {
            return CalculateBaseScoreByPos(m_pos, equipData);
        }
        /// <summary>
        /// Adds the score of each ShuXing row whose condition holds. For a level above zero, each
        /// score is scaled by the level row's score multiplier and truncated. Example: two rows
        /// scoring 100 and 40, only the first active, and a level 2 multiplier of 1.5 give 150.
        /// </summary>
        public int CalculateBaseScoreByPos(EquipPos pos, EquipData equipData)
        {
            int total = 0;
            if (m_baseData != null)
            {
                foreach (var item in m_baseData.m_attList)
                {
                    if (CheckBaseAttrIsActivated(pos, equipData, item.conditiontype, item.conditionvalue))
                    {
                        int score = item.score;
                        // Level 0 uses the raw table score here. CopyBaseAttrFromResFuWenShuXing,
                        // by contrast, always applies the level row, including the row for level
                        // 0.
                        if(m_baseData.m_level>0)
                        {
                            ResFuWenLevel levelInfo = GetResFuBenLevel(m_baseData.m_level);
                            if (levelInfo != null)
                            {
                                score = (int)(score * levelInfo.score);
                            }
                        }

                        total += score;
                    }
                }
            }
            return total;
        }
        /// <summary>
        /// Collects the level-scaled attributes of the active rows into a new AttrData. It uses the
        /// same activation test as the score, so attributes and score agree for one position and
        /// piece of equipment.
        /// </summary>
        public AttrData CalculateBaseAttrByPos(EquipPos pos, EquipData equipData)
        {
            AttrData dataAttr = new AttrData();
            if (m_baseData != null)
            {
                foreach (var item in m_baseData.m_attList)
                {
                    if (CheckBaseAttrIsActivated(pos,equipData, item.conditiontype, item.conditionvalue))
                    {
                        CopyBaseAttrFromResFuWenShuXing(ref dataAttr, item, m_baseData.m_level);
                    }
                }
            }
            return dataAttr;
        }
    }

    /// <summary>
    /// One hole at one position. m_data null means the hole is empty. m_open compares the account
    /// level with the openlevel of the FuWenOpen row for (position, hole index).
    /// </summary>
    public class CHoleData
    {
        public CFuWenData m_data;
        public int m_holeIndex;
        public bool m_open;
        public int m_openLevel;
        public EquipPos m_pos; 
        /// <summary>
        /// An id of 0 leaves m_data null. InitHoleMap uses this to create empty holes.
        /// </summary>
        public CHoleData(int holeIndex, int id = 0, int level = 0, int exp = 0, int caseID = 0, EquipPos pos = EquipPos.None)
        {
            if (id != 0)
            {
                this.m_data = new CFuWenData(id, level, exp, caseID, pos);
            }
            ResFuWenOpen openInfo = (ResFuWenOpen)ResourceSys.Instance.GetEntry<ResFuWenOpenList>(new FuWenOpenID((int)pos,holeIndex));
            if(openInfo!=null)
            {
                m_openLevel = openInfo.openlevel;
            }
            // m_open is fixed at construction from the current account level. UpdateOpenStatus
            // recomputes it when the player levels up.
            m_open = CheckHoleOpenByPosAndIndex(pos, holeIndex);
            m_holeIndex = holeIndex;
            m_pos = pos;
        }

        /// <summary>
        /// Builds a fresh CFuWenData from the source's ids with this position, so the hole never
        /// shares the bag entry's object. Equip uses this constructor when the hole key is missing.
        /// </summary>
        public CHoleData(int holeIndex, CFuWenData data, EquipPos pos = EquipPos.None)
        {
            this.m_data = new CFuWenData(data.m_baseData.m_ID, data.m_baseData.m_level,
                data.m_baseData.m_exp, data.m_baseData.m_caseID, pos);
            m_open = CheckHoleOpenByPosAndIndex(pos, holeIndex);
            m_holeIndex = holeIndex;
            m_pos = pos;

            ResFuWenOpen openInfo = (ResFuWenOpen)ResourceSys.Instance.GetEntry<ResFuWenOpenList>(new FuWenOpenID((int)pos, holeIndex));
            if (openInfo != null)
            {
                m_openLevel = openInfo.openlevel;
            }
        }

        /// <summary>
        /// A hole counts as open only with a real position, an existing FuWenOpen row, and an
        /// account level at least that row's openlevel. Example: openlevel 30 is closed at level 29
        /// and open at 30.
        /// </summary>
        public bool CheckHoleOpenByPosAndIndex(EquipPos pos,int HoleIndex)
        {
            if (pos == EquipPos.None)
            {
                return false;
            }

            ResFuWenOpen openInfo = (ResFuWenOpen)ResourceSys.Instance.GetEntry<ResFuWenOpenList>(new FuWenOpenID((int)pos, HoleIndex));
            if (openInfo != null)
            {
                if(CAccMgr.Instance.Level >= openInfo.openlevel)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Called for every hole by UpdateHoleMapByLevelUp after a PlayerLevelUp event.
        /// </summary>
        public void UpdateOpenStatus()
        {
            m_open = CheckHoleOpenByPosAndIndex(m_pos, m_holeIndex);
        }
    }

    /// <summary>
    /// A bag stack: one CFuWenData shared by m_num units. Adding under a key that already exists
    /// raises m_num and adds no new entry.
    /// </summary>
    public class CBagData
    {
        public CFuWenData m_data;
        public int m_num;
        public ResItem m_item;
        /// <summary>
        /// m_item is the same ResItem object as m_data.m_itemInfo. Fragment checks such as
        /// GetBagDataByIDAndNoFragment read it.
        /// </summary>
        public CBagData(int id, int num, int level = 0, int exp = 0, int caseID = 0)
        {
            this.m_data = new CFuWenData(id, level, exp, caseID);
            this.m_num = num;
            this.m_item = m_data.m_itemInfo;
        }
        /// <summary>
        /// Rebuilds the piece from its ids without a position, so a bag copy of an equipped piece
        /// is scored and described by the bag rules.
        /// </summary>
        public CBagData(CFuWenData data, int num)
        {
            this.m_data = new CFuWenData(data.m_baseData.m_ID,
                data.m_baseData.m_level, data.m_baseData.m_exp, data.m_baseData.m_caseID);
            this.m_num = num;
            this.m_item = m_data.m_itemInfo;
        }
        public CBagData()
        { }
    }

    /// <summary>
    /// Pairs the protocol entry sent in an equip request with the bag data that Equip applies
    /// locally once the server confirms.
    /// </summary>
    public class CEquipData
    {
        public equipUpInfo m_equipInfo;
        public CBagData m_bagData;
        public CEquipData(equipUpInfo info, CBagData data)
        {
            m_equipInfo = info;
            m_bagData = data;
        }
    }

    /// <summary>
    /// Instance must be set first, because the event handlers and later static helpers reach the
    /// system through it.
    /// </summary>
    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CFuWenSys>();

        action();

        RegisterNetPushDeal();
    }
    /// <summary>
    /// PlayerLevelUp refreshes every hole's open flag. BagChange rebuilds the fragment entries from
    /// the pack inventory and then asks the bag window to refresh.
    /// </summary>
    void action()
    {
        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, (id, p1, p2) =>
        {
            UpdateHoleMapByLevelUp();
        });

        EventSys.Instance.AddHander(EEventType.BagChange, (id, p1, p2) =>
        {
            GetFuWenFragmentFromBag();
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindowBag, null);
        });
    }
    /// <summary>
    /// Clears the client state so that the next info response builds from empty containers.
    /// </summary>
    public override void Reset()
    {
        ResetData();
    }

    /// <summary>
    /// Resets the map to positions 1 to 10 with holes 1 to 4 each, all empty, and opens each hole
    /// against the current account level. Existing holes are replaced, so anything equipped is
    /// dropped. Both the local info response and CheckDragBuffFxName call this first.
    /// </summary>
    public static void InitHoleMap(Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        holeMap.Clear();
        // posIndex runs from 1 to 10, which gives 10 × 4 = 40 holes in total.
        for (int posIndex = 1; posIndex < 11; posIndex++)
        {
            EquipPos pos = (EquipPos)posIndex;
            for (int holeIndex = 1; holeIndex <= 4; holeIndex++)
            {
                // The caseID and id of 0 make the hole empty. The position still drives the
                // FuWenOpen lookup for the open flag.
                CHoleData data = new CHoleData(holeIndex, 0, 0, 0, 0, pos);
                if (!holeMap.ContainsKey(pos))
                {
                    Dictionary<int, CHoleData> holeList = new Dictionary<int, CHoleData>();
                    holeList.Add(holeIndex, data);
                    holeMap.Add(pos, holeList);
                }
                else if (!holeMap[pos].ContainsKey(holeIndex))
                {
                    holeMap[pos].Add(holeIndex, data);
                }
                else
                {
                    holeMap[pos][holeIndex] = data;
                }
            }
        }
    }

    private void ResetData()
    {
        // m_isClickCompound is static, but it is reset here together with the instance state.
        m_holeMap.Clear();
        m_bagDataDic.Clear();
        m_fuWenBagIDSortList.Clear();
        _m_strength_quality = 0;
        _m_select_pos = EquipPos.None;
        m_touchedPosList.Clear();
        m_isClickCompound = false;
        m_fuwenDragBuffID = 0;
    }

    /// <summary>
    /// Position values in main-window tab order. TurnEquipPosToFuWenMainWindowTabIndex returns the
    /// index in this array: position 9 is tab 0 and position 1 is tab 2.
    /// </summary>
    public static int[] POS_ARRAY = new int[] { 9, 10, 1, 2, 3, 4, 5, 6, 7, 8 };

    /// <summary>
    /// Position → hole index → hole. Equip and CheckHoleOpenByPosAndType use the piece's attribute
    /// type as the hole index.
    /// </summary>
    private Dictionary<EquipPos, Dictionary<int, CHoleData>> m_holeMap = new Dictionary<EquipPos, Dictionary<int, CHoleData>>();
    /// <summary>
    /// Holds the same keys as m_bagDataDic in display order. Every add and remove in the bag region
    /// updates both containers together. Sorting reorders this list in place.
    /// </summary>
    private List<CFuWenBagID> m_fuWenBagIDSortList = new List<CFuWenBagID>();
    private Dictionary<CFuWenBagID, CBagData> m_bagDataDic = new Dictionary<CFuWenBagID, CBagData>();

    public static CFuWenSys Instance = null;

    private int _m_strength_quality;
    private EquipPos _m_select_pos;
    /// <summary>
    /// Buff ID last stored by CheckFuWenDragBuffChange, or 0 for none. GetSelfAllEquipPosTotalAttr
    /// reads this cached value and does not recompute it.
    /// </summary>
    private int m_fuwenDragBuffID;
    /// <summary>
    /// Position of the lowest-level equipped piece, set by CheckIntroduceLevelUpPos. Only this
    /// position can raise the level-up red point.
    /// </summary>
    private EquipPos m_introduceLevelUpPos;

    public int m_strength_quality
    {
        get { return _m_strength_quality; }
        set
        {
            _m_strength_quality = value;
        }
    }

    public EquipPos m_select_pos
    {
        get { return _m_select_pos; }
        set
        {
            _m_select_pos = value;
        }
    }

    /// <summary>
    /// An unknown position returns a new empty dictionary, so callers can iterate safely. Changes
    /// made to that dictionary do not reach m_holeMap.
    /// </summary>
    public Dictionary<int, CHoleData> GetHoleDataByPos(EquipPos pos)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            return m_holeMap[pos];
        }
        else
        {
            return new Dictionary<int, CHoleData>();
        }
    }

    /// <summary>
    /// Once the position exists, the index is expected to be present, which InitHoleMap guarantees
    /// for 1 to 4. The result is null for an empty hole or an unknown position.
    /// </summary>
    public CFuWenSys.CFuWenData GetHoleDataByPosAndIndex(EquipPos pos, int index)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            return m_holeMap[pos][index].m_data;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the live map, not a copy. Static helpers that take a holeMap get the local state
    /// through this.
    /// </summary>
    public Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> GetOwnHoleMap()
    {
        return m_holeMap;
    }

    /// <summary>
    /// Re-sorts the shared key list into default order first, which every index-based reader then
    /// sees. Type 0 returns every stack. Otherwise a piece must have m_attrType equal to type, and
    /// a fragment must have item set equal to type.
    /// </summary>
    public List<CBagData> GetBagDataListByType(int type)
    {
        RefreshAllBagListSortByDefalut();
        List<CBagData> list = new List<CBagData>();
        foreach (CFuWenBagID id in m_fuWenBagIDSortList)
        {
            CBagData bagData = GetBagDataByID(id);
            if (bagData != null)
            {
                if (type == 0)
                {
                    list.Add(bagData);
                }
                else if (bagData.m_data.m_baseData != null)
                {
                    if (bagData.m_data.m_baseData.m_attrType == type)
                    {
                        list.Add(bagData);
                    }
                }
                else if (bagData.m_data.m_itemInfo != null)
                {
                    if (bagData.m_data.m_itemInfo.set == type)
                    {
                        list.Add(bagData);
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Walks the current order of the shared list and passes only real pieces (base data with a
    /// nonzero ID), so fragments are skipped.
    /// </summary>
    public void ForeachFuWen(Action<CBagData> action)
    {
        foreach (CFuWenBagID id in m_fuWenBagIDSortList)
        {
            CBagData bagData = GetBagDataByID(id);
            if (CheckFuWenAvailable(bagData.m_data))
            {
                action(bagData);
            }
        }
    }

    /// <summary>
    /// Refreshes the open flags in place. Holes whose openlevel was just reached become open
    /// without rebuilding the map.
    /// </summary>
    private void UpdateHoleMapByLevelUp()
    {
        foreach (EquipPos pos in m_holeMap.Keys)
        {
            foreach (int index in m_holeMap[pos].Keys)
            {
                m_holeMap[pos][index].UpdateOpenStatus();
            }
        }
    }


    /// <summary>
    /// Each condition code compares one equipment value with conditionValue using ≥: quality, star
    /// level from EquipSys, or strength level. None is always met, and any other code is not met.
    /// Example: EquipLevel with value 10 and m_strengthLv 12 gives true.
    /// </summary>
    public static bool CheckEquipConditionReach(EquipData equipData, int condition, int conditionValue)
    {
        bool isActivated = false;
        switch ((BaseAttrCondtion)condition)
        {
            case BaseAttrCondtion.None:
                isActivated = true;
                break;
            case BaseAttrCondtion.EquipQuality:
                isActivated = (equipData.m_tableData.quality >= conditionValue);
                break;
            case BaseAttrCondtion.EquipStar:
                isActivated = (EquipSys.Instance.GetStarLv(equipData) >= conditionValue);
                break;
            case BaseAttrCondtion.EquipLevel:
                isActivated = (equipData.m_strengthLv >= conditionValue);
                break;
        }
        return isActivated;
    }

    /// <summary>
    /// With no qualifying equipment, only unconditional rows count.
    /// </summary>
    public static bool CheckBaseAttrIsActivatedInBag(int condition, int conditionValue)
    {
        return (condition == (int)BaseAttrCondtion.None);
    }

    /// <summary>
    /// Equipment conditions apply only to a real position with equipment and its table row.
    /// Otherwise the bag rule applies, so a piece at a position with nothing worn gets only its
    /// unconditional rows.
    /// </summary>
    public static bool CheckBaseAttrIsActivated(EquipPos pos,EquipData equipData,int condition,int conditionValue)
    {
        if(pos!=EquipPos.None && equipData!=null && equipData.m_tableData!=null)
        {
            return CheckEquipConditionReach(equipData, condition, conditionValue);
        }
        else
        {
            return CheckBaseAttrIsActivatedInBag(condition, conditionValue);
        }
    }

    /// <summary>
    /// Builds a level 0 copy from the tables and returns one flag per ShuXing row in table order.
    /// GetBaseAttrText pairs these flags with m_attList by index.
    /// </summary>
    public static List<bool> CheckBaseAttrActivatedList(EquipPos pos,int ID, EquipData equipData)
    {
        CFuWenData fuWenData = new CFuWenData(ID);
        List<bool> isActivatedList = new List<bool>();
        foreach (ResFuWenShuXing item in fuWenData.m_baseData.m_attList)
        {
            isActivatedList.Add(CheckBaseAttrIsActivated(pos,equipData, item.conditiontype, item.conditionvalue));
        }
        return isActivatedList;
    }

    /// <summary>
    /// Goes through the Runeid list of the suit's first TaoZhuang row and, for each ID, takes the
    /// first open hole at pos holding it. It then adds a table-built copy of ID if ID is not
    /// already there, and sorts the result by attribute type. Example: Runeid [11,12,13], holes
    /// holding 11 and 13, ID 12 gives three entries.
    /// </summary>
    public static List<CFuWenData> GetOwnedFuWenInSameSuitsByID(int ID,EquipPos pos,
        Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        List<CFuWenData> suitFuWenList = new List<CFuWenData>();
        CFuWenData tempData = new CFuWenData(ID);
        // ID must name a piece (base data non-null). A piece without a suit returns an empty list.
        if (tempData.m_baseData.m_taoZhuangAttrList.Count > 0)
        {
            //根据基础属性的套装列表id查找基础属性表数据
            foreach (var rune_id in tempData.m_baseData.m_taoZhuangAttrList[0].Runeid)
            {
                if (holeMap.ContainsKey(pos))
                {
                    foreach (CHoleData holeData in holeMap[pos].Values)
                    {
                        if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData.m_ID == rune_id)
                        {
                            suitFuWenList.Add(holeData.m_data);
                            // Only one hole per Runeid is taken, so the count reflects distinct
                            // suit members.
                            break;
                        }
                    }
                }
            }
            bool suitHaveThisID = false;
            foreach(CFuWenData data in suitFuWenList)
            {
                if(data.m_baseData.m_ID == ID)
                {
                    suitHaveThisID = true;
                    break;
                }
            }
            if(!suitHaveThisID)
            {
                suitFuWenList.Add(tempData);
            }
            suitFuWenList.Sort((x, y) =>
            {
                return x.m_baseData.m_attrType - y.m_baseData.m_attrType;
            });
        }
        return suitFuWenList;
    }

    /// <summary>
    /// Suit rows add flat values. Unlike base rows, they are not scaled by level.
    /// </summary>
    private static void CopyBaseAttrFromResFuWenTaoZhuang(ref AttrData baseAttr, ResFuWenTaoZhuang item)
    {
        baseAttr.m_maxHP += item.maxHP;
        baseAttr.m_attack += item.attack;
        baseAttr.m_defense += item.defense;
        baseAttr.m_magicDefense += item.magicDefense;
        baseAttr.m_hit += item.hit;
        baseAttr.m_dodge += item.dodge;
        baseAttr.m_crit += item.crit;
        baseAttr.m_score += item.score;
    }

    /// <summary>
    /// Each attribute is scaled by its own level multiplier and truncated separately. Example:
    /// attack 50 with multiplier 1.2 adds 60. The level row must exist for the given level,
    /// including level 0.
    /// </summary>
    public static void CopyBaseAttrFromResFuWenShuXing(ref AttrData baseAttr, ResFuWenShuXing item, int level)
    {
        ResFuWenLevel levelInfo = GetResFuBenLevel(level);
        baseAttr.m_maxHP += (int)(item.maxHP * levelInfo.maxHP);
        baseAttr.m_attack += (int)(item.attack * levelInfo.attack);
        baseAttr.m_defense += (int)(item.defense * levelInfo.defense);
        baseAttr.m_magicDefense += (int)(item.magicDefense * levelInfo.magicDefense);
        baseAttr.m_hit += (int)(item.hit * levelInfo.hit);
        baseAttr.m_dodge += (int)(item.dodge * levelInfo.dodge);
        baseAttr.m_crit += (int)(item.crit * levelInfo.crit);
        baseAttr.m_score += (int)(item.score * levelInfo.score);
    }

    /// <summary>
    /// Gives two results. Base attributes of active rows in open, filled holes are added into
    /// baseAttr through the ref, and the suit bonuses are returned. A suit row counts when the
    /// number of the suit's pieces at pos is at least its condition. Example: three pieces of one
    /// suit with rows needing 2, 3 and 4 add rows 1 and 2.
    /// </summary>
    public static AttrData GetTaoZhuangAttrByEquipPos(EquipPos pos, ref AttrData baseAttr, EquipData equipData,
        Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        AttrData taoZhuangAttr = new AttrData();
        Dictionary<int, int> suitDic = new Dictionary<int, int>();
        if (holeMap.ContainsKey(pos))
        {
            foreach (CHoleData holeData in holeMap[pos].Values)
            {
                if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData != null)
                {
                    // Suit counting skips suit 0. Base attributes below are still added for those
                    // pieces.
                    if (holeData.m_data.m_baseData.m_suitID > 0)
                    {
                        if (!suitDic.ContainsKey(holeData.m_data.m_baseData.m_suitID))
                        {
                            suitDic.Add(holeData.m_data.m_baseData.m_suitID, 1);
                        }
                        else
                        {
                            suitDic[holeData.m_data.m_baseData.m_suitID]++;
                        }
                    }
                    foreach (ResFuWenShuXing item in holeData.m_data.m_baseData.m_attList)
                    {
                        if(CheckBaseAttrIsActivated(pos, equipData, item.conditiontype, item.conditionvalue))
                        {
                            CopyBaseAttrFromResFuWenShuXing(ref baseAttr, item, holeData.m_data.m_baseData.m_level);
                        }
                    }
                }
            }
        }

        foreach (int suitID in suitDic.Keys)
        {
            for (int i = 1; i <= 3; i++)
            {
                ResFuWenTaoZhuang item = GetResFuBenTaoZhuang(suitID, i);
                if (item != null)
                {
                    if (suitDic[suitID] >= item.condition)
                    {
                        CopyBaseAttrFromResFuWenTaoZhuang(ref taoZhuangAttr, item);
                    }
                }
            }
        }


        return taoZhuangAttr;
    }

    /// <summary>
    /// Returns the IDs of the first suit, in dictionary enumeration order, that has three or more
    /// pieces in open holes at pos. Returns null when no suit reaches three.
    /// </summary>
    public List<int> GetTaoZhuangAttrByEquipPosLs(EquipPos pos,Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        Dictionary<int, List<int>> suitDic = new Dictionary<int, List<int>>();

        if (holeMap.ContainsKey(pos))
        {
            foreach (CHoleData holeData in holeMap[pos].Values)
            {
                if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData != null)
                {
                    if (holeData.m_data.m_baseData.m_suitID > 0)
                    {
                        if (!suitDic.ContainsKey(holeData.m_data.m_baseData.m_suitID))
                        {
                            suitDic.Add(holeData.m_data.m_baseData.m_suitID, new List<int>() { holeData.m_data.m_baseData.m_ID });
                        }
                        else
                        {
                            List<int> ls = suitDic[holeData.m_data.m_baseData.m_suitID];
                            ls.Add(holeData.m_data.m_baseData.m_ID);
                            suitDic[holeData.m_data.m_baseData.m_suitID] = ls;
                         }
                    }
                }
            }
        }

        foreach (var kvp in suitDic)
        {
            if (kvp.Value.Count >= 3)
                return kvp.Value;
        }

        return null;
    }

    /// <summary>
    /// totalAttr is filled through the ref while the suit bonus is computed, so the two must be
    /// added only after that call.
    /// </summary>
    public static AttrData GetTotalAttrByOneEquipPos(EquipPos pos, EquipData equipData, 
        Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        AttrData totalAttr = new AttrData();
        AttrData taoZhuangAttr = GetTaoZhuangAttrByEquipPos(pos, ref totalAttr, equipData, holeMap);
        return taoZhuangAttr + totalAttr;
    }

    /// <summary>
    /// Sums every position that has worn equipment with a table row. It then adds the buff cached
    /// in m_fuwenDragBuffID, which is only as current as the last CheckFuWenDragBuffChange.
    /// </summary>
    public AttrData GetSelfAllEquipPosTotalAttr()
    {
        AttrData totalAttr = new AttrData();
        foreach(EquipPos pos in m_holeMap.Keys)
        {
            var equipdata = EquipSys.Instance.GetEquipedEquip((int)pos);
            if (equipdata != null && equipdata.m_tableData != null)
            {
                // Equipment is fetched a second time for the call. The result equals the value
                // checked just above.
                totalAttr += GetTotalAttrByOneEquipPos(pos, EquipSys.Instance.GetEquipedEquip((int)pos), m_holeMap);
            }
        }

        if(this.m_fuwenDragBuffID!=0)
        {
            ResFuWenNumBuff fuwenBuff = GetResFuWenNumBuff(m_fuwenDragBuffID);
            if(fuwenBuff!=null)
            {
                AttrData fuwenDragBuff = ResFuWenNumBufTransferAttrData(fuwenBuff);
                totalAttr += fuwenDragBuff;
            }
        }
        return totalAttr;
    }

    /// <summary>
    /// Counts suit pieces at pos as if data were also placed there, unless an open hole already
    /// holds its ID. Each suit row reached then adds its score divided by that count, using integer
    /// division. Example: two pieces plus data make 3, and rows worth 90 (needs 2) and 150 (needs
    /// 3) give 30 + 50 = 80.
    /// </summary>
    public Dictionary<int, int> GetTaoZhuangAverageScoreByEquipPos(EquipPos pos, CFuWenData data,
        Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        Dictionary<int, int> averateScoreDic = new Dictionary<int, int>();
        Dictionary<int, int> suitDic = new Dictionary<int, int>();

        bool haveSameIDWord = false;
        if (holeMap.ContainsKey(pos))
        {
            foreach (CHoleData holeData in holeMap[pos].Values)
            {
                if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData != null 
                    && holeData.m_data.m_baseData.m_suitID > 0)
                {
                    if (!suitDic.ContainsKey(holeData.m_data.m_baseData.m_suitID))
                    {
                        suitDic.Add(holeData.m_data.m_baseData.m_suitID, 1);
                    }
                    else
                    {
                        suitDic[holeData.m_data.m_baseData.m_suitID]++;
                    }
                    if(holeData.m_data.m_baseData.m_ID==data.m_baseData.m_ID)
                    {
                        haveSameIDWord = true;
                    }
                }
            }
        }
        // data's suit ID is counted here even when it is 0, while the hole loop above skips suit
        // 0.
        if (!haveSameIDWord)
        {
            if (!suitDic.ContainsKey(data.m_baseData.m_suitID))
            {
                suitDic.Add(data.m_baseData.m_suitID, 1);
            }
            else
            {
                suitDic[data.m_baseData.m_suitID]++;
            }
        }
        foreach (int suitID in suitDic.Keys)
        {
            for (int i = 1; i <= 3; i++)
            {
                ResFuWenTaoZhuang item = GetResFuBenTaoZhuang(suitID, i);
                if (item != null)
                {
                    if (suitDic[suitID] >= item.condition)
                    {
                        if (!averateScoreDic.ContainsKey(suitID))
                        {
                            averateScoreDic.Add(suitID, item.score / suitDic[suitID]);
                        }
                        else
                        {
                            averateScoreDic[suitID] += (item.score / suitDic[suitID]);
                        }
                    }
                }
            }
        }

        return averateScoreDic;
    }

    /// <summary>
    /// Combines the base score against the equipment worn at pos with this piece's per-piece share
    /// from GetTaoZhuangAverageScoreByEquipPos. At EquipPos.None, only the base score is used.
    /// </summary>
    public int GetFuWenTotalScore(EquipPos pos, CFuWenData data,
        Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        int score = data.CalculateBaseScoreByPos(pos, EquipSys.Instance.GetEquipedEquip((int)pos));
        int suitID = data.m_baseData.m_suitID;

        if (pos != EquipPos.None)
        {
            Dictionary<int, int> averageScoreDic = GetTaoZhuangAverageScoreByEquipPos(pos, data, holeMap);
            if (averageScoreDic.ContainsKey(suitID))
            {
                score += averageScoreDic[suitID];
            }
        }
        return score;
    }

    //默认排序：1、品质从高到低；2、等级从高到低；3、经验从高到低；4、ID从高到低。
    public void RefreshAllBagListSortByDefalut()
    {
        // Sorts the shared key list in place. Later callers that walk it by index, such as
        // auto-equip selection, see this order.
        m_fuWenBagIDSortList.Sort((x, y) => { return BagSortFunc_Defalut(GetBagDataByID(x), GetBagDataByID(y)); });
    }
    //评分排序：1、评分从高到低；2、ID从低到高。
    public void RefreshAllBagListSortByBaseScore()
    {
        // Each comparison calls CalculateBaseScore, which fetches equipment at the piece's m_pos.
        // Bag copies have no position, so they are compared by their unconditional rows.
        m_fuWenBagIDSortList.Sort((x, y) => { return BagSortFunc_Score(GetBagDataByID(x), GetBagDataByID(y)); });
    }
    /// <summary>
    /// Returns the live list. Callers see later sorts and removals.
    /// </summary>
    public List<CFuWenBagID> GetBagIDSortList()
    {
        return m_fuWenBagIDSortList;
    }
    /// <summary>
    /// Selects bag keys of one attribute type; fragments are skipped.
    /// </summary>
    public List<CFuWenBagID> GetSplitBagList(int type)
    {
        List<CFuWenBagID> splitList = new List<CFuWenBagID>();
        foreach (CFuWenBagID bagId in m_fuWenBagIDSortList)
        {
            // Both containers must hold the same keys, because this line indexes the dictionary
            // directly with each key from the list.
            if (m_bagDataDic[bagId].m_data.m_baseData != null
                && m_bagDataDic[bagId].m_data.m_baseData.m_attrType == type)
            {
                splitList.Add(bagId);
            }
        }
        return splitList;
    }

    //默认排序：1、品质从高到低；2、等级从高到低；3、经验从高到低；4、ID从高到低。
    private int BagSortFunc_Defalut(CBagData x, CBagData y)
    {
        // Pieces come before fragments. Fragments are ordered by item quality, then item ID, both
        // descending. Pieces are ordered by quality, level, exp, then base ID, all descending.
        // Example: two pieces of equal quality at levels 5 and 2 put level 5 first.
        if (x.m_data.m_baseData == null && y.m_data.m_baseData != null)
        {
            return 1;
        }
        else if (x.m_data.m_baseData != null && y.m_data.m_baseData == null)
        {
            return -1;
        }
        else if (x.m_data.m_baseData == null && y.m_data.m_baseData == null)
        {
            if (x.m_data.m_itemInfo == null && y.m_data.m_itemInfo != null)
            {
                return 1;
            }
            else if (x.m_data.m_itemInfo != null && y.m_data.m_itemInfo == null)
            {
                return -1;
            }
            else if (x.m_data.m_itemInfo == null && y.m_data.m_itemInfo == null)
            {
                return -1;
            }
            else
            {
                if (x.m_data.m_itemInfo.quality < y.m_data.m_itemInfo.quality)
                {
                    return 1;
                }
                else if (x.m_data.m_itemInfo.quality > y.m_data.m_itemInfo.quality)
                {
                    return -1;
                }
                else
                {
                    // Negating x turns the subtraction into descending order. Example: x ID 100
                    // and y ID 200 return 100, which places y first.
                    return -x.m_data.m_itemInfo.ID + y.m_data.m_itemInfo.ID;
                }
            }
        }
        else
        {
            if (x.m_data.m_itemInfo.quality < y.m_data.m_itemInfo.quality)
            {
                return 1;
            }
            else if (x.m_data.m_itemInfo.quality > y.m_data.m_itemInfo.quality)
            {
                return -1;
            }
            else
            {
                if (x.m_data.m_baseData.m_level < y.m_data.m_baseData.m_level)
                {
                    return 1;
                }
                else if (x.m_data.m_baseData.m_level > y.m_data.m_baseData.m_level)
                {
                    return -1;
                }
                else
                {
                    if (x.m_data.m_baseData.m_exp < y.m_data.m_baseData.m_exp)
                    {
                        return 1;
                    }
                    else if (x.m_data.m_baseData.m_exp > y.m_data.m_baseData.m_exp)
                    {
                        return -1;
                    }
                    else
                    {
                        return -x.m_data.m_baseData.m_ID + y.m_data.m_baseData.m_ID;
                    }
                }
            }
        }
    }
    //评分排序：1、评分从高到低；2、ID从低到高。
    private int BagSortFunc_Score(CBagData x, CBagData y)
    {
        // Null entries sort before real ones. Otherwise higher score comes first, and ties fall
        // back to ascending item ID.
        if (x == null && y != null)
        {
            return -1;
        }
        else if (x != null && y == null)
        {
            return 1;
        }
        else if (x == null && y == null)
        {
            return -1;
        }
        else
        {
            int score1 = 0, score2 = 0;
            // Fragments score 0, so they gather after every piece whose active rows score above
            // zero.
            if (x.m_data.m_baseData != null)
            {
                score1 = x.m_data.CalculateBaseScore();
            }
            if (y.m_data.m_baseData != null)
            {
                score2 = y.m_data.CalculateBaseScore();
            }
            if (score1 < score2)
            {
                return 1;
            }
            else if (score1 > score2)
            {
                return -1;
            }
            else
            {
                return x.m_data.m_itemInfo.ID - y.m_data.m_itemInfo.ID;
            }
        }
    }

    public CBagData GetBagDataByID(CFuWenBagID id)
    {
        if (m_bagDataDic.ContainsKey(id))
        {
            return m_bagDataDic[id];
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Returns null for a fragment stack as well as for a missing key. m_item must be set on the
    /// stored entry.
    /// </summary>
    public CBagData GetBagDataByIDAndNoFragment(CFuWenBagID id)
    {
        if (m_bagDataDic.ContainsKey(id))
        {
            if (m_bagDataDic[id].m_item.type != (int)ITEM_TYPE.TYPE_FuWenStrongMaterial)
            {
                return m_bagDataDic[id];
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Experience a piece gives when consumed. An untouched piece (level ≤ 0, exp 0) gives its item
    /// exp, or 0 without isContainSelf. Otherwise the exp of level rows 0 to level-1 is multiplied
    /// by costc and by the ConstantsData value for 50020, and current exp is multiplied by that
    /// value. Example: rows 100 and 200, costc 1, value 0.8, exp 50, item exp 30 give 240 + 40 + 30
    /// = 310.
    /// </summary>
    public static int CalcExpProvide(CFuWenData mat, 
        bool isContainSelf = true)
    {
        if (mat.m_baseData.m_level <= 0 && mat.m_baseData.m_exp == 0)
        {
            if (isContainSelf)
            {
                return mat.m_itemInfo.exp;
            }
            else
            {
                return 0;
            }
        }
        int expConvert = 0;
        // Sums the exp of every row below the current level. Missing rows add nothing.
        for (int i = 0; i < mat.m_baseData.m_level; i++)
        {
            ResFuWenLevel temp = GetResFuBenLevel(i);
            if (temp != null)
            {
                expConvert += temp.exp;
            }
        }
        int addValue = (int)(expConvert * mat.m_itemInfo.costc
                        * ConstantsData.GetValue(50020))
                   + (int)(mat.m_baseData.m_exp
                        *ConstantsData.GetValue(50020));
        if (isContainSelf)
        {
            addValue += mat.m_itemInfo.exp;
        }
        return addValue;
    }

    /// <summary>
    /// Simulates spending exp. It first pays what is left of the current level (row exp × costc
    /// minus current exp), then the full cost of each next row, moving up a level each time. The
    /// result is true when the level reached has a requirement at or below the account level.
    /// Example: cost 100 × 2, exp 50, add 400 leaves 250; row 4 cost 200 leaves 50 at level 4; row
    /// 5 cost 300 leaves -250 at level 5, which is the level checked.
    /// </summary>
    public static bool CanAddExp(CFuWenData ed, int exp)
    {
        if (ed == null || ed.m_itemInfo == null)
        {
            return false;
        }
        // A non-positive amount is accepted without checking any level.
        if (exp <= 0)
        {
            return true;
        }
        int newLv = ed.m_baseData.m_level;
        ResFuWenLevel newFuWenInfoData = GetResFuBenLevel(newLv);
        if (newFuWenInfoData == null)
        {
            return false;
        }
        //已溢出的勾玉取整   勾玉溢出部分 + 溢出勾玉组升级所需的经验溢出部分 = 总溢出经验
        float oldExp = newFuWenInfoData.exp * (ed.m_itemInfo.costc);
        int remainExp =  (int)oldExp - ed.m_baseData.m_exp;
        exp -= remainExp;


        // The level advances even when a payment leaves exp negative, so the level checked is the
        // one being paid into. The loop stops early at the end of the table.
        while (exp > 0)
        {
            newFuWenInfoData = GetResFuBenLevel(newLv + 1);
            if (newFuWenInfoData == null)
            {
                break;
            }
            oldExp = newFuWenInfoData.exp * ed.m_itemInfo.costc;
            exp -= (int)oldExp;
            newLv++;
        }

        newFuWenInfoData = GetResFuBenLevel(newLv);
        if (newFuWenInfoData == null)
        {
            return false;
        }
        if (newFuWenInfoData.level <= CAccMgr.Instance.Level)
        {
            return true;
        }
        return false;
    }

    public static bool CheckTypeIsUpgradeMaterial(ITEM_TYPE type)
    {
        if (type == ITEM_TYPE.TYPE_FuWenStrongMaterial)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否可以升级
    /// </summary>
    public bool CheckCanUpgradeLevelUp(CFuWenData ed)
    {
        // The row for the next level must exist, and its level requirement must not exceed the
        // account level. Otherwise there is nothing to upgrade into.
        int nextLv = ed.m_baseData.m_level + 1;
        //最大等级
        ResFuWenLevel levelData = GetResFuBenLevel(nextLv);
        if (levelData == null)
        {
            return false;
        }

        if (levelData.level > CAccMgr.Instance.Level)
        {
            return false;
        }
        // minCost stays at int.MaxValue when no material is found, which makes the final room test
        // fail.
        int minCost = int.MaxValue;

        //经验溢出
        int exp = 0;
        // Maps the exp of one unit to the number of units. Only its smallest key is used, as
        // minCost.
        Dictionary<int, int> expList = new Dictionary<int, int>();


        //计算所有玩家身上符文组可换算的经验
        for (int i = 0; i < PackSys.CreateInstance().m_packItemList.Count; i++)
        {
            // Only pack items of the upgrade material type count. Each unit adds attr[0] exp.
            BagItem tmpitem = PackSys.CreateInstance().m_packItemList[i];
            if (tmpitem == null)
            {
                continue;
            }
            ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>(tmpitem.id) as ResItem;
            if (resItem == null)
            {
                continue;
            }
            if (!CheckTypeIsUpgradeMaterial((ITEM_TYPE)resItem.type))
            {
                continue;
            }
            // This adds attr[0] × num in total. For example, 3 units with attr[0] 20 add 60.
            for (int j = 0; j < tmpitem.num; j++)
            {
                exp += resItem.attr[0];
            }
            if (expList.ContainsKey(resItem.attr[0]))
            {
                expList[resItem.attr[0]] += tmpitem.num;
            }
            else
            {
                expList.Add(resItem.attr[0], tmpitem.num);
            }
        }
        // Bag pieces below ITEM_QUALITY_3_Blue also count as material, each worth CalcExpProvide
        // including its own item exp.
        for (int i = 0; i < m_fuWenBagIDSortList.Count; i++)
        {
            CBagData bagData = GetBagDataByID(m_fuWenBagIDSortList[i]);
            if (bagData == null)
            {
                continue;
            }
            if (bagData.m_data == null)
            {
                continue;
            }
            if (bagData.m_data.m_baseData == null)
            {
                continue;
            }
            if (bagData.m_data.m_itemInfo == null)
            {
                continue;
            }
            if (bagData.m_data.m_itemInfo.quality >= (int)ITEM_QUALITY.ITEM_QUALITY_3_Blue)
            {
                continue;
            }

            int tmpExp = CalcExpProvide(bagData.m_data);
            exp += tmpExp;
            if (expList.ContainsKey(tmpExp))
            {
                expList[tmpExp] += 1;
            }
            else
            {
                expList.Add(tmpExp, 1);
            }

        }
        // Sorting the pairs by key exists only to take the smallest unit exp as minCost. The
        // rebuilt dictionary is not read again.
        if (expList.Count > 0)
        {
            List<KeyValuePair<int, int>> itemList = new List<KeyValuePair<int, int>>(expList);
            itemList.Sort(delegate(KeyValuePair<int, int> kv1, KeyValuePair<int, int> kv2)
            {
                return kv1.Key - kv2.Key;
            });
            expList.Clear();
            for (int i = 0; i < itemList.Count; i++)
            {
                expList.Add(itemList[i].Key, itemList[i].Value);
            }
            minCost = itemList[0].Key;
        }

        //已溢出的 + 可换算屏幕上的 >= 升级当前符文组所需经验            
        ResFuWenLevel tempLevel = CFuWenSys.GetResFuBenLevel(ed.m_baseData.m_level);
        // Full exp cost of the current level. Subtracting current exp gives what is still needed
        // to finish it.
        float curUpgradeNeedExp = tempLevel.exp * ed.m_itemInfo.costc;
        float curUpgradeExcrescentNeedExp = curUpgradeNeedExp - ed.m_baseData.m_exp;

        int nextIndex = ed.m_baseData.m_level;
        tempLevel = null;
        // The row for level+1 was already confirmed at the top, so its fields can be read here.
        tempLevel = CFuWenSys.GetResFuBenLevel(++nextIndex);
        float nextUpgndeExcrescentExp = tempLevel.exp;
        // Adds the cost of every further level the account level allows. The sum is the most exp
        // the piece can still absorb.
        while (tempLevel != null && tempLevel.level <= CAccMgr.Instance.Level)
        {
            curUpgradeExcrescentNeedExp += tempLevel.exp * ed.m_itemInfo.costc;
            tempLevel = CFuWenSys.GetResFuBenLevel(++nextIndex);
        }
        // True when current exp plus all material exp reaches the full cost of the current level,
        // and the smallest material unit fits in the absorbable room. Example: cost 300, exp 100,
        // materials 250, smallest unit 20, room 800 gives true.
        if (((ed.m_baseData.m_exp + exp) >= curUpgradeNeedExp) &&
            minCost <= (curUpgradeExcrescentNeedExp))
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Indexes of the open holes at pos. Auto-equip treats these as the attribute types that can
    /// take a piece.
    /// </summary>
    private List<int> CheckOpenHolesNum(EquipPos pos)
    {
        List<int> openHoleList = new List<int>();
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (CHoleData data in m_holeMap[pos].Values)
            {
                if (data.m_open)
                {
                    openHoleList.Add(data.m_holeIndex);
                }
            }
        }
        return openHoleList;
    }
    public int GetOpenHoleNumByPos(EquipPos pos)
    {
        int holeCount = 0;
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (CHoleData data in m_holeMap[pos].Values)
            {
                if (data.m_open)
                {
                    holeCount++;
                }
            }
        }
        return holeCount;
    }
    public int GetEquipedHoleNumByPos(EquipPos pos)
    {
        int holeCount = 0;
        if (m_holeMap.ContainsKey(pos))
        {
            foreach (CHoleData data in m_holeMap[pos].Values)
            {
                // Counts holes that are both open and filled. A filled hole that is closed is not
                // counted.
                if (m_holeMap[pos][data.m_holeIndex].m_open && m_holeMap[pos][data.m_holeIndex].m_data != null)
                {
                    holeCount++;
                }
            }
        }
        return holeCount;
    }
    /// <summary>
    /// The attribute type is used as the hole index. The result is true only for an open, empty
    /// hole.
    /// </summary>
    public bool CheckHoleOpenAndNotEquipByPosAndType(EquipPos pos, int type)
    {
        return m_holeMap.ContainsKey(pos) && m_holeMap[pos].ContainsKey(type)
            && m_holeMap[pos][type].m_open && m_holeMap[pos][type].m_data == null;
    }

    public bool CheckHoleOpenByPosAndType(EquipPos pos, int type)
    {
        return m_holeMap.ContainsKey(pos) && m_holeMap[pos].ContainsKey(type)
            && m_holeMap[pos][type].m_open;
    }

    /// <summary>
    /// False without worn equipment or when the hole for the piece's type is closed. True at once
    /// if that hole is empty. Otherwise it runs the auto-equip selection and returns true only if
    /// this exact (ID, caseID) is suggested, unless the hole already holds the same ID at the same
    /// level. The selection also re-sorts the bag list by score.
    /// </summary>
    public bool CheckIsBetter(EquipPos pos, CFuWenData fuwenData)
    {
        EquipData equipInfo = EquipSys.Instance.GetEquipedEquip((int)pos);
        if (equipInfo == null || (equipInfo != null && equipInfo.m_tableData == null))
        {
            return false;
        }
        if (fuwenData.m_baseData == null || !CheckHoleOpenByPosAndType(pos, fuwenData.m_baseData.m_attrType))
        {
            return false;
        }

        if (CheckHoleOpenAndNotEquipByPosAndType(pos, fuwenData.m_baseData.m_attrType))
        {
            return true;
        }

        //decide whether this rune really is better than equiped.
        if (m_holeMap.ContainsKey(pos))
        {
            List<CFuWenSys.CEquipData> autoList = GetAutoEquipAllList(pos);
            foreach (var item in autoList)
            {
                if (item.m_bagData.m_data.m_baseData.m_ID == fuwenData.m_baseData.m_ID
                    && item.m_bagData.m_data.m_baseData.m_caseID == fuwenData.m_baseData.m_caseID)
                {
                    int attrType = item.m_bagData.m_data.m_baseData.m_attrType;
                    Dictionary<int, CHoleData> holeData = GetHoleDataByPos(pos);
                    // The hole is looked up by the suggested piece's attribute type. Reaching this
                    // point means that hole is open and filled, which the two checks above
                    // guarantee.
                    if (holeData.ContainsKey(attrType)
                        && holeData[attrType].m_data.m_baseData.m_ID == fuwenData.m_baseData.m_ID
                        && holeData[attrType].m_data.m_baseData.m_level == fuwenData.m_baseData.m_level)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }
        return false;
    }
    //Dictionary of attrType and bagID.
    private Dictionary<int, CFuWenBagID> SelectMaxBaseScoreList(EquipPos pos, ref int baseMaxScore, List<int> openHoleList)
    {
        // Goes through the list in its current order and keeps the first piece for each open
        // attribute type. The caller sorts by score first, so that piece is the best one. The sum
        // of the kept pieces' base scores at pos is returned through baseMaxScore.
        Dictionary<int, CFuWenBagID> beingSelectList = new Dictionary<int, CFuWenBagID>();

        int curBaseScore = 0;
        for (int i = 0; i < m_fuWenBagIDSortList.Count; i++)
        {
            if (beingSelectList.Count>openHoleList.Count)
            {
                break;
            }
            CBagData bagData = GetBagDataByID(m_fuWenBagIDSortList[i]);
            if (bagData == null || bagData.m_data == null || bagData.m_data.m_baseData == null)
            {
                continue;
            }

            // The attribute type must be an open hole index, or the piece cannot be placed at pos.
            int attrType = bagData.m_data.m_baseData.m_attrType;
            if (!openHoleList.Contains(attrType))
            {
                continue;
            }
            if (!beingSelectList.ContainsKey(attrType))
            {
                beingSelectList.Add(attrType, m_fuWenBagIDSortList[i]);
                EquipData equipdata1 = EquipSys.Instance.GetEquipedEquip((int)pos);
                curBaseScore += bagData.m_data.CalculateBaseScoreByPos(pos, equipdata1);
            }
        }

        baseMaxScore = curBaseScore;

        return beingSelectList;
    }

    /// <summary>
    /// Suit ID → attribute type → first key in sortList order. When sortList is sorted by score,
    /// each slot keeps the suit's best piece. Pieces without a suit are left out.
    /// </summary>
    private Dictionary<int, Dictionary<int, CFuWenBagID>> GetAllSuitDicFromSortList(List<CFuWenBagID> sortList)
    {
        Dictionary<int, Dictionary<int, CFuWenBagID>> suitDic = new Dictionary<int, Dictionary<int, CFuWenBagID>>();
        for (int i = 0; i < sortList.Count; i++)
        {
            CBagData bagData = GetBagDataByID(sortList[i]);
            if (bagData == null || bagData.m_data.m_baseData == null)
            {
                continue;
            }

            int suitID = bagData.m_data.m_baseData.m_suitID;
            int curAttrType = bagData.m_data.m_baseData.m_attrType;
            if (suitID <= 0)
            {
                continue;
            }

            if (!suitDic.ContainsKey(suitID))
            {
                Dictionary<int, CFuWenBagID> tempDic = new Dictionary<int, CFuWenBagID>();
                tempDic.Add(curAttrType, sortList[i]);
                suitDic.Add(suitID, tempDic);
            }
            else if (!suitDic[suitID].ContainsKey(curAttrType))
            {
                suitDic[suitID].Add(curAttrType, sortList[i]);
            }
        }
        return suitDic;
    }

    /// <summary>
    /// The baseline is the best piece per open type. Each suit then competes with its best pieces
    /// in open types, scored as their base scores plus every suit row whose condition is at most
    /// min(the suit's types, open holes). Only a strictly higher total replaces the current best.
    /// Open types still empty are then filled from the remaining pieces. Example: baseline 300
    /// against a suit of 120 + 110 with a 100-point row gives 330, so the suit wins.
    /// </summary>
    private Dictionary<int, CFuWenBagID> SelectMaxScoreList(EquipPos pos, List<int> openHoleList)
    {
        int openHoleNum = openHoleList.Count;
        int score1 = 0;
        int score2 = 0;
        Dictionary<int, CFuWenBagID> selectList1 = new Dictionary<int, CFuWenBagID>();
        Dictionary<int, CFuWenBagID> selectList2 = new Dictionary<int, CFuWenBagID>();
        Dictionary<int, CFuWenBagID> newSelectList = new Dictionary<int, CFuWenBagID>();

        // Score order is needed by both selection helpers. sortList is a snapshot, so the removals
        // below do not touch the shared list.
        RefreshAllBagListSortByBaseScore();
        List<CFuWenBagID> sortList = new List<CFuWenBagID>(m_fuWenBagIDSortList);
        newSelectList = SelectMaxBaseScoreList(pos, ref score2, openHoleList);
        score1 = score2;
        selectList1 = new Dictionary<int, CFuWenBagID>(newSelectList);
        Dictionary<int, Dictionary<int, CFuWenBagID>> suitDic = GetAllSuitDicFromSortList(sortList);

        foreach (int suitId in suitDic.Keys)
        {
            score2 = 0;
            // Counts all of the suit's types found in the bag, including types whose hole is
            // closed, capped at the number of open holes. This count decides which suit rows are
            // treated as reached.
            int validOpenHoleNum = suitDic[suitId].Count > openHoleNum ? openHoleNum : suitDic[suitId].Count;

            Dictionary<int, CFuWenBagID> attrDic = suitDic[suitId];

            for (int i = 1; i <= 3; i++)
            {
                //遍历每套装的加成
                ResFuWenTaoZhuang tempTaoZhuang = GetResFuBenTaoZhuang(suitId, i);
                if (tempTaoZhuang != null && validOpenHoleNum >= tempTaoZhuang.condition)
                {
                    score2 += tempTaoZhuang.score;
                }
            }
            selectList2.Clear();
            foreach (int attrType in attrDic.Keys)
            {
                CBagData fuwenBagData = GetBagDataByID(attrDic[attrType]);
                if (fuwenBagData != null && fuwenBagData.m_data.m_baseData != null && openHoleList.Contains(fuwenBagData.m_data.m_baseData.m_attrType))
                {
                    EquipData equipdata2 = EquipSys.Instance.GetEquipedEquip((int)pos);
                    score2 += fuwenBagData.m_data.CalculateBaseScoreByPos(pos, equipdata2);

                    selectList2.Add(attrType, attrDic[attrType]);
                }
            }

            if (score2 > score1)
            {
                score1 = score2;
                selectList1.Clear();
                selectList1 = new Dictionary<int, CFuWenBagID>(selectList2);
            }
        }

        // A suit selection can leave open types without a piece. Those are filled from sortList in
        // score order.
        if (selectList1.Count < openHoleNum) //未插满
        {
            List<int> notEquipedAttrTypeList = new List<int>();
            for (int i = 0; i < openHoleNum; i++)
            {
                notEquipedAttrTypeList.Add(openHoleList[i]);
            }

            
            // Already chosen keys are removed from the snapshot so that no piece fills two holes.
            foreach (int attrType in selectList1.Keys)
            {
                sortList.Remove(selectList1[attrType]);
                notEquipedAttrTypeList.Remove(attrType);
            }
            for (int i = 0; i < notEquipedAttrTypeList.Count; i++)
            {
                for (int j = 0; j < sortList.Count; j++)
                {
                    CBagData sortBagData = GetBagDataByID(sortList[j]);
                    if (sortBagData != null && sortBagData.m_data.m_baseData != null
                        && notEquipedAttrTypeList[i] == sortBagData.m_data.m_baseData.m_attrType)
                    {
                        selectList1.Add(notEquipedAttrTypeList[i], sortList[j]);
                        sortList.RemoveAt(j);
                        j--;
                        break;
                    }
                }
            }
        }

        return selectList1;
    }

    /// <summary>
    /// Equipped pieces are temporarily added to the bag under key (ID, -attrType), so hole 2
    /// holding ID 7 becomes (7,-2) and competes in the selection like a bag piece. The method
    /// returns one request per chosen key that is not already equipped. At the end it takes those
    /// temporary units back out.
    /// </summary>
    private List<CEquipData> GetAutoEquipAllList(EquipPos pos)
    {

        Dictionary<int, CFuWenBagID> selectList = new Dictionary<int, CFuWenBagID>();

        List<int> openHoleList = CheckOpenHolesNum(pos);
        List<CFuWenBagID> hasEquippedList = new List<CFuWenBagID>();

        if (m_holeMap.ContainsKey(pos))
        {
            Dictionary<int, CHoleData> holeList = m_holeMap[pos];

            foreach (int index in holeList.Keys)
            {
                if (holeList[index].m_open && holeList[index].m_data != null
                    && holeList[index].m_data.m_baseData != null)
                {                
                    CFuWenBagID equippedId = new CFuWenBagID(holeList[index].m_data.m_baseData.m_ID, -holeList[index].m_data.m_baseData.m_attrType);
                    hasEquippedList.Add(equippedId);
                    // If the temporary key is already present, its count goes up instead, and the
                    // rollback below takes that unit away again.
                    if (m_bagDataDic.ContainsKey(equippedId))
                    {
                        m_bagDataDic[equippedId].m_num++;
                    }
                    else
                    {
                        m_bagDataDic.Add(equippedId, new CBagData(holeList[index].m_data, 1));
                        m_fuWenBagIDSortList.Add(equippedId);
                    }
                }
            }

            selectList = SelectMaxScoreList(pos, openHoleList);
        }


        List<CEquipData> list = new List<CEquipData>();
        foreach (int attrType in selectList.Keys)
        {
            // A chosen key equal to an equipped key means that hole keeps its piece, and no
            // request is made.
            if (!hasEquippedList.Contains(selectList[attrType])) 
            {
                bool needChange= true;
                for(int i = 0; i < hasEquippedList.Count; i++)
                {
                    // Matches on ID against every equipped piece, at any hole. If an equipped copy
                    // scores at least as well, no request is made.
                    if(hasEquippedList[i].id== selectList[attrType].id)
                    {
                        CBagData bagDataEquipped = GetBagDataByID(hasEquippedList[i]);
                        CBagData bagData = GetBagDataByID(selectList[attrType]);
                        // The temporary entry was built through CBagData without a position, so
                        // both pieces here are scored by the bag rule.
                        int scoreEquipped = bagDataEquipped.m_data.CalculateBaseScore();
                        int scoreuntest = bagData.m_data.CalculateBaseScore();
                        if (scoreuntest <= scoreEquipped)
                        {
                            needChange = false;
                        }                        
                    }
                }
                if(needChange)
                {
                    equipUpInfo info = new equipUpInfo();
                    info.pos = (int)pos;
                    info.index = attrType;
                    info.fuwen_id = selectList[attrType].id;
                    info.case_id = selectList[attrType].caseID;
                    list.Add(new CEquipData(info, GetBagDataByID(selectList[attrType])));
                }
            }
        }

        // Rollback: one unit per equipped key, removing the entry from both containers when its
        // count reaches 0. This leaves the bag as it was before the call.
        foreach (CFuWenBagID id in hasEquippedList)
        {
            if (m_bagDataDic.ContainsKey(id))
            {
                m_bagDataDic[id].m_num--;
                if (m_bagDataDic[id].m_num <= 0)
                {
                    m_fuWenBagIDSortList.Remove(id);
                    m_bagDataDic.Remove(id);
                }
            }

        }
        return list;
    }

    /// <summary>
    /// Wraps a single equip in the list form that SendFuWenEquipBaseReq and OnFuWenEquipUpCallBack
    /// expect.
    /// </summary>
    private List<CEquipData> GetEquipOneList(EquipPos pos, int attrType, CBagData data)
    {
        List<CEquipData> list = new List<CEquipData>();
        equipUpInfo info = new equipUpInfo();
        info.pos = (int)pos;
        info.index = attrType;
        info.fuwen_id = data.m_data.m_baseData.m_ID;
        info.case_id = data.m_data.m_baseData.m_caseID;
        list.Add(new CEquipData(info, data));
        return list;
    }

    /// <summary>
    /// Empties every hole at pos without changing its open flag. The buff row is looked up before
    /// and after, and when the two returned objects differ by !=, the achievement window opens with
    /// both.
    /// </summary>
    private void HandleUnEquipAll(EquipPos pos)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            // Reads the live hole map through GetSelfFuWenDragBuffID, so the value before the
            // change is taken before the holes are cleared.
            ResFuWenNumBuff oldDragBuff = CFuWenSys.GetResFuWenNumBuff(CFuWenSys.Instance.GetSelfFuWenDragBuffID());

            Dictionary<int, CHoleData>  holelist = m_holeMap[pos];
            foreach (int HoleIndex in holelist.Keys)
            {
                holelist[HoleIndex].m_data = null;
            }

            ResFuWenNumBuff newDragBuff = CFuWenSys.GetResFuWenNumBuff(CFuWenSys.Instance.GetSelfFuWenDragBuffID());

            if (oldDragBuff != newDragBuff)
            {
                EquipWashAchievementWindow.SetShowFuWenSuitBuff(oldDragBuff, newDragBuff);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_wash_achievement_ui_window, true, 2, "");
            }
        }
    }

    /// <summary>
    /// 穿戴符文勾玉
    /// </summary>
    public CFuWenData Equip(EquipPos pos, CBagData bagData)
    {
        // The piece goes into the hole keyed by its attribute type. bagData must be a piece, since
        // its base data is read right away.
        int attrType = bagData.m_data.m_baseData.m_attrType;
        CFuWenData fuwenData = bagData.m_data;
        if (m_holeMap.ContainsKey(pos))
        {
            ResFuWenNumBuff oldDragBuff = CFuWenSys.GetResFuWenNumBuff(CFuWenSys.Instance.GetSelfFuWenDragBuffID());

            if (m_holeMap[pos].ContainsKey(attrType))
            {
                // An existing hole gets a new CFuWenData built with caseID 0 and this position. A
                // missing hole is created through the CHoleData copy constructor, which keeps the
                // caseID.
                m_holeMap[pos][attrType].m_data = new CFuWenData(fuwenData.m_baseData.m_ID,
                    fuwenData.m_baseData.m_level, fuwenData.m_baseData.m_exp, 0, pos);
            }
            else
            {
                m_holeMap[pos].Add(attrType, new CHoleData(attrType, bagData.m_data, pos));
            }
            ResFuWenNumBuff newDragBuff = CFuWenSys.GetResFuWenNumBuff(CFuWenSys.Instance.GetSelfFuWenDragBuffID());

            if (oldDragBuff != newDragBuff)
            {
                EquipWashAchievementWindow.SetShowFuWenSuitBuff(oldDragBuff,newDragBuff);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_wash_achievement_ui_window, true, 2, "");
            }

            // Returns the hole's new data object. OnFuWenEquipComposeCallBack stores it as the
            // selected compose item.
            return m_holeMap[pos][attrType].m_data;
        }

        return null;
    }

    /// <summary>
    /// 卸下一个
    /// </summary>
    public void UnEquip(EquipPos pos, int attrType)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            ResFuWenNumBuff oldDragBuff = CFuWenSys.GetResFuWenNumBuff(CFuWenSys.Instance.GetSelfFuWenDragBuffID());

            if (m_holeMap[pos].ContainsKey(attrType))
            {
                // Only the data is cleared, so the hole stays open and can be filled again.
                m_holeMap[pos][attrType].m_data = null;
            }

            ResFuWenNumBuff newDragBuff = CFuWenSys.GetResFuWenNumBuff(CFuWenSys.Instance.GetSelfFuWenDragBuffID());

            if (oldDragBuff != newDragBuff)
            {
                EquipWashAchievementWindow.SetShowFuWenSuitBuff(oldDragBuff, newDragBuff);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_wash_achievement_ui_window, true, 2, "");
            }
        }
    }

    /// <summary>
    /// Recomputes the buff from the live holes. It updates the cache and raises the clothes-change
    /// event only when the ID differs, so equal results send no event.
    /// </summary>
    private void CheckFuWenDragBuffChange()
    {
        int fuwenDragBuffID = CFuWenSys.CheckDragBuffID(m_holeMap);
        if (m_fuwenDragBuffID != fuwenDragBuffID)
        {
            m_fuwenDragBuffID = fuwenDragBuffID;
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, RoleSuitFxType.FuWenSuitFx);
        }
    }

    private void RegisterNetPushDeal()
    {
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_FUWEN_ADD, OnFuWenBagAddPushCallBack);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_FUWEN_DEL, OnFuWenBagDelPushCallBack);
    }

    /// <summary>
    /// On success the whole state is rebuilt by OnFuWenInfoReqCallBack. On failure only an error is
    /// logged.
    /// </summary>
    public void SendFuWenInfoReq()
    {
        int cmd = (int)CS_CMD.CS_LOGIC_CMD_FUWEN_INFO_REQ;
        NetMsgCallBack successCB = delegate (SCPackage msg)
        {
            OnFuWenInfoReqCallBack(msg);
        };
        NetMsgFailCallBack failCB = delegate
        {
            Debug.LogError("SendFuWenInfoReq unsuccess ");
        };
        WindowRoot.SendNetRequest((CS_CMD)cmd, null, successCB, failCB, true,false);
    }

    /// <summary>
    /// Sends all entries in one message. Holes change locally only in the success callback, before
    /// cb runs. The failure handler is empty, so a failure leaves local state untouched.
    /// </summary>
    private void SendFuWenEquipBaseReq(List<CEquipData> equipList, Action cb = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.fuwenEquipUpReq = new CSfuwenEquipUpReq();
        foreach (CEquipData data in equipList)
        {
            body.fuwenEquipUpReq.equipUp.Add(data.m_equipInfo);
        }

        int cmd = (int)CS_CMD.CS_LOGIC_CMD_FUWEN_EQUIP_UP_REQ;
        CSPackageBody finalBody = body;
        NetMsgCallBack successCB = delegate (SCPackage msg)
        {
            OnFuWenEquipUpCallBack(msg, equipList);
            if (cb != null)
            {
                cb();
            }
        };
        NetMsgFailCallBack failCB = delegate (){};
        WindowRoot.SendNetRequest((CS_CMD)cmd, finalBody, successCB, failCB, true,false);
    }

    public void SendFuWenEquipOneReq(EquipPos pos, int attrType, CFuWenData data, Action cb = null)
    {
        // The bag stack is looked up by the piece's ID and caseID. A missing stack shows a tip and
        // sends nothing.
        CBagData bagData = GetBagDataByID(new CFuWenBagID(data.m_baseData.m_ID, data.m_baseData.m_caseID));
        if (bagData == null || bagData.m_data == null || bagData.m_data.m_baseData == null)
        {
            ShowWindowTips(TextData.GetText(185048));
            return;
        }
        List<CEquipData> equipList = GetEquipOneList(pos, attrType, bagData);
        // The request is sent only when the hole for attrType is open. Otherwise a different tip
        // is shown.
        if (CheckHoleOpenByPosAndType(pos, attrType))
        {
            SendFuWenEquipBaseReq(equipList, cb);
        }else
        {
            ShowWindowTips(TextData.GetText(185047));
        }        
    }

    /// <summary>
    /// Computes the suggestions at the time of the call and sends them even when the list is empty.
    /// </summary>
    public void SendFuWenAutoAllEquipReq(EquipPos pos, Action cb = null)
    {
        List<CEquipData> equipList = GetAutoEquipAllList(pos);
        SendFuWenEquipBaseReq(equipList, cb);
    }

    /// <summary>
    /// The local success handling ignores attrType when isAll is 1 and clears every hole at pos.
    /// </summary>
    private void SendFuWenUnEquipBaseReq(EquipPos pos, int attrType, int isAll=0, Action cb=null)
    {
        CSPackageBody body = new CSPackageBody();
        body.fuwenEquipDownReq = new CSfuwenEquipDownReq();
        body.fuwenEquipDownReq.pos = (int)pos;
        body.fuwenEquipDownReq.index = attrType;
        body.fuwenEquipDownReq.is_all = isAll;

        int cmd = (int)CS_CMD.CS_LOGIC_CMD_FUWEN_EQUIP_DOWN_REQ;
        CSPackageBody finalBody = body;
        NetMsgCallBack successCB = delegate (SCPackage msg)
        {
            OnFuWenEquipDownCallBack(msg, pos, attrType, isAll);
            if (cb != null)
            {
                cb();
            }
        };
        NetMsgFailCallBack failCB = delegate
        {
            Debug.LogError("SendFuWenUnEquipBaseReq unsuccess ");
        };
        WindowRoot.SendNetRequest((CS_CMD)cmd, finalBody, successCB, failCB, true,false);
    }

    public void SendFuWenAutoUnEquipAll(EquipPos pos, Action cb=null)
    {
        SendFuWenUnEquipBaseReq(pos, 0, 1, cb);
    }

    public void SendFuWenUnEquipOne(EquipPos pos, int attrType, Action cb = null)
    {
        SendFuWenUnEquipBaseReq(pos, attrType, 0, cb);
    }

    /// <summary>
    /// pos EquipPos.None marks a bag piece, otherwise the hole at pos/index. cb receives whatever
    /// OnFuWenLevelUpCallBack returns, which can be null.
    /// </summary>
    public void SendFuWenLevelUpReq(EquipPos pos, int index,
        CFuWenData data, List<BagItem> bagList, List<FuwenItem> fuwenList, Action<CFuWenData> cb)
    {
        CSPackageBody body = new CSPackageBody();
        body.fuwenStrengthReq = new CSfuwenStrengthReq();
        body.fuwenStrengthReq.pos = (int)pos;
        body.fuwenStrengthReq.index = index;
        body.fuwenStrengthReq.fuwen_id = data.m_baseData.m_ID;
        body.fuwenStrengthReq.case_id = data.m_baseData.m_caseID;
        foreach (BagItem item in bagList)
        {
            body.fuwenStrengthReq.items.Add(item);
        }
        foreach (FuwenItem item in fuwenList)
        {
            body.fuwenStrengthReq.fuwens.Add(item);
        }

        int cmd = (int)CS_CMD.CS_LOGIC_CMD_FUWEN_STRENGTH_REQ;
        CSPackageBody finalBody = body;
        NetMsgCallBack successCB = delegate (SCPackage msg)
        {
            CFuWenSys.CFuWenData newFuWen = OnFuWenLevelUpCallBack(msg, pos, index, data);
            if (cb != null)
            {
                cb(newFuWen);
            }
        };
        NetMsgFailCallBack failCB = delegate
        {
            Debug.Log("SendFuWenLevelUpReq unsuccess ");
        };
        WindowRoot.SendNetRequest((CS_CMD)cmd, finalBody, successCB, failCB, true,false);
    }

    public void SendUnequipFuWenComposeReq(int ID,List<CBagData> bagList, 
        EmptyCallBack cb = null,EmptyCallBack failCB=null)
    {
        List<FuwenAscOrderItem> items = new List<FuwenAscOrderItem>();
        for (int i = 0; i < bagList.Count; i++)
        {
            // Stacks without base data are skipped, so fragment entries in bagList are not sent.
            if(bagList[i]!=null && bagList[i].m_data!=null && bagList[i].m_data.m_baseData!=null)
            {
                FuwenAscOrderItem item = new FuwenAscOrderItem();
                item.fuwen_id = bagList[i].m_data.m_baseData.m_ID;
                item.case_id = bagList[i].m_data.m_baseData.m_caseID;
                items.Add(item);
            }
        }

        CSPackageBody body = new CSPackageBody();
        body.fuwenAscOrderUnEquReq = new CSfuwenAscOrderUnEquReq();
        body.fuwenAscOrderUnEquReq.id = ID;
        foreach (FuwenAscOrderItem item in items)
        {
            body.fuwenAscOrderUnEquReq.fuwens.Add(item);
        }

        int cmd = (int)CS_CMD.CS_LOGIC_CMD_FUWEN_ASC_ORDER_UNEQU;
        CSPackageBody finalBody = body;
        // Success only records the event, refreshes the red point and calls cb. The bag is not
        // changed here.
        NetMsgCallBack successCB = delegate(SCPackage msg)
        {
            DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_ComposeFuWen);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint);
            if (cb != null)
            {
                cb();
            }
        };
        NetMsgFailCallBack failCB1 = delegate
        {
            if (failCB != null)
            {
                failCB();
            }
        };
        WindowRoot.SendNetRequest((CS_CMD)cmd, finalBody, successCB, failCB1, true,false);
    }

    /// <summary>
    /// Like the unequipped compose, but on success the response's level and exp are written into
    /// newFuwen's data, which is then equipped at pos.
    /// </summary>
    public void SendEquipFuWenComposeReq(int ID, EquipPos pos, int index,
        CBagData newFuwen, List<CBagData> bagList,
        EmptyCallBack cb=null, EmptyCallBack failCB=null)
    {
        List<FuwenAscOrderItem> items = new List<FuwenAscOrderItem>();
        for(int i = 0; i < bagList.Count;i++)
        {
            if (bagList[i] != null && bagList[i].m_data != null && bagList[i].m_data.m_baseData != null)
            {
                FuwenAscOrderItem item = new FuwenAscOrderItem();
                item.fuwen_id = bagList[i].m_data.m_baseData.m_ID;
                item.case_id = bagList[i].m_data.m_baseData.m_caseID;
                items.Add(item);
            }
        }

        CSPackageBody body = new CSPackageBody();
        body.fuwenAscOrderEquReq = new CSfuwenAscOrderEquReq();
        body.fuwenAscOrderEquReq.pos = (int)pos;
        body.fuwenAscOrderEquReq.index = index;
        body.fuwenAscOrderEquReq.id = ID;
        foreach (FuwenAscOrderItem item in items)
        {
            body.fuwenAscOrderEquReq.fuwens.Add(item);
        }

        int cmd = (int)CS_CMD.CS_LOGIC_CMD_FUWEN_ASC_ORDER_EQU;
        CSPackageBody finalBody = body;
        NetMsgCallBack successCB = delegate(SCPackage msg)
        {
            // Writes into the caller's CBagData object in place, before Equip copies its ID, level
            // and exp into the hole.
            newFuwen.m_data.m_baseData.m_level = msg.body.fuwenAscOrderEquRsp.level;
            newFuwen.m_data.m_baseData.m_exp = msg.body.fuwenAscOrderEquRsp.exp;
            OnFuWenEquipComposeCallBack(pos,newFuwen);
            if (cb != null)
            {
                cb();
            }
            
        };
        NetMsgFailCallBack failCB1 = delegate
        {
             if (failCB != null)
             {
                 failCB();
             }
            Debug.LogError("SendEquipFuWenComposeReq unsuccess ");
        };
        WindowRoot.SendNetRequest((CS_CMD)cmd, finalBody, successCB, failCB1, true,false);
    }

    

    /// <summary>
    /// The holes are rebuilt from scratch, but the bag containers are not cleared here, so entries
    /// add onto whatever is already present. Reset empties them.
    /// </summary>
    public void OnFuWenInfoReqCallBack(SCPackage msg)
    {
        CFuWenSys.InitHoleMap(m_holeMap);

        SCfuwenInfoRsp rsp = msg.body.fuwenInfoRsp;
        if (rsp != null)
        {
            foreach (fuwenPosInfo posItem in rsp.equipInfo)
            {
                AddItemToHoleMap(m_holeMap, posItem.pos, posItem.index, posItem.fuwen_id, posItem.level, posItem.exp, posItem.case_id);
            }

            foreach (fuwenPosInfo posItem in rsp.unequipInfo)
            {
                AddItemToBagDic(posItem.fuwen_id, posItem.level, posItem.exp, posItem.case_id);
            }
            foreach (BagItem posItem in rsp.items)
            {
                AddItemToBagDic(posItem);
            }
            // The order matters: fragments are rebuilt from the pack, and the buff and introduce
            // position are recomputed only after the holes are filled.
            GetFuWenFragmentFromBag();
            CheckFuWenDragBuffChange();
            CheckIntroduceLevelUpPos();
        }
    }
    
    private void OnFuWenBagAddPushCallBack(SCPackage msg)
    {
        SCfuwenAddPush push = msg.body.fuwenAddPush;
        if (push != null)
        {
            // Item entries add their full count. Each FuWen entry adds one unit under its (ID,
            // caseID).
            foreach (BagItem item in push.items)
            {
                AddItemToBagDic(item);
            }
            foreach (FuwenItem fuwen in push.fuwens)
            {
                AddItemToBagDic(fuwen.fuwen_id, fuwen.level, fuwen.exp, fuwen.case_id);
            }

            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindowBag, null);
        }
    }

    private void OnFuWenBagDelPushCallBack(SCPackage msg)
    {
        SCfuwenDelPush push = msg.body.fuwenDelPush;
        if (push != null)
        {
         
            // An item entry removes its count, and a FuWen entry removes one unit. A key that is
            // not present is ignored.
            foreach (BagItem item in push.items)
            {
                RemoveItemFromBagDic(item);
            }
            foreach (FuwenItem fuwen in push.fuwens)
            {
                RemoveItemFromBagDic(fuwen);
            }
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindowBag, null);
        }
    }

    private void OnFuWenEquipUpCallBack(SCPackage msg, List<CEquipData> equipList)
    {
        DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_EquipFuWen);

        // Entries are applied in list order, so a later entry for the same position and type
        // overwrites an earlier one.
        foreach(CEquipData data in equipList)
        {
            Equip((EquipPos)data.m_equipInfo.pos, data.m_bagData);
        }
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
        CheckFuWenDragBuffChange();
        CheckIntroduceLevelUpPos();
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint);
    }

    private void OnFuWenEquipDownCallBack(SCPackage msg, EquipPos pos, int attrType,int isAll = 0)
    {
        if (isAll == 1)
        {
            HandleUnEquipAll(pos);
        }
        else
        {
            UnEquip(pos, attrType);
        }
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
        CheckFuWenDragBuffChange();
        CheckIntroduceLevelUpPos();
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint);
    }

    /// <summary>
    /// For a bag piece, if the response's caseID differs, one unit leaves the old stack and a unit
    /// with the new level and exp is added under the new key. If the key is unchanged, the stored
    /// entry is updated in place, which changes every unit of that stack. For an equipped piece,
    /// the hole at pos/index is updated. The result is null if the hole is not found.
    /// </summary>
    private CFuWenData OnFuWenLevelUpCallBack(SCPackage msg, EquipPos pos, int index, CFuWenData data)
    {
        DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_UpFuWen);
        SCfuwenStrengthRsp rsp = msg.body.fuwenStrengthRsp;
        CFuWenData rspData = null;
        if (rsp == null)
        {
            Debug.LogError("OnFuWenLevelUpCallBack error");
            return null;
        }

        if (pos == EquipPos.None)
        {
            CFuWenBagID oldBagID = new CFuWenBagID(data.m_baseData.m_ID, data.m_baseData.m_caseID);
            CFuWenBagID newBagID = new CFuWenBagID(data.m_baseData.m_ID, rsp.case_id);
            if (!oldBagID.Equals(newBagID))
            {
                if (m_bagDataDic.ContainsKey(oldBagID))
                {
                    RemoveFromBagDic(oldBagID);
                }
                // AddItemToBagDic returns the object it built. When the key already existed, the
                // stored entry is incremented instead, and the returned object is not the one in
                // the dictionary.
                CBagData newData = AddItemToBagDic(data.m_baseData.m_ID, rsp.level, rsp.exp, rsp.case_id);

                RefreshAllBagListSortByDefalut();

                rspData = newData.m_data;
            }
            else
            {
                if (!m_bagDataDic.ContainsKey(newBagID))
                {
                    CBagData newData = AddItemToBagDic(data.m_baseData.m_ID, rsp.level, rsp.exp, rsp.case_id);
                    RefreshAllBagListSortByDefalut();
                    rspData = newData.m_data;
                }
                else
                {
                    m_bagDataDic[newBagID].m_data.m_baseData.m_level = rsp.level;
                    m_bagDataDic[newBagID].m_data.m_baseData.m_exp = rsp.exp;
                    rspData = m_bagDataDic[newBagID].m_data;
                }
                
            }
        }
        else
        {
            if (m_holeMap.ContainsKey(pos))
            {
                if (m_holeMap[pos].ContainsKey(index))
                {
                    // The hole's data must be non-null here, because level and exp are written to
                    // it directly.
                    m_holeMap[pos][index].m_data.m_baseData.m_level = rsp.level;
                    m_holeMap[pos][index].m_data.m_baseData.m_exp = rsp.exp;
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindow, null);
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);

                    rspData = m_holeMap[pos][index].m_data;
                }
            }
            else
            {
                Debug.LogError("OnFuWenLevelUpCallBack not find id in hole map");
            }
        }

        CheckIntroduceLevelUpPos();

        return rspData;
    }

    /// <summary>
    /// Equips the composed piece, keeps the equipped copy in m_select_composeItem, and then
    /// refreshes the introduce position and the windows.
    /// </summary>
    private void OnFuWenEquipComposeCallBack(EquipPos pos, CBagData data)
    {

        DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_ComposeFuWen);

        m_select_composeItem = Equip(pos,data);
        CheckIntroduceLevelUpPos();
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindow);
    }

    #region 符文背包数据逻辑    
    /// <summary>
    /// pos=0:and type=0：表示背包中的勾玉碎片
    /// </summary>
    public void GetFuWenFragmentFromBag()
    {
         // First removes every fragment entry from both containers, then adds them back from the
         // pack with current counts. This way fragment counts always follow the pack exactly.
         List<CFuWenBagID> list = new List<CFuWenBagID>();
         foreach (CFuWenBagID id in m_bagDataDic.Keys)
         {
             if (m_bagDataDic[id].m_data.m_itemInfo != null && m_bagDataDic[id].m_data.m_itemInfo.type == (int)ITEM_TYPE.TYPE_FuWenStrongMaterial)
             {
                 list.Add(id);
             }
         }
         foreach (CFuWenBagID id in list)
         {
             m_fuWenBagIDSortList.Remove(id);
             m_bagDataDic.Remove(id);
         }
 
         foreach (var item in PackSys.CreateInstance().GetResItemList())
         {
             if (item.type == (int)ITEM_TYPE.TYPE_FuWenStrongMaterial)
             {
                 // The count comes from the pack's own entry for the item, so it must exist for
                 // each fragment item listed.
                 int num = PackSys.CreateInstance().GetItemByID(item.ID).num;
                 CBagData data = new CBagData(item.ID, num);
                 CFuWenBagID bagID = new CFuWenBagID(item.ID);
                 // After the clearing above, this key is absent unless the pack lists the same
                 // item twice. In that case the count is overwritten, or the entry is removed when
                 // the count is 0.
                 if (!m_bagDataDic.ContainsKey(bagID))
                 {
                     if(num>0)
                     {
                         m_fuWenBagIDSortList.Add(bagID);
                         m_bagDataDic.Add(bagID, data);
                     }
                     
                 }
                 else
                 {
                     if(num>0)
                     {
                         m_bagDataDic[bagID].m_num = num;
                     }
                     else
                     {
                         m_fuWenBagIDSortList.Remove(bagID);
                         m_bagDataDic.Remove(bagID);
                     }                    
                 }
             }
         }
    }

    /// <summary>
    /// Builds the hole from the ids, then forces it open whatever the local account level. The same
    /// helper fills the maps of other players. An existing hole at that position and type is
    /// replaced.
    /// </summary>
    public static void AddItemToHoleMap(Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap,
        int iPos, int attrType, int id, int level = 0, int exp = 0, int caseID = 0)
    {
        EquipPos pos = (EquipPos)iPos;
        CHoleData data = new CHoleData(attrType, id, level, exp, caseID, pos);
        data.m_open = true;
        if (!holeMap.ContainsKey(pos))
        {
            Dictionary<int, CHoleData> holeList = new Dictionary<int, CHoleData>();
            holeList.Add(attrType, data);
            holeMap.Add(pos, holeList);
            return;
        }
        if (!holeMap[pos].ContainsKey(attrType))
        {
            holeMap[pos].Add(attrType, data);
            return;
        }
        holeMap[pos][attrType] = data;
    }

    /// <summary>
    /// Adds one unit under (id, caseID), creating the stack when it is new. See the note above
    /// about the return value for an existing key.
    /// </summary>
    private CBagData AddItemToBagDic(int id, int level = 0, int exp = 0, int caseID = 0)
    {
        CBagData newData = new CBagData(id, 1, level, exp, caseID);
        CFuWenBagID bagID = new CFuWenBagID(id, caseID);
        if (!m_bagDataDic.ContainsKey(bagID))
        {
            m_fuWenBagIDSortList.Add(bagID);
            m_bagDataDic.Add(bagID, newData);
        }
        else
        {
            m_bagDataDic[bagID].m_num += 1;
        }
        if (m_bagDataDic[bagID].m_num <= 0)
        {
            m_fuWenBagIDSortList.Remove(bagID);
            m_bagDataDic.Remove(bagID);
        }
        return newData;
    }

    /// <summary>
    /// Adds bagItem.num units to the stack without a caseID. A stack whose total reaches 0 or less
    /// is removed from both containers.
    /// </summary>
    private void AddItemToBagDic(BagItem bagItem)
    {
        CBagData newData = new CBagData(bagItem.id, (bagItem.num));
        CFuWenBagID bagId = new CFuWenBagID(bagItem.id);

        if (!m_bagDataDic.ContainsKey(bagId))
        {
            m_fuWenBagIDSortList.Add(bagId);
            m_bagDataDic.Add(bagId, newData);
        }
        else
        {
            m_bagDataDic[bagId].m_num += bagItem.num;
        }
        if (m_bagDataDic[bagId].m_num <= 0)
        {
            m_fuWenBagIDSortList.Remove(bagId);
            m_bagDataDic.Remove(bagId);
        }
    }

    private void RemoveItemFromBagDic(BagItem bagItem)
    {
        CFuWenBagID bagID = new CFuWenBagID(bagItem.id);
        RemoveFromBagDic(bagID, bagItem.num);
    }
    private void RemoveItemFromBagDic(FuwenItem item)
    {
        CFuWenBagID bagID = new CFuWenBagID(item.fuwen_id, item.case_id);
        RemoveFromBagDic(bagID);
    }

    /// <summary>
    /// Removes num units, one by default. When the count reaches 0 or less, the key leaves both the
    /// dictionary and the sort list.
    /// </summary>
    private void RemoveFromBagDic(CFuWenBagID bagID, int num = 1)
    {
        if (m_bagDataDic.ContainsKey(bagID))
        {
            m_bagDataDic[bagID].m_num -= num;

            if (m_bagDataDic[bagID].m_num <= 0)
            {
                m_fuWenBagIDSortList.Remove(bagID);
                m_bagDataDic.Remove(bagID);
            }
        }
    }

    #endregion

    #region 符文合成

    /// <summary>
    /// Suppressed once m_isClickCompound is set. Otherwise true if any bag stack is a fragment that
    /// some recipe can use now.
    /// </summary>
    public bool CheckFragCompoundRedPoint()
    {
        if(m_isClickCompound)
        {
            return false;
        }
        foreach(CBagData bagData in m_bagDataDic.Values)
        {
            if(CheckFragCanCompound(bagData.m_data,bagData.m_num))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A recipe qualifies when it lists this fragment with a required count at most num, and every
    /// other cost item in the pack meets its count. Example: cost of 10 fragments plus 500 of
    /// another item, with 12 fragments and 600 of the other item, gives true.
    /// </summary>
    public static bool CheckFragCanCompound(CFuWenData wbi, int num)
    {
        if (wbi == null)
        {
            return false;
        }
        // Only fragments can compound: pieces (base data set) and entries without an item row
        // return false.
        if (wbi.m_baseData != null || wbi.m_itemInfo == null)
        {
            return false;
        }
        if (wbi.m_itemInfo.type != (int)ITEM_TYPE.TYPE_FuWenStrongMaterial)
        {
            return false;
        }
        foreach (var item in ResourceSys.Instance.GetTable<ResComposeList>())
        {
            Compose data = item.Value as Compose;
            if (data != null)
            {
                bool numEnough = false;
                for (int i = 0; i < data.cost.Count; i++)
                {
                    if (data.cost[i].id == wbi.m_itemInfo.ID && data.cost[i].num <= num)
                    {
                        numEnough = true;
                    }
                }
                if (numEnough)
                {
                    bool canCompound = true;
                    for (int i = 0; i < data.cost.Count; i++)
                    {
                        if (data.cost[i].id != wbi.m_itemInfo.ID)
                        {
                            // Each other cost item must have a pack entry, since its count is read
                            // directly.
                            BagItem tempItem = PackSys.CreateInstance().GetItemByID(data.cost[i].id);
                            if (tempItem.num < data.cost[i].num)
                            {
                                canCompound = false;
                                break;
                            }
                        }
                    }
                    if (canCompound)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Set by OnFuWenEquipComposeCallBack to the data now equipped after a compose.
    /// </summary>
    private CFuWenData _m_select_composeItem;
    public CFuWenData m_select_composeItem
    {
        get { return _m_select_composeItem; }
        set
        {
            _m_select_composeItem = value;
        }
    }


    /// <summary>
    /// Returns one list entry per unit, with the same object repeated m_num times, across every
    /// caseID with that ID. Example: (5,0)×2 and (5,3)×1 give three entries.
    /// </summary>
    public List<CBagData> GetSameIDListFromBag(int id)
    {
        List<CBagData> sameIDList = new List<CBagData>();
        foreach (CFuWenBagID bagID in m_bagDataDic.Keys)
        {
            if (bagID.id == id)
            {
                for (int i = 0; i < m_bagDataDic[bagID].m_num; i++)
                {
                    sameIDList.Add(m_bagDataDic[bagID]);
                }
            }
        }
        return sameIDList;
    }

    /// <summary>
    /// Needs compose to be available and the last cost affordable. It also needs three bag units of
    /// the same ID, or two when the item itself is equipped, since it counts as one of the three.
    /// </summary>
    public bool CheckFuWenCanCompose(CFuWenData item)
    {
        if (CheckFuWenComposeAvailable(item) && CheckComposeCostEnough(item.m_baseData.m_ID))
        {
            List<CBagData> sameIDList = GetSameIDListFromBag(item.m_baseData.m_ID);
            if (sameIDList.Count >= 3 ||
                (item.m_pos != EquipPos.None && sameIDList.Count >= 2))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only the last cost entry is checked, and only when the recipe has more than one cost entry.
    /// </summary>
    public bool CheckComposeCostEnough(int composeID)
    {
        Compose fuwenCom = CombainWindow.GetComposeFuWenByDebrisID(composeID);
        if (fuwenCom != null)
        {
            int lastIndex = fuwenCom.cost.Count;
            if(lastIndex > 1 && PackSys.CreateInstance().GetItemByID(fuwenCom.cost[lastIndex-1].id).num >= fuwenCom.cost[lastIndex-1].num)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Needs the RuneAdvance function switch, a valid piece with quality at least 20, and a compose
    /// recipe keyed by its item ID.
    /// </summary>
    public static bool CheckFuWenComposeAvailable(CFuWenData item)
    {
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.RuneAdvance))
        {
            return false;
        }

        if (CheckFuWenAvailable(item) && item.m_baseData.m_quality >= 20)
        {
            Compose fuwenCom = CombainWindow.GetComposeFuWenByDebrisID(item.m_itemInfo.ID);
            if (fuwenCom!=null)
            {
                return true;
            }
        }
        return false;
    }
    #endregion


    /// <summary>
    /// Sums what each stack's data gives without its own item exp. Untouched pieces add 0 here, and
    /// each stack is counted once regardless of m_num.
    /// </summary>
    public static int CalExpProvide(List<CBagData> list)
    {
        int expConvert = 0;
        for (int i = 0; i < list.Count; i++)
        {
            expConvert += CFuWenSys.CalcExpProvide(list[i].m_data,false);
        }
        return expConvert;
    }

    /// <summary>
    /// Returns the leftover from GetFuWenLevelByAddExp, which can be negative when the last level
    /// is only partly paid.
    /// </summary>
    public static int CheckFuWenComposeExpOverFlowNum(CFuWenData item, List<CBagData> list)
    {
        if (item == null || item.m_itemInfo == null)
        {
            return 0;
        }
        int expReceive = CalExpProvide(list);
        int remainExp = 0;
        CFuWenSys.GetFuWenLevelByAddExp(item, expReceive, ref remainExp);
        return remainExp;
    }
    /// <summary>
    /// S可溢出经验
    /// </summary>
    /// <param name="ed"></param>
    /// <param name="exp"></param>
    /// <param name="remainExp"></param>
    /// <returns>达到的等级 </returns>
    public static int GetFuWenLevelByAddExp(CFuWenData ed, int exp, ref int remainExp)
    {
        if (ed == null || ed.m_itemInfo == null)
        {
            return 0;
        }
        // Zero or negative exp returns 0, and remainExp is left unchanged.
        if (exp <= 0)
        {
            return 0;
        }

        int newLv = ed.m_baseData.m_level;

        ResFuWenLevel newFuWenInfoData = GetResFuBenLevel(newLv);
        if (newFuWenInfoData == null)
        {
            return 0;
        }
        //已溢出的勾玉取整   勾玉溢出部分 + 溢出勾玉组升级所需的经验溢出部分 = 总溢出经验
        float oldExp = newFuWenInfoData.exp * (ed.m_itemInfo.costc);
        int remainOldExp = (int)oldExp - ed.m_baseData.m_exp;
        exp -= remainOldExp;

        // The level moves past the current one only after its remaining cost has been paid.
        newLv++;

        // Pays each next row while exp stays positive. At a row whose requirement exceeds the
        // account level, it steps back one level, adds that level's cost back into exp, and stops.
        // Example: level 3 with cost 100 and exp 40, adding 200: 60 pays level 3, 100 pays level
        // 4, and 100 more leaves -60 at level 6, which then drops to 5 with -60 returned.
        while (exp > 0)
        {
            newFuWenInfoData = GetResFuBenLevel(newLv);
            if (newFuWenInfoData == null || newFuWenInfoData.level > CAccMgr.Instance.Level)
            {
                if (newFuWenInfoData == null)
                {
                    break;
                }
                else
                {
                    newLv--;
                    newFuWenInfoData = GetResFuBenLevel(newLv);
                    oldExp = newFuWenInfoData.exp * (ed.m_itemInfo.costc);
                    exp += (int)oldExp;
                    break;
                }
            }
            oldExp = newFuWenInfoData.exp * (ed.m_itemInfo.costc);
            exp -= (int)oldExp;
            newLv++;
        }
        // A negative remainder means the last level in the loop was not fully paid, so the level
        // drops back by one. The remainder stays negative and is returned as is. A level past the
        // end of the table also drops back to the last row.
        if (exp < 0 || GetResFuBenLevel(newLv) == null)
        {
            newLv--;
        }

        newFuWenInfoData = GetResFuBenLevel(newLv);
        remainExp = exp;
        return newFuWenInfoData.ID;
    }

    /// <summary>
    /// Positions the player has opened. Their level-up red point stays off until ResetData clears
    /// the list.
    /// </summary>
    public void AddTouchedPosForRedPoint(EquipPos pos)
    {
        if (!m_touchedPosList.Contains(pos))
        {
            m_touchedPosList.Add(pos);
        }
    }
    private List<EquipPos> m_touchedPosList = new List<EquipPos>();
    /// <summary>
    /// Static, so it is shared by every instance. Once set, it turns off the fragment compound red
    /// point.
    /// </summary>
    public static bool m_isClickCompound = false;

    /// <summary>
    /// Stops at the first true check. The order matters because the equip check runs auto-equip
    /// selection, which re-sorts the bag list.
    /// </summary>
    public bool CheckRedPointTotal()
    {
        return CheckEquipedFuWenCanLevelForAll() || CheckBetterFuWenCanEquipForAll() || CheckFragCompoundRedPoint();
    }

    public bool CheckRedPointForPos(EquipPos pos, ref List<int> AttrTypeRedPointList)
    {
        return CheckEquipedFuWenCanLevelByPos(pos) || CheckBetterFuWenCanEquipByPos(pos, ref AttrTypeRedPointList);
    }

    /// <summary>
    /// Stops at the first position that reports a better piece. Each position gets a new list,
    /// which is not kept.
    /// </summary>
    public bool CheckBetterFuWenCanEquipForAll()
    {
        bool reslut = false;

        List<int> AttrTypeRedPointList;
        foreach(EquipPos pos in m_holeMap.Keys)
        {
            AttrTypeRedPointList = new List<int>();
            reslut = reslut || CheckBetterFuWenCanEquipByPos(pos, ref AttrTypeRedPointList);
            if(reslut)
            {
                break;
            }
        }

        return reslut;
    }

    public bool CheckEquipedFuWenCanLevelForAll()
    {
        bool reslut = false;
        foreach(EquipPos pos in m_holeMap.Keys)
        {
            reslut = reslut || CheckEquipedFuWenCanLevelByPos(pos);
            if(reslut)
            {
                break;
            }
        }

        return reslut;
    }

    /// <summary>
    /// Only the introduce position can report, and only until it has been touched. It is true when
    /// any open, filled hole there can level up by CheckCanUpgradeLevelUp.
    /// </summary>
    private bool CheckEquipedFuWenCanLevelByPos(EquipPos pos)
    {
        if (m_touchedPosList.Contains(pos) || m_introduceLevelUpPos != pos)
        {
            return false;
        }

        if (m_holeMap.ContainsKey(pos))
        {
            Dictionary<int, CHoleData> holeList = m_holeMap[pos];

            foreach (int index in holeList.Keys)
            {
                if (holeList[index].m_open)
                {
                    if (holeList[index].m_data != null
                        && holeList[index].m_data.m_baseData != null)
                    {
                        if (CheckCanUpgradeLevelUp(holeList[index].m_data))
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Requires worn equipment with a table row. Holes are scanned in dictionary order, and the
    /// loop stops at the first open hole once the suggestion list is non-empty. Types are added
    /// only when that open hole is filled, so result can be true with an empty
    /// AttrTypeRedPointList.
    /// </summary>
    public bool CheckBetterFuWenCanEquipByPos(EquipPos pos, ref List<int> AttrTypeRedPointList)
    {
        EquipData equipData = EquipSys.Instance.GetEquipedEquip((int)pos);
        if (equipData == null || (equipData != null && equipData.m_tableData == null))
        {
            return false;
        }

        bool result = false;

        if (m_holeMap.ContainsKey(pos))
        {
            List<CEquipData> autoList = GetAutoEquipAllList(pos);
            Dictionary<int, CHoleData> holeList = m_holeMap[pos];

            foreach (int index in holeList.Keys)
            {
                if (holeList[index].m_open)
                {
                    if (holeList[index].m_data != null
                        && holeList[index].m_data.m_baseData != null)
                    {
                        foreach (CEquipData item in autoList)
                        {
                            if (item.m_bagData != null && item.m_bagData.m_data != null
                                && item.m_bagData.m_data.m_baseData != null)
                            {
                                AttrTypeRedPointList.Add(item.m_bagData.m_data.m_baseData.m_attrType);
                            }
                        }
                    }
                    if (autoList.Count > 0)
                    {
                        result = true;
                        break;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Strict &lt; keeps the first position found among equal lowest levels. With nothing equipped
    /// the result is EquipPos.None, so no position raises the level-up red point.
    /// </summary>
    private void CheckIntroduceLevelUpPos()
    {
        int lowestStrongLv = int.MaxValue;
        EquipPos lowestLvPos = EquipPos.None;
        foreach (EquipPos pos in m_holeMap.Keys)
        {
            foreach (CHoleData data in m_holeMap[pos].Values)
            {
                if (data != null && data.m_data != null && data.m_data.m_baseData != null && data.m_data.m_baseData.m_level < lowestStrongLv)
                {
                    lowestStrongLv = data.m_data.m_baseData.m_level;
                    lowestLvPos = pos;
                }
            }
        }
        m_introduceLevelUpPos = lowestLvPos;
    }

    #region 符文属性共鸣计算

    /// <summary>
    /// Computes from the live holes and does not touch the cached m_fuwenDragBuffID.
    /// </summary>
    public int GetSelfFuWenDragBuffID()
    {
        int fuwenDragBuffID = CheckDragBuffID(m_holeMap);
        return fuwenDragBuffID;
    }

    /// <summary>
    /// Counts pieces in open holes with quality at or above the given value, summed across quality
    /// buckets.
    /// </summary>
    public int GetSelfSameQualityFuWenNum(int quality)
    {
        int meetFuWenNum = 0;
        Dictionary<int, int> fuwenQualityDic = GetSameQualityFuWenDic(m_holeMap);

        foreach (int fuWenQuality in fuwenQualityDic.Keys)
        {
            if (fuWenQuality >= quality)
            {
                meetFuWenNum += fuwenQualityDic[fuWenQuality];
            }
        }
        return meetFuWenNum;
    }
    /// <summary>
    /// Shows the effect of the current buff row, or hides the other effects when no row matches.
    /// </summary>
    public void CheckAndAddSelfFuWenDragBuffFx(Transform trans, float scale = 1.0f)
    {
        if (trans != null)
        {
            int fuwenDragBuffID = CFuWenSys.CheckDragBuffID(m_holeMap);

            ResFuWenNumBuff fuwenBuff = GetResFuWenNumBuff(fuwenDragBuffID);
            if (fuwenBuff != null)
            {
                AddFuWenDragFX(trans, fuwenBuff.fxName, scale);
            }
            else
            {
                AddFuWenDragFX(trans, "", scale);
            }
        }
    }

    /// <summary>
    /// Quality → number of open, filled holes with that quality, across every position.
    /// </summary>
    private static Dictionary<int,int> GetSameQualityFuWenDic(Dictionary<EquipPos, Dictionary<int, CHoleData>> hosMap)
    {
        Dictionary<int, int> fuwenQualityDic = new Dictionary<int, int>();
        foreach (Dictionary<int, CHoleData> holeList in hosMap.Values)
        {
            foreach (CHoleData data in holeList.Values)
            {
                if (data.m_open && data.m_data != null && data.m_data.m_baseData != null)
                {
                    if (!fuwenQualityDic.ContainsKey(data.m_data.m_baseData.m_quality))
                    {
                        fuwenQualityDic.Add(data.m_data.m_baseData.m_quality, 1);
                    }
                    else
                    {
                        fuwenQualityDic[data.m_data.m_baseData.m_quality]++;
                    }
                }
            }
        }
        return fuwenQualityDic;
    }

    /// <summary>
    /// For each buff row, counts pieces with quality at or above the row's condition. Every row
    /// whose number is reached is a candidate, and the highest ID wins. The result is 0 when none
    /// is reached. Example: six pieces of quality 4 and two of quality 5 against (cond 3, number 4)
    /// and (cond 5, number 4) give only the first row.
    /// </summary>
    public static int CheckDragBuffID(Dictionary<EquipPos, Dictionary<int, CHoleData>> hosMap)
    {
        Dictionary<int, int> fuwenQualityDic = GetSameQualityFuWenDic(hosMap);

        Dictionary<object, IExtensible> resBuffDataDic = ResourceSys.Instance.GetTable<ResFuWenNumBuffList>();
        int hitedBuffID = 0;
        foreach (var item in resBuffDataDic.Keys)
        {
            ResFuWenNumBuff resBuffData = (ResFuWenNumBuff)resBuffDataDic[item];
            int validFuWenNum = 0; //总数量
            foreach (int fuwenQuality in fuwenQualityDic.Keys)
            {
                if (fuwenQuality >= resBuffData.condition)
                {
                    validFuWenNum += fuwenQualityDic[fuwenQuality];
                }
            }
            if (validFuWenNum >= resBuffData.number)
            {
                if (hitedBuffID < resBuffData.ID)
                {
                    hitedBuffID = resBuffData.ID;
                }
            }
        }
        return hitedBuffID;
    }

    public static ResFuWenNumBuff GetResFuWenNumBuff(int id)
    {
        return (ResFuWenNumBuff)ResourceSys.Instance.GetEntry<ResFuWenNumBuffList>(id);
    }
    /// <summary>
    /// Under trans/Root_node, it finds or creates FuWen_Root and hides all of its children. It then
    /// shows the child with the given name, loading and attaching it first if it is missing.
    /// Nothing happens when Root_node is absent.
    /// </summary>
    public static void AddFuWenDragFX(Transform trans, string FxName, float scale = 1.0f)
    {
        Transform root_trans = TortaDorUITools.GetTrans(trans, "Root_node");
        if (root_trans != null)
        {
            Transform fxRootTrans = TortaDorUITools.GetTrans(root_trans, "FuWen_Root");
            if (fxRootTrans != null)
            {
                for (int i = 0; i < fxRootTrans.childCount; i++)
                { 
                    Transform child = fxRootTrans.GetChild(i);
                    TortaDorUITools.SetActive(child, false);
                }
            }
            else
            {
                // A new root matches the layer of trans, with zero local position and unit scale,
                // so effects line up with the model.
                GameObject uiRoot = new GameObject();
                uiRoot.name = "FuWen_Root";
                fxRootTrans = uiRoot.transform;
                fxRootTrans.parent = root_trans;
                fxRootTrans.localPosition = Vector3.zero;
                fxRootTrans.localScale = Vector3.one;
                NGUITools.SetLayer(uiRoot, trans.gameObject.layer);
            }
            Transform tempFxTrans = TortaDorUITools.GetTrans(fxRootTrans, FxName);
            if (tempFxTrans == null)
            {
                // The loaded effect takes the same name so later calls find it instead of loading
                // it again. AutoSizeParticle applies scale.
                GameObject tempFxObj =(GameObject) ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, FxName, RessStorgeType.RST_Never);
                if(tempFxObj !=null)
                {
                    tempFxTrans =tempFxObj.transform;
                    tempFxTrans.name = FxName;
                    tempFxTrans.parent = fxRootTrans;
                    NGUITools.SetLayer(tempFxTrans.gameObject, trans.gameObject.layer);
                    tempFxTrans.localScale = Vector3.one;
                    tempFxTrans.localPosition = Vector3.zero;
                    WindowRoot.AutoSizeParticle(tempFxTrans.gameObject, scale);
                    TortaDorUITools.SetActive(tempFxTrans, true);
                }
            }
            else
            {
                TortaDorUITools.SetActive(tempFxTrans, true);
            }	
        }
    }

    /// <summary>
    /// Builds a separate hole map from another player's detail data. Holes listed there are forced
    /// open by AddItemToHoleMap, so the buff does not depend on the local account level for them.
    /// </summary>
    public static string CheckDragBuffFxName(DetailInfo detailInfo)
    {
        Dictionary<EquipPos, Dictionary<int, CHoleData>> m_holeMap = new Dictionary<EquipPos, Dictionary<int, CHoleData>>();
        CFuWenSys.InitHoleMap(m_holeMap);

        if (detailInfo != null)
        {
            foreach (fuwenPosInfo posItem in detailInfo.fuwenInfo)
            {
                CFuWenSys.AddItemToHoleMap(m_holeMap, posItem.pos, posItem.index, posItem.fuwen_id, posItem.level, posItem.exp, posItem.case_id);
            }
        }

        int fuwenDragBuffID = CheckDragBuffID(m_holeMap);

        ResFuWenNumBuff fuwenBuff = GetResFuWenNumBuff(fuwenDragBuffID);
        if (fuwenBuff != null)
        {
            return fuwenBuff.fxName;
        }
        else
        {
            return "";
        }
    }

    public static void CheckAndAddFuWenDragFx(Transform trans, DetailInfo detailInfo, float scale = 1.0f)
    {
        string fxName = CheckDragBuffFxName(detailInfo);
        AddFuWenDragFX(trans, fxName, scale);
    }
    #endregion

    public static ResFuWenTaoZhuang GetResFuBenTaoZhuang(int suitID, int sort)
    {
        return (ResFuWenTaoZhuang)ResourceSys.Instance.GetEntry<ResFuWenTaoZhuangList>(new FuWenTaoZhuangID(suitID,sort));
    }

    public static ResFuWenLevel GetResFuBenLevel(int level)
    {
        return (ResFuWenLevel)ResourceSys.Instance.GetEntry<ResFuWenLevelList>(level);
    }

    public static bool CheckFuWenAvailable(CFuWenData ed)
    {
        return (ed != null && ed.m_baseData != null && ed.m_baseData.m_ID != 0);
    }

    /// <summary>
    /// Equality covers ID, caseID and level, but not exp.
    /// </summary>
    public static bool  CheckFuWenEqual(CFuWenData ed1, CFuWenData ed2)
    {
        return ed1.m_baseData.m_ID == ed2.m_baseData.m_ID &&
            ed1.m_baseData.m_caseID == ed2.m_baseData.m_caseID &&
            ed1.m_baseData.m_level == ed2.m_baseData.m_level;
    }

    /// <summary>
    /// Copies the buff row's flat values without any level scaling, unlike the ShuXing helpers.
    /// </summary>
    public static AttrData ResFuWenNumBufTransferAttrData(ResFuWenNumBuff shuxing)
    {
        AttrData tempAttr = new AttrData();
        tempAttr.m_maxHP = shuxing.maxHP;
        tempAttr.m_attack = shuxing.attack;
        tempAttr.m_defense = shuxing.defense;
        tempAttr.m_magicDefense = shuxing.magicDefense;
        tempAttr.m_hit = shuxing.hit;
        tempAttr.m_dodge = shuxing.dodge;
        tempAttr.m_crit = shuxing.crit;
        tempAttr.m_score = shuxing.score;

        return tempAttr;
    }

    public static AttrData ResFuWenShuXingTransferAttrData(ResFuWenShuXing shuxing)
    {
        AttrData attr = new AttrData();
        attr.m_maxHP = shuxing.maxHP;
        attr.m_attack = shuxing.attack;
        attr.m_defense = shuxing.defense;
        attr.m_magicDefense = shuxing.magicDefense;
        attr.m_hit = shuxing.hit;
        attr.m_dodge = shuxing.dodge;
        attr.m_crit = shuxing.crit;
        attr.m_score = shuxing.score;
        return attr;
    }

    public static AttrData ResFuWenTaoZhuangTransferAttrData(ResFuWenTaoZhuang shuxing)
    {
        AttrData attr = new AttrData();
        attr.m_maxHP = shuxing.maxHP;
        attr.m_attack = shuxing.attack;
        attr.m_defense = shuxing.defense;
        attr.m_magicDefense = shuxing.magicDefense;
        attr.m_hit = shuxing.hit;
        attr.m_dodge = shuxing.dodge;
        attr.m_crit = shuxing.crit;
        attr.m_score = shuxing.score;
        return attr;
    }

    /// <summary>
    /// Builds the text for an unmet condition. Equipment quality is shown through
    /// GetQualityColorName, while star and strength levels show the number.
    /// </summary>
    public static string GetCondtionNotReachText(int condition, int value)
    {
        string text = "";
        BaseAttrCondtion type = (BaseAttrCondtion)(condition);
        switch (type)
        {
            case BaseAttrCondtion.EquipQuality:
                text = TextData.GetText(185029, GetQualityColorName(value));
                break;
            case BaseAttrCondtion.EquipStar:
                text = TextData.GetText(185030, value.ToString());
                break;
            case BaseAttrCondtion.EquipLevel:
                text = TextData.GetText(185031, value.ToString());
                break;
        }
        return text;
    }

    /// <summary>
    /// Type indexes 1 to 4 map to their texts. Any other value gets no name.
    /// </summary>
    public static string GetFuWenTypeText(int typeIndex)
    {
        string name = "";
        switch (typeIndex)
        {
            case 1:
                name = TextData.GetText(185015);
                break;
            case 2:
                name = TextData.GetText(185016);
                break;
            case 3:
                name = TextData.GetText(185017);

                break;
            case 4:
                name = TextData.GetText(185018);
                break;
        }
        return name;
    }

    /// <summary>
    /// Builds one line per ShuXing row, green when the row is active at pos and grey otherwise,
    /// with NGUI color tags. Unconditional rows get a wider indent. Values use ed's level, with an
    /// optional gain shown toward nextLevel.
    /// </summary>
    public static string GetBaseAttrText(CFuWenData ed, 
        EquipPos pos,EquipData equipData, int nextLevel, bool isNeedShowAdd = false)
    {
        string adapterString = "";
        if (ed == null)
        {
            return adapterString;
        }
        // The flags come from a copy rebuilt from ed's ID, so their count and order match
        // ed.m_attList.
        List<bool> isActivatedList = CFuWenSys.CheckBaseAttrActivatedList(pos, ed.m_baseData.m_ID, equipData);

        for (int i = 0; i < isActivatedList.Count; i++)
        {
            ResFuWenShuXing baseAttrTableData = ed.m_baseData.m_attList[i];
            AttrData attr = ResFuWenShuXingTransferAttrData(baseAttrTableData);
            string prefix = " ";
            if (baseAttrTableData.conditiontype == (int)BaseAttrCondtion.None)
            {
                prefix = "      ";
            }
            string tempStr = CFuWenSys.GetAttrNameBase(attr, ed.m_baseData.m_level, nextLevel, isNeedShowAdd, prefix, false, "+", false) 
                + CFuWenSys.GetCondtionNotReachText(baseAttrTableData.conditiontype, baseAttrTableData.conditionvalue);
            if (isActivatedList[i])
            {
                adapterString += "[05d300]" + tempStr;
            }
            else
            {
                adapterString += "[a1a1a1]" + tempStr;
            }
            adapterString += "\n";
        }
        return adapterString;
    }

    /// <summary>
    /// In the bag view only this piece counts toward the suit. Otherwise the count is the owned
    /// same-suit pieces at pos plus this one. A row is green when its condition is at most that
    /// count.
    /// </summary>
    public static string GetTaoZhuangAttrText(CFuWenData ed, EquipPos pos, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap,
        int nextLevel, bool isNeedShowAdd = false,bool isBagShow=false)
    {
        string adapterString = "";
        if (ed == null)
        {
            return adapterString;
        }
        if (ed.m_baseData != null && ed.m_baseData.m_taoZhuangAttrList.Count > 0)
        {
            List<CFuWenData> ownedFuWenInSameSuitsList = new List<CFuWenData>();
            if (isBagShow)
            {
                ownedFuWenInSameSuitsList.Add(ed);
            }
            else
            {
                ownedFuWenInSameSuitsList = GetOwnedFuWenInSameSuitsByID(ed.m_baseData.m_ID, pos, holeMap);
            }

            int AttriCount = ownedFuWenInSameSuitsList.Count;
            // Reads three TaoZhuang rows by index, so the suit is expected to have all three.
            for (int j = 0; j < 3; j++)
            {
                ResFuWenTaoZhuang item = ed.m_baseData.m_taoZhuangAttrList[j];
                AttrData attr = ResFuWenTaoZhuangTransferAttrData(item);

                string tempStr = TextData.GetText(185035, item.condition.ToString()) + 
                    GetAttrNameBase(attr, 0, 0, isNeedShowAdd, " ", false, "+", false);
                if (item.condition <= AttriCount)
                {
                    adapterString += "[05d300]" + tempStr;
                }
                else
                {
                    adapterString += "[a1a1a1]" + tempStr; 
                }
                adapterString += "\n";
            }
        }
        return adapterString;
    }

    /// <summary>
    /// Prints each positive attribute in this order: HP, attack, defense, magic defense, crit, hit,
    /// dodge. Each value is scaled by the curLevel row, with (+n) added when the gain to nextLevel
    /// is requested and positive. The curLevel row must exist, since it is read without a check.
    /// </summary>
    public static string GetAttrNameBase(AttrData attr, int curLevel, int nextLevel, bool isNeedShowAdd = false, string changeFlagStr = " ", bool isNeedMaoHao = true, string addStr = "+", bool bFormat = false)
    {
        ResFuWenLevel fuwenLevelInfo = GetResFuBenLevel(curLevel);
        ResFuWenLevel nextLevelFuwenLevelInfo = GetResFuBenLevel(nextLevel);

        string finalStr = "";
        int addNum = 0;
        int oldNum = 0;

        string maohao = isNeedMaoHao ? ":" : "";
        int attrCount = 0;

        if (attr.m_maxHP > 0)
        {
            oldNum = (int)((attr.m_maxHP) * fuwenLevelInfo.maxHP);
            if (nextLevelFuwenLevelInfo != null && isNeedShowAdd != false)
            {
                addNum = (int)((attr.m_maxHP) * (nextLevelFuwenLevelInfo.maxHP - fuwenLevelInfo.maxHP));
            }
            else
            {
                addNum = 0;
            }
            if (addNum>0)
            {
                finalStr += TextData.GetText(185039, maohao + addStr, oldNum.ToString() + "(+"+addNum+")");
            }
            else
            {
                finalStr += TextData.GetText(185039, maohao + addStr, oldNum.ToString());
            }
            // With bFormat the separator goes after every second attribute, and one more is added
            // at the end for an odd count. Example: three attributes with "\n" print two on the
            // first line and the third on its own line.
            if (!bFormat || attrCount % 2 == 1)
            {
                finalStr += changeFlagStr;
            }
            attrCount++;
        }

        if (attr.m_attack > 0)
        {
            oldNum = (int)((attr.m_attack) * fuwenLevelInfo.attack);
            if (nextLevelFuwenLevelInfo != null && isNeedShowAdd != false)
            {
                addNum = (int)((attr.m_attack) * (nextLevelFuwenLevelInfo.attack - fuwenLevelInfo.attack));
            }
            else
            {
                addNum = 0;
            }
            if (addNum > 0)
            {
                finalStr += TextData.GetText(185040, maohao + addStr, oldNum.ToString() + "(+" + addNum + ")");
            }
            else
            {
                finalStr += TextData.GetText(185040, maohao + addStr, oldNum.ToString());
            }
            if (!bFormat || attrCount % 2 == 1)
            {
                finalStr += changeFlagStr;
            }
            attrCount++;
        }

        if (attr.m_defense > 0)
        {
            oldNum = (int)((attr.m_defense) * fuwenLevelInfo.defense);
            if (nextLevelFuwenLevelInfo != null && isNeedShowAdd != false)
            {
                addNum = (int)((attr.m_defense) * (nextLevelFuwenLevelInfo.defense - fuwenLevelInfo.defense));
            }
            else
            {
                addNum = 0;
            }
            if (addNum > 0)
            {
                finalStr += TextData.GetText(185041, maohao + addStr, oldNum.ToString() + "(+" + addNum + ")");
            }
            else
            {
                finalStr += TextData.GetText(185041, maohao + addStr, oldNum.ToString());
            }
            if (!bFormat || attrCount % 2 == 1)
            {
                finalStr += changeFlagStr;
            }
            attrCount++;
        }

        if (attr.m_magicDefense > 0)
        {
            oldNum = (int)((attr.m_magicDefense) * fuwenLevelInfo.magicDefense);
            if (nextLevelFuwenLevelInfo != null && isNeedShowAdd != false)
            {
                addNum = (int)((attr.m_magicDefense) * (nextLevelFuwenLevelInfo.magicDefense - fuwenLevelInfo.magicDefense));
            }
            else
            {
                addNum = 0;
            }
            if (addNum > 0)
            {
                finalStr += TextData.GetText(185042, maohao + addStr, oldNum.ToString() + "(+" + addNum + ")");
            }
            else
            {
                finalStr += TextData.GetText(185042, maohao + addStr, oldNum.ToString());
            }
            if (!bFormat || attrCount % 2 == 1)
            {
                finalStr += changeFlagStr;
            }
            attrCount++;
        }

        if (attr.m_crit > 0)
        {
            oldNum = (int)((attr.m_crit) * fuwenLevelInfo.crit);
            if (nextLevelFuwenLevelInfo != null && isNeedShowAdd != false)
            {
                addNum = (int)((attr.m_crit) * (nextLevelFuwenLevelInfo.crit - fuwenLevelInfo.crit));
            }
            else
            {
                addNum = 0;
            }
            if (addNum > 0)
            {
                finalStr += TextData.GetText(185043, maohao + addStr, oldNum.ToString() + "(+" + addNum + ")");
            }
            else
            {
                finalStr += TextData.GetText(185043, maohao + addStr, oldNum.ToString());
            }
            if (!bFormat || attrCount % 2 == 1)
            {
                finalStr += changeFlagStr;
            }
            attrCount++;
        }

        if (attr.m_hit > 0)
        {
            oldNum = (int)((attr.m_hit) * fuwenLevelInfo.hit);
            if (nextLevelFuwenLevelInfo != null && isNeedShowAdd != false)
            {
                addNum = (int)((attr.m_hit) * (nextLevelFuwenLevelInfo.hit - fuwenLevelInfo.hit));
            }
            else
            {
                addNum = 0;
            }
            if (addNum > 0)
            {
                finalStr += TextData.GetText(185044, maohao + addStr, oldNum.ToString() + "(+" + addNum + ")");
            }
            else
            {
                finalStr += TextData.GetText(185044, maohao + addStr, oldNum.ToString());
            }
            if (!bFormat || attrCount % 2 == 1)
            {
                finalStr += changeFlagStr;
            }
            attrCount++;
        }

        if (attr.m_dodge > 0)
        {
            oldNum = (int)((attr.m_dodge) * fuwenLevelInfo.dodge);
            if (nextLevelFuwenLevelInfo != null && isNeedShowAdd != false)
            {
                addNum = (int)((attr.m_dodge) * (nextLevelFuwenLevelInfo.dodge - fuwenLevelInfo.dodge));
            }
            else
            {
                addNum = 0;
            }
            if (addNum > 0)
            {
                finalStr += TextData.GetText(185045, maohao + addStr, oldNum.ToString() + "(+" + addNum + ")");
            }
            else
            {
                finalStr += TextData.GetText(185045, maohao + addStr, oldNum.ToString());
            }
            if (!bFormat || attrCount % 2 == 1)
            {
                finalStr += changeFlagStr;
            }
            attrCount++;
        }
        if (bFormat && attrCount % 2 == 1)
        {
            finalStr += changeFlagStr;
        }
        return finalStr;
    }

    /// <summary>
    /// Label text → attributes of each suit row reached at pos. Two rows that produce the same
    /// label keep only the first.
    /// </summary>
    private static Dictionary<string, AttrData> GetTaoZhuangAttrDic(EquipPos pos, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        Dictionary<string, AttrData> taoZhuangAttrDic = new Dictionary<string, AttrData>();

        Dictionary<int, int> suitDic = new Dictionary<int, int>();
        if (holeMap.ContainsKey(pos))
        {
            foreach (CHoleData holeData in holeMap[pos].Values)
            {
                if (holeData.m_open && holeData.m_data != null && holeData.m_data.m_baseData != null &&holeData.m_data.m_baseData.m_suitID>0)
                {
                    if(!suitDic.ContainsKey(holeData.m_data.m_baseData.m_suitID))
                    {
                        suitDic.Add(holeData.m_data.m_baseData.m_suitID, 1);
                    }
                    else
                    {
                        suitDic[holeData.m_data.m_baseData.m_suitID]++;
                    }  
                }
            }
        }
        foreach (int suitID in suitDic.Keys)
        {
            for (int i = 1; i <= 3; i++)
            {
                ResFuWenTaoZhuang item = GetResFuBenTaoZhuang(suitID, i);
                if (item != null)
                {
                    if (suitDic[suitID] >= item.condition)
                    {
                        AttrData info = new AttrData();
                        CopyBaseAttrFromResFuWenTaoZhuang(ref info, item);
                        string str = TextData.GetText(185026, new string[2] {item.condition.ToString(),item.name});
                        if(!taoZhuangAttrDic.ContainsKey(str))
                        {
                            taoZhuangAttrDic.Add(str, info);
                        }                   
                    }
                }
            }
        }
        return taoZhuangAttrDic;
    }

    /// <summary>
    /// Base attributes of pos go into allAttr through GetTaoZhuangAttrByEquipPos, and the suit
    /// bonus that call returns is not used. Suits are listed from GetTaoZhuangAttrDic instead, and
    /// their scores are added to the base score for the total. holeMap must contain pos.
    /// </summary>
    public static CFuWenInfoItem GetToolTipsFuWenItem(EquipPos pos, EquipData equipData, Dictionary<EquipPos, Dictionary<int, CHoleData>> holeMap)
    {
        AttrData allAttr = new AttrData();
        int allTaozhuangScore = 0;

        Dictionary<string, AttrData> taoZhuangAttrDic = GetTaoZhuangAttrDic(pos, holeMap);
        GetTaoZhuangAttrByEquipPos(pos, ref allAttr, equipData, holeMap);
        // bFormat true with "\n" prints two base attributes per line.
        string dragFinalAttrStr = "[f6b202]" + GetAttrNameBase(allAttr, 0, 0, false, "\n", true, " ", true);

        dragFinalAttrStr += "[ffe1ad][" + TextData.GetText(185052) + "]\n";

        foreach (string str in taoZhuangAttrDic.Keys)
        {
            dragFinalAttrStr += "[05d300]" + str + "\n";
            dragFinalAttrStr += "[05d300]" + GetAttrNameBase(taoZhuangAttrDic[str], 0, 0, false, " ", true, " ", false);
            dragFinalAttrStr += "\n";
            allTaozhuangScore += taoZhuangAttrDic[str].m_score;
        }


        List<CFuWenData> outList = new List<CFuWenData>();
        foreach (CHoleData data in holeMap[pos].Values)
        {
            if (data.m_open && data.m_data != null)
            {
                outList.Add(data.m_data);
            }
        }

        var info = new CFuWenInfoItem(outList, dragFinalAttrStr,allAttr.m_score+allTaozhuangScore);
        return info;
    }

    /// <summary>
    /// Several quality grades share one color name. Grades not listed get no name.
    /// </summary>
    public static string GetQualityColorName(int quality)
    {
        string name = "";
        switch (quality)
        {
            case (int)ITEM_QUALITY.ITEM_QUALITY_Normal:
                name = TextData.GetText(1161);
                break;
            case (int)ITEM_QUALITY.ITEM_QUALITY_1_Green:
            case (int)ITEM_QUALITY.ITEM_QUALITY_2_Green:
                name = TextData.GetText(1162);
                break;
            case (int)ITEM_QUALITY.ITEM_QUALITY_3_Blue:
            case (int)ITEM_QUALITY.ITEM_QUALITY_4_Blue:
                name = TextData.GetText(1164);
                break;
            case (int)ITEM_QUALITY.ITEM_QUALITY_5_Purple:
            case (int)ITEM_QUALITY.ITEM_QUALITY_6_Purple:
                name = TextData.GetText(1166);
                break;
            case (int)ITEM_QUALITY.ITEM_QUALITY_7_Orange:
            case (int)ITEM_QUALITY.ITEM_QUALITY_8_Orange:
            case (int)ITEM_QUALITY.ITEM_QUALITY_9_Orange:
                name = TextData.GetText(1168);
                break;
            case (int)ITEM_QUALITY.ITEM_QUALITY_Red:
                name = TextData.GetText(1171);
                break;
        }
        return name;
    }

    void ShowWindowTips(string tips)
    {
        HandleErrTipsWindow.m_contentStr = tips;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, 
            RessType.RT_CommonWindow, true);
    }

    /// <summary>
    /// Collects filled holes from EquipPos.Hat up to position value 10, reading holes 1 to 4 at
    /// each, which InitHoleMap provides. It sorts by level ascending, with ties broken by higher
    /// base score first, and returns the first hole or null.
    /// </summary>
    public CHoleData GetLowStrongLvFuWen()
    {
        List<CHoleData> holeDataList = new List<CHoleData>();
        for (EquipPos pos = EquipPos.Hat; (int)pos < 11; pos = (EquipPos)((int)pos + 1))
        {
            Dictionary<int, CHoleData> dataList = GetHoleDataByPos(pos);

            for (int i = 1; i <= 4; i++)
            {
                if (dataList[i].m_data != null)
                {
                    holeDataList.Add(dataList[i]);
                }
            }
        }

        holeDataList.Sort((data_1, data_2)=>
        {
            if(data_1.m_data.m_baseData.m_level == data_2.m_data.m_baseData.m_level)
            {
                return data_2.m_data.CalculateBaseScore().CompareTo(data_1.m_data.CalculateBaseScore());
            }
            else
            {
                return data_1.m_data.m_baseData.m_level.CompareTo( data_2.m_data.m_baseData.m_level);
            }
        });

        if(holeDataList.Count==0)
        {
            return null;
        }
        return holeDataList[0];
    }

    /// <summary>
    /// Picks a tab with open but empty holes, scanning from Hat to position 10, with Hat as the
    /// first best. Among positions with spare holes: more open holes win if they leave no more
    /// empty holes than the best, or if the best has one open. Equal open holes prefer more filled
    /// ones, then a higher total score. Fewer open holes win only with more than one open and fewer
    /// empty holes.
    /// </summary>
    public EquipPos GetTabReachThisCondition()
    {
        int MaxOpenNum = -1;
        int MaxEquipedNum = -1;
        EquipPos result = EquipPos.None;
        for (EquipPos pos = EquipPos.Hat; (int)pos < 11; pos = (EquipPos)((int)pos + 1))
        {
            int openNum = 0;
            int equipedNum = 0;

            Dictionary<int, CHoleData> dataList = GetHoleDataByPos(pos);

            for (int i = 1; i <= 4; i++)
            {
                if(dataList[i].m_data!=null)
                {
                    equipedNum++;
                }
                if (dataList[i].m_open)
                {
                        openNum++;
                }
            }            
            if(pos==EquipPos.Hat)
            {
                MaxEquipedNum = equipedNum;
                MaxOpenNum = openNum;
                result = pos;
            }                 
            if (openNum > equipedNum)
            {
                if(openNum>MaxOpenNum)
                {
                    if(openNum-equipedNum<=MaxOpenNum-MaxEquipedNum||MaxOpenNum==1)
                    {
                        MaxOpenNum = openNum;
                        MaxEquipedNum = equipedNum;
                        result = pos;
                    }
                }
                if(openNum==MaxOpenNum)
                {
                    if (MaxEquipedNum < equipedNum)
                    {
                        MaxOpenNum = openNum;
                        MaxEquipedNum = equipedNum;
                        result = pos;
                    }
                    else if (MaxEquipedNum==equipedNum)
                    {
                        int score1 = GetTotalAttrByOneEquipPos(result, EquipSys.Instance.GetEquipedEquip((int)result), m_holeMap).m_score;
                        int score2 = GetTotalAttrByOneEquipPos(pos, EquipSys.Instance.GetEquipedEquip((int)pos), m_holeMap).m_score;
                        if (score2 > score1)
                        {
                            MaxOpenNum = openNum;
                            MaxEquipedNum = equipedNum;
                            result = pos;
                        }
                    }
                }
                if (openNum < MaxOpenNum)
                {
                    if (openNum!=1&&openNum - equipedNum < MaxOpenNum - MaxEquipedNum)
                    {
                        MaxOpenNum = openNum;
                        MaxEquipedNum = equipedNum;
                        result = pos;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the position's index in POS_ARRAY, or 0 when it is not listed. That is also the
    /// index of position 9.
    /// </summary>
    public int TurnEquipPosToFuWenMainWindowTabIndex(EquipPos pos)
    {
        int tabIndex = 0;
        for (int i = 0; i < POS_ARRAY.Length; i++)
        {
            if (POS_ARRAY[i] == (int)pos)
            {
                tabIndex = i;
                break;
            }
        }
        return tabIndex;
    }
}
