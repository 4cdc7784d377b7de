/*
 * Keeps the client-side state of wing signs: a map from position to numbered holes holding
 * equipped signs, and a bag dictionary of unequipped signs. The login response rebuilds both, and
 * the add and delete pushes change the bag and raise a bag-refresh event. Equip, take-off and
 * compose requests go through Send, whose success callback first updates the local state and then
 * raises the main-window refresh. The nested manager derives red points, compose eligibility,
 * active suits and attribute totals from that state. Static helpers build a separate hole map from
 * another player's WingInfo to compute attributes and texts without touching the player's own
 * data.
 */
using System.Collections.Generic;
using System.Text;
using tortador;
using zenrelin;
using Hole = CWingSignSysData.CWingSignHole;
using SignItem = CWingSignSysData.CWingSignItem;
using SignBag = CWingSignSysData.CWingSignBagItem;
using SignKey = CWingSignSysData.CWingSignKey;

/// <summary>
/// Wing signs (玄灵印): each wing advance level (pos) has HOLE_NUM holes that take signs from the
/// sign bag. Equipped signs give their attributes and, in sets, suits (country, quality, card
/// friends). The generated destiny and engraving messages declare no fields, so theirs are read and
/// written as protobuf extension fields (tags noted at each use).
/// </summary>
public class CWingSignSys : ISystem
{
    /// <summary>
    /// Holes are numbered 1 to HOLE_NUM, not from 0. The same count is what a country or quality
    /// suit needs filled.
    /// </summary>
    public const int HOLE_NUM = 4;
    /// <summary>
    /// The number of copies one compose consumes. It also divides the copy counts in
    /// GetComposeAllCost and after a successful compose-all.
    /// </summary>
    const int COMPOSE_NEED = 3;

    public class CWingSignDataManager
    {
        /// <summary>
        /// Maps position to hole index to Hole. A position is filled by GetHoleDicOfOnePos or
        /// AddItemToHoleMap, and both create all HOLE_NUM holes at once.
        /// </summary>
        public Dictionary<int, Dictionary<int, Hole>> m_holeMap = new Dictionary<int, Dictionary<int, Hole>>();
        /// <summary>
        /// Keyed by SignKey rather than id, so several copies of one id can sit in the bag as
        /// separate entries.
        /// </summary>
        public Dictionary<SignKey, SignBag> m_bagDic = new Dictionary<SignKey, SignBag>();
        public object m_select_composeItem;
        /// <summary>
        /// Grows by one for each bag sign added. Clear does not reset it, so sequence numbers keep
        /// rising across resets and logins.
        /// </summary>
        int m_caseSeq;

        public void Clear()
        {
            m_holeMap.Clear();
            m_bagDic.Clear();
            m_select_composeItem = null;
        }

        public void AddBagSign(int id)
        {
            // The pre-increment makes the first bag sign get sequence number 1, and each later
            // call gets a new number.
            SignBag item = new SignBag(id, ++m_caseSeq, 1);
            m_bagDic[item.m_sign.m_key] = item;
        }

        public void RemoveBagSign(int id)
        {
            // Removes only the first entry with the id in dictionary enumeration order, so one
            // call removes one copy. Returning right after Remove keeps the loop from enumerating
            // a dictionary that has just changed, which would throw. An unknown id changes
            // nothing.
            foreach (SignKey key in m_bagDic.Keys)
            {
                if (key.m_ID == id)
                {
                    m_bagDic.Remove(key);
                    return;
                }
            }
        }

        /// <summary>
        /// Asking for any position creates it with empty holes, so even a read adds the position to
        /// m_holeMap. From then on CheckWingSignRedPoint iterates it too.
        /// </summary>
        public Dictionary<int, Hole> GetHoleDicOfOnePos(int pos)
        {
            Dictionary<int, Hole> holes;
            if (!m_holeMap.TryGetValue(pos, out holes))
            {
                holes = new Dictionary<int, Hole>();
                for (int i = 1; i <= HOLE_NUM; i++)
                {
                    holes[i] = new Hole(pos, i);
                }
                m_holeMap[pos] = holes;
            }
            return holes;
        }

        public SignItem GetHoleEquipItem(int pos, int holeIndex)
        {
            Hole hole;
            // A hole index outside the position leaves hole null, so the method returns null, just
            // as for an empty hole.
            GetHoleDicOfOnePos(pos).TryGetValue(holeIndex, out hole);
            return hole != null ? hole.m_equipedSign : null;
        }

        /// <summary>
        /// Returns the first empty hole in enumeration order, or -1 when every hole is filled.
        /// Because holes start at 1, callers test for a result above 0.
        /// </summary>
        public int CheckEmptyHoleIndexOfPos(int pos)
        {
            foreach (Hole hole in GetHoleDicOfOnePos(pos).Values)
            {
                if (hole.m_equipedSign == null)
                {
                    return hole.m_holeIndex;
                }
            }
            return -1;
        }

        public SignBag GetBagItem(SignKey key)
        {
            SignBag item;
            m_bagDic.TryGetValue(key, out item);
            return item;
        }

        public List<SignBag> GetSameIDListFromBag(int id)
        {
            List<SignBag> ls = new List<SignBag>();
            foreach (SignBag item in m_bagDic.Values)
            {
                if (item.m_sign.m_key.m_ID == id)
                {
                    ls.Add(item);
                }
            }
            return ls;
        }

        /// <summary>
        /// The bag keys of one country (All for every sign), best quality first.
        /// </summary>
        public List<SignKey> GetSplitBagSortList(CWingSignSysData.Signtype type)
        {
            List<SignBag> ls = new List<SignBag>();
            foreach (SignBag item in m_bagDic.Values)
            {
                // Signs without sign table info are listed only under All.
                if (type == CWingSignSysData.Signtype.All || (item.m_sign.m_signInfo != null && item.m_sign.m_signInfo.country == (int)type))
                {
                    ls.Add(item);
                }
            }
            // Higher quality comes first, and ties go by ascending id. Example: (id 20, q3), (id
            // 30, q5), (id 10, q3) gives 30, 10, 20. List.Sort is unstable, so copies of one id
            // have no fixed order among themselves.
            ls.Sort((a, b) => Quality(b.m_sign) != Quality(a.m_sign) ? Quality(b.m_sign) - Quality(a.m_sign) : a.m_sign.m_key.m_ID - b.m_sign.m_key.m_ID);
            List<SignKey> keys = new List<SignKey>();
            for (int i = 0; i < ls.Count; i++)
            {
                keys.Add(ls[i].m_sign.m_key);
            }
            return keys;
        }

        /// <summary>
        /// One sign of an id a position.
        /// </summary>
        public bool CheckWingSignCanEquipOnOnePos(int pos, int id)
        {
            // A position never holds two signs of the same id. The answer depends only on that,
            // not on whether a hole is free.
            foreach (Hole hole in GetHoleDicOfOnePos(pos).Values)
            {
                if (hole.m_equipedSign != null && hole.m_equipedSign.m_key.m_ID == id)
                {
                    return false;
                }
            }
            return true;
        }

        public bool CheckWingSignSysCanEquip(int id)
        {
            // True when the sign table has a row for the id.
            return CWingSignSysData.GetResWingSign(id) != null;
        }

        public bool CheckBagItemRedPoint(SignItem sign, int pos)
        {
            // A bag sign shows a red point when the position has a free hole and no equipped copy
            // of its id.
            return CheckEmptyHoleIndexOfPos(pos) > 0 && CheckWingSignCanEquipOnOnePos(pos, sign.m_key.m_ID);
        }

        public bool CheckOneHoleRedPoint(int pos, int holeIndex)
        {
            // A filled hole never shows a red point.
            if (GetHoleEquipItem(pos, holeIndex) != null)
            {
                return false;
            }
            // An empty hole is red when any bag sign's id is not already equipped in the position.
            // An empty bag gives false.
            foreach (SignBag item in m_bagDic.Values)
            {
                if (CheckWingSignCanEquipOnOnePos(pos, item.m_sign.m_key.m_ID))
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckPosRedPoint(int pos)
        {
            // Every empty hole of a position runs the same bag test. So a position is red exactly
            // when it has an empty hole and at least one bag sign that fits.
            foreach (int holeIndex in GetHoleDicOfOnePos(pos).Keys)
            {
                if (CheckOneHoleRedPoint(pos, holeIndex))
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckWingSignComposeAvailable(SignItem item)
        {
            // Looks up the recipe by the item info's ID, so a sign without item info cannot be
            // composed.
            return item != null && item.m_itemInfo != null && CombainWindow.GetComposeByDebrisID(item.m_itemInfo.ID) != null;
        }

        /// <summary>
        /// The recipe's last cost must be in the pack.
        /// </summary>
        public bool CheckComposeCostEnough(int id)
        {
            Compose compose = CombainWindow.GetComposeByDebrisID(id);
            if (compose == null || compose.cost.Count == 0)
            {
                return false;
            }
            // Only the recipe's last cost entry is compared with the pack count.
            ComposeCost cost = compose.cost[compose.cost.Count - 1];
            return PackSys.CreateInstance().GetItemByID(cost.id).num >= cost.num;
        }

        /// <summary>
        /// Three copies compose one; an equipped sign counts as one of them.
        /// </summary>
        public bool CheckSignCanCompose(int pos, SignItem item)
        {
            if (!CheckWingSignComposeAvailable(item) || !CheckComposeCostEnough(item.m_key.m_ID))
            {
                return false;
            }
            // A hole index above 0 marks an equipped sign, which supplies one copy itself.
            // Example: an equipped sign needs 2 bag copies of its id, while a bag sign needs 3,
            // itself included, since it is counted in the bag list.
            int need = item.m_holeIndex > 0 ? COMPOSE_NEED - 1 : COMPOSE_NEED;
            return GetSameIDListFromBag(item.m_key.m_ID).Count >= need;
        }

        /// <summary>
        /// The diamonds to compose every full set of three in one country tab; list gets the signs used.
        /// </summary>
        public int GetComposeAllCost(int type, out List<SignBag> list)
        {
            list = new List<SignBag>();
            int total = 0;
            // Walking the sorted keys keeps each id's list in the sort order, so GetRange takes
            // its copies from the front.
            Dictionary<int, List<SignBag>> byID = new Dictionary<int, List<SignBag>>();
            foreach (SignKey key in GetSplitBagSortList((CWingSignSysData.Signtype)type))
            {
                // The indexer cannot miss, because every key comes from m_bagDic itself.
                SignBag item = m_bagDic[key];
                if (!byID.ContainsKey(key.m_ID))
                {
                    byID[key.m_ID] = new List<SignBag>();
                }
                byID[key.m_ID].Add(item);
            }
            foreach (var pair in byID)
            {
                Compose compose = CombainWindow.GetComposeByDebrisID(pair.Key);
                // Integer division drops leftovers. Example: 7 copies give times 2, so 6 are used
                // and 1 stays in the bag.
                int times = pair.Value.Count / COMPOSE_NEED;
                if (compose == null || times == 0)
                {
                    continue;
                }
                // Takes exactly times * COMPOSE_NEED copies, so the list holds a multiple of three
                // per id.
                list.AddRange(pair.Value.GetRange(0, times * COMPOSE_NEED));
                for (int i = 0; i < compose.cost.Count; i++)
                {
                    // Every cost entry is multiplied by times and summed. Example: costs 10 and 5
                    // with times 2 add 30.
                    total += compose.cost[i].num * times;
                }
            }
            return total;
        }

        public AttrData GetSelfAttrOfOnePos(int pos)
        {
            // A percent of 100 means the unscaled table attributes.
            return GetAttrOfOnePos(GetHoleDicOfOnePos(pos), 100);
        }

        public AttrData GetSelfTotalAttr()
        {
            return GetAttrOfTotalPos(m_holeMap, 100);
        }

        /// <summary>
        /// Skips empty holes and signs without sign info, so suit code can read m_signInfo without
        /// null checks.
        /// </summary>
        List<SignItem> GetPosSigns(int pos)
        {
            List<SignItem> ls = new List<SignItem>();
            foreach (Hole hole in GetHoleDicOfOnePos(pos).Values)
            {
                if (hole.m_equipedSign != null && hole.m_equipedSign.m_signInfo != null)
                {
                    ls.Add(hole.m_equipedSign);
                }
            }
            return ls;
        }

        /// <summary>
        /// A country suit needs every hole of the position filled with signs of one country.
        /// </summary>
        public bool CheckCountrySuitActivated(int pos)
        {
            List<SignItem> signs = GetPosSigns(pos);
            // Fewer than HOLE_NUM means a hole is empty or one of its signs has no sign info.
            if (signs.Count < HOLE_NUM)
            {
                return false;
            }
            // Every sign is compared with the first, so a single different country fails the suit.
            for (int i = 1; i < signs.Count; i++)
            {
                if (signs[i].m_signInfo.country != signs[0].m_signInfo.country)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A quality suit needs every hole filled; its level is the lowest quality among them.
        /// </summary>
        public bool CheckQualitySuitActivated(int pos)
        {
            // Only the fill matters here. The quality level is worked out in
            // GetWingSignSuitDicFromOnePos.
            return GetPosSigns(pos).Count >= HOLE_NUM;
        }

        public bool CheckCardRelationSuitActivated(int pos)
        {
            // Active when any friend suit of the position's signs has all its cards present.
            foreach (ResWingSignSuit suit in GetCardRelationSuitListFromOne(pos))
            {
                if (CheckSuitCards(pos, suit))
                {
                    return true;
                }
            }
            return false;
        }

        bool CheckSuitCards(int pos, ResWingSignSuit suit)
        {
            List<SignItem> signs = GetPosSigns(pos);
            for (int i = 0; i < suit.card.Count; i++)
            {
                // Every card of the suit must match the cardid of some sign in the position.
                if (!signs.Exists(s => s.m_signInfo.cardid == suit.card[i]))
                {
                    return false;
                }
            }
            // A suit with no cards passes the loop but is still reported inactive.
            return suit.card.Count > 0;
        }

        /// <summary>
        /// The friend suits of the signs in the position.
        /// </summary>
        public List<ResWingSignSuit> GetCardRelationSuitListFromOne(int pos)
        {
            List<ResWingSignSuit> ls = new List<ResWingSignSuit>();
            foreach (SignItem sign in GetPosSigns(pos))
            {
                foreach (ResWingSignSuit suit in sign.m_friendSuitList)
                {
                    // Several signs can share one suit, so it is added only once.
                    if (!ls.Contains(suit))
                    {
                        ls.Add(suit);
                    }
                }
            }
            return ls;
        }

        public List<ResWingSignSuit> GetHeroJibanSuitList(int color)
        {
            List<ResWingSignSuit> ls = new List<ResWingSignSuit>();
            // Scans the whole suit table for friend-type suits whose quality equals color.
            foreach (var row in ResourceSys.Instance.GetTable<ResWingSignSuitList>().Values)
            {
                ResWingSignSuit suit = (ResWingSignSuit)row;
                if (suit.ID.suitType == (int)CWingSignSysData.WingSignRelationType.Friend && suit.suitQuality == color)
                {
                    ls.Add(suit);
                }
            }
            return ls;
        }

        /// <summary>
        /// The suits active in the position, by relation type.
        /// </summary>
        public Dictionary<int, List<ResWingSignSuit>> GetWingSignSuitDicFromOnePos(int pos)
        {
            Dictionary<int, List<ResWingSignSuit>> dic = new Dictionary<int, List<ResWingSignSuit>>();
            List<SignItem> signs = GetPosSigns(pos);
            // The suit id pairs the Country relation with the first sign's country. All signs
            // share that country once the check has passed.
            if (CheckCountrySuitActivated(pos))
            {
                AddSuit(dic, CWingSignSysData.GetResWingSignSuit(new ResWingSignSuitID((int)CWingSignSysData.WingSignRelationType.Country, signs[0].m_signInfo.country)));
            }
            if (CheckQualitySuitActivated(pos))
            {
                // The level is the lowest quality in the position. Example: qualities 5, 4, 5, 3
                // look up (Quality, 3). A sign without item info counts as 0.
                int quality = int.MaxValue;
                signs.ForEach(s => quality = System.Math.Min(quality, Quality(s)));
                AddSuit(dic, CWingSignSysData.GetResWingSignSuit(new ResWingSignSuitID((int)CWingSignSysData.WingSignRelationType.Quality, quality)));
            }
            foreach (ResWingSignSuit suit in GetCardRelationSuitListFromOne(pos))
            {
                if (CheckSuitCards(pos, suit))
                {
                    AddSuit(dic, suit);
                }
            }
            return dic;
        }

        /// <summary>
        /// A null suit, meaning no table row, is skipped. Suits are grouped under their suitType.
        /// </summary>
        static void AddSuit(Dictionary<int, List<ResWingSignSuit>> dic, ResWingSignSuit suit)
        {
            if (suit == null)
            {
                return;
            }
            if (!dic.ContainsKey(suit.ID.suitType))
            {
                dic[suit.ID.suitType] = new List<ResWingSignSuit>();
            }
            dic[suit.ID.suitType].Add(suit);
        }

        /// <summary>
        /// The suit's text, green when active in the position, grey otherwise.
        /// </summary>
        public string GetSuitStrByPos(int pos, ResWingSignSuit suit, int mode, int wingAdv)
        {
            bool active = false;
            List<ResWingSignSuit> ls;
            // Recomputes every active suit of the position on each call.
            if (GetWingSignSuitDicFromOnePos(pos).TryGetValue(suit.ID.suitType, out ls))
            {
                active = ls.Contains(suit);
            }
            // The bracketed hex code colors the text up to [-]: the first color for active, the
            // second for inactive.
            return (active ? "[0b7200]" : "[a1a1a1]") + suit.name + " " + suit.suitdescribe + "[-]";
        }
    }

    /// <summary>
    /// Set in Init and stays null until then.
    /// </summary>
    public static CWingSignSys Instance;
    public CWingSignDataManager m_dataManager = new CWingSignDataManager();
    public bool m_bComposeAll;
    /// <summary>
    /// How many composes the last successful compose-all made. It is zeroed when that request is
    /// sent.
    /// </summary>
    int m_composeAllNum;

    public override void Init()
    {
        Instance = this;
        base.Init();
        // Add and delete pushes arrive without a request and keep the bag in step with the server.
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_DESTINY_ADD, OnSignAddPush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_DESTINY_DEL, OnSignDelPush);
    }

    public override void Reset()
    {
        // Clears the data but keeps m_caseSeq and the push handlers.
        m_dataManager.Clear();
        m_bComposeAll = false;
    }

    static int Quality(SignItem sign)
    {
        // A sign without item info has quality 0, so it sorts last and drags a quality suit's
        // level to 0.
        return sign.m_itemInfo != null ? sign.m_itemInfo.quality : 0;
    }

    /// <summary>
    /// The login info: destinyInfoRsp holds the equipped signs and the bag signs.
    /// </summary>
    public void HandleSignInfoReq(SCPackage msg)
    {
        // Clearing first makes a repeated login response replace the state instead of merging into
        // it. A missing body leaves the state empty.
        m_dataManager.Clear();
        SCdestinyInfoRsp rsp = msg.body.destinyInfoRsp;
        if (rsp == null)
        {
            return;
        }
        foreach (destinyPosInfo info in rsp.equip_info)
        {
            // Equipped signs from login get case 0 and level 1.
            AddItemToHoleMap(m_dataManager.m_holeMap, info.pos, info.index, info.destiny_id, 0, 1);
        }
        foreach (destinyPosInfo info in rsp.bag_info)
        {
            // Each bag id becomes its own entry with a new sequence number.
            m_dataManager.AddBagSign(info.destiny_id);
        }
    }

    void OnSignAddPush(SCPackage msg)
    {
        if (msg.body.destinyAddPush == null)
        {
            return;
        }
        // Each pushed id adds one bag copy, and the refresh event is raised once after all of
        // them.
        foreach (destinyPosInfo info in msg.body.destinyAddPush.destiny_info)
        {
            m_dataManager.AddBagSign(info.destiny_id);
        }
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWingSignWindowBag);
    }

    void OnSignDelPush(SCPackage msg)
    {
        if (msg.body.destinyDelPush == null)
        {
            return;
        }
        foreach (destinyPosInfo info in msg.body.destinyDelPush.destiny_info)
        {
            // Each pushed id removes one copy of that id, whichever is found first.
            m_dataManager.RemoveBagSign(info.destiny_id);
        }
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWingSignWindowBag);
    }

    public bool CheckWingSignRedPoint()
    {
        // Iterates only positions already in the map, so CheckPosRedPoint never adds a key during
        // this enumeration.
        foreach (int pos in m_dataManager.m_holeMap.Keys)
        {
            if (m_dataManager.CheckPosRedPoint(pos))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Opens the item tips on the sign, as equipped in the hole (or for the hole when from the bag).
    /// </summary>
    public void HandleShowWingSign(SignItem sign, int pos, int holeIndex)
    {
        // Wraps the sign in a WeaponBagItem so the shared equip tips window can show it. The
        // position and hole tell the tips which hole it concerns.
        WeaponBagItem item = new WeaponBagItem();
        item.m_type = (int)ITEM_TYPE.IT_WINGSIGN;
        item.m_item = sign.m_itemInfo;
        item.m_wingSignItem = sign;
        item.m_wingSign_SelectPos = pos;
        item.m_wingSign_SelectHoleIndex = holeIndex;
        EquipTipsUIWindow.SetTipsInfo(item, null, null);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 0);
    }

    /// <summary>
    /// On success the local update runs before the main-window refresh, so listeners see new data,
    /// and the caller's callback runs last. On failure only failCB runs and local state stays
    /// unchanged.
    /// </summary>
    static void Send(CS_CMD cmd, CSPackageBody body, EmptyCallBack cb, EmptyCallBack failCB, NetMsgCallBack onSuccess)
    {
        CNetSys.Instance.SendNetMsg(cmd, body, (SCPackage msg) =>
        {
            onSuccess(msg);
            EventSys.Instance.AddEvent(EEventType.UI_msg_RefreshWingSignMainWindow);
            if (cb != null)
            {
                cb();
            }
        }, () =>
        {
            if (failCB != null)
            {
                failCB();
            }
        });
    }

    /// <summary>
    /// Engraving: pos, hole, sign id. The bag's change (the sign out, the hole's old sign back) comes as the delete and add pushes.
    /// </summary>
    public void SendSignEquipReq(int pos, int holeIndex, SignItem sign, EmptyCallBack cb, EmptyCallBack failCB)
    {
        CSPackageBody body = new CSPackageBody();
        body.wingEngravingReq = new CSWingEngravingReq();
        body.wingEngravingReq.pos = pos;
        body.wingEngravingReq.index = holeIndex;
        body.wingEngravingReq.destiny_id = sign.m_key.m_ID;
        Send(CS_CMD.CS_LOGIC_CMD_WING_ENGRAVING, body, cb, failCB, msg =>
        {
            // Replaces the Hole object at that index with one holding a new SignItem built from
            // the sign's id, case and level. The bag is not changed here.
            AddItemToHoleMap(m_dataManager.m_holeMap, pos, holeIndex, sign.m_key.m_ID, sign.m_key.m_caseID, sign.m_level);
        });
    }

    /// <summary>
    /// Taking off: type (0 one hole, 1 the whole position), pos, hole. The signs come back to the bag as the add push.
    /// </summary>
    public void SendSignUnEquipReq(int type, int pos, int holeIndex, EmptyCallBack cb, EmptyCallBack failCB)
    {
        CSPackageBody body = new CSPackageBody();
        body.wingUnEngravingReq = new CSWingUnEngravingReq();
        body.wingUnEngravingReq.type = type;
        body.wingUnEngravingReq.pos = pos;
        body.wingUnEngravingReq.index = holeIndex;
        Send(CS_CMD.CS_LOGIC_CMD_WING_UNENGRAVING, body, cb, failCB, msg =>
        {
            // Type 1 empties every hole of the position, and other types empty only the matching
            // index. The Hole objects are kept and only their sign is cleared.
            foreach (Hole hole in m_dataManager.GetHoleDicOfOnePos(pos).Values)
            {
                if (hole.m_equipedSign != null && (type == 1 || hole.m_holeIndex == holeIndex))
                {
                    hole.m_equipedSign = null;
                }
            }
        });
    }

    public void SendSignUnEquipAllReq(int pos, EmptyCallBack cb, EmptyCallBack failCB)
    {
        // Type 1 takes off the whole position, so hole 0 is passed but not used by the local
        // update.
        SendSignUnEquipReq(1, pos, 0, cb, failCB);
    }

    /// <summary>
    /// Compose: type (1 the equipped sign, 2 bag signs), result id, pos, hole, the bag signs used.
    /// </summary>
    public void SendSignComposeReq(int type, int composeID, int pos, int holeIndex, List<SignBag> useList, EmptyCallBack cb, EmptyCallBack failCB)
    {
        CSPackageBody body = new CSPackageBody();
        body.destinyComposeReq = new CSdestinyComposeReq();
        body.destinyComposeReq.type = type;
        body.destinyComposeReq.compose_id = composeID;
        body.destinyComposeReq.pos = pos;
        body.destinyComposeReq.index = holeIndex;
        // Only ids are sent, not sequence numbers, so copies of one id look the same in the
        // request.
        for (int i = 0; i < useList.Count; i++)
        {
            body.destinyComposeReq.destiny_ids.Add(useList[i].m_sign.m_key.m_ID);
        }
        Send(CS_CMD.CS_LOGIC_CMD_DESTINY_COMPOSE, body, cb, failCB, msg =>
        {
            for (int i = 0; i < useList.Count; i++)
            {
                // On success the used entries leave the bag by their own keys.
                m_dataManager.m_bagDic.Remove(useList[i].m_sign.m_key);
            }
            // For type 1 the result replaces the hole's sign with case 0 and level 1.
            if (type == 1)
            {
                AddItemToHoleMap(m_dataManager.m_holeMap, pos, holeIndex, composeID, 0, 1);
            }
        });
    }

    /// <summary>
    /// Compose all: the bag signs used. The results arrive as add pushes.
    /// </summary>
    public void RequestSignComposeAll(List<SignBag> list, EmptyCallBack cb, EmptyCallBack failCB)
    {
        CSPackageBody body = new CSPackageBody();
        body.destinyComposesReq = new CSdestinyComposesReq();
        for (int i = 0; i < list.Count; i++)
        {
            body.destinyComposesReq.destiny_ids.Add(list[i].m_sign.m_key.m_ID);
        }
        // Zeroed before sending, so a failed request leaves a count of 0.
        m_composeAllNum = 0;
        Send(CS_CMD.CS_LOGIC_CMD_DESTINY_COMPOSES, body, cb, failCB, msg =>
        {
            for (int i = 0; i < list.Count; i++)
            {
                m_dataManager.m_bagDic.Remove(list[i].m_sign.m_key);
            }
            // The list from GetComposeAllCost holds three copies per compose. Example: 9 signs
            // give 3.
            m_composeAllNum = list.Count / COMPOSE_NEED;
        });
    }

    public void ShowComposeAllSignResult()
    {
        // Shows the success text followed by the count, as in "x3".
        WindowRoot.ShowTips(TextData.GetText(EnumText.ET_CombainSucc) + " x" + m_composeAllNum);
    }

    /// <summary>
    /// Creates the position with all its holes if it is missing, then replaces the hole at index.
    /// An id of 0 or below leaves the hole empty. An index outside 1 to HOLE_NUM adds an extra
    /// entry.
    /// </summary>
    public static void AddItemToHoleMap(Dictionary<int, Dictionary<int, Hole>> holeMap, int pos, int index, int id, int caseID, int level)
    {
        if (!holeMap.ContainsKey(pos))
        {
            holeMap[pos] = new Dictionary<int, Hole>();
            for (int i = 1; i <= HOLE_NUM; i++)
            {
                holeMap[pos][i] = new Hole(pos, i);
            }
        }
        holeMap[pos][index] = new Hole(pos, index, id > 0 ? new SignItem(id, caseID, level, index) : null);
    }

    /// <summary>
    /// A missing table row gives all-zero attributes. Score is copied too, although GetAttrStr does
    /// not list it.
    /// </summary>
    public static AttrData CopyArrFromResWingSign(ResWingSign res)
    {
        AttrData attr = new AttrData();
        if (res != null)
        {
            attr.m_maxHP = res.maxHP;
            attr.m_attack = res.attack;
            attr.m_defense = res.defense;
            attr.m_magicDefense = res.magicDefense;
            attr.m_crit = res.crit;
            attr.m_hit = res.hit;
            attr.m_dodge = res.dodge;
            attr.m_score = res.score;
        }
        return attr;
    }

    static AttrData GetAttrOfOnePos(Dictionary<int, Hole> holes, int percent)
    {
        AttrData attr = new AttrData();
        foreach (Hole hole in holes.Values)
        {
            if (hole.m_equipedSign != null)
            {
                // Signs without sign info add zero, because CopyArrFromResWingSign returns empty
                // attributes for null.
                attr = attr + CopyArrFromResWingSign(hole.m_equipedSign.m_signInfo);
            }
        }
        // Scaling happens after summing. The float division keeps, for example, 50 as a factor of
        // 0.5 instead of integer 0.
        return attr * (percent / 100f);
    }

    public static AttrData GetAttrOfTotalPos(Dictionary<int, Dictionary<int, Hole>> holeMap, int percent)
    {
        AttrData attr = new AttrData();
        foreach (var holes in holeMap.Values)
        {
            // Each position is scaled on its own, then the positions are summed.
            attr = attr + GetAttrOfOnePos(holes, percent);
        }
        return attr;
    }

    /// <summary>
    /// A null wing or a missing DestinyInfo list gives an empty map.
    /// </summary>
    static Dictionary<int, Dictionary<int, Hole>> HoleMapFromWing(WingInfo wing)
    {
        Dictionary<int, Dictionary<int, Hole>> holeMap = new Dictionary<int, Dictionary<int, Hole>>();
        for (int i = 0; wing != null && wing.DestinyInfo != null && i < wing.DestinyInfo.Count; i++)
        {
            destinyPosInfo info = wing.DestinyInfo[i];
            AddItemToHoleMap(holeMap, info.pos, info.index, info.destiny_id, 0, 1);
        }
        return holeMap;
    }

    public static AttrData GetWingSignAttrFromDetailInfo(WingInfo wing)
    {
        return GetAttrOfTotalPos(HoleMapFromWing(wing), 100);
    }

    /// <summary>
    /// Only the signs of the wing's current advance level.
    /// </summary>
    public static AttrData GetWingSignAttrTopPosFromDetailInfo(WingInfo wing)
    {
        Dictionary<int, Hole> holes;
        // Uses the wing's adv as the position. If that position has no signs, the result is zero
        // attributes.
        if (wing != null && HoleMapFromWing(wing).TryGetValue(wing.adv, out holes))
        {
            return GetAttrOfOnePos(holes, 100);
        }
        return new AttrData();
    }

    /// <summary>
    /// The order of the lines is fixed here. Score is not shown.
    /// </summary>
    static string GetAttrStr(AttrData attr)
    {
        StringBuilder sb = new StringBuilder();
        AppendAttr(sb, EnumText.ET_CardPpHp, attr.m_maxHP);
        AppendAttr(sb, EnumText.ET_CardPpPhysicAtt, attr.m_attack);
        AppendAttr(sb, EnumText.ET_CardPpPhysicDefense, attr.m_defense);
        AppendAttr(sb, EnumText.ET_CardPpMagicDefense, attr.m_magicDefense);
        AppendAttr(sb, EnumText.ET_CardPpHit, attr.m_hit);
        AppendAttr(sb, EnumText.ET_CardPpDodge, attr.m_dodge);
        AppendAttr(sb, EnumText.ET_CardPpCrit, attr.m_crit);
        return sb.ToString();
    }

    static void AppendAttr(StringBuilder sb, EnumText name, int value)
    {
        if (value != 0)
        {
            // Only nonzero values appear, separated by newlines. Example: hp 100, attack 0,
            // defense 20 gives two lines, the hp text "+100" and the defense text "+20".
            sb.Append(sb.Length > 0 ? "\n" : "").Append(TextData.GetText(name)).Append(" +").Append(value);
        }
    }

    public static string GetAttrStrFromDetailInfo(WingInfo wing)
    {
        return GetAttrStr(GetWingSignAttrTopPosFromDetailInfo(wing));
    }

    public static string GetWingSignDesc(int id)
    {
        return GetAttrStr(CopyArrFromResWingSign(CWingSignSysData.GetResWingSign(id)));
    }

    public static string GetOthersWingSignDesc(CWingSignInfoItem info)
    {
        Dictionary<int, Hole> holes;
        Hole hole;
        // Every lookup must succeed and the hole must be filled. Otherwise the result is an empty
        // string.
        if (info.m_holeMap != null && info.m_holeMap.TryGetValue(info.m_pos, out holes) && holes.TryGetValue(info.m_index, out hole) && hole.m_equipedSign != null)
        {
            return GetWingSignDesc(hole.m_equipedSign.m_key.m_ID);
        }
        return "";
    }

    public static string GetText_OneSignSuit_Tips(ResWingSignSuit suit, Dictionary<int, int> conditionMap)
    {
        StringBuilder sb = new StringBuilder(suit.name);
        for (int i = 0; i < suit.card.Count; i++)
        {
            // A card shows green when it is a key of conditionMap, and grey otherwise.
            sb.Append(conditionMap.ContainsKey(suit.card[i]) ? " [0b7200]" : " [a1a1a1]").Append(suit.card[i]).Append("[-]");
        }
        return sb.Append("\n").Append(suit.suitdescribe).ToString();
    }

    public static string GetText_OneSignSuit_SuitWindow(ResWingSignSuit suit, int mode, int pos, bool isNext = false)
    {
        // A suit marked isNext is grey, and any other suit is green.
        return (isNext ? "[a1a1a1]" : "[0b7200]") + suit.name + "\n" + suit.suitdescribe + "[-]";
    }

    public static string GetText_OneSignSuit_SuitWindowSec(ResWingSignSuit suit, int pos)
    {
        return suit.name + "\n" + suit.suitdescribe;
    }

    /// <summary>
    /// A country tab's name is its country suit's name.
    /// </summary>
    public static string GetCountryNameStr(CWingSignSysData.Signtype type)
    {
        // The Signtype value is used directly as the country number. Without a suit row the enum
        // name is shown.
        ResWingSignSuit suit = CWingSignSysData.GetResWingSignSuit(new ResWingSignSuitID((int)CWingSignSysData.WingSignRelationType.Country, (int)type));
        return suit != null ? suit.name : type.ToString();
    }

    public static string GetWingSignHoleTitle(int holeIndex)
    {
        return holeIndex.ToString();
    }
}
