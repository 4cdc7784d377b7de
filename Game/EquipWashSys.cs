/*
 * Keeps the equip chosen for washing and, on UpdateEquipWashMap, pairs each of its wash attributes
 * with the wash table row found by the equip's slot and that attribute's star. Call SetSelectItem
 * before UpdateEquipWashMap, because the map and GetMinStarLevel read only what the last rebuild
 * stored. Worn equips are gathered slot by slot through EquipSys. They feed both the list of
 * washable equips and the count of equips at or above a grade. GetPlayerEquipWashSuit uses that
 * count to choose the suit. The remaining helpers turn wash attributes and grades into text and
 * sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

/// <summary>
/// Equipment washing (洗练): the wash table row of each attribute star of the selected equip, the
/// wash suit of the worn equips and the grade icons.
/// </summary>
public class EquipWashSys : ISystem
{
    /// <summary>
    /// The order must match Array_attrName and Array_attrTextID, because an index found in
    /// Array_attrName is cast straight to this enum and also used to index the text IDs.
    /// </summary>
    public enum EquipAttrType
    {
        maxHP,
        attack,
        defense,
        magicDefense,
        crit,
        hit,
        dodge,
    }

    public class WashItem
    {
        public ResEquipWash equipWash;
        public WashAttribute washAttr;
    }

    static EquipWashSys s_instance;

    /// <summary>
    /// GameRoot does not add this system, so it is made under GameRoot at its first use.
    /// </summary>
    public static EquipWashSys Instance
    {
        get
        {
            // AddComponent then Init stores the new component in s_instance, so the return below
            // is not null after this branch.
            if (s_instance == null)
            {
                GameObject go = new GameObject("EquipWashSys");
                go.transform.parent = GameRoot.Instance.transform;
                go.AddComponent<EquipWashSys>().Init();
            }
            return s_instance;
        }
    }
    public EquipData m_selectItem;
    public Dictionary<EquipAttrType, WashItem> m_EquipWashMap = new Dictionary<EquipAttrType, WashItem>();
    public string[] Array_attrName = { "maxHP", "attack", "defense", "magicDefense", "crit", "hit", "dodge" };
    public EnumText[] Array_attrTextID = { EnumText.ET_CardPpHp, EnumText.ET_CardPpPhysicAtt, EnumText.ET_CardPpPhysicDefense,
        EnumText.ET_CardPpMagicDefense, EnumText.ET_CardPpCrit, EnumText.ET_CardPpHit, EnumText.ET_CardPpDodge };
    public int N_MAXATTRNUM
    {
        get { return Array_attrName.Length; }
    }

    public override void Init()
    {
        s_instance = this;
        base.Init();
    }

    // 打开洗练界面, 条件字符串原样交给界面
    public void BeginWash(string strCondition)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_wash_ui_window, true, 0, strCondition);
    }

    public void SetSelectItem(EquipData equip)
    {
        m_selectItem = equip;
    }

    public ResEquipWash GetEquipWash(int pos, int star)
    {
        // A linear scan over every row, matching the composite ID (id is the equip slot, index is
        // the star); the first match wins and null means no row.
        foreach (var row in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResEquipWashList>().Values)
        {
            ResEquipWash wash = (ResEquipWash)row;
            if (wash.ID.id == pos && wash.ID.index == star)
            {
                return wash;
            }
        }
        return null;
    }

    public float GetEquipWashRatio(int pos, int star)
    {
        ResEquipWash wash = GetEquipWash(pos, star);
        // The table ratio is in thousandths: ratio 1500 gives 1.5f, and a missing row gives 0.
        return wash != null ? wash.ratio / 1000f : 0f;
    }

    public float GetZdlScaleByName(string name)
    {
        // Returns 1 whatever the name.
        return 1f;
    }

    /// <summary>
    /// Rebuilds the map from the attributes of the selected equip.
    /// </summary>
    public void UpdateEquipWashMap()
    {
        m_EquipWashMap.Clear();
        if (m_selectItem == null)
        {
            return;
        }
        foreach (var attr in m_selectItem.m_WashAttr.Values)
        {
            // Names missing from Array_attrName are skipped; "crit" gives index 4, which maps to
            // EquipAttrType.crit, and a second attribute with the same name overwrites the first.
            int key = System.Array.IndexOf(Array_attrName, attr.m_strAttrName);
            if (key < 0)
            {
                continue;
            }
            WashItem item = new WashItem();
            item.washAttr = attr;
            // equipWash stays null when the table has no row for this slot and star.
            item.equipWash = GetEquipWash(m_selectItem.m_tableData.pos, attr.m_nStart);
            m_EquipWashMap[(EquipAttrType)key] = item;
        }
    }

    public int GetMinStarLevel()
    {
        int min = int.MaxValue;
        foreach (var item in m_EquipWashMap.Values)
        {
            min = Mathf.Min(min, item.washAttr.m_nStart);
        }
        // An empty map would leave int.MaxValue, so it returns 0 instead.
        return min == int.MaxValue ? 0 : min;
    }

    List<EquipData> GetWornEquips()
    {
        List<EquipData> ls = new List<EquipData>();
        // Walks every integer slot from Hat to SecondaryWeapon inclusive and keeps only slots that
        // have an equip.
        for (int pos = (int)EquipPos.Hat; pos <= (int)EquipPos.SecondaryWeapon; pos++)
        {
            EquipData equip = EquipSys.Instance.GetEquipedEquip(pos);
            if (equip != null)
            {
                ls.Add(equip);
            }
        }
        return ls;
    }

    public void GetCanWashEquipLs(List<EquipData> ls)
    {
        // Fills the caller's list in place, clearing it first, so stale entries never remain.
        ls.Clear();
        foreach (EquipData equip in GetWornEquips())
        {
            if (equip.m_WashAttr.Count > 0)
            {
                ls.Add(equip);
            }
        }
    }

    public int GetSatisfyEquipCount(int grade)
    {
        int count = 0;
        foreach (EquipData equip in GetWornEquips())
        {
            // Counts equips whose grade is at least the given one, so a grade 5 equip counts
            // toward a grade 3 suit.
            if (equip.m_wash_Grade >= grade)
            {
                count++;
            }
        }
        return count;
    }

    public ResEquipWashSuit GetEquipWashSuitById(int id)
    {
        return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipWashSuitList>(id) as ResEquipWashSuit;
    }

    /// <summary>
    /// The highest suit whose grade enough worn equips reach; an empty row (ID 0) when none.
    /// </summary>
    public ResEquipWashSuit GetPlayerEquipWashSuit()
    {
        ResEquipWashSuit best = null;
        foreach (var row in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResEquipWashSuitList>().Values)
        {
            ResEquipWashSuit suit = (ResEquipWashSuit)row;
            // A suit qualifies when enough worn equips reach its grade; among qualifying suits the
            // largest ID wins. For example, a suit needing 4 equips at grade 3 qualifies with 5
            // such equips.
            if (GetSatisfyEquipCount(suit.grade) >= suit.number && (best == null || suit.ID > best.ID))
            {
                best = suit;
            }
        }
        return best ?? new ResEquipWashSuit();
    }

    public void SetWashGradeIcon(WindowRoot window, Transform trans, int grade, bool hideZero = false)
    {
        // hideZero hides the icon only for grades 0 or below; the sprite is still set either way.
        window.SetActive(trans, grade > 0 || !hideZero);
        // Grade 2 gives the sprite "icon_wash_grade_2".
        window.SetSprite(trans, "icon_wash_grade_" + grade);
    }

    public string GetEquipWashAttrText(EquipData equip, bool withName = false)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (var attr in equip.m_WashAttr.Values)
        {
            if (sb.Length > 0)
            {
                sb.Append("\n");
            }
            int index = System.Array.IndexOf(Array_attrName, attr.m_strAttrName);
            // Names missing from Array_attrName get their value without a label.
            if (withName && index >= 0)
            {
                sb.Append(TextData.GetText(Array_attrTextID[index])).Append(" ");
            }
            // Builds one "+value" line per attribute, joined by newlines with none at the end.
            sb.Append("+").Append(attr.m_nValue);
        }
        return sb.ToString();
    }
}
