/*
 * Shows a confirmation window for buying one store item and sends the purchase request. Opening
 * the window reads the selected store item from the UI temp data pool and fills in its icon, name,
 * level, owned count, properties, description and VIP-discounted price. The buy button compares
 * the player's currency against the discounted price. If the player has too little, it hands off
 * to a per-currency shortage handler. Otherwise it sends a shop-buy request, and on either reply
 * it raises the store-buy event with the result and closes the window.
 */
using System;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleStroeItemBuyWindow : WindowRoot
{
    /// <summary>
    /// Set each time the window opens and read later by HandleBuy and its reply callbacks, so a
    /// purchase needs an earlier open.
    /// </summary>
    private StoreSys.StoreItem m_storeItem;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);

        base.InitWindow(open, state);

        // Closing skips reading the temp data pool, so m_storeItem keeps the item from the last
        // open.
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetLabel(GetTrans("BuyBtn"), TextData.GetText(EnumText.ET_StoreSureBuy));
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // A click that fails this check returns here, and neither the base handler nor the buttons
        // below see it.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;

        switch (name)
        {
            case "btnClose":
                // Closes through InitWindow with open false, so the item details are not rebuilt.
                InitWindow(false);
                break;

            case "BuyBtn":
                HandleBuy();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 初始化窗口细节
    /// </summary>
    void InitWindowDetail()
    {
        // The cast needs a StoreSys.StoreItem to be stored under ETD_StoreSelectItem before the
        // window opens.
        m_storeItem = (StoreSys.StoreItem)UITempDataPool.GetData(EnumUITempData.ETD_StoreSelectItem);

        var item = m_storeItem.m_item;

        LoadIcon(GetTrans("itemIcon"), item.icon);
        SetItemQulity(GetTrans("level"), item);
        CheckGemIsCanShow(GetTrans("itemIcon"), item, true, GetTrans("itemIcon"));

        SetLabel(GetTrans("name"), item.name);
        if (item.type == (int)EnumItemType.ET_Equip)
        {
            SetActive(GetTrans("lv"), true);
            int itemlv = item.equiplevel;
            int playerlv = GameRoot.GetGameSystem<CAccMgr>().Level;
            // Picks the level text by whether the player meets the equip level. For example, an
            // item at level 30 and a player at level 25 get the ET_ItemLabelLv1 text.
            if (playerlv >= itemlv)
            {
                SetLabel(GetTrans("lv"), TextData.GetText(EnumText.ET_ItemLabelLv, item.equiplevel.ToString()));
            }
            else
            {
                SetLabel(GetTrans("lv"), TextData.GetText(EnumText.ET_ItemLabelLv1, item.equiplevel.ToString()));
            }
        }
        else
        {
            SetActive(GetTrans("lv"), false);
        }

        SetItemOwnLable(GetTrans("num"), PackSys.CreateInstance().GetItemByID(item.ID).num);

        // An empty property text hides the property and normal description labels and shows the
        // description in miaoshu_noshuxing instead. Both branches turn the literal "\n" sequences
        // in the description into real line breaks.
        if (GetItemPPLabel(item, (int)EnumBagPpPos.EBPP_Detail, 0) == "")
        {
            SetActive(GetTrans("shuxing"), false);
            SetActive(GetTrans("miaoshu"), false);
            SetActive(GetTrans("miaoshu_noshuxing"), true);

            SetLabel(GetTrans("miaoshu_noshuxing"), item.describe.Replace("\\n", "\n"), PackSys.CreateInstance().GetItemByID(item.ID).num.ToString());
        }
        else
        {
            SetActive(GetTrans("shuxing"), true);

            SetActive(GetTrans("miaoshu"), true);
            SetActive(GetTrans("miaoshu_noshuxing"), false);

            SetLabel(GetTrans("shuxing"), GetItemPPLabel(item, (int)EnumBagPpPos.EBPP_Detail, 0));
            SetLabel(GetTrans("miaoshu"), item.describe.Replace("\\n", "\n"), PackSys.CreateInstance().GetItemByID(item.ID).num.ToString());
        }

        LoadIcon(GetTrans("currencyIcon"), m_storeItem.m_currencyItem.icon1);
        int haveNum = PackSys.CreateInstance().GetItemByID(m_storeItem.m_currencyItem.ID).num;
        // The shown price is floored after the VIP discount. For example, 100 × 0.85 shows 85, and
        // 99 × 0.85 = 84.15 shows 84.
        SetPrice(GetTrans("price"), Mathf.FloorToInt((m_storeItem.m_price) * StoreSys.GetVIPDiscount(m_storeItem.m_shopID)), haveNum);

        SetLabel(GetTrans("price_label"), TextData.GetText(EnumText.ET_StoreBuyNum, m_storeItem.m_num.ToString()));
    }

    /// <summary>
    /// 处理购买
    /// </summary>
    void HandleBuy()
    {
        int haveNum = PackSys.CreateInstance().GetItemByID(m_storeItem.m_currencyItem.ID).num;
        // If the owned currency is below the discounted price, no request is sent and only the
        // shortage handler runs.
        if (haveNum < (m_storeItem.m_price) * StoreSys.GetVIPDiscount(m_storeItem.m_shopID))
        {
            HandleNotEnough(m_storeItem.m_currencyItem.ID);
            return;
        }

        CSPackageBody msg = new CSPackageBody();
        msg.ShopBuyItemReq = new CSShopBuyItemReq();
        // The request names the slot index, the shop and the item ID taken from the stored item.
        msg.ShopBuyItemReq.index = m_storeItem.m_index;
        msg.ShopBuyItemReq.shopid = m_storeItem.m_shopID;
        msg.ShopBuyItemReq.itemid = m_storeItem.m_item.ID;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHOP_BUYITEM, msg,
            (tortador.SCPackage pack) =>
            {
                // On success the event carries true and the slot index. The window then plays the
                // buy sound, closes and cancels the Module58 guide step.
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_StoreBuyItem, true, m_storeItem.m_index);
                PlayUISound(EnumUISounds.ES_Buy);
                InitWindow(false);

				NewPlayerGuideSys.Instance.CancelGuide( NewPlayerGuideModuleType.Module58, false );
            },
            () =>
            {
                // On failure the same event is raised with false, and the window closes without a
                // sound.
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_StoreBuyItem, false, m_storeItem.m_index);
                InitWindow(false);
            }, true, false, true);
    }

    /// <summary>
    /// 处理材料不足
    /// </summary>
    void HandleNotEnough(int ID)
    {
        // Compares the ID with each configured currency ID in order and runs the first matching
        // handler. An ID that matches none of them does nothing.
        if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
        {
            HandleCoinNotEngough();
        }
        else if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_DiamondID))
        {
            HandleDiamondNotEngough();
        }
        else if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_ArenaCoinID))
        {
            HandleArenaCoinNotEnough();
        }
        else if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_ExpeditionCoinID))
        {
            HandleExceptionCoinNotEnough();
        }
        else if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_GuildMedalID))
        {
            HandleGuildMedalNotEnough();
        }
        else if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_Petal))
        {
            HandlePetalNotEnough();
        }
        else if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_ZhuanpanJifen))
        {
            HandleZhuanpanJifenNotEnough();
        }
        else if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_RTPvpServer))
        {
            HandleRTPvpRongYuNotEnough();
        }
        else if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_RTPvp1V1Server))
        {
            HandleRTPvp1V1LadderNotEnough();
        }
        else if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_CardMeterialCurrency))
        {
            HandleCardMeterialCurrencyNotEnough();
        }
        else if (ID == (int)ConstantsData.GetValue(EnumConstants.EC_DuoBaoJiFen))
        {
            HandleDuoBaoJifenNotEnough();
        }
    }
}
