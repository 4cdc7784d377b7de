using System;
using System.IO;
using System.Threading;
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
            Replies.ReadSettings(Path.Combine(HostSession.FindAssets(), "../../stubs/GameServer/newrole.txt"));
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
    public void StoreBuyTakesThePriceAndGivesTheGoods()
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
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, false);
    }

    [Fact]
    public void LotteryDrawsFreeThenWithGoldThenTenWithDiamonds()
    {
        PackSys pack = PackSys.Instance;
        int gold = pack.GetMoney(), diamonds = pack.GetDiamond(), stones = pack.GetItemByID(600001).num;
        Tap("mainCity3D_ui_window/jiuguanBtn");
        Assert.True(Open(TortaDorWindowEnum.lottery_ui_window), m_output.ToString());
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
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_sec_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_ui_window, false);
    }
}
