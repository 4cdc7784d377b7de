/*
 * Runs a shop window that shows one store from StoreSys at a time, picked by the integer state
 * passed to InitWindow. InitStore loads that store and fills in the VIP discount banner, the
 * currency and refresh-cost labels, and the item cells. It uses a fixed grid when the shop sells 6
 * items and a draggable scroll view otherwise. Clicking a cell puts the chosen item in
 * UITempDataPool and opens the buy window, and the purchase result comes back through the
 * UI_Msg_StoreBuyItem event. Refreshing the shop and switching to the next or previous store both
 * send CS_LOGIC_CMD_SHOP_PAYUPDATA and then reopen store_ui_window with the target type, which
 * runs InitStore again. InitStore sets m_currentStore, m_currentStoreType and m_currShopDiscount,
 * and the item setup and click handlers read them, so it must run first.
 */
using System.Collections.Generic;
using tortador;
using UnityEngine;

public class HandleStoreWindow : TopBarRoot
{
    /// <summary>
    /// Serves two purposes: it is the prefab asset name loaded in CreateWindow, and it is the
    /// suffix of every cell name set in InitStoreItem ("&lt;index&gt;_storeItem").
    /// HandleWidgetClick maps any object whose name contains it to the buy case.
    /// </summary>
    private const string m_storeItemName = "storeItem";

    /// <summary>
    /// Used only when the shop's sellnum is 6, with m_cantstoreScale. It is created on the first
    /// InitStore that needs it and reused afterwards.
    /// </summary>
    private TortaDorScollView m_canntDragScrollView;
    /// <summary>
    /// Used for every other sellnum. It is built from m_canDragCSC on first use and reused
    /// afterwards.
    /// </summary>
    private TortaDorScollView m_canDragScrollView;

    /// <summary>
    /// Holds the single construct added in CreateWindow, which pairs the item prefab with
    /// m_storeScale.
    /// </summary>
    private List<CScrollConstruct> m_canDragCSC = new List<CScrollConstruct>();

    private GameObject m_storeItem;
    private StoreSys.Store m_currentStore;
    private StoreSys.EnumStoreType m_currentStoreType;
    private int m_currentStoreIndex;
    /// <summary>
    /// CreateWindow may lower x to 0.2 for some locales before the construct is added. Vector2 is a
    /// struct, so the construct receives whatever value it has at that moment.
    /// </summary>
    private Vector2 m_storeScale = new Vector2(0.5f, -10f);
    private Vector2 m_cantstoreScale = new Vector2(186f, 205f);

    private TweenAlpha DialogeTweenAlpha;

    /// <summary>
    /// Makes sure SelfAdaptScale runs on the draggable view only once per window instance, even
    /// though InitWindowDetail runs on every open.
    /// </summary>
    private bool m_adaptFlag;

    /// <summary>
    /// Price multiplier from StoreSys.GetVIPDiscount, where 1.0 means full price. InitStore sets
    /// it, InitShopDiscount reads it for the banner, and InitStoreItem multiplies item prices by
    /// it.
    /// </summary>
    private float m_currShopDiscount = 1.0f;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            // InitStore may start InvokeRepeating for UpdateDispearTime again. Without cancelling
            // first, every reopen would stack one more repeating countdown.
            CancelInvoke();
            InitWindowDetail(state);

            // m_currentStoreType has just been set by InitWindowDetail → InitStore, so the
            // red-point event matches the store that was opened.
            if (m_currentStoreType == StoreSys.EnumStoreType.EST_Lv2)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, false);
            }
            else if (m_currentStoreType == StoreSys.EnumStoreType.EST_SoulStone)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RonglianluRedpoint, false);
                StoreSys.Instance.SetNeedTipSoulShop(false);
            }
            else if (m_currentStoreType == StoreSys.EnumStoreType.EST_Lv1)
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, false);
            }
        }
        else
        {
            // Closing stops the disappear countdown and broadcasts UI_Msg_CloseStoreWindow.
            CancelInvoke();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_CloseStoreWindow, false);
        }
    }

    /// <summary>
    /// Loads the item prefab and builds the scroll construct from it. It also hooks the dialog fade
    /// so the bubble hides itself and registers the handler that receives purchase results.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetLabel(GetTrans("label_refresh"), TextData.GetText(EnumText.ET_StoreRefresh));

        m_storeItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_storeItemName, RessStorgeType.RST_Never);

        // For the listed regions combined with the listed languages, the x of m_storeScale drops
        // from 0.5 to 0.2. This must happen before the Add below, because the construct takes a
        // copy of the value.
        if ((LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea()) && (MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TR || LocalSys.Instance.Language == EnumLocalLanguage.ru || LocalSys.Instance.IsArab))
        {
            m_storeScale.x = 0.2f;
        }

        m_canDragCSC.Add(new CScrollConstruct(m_storeItem, m_storeScale));

        DialogeTweenAlpha = GetTrans("dialogeRoot").GetComponent<TweenAlpha>();
        // When the fade started by InitDialogue finishes, the bubble root is deactivated, so each
        // bubble disappears on its own.
        DialogeTweenAlpha.onFinished.Add(new EventDelegate(delegate ()
        {
            SetActive(GetTrans("dialogeRoot"), false);
        }));

        // p1 and p2 are unboxed as bool and int. A sender passing other types would raise
        // InvalidCastException inside this handler.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_StoreBuyItem, (eventID, p1, p2) =>
        {
            HandleBuyResult((bool)p1, (int)p2);
        });
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Every click passes through CheckBtnCanClick first; a rejected click does nothing
        // further.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        // "helpBtn" gets store-specific handling only in the Booty and ZhuanpanJifen stores. Those
        // branches return before base.HandleWidgetClick runs; in other stores the click falls
        // through to the base class.
        if (m_currentStoreType == StoreSys.EnumStoreType.EST_Booty && gb.name == "helpBtn")
        {
            // The help window reads these static fields, so they are filled before the window is
            // opened.
            HandleHelpInfoWindow.m_title = TextData.GetText(100472);
            HandleHelpInfoWindow.m_content = TextData.GetText(100473);
            HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true);
            return;
        }
        else if (m_currentStoreType == StoreSys.EnumStoreType.EST_ZhuanpanJifen && gb.name == "helpBtn")
        {
            HandleHelpInfoWindow.m_title = TextData.GetText(2115);
            HandleHelpInfoWindow.m_content = TextData.GetText(2116);
            HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true);
            return;
        }

        base.HandleWidgetClick(gb);

        // Cells are named like "3_storeItem", so the name is collapsed to the constant for the
        // switch. The original gb still goes to HandleBuyItem, which needs the index prefix.
        string name = gb.name;
        if (name.Contains(m_storeItemName))
        {
            name = m_storeItemName;
        }


        switch (name)
        {
            case "btn_refresh":
                HandleRefreshBtn();
                break;
            case "ico_monkey":
                InitDialogue();
                break;
            case m_storeItemName:
                HandleBuyItem(gb);
                break;
            case "back_btn":
                OnBackClicked();
                break;
            case "rightBtn":
                HandleNext(true);
                break;
            case "leftBtn":
                HandleNext(false);
                break;
            default:
                break;
        }
    }
    private void OnBackClicked()
    {
    }
    /// <summary>
    /// Reloads the current store's data on focus without resetting the scroll position (resetPos
    /// false), so the list stays where the player left it.
    /// </summary>
    protected override void OnFucus()
    {
        base.OnFucus();
        InitStore((int)m_currentStoreType,false);
    }

    private void AdaptScrollView()
    {
        if (!m_adaptFlag)
        {
            Transform trans = GetTrans("canDragScrollView");
            SelfAdaptScale(trans, AdaptType.none, AdaptType.none, AdaptType.none, AdaptType.normal);
            m_adaptFlag = true;
        }
    }

    /// <summary>
    /// Order matters: the view is adapted and visibility reset before InitStore fills the cells.
    /// InitStore may close the window if the store is missing, yet the top bar and popup steps
    /// below still run afterwards.
    /// </summary>
    private void InitWindowDetail(int state)
    {

        AdaptScrollView();

        InitTransState();

        InitStore(state, true);

        InitTopBar();

        InitPopupWindow();
    }

    /// <summary>
    /// SetAllActive shows every child first, so anything hidden by earlier code (dialog, arrows,
    /// cut marks) starts from a known state. The refresh button is ungreyed here because the
    /// refresh request greys it while it is pending.
    /// </summary>
    private void InitTransState()
    {
        SetAllActive(m_currentTrans);
        SetActive(GetTrans("dialogeRoot"), false);

        // Both arrows appear or hide together, depending on whether StoreSys reports another store
        // to move to.
        if (StoreSys.Instance.CheckCanGoNext())
        {
            SetActive(GetTrans("rightBtn"), true);
            SetActive(GetTrans("leftBtn"), true);
        }
        else
        {
            SetActive(GetTrans("rightBtn"), false);
            SetActive(GetTrans("leftBtn"), false);
        }

        SetGray(GetTrans("btn_refresh"), false);
        SetClickable(GetTrans("btn_refresh"), true);
    }

    /// <summary>
    /// true_discount is the price multiplier; times 10 gives it in tenths, e.g. 0.5 → 5. At 10 or
    /// above (no discount) the superVIP banner is hidden and nothing else is set.
    /// </summary>
    private void InitShopDiscount(float true_discount)
    {
        float discount = true_discount * 10;
        Transform superVIP = GetTrans("superVIP");
        if (discount >= 10)
        {
            SetActive(superVIP, false);
            return;
        }
        SetActive(superVIP, true);

        Transform label_ack = GetTrans(superVIP, "tips");
        SetLabel(label_ack, "[05d300]" + TextData.GetText(2061, VipSys.Instance.GetVipLv().ToString()));

        if (LocalSys.Instance.IsMIRALIO)
        {
            SetActive(GetTrans(superVIP, "discount"), false);
            // For MIRALIO, the tenths value is cast to int before scaling, so 8.5 shows as "80%".
            SetLabel(GetTrans(superVIP, "desc"), TextData.GetText(2060, ((int)discount * 10).ToString() + "%"));
        }
        else
        {
            // For Japanese the shown number becomes the part taken off rather than the part paid,
            // e.g. 8 → 2, 5 → 5.
            if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
            {
                SetActive(superVIP, true);
                discount = 10 - discount;
            }

            SetLabel(GetTrans(superVIP, "discount"), discount.ToString());

            // A whole number of tenths and a fractional one fill the desc label differently. The
            // "discount" child still shows the number itself.
            if (discount - Mathf.Floor(discount) == 0)
            {
                SetLabel(GetTrans(superVIP, "desc"), TextData.GetText(2060, "   "));
            }
            else
            {
                SetLabel(GetTrans(superVIP, "desc"), TextData.GetText(2060), "   .   ");
            }
        }

        // For these languages desc is overwritten with the percentage off, (10 − discount) × 10,
        // e.g. 8 → "20%", and the separate discount number is hidden. Arabic builds a single
        // assembled string; the others pass the percentage as a separate argument.
        if (MultilingualSys.Instance.GetLang() == LangEnum.TH || MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TR || LocalSys.Instance.IsArab)
        {
           string showStr = ((10 - discount) * 10).ToString() + "%";
            if (LocalSys.Instance.IsArab)
            {
                showStr = TortaDorTools.AssembleStr(TextData.GetText(2060, ""), showStr);
                SetLabel(GetTrans(superVIP, "desc"), showStr);             
            }
            else
            {
                SetLabel(GetTrans(superVIP, "desc"), TextData.GetText(2060), showStr);
            }
            SetActive(GetTrans(superVIP, "discount"), false);
        }
        else
        {
            SetActive(GetTrans(superVIP, "discount"), true);
        }
    }

    private void InitStore(int state, bool resetPos)
    {
        // The window state doubles as the store type, so any caller opening store_ui_window must
        // pass a StoreSys.EnumStoreType cast to int.
        m_currentStoreType = (StoreSys.EnumStoreType)state;
        m_currentStore = StoreSys.Instance.GetStoreByType(m_currentStoreType);

        // If StoreSys has no store of this type, a tip is shown and the window closes itself.
        // m_currentStoreType keeps the requested value.
        if (m_currentStore == null)
        {
            WindowRoot.ShowTips(1192100);
            InitWindow(false);
            return;
        }

        // Saved so HandleNext can ask StoreSys for the neighbouring store type.
        m_currentStoreIndex = StoreSys.Instance.GetCurrentIndex(m_currentStoreType);

        m_currShopDiscount = StoreSys.GetVIPDiscount(m_currentStore.m_shop.ID.shop);

        InitShopDiscount(m_currShopDiscount);

        SetLabel(GetTrans("winTtile"), m_currentStore.m_name);

        SetLabel(GetTrans("label_title_below"), m_currentStore.m_nextRefreshTimeStr);

        // A nonzero disappear time starts a countdown that fires at once and then every 0.9 s
        // until CancelInvoke in InitWindow stops it. OnFucus also calls InitStore, so each focus
        // starts one more repeat of this countdown.
        if (m_currentStore.m_dispearTime != 0)
        {
            InvokeRepeating("UpdateDispearTime", 0, 0.9f);
            SetActive(GetTrans("dispearLeftTime"), true);
        }
        else if(m_currentStoreType == StoreSys.EnumStoreType.EST_DuoBaoJiFen)
        {
            // The DuoBaoJiFen store reuses the countdown label for a fixed text instead of a
            // timer.
            SetActive(GetTrans("dispearLeftTime"), true);
            SetLabel(GetTrans("dispearLeftTime"), TextData.GetText(192671));
        }
        else
        {
            SetActive(GetTrans("dispearLeftTime"), false);
        }

        // The Lv1 and Lv2 stores never show the left currency block.
        bool needCoinLabel = m_currentStoreType == StoreSys.EnumStoreType.EST_Lv1 || m_currentStoreType == StoreSys.EnumStoreType.EST_Lv2;

        if ((m_currentStore.m_shop.coinid.Contains(0) && m_currentStore.m_shop.coinid[0] != 0 && m_currentStore.m_shop.coinid.Contains(1) && m_currentStore.m_shop.coinid[1] != 0) || needCoinLabel)
        {
            SetActive(GetTrans("title_left"), false);
        }
        else
        {
            // Otherwise the first entry of coinid supplies both the icon and the held amount shown
            // in title_left.
            zenrelin.ResItem itemDB = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(m_currentStore.m_shop.coinid[0]);
            LoadIcon(GetTrans("ico_currency_has"), itemDB.icon1);
            BagItem backData = PackSys.CreateInstance().GetItemByID(m_currentStore.m_shop.coinid[0]);
            SetLabel(GetTrans("label_currency_value"), GetShowNumber(backData.num));
        }


        LoadIcon(GetTrans("ico_currency"), m_currentStore.GetRefreshItem().icon1);
        // The refresh cost is shown together with how many of the refresh item the player holds.
        SetPrice(GetTrans("label_refresh_value"), m_currentStore.GetRefreshValue(), PackSys.CreateInstance().GetItemByID(m_currentStore.GetRefreshItem().ID).num);//新增,已拥有数量显示

        // A 6-item shop uses the fixed layout. Each cell gets both side separators hidden and a
        // one-based index (i + 1), matching the draggable path and what HandleBuyItem parses.
        if (m_currentStore.m_shop.sellnum == 6)
        {
            SetActive(GetTrans("canDragScrollView"), false);
            if (m_canntDragScrollView == null)
            {
                m_canntDragScrollView = new TortaDorScollView(GetTrans("cantDragScrollView"), m_storeItem, m_cantstoreScale);
            }
            List<Transform> canotDragViewList = m_canntDragScrollView.GetScrollView(m_currentStore.m_storeItemList.Count, resetPos);
            // The scale of the fixed view's draggable camera is set to zero.
            m_canntDragScrollView.getDraggableCamera().scale = Vector2.zero;

            for (int i = 0; i < canotDragViewList.Count; i++)
            {
                Transform subTrans = canotDragViewList[i];
                SetActive(GetTrans(subTrans, "left"), false);
                SetActive(GetTrans(subTrans, "right"), false);
                InitStoreItem(m_currentStore.m_storeItemList[i], subTrans, i + 1);
            }
        }
        else
        {
            // The draggable path hides the fixed view and lineRoot; cells are filled on demand
            // through the callback below.
            SetActive(GetTrans("cantDragScrollView"), false);
            SetActive(GetTrans("lineRoot"), false);
            if (m_canDragScrollView == null)
            {
                m_canDragScrollView = new TortaDorScollView(GetTrans("canDragScrollView"), m_canDragCSC);
            }
            List<CScrollGet> list = new List<CScrollGet>();
            // The callback runs per cell with its zero-based index. Cells form rows of 4: column 0
            // keeps one separator, column 3 keeps the other, and columns 1–2 hide both. The sides
            // are mirrored for Arabic, e.g. index 4 (column 0) keeps "left" unless Arabic; index 7
            // (column 3) keeps "right".
            list.Add(new CScrollGet(0, m_currentStore.m_storeItemList.Count, delegate (Transform trans, int transIndex)
            {
                if (transIndex % (4) == 0)
                {
                    if (LocalSys.Instance.IsArab)
                    {
                        SetActive(GetTrans(trans, "left"), false);
                    }
                    else
                    {
                        SetActive(GetTrans(trans, "right"), false);
                    }
                }
                else if (transIndex % (4) == (4 - 1))
                {
                    if (LocalSys.Instance.IsArab)
                    {
                        SetActive(GetTrans(trans, "right"), false);
                    }
                    else
                    {
                        SetActive(GetTrans(trans, "left"), false);
                    }
                }
                else
                {
                    SetActive(GetTrans(trans, "left"), false);
                    SetActive(GetTrans(trans, "right"), false);
                }
                InitStoreItem(m_currentStore.m_storeItemList[transIndex], trans, transIndex + 1);
            }));
            m_canDragScrollView.GetScrollView(list, resetPos);
        }
    }

    /// <summary>
    /// Opens the black-market window on top when the bag holds any item of type EBT_BlackMarket.
    /// </summary>
    private void InitPopupWindow()
    {
        if (PackSys.CreateInstance().GetItemByType((int)EnumBagType.EBT_BlackMarket).Count > 0)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.blackstore_ui_window, true);
        }
    }

    /// <summary>
    /// 刷新商品消失的时间
    /// </summary>
    private void UpdateDispearTime()
    {
        // Remaining time is the store's disappear time minus the current time from TimerSys. Once
        // it reaches 0 it is clamped and the window closes; that close runs CancelInvoke, which
        // ends this repeat, and the label is still written once with 0.
        int remainingTime = m_currentStore.m_dispearTime - TimerSys.Instance.GetCurrentDateTime();
        if (remainingTime <= 0)
        {
            remainingTime = 0;
            InitWindow(false);
        }
        // For Lv2–Lv4 the VIP level that opens that store is appended, e.g. "VIP" plus the level
        // returned for ET_VipShopOpen1. Other store types show just "VIP".
        string vipStr = "VIP";
        switch (m_currentStoreType)
        {
            case StoreSys.EnumStoreType.EST_Lv2:
                vipStr += VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen1);
                break;
            case StoreSys.EnumStoreType.EST_Lv3:
                vipStr += VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen2);
                break;
            case StoreSys.EnumStoreType.EST_Lv4:
                vipStr += VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen3);
                break;
        }
        SetLabel(GetTrans("dispearLeftTime"), TextData.GetText(EnumText.ET_ShopItemTime1, TortaDorTools.GetSecToStr(remainingTime), vipStr));
    }
    /// <summary>
    /// Fills one cell. The cell is renamed "&lt;index&gt;_storeItem" so clicks can be routed and
    /// parsed. A null item is logged and leaves the cell untouched.
    /// </summary>
    private void InitStoreItem(StoreSys.StoreItem item, Transform trans, int index)
    {
        if (item == null)
        {
            CDebug.LogError("init store item is null!!");
            return;
        }
        trans.name = index + "_storeItem";

        // A bought item gets its cover shown and stops taking clicks, so it can't be bought twice
        // from this view.
        if (item.m_hasBought)
        {
            SetClickable(trans, false);
            SetActive(GetTrans(trans, "coverBg"), true);
        }
        else
        {
            SetActive(GetTrans(trans, "coverBg"), false);
            SetClickable(trans, true);
        }

        // The quantity label appears only when a slot holds more than one unit.
        if (item.m_num == 1)
        {
            SetActive(GetTrans(trans, "num"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "num"), true);
            SetLabel(GetTrans(trans, "num"), item.m_num);
        }

        SetLabel(GetTrans(trans, "name"), item.m_item.name);

        LoadIcon(GetTrans(trans, "icon"), item.m_item.icon);

        CheckGemIsCanShow(trans, item.m_item);

        SetItemQulity(GetTrans(trans, "square_quality"), item.m_item);

        if (item.m_currencyItem != null)
        {
            LoadIcon(GetTrans(trans, "currency"), item.m_currencyItem.icon1);
            BagItem backData = PackSys.CreateInstance().GetItemByID(item.m_currencyItem.ID);
            // The shown price is floored after applying the VIP multiplier, e.g. 25 × 0.5 = 12.5 →
            // 12.
            SetPrice(GetTrans(trans, "price"), Mathf.FloorToInt(item.m_price * m_currShopDiscount), backData.num);//新增,已拥有数量显示
        }
        else
        {
            CDebug.LogError("init store item m_currencyItem is null!!");
        }

        Transform cut = GetTrans(trans, "cut");
        // Two discount sources exist. The store item's own m_discount, in tenths, wins when
        // positive; otherwise the configured item.m_item.discount is used; with neither, the cut
        // mark is hidden.
        if (item.m_discount > 0)//自主控制的优惠比例
        {
            // Whole tenths use cut1/discount1. For the percentage languages a 7 becomes "-30%"
            // ((10 − 7) × 10); for Japanese it becomes 3; other languages show the raw 7.
            if (item.m_discount - Mathf.Floor(item.m_discount) == 0)
            {
                ShowChild(cut, "cut1", true);
                string showDiscount = item.m_discount.ToString();
                if (MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TH || MultilingualSys.Instance.GetLang() == LangEnum.TR || LocalSys.Instance.IsArab)
                {
                    showDiscount = TortaDorTools.AssembleStr("-", ((10 - item.m_discount) * 10).ToString() + "%");
                    SetLabel(GetTrans(cut, "discount1"), showDiscount);
                    SetActive(GetTrans(GetTrans(cut, "cut1"), "zhe"), false);
                }
                else if (LocalSys.Instance.IsMIRALIO || LocalSys.Instance.IsKorean)
                {
                    showDiscount = (((int)item.m_discount - 10) * 10).ToString() + "%";
                    SetActive(GetTrans(GetTrans(cut, "cut1"), "zhe"), false);
                }
                else if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
                {
                    int show = (int)10 - (int)item.m_discount;
                    showDiscount = show.ToString();
                }

                SetLabel(GetTrans(cut, "discount1"), showDiscount);
            }
            else
            {
                // Fractional tenths use cut2/discount2, e.g. 8.5 becomes "-15%" in the percentage
                // languages and 1.5 in Japanese. Whatever showDiscount ends as is written to
                // discount2 at the end.
                ShowChild(cut, "cut2", true);
                string showDiscount = item.m_discount.ToString();
                if (MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TH || MultilingualSys.Instance.GetLang() == LangEnum.TR || LocalSys.Instance.IsArab)//语言为英文,泰文
                {
                    showDiscount = TortaDorTools.AssembleStr("-", ((10 - item.m_discount) * 10).ToString() + "%");
                    SetActive(GetTrans(GetTrans(cut, "cut1"), "zhe"), false);
                }
                else if (LocalSys.Instance.IsMIRALIO || LocalSys.Instance.IsKorean)
                {
                    showDiscount = ((int)(item.m_discount - 10) * 10).ToString() + "%";
                    SetActive(GetTrans(GetTrans(cut, "cut1"), "zhe"), false);
                }
                else if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
                {
                    float show = 10 - item.m_discount;
                    showDiscount = show.ToString();
                }
                else
                {
                    SetLabel(GetTrans(cut, "discount2"), item.m_discount.ToString());
                }
                SetLabel(GetTrans(cut, "discount2"), showDiscount);
            }
        }
        else if (item.m_item.discount > 0)
        {
            SetActive(GetTrans(trans, "cut"), true);

            // The configured value is scaled by 100, so 850 → 8.5 and 800 → 8.0, which then picks
            // cut2 or cut1.
            float discount = (float)item.m_item.discount / 100f;//配置表里的优惠比例
            if (discount - Mathf.Floor(discount) == 0)
            {
                ShowChild(cut, "cut1", true);
                if (MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TH || MultilingualSys.Instance.GetLang() == LangEnum.TR || LocalSys.Instance.Language == EnumLocalLanguage.ru || LocalSys.Instance.IsArab)//俄罗斯
                {
                    // Integer arithmetic on the raw config value: 800 → (1000 − 800) / 10 = 20 →
                    // "-20%". Any fractional part is truncated by the integer division.
                    string showDiscount = TortaDorTools.AssembleStr("-", (((1000 - item.m_item.discount) / 10).ToString() + "%"));
                    SetLabel(GetTrans(cut, "discount1"), showDiscount);
                    SetActive(GetTrans(GetTrans(cut, "cut1"), "zhe"), false);
                }
                else if (LocalSys.Instance.IsMIRALIO || LocalSys.Instance.IsKorean)
                {
                    string showDiscount = (((discount - 10) * 10).ToString() + "%");
                    SetLabel(GetTrans(cut, "discount1"), showDiscount);
                    SetActive(GetTrans(GetTrans(cut, "cut1"), "zhe"), false);
                }
                else if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
                {
                    SetLabel(GetTrans(cut, "discount1"), (10 - discount).ToString());
                }
                else
                {
                    SetLabel(GetTrans(cut, "discount1"), discount.ToString());
                }
            }
            else
            {
                ShowChild(cut, "cut2", true);
                if (MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TH || MultilingualSys.Instance.GetLang() == LangEnum.TR || LocalSys.Instance.Language == EnumLocalLanguage.ru || LocalSys.Instance.IsArab)//俄罗斯
                {
                    // Fractional config discounts use the float form instead, e.g. 8.5 → "-15%".
                    string showDiscount = TortaDorTools.AssembleStr("-", ((10 - discount) * 10).ToString() + "%");
                    SetLabel(GetTrans(cut, "discount1"), showDiscount);
                    SetActive(GetTrans(GetTrans(cut, "cut1"), "zhe"), false);
                }
                else if (LocalSys.Instance.IsMIRALIO || LocalSys.Instance.IsKorean)
                {
                    string showDiscount = (((discount - 10) * 10).ToString() + "%");
                    SetLabel(GetTrans(cut, "discount2"), showDiscount);
                    SetActive(GetTrans(GetTrans(cut, "cut1"), "zhe"), false);
                }
                else if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
                {
                    SetLabel(GetTrans(cut, "discount1"), (10 - discount).ToString());
                }
                else
                {
                    SetLabel(GetTrans(cut, "discount2"), discount.ToString());
                }
            }
        }
        else
        {
            SetActive(GetTrans(trans, "cut"), false);
        }

        // In the SpeicalOff store each slot needs a VIP level tied to its one-based index. A
        // locked slot shows the required level and greys its root. HandleBuyItem repeats this
        // check, so a locked slot cannot be bought.
        if (m_currentStoreType == StoreSys.EnumStoreType.EST_SpeicalOff)
        {
            int vipValue = VipSys.Instance.CheckVipLevelByItemNum(index);
            if (VipSys.Instance.GetVipLv() < vipValue)
            {
                SetActive(GetTrans(trans, "lock"), true);
                SetLabel(GetTrans(trans, "lock"), TextData.GetText(2305, vipValue.ToString()));
                SetGray(GetTrans(trans, "root"), true);
            }
            else
            {
                SetActive(GetTrans(trans, "lock"), false);
                SetGray(GetTrans(trans, "root"), false);
            }

        }
        else
        {
            SetActive(GetTrans(trans, "lock"), false);
            SetGray(GetTrans(trans, "root"), false);
        }

    }

    /// <summary>
    /// Checks in order: refresh times remaining, then whether enough of the refresh item is held,
    /// then asks for confirmation. At no refresh times the tip differs depending on whether the
    /// player is already at max VIP.
    /// </summary>
    private void HandleRefreshBtn()
    {
        if (m_currentStore.CheckisNoRefreshTimes())
        {
            if (VipSys.Instance.GetVipLv() >= VipSys.Instance.GetMaxVipLv())
            {
                WindowRoot.ShowTips(2078);
            }
            else
            {
                WindowRoot.ShowTips(2072);
            }
            return;
        }

        int HasNum = PackSys.CreateInstance().GetItemByID(m_currentStore.GetRefreshItem().ID).num;

        if (HasNum < m_currentStore.GetRefreshValue())
        {
            HandleNotEnough(m_currentStore.GetRefreshItem().ID);
            return;
        }

        string itemName = m_currentStore.GetRefreshItem().name;
        // The confirm dialog reads these statics, so the content and callback are set before it
        // opens below.
        HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_StoreRefreshTip, m_currentStore.GetRefreshValue().ToString(), itemName, m_currentStore.m_refreshTime.ToString());
        HandleErrorWindow.m_okCallBack = delegate (object p1, object p2)
        {
            tortador.CSPackageBody body = new tortador.CSPackageBody();
            body.ShopPayUpdateReq = new tortador.CSShopPayUpdateReq();
            // ispay_update true marks this as the paid refresh, unlike HandleNext, which sends
            // false.
            body.ShopPayUpdateReq.shopid = (int)StoreSys.Instance.GetStoreID(m_currentStoreType);
            body.ShopPayUpdateReq.ispay_update = true;

            // The button stays greyed and unclickable while the request is in flight, preventing
            // duplicate paid refreshes.
            SetGray(GetTrans("btn_refresh"), true);
            SetClickable(GetTrans("btn_refresh"), false);

            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA, body, delegate (tortador.SCPackage msg)
                 {
                     if (msg.head.errno == tortador.ErrorCode.ERR_SUCCEED)
                     {
                         PlayUISound(EnumUISounds.ES_Read);

                         // On success the new shop data is stored and the same window is reopened
                         // with the same type, which runs InitWindow and redraws every cell.
                         StoreSys.Instance.InitData(m_currentStoreType, msg.body.ShopPayUpdateRsp.shop);
                         TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)m_currentStoreType);

                         SetGray(GetTrans("btn_refresh"), false);
                         SetClickable(GetTrans("btn_refresh"), true);
                     }
                     else
                     {
                         // On failure the store is flagged with m_hasNetErr.
                         m_currentStore.m_hasNetErr = true;
                     }
                 });
        };

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, (int)EnumErrorType.ET_Confirm);


    }

    /// <summary>
    /// Shows a random line for this store type and restarts the fade from the beginning, so
    /// repeated clicks replay it. The finish handler from CreateWindow hides the bubble again.
    /// </summary>
    private void InitDialogue()
    {
        string contect = StoreSys.Instance.GetRandomDialogue(m_currentStoreType);
        SetActive(GetTrans("dialogeRoot"), true);
        SetLabel(GetTrans("dialogeRoot"), contect);
        DialogeTweenAlpha.ResetToBeginning();
        DialogeTweenAlpha.Play();
        // The bubble frame is resized to fit the label, with fixed padding.
        WindowRoot.AutoSetBgScale(GetTrans("frame_dialogebubble"), GetTrans("label_dialoge"), new Vector4(15, 20, 5, 30), false);
        PlayUISound(EnumUISounds.ES_Cat);
    }

    private void HandleBuyItem(GameObject gb)
    {
        // The index comes from the name prefix set in InitStoreItem, e.g. "3_storeItem" → 3. A
        // name without a numeric prefix would make int.Parse throw.
        string[] nameList = gb.name.Split('_');
        int index = int.Parse(nameList[0]);

        if (m_currentStoreType == StoreSys.EnumStoreType.EST_SpeicalOff)
        {
            int vipValue = VipSys.Instance.CheckVipLevelByItemNum(index);
            if (VipSys.Instance.GetVipLv() < vipValue)
            {
                return;
            }
        }

        StoreSys.StoreItem item = m_currentStore.GetStoreItem(index);
        // The buy window gets its item through UITempDataPool, so the data is stored before that
        // window is opened.
        UITempDataPool.InsetData(EnumUITempData.ETD_StoreSelectItem, item);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.itemBuy_ui_window, true);

    }

    /// <summary>
    /// Maps a currency item ID to its matching shortage handler by comparing against configured
    /// constants in order. An ID that matches none of them produces no feedback.
    /// </summary>
    private void HandleNotEnough(int ID)
    {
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

    /// <summary>
    /// Runs from the UI_Msg_StoreBuyItem event. On success it marks the slot bought in the store
    /// data and refreshes the currency label, except in Lv1/Lv2, which hide it. On failure it flags
    /// a network error and closes the window.
    /// </summary>
    private void HandleBuyResult(bool success, int index)
    {
        if (success)
        {
            m_currentStore.HandBuyItem(index);
            BagItem backData = PackSys.CreateInstance().GetItemByID(m_currentStore.m_shop.coinid[0]);

            // backData is read from coinid[0] even for Lv1/Lv2, but only used outside them.
            if (m_currentStoreType != StoreSys.EnumStoreType.EST_Lv1 && m_currentStoreType != StoreSys.EnumStoreType.EST_Lv2)
            {
                SetLabel(GetTrans("label_currency_value"), GetShowNumber(backData.num));
            }
            if (m_currentStoreType == StoreSys.EnumStoreType.EST_Lv1)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, false);
            }
        }
        else
        {
            m_currentStore.m_hasNetErr = true;
            InitWindow(false);
        }
    }

    /// <summary>
    /// Moves to the neighbouring store. When StoreSys says that store's data needs loading, it
    /// requests a free update first (ispay_update false) and opens the window only on success;
    /// otherwise it reopens the window straight away with the new type as state.
    /// </summary>
    private void HandleNext(bool right)
    {
        StoreSys.EnumStoreType nextStoreType = StoreSys.Instance.GetNextType(m_currentStoreIndex, right);

        if (StoreSys.Instance.CheckNeedInitData(nextStoreType))
        {
            CSPackageBody body = new CSPackageBody();
            body.ShopPayUpdateReq = new CSShopPayUpdateReq();
            body.ShopPayUpdateReq.shopid = (int)StoreSys.Instance.GetStoreID(nextStoreType);
            body.ShopPayUpdateReq.ispay_update = false;

            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA, body, delegate (SCPackage msg)
            {
                if (msg.head.errno == ErrorCode.ERR_SUCCEED)
                {
                    StoreSys.Instance.InitData(nextStoreType, msg.body.ShopPayUpdateRsp.shop);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)nextStoreType);
                }
            });
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)nextStoreType);
        }
    }
}
