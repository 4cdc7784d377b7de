/*
 * Tracks the advance level of each equipment position and the suit tiers those levels unlock, and
 * derives the advance combat value and attribute bonus. The lazily created Instance runs Init,
 * which reads the level cap and subscribes to equip and unequip events. InitNetData fills every
 * position from POS_WEAPON through POS_RING, builds one suit per tier from 1 to the cap, and
 * computes the totals. ReqAdvUp and the equip handler change a position and then refresh suit
 * states before recomputing, because the totals depend on them. CaculateEquipAdvAttr works on
 * lists passed in and leaves the cached state unchanged.
 */
using System;
using System.Collections.Generic;

using tortador;
using zenrelin;
using UnityEngine;

[Serializable]
public class EquipAdvDataSys
{
    /// <summary>
    /// Holds the level and the worn flag for one position. m_equiped is read from EquipSys when the
    /// object is built and is later updated only by the equip event handler.
    /// </summary>
    public class EquipAdvData
    {
        private EvalueInit _m_advLv = new EvalueInit(0);
        public EquipPos m_pos;

        public bool m_equiped;

        public int m_adv
        {
            set { _m_advLv.m_value = value; }
            get { return _m_advLv.m_value; }
        }

        public EquipAdvData(EquipPos pos, int advLv)
        {
            m_pos = pos;
            m_adv = advLv;
            m_equiped = EquipSys.CheckEquipAvailable(EquipSys.Instance.GetEquipedEquip((int) pos));
        }

    }

    /// <summary>
    /// Holds one suit tier, whose table id is also the minimum level it needs. m_active is computed
    /// when the object is built and again on each UpdateStat.
    /// </summary>
    public class EquipAdvSuitData
    {
        public bool m_active;

        public ResEquipAdvanceSuit m_suitData;

        public EquipAdvSuitData(int id)
        {
            m_suitData = ResourceSys.Instance.GetEntry<ResEquipAdvanceSuitList>(id) as ResEquipAdvanceSuit;
            UpdateStat();
        }

        public void UpdateStat()
        {
            // Reads the shared Instance dictionary, so it must only be built after that dictionary
            // is filled. Any position whose equipment is unavailable, or whose level is below the
            // suit id, makes the suit inactive.
            foreach (EquipAdvData adv in Instance.m_equipAdvDataDic.Values)
            {
                if (!EquipSys.CheckEquipAvailable(EquipSys.Instance.GetEquipedEquip((int) adv.m_pos)))
                {
                    m_active = false;
                    return;
                }

                if (adv.m_adv < m_suitData.ID)
                {
                    m_active = false;
                    return;
                }
            }

            m_active = true;
        }
    }

    /// <summary>
    /// Once InitNetData has run, this has an entry for every position from POS_WEAPON through
    /// POS_RING.
    /// </summary>
    public Dictionary<EquipPos, EquipAdvData> m_equipAdvDataDic = new Dictionary<EquipPos, EquipAdvData>();

    private List<EquipAdvSuitData> m_equipAdvSuitLs = new List<EquipAdvSuitData>();
    private static EquipAdvDataSys _instance;
    /// <summary>
    /// The first access creates the object and runs Init, so the event handler is registered once.
    /// </summary>
    public static EquipAdvDataSys Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new EquipAdvDataSys();
                _instance.Init();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Starts at 9 and is replaced in Init by the constants table value. It sets the number of suit
    /// tiers and the highest level.
    /// </summary>
    public int M_MAX_ADV_LEVEL = 9;

    public void Init()
    {
        M_MAX_ADV_LEVEL = (int)ConstantsData.GetValue(811400);

         // Equip changes arrive as (bool equip, EquipPos pos) in the event's two parameters.
         EventSys.Instance.AddHander(EEventType.RoleEquipOrUnEquip, (eventid, par1, par2) => HandleRoleEquipOrUnEquip((bool)par1, (EquipPos)par2));
    }

    /// <summary>
    /// A null list is accepted. In that case every position starts at level 0.
    /// </summary>
    public void InitNetData(List<EquipAdvance> netData)
    {
        m_equipAdvDataDic.Clear();
        for (int i = 0; netData != null && i < netData.Count; i++)
        {
            m_equipAdvDataDic[(EquipPos) netData[i].pos] = new EquipAdvData((EquipPos) netData[i].pos, netData[i].level);
        }

        //每个位置检查一下是不是有阶级
        for (int i = (int) EquipPos.POS_WEAPON; i <= (int) EquipPos.POS_RING; ++i)
        {
            // Fills positions the server did not send with level 0, so later lookups and the suit
            // checks cover the full range.
            if (!m_equipAdvDataDic.ContainsKey((EquipPos) i))
            {
                m_equipAdvDataDic[(EquipPos) i] = new EquipAdvData((EquipPos) i, 0);
            }
        }

        //形成套装列表 并且计算
        m_equipAdvSuitLs.Clear();
        // Suits are built after all positions exist because each suit reads the dictionary while
        // it is constructed.
        for (int id = 1; id <= M_MAX_ADV_LEVEL; ++id)
        {
            m_equipAdvSuitLs.Add(new EquipAdvSuitData(id));
        }

        //计算战斗力
        CaculateEquipAdvCombatAndAttr();
    }

    private void UpdateEquipAdvSuitData()
    {
        for (int i = 0; i < m_equipAdvSuitLs.Count; i++)
        {
            m_equipAdvSuitLs[i].UpdateStat();
        }
    }

    /// <summary>
    /// An unknown position is added at level 0 rather than failing. This also changes the
    /// dictionary.
    /// </summary>
    public int GetPosAdv(EquipPos pos)
    {
        if (!m_equipAdvDataDic.ContainsKey(pos))
        {
            m_equipAdvDataDic[pos] = new EquipAdvData(pos, 0);
        }

        return m_equipAdvDataDic[pos].m_adv;
    }

    /// <summary>
    /// Only equipment whose case_id is 0 uses its position's level. Any other case_id counts as
    /// level 0.
    /// </summary>
    public int GetEquipAdv(EquipData eq)
    {
        if (eq.m_equipID.case_id != 0)
        {
            return 0;
        }

        return GetPosAdv((EquipPos) eq.m_pos);
    }

    /// <summary>
    /// Returns the cost of the next level, or null when the table has no entry for it.
    /// </summary>
    public List<PrizeItem> GetAdvUpNeedMat(EquipData eq)
    {
        ResEquipAdvanceItemID nextEquipAdvID = new ResEquipAdvanceItemID(eq.m_pos, GetEquipAdv(eq) + 1);
        ResEquipAdvanceItem nextEquipAdv = ResourceSys.Instance.GetEntry<ResEquipAdvanceItemList>(nextEquipAdvID) as ResEquipAdvanceItem;
        if (nextEquipAdv != null)
        {
            return nextEquipAdv.cost;
        }

        return null;
    }

    public ResEquipAdvanceItem GetEquipAdvanceItem(int pos, int lv)
    {
        ResEquipAdvanceItemID nextEquipAdvID = new ResEquipAdvanceItemID(pos, lv);
        ResEquipAdvanceItem nextEquipAdv = ResourceSys.Instance.GetEntry<ResEquipAdvanceItemList>(nextEquipAdvID) as ResEquipAdvanceItem;
        return nextEquipAdv;
    }

    public ResEquipAdvanceItem GetEquipAdvanceItem(EquipData eq)
    {
        ResEquipAdvanceItemID nextEquipAdvID = new ResEquipAdvanceItemID(eq.m_pos, GetEquipAdv(eq));
        ResEquipAdvanceItem nextEquipAdv = ResourceSys.Instance.GetEntry<ResEquipAdvanceItemList>(nextEquipAdvID) as ResEquipAdvanceItem;
        return nextEquipAdv;
    }

    /// <summary>
    /// Changes oldAttr in place and returns it, and the callers depend on that. A null oldAttr gets
    /// a new object, and a null item adds nothing.
    /// </summary>
    public EquipAttribute ModifyEquipAttr(EquipAttribute oldAttr, ResEquipAdvanceItem item)
    {
        EquipAttribute attr = oldAttr;

        if (attr == null)
        {
            attr = new EquipAttribute();
        }
        if (item != null)
        {
            attr.hp += item.hp;

            attr.attack += item.attack;

            attr.defense += item.defense;

            attr.magicDefense += item.magicDefense;

            attr.hit += item.hit;

            attr.dodge += item.dodge;

            attr.crit += item.crit;
        }

        return attr;
    }

    /// <summary>
    /// oldAttr must not be null. Only the one attribute named by ability grows by addition, and an
    /// unknown ability changes nothing.
    /// </summary>
    private EquipAttribute ModifyEquipSuitAttr(EquipAttribute oldAttr, ResEquipAdvanceSuit item)
    {
        EquipAttribute attr = oldAttr;


        if (item != null)
        {
            switch (item.ability)
            {
                case (int) EquipPropType.EQUIP_PROP_TYPE_HP:
                {
                    attr.hp += item.addition;
                    break;
                }
                case (int) EquipPropType.EQUIP_PROP_TYPE_ATTACK:
                {
                    attr.attack += item.addition;

                    break;
                }
                case (int) EquipPropType.EQUIP_PROP_TYPE_DEFENSE:
                {
                    attr.defense += item.addition;

                    break;
                }
                case (int) EquipPropType.EQUIP_PROP_TYPE_MAGICDEFENSE:
                {
                    attr.magicDefense += item.addition;

                    break;
                }
                case (int) EquipPropType.EQUIP_PROP_TYPE_HIT:
                {
                    attr.hit += item.addition;

                    break;
                }
                case (int) EquipPropType.EQUIP_PROP_TYPE_DODGE:
                {
                    attr.dodge += item.addition;

                    break;
                }
                case (int) EquipPropType.EQUIP_PROP_TYPE_CRIT:
                {
                    attr.crit += item.addition;
                    break;
                }
            }
        }

        return attr;
    }

    /// <summary>
    /// Builds a new attribute from the item's total attributes and adds the bonus for the current
    /// level, so the equipment's own data is not changed.
    /// </summary>
    public EquipAttribute GetEquipTotalAttr(EquipData eq)
    {
        EquipAttribute attr = new EquipAttribute(eq.m_totalAttr);
        ResEquipAdvanceItem nextEquipAdv = GetEquipAdvanceItem(eq);
        return ModifyEquipAttr(attr, nextEquipAdv);
    }


    /// <summary>
    /// Same as GetEquipTotalAttr, but with the next level's bonus. At the top level no entry is
    /// found and no bonus is added.
    /// </summary>
    public EquipAttribute GetNextAdvAttr(EquipData eq)
    {
        EquipAttribute attr = new EquipAttribute(eq.m_totalAttr);
        ResEquipAdvanceItem nextEquipAdv = GetEquipAdvanceItem(eq.m_pos, GetEquipAdv(eq) + 1);
        return ModifyEquipAttr(attr, nextEquipAdv);
    }


    /// <summary>
    /// Returns the table score for the current level, or 0 if that level has no entry.
    /// </summary>
    public int GetSingleEquipAdvCombatValue(EquipData eq)
    {
        ResEquipAdvanceItem nextEquipAdv = GetEquipAdvanceItem(eq.m_pos, GetEquipAdv(eq));
        if (nextEquipAdv == null)
        {
            return 0;
        }

        return nextEquipAdv.score;
    }


    public int GetSingleEquipAdvCombatValue(EquipData eq, int adv)
    {
        ResEquipAdvanceItem nextEquipAdv = GetEquipAdvanceItem(eq.m_pos, adv);
        if (nextEquipAdv == null)
        {
            return 0;
        }

        return nextEquipAdv.score;
    }

    /// <summary>
    /// Below the cap, the next level's table entry is used without a null check, so one must exist.
    /// Each cost item must be owned in the required number.
    /// </summary>
    public bool CheckCanAdvUp(EquipPos pos)
    {
        int currentAdv = GetPosAdv(pos);
        if (currentAdv >= M_MAX_ADV_LEVEL)
        {
            return false;
        }
        ResEquipAdvanceItem nextEquipAdv = GetEquipAdvanceItem((int) pos, currentAdv + 1);
        for (int i = 0; i < nextEquipAdv.cost.Count; i++)
        {
            PrizeItem item = nextEquipAdv.cost[i];
            if (PackSys.CreateInstance().GetItem(item.id).m_own < item.num)
            {
                return false;
            }
        }

        return true;
    }

    //没材料情况下判断体力是否足够
    public bool CheckHasExtraPower(EquipPos pos)
    {
        // Returns true only when the level is below the cap, physical power is at least the
        // maximum, and some copy-material in the next level's cost drops from a level that can be
        // fought now. The materials already owned are not checked.
        int currentAdv = GetPosAdv(pos);
        if (currentAdv >= M_MAX_ADV_LEVEL)
        {
            return false;
        }
        //体力足够
        if (PhysicalPower.CreateInstance().getPhysical() < PhysicalPower.CreateInstance().getMaxPhysicalNum())
        {
            return false;
        }

        ResEquipAdvanceItem nextEquipAdv = GetEquipAdvanceItem((int) pos, currentAdv + 1);
        for (int i = 0; i < nextEquipAdv.cost.Count; i++)
        {
            PrizeItem prize = nextEquipAdv.cost[i];

            ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(prize.id) as ResItem;

            if (item != null && item.type == (int) ItemType.ITEM_TYPE_COPY_MAT)
            {
                List<int> copyIDLs = PackSys.CreateInstance().GetCopyLsByItem(item);
                for (int j = 0; j < copyIDLs.Count; j++)
                {
                    if (CFuBenSys.Instance.checkLevelCanFightByLevelId(copyIDLs[j]))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }


    /// <summary>
    /// Does the same power and fightable-level test as above for a single material id.
    /// </summary>
    public bool CheckHasExtraPower(int matID)
    {
        //体力足够
        if (PhysicalPower.CreateInstance().getPhysical() < PhysicalPower.CreateInstance().getMaxPhysicalNum())
        {
            return false;
        }

        ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(matID) as ResItem;

        if (item != null && item.type == (int) ItemType.ITEM_TYPE_COPY_MAT)
        {
            List<int> copyIDLs = PackSys.CreateInstance().GetCopyLsByItem(item);
            for (int j = 0; j < copyIDLs.Count; j++)
            {
                if (CFuBenSys.Instance.checkLevelCanFightByLevelId(copyIDLs[j]))
                {
                    return true;
                }
            }
        }


        return false;
    }

    /// <summary>
    /// Returns true at the first position that can advance now or has farmable material.
    /// </summary>
    public bool CheckHasCanAdvUp()
    {
        // check first 材料 has any
        for (int i = (int) EquipPos.POS_WEAPON; i <= (int) EquipPos.POS_RING; ++i)
        {
            if (CheckCanAdvUp((EquipPos) i) || CheckHasExtraPower((EquipPos) i)) return true;
        }

        return false;
    }


    private EvalueInit m_combatValue = new EvalueInit(0);
    private EquipAttribute m_advAttr = new EquipAttribute();

    /// <summary>
    /// Rebuilds both totals from zero. Level scores and attributes count only for worn positions,
    /// and then each active suit adds its score and its single-attribute bonus.
    /// </summary>
    private void CaculateEquipAdvCombatAndAttr()
    {
        m_combatValue.m_value = 0;
        m_advAttr.Reset();
        foreach (EquipAdvData adv in m_equipAdvDataDic.Values)
        {
            if (adv.m_equiped)
            {
                ResEquipAdvanceItemID nextEquipAdvID = new ResEquipAdvanceItemID((int) adv.m_pos, adv.m_adv);
                ResEquipAdvanceItem nextEquipAdv = ResourceSys.Instance.GetEntry<ResEquipAdvanceItemList>(nextEquipAdvID) as ResEquipAdvanceItem;

                if (nextEquipAdv != null)
                {
                    m_combatValue.m_value += nextEquipAdv.score;

                    ModifyEquipAttr(m_advAttr, nextEquipAdv);
                }
            }
        }

        // Suits stack. With every position at level 3 or above and equipment available, suits 1, 2
        // and 3 all add.
        for (int i = 0; i < m_equipAdvSuitLs.Count; i++)
        {
            if (m_equipAdvSuitLs[i].m_active)
            {
                m_combatValue.m_value += m_equipAdvSuitLs[i].m_suitData.score;

                m_advAttr = ModifyEquipSuitAttr(m_advAttr, m_equipAdvSuitLs[i].m_suitData);
            }
        }
    }

    public List<EquipAdvSuitData> GetEquipAdvSuitLs()
    {
        return m_equipAdvSuitLs;
    }

    public int GetEquipAdvCombat()
    {
        return m_combatValue.m_value;
    }

    /// <summary>
    /// There is no failure callback. On success the position must already be in the dictionary, or
    /// the indexer throws.
    /// </summary>
    public void ReqAdvUp(int pos, NetMsgCallBack dCallBack)
    {
        CSPackageBody body = new CSPackageBody();
        body.equipAdvanceEquipReq = new CSEquipAdvanceEquipReq();
        body.equipAdvanceEquipReq.pos = pos;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_EQUIP_ADVANCE_EQUIP,
            body,
            (msg) =>
            {
                //更新到data 表里面
                EquipAdvData data = m_equipAdvDataDic[(EquipPos) pos];

                // Only the local level changes, by one step. Suit states are refreshed before
                // totals because the totals read m_active.
                data.m_adv += 1;

                UpdateEquipAdvSuitData();

                CaculateEquipAdvCombatAndAttr();

                EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, null, null);

                if (dCallBack != null)
                {
                    dCallBack(msg);
                }

                DataEyeSys.Instance.DataEyeEvent($"升阶装备部位{pos}到{data.m_adv}阶");
            },
            null);
    }

    /// <summary>
    /// If the position is unknown, it is added at level 0, with m_equiped taken from EquipSys.
    /// </summary>
    private void HandleRoleEquipOrUnEquip(bool equip, EquipPos pos)
    {
        if (m_equipAdvDataDic.ContainsKey(pos))
        {
            if (equip && m_equipAdvDataDic[pos].m_equiped)
            {
                return;
            }
            //没改变只有时才可以操作 ，不然会出现强制穿或者脱的情况
            m_equipAdvDataDic[pos].m_equiped = equip;
        }
        else
        {
            // Whether or not an entry already existed, suits and totals are recomputed below.
            m_equipAdvDataDic.Add(pos, new EquipAdvData(pos, 0));
        }

        UpdateEquipAdvSuitData();

        CaculateEquipAdvCombatAndAttr();
    }

    public EquipAttribute GetEquipAdvAttr()
    {
        return m_advAttr;
    }

    private EquipAttribute tempAttr = new EquipAttribute();
    private List<int> tempPosLs = new List<int>();
    /// <summary>
    /// Uses the shared tempAttr, so the returned object is reset and overwritten by the next call.
    /// </summary>
    public EquipAttribute CaculateEquipAdvAttr(List<EquipAdvance> equipAdv, List<Equip> equips)
    {
        //只计算穿上的属性
        tempAttr.Reset();
        tempPosLs.Clear();
        for (int i = 0; i < equips.Count; i++)
        {
            // A position counts as worn when its equip_id is positive.
            if (equips[i].equip_id > 0)
            {
                tempPosLs.Add(equips[i].pos);
            }
        }

        int maxEquipAdv = M_MAX_ADV_LEVEL;
        if (equipAdv.Count > 0)
        {
            for (int i = 0; i < equipAdv.Count; i++)
            {
                if (tempPosLs.Contains(equipAdv[i].pos))
                {
                    ResEquipAdvanceItemID nextEquipAdvID = new ResEquipAdvanceItemID(equipAdv[i].pos, equipAdv[i].level);
                    ResEquipAdvanceItem itemEquipAdv = ResourceSys.Instance.GetEntry<ResEquipAdvanceItemList>(nextEquipAdvID) as ResEquipAdvanceItem;

                    if (itemEquipAdv != null)
                    {
                        ModifyEquipAttr(tempAttr, itemEquipAdv);
                    }
                }
                // The suit tier is the lowest level among all advance entries, worn or not. For
                // example, levels 4, 5 and 3 give tier 3, so suits 1 to 3 are added.
                maxEquipAdv = Mathf.Min(maxEquipAdv, equipAdv[i].level);
            }
        }
        else
        {
            maxEquipAdv = 0;
        }

        //如果没有穿上10个装备立马为0
        if (tempPosLs.Count < 10) maxEquipAdv = 0;

        // Unlike the cached path, this adds every suit up to the tier directly and adds no scores.
        for (int i = 1; i <= maxEquipAdv; i++)
        {
            ResEquipAdvanceSuit suitItem = ResourceSys.Instance.GetEntry<ResEquipAdvanceSuitList>(i) as ResEquipAdvanceSuit;
            if (suitItem != null)
            {
                tempAttr = ModifyEquipSuitAttr(tempAttr, suitItem);
            }
        }
        return tempAttr;
    }

    private List<EquipAdvance> m_equipAdvLs = new List<EquipAdvance>();
    /// <summary>
    /// Rebuilds and returns a shared list from the dictionary. Callers should not keep it across
    /// calls.
    /// </summary>
    public List<EquipAdvance> GetEquipAdvanceLs()
    {
        m_equipAdvLs.Clear();
        foreach (var value in m_equipAdvDataDic)
        {
            EquipAdvance adv = new EquipAdvance();
            adv.pos = (int) value.Value.m_pos;
            adv.level = value.Value.m_adv;
            m_equipAdvLs.Add(adv);
        }

        return m_equipAdvLs;
    }

    /// <summary>
    /// Returns the level in the list for the item's position. A null list or a missing position
    /// gives 0.
    /// </summary>
    public int GetAdv(EquipData eq,List<EquipAdvance> equipAdvLs)
    {
        for (int i = 0;equipAdvLs != null &&  i < equipAdvLs.Count;i++)
        {
            if (equipAdvLs[i].pos == eq.m_pos)
            {
                return equipAdvLs[i].level;
            }
        }

        return 0;
    }
}
