using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// Stores, lottery, VIP and recharge as a user reaches them from the main city, through the server
// stand-in with a new role's start from newrole.txt (gold 50000, diamonds 2000).
public class ShopsTests : IClassFixture<ShopsTests.MainCity>
{
    // One main city for the class; each test checks what its own taps change.
    public class MainCity : IDisposable
    {
        public HostSession m_host;
        public StringWriter m_output = new StringWriter();

        public MainCity()
        {
            Replies.ReadSettings(HostTests.NewRoleSettings);
            int port;
            m_host = HostTests.StartHost(out port);
            HostTests.EnterServer(m_host, m_output);
            HostTests.CreateRole(m_host, m_output);
        }

        public void Dispose()
        {
            HostTests.Stop(m_host);
            Replies.ReadSettings(null);
        }
    }

    HostSession m_host;
    StringWriter m_output;

    public ShopsTests(MainCity city)
    {
        m_host = city.m_host;
        m_output = city.m_output;
    }

    // A tap, after the window's 0.3 s click slot of the tap before.
    void Tap(string path)
    {
        Thread.Sleep(400);
        m_host.Run("click " + path, m_output);
        m_host.Frames(5);
    }

    bool Open(TortaDorWindowEnum window)
    {
        return HostTests.Wait(m_host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(window));
    }

    [Fact]
    public void StoreBuyTakesThePriceAndGivesTheGoodsOrSendsToChargeWhenShort()
    {
        PackSys pack = PackSys.Instance;
        int gold = pack.GetMoney(), potions = pack.GetItemByID(610001).num;
        Tap("mainCity3D_ui_window/storeLv1Root/storeLv1Btn");
        Assert.True(Open(TortaDorWindowEnum.store_ui_window), m_output.ToString());
        Assert.Equal("100", HostSession.Find("UIRoot/store_ui_window/canDragScrollView/ItemParent/2_storeItem/price").GetComponent<UILabel>().text);

        Tap("UIRoot/store_ui_window/canDragScrollView/ItemParent/2_storeItem");
        Assert.True(Open(TortaDorWindowEnum.itemBuy_ui_window));
        Tap("UIRoot/itemBuy_ui_window/BuyBtn");
        Assert.True(HostTests.Wait(m_host, () => pack.GetItemByID(610001).num == potions + 5), m_output.ToString());
        Assert.Equal(gold - 100, pack.GetMoney());
        // A paid refresh, once confirmed, takes its price (10 gold the first time).
        Tap("UIRoot/store_ui_window/btn_refresh");
        Tap("UIRoot/error_ui_window/okbtn");
        Assert.True(HostTests.Wait(m_host, () => pack.GetMoney() == gold - 110), m_output.ToString());
        Assert.True(HostTests.Wait(m_host, () => HostSession.Find("UIRoot/store_ui_window/label_refresh_value").GetComponent<UILabel>().text == "20"));

        // The next store sells 200 potions for 4000 diamonds: too many, so buying opens the charge page instead.
        int diamonds = pack.GetDiamond();
        Tap("UIRoot/store_ui_window/rightBtn");
        Assert.True(HostTests.Wait(m_host, () => HostSession.Find("UIRoot/store_ui_window/canDragScrollView/ItemParent/1_storeItem/num").GetComponent<UILabel>().text == "200"));
        Tap("UIRoot/store_ui_window/canDragScrollView/ItemParent/1_storeItem");
        Tap("UIRoot/itemBuy_ui_window/BuyBtn");
        Assert.True(Open(TortaDorWindowEnum.charge__ui_window), m_output.ToString());
        m_host.Frames(10);
        Assert.Equal(diamonds, pack.GetDiamond());
        Assert.Equal(potions + 5, pack.GetItemByID(610001).num);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge__ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, false);
    }

    // A good bought is covered (coverBg) once the black store that opens over the store (the bag holds
    // type-8 goods) is closed; a second purchase of it is refused and takes nothing.
    [Fact]
    public void BoughtGoodIsCoveredAndNotSoldAgain()
    {
        PackSys pack = PackSys.Instance;
        int potions = pack.GetItemByID(610001).num;
        Tap("mainCity3D_ui_window/storeLv1Root/storeLv1Btn");
        Assert.True(Open(TortaDorWindowEnum.blackstore_ui_window), m_output.ToString());
        Tap("UIRoot/blackstore_ui_window/btn_close");
        Tap("UIRoot/store_ui_window/canDragScrollView/ItemParent/1_storeItem");
        Tap("UIRoot/itemBuy_ui_window/BuyBtn");
        Assert.True(HostTests.Wait(m_host, () => pack.GetItemByID(610001).num == potions + 1), m_output.ToString());
        Assert.True(HostTests.Wait(m_host, () => HostSession.Find("UIRoot/store_ui_window/canDragScrollView/ItemParent/1_storeItem/coverBg").activeSelf));

        int gold = pack.GetMoney();
        Tap("UIRoot/store_ui_window/canDragScrollView/ItemParent/1_storeItem");
        Tap("UIRoot/itemBuy_ui_window/BuyBtn");
        Assert.True(HostTests.Wait(m_host, () => HostSession.Find("UIRoot/error_ui_window/content").GetComponent<UILabel>().text.EndsWith(
            ((int)tortador.CS_ERRNO.ERRNO_ITEM_BUYTIMES_LIMIT).ToString())), m_output.ToString());
        Assert.Equal(gold, pack.GetMoney());
        Assert.Equal(potions + 1, pack.GetItemByID(610001).num);
        Tap("UIRoot/error_ui_window/okbtn");
    }

    [Fact]
    public void LotteryDrawsFreeThenWithGoldThenWithDiamondsAndInTheSoulBox()
    {
        PackSys pack = PackSys.Instance;
        int gold = pack.GetMoney(), diamonds = pack.GetDiamond(), stones = pack.GetItemByID(600001).num;
        Tap("mainCity3D_ui_window/jiuguanBtn");
        Assert.True(Open(TortaDorWindowEnum.lottery_ui_window), m_output.ToString());
        // The week's hot pet (casketInfo.weekId) is shown at the first open.
        Assert.True(Open(TortaDorWindowEnum.lottery_weekhot_ui_window));
        Assert.Equal("fox", HostSession.Find("UIRoot/lottery_weekhot_ui_window/title/lable").GetComponent<UILabel>().text);
        Tap("UIRoot/lottery_ui_window/btn_gold");
        Assert.True(Open(TortaDorWindowEnum.lottery_sec_ui_window));

        // The first gold draw is free; the result window opens with the draw's request.
        Tap("UIRoot/lottery_sec_ui_window/draw_one");
        Assert.True(Open(TortaDorWindowEnum.lotteryResult_ui_window), m_output.ToString());
        Assert.True(HostTests.Wait(m_host, () => pack.GetItemByID(600001).num == stones + 1));
        Assert.Equal(gold, pack.GetMoney());
        // The next waits for its cooldown, so it is paid.
        Tap("UIRoot/lottery_sec_ui_window/draw_one");
        Assert.True(HostTests.Wait(m_host, () => pack.GetMoney() == gold - 1000), m_output.ToString());

        Tap("UIRoot/lottery_sec_ui_window/bg");
        Tap("UIRoot/lottery_ui_window/btn_diamond");
        Tap("UIRoot/lottery_sec_ui_window/tentimes_card/draw_ten");
        Assert.True(HostTests.Wait(m_host, () => pack.GetDiamond() == diamonds - 900), m_output.ToString());
        Assert.Equal(stones + 12, pack.GetItemByID(600001).num);

        // The soul box's draw is ten diamond draws at its price.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_sec_ui_window, false);
        Tap("UIRoot/lottery_ui_window/SoulBoxBtn");
        Assert.Equal("900", HostSession.Find("UIRoot/soulbox_ui_window/diamond_root/label_spenddiamond").GetComponent<UILabel>().text);
        Tap("UIRoot/soulbox_ui_window/startBtn");
        Assert.True(HostTests.Wait(m_host, () => pack.GetDiamond() == diamonds - 1800), m_output.ToString());
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.soulbox_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_ui_window, false);
    }

    [Fact]
    public void VipPagesShowEachLevelsRights()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true);
        Assert.True(Open(TortaDorWindowEnum.vip_ui_window));
        // Level 0 shows the first level's page, whose next is level 2.
        Assert.Equal("VIP2", HostSession.Find("UIRoot/vip_ui_window/label_vip_next").GetComponent<UILabel>().text);
        Tap("UIRoot/vip_ui_window/nextBtn");
        Assert.Equal(2, HostSession.Find("UIRoot/vip_ui_window/vipInfoRoot/ItemParent").transform.childCount);
        Assert.False(HostSession.Find("UIRoot/vip_ui_window/nextBtn").activeSelf);
        Assert.True(HostSession.Find("UIRoot/vip_ui_window/preBtn").activeSelf);
        // The gift of a level not reached leads to the charge page.
        Tap("UIRoot/vip_ui_window/price_enter");
        Assert.True(Open(TortaDorWindowEnum.charge__ui_window), m_output.ToString());
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge__ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, false);
    }

    // The top bar's diamond button (a tap its window checks first) opens the charge page; a pack bought
    // through the game's own purchase (CIAPSys.BuyIAP, as the Lua pack windows call it) asks the debug
    // platform's server order, which is refused: the error shows, no diamonds come.
    [Fact]
    public void RechargeFromTheTopBarIsRefusedAndAddsNoDiamonds()
    {
        int diamonds = PackSys.Instance.GetDiamond();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true);
        Tap("UIRoot/vip_ui_window/topBarRoot(Clone)/diamond/add_gold_btn");
        Assert.True(Open(TortaDorWindowEnum.charge__ui_window), m_output.ToString());
        Assert.Equal("300", HostSession.Find("UIRoot/charge__ui_window/scroll/ItemParent/DiamondItem1/ico_diamond1/Label").GetComponent<UILabel>().text);

        m_host.Run("lua WrapSys.Instance:CIAPSys_BuyIAP(3)", m_output);
        string refused = ((int)tortador.CS_ERRNO.ERRNO_PAY_ORDER_ERROR).ToString();
        Assert.True(HostTests.Wait(m_host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.error_ui_window)
            && HostSession.Find("UIRoot/error_ui_window/content").GetComponent<UILabel>().text.EndsWith(refused)), m_output.ToString());
        m_host.Frames(30);
        Assert.Equal(diamonds, PackSys.Instance.GetDiamond());
        Tap("UIRoot/error_ui_window/okbtn");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge__ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, false);
    }

    // The main window's first-recharge gift (as its Lua button calls it) opens vipcharge_sec_ui_window
    // (FristFlushGift) with the gift of ResAwarditemList 400010: its card's model and 5 stones; its charge
    // button goes to the charge page, and nothing is paid: the role stays without a first recharge.
    [Fact]
    public void FirstRechargeGiftShowsTheGiftAndGoesToTheChargePage()
    {
        VipSys.Instance.HandleMainVipGiftBtnClick();
        Assert.True(Open(TortaDorWindowEnum.vipcharge_sec_ui_window), m_output.ToString());
        Assert.Equal("5", HostSession.Find("UIRoot/vipcharge_sec_ui_window/price/item2/num").GetComponent<UILabel>().text);
        Assert.True(HostTests.Wait(m_host, () => HostSession.Find("UIRoot/vipcharge_sec_ui_window/cardModelRoot").transform.childCount == 1), "card model");
        Tap("UIRoot/vipcharge_sec_ui_window/btn_charge");
        Assert.True(Open(TortaDorWindowEnum.charge__ui_window), m_output.ToString());
        Assert.False(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.vipcharge_sec_ui_window));
        Assert.False(VipSys.Instance.IsEverFlush());
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge__ui_window, false);
    }

    // A gift bought in the store opens from the bag (btn_more, pricebag_ui_window): its contents come, shown in the
    // reward window.
    [Fact]
    public void GiftFromTheBagOpensIntoItsContents()
    {
        PackSys pack = PackSys.Instance;
        int stones = pack.GetItemByID(600001).num;
        Tap("mainCity3D_ui_window/storeLv1Root/storeLv1Btn");
        Assert.True(Open(TortaDorWindowEnum.store_ui_window));
        Tap("UIRoot/store_ui_window/canDragScrollView/ItemParent/3_storeItem");
        Tap("UIRoot/itemBuy_ui_window/BuyBtn");
        Assert.True(HostTests.Wait(m_host, () => pack.GetItemByID(700001).num == 1), m_output.ToString());
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, false);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true);
        m_host.Frames(5);
        Tap("UIRoot/pack_ui_window/ScrollView/packItem_0");
        Tap("UIRoot/pack_ui_window/btn_more");
        Assert.True(Open(TortaDorWindowEnum.pricebag_ui_window));
        Assert.Equal("stone", HostSession.Find("UIRoot/pricebag_ui_window/itemScrollRoot/0/name").GetComponent<UILabel>().text);
        Tap("UIRoot/pricebag_ui_window/okbtn");
        Assert.True(HostTests.Wait(m_host, () => pack.GetItemByID(600001).num == stones + 3), m_output.ToString());
        Assert.Equal(0, pack.GetItemByID(700001).num);
        // The reward window shows what came.
        Assert.True(Open(TortaDorWindowEnum.wancheng_ui_window), m_output.ToString());
        Assert.Equal("[ffe1ad]stone [05d300]x3", HostSession.Find("UIRoot/wancheng_ui_window/item_root/reward_item1/label_content").GetComponent<UILabel>().text);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, false);
    }

    // A weapon bag bought in the store opens from the bag's bags tab into its choice (price_select_ui_window):
    // the chosen weapon joins the gear, the bag goes.
    [Fact]
    public void WeaponBagFromTheBagGivesTheChosenWeapon()
    {
        int knives = EquipSys.Instance.GetUnEquipedEquipNum(809000);
        Tap("mainCity3D_ui_window/storeLv1Root/storeLv1Btn");
        Assert.True(Open(TortaDorWindowEnum.store_ui_window));
        Tap("UIRoot/store_ui_window/canDragScrollView/ItemParent/4_storeItem");
        Tap("UIRoot/itemBuy_ui_window/BuyBtn");
        Assert.True(HostTests.Wait(m_host, () => PackSys.Instance.GetItemByID(700002).num == 1), m_output.ToString());
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, false);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true);
        m_host.Frames(5);
        Tap("UIRoot/pack_ui_window/Container/tab/tab4/btn");
        List<zenrelin.ResItem> cells = (List<zenrelin.ResItem>)typeof(PackWindow).GetField("fillList", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window));
        Tap("UIRoot/pack_ui_window/ScrollView/packItem_" + cells.FindIndex(item => item.ID == 700002));
        Tap("UIRoot/pack_ui_window/btn_more");
        Assert.True(Open(TortaDorWindowEnum.price_select_ui_window), m_output.ToString());
        Assert.Equal("knife", HostSession.Find("UIRoot/price_select_ui_window/scrollRoot/clothes_show_item0/name").GetComponent<UILabel>().text);
        Tap("UIRoot/price_select_ui_window/scrollRoot/clothes_show_item0");
        Tap("UIRoot/price_select_ui_window/selectReqBtn");
        Assert.True(HostTests.Wait(m_host, () => EquipSys.Instance.GetUnEquipedEquipNum(809000) == knives + 1), m_output.ToString());
        Assert.True(HostTests.Wait(m_host, () => PackSys.Instance.GetItemByID(700002).num == 0));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, false);
    }

    // The new role's time-limited pack (the server's package list) lies in the role screen's gear bag; its
    // window (pricebag_ui_window) opens it: it leaves the gear bag, its two stones come.
    [Fact]
    public void TimeLimitedPackFromTheGearBagOpensIntoItsContents()
    {
        int stones = PackSys.Instance.GetItemByID(600001).num;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, true);
        m_host.Frames(5);
        Predicate<WeaponBagItem> pack = cell => cell.m_item != null && cell.m_item.ID == 700003;
        Tap("UIRoot/weapon_main_ui_window/packRoot/ScrollView_big/packItem_" + CWeaponBagItemViewMgr.m_currentView.m_bagItems.FindIndex(pack));
        Assert.True(Open(TortaDorWindowEnum.pricebag_ui_window), m_output.ToString());
        Tap("UIRoot/pricebag_ui_window/okbtn");
        Assert.True(HostTests.Wait(m_host, () => PackSys.Instance.GetItemByID(600001).num == stones + 2), m_output.ToString());
        Assert.True(HostTests.Wait(m_host, () => AwardItemSys.Instance.GetAwardItemGetTime(700003) == 0));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, false);
    }

    // The new role's random bag (ResItemsList 950002, type 12) in the role screen's gear bag opens
    // secret_case_ui_window (HandleRandomBagOpenWindow) on one of the two; its ok opens it (BAG_GIFT_USE):
    // the bag goes, its two stones come and the reward window shows them.
    [Fact]
    public void RandomBagFromTheGearBagOpensIntoItsContents()
    {
        int stones = PackSys.Instance.GetItemByID(600001).num;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, true);
        m_host.Frames(5);
        Tap("UIRoot/weapon_main_ui_window/packRoot/ScrollView_big/packItem_" + CWeaponBagItemViewMgr.m_currentView.m_bagItems.FindIndex(cell => cell.m_item != null && cell.m_item.ID == 950002));
        Assert.True(Open(TortaDorWindowEnum.secret_case_ui_window), m_output.ToString());
        Assert.Equal("1/2", HostSession.Find("UIRoot/secret_case_ui_window/case_open/choose_num/num").GetComponent<UILabel>().text);
        Tap("UIRoot/secret_case_ui_window/okbtn");
        Assert.True(Open(TortaDorWindowEnum.wancheng_ui_window), m_output.ToString());
        Assert.Equal(stones + 2, PackSys.Instance.GetItemByID(600001).num);
        Assert.Equal(1, PackSys.Instance.GetItemByID(950002).num);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, false);
    }

    // Short of gold, the not-enough window (opened from Lua) lists the ways to get it (ResCurrencyguideList).
    [Fact]
    public void NotEnoughGoldListsWhereToGetIt()
    {
        m_host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100000, \"\")", m_output);
        Assert.True(Open(TortaDorWindowEnum.money_notenough_ui_window), m_output.ToString());
        Transform cells = HostSession.Find("UIRoot/money_notenough_ui_window/scroll_view_root/ItemParent").transform;
        Assert.Equal("2", cells.Find("1_money_notenough_item/bg3/label").GetComponent<UILabel>().text);
        Assert.Equal("1", cells.Find("0_money_notenough_item/bg3/label").GetComponent<UILabel>().text);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, false);
    }
}
