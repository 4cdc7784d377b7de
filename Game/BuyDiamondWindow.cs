/*
 * Shows one shared confirmation popup for buying extra attempts, stamina, diamond-cost upgrades
 * and similar purchases, laid out according to a static window type. Callers set the type and
 * extras through InitWindowType and the public static fields, then open the window;
 * InitWindow(true) runs InitWindowDetail, which fills and shows or hides the DescribeLabel,
 * DescribeLabelNotEnough and CantBuy labels and the two button captions. A click on Buy then
 * branches on the same static type: it sends a network request, runs the caller's callback, or
 * opens the VIP or charge window. Some successful responses reassign m_WindowType and refresh the
 * labels in place, so later Buy clicks in the same window take a different branch.
 */
using System;
using tortador;
using zenrelin;
using UnityEngine;
/// <summary>
/// Selects both the layout built in InitWindowDetail and the action taken when Buy is clicked;
/// every member has a case in both places.
/// </summary>
public enum DiamondPopUpWindowType
{
    TYPE_CanBuy,                //可购买
    TYPE_CantBuy,               //不可购买
    TYPE_MoneyCost,             //消耗人名币
    TYPE_PVPCantBuy,            //竞技场次数不足，不可购买
    TYPE_ShuraCanBuy,           //修罗道副本次数，可以购买
    TYPE_ShuraCantBuy,          //修罗道副本次数不足，不可购买
    TYPE_BuyYuer,   //喂鱼
    TYPE_GuildWarInspireBuy,//军团战鼓舞
    TYPE_YaYunTime,//购买次数
    TYPE_YaBiaoTimes,//购买押镖次数
    TYPE_TowerTime,//购买打塔次数
    TYPE_BuyCangbaoge,//冲进帮派仓宝阁
    TYPE_ScnathPoints,//购买夺宝次数
    TYPE_HuanjingBeishu,//幻境购买倍数
    TYPE_TreasureboxKeysNotEnough,//钥匙不足,前往购买
    TYPE_TreasureboxNoAvailableKeys,//钥匙不足
}

/// <summary>
/// 购买元宝窗口
/// </summary>
public partial class BuyDiamondWindow : WindowRoot
{
    /// <summary>
    /// Run on Buy only for TYPE_BuyYuer, TYPE_YaYunTime, TYPE_TowerTime and TYPE_ScnathPoints; it
    /// is static and keeps its value until a caller replaces it.
    /// </summary>
    public static System.Action callback;
    /// <summary>
    /// Read only by the TYPE_BuyYuer layout, which multiplies it by 10 before display, so num 3
    /// shows as "30"; last_num is shown the same way.
    /// </summary>
    public static int num;
    public static int last_num;
    /// <summary>
    /// Only the TYPE_BuyYuer layout reads fish_cost_money and cost_name, as the two arguments of
    /// text 69014.
    /// </summary>
    public static int fish_cost_money;
    public static string cost_name;
    /// <summary>
    /// The camera is set up before the base call; label content is built only when opening, and
    /// every close path in this class calls InitWindow(false, 0).
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Static, so it is shared by every opening of the window; the CanBuy and Shura success paths
    /// reassign it, which changes what the next Buy click does.
    /// </summary>
    private static DiamondPopUpWindowType m_WindowType = DiamondPopUpWindowType.TYPE_CanBuy;
    /// <summary>
    /// ES_Num means no sound is pending; PlayPreSound plays any other value once and then resets it
    /// to ES_Num.
    /// </summary>
    private static EnumUISounds m_uiSounds = EnumUISounds.ES_Num;
    /// <summary>
    /// Only the TYPE_BuyCangbaoge layout reads desTitle and desContent, writing them into
    /// DescribeLabel and CantBuy.
    /// </summary>
    public static string desTitle = null;
    public static string desContent = null;

    /// <summary>
    /// Call before opening the window. All four parameters are written on every call, so omitted
    /// arguments reset money, card and sound to their defaults instead of keeping values from the
    /// previous popup.
    /// </summary>
    public static void InitWindowType(DiamondPopUpWindowType type,int money = 0 , CCardSys.CCard CardID = null, EnumUISounds sound = EnumUISounds.ES_Num)
    {
        m_WindowType = type;
        m_moneyCost = money;
        m_card = CardID;
        m_uiSounds = sound;
    }
    /// <summary>
    /// m_moneyCost is only displayed by the TYPE_MoneyCost layout; m_card supplies the id for the
    /// star-up request sent on Buy in that mode.
    /// </summary>
    private static int m_moneyCost = 0;
    private static CCardSys.CCard m_card = null;
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    /// <summary>
    /// 初始化Ui到内存
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

	/// <summary>
	/// 点击按钮
	/// </summary>
	/// <param name="gb">被点击的按钮</param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Rejected clicks return before the base handler runs.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        // The switch keys on the name of the clicked object's parent (cancel, Buy or
        // background_ui_root), not on the object's own name.
        string name = gb.transform.parent.name;
        switch (name)
        {
            case "cancel":
                // In BuyCangbaoge mode, Cancel still calls GuildSys.BuyTimes(1) before closing, so
                // it is not a plain dismiss there.
                if (m_WindowType == DiamondPopUpWindowType.TYPE_BuyCangbaoge)
                {
                    GuildSys.Instance.BuyTimes(1);
                }
                InitWindow(false, 0);
                return;

            // A click on the background closes the window without running any purchase logic.
            case "background_ui_root":
                InitWindow(false, 0);
                return;
            case "Buy":
                if (m_WindowType == DiamondPopUpWindowType.TYPE_BuyCangbaoge)
                {
                    //一键冲进仓宝阁
                    GuildSys.Instance.BuyRollByDiamondALL();
                    InitWindow(false, 0);
                    return;
                }

                // The inspire action does not close the window after a successful request.
                // Instead, the action passed as the response handler re-reads the inspire count,
                // maximum and ratio into the CantBuy label so the player can inspire again.
                if (m_WindowType == DiamondPopUpWindowType.TYPE_GuildWarInspireBuy)
                {
                    System.Action action = () =>
                    {                       
                        UnityEngine.Transform CantBuy = GetTrans("CantBuy");
                        SetLabel(CantBuy, TextData.GetText(160019, CGuildWarSys.Instance.GetInspireTimes().ToString(), CGuildWarSys.Instance.GetMaxInspireTimes().ToString(), CGuildWarSys.Instance.GetInspireOneRatio().ToString()));
                    };
                    // When no attack time remains (zero or negative), the window closes and no
                    // inspire request is sent.
                    int time = CGuildWarSys.Instance.CheckAttackCityRemainTime();
                    if (time <= 0)
                    {
                        InitWindow(false, 0);
                        return;
                    }

                    CGuildWarSys.Instance.SendAttackCityInspireReq(action);   //攻城鼓舞请求
                    return;
                }

                if (m_WindowType == DiamondPopUpWindowType.TYPE_CanBuy)
                {
                    zenrelin.BuytimesID times = new zenrelin.BuytimesID();
                    times.sys = 3;
                    // The row index is the next purchase number. For example, 4 purchases so far
                    // looks up num 5, and 25 purchases is clamped to 19, so every purchase past
                    // the 19th is priced by row 19.
                    times.num = PhysicalPower.CreateInstance().getbyTime() + 1;
                    if (times.num > 19)
                    {
                        times.num = 19;
                    }

                    // If the table has no row for this index, the click does nothing and the
                    // window stays open.
                    zenrelin.Buytimes buytimes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResBuytimesList>(times) as zenrelin.Buytimes;
                    if (buytimes == null)
                        return;

                    // Pack item 100030 must exist and its count must be at least the row's
                    // coinnum; otherwise HandleDiamondNotEngough handles the shortfall and no
                    // request is sent.
                    if ((PackSys.CreateInstance().GetItemByID(100030) == null || PackSys.CreateInstance().GetItemByID(100030).num < buytimes.coinnum))
                    {
                        HandleDiamondNotEngough();
                        return;
                    }
                    CSPackageBody body = new CSPackageBody();
                    CSPworldBuyPower PworldData = new CSPworldBuyPower();
                    PworldData.is_fall = 0;
                    body.pworldBuyPower = PworldData;
                    int cmd = (int)CS_CMD.CS_LOGIC_CMD_PWORLD_BUY_POWER;
                    // On response, the local purchase count is raised and the main UI is
                    // refreshed. If the count now reaches the maximum, the window switches in
                    // place to the CantBuy layout, so the next Buy click opens the VIP window.
                    // RefreshView_BuyPhysicPower then redraws the counts.
                    SendNetRequest((CS_CMD)cmd, null, (SCPackage msg) =>
                    {
                        ShowTips(TextData.GetText(183007));
                        PlayPreSound();
                        PhysicalPower.CreateInstance().AddBuyTime();
                        m_eventSystem.AddEvent(EEventType.UI_Msg_RefreshMainUI);
                        // Example: with a maximum of 10, after the 10th purchase getbyTime returns
                        // 10, and 10 >= 10 switches the type.
                        if (PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime())
                        {
                            m_WindowType = DiamondPopUpWindowType.TYPE_CantBuy;
                            SetActive(GetTrans("DescribeLabel"), false);
                            SetActive(GetTrans("DescribeLabelNotEnough"), true);
                            SetActive(GetTrans("CantBuy"), true);
                            GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                            SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText(EnumText.ET_ShowDeTail));
                        }
                        RefreshView_BuyPhysicPower();
                    });
                    return;
                }

                // Sends a star-up request for m_card. On response it plays the pending sound,
                // raises the combat-value event and closes the window.
                if (m_WindowType == DiamondPopUpWindowType.TYPE_MoneyCost)
                {
                    CSPackageBody body = new CSPackageBody();
                    body.cardStarUp = new CSCardStarUpReq();
                    body.cardStarUp.id = m_card.m_id;
                    int cmd = (int)CS_CMD.CS_LOGIC_CMD_CARD_STAR_UP;
                    SendNetRequest((CS_CMD)cmd, body, (SCPackage msg) =>
                    {
                        PlayPreSound();
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null);
                        InitWindow(false, 0);
                    });

                    return;
                }

                // In these read-only modes, Buy opens the VIP window and this popup stays open. In
                // pre-publish builds it shows a tip instead and opens nothing.
                if (m_WindowType == DiamondPopUpWindowType.TYPE_CantBuy
               || m_WindowType == DiamondPopUpWindowType.TYPE_PVPCantBuy
               || m_WindowType == DiamondPopUpWindowType.TYPE_ShuraCantBuy
               || m_WindowType == DiamondPopUpWindowType.TYPE_YaBiaoTimes
               || m_WindowType == DiamondPopUpWindowType.TYPE_HuanjingBeishu)
                {
                    if (LocalSys.Instance.CheckIsPrePublish())
                    {
                        ShowTips("time limit"); //预发布暂时关闭
                        return;
                    }
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true, 0);
                    return;
                }

                // ShuraAddTimeReq buys one attempt and redraws this window in place when the
                // response arrives.
                if (m_WindowType == DiamondPopUpWindowType.TYPE_ShuraCanBuy)
                {
                    ShuraAddTimeReq();
                    return;
                }
                // For these modes the owning system does its own cost and count checks through the
                // callback; this window does not close itself here.
                if (m_WindowType == DiamondPopUpWindowType.TYPE_BuyYuer || m_WindowType == DiamondPopUpWindowType.TYPE_YaYunTime || m_WindowType == DiamondPopUpWindowType.TYPE_TowerTime || m_WindowType == DiamondPopUpWindowType.TYPE_ScnathPoints)
                {
                    //购买者游戏币和购买次数，都是各系统自行控制的
                    //只需要回调函数里，调用对应系统的请求即可
                    if ( !NullUtil.IsNull(callback) ) {  callback(); }
                    return;
                }
                // Both key-shortage modes open the charge window and close this popup.
                if (m_WindowType == DiamondPopUpWindowType.TYPE_TreasureboxKeysNotEnough ||
                    m_WindowType == DiamondPopUpWindowType.TYPE_TreasureboxNoAvailableKeys)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge__ui_window, true, 0);
                    InitWindow(false, 0);
                    return;
                }
                // Every declared type returns earlier, so this break is reached only for a value
                // outside the enum's members.
                break;
        }
    }

    /// <summary>
    /// Plays the sound chosen in InitWindowType at most once, then clears it; later successes in
    /// the same window stay silent until InitWindowType sets a sound again.
    /// </summary>
    private void PlayPreSound()
    {
        if (m_uiSounds != EnumUISounds.ES_Num)
        {
            PlayerDelayUISound(m_uiSounds);
            m_uiSounds = EnumUISounds.ES_Num;
        }
    }

    #region inner member
    /// <summary>
    /// Cases that return build their whole layout themselves. Only CanBuy, CantBuy, ShuraCanBuy and
    /// ShuraCantBuy break out to the shared tail, which fills the texts through SetShuraWindowInfo
    /// or RefreshView_BuyPhysicPower and then applies the pre-publish check.
    /// </summary>
    private void InitWindowDetail()
    {
        // The Cancel caption is reset first because some cases replace it (BuyCangbaoge uses
        // ET_Guild435), and the label keeps that text across openings.
        SetLabel(GetTrans("cancel").Find("Btn").Find("Label"),
            TextData.GetText(EnumText.ET_ErrCancel));

        switch (m_WindowType)
        {
            case DiamondPopUpWindowType.TYPE_TowerTime:
                RefreshView_Tower();
                return;
            case DiamondPopUpWindowType.TYPE_BuyCangbaoge:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("CantBuy"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                // Several layouts move CantBuy to the same fixed offset, so its position does not
                // depend on which layout ran last.
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("DescribeLabel"), desTitle);
                SetLabel(GetTrans("CantBuy"), desContent);

                SetLabel(GetTrans("cancel").Find("Btn").Find("Label"),
                TextData.GetText(EnumText.ET_Guild435));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"),
                               TextData.GetText(EnumText.ET_Guild436));
                return;
            // Only visibility and button captions are set here; the cost line and count line come
            // from RefreshView_BuyPhysicPower in the tail.
            case DiamondPopUpWindowType.TYPE_CanBuy:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("cancel").Find("Btn").Find("Label"),
                TextData.GetText(52));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"),
                               TextData.GetText(EnumText.ET_Buy));
                break;
            // The Buy caption becomes the show-detail text, matching the click branch that opens
            // the VIP window for this type.
            case DiamondPopUpWindowType.TYPE_CantBuy:
                SetActive(GetTrans("DescribeLabel"), false);
                SetActive(GetTrans("DescribeLabelNotEnough"), true);
                SetActive(GetTrans("CantBuy"), true);
                	GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"),
                               TextData.GetText(EnumText.ET_ShowDeTail));
                break;
            case DiamondPopUpWindowType.TYPE_PVPCantBuy:
                SetPvpCantBuy();
                return;
            case DiamondPopUpWindowType.TYPE_HuanjingBeishu:
                SetHuanjingCantBuy();
                return;

            //直接传消耗的钻石
            case DiamondPopUpWindowType.TYPE_MoneyCost:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), false);
                SetLabel(GetTrans("DescribeLabel"), TextData.GetText(EnumText.ET_MoneyCostConfirm, m_moneyCost.ToString()));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"),
                               TextData.GetText(400236));
                return;
            // SetShuraWindowInfo in the tail may downgrade this to ShuraCantBuy when the attempts
            // are used up, overwriting the Buy caption set here.
            case DiamondPopUpWindowType.TYPE_ShuraCanBuy:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"),
                TextData.GetText(EnumText.ET_Buy));
                break;
            case DiamondPopUpWindowType.TYPE_ShuraCantBuy:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"),
                TextData.GetText(EnumText.ET_ShowDeTail));
                break;

            case DiamondPopUpWindowType.TYPE_BuyYuer:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                SetLabel(GetTrans("DescribeLabel"),TextData.GetText(69014,fish_cost_money.ToString(), cost_name));
                // Both counts are scaled by 10 for display; num 2 and last_num 5 show as "20" and
                // "50".
                SetLabel(GetTrans("CantBuy"), TextData.GetText(69015, (num*10).ToString(), (last_num*10).ToString()));
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"),
                            TextData.GetText(EnumText.ET_Buy));
                return;
            case DiamondPopUpWindowType.TYPE_GuildWarInspireBuy:
                SetActive(GetTrans("DescribeLabel"), true);
                // The cost line and the count line are read live from CGuildWarSys each time the
                // window opens.
                SetLabel(GetTrans("DescribeLabel"), TextData.GetText(160006, new String[] { CGuildWarSys.Instance.GetInspireDiamondCost().ToString() }));
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("CantBuy"), TextData.GetText(160019, new String[] { CGuildWarSys.Instance.GetInspireTimes().ToString(), CGuildWarSys.Instance.GetMaxInspireTimes().ToString(), CGuildWarSys.Instance.GetInspireOneRatio().ToString() }));
                SetLabel(GetTrans("cancel").Find("Btn").Find("Label"),
                    TextData.GetText(52));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"),
                               TextData.GetText(EnumText.ET_Buy));
                return;
            //押运次数
            case DiamondPopUpWindowType.TYPE_YaYunTime:
                SetActive(GetTrans("CantBuy"), true);
                // A missing entry for the next VIP level means the player is at the top level. The
                // count text then uses 1189 with two arguments instead of ET_BuyPowerTimes with
                // the next level as a third argument. The same choice recurs for ScnathPoints, PVP
                // and stamina.
                zenrelin.VIP vipyayunData = VipSys.Instance.GetVipByLv(VipSys.Instance.GetCurrentVip().ID + 1);
                string yayunDec = "";
                if (vipyayunData == null)
                {
                    yayunDec = TextData.GetText(1189, new string[] { YunBiaoSys.Instance.CurBuyRoboteTime().ToString(), YunBiaoSys.Instance.MaxBuyRoboteTime().ToString() });
                }
                else
                {
                    yayunDec = TextData.GetText(EnumText.ET_BuyPowerTimes, new string[] { YunBiaoSys.Instance.CurBuyRoboteTime().ToString(), YunBiaoSys.Instance.MaxBuyRoboteTime().ToString(), (VipSys.Instance.GetCurrentVip().ID + 1).ToString() });
                }

                SetLabel(GetTrans("CantBuy"), yayunDec);
                // Row sys 13, num buy_times + 1 gives the price of the next purchase; when that
                // row is missing, the cost text shows 50.
                zenrelin.BuytimesID idsData = new zenrelin.BuytimesID();
                idsData.sys = 13;
                idsData.num = YunBiaoSys.Instance.GetData().buy_times + 1;

                zenrelin.Buytimes buytimeData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResBuytimesList>(idsData) as zenrelin.Buytimes;
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetLabel(GetTrans("DescribeLabel"), TextData.GetText(100962, new string[] { buytimeData == null ? 50.ToString() : buytimeData.coinnum.ToString() }));
                SetLabel(GetTrans("cancel").Find("Btn").Find("Label"),TextData.GetText(52));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"),TextData.GetText(EnumText.ET_Buy));
                return;

            //购买押镖次数
            case DiamondPopUpWindowType.TYPE_YaBiaoTimes:
                SetActive(GetTrans("CantBuy"), true);
                // When no config exists, an empty Buytimes with a new ID is used so that ID.num
                // can be read below without a null check.
                zenrelin.Buytimes yabiaoBuyTimesData = YunBiaoSys.Instance.GetBuyYaYunTimesConfig();
                UnityEngine.Transform btnLabel = GetTrans("Buy").Find("Btn").Find("Label");
                
                SetLabel(btnLabel, TextData.GetText(1073));
                   SetLabel(GetTrans("cancel").Find("Btn").Find("Label"), TextData.GetText(52));

                   if (yabiaoBuyTimesData == null)
                   {
                       yabiaoBuyTimesData = new zenrelin.Buytimes();
                       yabiaoBuyTimesData.ID = new zenrelin.BuytimesID();
                   }
 
                string yabiaoTimesString = "";
                yabiaoTimesString = TextData.GetText(100982, new String[] { YunBiaoSys.Instance.CurYaYunBuyTimes().ToString(), yabiaoBuyTimesData.ID.num.ToString() });
                SetLabel(GetTrans("CantBuy"), yabiaoTimesString);
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                // The description text depends only on whether a higher VIP level exists.
                zenrelin.VIP VipData = VipSys.Instance.GetVipByLv(VipSys.Instance.GetCurrentVip().ID + 1);
                if (VipData == null)
                {
                    SetLabel(GetTrans("DescribeLabel"), TextData.GetText(100983)); //已达到最高vip等级
                }
                else
                {
                    SetLabel(GetTrans("DescribeLabel"), TextData.GetText(100981));
                }
                return;
            //购买夺宝次数
            case DiamondPopUpWindowType.TYPE_ScnathPoints:
                SetActive(GetTrans("CantBuy"), true);
                // The maximum shown is jingliTimes from the current VIP level's entry, not from
                // the next level's.
                zenrelin.VIP vipData = VipSys.Instance.GetVipByLv(VipSys.Instance.GetCurrentVip().ID + 1);

                string scnathtimesString = "";
                if (vipData == null)
                {
                    scnathtimesString = TextData.GetText(1189, new String[] { SnatchSys.Instance.JingLiBuyTimes.ToString(), VipSys.Instance.GetVipByLv(VipSys.Instance.GetVipLv()).jingliTimes.ToString() });
                }
                else
                {
                    scnathtimesString = TextData.GetText(EnumText.ET_BuyPowerTimes, new String[] { SnatchSys.Instance.JingLiBuyTimes.ToString(), VipSys.Instance.GetVipByLv(VipSys.Instance.GetVipLv()).jingliTimes.ToString(), (VipSys.Instance.GetCurrentVip().ID + 1).ToString() });
                }

                SetLabel(GetTrans("CantBuy"), scnathtimesString);
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                // Row sys 17 for the next purchase supplies the cost; DescribeLabel text is set
                // only when that row exists.
                zenrelin.BuytimesID jingliTimes = new zenrelin.BuytimesID();
                jingliTimes.sys = 17;
                jingliTimes.num = SnatchSys.Instance.JingLiBuyTimes + 1;
                zenrelin.Buytimes jingliBuyTimesData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResBuytimesList>(jingliTimes) as zenrelin.Buytimes;
                if (jingliBuyTimesData != null)
                {
                    SetLabel(GetTrans("DescribeLabel"), TextData.GetText(1193, new String[] { jingliBuyTimesData.coinnum.ToString(), ConstantsData.GetValue(30006).ToString() }));
                }

                return;
            // The two treasure-box layouts differ only in their DescribeLabel text, 189027 here
            // and 189025 below.
            case DiamondPopUpWindowType.TYPE_TreasureboxKeysNotEnough:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("cancel").Find("Btn").Find("Label"), TextData.GetText(52));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText(EnumText.ET_Buy));
                SetLabel(GetTrans("DescribeLabel"), TextData.GetText(189027));
                SetLabel(GetTrans("CantBuy"), TextData.GetText(189026));
                SetLabel(GetTrans("Buy/Btn/Label"), TextData.GetText(189028));  //前往购买
                return;

            case DiamondPopUpWindowType.TYPE_TreasureboxNoAvailableKeys:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("cancel").Find("Btn").Find("Label"), TextData.GetText(52));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText(EnumText.ET_Buy));
                SetLabel(GetTrans("DescribeLabel"), TextData.GetText(189025));
                SetLabel(GetTrans("CantBuy"), TextData.GetText(189026));
                SetLabel(GetTrans("Buy/Btn/Label"), TextData.GetText(189028));  //前往购买
                return;
        }

        // Only the four types that broke out of the switch reach this point.
        if (m_WindowType == DiamondPopUpWindowType.TYPE_ShuraCanBuy || m_WindowType == DiamondPopUpWindowType.TYPE_ShuraCantBuy)
        {
            SetShuraWindowInfo();
        }
        else
        {
            RefreshView_BuyPhysicPower();
        }
        // Runs after the refresh so that it hides the CantBuy line that the refresh just filled.
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("CantBuy"), false); //预发布暂时关闭
        }
    }


    /// <summary>
    /// Used for CanBuy and CantBuy when the window opens and again after each successful stamina
    /// purchase. It writes the bought/max line, then shows either the next cost or the
    /// maximum-reached layout.
    /// </summary>
    private void RefreshView_BuyPhysicPower()
    {
        zenrelin.VIP vip = VipSys.Instance.GetVipByLv(VipSys.Instance.GetCurrentVip().ID + 1);
        string vipDec = "";
        if (vip == null)
        {
            vipDec = TextData.GetText(1189, new string[] { PhysicalPower.CreateInstance().getbyTime().ToString(), PhysicalPower.CreateInstance().getMaxByTime().ToString() });
        }
        else
        {
            vipDec = TextData.GetText(EnumText.ET_BuyPowerTimes, new string[] { PhysicalPower.CreateInstance().getbyTime().ToString(), PhysicalPower.CreateInstance().getMaxByTime().ToString(), (VipSys.Instance.GetCurrentVip().ID + 1).ToString() });
        }
        
        //已购买的次数                           当前可购买最大次数    vip增加几次购买机会
        SetLabel(GetTrans("CantBuy"), vipDec);

        // Uses the same next-purchase row index and clamp to 19 as the Buy click handler, so the
        // displayed cost matches the one that click checks.
        zenrelin.BuytimesID times = new zenrelin.BuytimesID();
        times.sys = 3;
        times.num = PhysicalPower.CreateInstance().getbyTime() + 1;
        if (times.num > 19)
        {
            times.num = 19;
        }

        zenrelin.Buytimes buytimes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResBuytimesList>(times) as zenrelin.Buytimes;
        
        // At or past the maximum, this switches only the labels and the Buy caption; m_WindowType
        // is changed by the caller that handles the purchase response.
        if (PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime())
        {
            SetActive(GetTrans("DescribeLabel"), false);
            SetActive(GetTrans("DescribeLabelNotEnough"), true);
            SetActive(GetTrans("CantBuy"), true);
            GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
            SetLabel(GetTrans("Buy").Find("Btn").Find("Label"),TextData.GetText(EnumText.ET_ShowDeTail));
        }
        else
        {
       
            SetLabel(GetTrans("DescribeLabel"),
            TextData.GetText(EnumText.ET_BuyDiamondCost, new string[] { buytimes.coinnum.ToString() }));
        }
    }

    /// <summary>
    /// CheckCanBuyResetTimes chooses between the cost layout and the not-enough layout. CantBuy
    /// always shows bought/max, plus a second line naming the next VIP level when GetNextVipLv is
    /// nonzero. For example, 2 bought, max 3 and next level 5 gives the 170006 text, a newline,
    /// then the 170007 text with 5.
    /// </summary>
    private void RefreshView_Tower()
    {
        UnityEngine.Transform DescribeLabelNotEnough = GetTrans("DescribeLabelNotEnough");
        UnityEngine.Transform CantBuy = GetTrans("CantBuy");
        UnityEngine.Transform DescribeLabel = GetTrans("DescribeLabel");
        UnityEngine.Transform Buy = GetTrans("Buy").Find("Btn").Find("Label");

        SetActive(CantBuy, true);

        if (TowerSys.Instance.CheckCanBuyResetTimes())
        {
            //可以购买
            SetActive(DescribeLabelNotEnough, false);
            SetActive(DescribeLabel, true);
            SetLabel(DescribeLabel, TextData.GetText(170005, new string[] { TowerSys.Instance.GetBuyResetTimesCost().ToString() }));
            SetLabel(Buy, TextData.GetText(1074));
        }
        else
        {
            //不可购买
            SetActive(DescribeLabelNotEnough, true);
            SetActive(DescribeLabel, false);
            SetLabel(DescribeLabelNotEnough, TextData.GetText(170020));
            SetLabel(Buy, TextData.GetText(1073));
        }
        string dec = TextData.GetText(170006, new String[] { TowerSys.Instance.GetBoughtResetTime().ToString(), TowerSys.Instance.GetCurVipMaxBuyTime().ToString() });
        int nextVipLv = TowerSys.Instance.GetNextVipLv();
        string nextDec = "";
        if (nextVipLv != 0)
        {
            nextDec = string.Concat("\n", TextData.GetText(170007, new String[] { nextVipLv.ToString() }));
        }
        SetLabel(CantBuy, dec + nextDec);
    }

    /// <summary>
    /// A fixed layout that shows reset text, with the reset level in a different colour tag from
    /// the surrounding text; the outer colour tag is restored after the level.
    /// </summary>
    private void RefreshView_TowerReset()
    {
        UnityEngine.Transform DescribeLabelNotEnough = GetTrans("DescribeLabelNotEnough");
        UnityEngine.Transform CantBuy = GetTrans("CantBuy");
        UnityEngine.Transform DescribeLabel = GetTrans("DescribeLabel");
        UnityEngine.Transform Buy = GetTrans("Buy").Find("Btn").Find("Label");

        //可以购买
        SetActive(DescribeLabel, true);
        SetActive(DescribeLabelNotEnough, false);
        SetActive(CantBuy, true);
        SetLabel(DescribeLabel, TextData.GetText(170022));
        SetLabel(CantBuy, "[f6b202]" + TextData.GetText(170008, "[05d300]" + TowerSys.Instance.GetResetLevel() + "[f6b202]"));
        SetLabel(Buy, TextData.GetText(1819));
    }
    #endregion inner member

    #region 修罗领域
    /// <summary>
    /// If the bought count equals the current VIP level's elitetimes, the window shows the maxed
    /// text and switches to ShuraCantBuy, so Buy opens the VIP window. Only exact equality triggers
    /// this.
    /// </summary>
    private void SetShuraWindowInfo()
    {
        int vipLv = VipSys.Instance.GetVipLv();
        zenrelin.VIP vipRes = ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(vipLv) as zenrelin.VIP;
        int shuraBuyTimes = GameRoot.GetGameSystem<CFuBenSys>().GetShuraBuyTime();
        if (shuraBuyTimes == vipRes.elitetimes)
        {
            SetLabel(GetTrans("DescribeLabel"), TextData.GetText(3416));
            SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText(EnumText.ET_ShowDeTail));
            m_WindowType = DiamondPopUpWindowType.TYPE_ShuraCantBuy;
        }
        else
        {
            zenrelin.Buytimes buyTimesDunai = null;
            // Walks rows sys 4, num 1 through bought + 1, stopping at the first missing row and
            // keeping the last one found. For example, with 2 bought and rows 1 and 2 only, row 3
            // is missing and row 2's price is shown.
            for (int i = 1; i <= shuraBuyTimes + 1; i++)
            {
                zenrelin.BuytimesID idLast = new zenrelin.BuytimesID();
                idLast.sys = 4;
                idLast.num = i;
                zenrelin.Buytimes buytimeLast = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResBuytimesList>(idLast) as zenrelin.Buytimes;
                if (buytimeLast == null)
                {
                    break;
                }
                buyTimesDunai = buytimeLast;
            }
            if (buyTimesDunai != null)
            {
                SetLabel(GetTrans("DescribeLabel"), TextData.GetText(3414, new string[] { buyTimesDunai.coinnum.ToString() }));
            }
        }
        // The bought/max count line is rewritten on every call, in both branches.
        SetLabel(GetTrans("CantBuy"), TextData.GetText(3415, new string[] { shuraBuyTimes.ToString(), vipRes.elitetimes.ToString() }));
    }

    /// <summary>
    /// Buys one attempt. On response the local count is raised by 1, two refresh events go out to
    /// the dungeon views, and SetShuraWindowInfo redraws this window, possibly switching it to
    /// ShuraCantBuy.
    /// </summary>
    private void ShuraAddTimeReq()
    {
        tortador.CSPackageBody msg = new tortador.CSPackageBody();

        tortador.CSPworldBuySweeptimesReq csPworldBuySweeptimesReq = new tortador.CSPworldBuySweeptimesReq();
        csPworldBuySweeptimesReq.times = 1;
        msg.pworldBuySweeptimesReq = csPworldBuySweeptimesReq;

        SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_BUY_SWEEP_TIMES, msg, delegate (tortador.SCPackage recmsg)
        {
            GameRoot.GetGameSystem<CFuBenSys>().addSDRemainTime(1);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshShuraFuBenHasTimes);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFuBenLevelShuraHasTimes);
            SetShuraWindowInfo();
        });
    }

    #endregion

    //竞技场次数不足的界面情况，不可以购买次数
    private void SetPvpCantBuy()
    {
        zenrelin.VIP vipData = VipSys.Instance.GetVipByLv(VipSys.Instance.GetCurrentVip().ID + 1);
        string vipString = "";
        if (vipData == null)
        {
            vipString = TextData.GetText(1189, new string[] { GameRoot.GetGameSystem<PVPSys>().m_data[0].buy_times.ToString(), VipSys.Instance.GetCurrentVip().arenatimes.ToString() });
        }
        else
        {
            vipString = TextData.GetText(EnumText.ET_BuyPowerTimes, new string[] { GameRoot.GetGameSystem<PVPSys>().m_data[0].buy_times.ToString(), VipSys.Instance.GetCurrentVip().arenatimes.ToString(), (VipSys.Instance.GetCurrentVip().ID + 1).ToString() });
        }
        SetActive(GetTrans("CantBuy"), true);
        SetLabel(GetTrans("CantBuy"), vipString);

        SetActive(GetTrans("DescribeLabel"), true);
        SetLabel(GetTrans("DescribeLabel"), TextData.GetText(1191));
        SetActive(GetTrans("DescribeLabelNotEnough"), false);
        GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
        SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText(EnumText.ET_ShowDeTail));
    }

    /// <summary>
    /// Fixed texts only, and Buy carries the show-detail caption, matching the click branch that
    /// opens the VIP window for TYPE_HuanjingBeishu.
    /// </summary>
    private void SetHuanjingCantBuy()
    {
        SetActive(GetTrans("CantBuy"), true);
        SetLabel(GetTrans("CantBuy"), TextData.GetText(5164));
        SetActive(GetTrans("DescribeLabel"), true);
        SetLabel(GetTrans("DescribeLabel"), TextData.GetText(61020));
        SetActive(GetTrans("DescribeLabelNotEnough"), false);
        GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
        SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText(EnumText.ET_ShowDeTail));
    }
}
