/*
 * Builds and evaluates pet-equipment upgrade data. It reads the owned pet equipment from the Lua
 * "PetSys" table and wraps each entry in a WeaponBagItemSelect joined with its ResourceSys config
 * rows, adding type-32 bag items as extra materials. The upgrade table, keyed by level ID, is
 * walked level by level to work out the experience a sacrificed item gives, the gold needed to
 * absorb experience, the sell value, and whether the account level allows the result.
 * CheckPetEquipCanStrength ties these together by feeding sorted materials one unit at a time
 * through the experience, level and money checks. Instance is only assigned in Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using ProtoBuf;
public class CPetEquipSys:ISystem
{   
    /// <summary>
    /// Assigned in Init; CheckPetEquipCanStrength reaches GetPetEquipUpgradeBag through it, so Init
    /// must run first.
    /// </summary>
    public static CPetEquipSys Instance;
    public override void Init()
    {
        base.Init();
        Instance = this;
    }

    /// <summary>
    /// Returns null when the Lua table is empty; otherwise returns a list, possibly empty, of
    /// type-31 entries. A nonzero curItemClientID drops that entry so the equipment being upgraded
    /// is not offered as its own material, while 0 drops nothing.
    /// </summary>
    public List<WeaponBagItemSelect> GetPetEquipUpgradeBag(int curItemClientID = 0)
    {

        LuaSystemRoot lua = GameRoot.Instance.GetLuaSystem("PetSys");
        Hashtable petEquipList = (Hashtable)lua.GetLuaTableData("GetPetEquipTable");
        if (petEquipList.Count <= 0)
        {
            return null;
        }
        List<WeaponBagItemSelect> listUpgrade = new List<WeaponBagItemSelect>();
        // The Lua table is read as an array with string keys "1" to "Count". Lua numbers arrive as
        // double, hence the double-then-int casts below.
        for (int i = 1; i <= petEquipList.Count; i++)
        {
            WeaponBagItemSelect weaponItem = new WeaponBagItemSelect();
            Hashtable petEquipInfo = (Hashtable)petEquipList[i.ToString()];
            int equid = (int)(double)petEquipInfo["m_id"];
            ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(equid) as ResItem;
            if (item.type == 31)
            {
                weaponItem.m_clientID = (int)(double)petEquipInfo["m_clientID"];
                if (curItemClientID == 0 || curItemClientID != weaponItem.m_clientID)
                {
                    weaponItem.m_petEquip = ResourceSys.Instance.GetEntry<ResPetEquipList>(equid) as ResPetEquip;
                    weaponItem.m_item = item;
                    weaponItem.m_icon = item.icon;
                    weaponItem.m_quality = item.quality;
                    weaponItem.m_num = 1;
                    weaponItem.m_type = item.type;
                    weaponItem.m_selectNum = 0;
                    // A missing level falls back to upgrade row 0, and a missing experience value
                    // falls back to 0.
                    if (petEquipInfo["m_eqLv"] != null)
                    {
                        int id = (int)(double)petEquipInfo["m_eqLv"];
                        weaponItem.m_petEquipUpgrade = ResourceSys.Instance.GetEntry<ResPetEquipUpgradeList>(id) as ResPetEquipUpgrade;
                    }
                    else
                    {
                        weaponItem.m_petEquipUpgrade = ResourceSys.Instance.GetEntry<ResPetEquipUpgradeList>(0) as ResPetEquipUpgrade;
                    }

                    if (petEquipInfo["m_equExp"] != null)
                    {
                        weaponItem.m_petEquipExp = (int)(double)petEquipInfo["m_equExp"];
                    }
                    else
                    {
                        weaponItem.m_petEquipExp = 0;
                    }
                    listUpgrade.Add(weaponItem);
                }
                
            }
        }
        return listUpgrade;
    }

    /// <summary>
    /// At level 0, or with no upgrade row, only the base exp counts. Otherwise it sums the exp of
    /// rows 0 to ID-1 and adds the accumulated exp, scaling both by constant 50020, then adds the
    /// base exp. Example: ID 2, rows needing 100 and 200, accumulated 50, factor 0.5, base 30 gives
    /// 150 + 30 + 25 = 205.
    /// </summary>
    public int CalcPetExpProvide(WeaponBagItemSelect bi)
    {
        if (bi.m_petEquipUpgrade == null || bi.m_petEquipUpgrade.ID == 0)
        {
            return bi.m_petEquip.exp;
        }
        int count = 0;
        for (int i = 0; i < bi.m_petEquipUpgrade.ID; i++ )
        {
            ResPetEquipUpgrade upgradeData = ResourceSys.Instance.GetEntry<ResPetEquipUpgradeList>(i) as ResPetEquipUpgrade;
            if (upgradeData != null)
            {
                count += upgradeData.exp;
            }
        }
        // Each scaled part is truncated to int separately before the parts are added.
        return (int)(count * ConstantsData.GetValue(50020)) + bi.m_petEquip.exp + (int)(bi.m_petEquipExp * ConstantsData.GetValue(50020));
    }

    public ResPetEquipUpgrade GetPetEquipUpgradeConfig(int id)
    {
        IExtensible entry = ResourceSys.Instance.GetEntry<ResPetEquipUpgradeList>(id);
        if(entry == null)
            return null;
        return entry as ResPetEquipUpgrade;
    }

    public ResPetEquip GetPetEquipConfig(int id)
    {
        IExtensible entry = ResourceSys.Instance.GetEntry<ResPetEquipList>(id);
        if(entry == null)
        {
            return null;
        }
        return entry as ResPetEquip;
    }

    /// <summary>
    /// Takes level and experience from the strengthening window's entry and delegates to the
    /// overload below.
    /// </summary>
    public int CalcPetEquipStrengthMoney(int exp, QiangHuaNewUIWindow.QHEquip target)
    {
        return CalcPetEquipStrengthMoney(exp,target.m_lv,(int)target.m_curExp);
    }

    /// <summary>
    /// Each level's gold is charged in proportion to the share of that level's exp requirement
    /// being filled. Example: the current level needs 100 for 40 gold, with 60 already held, and 70
    /// is added. Finishing this level costs 40/100*40 = 16. The next level needs 200 for 100 gold,
    /// and the remaining 30 costs 30/200*100 = 15, for a total of 31.
    /// </summary>
    public int CalcPetEquipStrengthMoney(int exp,int currentLv,int currentExp)
    {
        // Zero or negative experience costs nothing.
        if (exp <= 0)
        {
            return 0;
        }
        float result = 0;
        int curLv = currentLv;
        ResPetEquipUpgrade lvConfig = GetPetEquipUpgradeConfig(curLv);
        int gNeed = lvConfig.exp;
        int gn = gNeed - currentExp;
        // Exp exactly equal to the remainder of the current level takes the else branch, which
        // gives the same fraction.
        if (exp > gn)
        {
            exp = exp - gn;
            result = ((float)gn / (float)gNeed) * lvConfig.gold;
            while (exp > 0)
            {
                curLv++;
                lvConfig = GetPetEquipUpgradeConfig(curLv);
                // Levels past the last config row are free, so any exp beyond the table adds no
                // cost.
                if (lvConfig == null)
                {
                    break;
                }
                gNeed = lvConfig.exp;
                if (exp > gNeed)
                {
                    result += lvConfig.gold;
                }
                else
                {
                    result += ((float)exp / (float)gNeed) * lvConfig.gold;
                }
                // On the final partial level exp goes to zero or below, which ends the loop.
                exp -= gNeed;
            }
        }
        else
        {
            result = ((float)exp / (float)gNeed) * lvConfig.gold;
        }
        // The float total is truncated toward zero.
        return (int)result;
    }

    public bool CheckPetEquipAvailable(WeaponBagItemSelect ed)
    {
        return ed != null && ed.m_item != null && ed.m_clientID != 0;
    }

    /// <summary>
    /// The value is the gold of every completed level below the current one, plus gold for the
    /// partial exp at the current level in proportion to its requirement. Example: rows 0 and 1
    /// cost 10 and 20, and row 2 costs 50 for 100 exp; with 40 exp held the value is 30 + 20 = 50.
    /// </summary>
    private int CalcPetEquipSellPrice(WeaponBagItemSelect ed, bool configPrice = true)
    {
        if (ed.m_petEquipUpgrade == null)
        {
            return 0;
        }
        int value = 0;
        for (int i = 0; i < ed.m_petEquipUpgrade.ID; i++)
        {
            ResPetEquipUpgrade p = GetPetEquipUpgradeConfig(i);
            if (p != null)
            {
                value += p.gold;
            }
        }


        ResPetEquipUpgrade p2 = GetPetEquipUpgradeConfig(ed.m_petEquipUpgrade.ID);
        if (p2 != null)
        {
            // gold * exp is multiplied in int before the float division.
            value += (int)((float)(p2.gold * ed.m_petEquipExp) / (float)p2.exp);
        }
        return value;
    }

    /// <summary>
    /// Sums the per-item values; the list itself must not be null.
    /// </summary>
    public int CalcPetEquipSellPrice(List<WeaponBagItemSelect> eds, bool configPrice = true)
    {
        int value = 0;
        for (int i = 0; i < eds.Count; i++)
        {
            value += CalcPetEquipSellPrice(eds[i],configPrice);
        }
        return value;
    }

    /// <summary>
    /// 获取宠物装备洗炼消息
    /// </summary>
    public UpgradeMsg GetPetUpdateMsg(int equipID, List<UpgradeMsg> ls)
    {
        // Linear search: returns the first message whose equipID matches, or null when the list is
        // null or nothing matches.
        for (int i = 0; ls != null && i < ls.Count; i++)
        {
            if (ls[i].equipID == equipID)
            {
                return ls[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 宠物装备能否强化判断
    /// </summary>
    public bool CheckPetEquipCanStrength(WeaponBagItem item)
    {
        // need is the current level's row, and its exp is the threshold for leveling. With an
        // upgrade row, false is returned up front when no next row exists or the next row's level
        // exceeds the account level.
        ResPetEquipUpgrade need = null;
        if (item.m_petEquipUpgrade != null)
        {
            
            need = ResourceSys.Instance.GetEntry<ResPetEquipUpgradeList>(item.m_petEquipUpgrade.ID) as ResPetEquipUpgrade;
            int nextLv = item.m_petEquipUpgrade.ID + 1;
            ResPetEquipUpgrade nextConf = ResourceSys.Instance.GetEntry<ResPetEquipUpgradeList>(nextLv) as ResPetEquipUpgrade;
            if (nextConf == null)
            {
                return false;
            }
            if (nextConf.level > CAccMgr.Instance.Level)
            {
                return false;
            }
        }
        else
        {
            need = ResourceSys.Instance.GetEntry<ResPetEquipUpgradeList>(0) as ResPetEquipUpgrade;
        }


        // The equipment itself is excluded from the materials. AddPetMat can create the list when
        // the bag returned null.
        List<WeaponBagItemSelect> mats = Instance.GetPetEquipUpgradeBag(item.m_clientID);
        AddPetMat(ref mats);
        if (mats == null || mats.Count == 0)
        {
            return false;
        }
        // The sort is ascending by one unit's exp, so the cheapest materials are tried first and
        // the threshold is reached with the least exp added.
        mats.Sort(delegate(WeaponBagItemSelect w1, WeaponBagItemSelect w2)
        {
            return GetPetEquipExp(w1, 1) - GetPetEquipExp(w2, 1);
        });
        int addExpCount = 0;
        // Exp is added one unit at a time. The loop fails as soon as the level or money checks
        // fail for the running total, and succeeds at the first total that reaches need.exp.
        for (int i = 0; i < mats.Count; i++)
        {
            for (int j = 0; j < mats[i].m_num; j++)
            {
                addExpCount += GetPetEquipExp(mats[i], 1);
                if (!CanAddExp(item, addExpCount))
                {
                    return false;
                }
                if (!CheckHasEnoughMoneyStrength(addExpCount, item))
                {
                    return false;
                }
                if (item.m_petEquipExp + addExpCount >= need.exp)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Appends one record per type-32 resource item, using the pack's count as m_num. The list is
    /// passed by ref so that a null list can be replaced by a new one; an existing list is extended
    /// in place.
    /// </summary>
    public void AddPetMat(ref List<WeaponBagItemSelect> bagItems)
    {
        List<ResItem> resList = PackSys.CreateInstance().GetResItemList();
        for (int index = 0; index < resList.Count; index++)
        {
            if (resList[index].type == 32)
            {
                int num = PackSys.CreateInstance().GetItemByID(resList[index].ID).num;
                WeaponBagItemSelect eb = new WeaponBagItemSelect();
                eb.m_item = resList[index];
                eb.m_icon = eb.m_item.icon;
                eb.m_quality = eb.m_item.quality;
                eb.m_num = num;
                eb.m_type = eb.m_item.type;
                eb.m_selectNum = 0;

                if (bagItems == null)
                {
                    bagItems = new List<WeaponBagItemSelect>();
                }
                bagItems.Add(eb);
            }
        }
    }

    /// <summary>
    /// Upgraded equipment uses CalcPetExpProvide and ignores num. Type-31 items without an upgrade
    /// row use base exp times num, and other items use their first attr value times num. Anything
    /// else yields 0.
    /// </summary>
    public int GetPetEquipExp(WeaponBagItemSelect bi, int num)
    {
        int expCount = 0;
        if (bi.m_petEquipUpgrade != null)
        {
            expCount = CalcPetExpProvide(bi);
        }
        else if (bi.m_item.type == 31)
        {
            expCount = bi.m_petEquip.exp * num;
        }
        else if (bi.m_item.attr.Count > 0)
        {
            expCount = bi.m_item.attr[0] * num;
        }
        else
        {
            expCount = 0;
        }
        return expCount;
    }

    /// <summary>
    /// Simulates spending exp. It first fills the rest of the current level, then consumes whole
    /// following levels while rows exist, so upgradeId ends at the level the equipment would reach.
    /// Example: the current row needs 100, 80 is held, and 50 is added, leaving 30. Row 2 needs
    /// 200, so upgradeId becomes 2 and row 2's level requirement is checked.
    /// </summary>
    public bool CanAddExp(WeaponBagItem bi, int exp)
    {
        if (bi == null)
        {
            return false;
        }
        // Non-positive exp always passes; a null item always fails.
        if (exp <= 0)
        {
            return true;
        }
        int upgradeId = bi.m_petEquipUpgrade == null ? 0 : bi.m_petEquipUpgrade.ID;
        ResPetEquipUpgrade nextConf = GetPetEquipUpgradeConfig(upgradeId);
        if (nextConf == null)
        {
            return false;
        }
        int nextExp = nextConf.exp;
        int need = nextExp - bi.m_petEquipExp;
        exp = exp - need;
        while (exp > 0)
        {
            nextConf = GetPetEquipUpgradeConfig(upgradeId + 1);
            if (nextConf == null)
            {
                break;
            }
            nextExp = nextConf.exp;
            exp -= nextExp;
            upgradeId++;
        }
        nextConf = GetPetEquipUpgradeConfig(upgradeId);
        if (nextConf == null)
        {
            return false;
        }
        return nextConf.level <= CAccMgr.Instance.Level;
    }

    public bool CheckHasEnoughMoneyStrength(int exp,WeaponBagItem bi)
    {
        // The cost is priced from the item's current level and exp, then compared with the pack's
        // money.
        int costMoney = CalcPetEquipStrengthMoney(exp, bi.m_petEquipUpgrade == null ? 0 :bi.m_petEquipUpgrade.ID, bi.m_petEquipExp);
        int hMoneyNum = PackSys.CreateInstance().GetMoney();
        return hMoneyNum >= costMoney;
    }

    /// <summary>
    /// 获取宠物套装列表
    /// </summary>
    public List<ResPetEquiptaozhuang> GetPetTaozhuangList(int index)
    {
        // Scans every row of the table and keeps those whose type equals index. Results follow the
        // dictionary's enumeration order, and the list is empty when nothing matches.
        Dictionary<object, IExtensible> dic = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResPetEquiptaozhuangList>();
        List<ResPetEquiptaozhuang> effects = new List<ResPetEquiptaozhuang>();
        effects.Clear();
        foreach (KeyValuePair<object, IExtensible> kv in dic)
        {
            ResPetEquiptaozhuang curResUpgrade = (ResPetEquiptaozhuang)kv.Value;
            if (curResUpgrade.type == index)
            {
                effects.Add(curResUpgrade);
            }
        }
        return effects;
    }

}
