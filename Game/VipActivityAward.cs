/*
 * Stores VIP bonus tiers for each system, read once from the resource constant table, and picks
 * the tier that fits the player's current VIP level. CreatInstance builds the one shared instance,
 * which maps keys 1 to 7 to lists of (VIP threshold, bonus) pairs. GetAwardBaseBySysEnum reads the
 * live VIP level from VipSys on each call.
 */
using zenrelin;
using System.Collections.Generic;

public class VipActivityAward
{
    /// <summary>
    /// Values 1 to 7 match the dictionary keys filled in the constructor; SYS_Num is 8 and has no
    /// entry.
    /// </summary>
    public enum SystemEnum
    {
        SYS_NanBeiMoney = 1,
        SYS_NanBeiEXP,
        SYS_JiuMeiDaQiao,
        SYS_JiuMeiZenJi,
        SYS_JiuMeiDiaoChan,
        SYS_GuoGuan,
        SYS_Equip,
        SYS_Num
    }

    private static VipActivityAward instance;
    private Dictionary<int, VipSysBonusInfo> bonuses = new Dictionary<int, VipSysBonusInfo>();

    /// <summary>
    /// Each tier pairs one constant, cast to int as the VIP threshold, with the next constant as
    /// the bonus amount.
    /// </summary>
    private VipActivityAward()
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        Constant item = sys.GetEntry<ResConstantList>(80023) as Constant;
        Constant bonus = sys.GetEntry<ResConstantList>(80024) as Constant;

        var info = new VipSysBonusInfo();
        info.bonuses.Add(new BonusItem((int)item.value, bonus.value));

        bonuses.Add(1, info);

        item = sys.GetEntry<ResConstantList>(80026) as Constant;
        bonus = sys.GetEntry<ResConstantList>(80027) as Constant;

        info = new VipSysBonusInfo();
        info.bonuses.Add(new BonusItem((int)item.value, bonus.value));

        bonuses.Add(2, info);

        item = sys.GetEntry<ResConstantList>(80029) as Constant;
        bonus = sys.GetEntry<ResConstantList>(80030) as Constant;

        info = new VipSysBonusInfo();
        info.bonuses.Add(new BonusItem((int)item.value, bonus.value));

        bonuses.Add(3, info);

        item = sys.GetEntry<ResConstantList>(80032) as Constant;
        bonus = sys.GetEntry<ResConstantList>(80033) as Constant;

        info = new VipSysBonusInfo();
        info.bonuses.Add(new BonusItem((int)item.value, bonus.value));

        bonuses.Add(4, info);

        item = sys.GetEntry<ResConstantList>(80035) as Constant;
        bonus = sys.GetEntry<ResConstantList>(80036) as Constant;

        info = new VipSysBonusInfo();
        info.bonuses.Add(new BonusItem((int)item.value, bonus.value));

        bonuses.Add(5, info);

        item = sys.GetEntry<ResConstantList>(80038) as Constant;
        bonus = sys.GetEntry<ResConstantList>(80039) as Constant;

        // Key 6 is the only one with several tiers: three pairs go into one list before it is
        // stored.
        info = new VipSysBonusInfo();
        info.bonuses.Add(new BonusItem((int)item.value, bonus.value));

        item = sys.GetEntry<ResConstantList>(80040) as Constant;
        bonus = sys.GetEntry<ResConstantList>(80041) as Constant;
        info.bonuses.Add(new BonusItem((int)item.value, bonus.value));

        item = sys.GetEntry<ResConstantList>(80042) as Constant;
        bonus = sys.GetEntry<ResConstantList>(80043) as Constant;

        info.bonuses.Add(new BonusItem((int)item.value, bonus.value));
        bonuses.Add(6, info);


        item = sys.GetEntry<ResConstantList>(80054) as Constant;
        bonus = sys.GetEntry<ResConstantList>(80055) as Constant;

        info = new VipSysBonusInfo();
        info.bonuses.Add(new BonusItem((int)item.value, bonus.value));

        bonuses.Add(7, info);
    }

    /// <summary>
    /// Returns the largest bonus among tiers whose threshold is at or below the player's level, or
    /// else the tier with the lowest threshold. Example: tiers (3, 10) and (5, 20) give (3, 10) at
    /// VIP 4, and also at VIP 1. An unknown key makes the indexer throw.
    /// </summary>
    public BonusItem GetAwardBaseBySysEnum(int sysEnum)
    {
        VipSysBonusInfo bonus = bonuses[sysEnum];
        int vipLv = VipSys.Instance.GetVipLv();
        // A bonus of -1 marks that nothing has been picked yet, so the first tier that qualifies
        // replaces it.
        BonusItem resultItem = new BonusItem(vipLv, -1);
        BonusItem  secondeItem = new BonusItem(0, -1);
        for (int i = 0; i < bonus.bonuses.Count; i++)
        {
            BonusItem item = bonus.bonuses[i];
            if (vipLv >= item.vip)
            {
                if (item.bonusValue > resultItem.bonusValue || resultItem.bonusValue < 0)
                {
                    resultItem = item;
                }
            }

            // A vip of 0 counts as unset, so the first tier is taken, and later ones only if their
            // threshold is lower.
            if (secondeItem.vip > item.vip || secondeItem.vip == 0)
            {
                secondeItem = item;
            }
        }
        // With an empty list this returns (0, -1).
        if (resultItem.bonusValue < 0)
        {
            resultItem = secondeItem;
        }
        return resultItem;
    }
    #region Get

    /// <summary>
    /// Later calls return the same object, so the constants are read only once.
    /// </summary>
    public static VipActivityAward CreatInstance()
    {
        if (null != instance)
        {
            return instance;
        }

        instance = new VipActivityAward();

        return instance;
    }
    #endregion
}

public class VipSysBonusInfo
{
    public List<BonusItem> bonuses = new List<BonusItem>();
}

public class BonusItem
{
    public BonusItem(int tVip, float tBonus)
    {
        vip = tVip;
        bonusValue = tBonus;
    }

    public int vip;
    public float bonusValue;
}
