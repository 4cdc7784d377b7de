/*
 * Tracks the player's VIP points and level, builds localized per-level rights text from the VIP
 * config table, and drives the main-screen VIP gift button and charge windows. Init fills the
 * rights cache and re-fills it on every language switch, while a VipPoints_Change handler feeds
 * UpdateVipExp, which raises level-up and store-open events. Gift packs that are held are kept as
 * VIP levels in m_hashPriceBag by InitDiamondChargeInfo and AddVipPriceBag or RemoveVipPriceBag,
 * and RefreshMainVipGiftBtn reads them. RefreshMainVipGiftBtn does nothing until
 * HandlePriceBagBtnTransform has stored the button root. The button records the bag it shows, and
 * HandleMainVipGiftBtnClick opens that bag.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;
using Object = UnityEngine.Object;

public class VipSys : ISystem
{
    /// <summary>
    /// Prefix that marks a rights line as recommended; the sort at the end of GetRightsByLv moves
    /// lines starting with it ahead of lines that do not.
    /// </summary>
    public static string RecommendColor = "[D80000]";
    public static VipSys Instance = null;
    /// <summary>
    /// Text id of each right mapped to the lowest VIP level at which GetRightsByLv produced it. It
    /// is filled only as a side effect of building rights lists, and it is never cleared, which is
    /// harmless because entries only ever move down.
    /// </summary>
    Dictionary<int, int> m_openMinVipLvDic = new Dictionary<int, int>();
    /// <summary>
    /// Per VIP level, the rights lines that are new or changed compared with the level below, from
    /// GetVipRightsListByLv. It is rebuilt on language switch because the lines are localized text.
    /// </summary>
    private Dictionary<int, List<string>> m_vipRightsDic = new Dictionary<int, List<string>>();
    /// <summary>
    /// VIP levels whose gift pack item the player holds. Level 0 stands for the FF bag
    /// (m_FFPriceBagId), which InitDiamondChargeInfo adds when that item is in the pack.
    /// </summary>
    private List<int> m_hashPriceBag = new List<int>();
    /// <summary>
    /// Cached points and level; GetVipLv and UpdateVipExp overwrite both.
    /// </summary>
    private int m_vipExp;
    private int m_vipLv;
    private int m_maxVipLv;
    /// <summary>
    /// Set by InitVipState and cleared by Reset; only GetVipExp consults it, so GetVipLv re-reads
    /// the pack on every call regardless.
    /// </summary>
    private bool m_hasInit;

    /// <summary>
    /// Product ids from the server charge info. It stays null until InitDiamondChargeInfo runs, and
    /// IsEverFlush treats null as true. AddFirstFlush and CheckProductEverBuy read it directly, so
    /// that call must have happened first.
    /// </summary>
    private List<int> m_FirstFlush;
    /// <summary>
    /// Month-card values copied from the same server message and returned as received.
    /// </summary>
    private int m_mouthCardLastDate;
    private int m_chaoZhiKaDate;

    /// <summary>
    /// VIP windows currently registered as open; while any is registered, a level-up does not pop
    /// the third charge window.
    /// </summary>
    List<TortaDorWindowEnum> _m_VipWindowOpenList = new List<TortaDorWindowEnum>();

    public List<int> HashPriceBag
    {
        get { return m_hashPriceBag; }

    }
    public int FFPriceBagId
    {
        get { return m_FFPriceBagId; }
    }

    /// <summary>
    /// Set to a fixed id in InitVipRigthDic; it is used both as a pack item id and as a row id in
    /// the item and award tables.
    /// </summary>
    private int m_FFPriceBagId;

    /// <summary>
    /// Level before the most recent level-up; UpdateVipExp sets it before CheckOpenNewStore
    /// compares against it.
    /// </summary>
    private int m_oldVipLevel;

    /// <summary>
    /// Publishes the static Instance before building the rights cache, and rebuilds that cache
    /// whenever the language changes.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;
        InitVipRigthDic();
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.Lang_Switch, (eventId, p1, p2) => { InitVipRigthDic();});
    }

    /// <summary>
    /// Rebuilds the per-level rights cache from every nonzero VIP table row and raises m_maxVipLv
    /// to the highest ID seen. It also subscribes UpdateVipExp to VIP point changes, with the old
    /// value in p1 and the new value in p2.
    /// </summary>
    void InitVipRigthDic()
    {
        m_vipRightsDic.Clear();

        Dictionary<object, ProtoBuf.IExtensible> table =
            GameRoot.GetGameSystem<ResourceSys>().GetTable<ResVIPList>();
        VIP vip;
        foreach (var v in table)
        {
            vip = v.Value as VIP;
            if (vip.ID != 0)
            {
                // Dictionary.Add throws on an existing key, so a repeated ID replaces its earlier
                // entry instead.
                if (m_vipRightsDic.ContainsKey(vip.ID))
                    m_vipRightsDic.Remove(vip.ID);
                // Builds this level's list by diffing it against ID - 1, so ID 1 also evaluates
                // the level-0 row.
                m_vipRightsDic.Add(vip.ID, GetVipRightsListByLv(vip.ID));

                if (vip.ID > m_maxVipLv)
                {
                    m_maxVipLv = vip.ID;
                }
            }
        }
        m_FFPriceBagId = 400010;

        GameRoot.GetGameSystem<EventSys>()
            .AddHander(EEventType.VipPoints_Change, (eventId, p1, p2) => { UpdateVipExp((int)p1, (int)p2); });
    }

    /// <summary>
    /// Clears the player-specific state. The rights cache, the max level, the open-window list and
    /// the FF bag id are kept.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_vipExp = 0;
        m_vipLv = 0;
        m_hasInit = false;
        if (m_hashPriceBag != null)
        {
            m_hashPriceBag.Clear();
        }
        if (m_FirstFlush != null)
        {
            // Clearing leaves an empty list rather than null, so IsEverFlush returns false after a
            // Reset, whereas before the first InitDiamondChargeInfo it returns true.
            m_FirstFlush.Clear();
        }
        m_mouthCardLastDate = 0;
        m_chaoZhiKaDate = 0;
    }

    /// <summary>
    /// Reads the VIP points as the count of the pack item named by the EC_VIPPointsID constant; a
    /// missing item counts as 0 points.
    /// </summary>
    void InitVipState()
    {
        BagItem item = PackSys.CreateInstance().GetItemByID((int)ConstantsData.GetValue(EnumConstants.EC_VIPPointsID));
        if (item == null)
        {
            m_vipExp = 0;
        }
        else
        {
            m_vipExp = item.num;
        }
        m_vipLv = GetLvByExp(m_vipExp);
        m_hasInit = true;
    }

    /// <summary>
    /// Walks levels upward from 1 while a row exists and its pointneed is within exp. For example,
    /// with needs of 10, 100 and 500 for levels 1 to 3, exp 150 gives 2 and exp 5 gives 0. A gap in
    /// the row IDs ends the walk.
    /// </summary>
    int GetLvByExp(int exp)
    {
        int lv = 0;

        VIP vip = (VIP)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(lv + 1);
        while (vip != null && vip.pointneed <= exp)
        {
            lv++;
            vip = (VIP)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(lv + 1);
        }

        return lv;
    }

    /// <summary>
    /// Registers each window only once, so a single close call unregisters it.
    /// </summary>
    public void WhenOpenAVipWindow(TortaDorWindowEnum we)
    {
        if (_m_VipWindowOpenList.Contains(we))
        {
            return;
        }
        _m_VipWindowOpenList.Add(we);
    }

    public void WhenCloseAVipWindow(TortaDorWindowEnum we)
    {
        if (_m_VipWindowOpenList.Contains(we))
        {
            _m_VipWindowOpenList.Remove(we);
        }
    }

    /// <summary>
    /// Handler for VipPoints_Change. The old level is derived from oldExp rather than from the
    /// cached level. A decrease is only logged, and the new values are still stored. All side
    /// effects below run only when the level rises.
    /// </summary>
    void UpdateVipExp(int oldExp, int newExp)
    {
        if (oldExp > newExp)
        {
            CDebug.LogError(" vipexp desc, maybe error pram");
        }
        int olv = GetLvByExp(oldExp);
        m_vipExp = newExp;

        int lv = GetLvByExp(m_vipExp);
        m_vipLv = lv;
        CDebug.LogError("oldVipLevel = "+olv + " newLv = "+ lv);
        if (lv > olv)
        {
            // The previous level has to be stored before CheckOpenNewStore, because that method
            // compares m_oldVipLevel against the new level.
            DiamondChargeWindow.m_oldVip = olv;
            m_oldVipLevel = olv;
            CheckOpenNewStore(lv);
            CDebug.LogError("send UI_Msg_VipLvUp");
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_VipLvUp);
            WindowRoot wr = TortaDorWindowMgr.Instance.GetCurWindowRoot();
            // The third charge window pops up only when no VIP window is registered, the game is
            // in the main city or JuXianZhuang state, the window is not already open and the build
            // is not pre-publish.
            if (_m_VipWindowOpenList.Count == 0)
            {
                if (GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState
                    || GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
                {
                    if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.vipcharge_third_ui_window)
                        && !LocalSys.Instance.CheckIsPrePublish())
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vipcharge_third_ui_window, true);
                    }
                }
            }
            if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.VIPLevelUp))
            {
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.VIPLevelUp, lv.ToString());
            }
            TaskSys.Instance.SetActivityNeedRequest(true);
            if (AppsFlyerMgr.CheckNeedAppFlyer())
            {
                AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.VipLevelUp, lv.ToString());
            }
        }
    }

    /// <summary>
    /// For each store tier, raises an open-new-function event when the check at the previous level
    /// reports it closed and the check at newLv reports it open.
    /// </summary>
    void CheckOpenNewStore(int newLv)
    {
        // Store tiers are cumulative thresholds on shopopen. For example, going from a level with
        // 102 to one with 104 raises the Lv3 and Lv4 events but not the Lv2 event.
        if (!CheckOpenLv2Store(m_oldVipLevel) && CheckOpenLv2Store(newLv))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OpenNewFunction, OpenNewFunction.OpenStoreLv2);
        }
        if (!CheckOpenLv3Store(m_oldVipLevel) && CheckOpenLv3Store(newLv))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OpenNewFunction, OpenNewFunction.OpenStoreLv3);
        }
        if (!CheckOpenLv4Store(m_oldVipLevel) && CheckOpenLv4Store(newLv))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OpenNewFunction, OpenNewFunction.OpenStoreLv4);
        }
    }

    /// <summary>
    /// Loads from the pack only once after a Reset; later point changes reach m_vipExp through
    /// UpdateVipExp.
    /// </summary>
    public int GetVipExp()
    {
        if (!m_hasInit)
        {
            InitVipState();
        }
        return m_vipExp;
    }

    /// <summary>
    /// Re-reads the pack item on every call, so the result follows the current item count and also
    /// refreshes m_vipExp and m_hasInit.
    /// </summary>
    public int GetVipLv()
    {
        InitVipState();
        return m_vipLv;
    }

    /// <summary>
    /// Returns null when the table has no row for lv, which is the case HasNext and HasPre test
    /// for.
    /// </summary>
    public VIP GetVipByLv(int lv)
    {
        VIP vip = (VIP)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(lv);
        return vip;
    }

    /// <summary>
    /// Collects the localized text for each right that the row for lv grants and records each
    /// right's lowest level through InsertMinVipLv. The row for lv must exist, since its fields are
    /// read without a check.
    /// </summary>
    List<string> GetRightsByLv(int lv)
    {
        List<string> results = new List<string>();
        VIP vip = GetVipByLv(lv);

        // One-off rights tied to specific level numbers, added before the field-driven rights.
        switch (lv)
        {
            case (int)EnumVipLv.Vip3:
                results.Add(TextData.GetText(EnumText.ET_vip3Discount));
                InsertMinVipLv(EnumText.ET_vip3Discount, lv);
                break;
            case (int)EnumVipLv.Vip6:
                results.Add(TextData.GetText(EnumText.ET_vipPracticeQuick));
                InsertMinVipLv(EnumText.ET_vipPracticeQuick, lv);
                break;

            case (int)EnumVipLv.Vip9:
                results.Add(TextData.GetText(EnumText.ET_VipSingleFamilyOne));
                InsertMinVipLv(EnumText.ET_VipSingleFamilyOne, lv);
                break;

            case (int)EnumVipLv.Vip10:
                results.Add(TextData.GetText(EnumText.ET_vipSicheng));
                InsertMinVipLv(EnumText.ET_vipSicheng, lv);
                results.Add(TextData.GetText(EnumText.ET_vipSpLabNumKillBoss));
                InsertMinVipLv(EnumText.ET_vipSpLabNumKillBoss, lv);
                break;

            case (int)EnumVipLv.Vip11:
                results.Add(TextData.GetText(EnumText.ET_vipFlyerSpeerAutoMove));
                InsertMinVipLv(EnumText.ET_vipFlyerSpeerAutoMove, lv);
                break;

            case (int)EnumVipLv.Vip12:
                results.Add(TextData.GetText(EnumText.ET_vipNightmareResetReward));
                InsertMinVipLv(EnumText.ET_vipNightmareResetReward, lv);
                break;

            case (int)EnumVipLv.Vip13:
                results.Add(TextData.GetText(EnumText.ET_vipJiewaidongtian));
                InsertMinVipLv(EnumText.ET_vipJiewaidongtian, lv);
                break;

            case (int)EnumVipLv.Vip14:
                results.Add(TextData.GetText(EnumText.ET_vipHuanJingMark));
                InsertMinVipLv(EnumText.ET_vipHuanJingMark, lv);
                break;

            case (int) EnumVipLv.Vip15:
                results.Add(TextData.GetText(EnumText.ET_vipFlyerSpeerAutoBattle));
                InsertMinVipLv(EnumText.ET_vipFlyerSpeerAutoBattle, lv);
                results.Add(TextData.GetText(EnumText.ET_vipNightmareReward));
                InsertMinVipLv(EnumText.ET_vipNightmareReward, lv);
                break;
            case (int)EnumVipLv.Vip20:
                results.Add(TextData.GetText(EnumText.ET_vip20AreaSpBossDouble));
                InsertMinVipLv(EnumText.ET_vip20AreaSpBossDouble, lv);
                break;
        }
        // From here on, rights come from the row's fields. Most appear when the field is positive,
        // and the count is passed into the text, so a line changes whenever the count changes.
        if (vip.refinequick > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipPetAutoWash));
            InsertMinVipLv(EnumText.ET_vipPetAutoWash, lv);
        }
        if (vip.sweeplocked == 1)
        {
            results.Add(TextData.GetText(EnumText.ET_VipSweepLocked));
            InsertMinVipLv(EnumText.ET_VipSweepLocked, lv);
        }
        if (vip.tentimeslocked == 1)
        {
            results.Add(TextData.GetText(EnumText.ET_VipSweepTen));
            InsertMinVipLv(EnumText.ET_VipSweepTen, lv);
        }

        if (vip.AutoSkillOpen > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipAutoRelease));
            InsertMinVipLv(EnumText.ET_vipAutoRelease, lv);
        }

        // Rights tied to a constant-table row appear only at the exact level stored in that row's
        // value, not at the levels above it.
        Constant _constant = (Constant)GameRoot.GetGameSystem<ResourceSys>().
            GetEntry<ResConstantList>(290001);
        if (_constant.value == lv)
        {
            results.Add(TextData.GetText(EnumText.ET_vipSendFlower99));
            InsertMinVipLv(EnumText.ET_vipSendFlower99, lv);
        }
        _constant = (Constant)GameRoot.GetGameSystem<ResourceSys>().
            GetEntry<ResConstantList>(80023);
        if (_constant.value == lv)
        {
            // The percentage shown comes from a second constant row and is appended with a "%"
            // sign.
            _constant = (Constant)GameRoot.GetGameSystem<ResourceSys>().
            GetEntry<ResConstantList>(80024);
            results.Add(TextData.GetText(EnumText.ET_vipACAWCrocodileSD, _constant.value + "%"));
            InsertMinVipLv(EnumText.ET_vipACAWCrocodileSD, lv);
        }
        _constant = (Constant)GameRoot.GetGameSystem<ResourceSys>().
            GetEntry<ResConstantList>(80029);
        if (_constant.value == lv)
        {
            _constant = (Constant)GameRoot.GetGameSystem<ResourceSys>().
            GetEntry<ResConstantList>(80030);
            results.Add(TextData.GetText(EnumText.ET_vipACAWNaiBeiDiscount, _constant.value + "%"));
            InsertMinVipLv(EnumText.ET_vipACAWNaiBeiDiscount, lv);
        }
        _constant = (Constant)GameRoot.GetGameSystem<ResourceSys>().
            GetEntry<ResConstantList>(80022);
        if (_constant.value == lv)
        {
            results.Add(TextData.GetText(EnumText.ET_vipACAWNaiBeiSD));
            InsertMinVipLv(EnumText.ET_vipACAWNaiBeiSD, lv);
        }
        if (vip.treasureopen > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipTreasureOpen, vip.treasureopen.ToString()));
            InsertMinVipLv(EnumText.ET_vipTreasureOpen, lv);
        }
        if (vip.guoguanReward > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipExtraCombatReward, vip.guoguanReward.ToString()));
            InsertMinVipLv(EnumText.ET_vipExtraCombatReward, lv);
        }
        _constant = (Constant)GameRoot.GetGameSystem<ResourceSys>().
            GetEntry<ResConstantList>(80037);
        if (_constant.value == lv)
        {
            results.Add(TextData.GetText(EnumText.ET_vipACAWGuoGuanSD));
            InsertMinVipLv(EnumText.ET_vipACAWGuoGuanSD, lv);
        }
        _constant = (Constant)GameRoot.GetGameSystem<ResourceSys>().
            GetEntry<ResConstantList>(80051);
        if (_constant.value == lv)
        {
            results.Add(TextData.GetText(EnumText.ET_vipSTAvatarUseDiamond));
            InsertMinVipLv(EnumText.ET_vipSTAvatarUseDiamond, lv);
        }
        _constant = (Constant)GameRoot.GetGameSystem<ResourceSys>().
            GetEntry<ResConstantList>(80052);
        if (_constant.value == lv)
        {
            results.Add(TextData.GetText(EnumText.ET_vipSTWingUseDiamond));
            InsertMinVipLv(EnumText.ET_vipSTWingUseDiamond, lv);
        }
        // An exact match on shopopen selects one store text, whereas CheckOpenLvNStore uses >=, so
        // a level with a higher code than 104 shows none of these three texts.
        if (vip.shopopen == 102)
        {
            results.Add(TextData.GetText(EnumText.ET_VipShopOpen1));
            InsertMinVipLv(EnumText.ET_VipShopOpen1, lv);
        }
        else if (vip.shopopen == 103)
        {
            results.Add(TextData.GetText(EnumText.ET_VipShopOpen2));
            InsertMinVipLv(EnumText.ET_VipShopOpen2, lv);
        }
        else if (vip.shopopen == 104)
        {
            results.Add(TextData.GetText(EnumText.ET_VipShopOpen3));
            InsertMinVipLv(EnumText.ET_VipShopOpen3, lv);
        }
        if (vip.flowertype > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipFlowerType, vip.flowertype.ToString()));
            InsertMinVipLv(EnumText.ET_vipFlowerType, lv);
        }
        if (vip.TaReset > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipDailyTaReset, vip.TaReset.ToString()));
            InsertMinVipLv(EnumText.ET_vipDailyTaReset, lv);
        }
        if (vip.friendNum > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipIsentFriendNum, vip.friendNum.ToString()));
            InsertMinVipLv(EnumText.ET_vipIsentFriendNum,lv);
        }

        if (vip.friendAssist > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipFriendAssist, vip.friendAssist.ToString()));
            InsertMinVipLv(EnumText.ET_vipFriendAssist, lv);
        }

        if (vip.fishtimes > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipFishtimes, vip.fishtimes.ToString()));
            InsertMinVipLv(EnumText.ET_vipFishtimes, lv);
        }

        if (vip.physicallimit > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipPhysicalLimit, vip.physicallimit.ToString()));
            InsertMinVipLv(EnumText.ET_vipPhysicalLimit, lv);
        }

        if (vip.sweeptickets > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipSweepMop, vip.sweeptickets.ToString()));
            InsertMinVipLv(EnumText.ET_vipSweepMop, lv);
        }

        // Skill points are shown only above 10, not above 0.
        if (vip.skillpoints > 10)
        {
            results.Add(TextData.GetText(EnumText.ET_vipSkillPoint, vip.skillpoints.ToString()));
            InsertMinVipLv(EnumText.ET_vipSkillPoint, lv);
        }

        if (vip.goldentimes > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipgoldenstage, vip.goldentimes.ToString()));
            InsertMinVipLv(EnumText.ET_vipgoldenstage, lv);
        }

        if (vip.elitetimes > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipeliteStage, vip.elitetimes.ToString()));
            InsertMinVipLv(EnumText.ET_vipeliteStage, lv);
        }
        if (vip.arenatimes > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_viparenaStage, vip.arenatimes.ToString()));
            InsertMinVipLv(EnumText.ET_viparenaStage, lv);
        }

        // A discount value below 1000 is shown. With 850, IsMIRALIO gives 85, jp gives 10 - 8.5 = 1.5,
        // and other languages give 8.5.
        if (vip.discount[(int)DiscountType.HighNumber] < 1000)
        {
            if (LocalSys.Instance.IsMIRALIO)
            {
                results.Add(TextData.GetText(EnumText.ET_vipHighNumberDiscount, (vip.discount[(int)DiscountType.HighNumber] / 10f).ToString()));
            }
            else
            {
                if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
                {
                    results.Add(TextData.GetText(EnumText.ET_vipHighNumberDiscount, (10 - vip.discount[(int)DiscountType.HighNumber] / 100f).ToString()));
                }
                else
                {
                    results.Add(TextData.GetText(EnumText.ET_vipHighNumberDiscount, (vip.discount[(int)DiscountType.HighNumber] / 100f).ToString()));
                }
            }
            InsertMinVipLv(EnumText.ET_vipHighNumberDiscount, lv);
        }
        // Same conversion and threshold as the HighNumber discount above, applied to the Veteran
        // slot.
        if (vip.discount[(int)DiscountType.Veteran] < 1000)
        {
            if (LocalSys.Instance.IsMIRALIO)
            {
                results.Add(TextData.GetText(EnumText.ET_vipVeteranDiscount, (vip.discount[(int)DiscountType.Veteran] / 10f).ToString()));
            }
            else
            {
                if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
                {
                    results.Add(TextData.GetText(EnumText.ET_vipVeteranDiscount, (10 - vip.discount[(int)DiscountType.Veteran] / 100f).ToString()));
                }
                else
                {
                    results.Add(TextData.GetText(EnumText.ET_vipVeteranDiscount, (vip.discount[(int)DiscountType.Veteran] / 100f).ToString()));
                }
            }
            InsertMinVipLv(EnumText.ET_vipVeteranDiscount, lv);
        }
        if (vip.discount[(int)DiscountType.Envoy] < 1000)
        {
            if (LocalSys.Instance.IsMIRALIO)
            {
                results.Add(TextData.GetText(EnumText.ET_vipEnvoyDiscount, (vip.discount[(int)DiscountType.Envoy] / 10f).ToString()));
            }
            else
            {
                if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
                {
                    results.Add(TextData.GetText(EnumText.ET_vipEnvoyDiscount, (10 - vip.discount[(int)DiscountType.Envoy] / 100f).ToString()));
                }
                else
                {
                    results.Add(TextData.GetText(EnumText.ET_vipEnvoyDiscount, (vip.discount[(int)DiscountType.Envoy] / 100f).ToString()));
                }
            }
            InsertMinVipLv(EnumText.ET_vipEnvoyDiscount, lv);
        }

        // 龙跃排行商城最后2道菜折扣
        if (vip.discount[10] < 1000)
        {
            if (LocalSys.Instance.IsMIRALIO)
            {
                results.Add(TextData.GetText(EnumText.ET_vipLYDragonLastTwoDiscount, (vip.discount[10] / 10f).ToString()));
            }
            else
            {
                if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
                {
                    results.Add(TextData.GetText(EnumText.ET_vipLYDragonLastTwoDiscount, (10 - vip.discount[10] / 100f).ToString()));
                }
                else
                {
                    results.Add(TextData.GetText(EnumText.ET_vipLYDragonLastTwoDiscount, (vip.discount[10] / 100f).ToString()));
                }
            }
            InsertMinVipLv(EnumText.ET_vipLYDragonLastTwoDiscount, lv);
        }


        //福利幻境
        if (vip.huanjingtimes > 1)
        {
            results.Add(TextData.GetText(EnumText.ET_vipHuanJingDiff, vip.huanjingtimes.ToString()));
            InsertMinVipLv(EnumText.ET_vipHuanJingDiff, lv);
        }

        // 体力
        if (vip.jingliTimes > 1)
        {
            results.Add(TextData.GetText(EnumText.ET_vipExtraStaminaTimes, vip.jingliTimes.ToString()));
            InsertMinVipLv(EnumText.ET_vipExtraStaminaTimes, lv);
        }
        if (vip.specialoffrefreshtimes > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipStoreSpecialOffRefreshTimes, vip.specialoffrefreshtimes.ToString()));
            InsertMinVipLv(EnumText.ET_vipStoreSpecialOffRefreshTimes, lv);
        }


        // This line is not recorded in m_openMinVipLvDic, and because its number changes at every
        // level it always survives the diff in GetVipRightsListByLv. Level 5, for example, shows
        // 4.
        if (lv > 1)
        {
            results.Add(TextData.GetText(EnumText.ET_vipDetailExtra, (lv - 1).ToString()));
        }
        
        if (vip.robtimes > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipGuildLootFightTimes, vip.robtimes.ToString()));
            InsertMinVipLv(EnumText.ET_vipGuildLootFightTimes, lv);
        }
        if (vip.escorttimes > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipGuildEscortFightTimes, vip.escorttimes.ToString()));
            InsertMinVipLv(EnumText.ET_vipGuildEscortFightTimes, lv);
        }

        // Uses the same field as the refresh-times right above but adds a separate text, which is
        // left out for jp.
        if (vip.specialoffrefreshtimes > 0 && LocalSys.Instance.Language!=EnumLocalLanguage.jp)
        {
            results.Add(TextData.GetText(EnumText.ET_vipStoreSpecialOff));
            InsertMinVipLv(EnumText.ET_vipStoreSpecialOff, lv);
        }

        if (vip.doubleladder > 0)
        {
            results.Add(TextData.GetText(EnumText.ET_vipTianTiOpen));
            InsertMinVipLv(EnumText.ET_vipTianTiOpen, lv);
        }
        // Returning 1 places strLeft after strRight, so a line starting with the prefix moves
        // ahead of one without it. Pairs where neither line starts with the prefix compare equal
        // unless the prefix appears later in one of them.
        results.Sort((strLeft, strRight) =>
        {
            //如果有推荐项，推荐项提前
            if (strRight.IndexOf(RecommendColor) == 0
                && strLeft.IndexOf(RecommendColor) != 0)
            {
                return 1;
            }
            if (strRight.IndexOf(RecommendColor) != strLeft.IndexOf(RecommendColor))
            {
                return -1;
            }
            return 0;
        });

        return results;
    }

    /// <summary>
    /// Despite the names, currentList holds level lv - 1 and previousList holds level lv. Any line
    /// of lv that also appears at lv - 1 is removed. For example, {"A", "B x3"} at lv against {"A",
    /// "B x2"} gives {"B x3"}. Level 0 returns its full list.
    /// </summary>
    List<string> GetVipRightsListByLv(int lv)
    {
        if (lv == 0)
        {
            return GetRightsByLv(lv);
        }
        List<string> currentList = GetRightsByLv(lv - 1);
        List<string> previousList = GetRightsByLv(lv);
        // After RemoveAt the next element shifts into the same index, so the index is decremented
        // to check it on the next pass.
        for (int index = 0; index < previousList.Count; ++index)
        {
            if (currentList.Find(str => str == previousList[index]) != null)
            {
                previousList.RemoveAt(index);
                index--;
            }
        }
        return previousList;
    }

    /// <summary>
    /// Returns the cached diff list, or null for levels that were never cached, which includes
    /// level 0 because ID 0 is skipped.
    /// </summary>
    public List<string> GetVipRightsByLv(int lv)
    {
        if (m_vipRightsDic.ContainsKey(lv))
        {
            return m_vipRightsDic[lv];
        }
        return null;
    }

    public bool HasNext(int lv)
    {
        return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(lv + 1) != null;
    }

    /// <summary>
    /// Level 1 reports no predecessor even if a level-0 row exists.
    /// </summary>
    public bool HasPre(int lv)
    {
        if (lv == 1)
            return false;
        return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(lv - 1) != null;
    }

    /// <summary>
    /// Goes through GetVipLv, so each call re-reads the VIP points from the pack.
    /// </summary>
    public VIP GetCurrentVip()
    {
        int lv = GetVipLv();
        VIP vip = GetVipByLv(lv);
        return vip;
    }

    public bool CheckCanSweepTen() //没有lv参数，一般查询当前vip lv
    {
        VIP curVip = GetCurrentVip();

        return curVip.tentimeslocked == 1;
    }

    public bool CheckCanDiamondSweep(int lv = -1)
    {
        VIP curVip = GetCurrentVip();

        return curVip.sweeplocked == 1;
    }

    /// <summary>
    /// With -1 this uses the cached m_vipLv without re-reading the pack, unlike the Lv3 and Lv4
    /// checks.
    /// </summary>
    public bool CheckOpenLv2Store(int lv = -1)
    {
        VIP curVip = null;
        if (lv != -1)
        {
            curVip = GetVipByLv(lv);
        }
        else
        {
            curVip = GetVipByLv(m_vipLv);
        }

        return curVip.shopopen >= 102;
    }

    /// <summary>
    /// GetCurrentVip runs even when lv is given; the row for lv then replaces its result, but the
    /// pack re-read has already updated m_vipLv.
    /// </summary>
    public bool CheckOpenLv3Store(int lv = -1)
    {
        VIP curVip = GetCurrentVip();
        if (lv != -1)
        {
            curVip = GetVipByLv(lv);
        }
        return curVip.shopopen >= 103;
    }

    public bool CheckOpenLv4Store(int lv = -1)
    {
        VIP curVip = GetCurrentVip();
        if (lv != -1)
        {
            curVip = GetVipByLv(lv);
        }
        return curVip.shopopen >= 104;
    }
    /// <summary>
    /// Requires both the store code and an account level of at least the value of constant 40019.
    /// </summary>
    public bool CheckOpenSpecialOffStore(int lv = -1)
    {
        VIP curVip = GetCurrentVip();
        if (lv != -1)
        {
            curVip = GetVipByLv(lv);
        }
        return curVip.shopopen >= 111 && CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(40019);
    }

    public bool CheckCanAutoRelease() //没有lv参数，一般查询当前vip lv
    {
        VIP curVip = GetCurrentVip();

        return curVip.AutoSkillOpen == 1;
    }


    /// <summary>
    /// Keeps the lowest level seen for each right. Calls with 6 and then 4 store 4, and a later
    /// call with 9 leaves 4.
    /// </summary>
    void InsertMinVipLv(EnumText functionsID,int lv)
    {
        if (!m_openMinVipLvDic.ContainsKey((int)functionsID))
        {
            m_openMinVipLvDic.Add((int)functionsID,lv);
        }
        else
        {
            int old = m_openMinVipLvDic[(int)functionsID];
            if (lv < old)
            {
                m_openMinVipLvDic[(int)functionsID] = lv;
            }
        }
    }

    /// <summary>
    /// Returns 0 for a right that was never recorded, which cannot be told apart from a right
    /// recorded at level 0.
    /// </summary>
    public int GetFunctionOpenLv(EnumText enumText)
    {
        if (m_openMinVipLvDic.ContainsKey((int)enumText))
        {
            return m_openMinVipLvDic[(int)enumText];
        }
        return 0;  
    }


    /// <summary>
    /// Counts the FF bag entry 0 as well as VIP level bags.
    /// </summary>
    public bool CheckHasVipPriceBag()
    {
        return m_hashPriceBag.Count > 0;
    }

    /// <summary>
    /// Button root supplied by HandlePriceBagBtnTransform; RefreshMainVipGiftBtn exits early while
    /// it is null.
    /// </summary>
    private Transform m_mainTransBtn;
    /// <summary>
    /// Bag id shown on the button and later opened by HandleMainVipGiftBtnClick. It is reset to 0
    /// on each refresh and set again only when the refresh reaches the end.
    /// </summary>
    private int m_mainBagId;
    public void HandlePriceBagBtnTransform(Transform trans)
    {
        m_mainTransBtn = trans;
        RefreshMainVipGiftBtn();
    }

    /// <summary>
    /// Decides whether the main gift button is shown and which bag it advertises. The FF bag is
    /// shown while the player has never bought or the new-server activity is running; otherwise the
    /// lowest held VIP level bag is shown.
    /// </summary>
    public void RefreshMainVipGiftBtn()
    {
        if (null == m_mainTransBtn)
        {
            CDebug.LogError(" m_mainTransBtn is null ");
            return;
        }
        m_mainBagId = 0;
        bool _hasVipGiftCanBuy = CheckHasVipPriceBag();

        // Because && binds tighter than ||, the button hides when nothing is held, a purchase was
        // made and no new-server activity is running, or when the build is pre-publish.
        if (((!_hasVipGiftCanBuy) && IsEverFlush()) && !HasNewServerShouChongAct() ||
            TortadorVersion.Instance.CheckIsPrePublish())
        {
            TortaDorUITools.SetActive(m_mainTransBtn, false);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_SysBtnAdaptPosition);
            return;
        }
        TortaDorUITools.SetActive(m_mainTransBtn, true);

        int _buyId = 0;
        int _lvMinId = int.MaxValue;
        if (!IsEverFlush() || HasNewServerShouChongAct())
        {
            _buyId = m_FFPriceBagId;
        }
        else  //priceBag
        {
            if (m_hashPriceBag.Count > 0)
            {
                for (int i = 0; i < m_hashPriceBag.Count; i++)
                {
                    if (m_hashPriceBag[i] < _lvMinId)
                    {
                        _lvMinId = m_hashPriceBag[i];
                    }
                }
                // The lowest held entry 0 means the FF bag; any other level shows that level's
                // vipgift item.
                if (_lvMinId == 0) //0级礼包表示ff 大优惠礼包
                {
                    _buyId = m_FFPriceBagId;
                }
                else  //1级以上礼包
                {
                    VIP _tmpVip = Instance.GetVipByLv(_lvMinId);
                    _buyId = _tmpVip.vipgift;
                }
            }
            else  //没有大优惠礼包，也没有vip礼包，隐藏
            {
                TortaDorUITools.SetActive(m_mainTransBtn, false);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_SysBtnAdaptPosition);
                return;
            }
        }
        Transform _transFirst = m_mainTransBtn.Find("firstFlushGiftBtn");
        Transform _transVipLv = m_mainTransBtn.Find("vipLvGiftBtn");

        ResItem _resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(_buyId);
        AwardItem _awardItem = (AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(_buyId);
        WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "main_ui_window");
        // If the main window or either table row is missing, the method returns with the button
        // left active, m_mainBagId left at 0 and no position event sent.
        if (null == wr || null == _resItem || null == _awardItem)
        {
            return;
        }
        if (_buyId == FFPriceBagId)
        {
            TortaDorUITools.SetActive(_transFirst, true);
            TortaDorUITools.SetActive(_transVipLv, false);
            wr.SetSprite(_transFirst, _awardItem.ico);
            // The title text id depends on whether the new-server activity is running after a
            // previous purchase.
            if (HasNewServerShouChongAct() && IsEverFlush())
            {
                TortaDorUITools.SetLabel(_transFirst.Find("titile"), TextData.GetText(192901));
            }
            else
            {
                TortaDorUITools.SetLabel(_transFirst.Find("titile"), TextData.GetText(192900));
            }
        }
        else
        {
            TortaDorUITools.SetActive(_transFirst, false);
            TortaDorUITools.SetActive(_transVipLv, true);
            wr.SetSprite(_transVipLv, _awardItem.ico);
            string _vipStr = "sv";

            // Builds the label from the level's decimal digits, most significant first, each
            // prefixed with "s" after a leading "sv". Level 12 gives "svs1s2".
            List<string> _numStr = new List<string>();
            while (_lvMinId > 0)
            {
                _numStr.Add("s" + (_lvMinId % 10));
                _lvMinId = (int)Mathf.Floor((_lvMinId) / 10);
            }
            for (int i = _numStr.Count - 1; i >= 0; i--)
            {
                _vipStr += _numStr[i];
            }

            wr.SetLabel(_transVipLv.Find("label_pricebag_num"), _vipStr);
        }
        m_mainBagId = _buyId;
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_SysBtnAdaptPosition);
    }

    public bool CheckHasTargetPriceBag(int vipLv)
    {
        foreach (var _lv in m_hashPriceBag)
        {
            if (vipLv == _lv)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Stores the server's first-purchase ids and month-card values, then adds entry 0 when the FF
    /// item is held and each nonzero VIP level whose vipgift item count is positive. Entries are
    /// only added here; stale levels stay until RemoveVipPriceBag removes them. The button is
    /// refreshed at the end.
    /// </summary>
    public void InitDiamondChargeInfo(SCPackage msg)
    {
        m_FirstFlush = msg.body.DiamondUIinfoRsp.f_indexs;
        m_mouthCardLastDate = msg.body.DiamondUIinfoRsp.yueka_month;
        m_chaoZhiKaDate = msg.body.DiamondUIinfoRsp.xiao_yueka_month;
        if (PackSys.CreateInstance().GetItemByID(FFPriceBagId).num > 0 && !m_hashPriceBag.Contains(0))
        {
            m_hashPriceBag.Add(0);
        }

        Dictionary<object, ProtoBuf.IExtensible> table =
            GameRoot.GetGameSystem<ResourceSys>().GetTable<ResVIPList>();
        VIP vip;
        foreach (var v in table)
        {
            vip = v.Value as VIP;

            if (vip.ID != 0 && PackSys.CreateInstance().GetItemByID(vip.vipgift).num > 0 && !m_hashPriceBag.Contains(vip.ID))
            {
                m_hashPriceBag.Add(vip.ID);
            }
        }
        RefreshMainVipGiftBtn();
        return;
    }

    /// <summary>
    /// Neither this method nor RemoveVipPriceBag refreshes the button, so RefreshMainVipGiftBtn has
    /// to run before the change shows.
    /// </summary>
    public void AddVipPriceBag(int vipLv)
    {
        if (m_hashPriceBag.Contains(vipLv))
        {
            return;
        }

        m_hashPriceBag.Add(vipLv);
    }
    public void RemoveVipPriceBag(int vipLv)
    {
        if (m_hashPriceBag.Contains(vipLv))
        {
            m_hashPriceBag.Remove(vipLv);
        }

    }

    /// <summary>
    /// True when any purchase id is recorded, and also before the server info has arrived, while
    /// the list is still null.
    /// </summary>
    public bool IsEverFlush()
    {
        if (m_FirstFlush == null)
        {
            return true;
        }
        return m_FirstFlush.Count > 0;
    }

    public void AddFirstFlush(int id)
    {
        if (!m_FirstFlush.Contains(id))
        {
            m_FirstFlush.Add(id);
        }
    }

    public bool CheckProductEverBuy(int id)
    {
        return m_FirstFlush.Contains(id);
    }

    public int GetYueKaState()
    {
        return m_mouthCardLastDate;
    }

    public int GetChaoZhiKaDate()
    {
        return m_chaoZhiKaDate;
    }

    /// <summary>
    /// The new-server activity window takes priority except when IsTw is set. Otherwise a player
    /// who has bought before gets the price-bag window for m_mainBagId, and one who has not gets
    /// the second charge window.
    /// </summary>
    public void HandleMainVipGiftBtnClick()
    {
        if (HasNewServerShouChongAct() && !LocalSys.Instance.IsTw)
        {
            OpenNewServerShouChongWindow();
        }
        else if (IsEverFlush())
        {
            // 优惠礼包，从服务器配表中获取道具信息
            ResItem _resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_mainBagId);
            HandlePriceBagWindow.InitData(_resItem, null, true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true);
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vipcharge_sec_ui_window, true);
        }
    }

    /// <summary>
    /// Highest nonzero VIP ID seen in the table; Reset leaves it unchanged.
    /// </summary>
    public int GetMaxVipLv()
    {
        return m_maxVipLv;
    }

    /// <summary>
    /// Returns the ID of a row whose fieldnum equals itemNum, or 0 if none does. Dictionary
    /// enumeration order is unspecified, so when several rows match, which one is returned is not
    /// fixed.
    /// </summary>
    public int CheckVipLevelByItemNum(int itemNum)
    {
        Dictionary<object, ProtoBuf.IExtensible> table =
            GameRoot.GetGameSystem<ResourceSys>().GetTable<ResVIPList>();
        VIP vip;
        foreach (var v in table)
        {
            vip = v.Value as VIP;
            if (vip.fieldnum == itemNum)
            {
                return vip.ID;
            }
        }
        return 0;
    }

    /// <summary>
    /// The flag is read from the ActivityData Lua system on each call, not cached.
    /// </summary>
    public bool HasNewServerShouChongAct()
    {
        LuaSystemRoot _luaROOT = GameRoot.Instance.GetLuaSystem("ActivityData");
        return _luaROOT.GetLuaBoolData("HasNewServerShouChongAct");
    }

    public void OpenNewServerShouChongWindow()
    {
        LuaSystemRoot _luaROOT = GameRoot.Instance.GetLuaSystem("ActivityData");
        _luaROOT.CallLuaFunc("OpenNewServerShouChongWindow");
    }
}
