/*
 * Pops up a notice for a new equipment or bag item and offers one action on it. Callers set the
 * static state with SetEquipData or SetBagItem, each clearing the other, before opening.
 * InitWindowDetail then fills icon, quality, title, button text and stars from whichever is set.
 * The action button wears the equipment, prompts for weapon unlocking, or opens or uses the item
 * by its type, then closes the window. The window also closes itself when an OpenNewWin event
 * names the weapon main window, and closing clears the stored equipment and item.
 */
using tortador;
using UnityEngine;
using zenrelin;

public class NewWeaponGetUIWindow : WindowRoot
{
    /// <summary>
    /// Static so it can be set before the window opens. Both setters leave at most one of m_ed and
    /// m_bi set, and m_ed is checked first wherever both are read.
    /// </summary>
    static EquipData m_ed = null;
    static BagItem m_bi = null;

    Transform m_titleTrans;
    Transform m_btnLabelTrans;
    static EquipPos m_pos = EquipPos.None;

    public static void SetEquipData(EquipData ed, EquipPos pos)
    {
        m_ed = ed;
        m_pos = pos;
        m_bi = null;
    }

    public static void SetBagItem(BagItem bi)
    {
        m_bi = bi;
        m_ed = null;
        m_pos = EquipPos.None;
    }

    /// <summary>
    /// Returns null after the window closes, since closing clears the item.
    /// </summary>
    public static BagItem GetBagItem()
    {
        return m_bi;
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 95, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            m_ed = null;
            m_bi = null;
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();

        // The first event argument is unboxed as a TortaDorWindowEnum, and only the weapon main
        // window closes this popup.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.OpenNewWin, (eventID, p1, p2) =>
        {
            var winENum = (TortaDorWindowEnum)p1;
            if (winENum == TortaDorWindowEnum.weapon_main_ui_window)
            {
                InitWindow(false);
            }
        });
    }

    void SetUIElement()
    {
        m_titleTrans = GetTrans("title");
        m_btnLabelTrans = GetTrans(GetTrans("btn2"), "label");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "closebtn":
                OnCloseBtnClicked();
                break;
            case "btn2":
                OnBtn2Clicked();
                break;
        }
    }

    void InitWindowDetail()
    {
        Transform trans_icon = GetTrans("ico");
        Transform trans_quality = GetTrans("quality");
		Transform startTrans = GetTrans("label_star");
		
        // Equipment shows its star label when star > 0, while bag items always hide it.
        if (m_ed != null)
        {
            LoadIcon(trans_icon, m_ed.m_tableData.icon);
            SetQulity(trans_quality, m_ed.m_tableData.quality);
            SetLabel(m_titleTrans, TextData.GetText(103054));
            SetLabel(m_btnLabelTrans, TextData.GetText(2303));
            SetActive(startTrans, m_ed.m_tableData.star > 0);
            SetLabel(startTrans, GetEquipStarText(m_ed.m_tableData.star));
        }
        else if (m_bi != null)
        {
            ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(m_bi.id) as ResItem;
            // An item ID missing from the item list leaves the widgets as they were.
            if (item == null) return;
            
            LoadIcon(trans_icon, item.icon);
            SetQulity(trans_quality, item.quality);
			
			SetLabel(m_titleTrans, TextData.GetText(103055));
            SetLabel(m_btnLabelTrans, TextData.GetText(2925));
			SetActive(startTrans, false);
        }
    }

    void OnCloseBtnClicked()
    {
        // Only the close button clears EquipSys's pending reminder items; the action button does
        // not.
        EquipSys.Instance.ClearNeedRemindItem();
        InitWindow(false, 0);
    }

    void OnBtn2Clicked()
    {
        if (m_ed != null)
        {
            // On the wear reply, WeaponChange is raised only for the main weapon slot, then the
            // weapon window is refreshed and the next reminder checks run.
            if (EquipSys.Instance.CheckCanWearEquip(m_ed, m_pos))
            {
                EquipSys.Instance.ReqWearEquip(m_ed, m_pos, (msg) =>
                {
                    if (m_pos == EquipPos.MainWeapon)
                    {
                        EventSys.Instance.AddEvent(EEventType.WeaponChange, null, null);
                    }
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
                    if (!EquipSys.Instance.CheckHasBetterEquip())
                    {
                        EquipSys.Instance.CheckHasCanUseItem();
                    }
                });
            }
            else
            {
                //提示弹窗
                if (!EquipSys.Instance.CheckHasUnlockWeapon(m_ed))
                {
                    // For a weapon not yet unlocked, the error dialog is set up through its static
                    // fields, and confirming it opens the unlock window for this equipment and
                    // slot.
                    HandleErrorWindow.m_yesTextID = 4213;
                    HandleErrorWindow.m_contentID = 100006;
                    // Copied into a local so the confirm callback still has the equipment after
                    // m_ed is cleared when this window closes.
                    EquipData unlockED = m_ed;
                    HandleErrorWindow.m_okCallBack = (p1, p2) =>
                    {
                        WeaponUnlockUIWindow.SetData(unlockED, m_pos);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_unlock_ui_window, true, 0, "");
                    };
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1, "");
                }
                // For equipment, the better-equipment check runs first and the usable-item check
                // only when it finds nothing; the bag-item branch uses the reverse order.
                if (!EquipSys.Instance.CheckHasBetterEquip())
                {
                    EquipSys.Instance.CheckHasCanUseItem();
                }
            }
        }
        else if (m_bi != null)
        {
            ResItem itemData = ResourceSys.Instance.GetEntry<ResItemsList>(m_bi.id) as ResItem;
            if (itemData == null) return;
            if (itemData.type == 11 || itemData.type == 19) //礼包
            {
                HandlePriceBagWindow.InitData(itemData, null, true, m_bi.gettime, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 0, "");
            }
            else if (itemData.type == 12) // 随机宝箱
            {
                HandleRandomBagOpenWindow.OpenRandomBagOpenWindow(m_bi.id);
            }
            else if (itemData.type == 23)  // 红包
            {
                HandleHongbaoOpenWindow.OpenHongbaoWindow(m_bi.id);
            }
            else if (itemData.type == 13 || itemData.type == 33) //  直接使用的宝箱
            {
                // Requests use of exactly one of the item. On reply, the weapon window is
                // refreshed and a tip built from the item's first attr value is shown.
                CSPackageBody package = new CSPackageBody();
                package.bagGiftUseReq = new CSBagGiftUseReq();
                package.bagGiftUseReq.id = m_bi.id;
                package.bagGiftUseReq.num = 1;

                CNetSys.Instance.SendNetMsg(CS_CMD.CGBAGGIFTUSEREQ, package, msg =>
                {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);

                    WindowRoot.ShowTips(TextData.GetText(2949, itemData.attr[0].ToString()));
                });
            }
            else if (itemData.type == 14)
            {
                // Opens the weapon selection for this item, passing the count held in the bag.
                HandleWeaponSelectPriceBag.OpenWeaponSelectPriceBagWin(m_bi.id, false, m_bi.num);
            }
            if (!EquipSys.Instance.CheckHasCanUseItem())
            {
                EquipSys.Instance.CheckHasBetterEquip();
            }
        }
        // Every path ends by closing this window, which clears m_ed and m_bi, so callbacks that
        // run later must not read them.
        InitWindow(false, 0);
    }
}
