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
        string dir = Path.Combine(Path.GetTempPath(), "t3store" + Guid.NewGuid().ToString("N"));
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
}
