/// <summary>
/// Shows a popup listing pack items of one type and sells all of them in one request. On open,
/// InitWindowDetail fills m_itemList sorted by value, highest first. It then picks one of three
/// layouts by item count and calls InitItemRoot, which fills one slot per item and shows the total
/// sale price. The list and the chosen layout root are shared between these steps. On OK, every
/// listed item is sent for sale at its full held quantity, and the window closes when the response
/// arrives.
/// </summary>
public class HandleStorePopupWindow : WindowRoot
{
    /// <summary>
    /// Filled by InitWindowDetail on each open; the same list drives both the displayed slots and
    /// the sell request, so what is sold matches what was shown.
    /// </summary>
    private System.Collections.Generic.List<zenrelin.ResItem> m_itemList = null;
    /// <summary>
    /// Root of the layout in use; InitItemRoot finds the item slots and the money label under it.
    /// </summary>
    private UnityEngine.Transform m_storeTrans = null;
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        // Content is rebuilt only on open; closing leaves m_itemList and m_storeTrans as they
        // were.
        if (open)
        {
            this.InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The same text entry goes on the OK label of all three layouts, since any one of them may
        // be the one shown.
        this.SetLabelVN("window_1/btn_ok/label_ok", 51);
        this.SetLabelVN("window_2/btn_ok/label_ok", 51);
        this.SetLabelVN("window_3/btn_ok/label_ok", 51);
    }

    protected override void HandleWidgetClick(UnityEngine.GameObject gb)
    {
        // A click rejected here is dropped before the base handler runs.
        if (!this.CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string goName = gb.name;
        switch (goName)
        {
            case "bgBtn":
            case "btn_close":
                {
                    this.InitWindow(false, 0);
                    break;
                }

            case "btn_ok":
                {
                    // With nothing listed, no request is sent and the window stays open.
                    if (this.m_itemList.Count == 0)
                    {
                        return;
                    }

                    tortador.CSPackageBody requestBody = new tortador.CSPackageBody();
                    requestBody.bagBatchSellReq = new tortador.CSBagBatchSellReq();
                    for (int i = 0; i < this.m_itemList.Count; i++)
                    {
                        tortador.BagItem item = new tortador.BagItem();
                        item.id = this.m_itemList[i].ID;
                        // Quantity is read from PackSys at click time, so every held unit of each
                        // item is included, not just one.
                        item.num = PackSys.CreateInstance().GetItemByID(this.m_itemList[i].ID).num;
                        requestBody.bagBatchSellReq.items.Add(item);
                    }

                    // The window closes only from the first callback; the second callback is empty
                    // and leaves it open.
                    WindowRoot.SendNetRequest(tortador.CS_CMD.CS_CMD_BAG_BATCH_SELL, requestBody, (tortador.SCPackage msg) =>
                    {
                        this.InitWindow(false, 0);
                    }, () =>
                    {
                    }, true, false, true);
                    break;
                }
        }
    }

    private void InitWindowDetail()
    {
        this.m_itemList = PackSys.CreateInstance().GetItemByType(8);
        // The comparer returns y minus x, so larger values come first: x.value 5 and y.value 9
        // give 4, and y sorts before x.
        this.m_itemList.Sort((zenrelin.ResItem x, zenrelin.ResItem y) =>
        {
            return y.value - x.value;
        });
        if (this.m_itemList == null || this.m_itemList.Count == 0)
        {
            return;
        }

        // Layout by count: 1–2 items use window_1, 3–4 use window_2 and 5–6 use window_3. For
        // example, 3 items select window_2. Any other count leaves m_storeTrans null and nothing
        // more is shown.
        if (this.m_itemList.Count > 0 && this.m_itemList.Count <= 2)
        {
            this.m_storeTrans = this.GetTrans("window_1");
        }
        else if (this.m_itemList.Count >= 3 && this.m_itemList.Count <= 4)
        {
            this.m_storeTrans = this.GetTrans("window_2");
        }
        else if (this.m_itemList.Count >= 5 && this.m_itemList.Count <= 6)
        {
            this.m_storeTrans = this.GetTrans("window_3");
        }
        else
        {
            this.m_storeTrans = null;
        }

        if (this.m_storeTrans == null)
        {
            return;
        }

        string name = this.m_storeTrans.name;
        // Exactly one of the three layout roots stays active, matched by the name of the root
        // picked above.
        switch (name)
        {
            case "window_1":
                {
                    this.SetActive(this.GetTrans("window_1"), true);
                    this.SetActive(this.GetTrans("window_2"), false);
                    this.SetActive(this.GetTrans("window_3"), false);
                    break;
                }

            case "window_2":
                {
                    this.SetActive(this.GetTrans("window_1"), false);
                    this.SetActive(this.GetTrans("window_2"), true);
                    this.SetActive(this.GetTrans("window_3"), false);
                    break;
                }

            case "window_3":
                {
                    this.SetActive(this.GetTrans("window_1"), false);
                    this.SetActive(this.GetTrans("window_2"), false);
                    this.SetActive(this.GetTrans("window_3"), true);
                    break;
                }
        }

        this.InitItemRoot(this.m_itemList.Count);
    }

    private void InitItemRoot(int index)
    {
        // Sums unit price times held count per item; price 50 with 3 held adds 150.
        int totalSellMoney = 0;
        for (int i = 0; i < this.m_itemList.Count; i ++)
        {
            // Slots are named item1, item2 and so on under item_root, so list index i maps to
            // "item" + (i + 1).
            UnityEngine.Transform oneItem = this.m_storeTrans.Find("item_root").Find("item" + (i + 1));
            this.SetActive(oneItem, true);
            this.SetSprite(oneItem.Find("ico"), this.m_itemList[i].icon);
            this.SetItemQulity(oneItem.Find("quality"), this.m_itemList[i]);
            this.SetLabel(oneItem.Find("name"), TortaDorTools.AssembleStr(new object[] { this.m_itemList[i].name, "x", PackSys.CreateInstance().GetItemByID(this.m_itemList[i].ID).num }));
            totalSellMoney += this.m_itemList[i].price * PackSys.CreateInstance().GetItemByID(this.m_itemList[i].ID).num;
        }

        // For an odd count the slot after the last filled one is hidden; 3 items in window_2 fill
        // item1 to item3 and hide item4.
        int moudle = index % 2;
        if (moudle > 0)
        {
            this.SetActive(this.m_storeTrans.Find("item_root").Find("item" + (index + 1)), false);
        }

        // Totals below 100000 show as plain numbers; larger totals are shortened in one of the
        // formats below.
        if (totalSellMoney < 100000)
        {
            this.SetLabel(this.m_storeTrans.Find("money").Find("label3"), totalSellMoney);
        }
        else if (LocalSys.Instance.IsSMT())
        {
            if (LocalSys.Instance.Language == EnumLocalLanguage.en)
            {
                // Integer division drops the remainder: 123456 shows as "123k".
                this.SetLabel(this.m_storeTrans.Find("money").Find("label3"), string.Concat((totalSellMoney / 1000), "k"));
            }
            else
            {
                // Divides by 10000 with integer division and appends text entry 400140; 250000
                // shows as 25 followed by that text.
                this.SetLabel(this.m_storeTrans.Find("money").Find("label3"), string.Concat((totalSellMoney / 10000), TextData.GetText(400140)));
            }
        }
        else
        {
            // Outside the IsSMT case, large totals are formatted by GetShowNumber.
            this.SetLabel(this.m_storeTrans.Find("money").Find("label3"), this.GetShowNumber(totalSellMoney));
        }
    }
}
