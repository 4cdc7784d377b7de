using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StoreTests
{
    // A Samsung purchase as CIAPSys.BuyIAP starts it on that build (the pack remembered, paying set,
    // then its default case, SendMsgDiamonOrder with the build's id, asks the store; on this
    // standalone player SendBuyDiamond itself takes no store branch). The store stand-in answers "not paid" by name on
    // _GameRoot (BuyGoogleIabFail), and the game's own failure path (GameRoot -> CSDKData.HandlePurchase
    // -> CIAPSys.HandleBuyIAPCB(false)) ends the purchase and raises Charge_btn_Gray.
    [Fact]
    public void StorePurchaseEndsUnpaid()
    {
        string dir = Path.Combine(Path.GetTempPath(), "store" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Table"));
        File.WriteAllText(Path.Combine(dir, "Table/ResDiamondList.json"),
            "{\"list\":[{\"ID\":3,\"dl\":{\"ID\":3,\"ProductID\":\"gem\",\"perDayGive\":1,\"AZ\":{\"RMB\":6},\"IOS\":{\"RMB\":6}}}]}");
        string updatePath = ResourceSys.m_updatePath;
        CIAPSys prev = CIAPSys.Instance;
        try
        {
            SystemTests.WithGameRoot(() =>
            {
                ResourceSys.m_updatePath = dir + "/Table/";
                List<EEventType> got = new List<EEventType>();
                GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.Charge_btn_Gray, (id, p1, p2) => got.Add(id));
                GameObject go = new GameObject("CIAPSys");
                go.transform.parent = GameRoot.Instance.transform.Find("systemRoot");
                CIAPSys iap = go.AddComponent<CIAPSys>();
                iap.Init();
                Assert.NotNull(iap.GetDiamondByID(3));

                iap.m_lastBuyIAPID = 3;
                iap.m_isPaying = true;
                iap.SendMsgDiamonOrder((int)ENUM_SDK_PLATFORM.ESP_OverSea_SamSung);
                StandInPlayer.RunFrame();

                Assert.Equal(-1, iap.m_lastBuyIAPID);
                Assert.False(iap.m_isPaying);
                Assert.Equal(new List<EEventType> { EEventType.Charge_btn_Gray }, got);
            }, dir);
        }
        finally
        {
            ResourceSys.m_updatePath = updatePath;
            CIAPSys.Instance = prev;
        }
    }

    // The top bar's stamina button opens the stamina purchase (the not-enough window for 100010): three
    // in a row, each at its price (ResBuytimesList sys 3: 50, then 100), each giving 120 stamina.
    [Fact]
    public void StaminaIsBoughtThreeTimesInARow()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            int diamonds = PackSys.Instance.GetDiamond(), stamina = PhysicalPower.CreateInstance().getPhysical();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true);
            PveModesTests.Click(host, output, "UIRoot/vip_ui_window/topBarRoot(Clone)/physic_power/add_wood_btn");
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.BuyDiamond_ui_window)), output.ToString());
            int[] spent = { 50, 150, 250 };
            for (int i = 0; i < 3; i++)
            {
                PveModesTests.Click(host, output, "UIRoot/BuyDiamond_ui_window/Buy/Btn");
                Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetDiamond() == diamonds - spent[i]), output.ToString());
                Assert.True(HostTests.Wait(host, () => PhysicalPower.CreateInstance().getbyTime() == i + 1), output.ToString());
            }
            Assert.Equal(stamina + 360, PhysicalPower.CreateInstance().getPhysical());
        });
    }

    // The black store opens over the store while the bag holds store prizes (type 8: the start's five
    // stones, ResItemsList price 50) and sells them all in one batch: the stones go, their price in gold comes.
    [Fact]
    public void BlackStoreSellsTheStorePrizesForTheirPrice()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            int gold = PackSys.Instance.GetMoney();
            PveModesTests.Click(host, output, "mainCity3D_ui_window/storeLv1Root/storeLv1Btn");
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.blackstore_ui_window)), output.ToString());
            Assert.Equal("stonex5", HostSession.Find("UIRoot/blackstore_ui_window/window_1/item_root/item1/name").GetComponent<UILabel>().text);
            Assert.Equal("250", HostSession.Find("UIRoot/blackstore_ui_window/window_1/money/label3").GetComponent<UILabel>().text);
            PveModesTests.Click(host, output, "UIRoot/blackstore_ui_window/window_1/btn_ok");
            Assert.True(HostTests.Wait(host, () => !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.blackstore_ui_window)), output.ToString());
            Assert.Equal(gold + 250, PackSys.Instance.GetMoney());
            Assert.Equal(0, PackSys.Instance.GetItemByID(600001).num);
        });
    }

    // A role with no diamonds (the stand-in's plain start) draws ten: the draw is refused with its
    // errno, nothing is taken and no stone comes.
    [Fact]
    public void DrawWithTooLittleMoneyIsRefused()
    {
        Replies.ReadSettings(null);
        HostTests.InMainCity((host, output) =>
        {
            int stones = PackSys.Instance.GetItemByID(600001).num;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_ui_window, true);
            PveModesTests.Click(host, output, "UIRoot/lottery_ui_window/btn_diamond");
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.lottery_sec_ui_window)), output.ToString());
            PveModesTests.Click(host, output, "UIRoot/lottery_sec_ui_window/tentimes_card/draw_ten");
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.error_ui_window)
                && HostSession.Find("UIRoot/error_ui_window/content").GetComponent<UILabel>().text.EndsWith(
                ((int)tortador.CS_ERRNO.ERRNO_DIAMOND_LESS).ToString())), output.ToString());
            Assert.True(LotterySys.Instance.m_hasNetError);
            Assert.Equal(stones, PackSys.Instance.GetItemByID(600001).num);
            Assert.False(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.lotteryResult_ui_window));
        });
    }
}
