/*
 * Keeps the client's picture of gem holes, one dictionary per page with holes keyed by 1-based
 * index, built from the hole table and marked opened and filled from the server's gem info.
 * saveNetData rebuilds every page and recounts the summed gem attributes. EquipGemHole,
 * RemoveGemHole and OpenNearNotOpenGemHoleByNetReq then patch single holes, adjusting the totals
 * by taking off the old gem and adding the new one rather than recounting. Query methods read the
 * same dictionaries to find idle holes, enforce one gem of each type a page, price hole openings
 * and page unlocks, and decide whether a red-point hint is due. Init must run first because each
 * hole's open check goes through the static Instance.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// Gems (宝石): pages of holes (ResGemsHoleNewItem by page and 1-based index) holding gems, as the
/// server sends them (GemPage.ids: one entry per opened hole, the gem id or 0). Gem attributes and
/// power are those of the gem's item row.
/// </summary>
public class CGemstoneSys : ISystem
{
    /// <summary>
    /// Gem types from this one on are mix gems; they go in mix holes (hole type 1).
    /// </summary>
    const int MIX_GEM_TYPE = 100;

    /// <summary>
    /// Running totals, changed in place by UpdateAttr; m_totalScore is what getGemTotalPower
    /// reports as gem power.
    /// </summary>
    public class CGemAttribute
    {
        public int m_totalHP;
        public int m_totalAttack;
        public int m_totalDefense;
        public int m_totalMagicDefense;
        public int m_totalHit;
        public int m_totalDodge;
        public int m_totalCrit;
        public int m_totalAvoidHurt;
        public int m_totalEasyHurt;
        public int m_totalParry;
        public int m_totalBreakUp;
        public int m_totalScore;

        /// <summary>
        /// Adds (or takes off) the attributes of the gem's item row.
        /// </summary>
        public void UpdateAttr(ResGemsItem gem, bool add)
        {
            // The item row is looked up by the gem's own ID, so a gem with no matching item row,
            // or a null gem, leaves every total unchanged.
            ResItem item = gem != null ? ResourceSys.Instance.GetEntry<ResItemsList>(gem.ID) as ResItem : null;
            if (item == null)
            {
                return;
            }
            // One sign serves both directions, so taking off a gem undoes adding it exactly; e.g.
            // a gem with attack 30 moves m_totalAttack from 0 to 30 and back to 0.
            int sign = add ? 1 : -1;
            m_totalHP += sign * item.maxHP;
            m_totalAttack += sign * item.attack;
            m_totalDefense += sign * item.defense;
            m_totalMagicDefense += sign * item.magicDefense;
            m_totalHit += sign * item.hit;
            m_totalDodge += sign * item.dodge;
            m_totalCrit += sign * item.crit;
            m_totalParry += sign * item.parry;
            m_totalScore += sign * item.score;
        }
    }

    /// <summary>
    /// One hole of one page, filled from its table row by BuildPage and from server data by
    /// saveNetData.
    /// </summary>
    public class CGemHole
    {
        public int m_page;
        public int m_index;
        public string m_name = "";
        public int m_openLevel;
        public int m_type;
        public int m_equipGemID;
        public bool m_isOpened;
        /// <summary>
        /// Both checks are delegates that read the fields when called, so they always reflect the
        /// hole's current state.
        /// </summary>
        public System.Func<bool> m_checkHasOpenFunc;
        public System.Func<bool> m_checkCanOpen;

        /// <summary>
        /// The open check needs the hole still closed, the account level at least the hole's open
        /// level, and the hole before it on the same page opened; e.g. hole 3 can open only after
        /// hole 2.
        /// </summary>
        public CGemHole()
        {
            m_checkHasOpenFunc = () => m_isOpened;
            m_checkCanOpen = () => !m_isOpened && CAccMgr.Instance.Level >= m_openLevel && CGemstoneSys.Instance.CheckLastHoleIsOpen(m_page, m_index);
        }
    }

    /// <summary>
    /// Left with a null item and a cost of 0 when the hole has no table row or the row lists no
    /// cost item.
    /// </summary>
    public class CGemHoleCostItem
    {
        public Item m_item;
        public int m_cost;
    }

    public class CGemPageInfo
    {
        public int m_pageID;
    }

    public class CGemComposeItem
    {
        public int m_itemID;
        public int m_itemNum;

        public CGemComposeItem(int itemID, int itemNum)
        {
            m_itemID = itemID;
            m_itemNum = itemNum;
        }
    }

    public static CGemstoneSys Instance;
    /// <summary>
    /// Page number to (hole index to hole); saveNetData always leaves page 1 in it.
    /// </summary>
    public Dictionary<int, Dictionary<int, CGemHole>> m_gemHoleDic = new Dictionary<int, Dictionary<int, CGemHole>>();
    /// <summary>
    /// Sum of the attributes of every gem sitting in an opened hole.
    /// </summary>
    CGemAttribute m_gemAddAttribute = new CGemAttribute();
    int m_composeID;

    public override void Init()
    {
        Instance = this;
        base.Init();
    }

    /// <summary>
    /// A new attribute object is made rather than zeroing the old one, so a reference taken earlier
    /// from getGemAddAttribute keeps its old values.
    /// </summary>
    public override void Reset()
    {
        m_gemHoleDic.Clear();
        m_gemAddAttribute = new CGemAttribute();
    }

    /// <summary>
    /// Every hole of the table, grouped by page.
    /// </summary>
    Dictionary<int, CGemHole> BuildPage(int page)
    {
        // Scans the whole hole table on each call and keeps only rows of the requested page; every
        // hole starts closed with no gem.
        Dictionary<int, CGemHole> holes = new Dictionary<int, CGemHole>();
        foreach (var row in ResourceSys.Instance.GetTable<ResGemsHoleNewList>().Values)
        {
            ResGemsHoleNewItem res = (ResGemsHoleNewItem)row;
            if (res.ID.page == page)
            {
                CGemHole hole = new CGemHole();
                hole.m_page = page;
                hole.m_index = res.ID.index;
                hole.m_name = res.name;
                hole.m_openLevel = res.level;
                hole.m_type = res.type;
                holes[hole.m_index] = hole;
            }
        }
        return holes;
    }

    public void saveNetData(SCGemInfoRsp rsp)
    {
        // Pages missing from the response are dropped, not kept from before.
        m_gemHoleDic.Clear();
        for (int i = 0; rsp != null && i < rsp.pages.Count; i++)
        {
            GemPage page = rsp.pages[i];
            Dictionary<int, CGemHole> holes = BuildPage(page.page);
            // Entry j belongs to hole j + 1; e.g. ids [5001, 0] opens holes 1 and 2, with gem 5001
            // in hole 1 and hole 2 empty. Entries past the table's holes for that page are
            // ignored.
            for (int j = 0; j < page.ids.Count; j++)
            {
                CGemHole hole;
                if (holes.TryGetValue(j + 1, out hole))
                {
                    hole.m_isOpened = true;
                    hole.m_equipGemID = page.ids[j];
                }
            }
            m_gemHoleDic[page.page] = holes;
        }
        // Page 1 is always present, with closed holes, even when the server sent no pages or a
        // null response.
        if (!m_gemHoleDic.ContainsKey(1))
        {
            m_gemHoleDic[1] = BuildPage(1);
        }
        // Totals are recounted from scratch because every hole was just rebuilt.
        UpdateGemAddAttribute();
    }

    void UpdateGemAddAttribute()
    {
        // Only opened holes holding a gem id above 0 are counted.
        m_gemAddAttribute = new CGemAttribute();
        foreach (var page in m_gemHoleDic.Values)
        {
            foreach (var hole in page.Values)
            {
                if (hole.m_isOpened && hole.m_equipGemID > 0)
                {
                    m_gemAddAttribute.UpdateAttr(GetGemsItemByID(hole.m_equipGemID), true);
                }
            }
        }
    }

    /// <summary>
    /// Changes the totals directly without touching any hole, so the caller must keep holes and
    /// totals in step.
    /// </summary>
    public void updateGemAddAttribute(ResGemsItem gem, bool add)
    {
        m_gemAddAttribute.UpdateAttr(gem, add);
    }

    public CGemAttribute getGemAddAttribute()
    {
        return m_gemAddAttribute;
    }

    public int getGemTotalPower()
    {
        return m_gemAddAttribute.m_totalScore;
    }

    /// <summary>
    /// Seven lines, each a localised attribute name followed by "+" and its total.
    /// </summary>
    public string getGemAttributeStr()
    {
        CGemAttribute a = m_gemAddAttribute;
        return string.Format("{0} +{1}\n{2} +{3}\n{4} +{5}\n{6} +{7}\n{8} +{9}\n{10} +{11}\n{12} +{13}",
            TextData.GetText(EnumText.ET_CardPpHp), a.m_totalHP,
            TextData.GetText(EnumText.ET_CardPpPhysicAtt), a.m_totalAttack,
            TextData.GetText(EnumText.ET_CardPpPhysicDefense), a.m_totalDefense,
            TextData.GetText(EnumText.ET_CardPpMagicDefense), a.m_totalMagicDefense,
            TextData.GetText(EnumText.ET_CardPpHit), a.m_totalHit,
            TextData.GetText(EnumText.ET_CardPpDodge), a.m_totalDodge,
            TextData.GetText(EnumText.ET_CardPpCrit), a.m_totalCrit);
    }

    /// <summary>
    /// Null when the id has no row in the gem table.
    /// </summary>
    public ResGemsItem GetGemsItemByID(int id)
    {
        return ResourceSys.Instance.GetEntry<ResGemsList>(id) as ResGemsItem;
    }

    public static bool CheckIsMixType(int type)
    {
        return type >= MIX_GEM_TYPE;
    }

    /// <summary>
    /// Highest level among gems on the chosen side of MIX_GEM_TYPE; 0 when the table has none.
    /// </summary>
    int GetMaxGemLevel(bool mix)
    {
        int max = 0;
        foreach (var row in ResourceSys.Instance.GetTable<ResGemsList>().Values)
        {
            ResGemsItem gem = (ResGemsItem)row;
            if (CheckIsMixType(gem.type) == mix && gem.level > max)
            {
                max = gem.level;
            }
        }
        return max;
    }

    public int GetGemLevelLimit()
    {
        return GetMaxGemLevel(false);
    }

    public int GetSecGemLevelLimit()
    {
        return GetMaxGemLevel(true);
    }

    /// <summary>
    /// No tint: gem colours are in the art.
    /// </summary>
    public Color GetColorByType(int type)
    {
        return Color.white;
    }

    public void SetComposeID(int id)
    {
        m_composeID = id;
    }

    public int GetComposeID()
    {
        return m_composeID;
    }

    /// <summary>
    /// An unknown page yields a fresh empty dictionary that is not stored, so anything added to it
    /// is lost.
    /// </summary>
    public Dictionary<int, CGemHole> getAllHoleData(int page)
    {
        Dictionary<int, CGemHole> holes;
        if (!m_gemHoleDic.TryGetValue(page, out holes))
        {
            holes = new Dictionary<int, CGemHole>();
        }
        return holes;
    }

    public CGemHole getGemHoleDataByIndex(int page, int index)
    {
        CGemHole hole;
        getAllHoleData(page).TryGetValue(index, out hole);
        return hole;
    }

    public int GetGemsHoleCount(int page)
    {
        return getAllHoleData(page).Count;
    }

    /// <summary>
    /// Hole 1 has no hole 0 before it, so it always passes this check.
    /// </summary>
    public bool CheckLastHoleIsOpen(int page, int index)
    {
        CGemHole pre = getGemHoleDataByIndex(page, index - 1);
        return pre == null || pre.m_isOpened;
    }

    public bool CheckHoleIsHaveEquiped(int page, int index)
    {
        CGemHole hole = getGemHoleDataByIndex(page, index);
        return hole != null && hole.m_isOpened && hole.m_equipGemID > 0;
    }

    /// <summary>
    /// Returns the first match in dictionary order; 0 means none, since hole indexes start at 1.
    /// </summary>
    public int GetOpenedAndIdleHoleIndex(int page, int holeType)
    {
        foreach (var hole in getAllHoleData(page).Values)
        {
            if (hole.m_isOpened && hole.m_equipGemID <= 0 && hole.m_type == holeType)
            {
                return hole.m_index;
            }
        }
        return 0;
    }

    public bool CheckHaveOpenedAndIdleHole(int page, int holeType)
    {
        return GetOpenedAndIdleHoleIndex(page, holeType) != 0;
    }

    /// <summary>
    /// True while the page holds no gem of this type yet (one of each type a page).
    /// </summary>
    public bool CheckIsMoreSameType(int page, int gemType)
    {
        // Every hole is scanned, and one gem of the same type anywhere on the page is enough to
        // refuse.
        foreach (var hole in getAllHoleData(page).Values)
        {
            ResGemsItem gem = hole.m_equipGemID > 0 ? GetGemsItemByID(hole.m_equipGemID) : null;
            if (gem != null && gem.type == gemType)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The old gem's attributes come off before the new ones go on, so swapping gems never counts
    /// both; the hole is not checked for being opened.
    /// </summary>
    public void EquipGemHole(int page, int index, int gemID)
    {
        CGemHole hole = getGemHoleDataByIndex(page, index);
        if (hole == null)
        {
            return;
        }
        if (hole.m_equipGemID > 0)
        {
            m_gemAddAttribute.UpdateAttr(GetGemsItemByID(hole.m_equipGemID), false);
        }
        hole.m_equipGemID = gemID;
        m_gemAddAttribute.UpdateAttr(GetGemsItemByID(gemID), true);
    }

    /// <summary>
    /// Does nothing when the hole is missing or already empty.
    /// </summary>
    public void RemoveGemHole(int page, int index)
    {
        CGemHole hole = getGemHoleDataByIndex(page, index);
        if (hole != null && hole.m_equipGemID > 0)
        {
            m_gemAddAttribute.UpdateAttr(GetGemsItemByID(hole.m_equipGemID), false);
            hole.m_equipGemID = 0;
        }
    }

    /// <summary>
    /// Marks the hole opened and empty; the totals are left as they are.
    /// </summary>
    public void OpenNearNotOpenGemHoleByNetReq(int page, int index)
    {
        CGemHole hole = getGemHoleDataByIndex(page, index);
        if (hole != null)
        {
            hole.m_isOpened = true;
            hole.m_equipGemID = 0;
        }
    }

    /// <summary>
    /// Only the first cost entry of the row is used; the item comes from the pack by that entry's
    /// id.
    /// </summary>
    public CGemHoleCostItem GetHoleCose(int page, int index)
    {
        ResGemsHoleNewItem res = ResourceSys.Instance.GetEntry<ResGemsHoleNewList>(new NewHoleId(page, index)) as ResGemsHoleNewItem;
        CGemHoleCostItem cost = new CGemHoleCostItem();
        if (res != null && res.item.Count > 0)
        {
            cost.m_item = PackSys.CreateInstance().GetItem(res.item[0].id);
            cost.m_cost = res.item[0].num;
        }
        return cost;
    }

    public CGemHoleCostItem GetOtherPageCosetByHoleIndex(int page, int index)
    {
        return GetHoleCose(page, index);
    }

    public int getPage1OpenCostByHoleIndex(int index)
    {
        return GetHoleCose(1, index).m_cost;
    }

    /// <summary>
    /// Highest page key, or 0 when no page is stored.
    /// </summary>
    public int GetOpenedPage()
    {
        int max = 0;
        foreach (int page in m_gemHoleDic.Keys)
        {
            max = Mathf.Max(max, page);
        }
        return max;
    }

    /// <summary>
    /// Keys are sorted ascending so pages list in order regardless of dictionary order.
    /// </summary>
    public List<CGemPageInfo> GetCanSelectPageLs()
    {
        List<int> pages = new List<int>(m_gemHoleDic.Keys);
        pages.Sort();
        List<CGemPageInfo> ls = new List<CGemPageInfo>();
        for (int i = 0; i < pages.Count; i++)
        {
            CGemPageInfo info = new CGemPageInfo();
            info.m_pageID = pages[i];
            ls.Add(info);
        }
        return ls;
    }

    /// <summary>
    /// The next page, when the table has it and the player's level reaches it.
    /// </summary>
    public bool CheckHasCanOpenedPage(out int page)
    {
        // Only the page after the highest one is considered; e.g. with pages 1 and 2 stored, page
        // 3 is checked.
        page = GetOpenedPage() + 1;
        ResGemsHolePageItem res = ResourceSys.Instance.GetEntry<ResGemsHolePageList>(page) as ResGemsHolePageItem;
        return res != null && CAccMgr.Instance.Level >= res.level;
    }

    /// <summary>
    /// Every cost item of the page row must be owned in at least the listed number; a missing row
    /// refuses.
    /// </summary>
    public bool CheckPageEnoughToOpen(int page)
    {
        ResGemsHolePageItem res = ResourceSys.Instance.GetEntry<ResGemsHolePageList>(page) as ResGemsHolePageItem;
        if (res == null)
        {
            return false;
        }
        for (int i = 0; i < res.item.Count; i++)
        {
            if (PackSys.CreateInstance().GetItemByID(res.item[i].id).num < res.item[i].num)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Does nothing when the page is already stored, so it cannot wipe opened holes.
    /// </summary>
    public void HandleOpenNewPage(int page)
    {
        if (!m_gemHoleDic.ContainsKey(page))
        {
            m_gemHoleDic[page] = BuildPage(page);
        }
    }

    /// <summary>
    /// True once any openable hole can also be paid for; a hole whose cost names no item counts as
    /// payable.
    /// </summary>
    public bool CheckCanOpenHoleByPage(int page)
    {
        foreach (var hole in getAllHoleData(page).Values)
        {
            if (hole.m_checkCanOpen())
            {
                CGemHoleCostItem cost = GetHoleCose(page, hole.m_index);
                if (cost.m_item == null || cost.m_item.m_own >= cost.m_cost)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool CheckRedPointByPage(int page)
    {
        return CheckCanOpenHoleByPage(page);
    }

    /// <summary>
    /// A hint is due when any stored page has a payable openable hole, or when the next page is
    /// both reached by level and payable.
    /// </summary>
    public bool checkGemStoneHasQuest()
    {
        foreach (int page in m_gemHoleDic.Keys)
        {
            if (CheckRedPointByPage(page))
            {
                return true;
            }
        }
        int next;
        return CheckHasCanOpenedPage(out next) && CheckPageEnoughToOpen(next);
    }
}
