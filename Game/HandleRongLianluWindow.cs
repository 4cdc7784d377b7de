/*
 * Runs a three-tab window where the player picks up to five kinds of bag items or magic weapon
 * parts from a scrolling list and turns them into the items named by their deequipid fields.
 * GetFillList builds the candidates for the current tab, and the scroll view's item callback draws
 * each one with its stock minus what is already picked. Clicks and press-and-hold on a cell go
 * through PickItemMgr, which keeps picks in five left-hand slots and rebuilds the yield text.
 * Confirming opens a dialog whose OK callback sends the picks to the server for tabs 1 and 2, or
 * to the Lua MagicWeaponSys for tab 3, and then refreshes. m_ChooseIndex is the tab number from 1
 * to 3, and it decides whether indexes refer to fillList or m_mwFillList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using zenrelin;
using System.Runtime.InteropServices;
/// <summary>
/// 熔炼炉
/// </summary>
public class HandleRongLianluWindow : TopBarRoot
{
    List<CScrollConstruct> m_itemScrollViewCS = new List<CScrollConstruct>();
    /// <summary>
    /// Candidates for tabs 1 and 2, rebuilt by GetFillList and sorted by quality. Scroll cell N and
    /// auto-add slot N both read entry N.
    /// </summary>
    List<zenrelin.ResItem> fillList = new List<zenrelin.ResItem>();//全部熔炼的列表
    /// <summary>
    /// Current tab, from 1 to 3. Tab 3 uses m_mwFillList and m_mwPartPack instead of fillList and
    /// the bag.
    /// </summary>
    int m_ChooseIndex = 1;
    /// <summary>
    /// Item id whose stock and icon are shown as the main material on tab 1; GetCurrentMatID
    /// returns it for any tab other than 2 or 3.
    /// </summary>
    const int CURRENCY_ID = 100340;
    /// <summary>
    /// Also the filter for tab 2, where only items whose deequipid equals this id are listed.
    /// </summary>
    int m_refineStoneID = 70040;//精炼炉默认消耗精炼石
    PickItemMgr m_pick_item_mgr = null;
    UIPressAutoRepeat m_press_repeat_mgr = null;
    int m_partAdvID = 900011;  //部件进阶默认消耗的物品 试炼币
    /// <summary>
    /// ////////////////////////////////////////////
    /// 部件精炼
    /// </summary>
    public class MWPartItem
    {
        public int num;
        public int id;
        /// <summary>
        /// Argument order is count first, then id.
        /// </summary>
        public MWPartItem(int _num, int _id)
        {
            num = _num;
            id = _id;
        }
    }
    /// <summary>
    /// Tab 3 candidates. After GetFillList it is the same list object as m_mwPartPack.m_itemList.
    /// </summary>
    List<MWPartItem> m_mwFillList = new List<MWPartItem>();
    public class MWPartPackItem
    {
        public int num;
        public int id;
        /// <summary>
        /// Argument order is id first, then count, the reverse of MWPartItem.
        /// </summary>
        public MWPartPackItem(int _id, int _num)
        {
            num = _num;
            id = _id;
        }
    }
    public class MWPartPack
    {
        public List<MWPartItem> m_itemList = new List<MWPartItem>();
        /// <summary>
        /// Returns the count of the first entry with this id, or 0 when none matches. Later
        /// duplicates are ignored.
        /// </summary>
        public int GetItemCountByID(int id)
        {
            int rtn = 0;
            for (int i = 0; i < m_itemList.Count; ++i)
            {
                if (m_itemList[i].id == id)
                {
                    rtn = (int)m_itemList[i].num;
                    break;
                }
            }
            return rtn;
        }
    }
    /// <summary>
    /// Static, so the nested PickItemMgr reads the same pack when it clamps and shows counts for
    /// parts. It is replaced each time GetFillList runs for tab 3.
    /// </summary>
    static MWPartPack m_mwPartPack = null;
    ////////////////////////////////////////////
    private TortaDorLimitScrollView m_itemScrollview = null;         //  滚动条
    private GameObject m_prefab = null;
    private TortaDorButtonGroup m_buttonGroup;
    public override void InitWindow(bool open = true, int state = 0)
    {
        // Camera setup comes before the base call, and both run for open and close alike.
        InitCamera(open, true, true, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail(state);
        }
        else 
        {
            // On close the picks are only forgotten (Clear(true)); the cells are not reset because
            // the window is going away.
            m_pick_item_mgr.Clear(true);
        }
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The template cell is named bag_item. It is hidden and kept as the scroll view prefab, so
        // every cell name starts with bag_item, which the index parsing later depends on.
        Transform item_tp = GetTrans(GetTrans("item_root"), "bag_item");
        SetActive(item_tp, false);
        m_prefab = item_tp.gameObject;
        if (m_press_repeat_mgr == null)
        {
            // The repeat manager must exist before the PickItemMgr below, because its ResetState
            // becomes m_stop_cor.
            m_press_repeat_mgr = gameObject.AddComponent<UIPressAutoRepeat>();
            if (m_press_repeat_mgr != null)
            {
                // Press-repeat is set up for bag_item cells and their btn_reduce buttons. Of the
                // two resolvers, one returns the pressed transform itself and the other its
                // parent; a btn_reduce sits under its cell.
                m_press_repeat_mgr.SetParam("bag_item", "btn_reduce", PressRepeatFunc, (Transform trans) =>
                 {
                     return trans;
                 },
                 (Transform trans) =>
                 {
                     return trans.parent;
                 });
            }
        }
        if (m_pick_item_mgr == null)
        {
            m_pick_item_mgr = new PickItemMgr();
            m_pick_item_mgr.m_left_root = GetTrans("left_root/items");
            // When a pick's count falls to zero, SetRightFocusTrans calls this to end the running
            // repeat.
            m_pick_item_mgr.m_stop_cor = m_press_repeat_mgr.ResetState;
        }
        // The red dot on the store button follows the boolean sent as p1, but only while the
        // window is open.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RonglianluRedpoint, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                SetActive(GetTrans(GetTrans("btn_store"), "red_ico"), (bool)p1);
            }
        });
        // When the store window closes, the picks are dropped without touching the cells, and the
        // lists are rebuilt from the current bag.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CloseStoreWindow, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                m_pick_item_mgr.Clear(true);
                RefreshWindow(false);
            }
        });
        // Tab buttons under right_root/tab form the group that ClickButton highlights when the tab
        // changes.
        m_buttonGroup = new TortaDorButtonGroup(GetTrans(GetTrans("right_root"), "tab"),true,false);
    }
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (m_press_repeat_mgr != null)
        {
            // The click flag is set before CheckBtnCanClick, so the repeat manager sees every
            // click, even one that is rejected here.
            m_press_repeat_mgr.SetClickFlag(true);
        }
        if (CheckBtnCanClick(gb) == false) return;
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "bgBtn":
                // The background returns at once, so the tab check below never runs for it.
                return;
            case "btn_fenjie":
                OnClickDecomposeBtn();
                break;
            case "btn_auto":
                AutoAdd();
                break;
            case "btn_store":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)EnumStoreOpenFuncEnum.SoulStoreGO, "");
                break;
            case "back_btn":
                // Leaving only fires a refine stone refresh event; nothing is cleared here.
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshRefineStone, null, null);
                break;
            default:
                {
                    // Any other name, including tab buttons, goes through CheckClickBagItem. It
                    // ignores names that are neither a bag cell nor btn_reduce.
                    CheckClickBagItem(gb);
                    break;
                }
        }
        //右侧按钮
        string p_name = gb.transform.parent.name;
        // Tab buttons are children of objects named tab1 to tab3, so a four-character parent name
        // starting with tab gives the index. For example, tab3 gives 3.
        if (p_name.Length == 4 && p_name.Substring(0, 3) == "tab")
        {
            int pre_index = m_ChooseIndex;
            int tmp_index = int.Parse(p_name.Substring(3));
            if (pre_index != tmp_index)
            {
                m_ChooseIndex = tmp_index;
                m_buttonGroup.ClickButton(GetTrans("tab" + m_ChooseIndex), false);
                // Clear(false) walks the old picks back through ChangePickedItem, so cells and
                // slots are reset before the lists are rebuilt for the new tab.
                m_pick_item_mgr.Clear(false);
                RefreshWindow(true);
                // Inside this branch the two indexes always differ, so the yield panel is hidden
                // until a new pick shows it again.
                SetActive(GetTrans("root/left_root/result_root"),m_ChooseIndex==pre_index);
            }
        }
    }
    /// <summary>
    /// 自动填充部件
    /// </summary>
    private void AutoAddMW()
    {
        // Tab 3 uses text 3191 when there is nothing to add, the same text tab 2 uses in AutoAdd.
        if (m_mwFillList.Count <= 0)
        {
            WindowRoot.ShowTips(TextData.GetText(3191));
            return;
        }
        // Earlier picks are undone first, so auto-add replaces the selection instead of adding to
        // it.
        m_pick_item_mgr.Clear(false);
        // Only the first five candidates are tried, which matches the five left slots. A part with
        // zero stock is skipped and leaves its slot free.
        for (int i = 0; i < 5; i++)
        {
            if (i < m_mwFillList.Count)
            {
                int count = m_mwPartPack.GetItemCountByID(m_mwFillList[i].id);
                if (count > 0)
                {
                    // The whole stock is picked, which AddPickedItem accepts because the amount
                    // equals its maximum. The cell is found by its bag_item_N name.
                    m_pick_item_mgr.ChangePickedItem(GetTrans("bag_item_" + i, true), null, count, m_mwFillList[i]);
                }
            }
        }
        RefreshResultTip(true);
    }
    private void AutoAdd()
    {
        // Tab 3 has its own list and count source, so it is handled separately.
        if (m_ChooseIndex == 3)
        {
            AutoAddMW(); return;
        }
        if (fillList.Count <= 0)
        {
            int text_id = 0;
            if (m_ChooseIndex == 1)
            {
                text_id = 189102;
            }
            else if (m_ChooseIndex == 2)
            {
                text_id = 3191;
            }
            WindowRoot.ShowTips(TextData.GetText(text_id));
            return;
        }
        m_pick_item_mgr.Clear(false);
        for (int i = 0; i < 5; i++)
        {
            if (i < fillList.Count)
            {
                // Stock is read from the bag at this moment rather than from the list entry. Items
                // whose count has dropped to zero are skipped.
                tortador.BagItem bag_item = PackSys.CreateInstance().GetItemByID(fillList[i].ID);
                if (bag_item != null && bag_item.num > 0)
                {
                    m_pick_item_mgr.ChangePickedItem(GetTrans("bag_item_" + i, true), fillList[i], bag_item.num);
                }
            }
        }
        // The yield text is rebuilt once, after all five slots are filled.
        RefreshResultTip(true);
    }
    /// <summary>
    /// 熔炼按钮回调
    /// </summary>
    private void OnClickDecomposeBtn()
    {
        int text_id;
        // Confirmation is only offered when at least one pick exists; otherwise a tip for the
        // current tab is shown.
        if (m_pick_item_mgr.CheckChoosedItem())
        {
            // The dialog is set up through static fields on HandleErrorWindow, which must be
            // filled before the window is opened below.
            HandleErrorWindow.m_itemID = GetCurrentMatID();
            HandleErrorWindow.m_titleStr = TextData.GetText(189101);
            HandleErrorWindow.m_contentStr = "[ffe1ad]" + m_pick_item_mgr.GetDecomposeResult();
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
            {
                // On OK the picks are sent for the current tab. The refresh callback rebuilds the
                // lists from the new stock.
                m_pick_item_mgr.SendDecomposeReq(() =>
                {
                    RefreshWindow(false);
                }, m_ChooseIndex);
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, (int)HandleErrorWindow.State.DecomposeState);
        }
        else
        {
            // Each tab has its own empty-selection text. For any other tab value the text id stays
            // 0.
            text_id = 0;
            if (m_ChooseIndex == 1)
            {
                text_id = 189102;
            }
            else if (m_ChooseIndex == 2)
            {
                text_id = 3191;
            }
            else if (m_ChooseIndex == 3)
            {
                text_id = 193355;
            }
            WindowRoot.ShowTips(TextData.GetText(text_id));
        }
    }
    /// <summary>
    /// check该item是否可被熔炼
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    private bool CheckItemQualified(zenrelin.ResItem item)
    {
        // A qualifying item needs at least two attr values, because attr[1] is the pet or card id
        // that is checked.
        if (item == null || item.attr.Count < 2)
        {
            return false;
        }
        else
        {
            // The item qualifies if attr[1] names either an unlocked pet or a card entry that
            // meets its star rule.
            return (CheckPetQualified(item.attr[1]) || CheckCardQualified(item.attr[1]));
        }
    }
    private bool CheckPetQualified(int id)
    {
        ResourceSys res_sys = ResourceSys.Instance;
        // The id is looked up in the pet table. A missing entry or one of another type gives null
        // and so false.
        var pet_res = res_sys.GetEntry<zenrelin.ResPetList>(id) as zenrelin.ResPet;
        if (pet_res != null)
        {
            // Unlock state is asked from the Lua PetSys by the pet resource's own ID.
            bool isUnlocked = GameRoot.Instance.GetLuaSystem("PetSys").GetLuaBoolData("GetPetUnlockByID", pet_res.ID);
            if (isUnlocked)
                return true;
        }
        return false;
    }
    private bool CheckCardQualified(int id)
    {
        ResourceSys res_sys = ResourceSys.Instance;
        var card_res = res_sys.GetEntry<zenrelin.ResCardStateList>(id) as zenrelin.CardState;
        if (card_res != null)
        {
            CCardSys.CCard cCard = CCardSys.Instance.GetEnableCardByID(card_res.ID);
            // A card entry with destarneed 0 qualifies even if the player has no such card.
            // Otherwise an enabled card must reach the star level; for example, destarneed 3
            // passes at star 3 or above.
            if (card_res.destarneed == 0 || (cCard != null && cCard.m_starLevel >= card_res.destarneed))
                return true;
        }
        return false;
    }
    /// <summary>
    /// 获取所有可被熔炼的列表
    /// </summary>
    private void GetFillList()
    {
        ResourceSys resSys = ResourceSys.Instance;
        // Both lookup maps and tables are built before the candidate checks that read from them.
        resSys.GenMap<zenrelin.ResPetList>("itemid_pet_map", "itermid");
        resSys.GenMap<zenrelin.ResCardStateList>("itemid_card_map", "itermid");
        resSys.GetTable<zenrelin.ResPetList>();
        resSys.GetTable<zenrelin.ResCardStateList>();
        if (m_ChooseIndex == 3)
        {
            LuaSystemRoot m_mwSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
            m_mwFillList.Clear();
            m_mwPartPack = new MWPartPack();
            List<int> l = new List<int>();
            // The Lua call returns a table keyed by the strings "1" to "n", with numbers as
            // doubles, so each one is cast to double and then to int.
            Hashtable mwPartsDic = m_mwSys.GetLuaTableData("GetMWPartsForCS", new object[3] { 0, 0, 0 });
            for (int i = 1; i <= mwPartsDic.Count; ++i)
            {
                Hashtable d = (Hashtable)mwPartsDic[i.ToString()];
                double tmpNum = (double)d["num"];
                double tmpId = (double)d["id"];
                int num = (int)tmpNum;
                int id = (int)tmpId;
                zenrelin.ResMagicWeaponPart resPart = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResMagicWeaponPartList>((int)tmpId)as zenrelin.ResMagicWeaponPart;
                // Only parts with a positive deequipid yield anything, so parts without one are
                // never listed.
                if (resPart.deequipid > 0)
                {
                    //可分解部件
                    MWPartItem tmpAddItem = new MWPartItem(num, id);
                    m_mwPartPack.m_itemList.Add(tmpAddItem);
                    m_mwFillList.Add(tmpAddItem);
                }
            }
            // From here the pack and the fill list are one list, so counts read through either
            // always match.
            m_mwPartPack.m_itemList = m_mwFillList;
        }
        else
        {
            fillList.Clear();
            List<zenrelin.ResItem> bag_item_list = PackSys.CreateInstance().GetResItemList();
            for (int i = 0; i < bag_item_list.Count; i++)
            {
                if (m_ChooseIndex == 1)
                {
                    // Tab 1 lists items of type YLZP that also pass CheckItemQualified.
                    if (bag_item_list[i].type == (int)ItemType.YLZP && CheckItemQualified(bag_item_list[i]))
                    {
                        fillList.Add(bag_item_list[i]);
                    }
                }
                else if (m_ChooseIndex == 2)
                {
                    // Tab 2 lists LH or LK items whose yield is the refine stone.
                    if (bag_item_list[i].type == (int)ItemType.LH || bag_item_list[i].type == (int)ItemType.LK)
                    {
                        if (m_refineStoneID == bag_item_list[i].deequipid)
                        {
                            fillList.Add(bag_item_list[i]);
                        }
                    }
                }
            }
            // Sort order is quality from high to low, then ID from low to high. For example,
            // (quality 5, ID 10), (5, 3), (4, 1) becomes (5, 3), (5, 10), (4, 1), so auto-add
            // takes the best items first. The tab 3 list is not sorted.
            fillList.Sort((a, b) =>
            {
                int quality = a.quality;
                if (quality.CompareTo(b.quality) == 0)
                {
                    int ID = a.ID;
                    return ID.CompareTo(b.ID);
                }
                return b.quality.CompareTo(a.quality);
            });
        }
    }
    /// <summary>
    /// 左侧item的更新
    /// </summary>
    private void InitLeftBody()
    {
        Transform item_root = GetTrans(GetTrans("left_root"), "items");
        // The five left slots are redrawn from PickItemMgr's current picks.
        m_pick_item_mgr.SetPickedItemsInfo(item_root);
        Transform result_info_root = GetTrans("root/left_root/got");
        int mat_itemID = GetCurrentMatID();
        // The icon comes from the bag entry for the current tab's main material.
        LoadIcon(GetTrans(result_info_root, "ico"), PackSys.CreateInstance().GetItem(mat_itemID).m_resItem.icon1);
        RefreshCurrency();
        RefreshResultTip(false);
    }
    /// <summary>
    /// 根据当前炼金所在的tab获取主材料的id
    /// </summary>
    /// <returns></returns>
    private int GetCurrentMatID()
    {
        // Tab 1, and any value other than 2 or 3, uses CURRENCY_ID.
        int mat_itemID = CURRENCY_ID;
        if (m_ChooseIndex == 2)
        {
            mat_itemID = m_refineStoneID;
        }
        else if (m_ChooseIndex == 3)
        {
            mat_itemID = m_partAdvID;
            // If the part material id is zero, it falls back to 900011.
            if (mat_itemID == 0)
            {
                mat_itemID = 900011;
            }
        }
        return mat_itemID;
    }
    private void RefreshCurrency()
    {
        Transform result_info_root = GetTrans("root/left_root/got");
        int mat_itemID = GetCurrentMatID();
        // Shows how much of the current tab's main material the bag holds.
        SetLabel(GetTrans(result_info_root, "num"), PackSys.CreateInstance().GetItemByID(mat_itemID).num);
    }
    /// <summary>
    ///刷新熔炼产物
    /// </summary>
    /// <param name="is_refresh"></param>
    private void RefreshResultTip(bool is_refresh = true)
    {
        // An empty string means no pick yields anything, so the panel is hidden and the rest is
        // skipped.
        string res_tip_text = m_pick_item_mgr.GetDecomposeResult();
        if (res_tip_text.Length <= 0)
        {
            SetActive(GetTrans("root/left_root/result_root"), false);
            return;
        }
        SetActive(GetTrans("root/left_root/result_root"), true);
        SetLabel(GetTrans("root/left_root/result_root/tip_left"), TextData.GetText(189101));
        SetLabel(GetTrans("root/left_root/result_root/tip_right"), "[ffe1ad]" + res_tip_text);
        int mat_itemID = GetCurrentMatID();
        var itemInfo = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(mat_itemID) as zenrelin.ResItem;
        if (itemInfo != null)
        {
            // The icon is the current tab's main material, not one of the yielded items.
            SetSprite(GetTrans("root/left_root/result_root/item_icon"), itemInfo.icon1);
        }
    }
    public void RefreshWindow(bool repos_camera = false)
    {
        // The order matters: the lists are rebuilt first, then the left side and the scroll count
        // read them.
        GetFillList();
        InitLeftBody();
        int count = fillList.Count;
        if (m_ChooseIndex == 3)
        {
            count = m_mwFillList.Count;
        }
        // With no candidates the scroll view is hidden and its item count is not reset.
        SetActive("ScrollView", count > 0);
        if (count > 0)
        {
            RefreshScrollView(count, repos_camera);
        }
        Transform tabLabelRoot = GetTrans(GetTrans("bg_title"), "tablabel");
        string title = "[ffe1ad]"; ;
        // Tabs 1 and 2 get the colour prefix. Tab 3 then replaces the whole title, without the
        // prefix.
        title += m_ChooseIndex == 1 ? TextData.GetText(3189) : TextData.GetText(3190);
        if (m_ChooseIndex == 3)
        {
            title = TextData.GetText(193332);
        }
        SetLabel(tabLabelRoot, title);

        SetActive("btn_store", m_ChooseIndex == 1);
        // The checks below run one after another, so when more than one LocalSys flag is set,
        // later labels overwrite earlier ones.
        if (!LocalSys.Instance.IsArab)
            SetLabel("btn_store/label", TextData.GetText(302958));
        if (LocalSys.Instance.IsMIRALIO)
        {
            SetLabelVN("btn_fenjie/btn_title", 2080);
            SetLabelVN("btn_store/label", 500102);
            SetLabelVN(GetTrans("right_root/tab/tab3/tablabel"), "[ffe1ad]" + TextData.GetText(510003));
            WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("right_root/tab/tab3/tablabel"), 26, 1, 46, 90);
            SetLabelVN(GetTrans("right_root/tab/tab2/tablabel"), "[ffe1ad]" + TextData.GetText(500105));
            WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("right_root/tab/tab2/tablabel"), 26, 1, 46, 90);
            SetLabelVN(GetTrans("right_root/tab/tab1/tablabel"), "[ffe1ad]" + TextData.GetText(500104));
            WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("right_root/tab/tab1/tablabel"), 26, 1, 46, 90);
        }
        if (LocalSys.Instance.IsOverSea())
        {
            SetLabel("btn_fenjie/btn_title", TextData.GetText(193337));
            SetLabel(GetTrans("right_root/tab/tab2/tablabel"), "[ffe1ad]" + TextData.GetText(500105));
            SetLabel(GetTrans("right_root/tab/tab1/tablabel"), "[ffe1ad]" + TextData.GetText(500104));
        }
        if (LocalSys.Instance.IsArab || LocalSys.Instance.IsTurkey)
        {
            SetLabel(GetTrans("right_root/tab/tab1/tablabel"), TextData.GetText(501120));
            SetLabel(GetTrans("right_root/tab/tab2/tablabel"), TextData.GetText(501121));
            SetLabel(GetTrans("right_root/tab/tab3/tablabel"), TextData.GetText(501122));
        }
    }
    private void InitSoulShopBtn()
    {
        Transform btn_store = GetTrans("btn_store");
        SetActive(GetTrans(btn_store, "red_ico"), StoreSys.Instance.GetNeedTipSoulShop());
    }
    private void CheckFunctionOpen()
    {
        // Tabs 1 and 2 are shown only when their function switches are on; tab 3 is handled in
        // InitWindowDetail.
        SetActive("tab1", FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.CardFurnace));
        SetActive("tab2", FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.MatrialFurnace));
    }
    /// <summary>
    /// open window needed data
    /// </summary>
    /// <param name="state"></param>
    private void InitWindowDetail(int state)
    {
        // The state passed in counts from zero, so the tab is state + 1. For example, state 0
        // opens tab 1.
        state += 1;
        m_ChooseIndex = state;
        m_buttonGroup.ClickButton(GetTrans("tab" + m_ChooseIndex), false);
        CheckFunctionOpen();
        InitTopBar();
        InitSoulShopBtn();
        if (LocalSys.Instance.IsOverSea())
        {
            SetLabel(GetTrans("tab3/tablabel"), "[ffe1ad]" + TextData.GetText(400246));
        }
        // Tab 3 shows only when the account level has reached the MagicWeapon condition level.
        if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.MagicWeapon) > CAccMgr.Instance.Level)
        {
            SetActive(GetTrans("tab3"), false);
        }
        else
        {
            SetActive(GetTrans("tab3"), true);
        }
        // The scroll view and its cell callback are built once, on the first open. Later opens
        // reuse them.
        if (m_itemScrollview == null)
        {
            m_itemScrollViewCS.Add(new CScrollConstruct(m_prefab, new Vector3(85, 85, 0), 4));
            m_itemScrollview = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("ScrollView").gameObject);
            // Cells are 85 by 85 in a 4 by 6 grid, scrolling vertically. Drags call
            // ScrDragCallback.
            m_itemScrollview.Init(GetTrans("ScrollView"), m_prefab, null, null, null, new Vector2(85, 85), new Vector2(4, 6), LimitScrollViewDirection.SVD_Vertical, true, ScrDragCallback);
            m_itemScrollview.SetInitItemCall((Transform trans, int index) =>
            {
                // Naming a cell bag_item_N (the prefab name, an underscore and the index) lets
                // Substring(9) get the index back in the click and press handlers.
                trans.name = m_prefab.name + "_" + index;

                string icon = "";
                int count = 0;
                int tmpID = 0;
                if (m_ChooseIndex == 3)
                {
                    MWPartItem tmpFillItem = m_mwFillList[index];
                    zenrelin.ResMagicWeaponPart resPart = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResMagicWeaponPartList>(tmpFillItem.id)as zenrelin.ResMagicWeaponPart;
                    icon = resPart.icon;
                    // The count for tab 3 comes from the part pack, not the bag.
                    count = m_mwPartPack.GetItemCountByID(tmpFillItem.id);
                    tmpID = (int)tmpFillItem.id;
                    TortaDorUITools.SetQulity(GetTrans(trans, "level"), resPart.quality);
                    SetMWPartIcon(GetTrans(trans, "icon"), icon);
                    SetMWPartColor(GetTrans(trans, "icon"), (GemColor)resPart.color);
                }
                else
                {
                    // Cells are reused across tabs, so the part tint and icon from tab 3 are reset
                    // before a bag item is drawn.
                    SetMWPartColor(GetTrans(trans, "icon"), GemColor.None);
                    ResetMWPartIcon(trans);
                    zenrelin.ResItem tmpFill = fillList[index];
                    CheckGemIsCanShow(trans, tmpFill, true);

                    SetItemQulity(GetTrans(trans, "level"), tmpFill);
                    icon = tmpFill.icon;
                    count = PackSys.CreateInstance().GetItemByID(tmpFill.ID).num;
                    tmpID = tmpFill.ID;
                    SetSprite(GetTrans(trans, "icon"), icon);
                }
                // A reused cell may now show a different item, so the pick is bound to this
                // transform and later updates reach the visible cell.
                m_pick_item_mgr.UpdateRightTrans(tmpID, trans);
                int picked_item_count = m_pick_item_mgr.GetPickItemCount(tmpID);
                // The label shows stock minus picked. For example, 10 owned with 3 picked shows 7.
                // The reduce button appears only while some are picked.
                count -= picked_item_count;
                SetLabel(GetTrans(trans, "num"), count);
                SetActive(GetTrans(trans, "btn_reduce"), picked_item_count > 0);

                SetActive(GetTrans(trans, "highlight"), false);
            });
        }
        m_itemScrollview.InitScrollBar(GetTrans("scroll_bar").GetComponent<UIScrollBar>());
        RefreshWindow(false);
    }
    /// <summary>
    /// 刷新右侧item层
    /// </summary>
    /// <param name="count">列表个数</param>
    /// <param name="resetCam">是否需要重置摄像机</param>
    private void RefreshScrollView(int count, bool resetCam = false)
    {
        m_itemScrollview.InitItemCount(count, resetCam);
    }
    protected override void Update()
    {
        base.Update();
        if (m_itemScrollview != null)
            m_itemScrollview.ChecEventVersion();
    }
    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetPressed(pressObj);
        if (m_press_repeat_mgr != null)
        {
            // Presses are forwarded to the repeat manager so it can start repeating.
            m_press_repeat_mgr.HandleWidgetPressed(pressObj,0.1f,0.5f);
        }
    }
    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetRelease(pressObj);
        if (m_press_repeat_mgr != null)
        {
            m_press_repeat_mgr.HandleWidgetRelease(pressObj);
        }
    }
    /// <summary>
    /// 响应滚动列表的拖动事件，scrollview 被拖动时显示的事件
    /// </summary>
    /// <param name="gb">真正监听拖动信号的go</param>
    private void ScrDragCallback(GameObject gb)
    {
        if (m_press_repeat_mgr != null)
        {
            // Marks a drag so the repeat manager can tell scrolling apart from a press.
            m_press_repeat_mgr.SetDragingFlag(true);
        }
    }
    private bool PressRepeatFunc(Transform trans, int change_value)
    {
        // Names must be longer than the nine characters of bag_item_ to hold an index. For
        // example, bag_item_12 gives 12.
        if (trans == null || trans.name.Length <= 9)
        {
            return false;
        }
        int item_index = int.Parse(trans.name.Substring(9));
        if (m_ChooseIndex == 3)
        {
            // Out-of-range indexes return false. If the change itself is refused, the method still
            // returns true.
            if (item_index<0||item_index>= m_mwFillList.Count) 
            {
                return false;
            }
            MWPartItem mwItem = m_mwFillList[item_index];
            if (m_pick_item_mgr.ChangePickedItem(trans, null, change_value, mwItem))
            {
                RefreshResultTip(true);
            }
        }
        else
        {
            if (item_index < 0 || item_index >= fillList.Count)
            {
                return false;
            }
            zenrelin.ResItem item = fillList[item_index];
            if (m_pick_item_mgr.ChangePickedItem(trans, item, change_value))
            {
                RefreshResultTip(true);
            }
        }
        return true;
    }
   private bool CheckClickBagItem(GameObject go)
    {
        // While a press-repeat is active, the click is ignored so a hold is not also counted as
        // one click.
        if (m_press_repeat_mgr != null && m_press_repeat_mgr.GetPressFlag()) return false;

        string name = go.name;
        // Only names starting with bag_item and longer than eight characters are parsed as cells;
        // the index starts after the underscore.
        if (name.Length > 8 && name.Substring(0, 8).Equals("bag_item"))
        {
            int item_index = int.Parse(name.Substring(9));
            if (m_ChooseIndex == 3)
            {
                // A single click picks one more of the item.
                if (m_pick_item_mgr.ChangePickedItem(go.transform, null, 1, m_mwFillList[item_index]))
                {
                    RefreshResultTip(false);
                }
            }
            else
            {
                if (fillList.Count > item_index && m_pick_item_mgr.ChangePickedItem(go.transform, fillList[item_index], 1))
                {
                    RefreshResultTip(false);
                }
            }
            return true;
        }
        else if (name.Equals("btn_reduce"))
        {
            // The index comes from the parent cell's name, because the button itself is named
            // btn_reduce.
            Transform item_trans = go.transform.parent.transform;
            string n = item_trans.name;
            int item_index = int.Parse(n.Substring(9));
            if (m_ChooseIndex == 3)
            {
                // For reductions ChangePickedItem only uses the id, not the transform, so passing
                // the button or its parent makes no difference.
                if (m_pick_item_mgr.ChangePickedItem(go.transform, null, -1, m_mwFillList[item_index]))
                {
                    RefreshResultTip(false);
                }
            }
            else
            {
                if (fillList.Count > item_index && m_pick_item_mgr.ChangePickedItem(go.transform.parent, fillList[item_index], -1))
                {
                    RefreshResultTip(true);
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// One pick: the count, the left slot and right cell it is drawn in, and the bag item (tabs 1
    /// and 2) or the part (tab 3) it refers to.
    /// </summary>
    public class PickedItem
    {
        public int m_num;
        public Transform m_left_trans;
        public Transform m_right_trans;
        public zenrelin.ResItem m_item;
        public MWPartItem m_mwItem;
    }
    /// <summary>
    /// Keeps two maps in step: item or part id to pick, and left slot 1 to 5 to id. Both are
    /// cleared together, and ForEachItem visits picks in slot order.
    /// </summary>
    public class PickItemMgr
    {
        public Transform m_left_root = null;
        public StopCorCbk m_stop_cor = null;
        public delegate void StopCorCbk();
        private Dictionary<int, PickedItem> m_itemId_pickedItem_dic = new Dictionary<int, PickedItem>();
        private Dictionary<int, int> m_tranIdx_itemId_dic = new Dictionary<int, int>();
        public bool CheckChoosedItem()
        {
            return m_itemId_pickedItem_dic.Count > 0;
        }
        public bool ChangePickedItem(Transform right_trans, zenrelin.ResItem item, int change_num, MWPartItem mwItem = null)
        {
            // At least one of item or mwItem must be given.
            if (item == null && mwItem == null)
            {
                Debug.LogError("ChangePickedItem get null param!!!");
                return false;
            }
            // Positive amounts add. Zero or negative amounts go to the reduce path, where they are
            // added to the count.
            if (change_num > 0)
            {
                return AddPickedItem(right_trans, item, change_num, mwItem);
            }
            else
            {
                int key = 0;
                if (item != null)
                {
                    key = item.ID;
                }
                else
                {
                    key = (int)mwItem.id;
                }
                return ReducePickedItem(key, change_num);
            }
        }
        private bool AddPickedItem(Transform right_trans, zenrelin.ResItem item, int add_num, MWPartItem mwItem = null)
        {
            int maxCount = 0;
            int key = 0;
            if (mwItem != null)
            {
                // The maximum is the current stock: the part pack count for parts, or the bag
                // count for items. A missing bag entry leaves it at 0.
                maxCount = m_mwPartPack.GetItemCountByID(mwItem.id);
                key = (int)mwItem.id;
            }
            else
            {
                tortador.BagItem tmp_bag_item = PackSys.CreateInstance().GetItemByID(item.ID);
                if (tmp_bag_item != null)
                {
                    maxCount = tmp_bag_item.num;
                }
                key = item.ID;
            }
            // Refused when five different ids are already picked and this one is new, or when
            // there is no stock.
            if ((m_itemId_pickedItem_dic.Count >= 5 && !m_itemId_pickedItem_dic.ContainsKey(key))//已添加5个不同item，且当前item没有添加过
            ||(maxCount == 0))//该穿戴中物品数量为0
            {
                return false;
            }
            else
            {
                if (m_itemId_pickedItem_dic.ContainsKey(key))
                {
                    // The amount is clamped to the remaining room. For example, with 3 picked and
                    // 5 owned, a request for 4 becomes 2, giving 5 in total.
                    add_num = (m_itemId_pickedItem_dic[key].m_num + add_num <= maxCount ? add_num : maxCount - m_itemId_pickedItem_dic[key].m_num);
                    if (add_num <= 0)//没有可添加个数
                    {
                        return false;
                    }
                    else
                    {
                        m_itemId_pickedItem_dic[key].m_num += add_num;
                        SetLeftFocusTrans(m_itemId_pickedItem_dic[key], true);//只刷新左侧框个数
                    }
                }
                else
                {
                    // A new pick larger than the stock is refused outright, not clamped.
                    if (add_num > maxCount)
                    {
                        return false;
                    }
                    else
                    {
                        AddNewPickedItem(right_trans, item, add_num, mwItem);
                        SetLeftFocusTrans(m_itemId_pickedItem_dic[key], false);//刷新左侧整个框,包括个数和图片
                    }
                }
            }
            // The right cell is refreshed after any accepted change.
            SetRightFocusTrans(m_itemId_pickedItem_dic[key]);
            return true;
        }
        private bool ReducePickedItem(int id, int reduce_num)
        {
            if (m_itemId_pickedItem_dic.ContainsKey(id))
            {
                //防止非法数量
                int maxCount = 0;
                // The bag is checked first, and the part pack only when the bag has no such id.
                tortador.BagItem tmp_bag_item = PackSys.CreateInstance().GetItemByID(id);
                if (tmp_bag_item != null)
                {
                    maxCount = tmp_bag_item.num;
                }
                else
                {
                    maxCount = m_mwPartPack.GetItemCountByID(id);
                }
                // reduce_num is negative, so this lowers the count. The clamp below also pulls it
                // down if the stock has dropped since the pick.
                m_itemId_pickedItem_dic[id].m_num += reduce_num;
                if (m_itemId_pickedItem_dic[id].m_num > maxCount)
                {
                    m_itemId_pickedItem_dic[id].m_num = maxCount;
                }
                SetRightFocusTrans(m_itemId_pickedItem_dic[id]);
                // With a count of zero or less, SetLeftFocusTrans redraws the whole slot, which
                // hides it, before the entry is removed.
                SetLeftFocusTrans(m_itemId_pickedItem_dic[id], m_itemId_pickedItem_dic[id].m_num > 0);
                //清除pick物品信息
                if (m_itemId_pickedItem_dic[id].m_num <= 0)
                {
                    RemovePickedItem(id);
                }
                return true;
            }
            return false;
        }
        private void AddNewPickedItem(Transform right_trans, zenrelin.ResItem item, int add_num, MWPartItem mwItem = null)
        {
            int key = 0;
            if (mwItem == null)
            {
                key = item.ID;
            }
            else
            {
                key = mwItem.id;
            }
            // Only the first free slot from 1 to 5 is tried. If its transform is missing or the
            // key is 0, nothing is added.
            for (int i = 1; i <= 5; i++)
            {
                if (!m_tranIdx_itemId_dic.ContainsKey(i))
                {
                    Transform left_trans = TortaDorUITools.GetTrans(m_left_root, "item" + i);
                    if (left_trans != null && key != 0)
                    {
                        m_itemId_pickedItem_dic.Add(key, new PickedItem { m_num = add_num, m_left_trans = left_trans, m_right_trans = right_trans, m_item = item, m_mwItem = mwItem });
                        m_tranIdx_itemId_dic.Add(i, key);
                    }
                    break;
                }
            }
        }
        private void RemovePickedItem(int id)
        {
            // Both maps are updated together, and every slot mapped to this id is freed.
            m_itemId_pickedItem_dic.Remove(id);
            for (int i = 1; i <= 5; i++)
            {
                if (m_tranIdx_itemId_dic.ContainsKey(i) && m_tranIdx_itemId_dic[i] == id)
                {
                    m_tranIdx_itemId_dic.Remove(i);
                }
            }
        }
        private void SetLeftFocusTrans(PickedItem p_item, bool only_num)
        {
            // When only the count changed, the icon is left alone and only the label is updated.
            if (only_num)
            {
                TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(p_item.m_left_trans, "label"), p_item.m_num);
            }
            else
            {
                SetLeftItemTransform(p_item, p_item.m_left_trans);
            }
        }
        private void SetRightFocusTrans(PickedItem p_item)
        {
            if (p_item.m_right_trans == null)
            {
                return;
            }
            int tmpId = 0;
            int rest = 0;
            if (p_item.m_mwItem != null)
            {
                tmpId = (int)p_item.m_mwItem.id;
                int count = m_mwPartPack.GetItemCountByID(tmpId);
                // Rest is stock minus picked, read from the part pack for parts and from the bag
                // for items.
                rest = count - m_itemId_pickedItem_dic[tmpId].m_num;
            }
            else
            {
                tmpId = p_item.m_item.ID;
                rest = PackSys.CreateInstance().GetItemByID(tmpId).num - m_itemId_pickedItem_dic[tmpId].m_num;
            }
            TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(p_item.m_right_trans, "num"), rest);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(p_item.m_right_trans, "btn_reduce"), m_itemId_pickedItem_dic[tmpId].m_num > 0);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(p_item.m_right_trans, "highlight"), m_itemId_pickedItem_dic[tmpId].m_num > 0);
            // Reaching zero stops any running press-repeat through m_stop_cor.
            if (m_itemId_pickedItem_dic[tmpId].m_num <= 0 && m_stop_cor != null)
            {
                m_stop_cor();
            }
        }
        private void SetLeftItemTransform(PickedItem p_item, Transform left_trans)
        {
            if (left_trans == null)
            {
                Debug.LogError("HandleRongLianluWindow.PickItemMgr:SetLeftItemTransform get a null param(lfet_trans)!!!");
                return;
            }
            // A slot shows only for a pick with an item or part and a positive count. Otherwise
            // its label, frame and icon are hidden.
            bool is_active = (p_item != null && p_item.m_item != null && p_item.m_num > 0);
            is_active = is_active ? is_active : (p_item != null && p_item.m_mwItem != null && p_item.m_num > 0);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(left_trans, "label"), is_active);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(left_trans, "lock"), is_active);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(left_trans, "ico"), is_active);
            if (is_active)
            {
                if (p_item.m_mwItem != null)
                {
                    zenrelin.ResMagicWeaponPart resPart = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResMagicWeaponPartList>(p_item.m_mwItem.id) as zenrelin.ResMagicWeaponPart;
                    TortaDorUITools.SetQulity(TortaDorUITools.GetTrans(left_trans, "lock"), resPart.quality);
                    TortaDorUITools.LoadIcon(TortaDorUITools.GetTrans(left_trans, "ico"), resPart.icon);
                    // Parts get a light overlay named mwLight, loaded from the part icon name plus
                    // _light, and a gem colour tint.
                    UISprite lightTrans = TortaDorUITools.GetOrAddSpriteTrans(TortaDorUITools.GetTrans(left_trans, "ico"), "mwLight");
                    TortaDorUITools.LoadIcon(lightTrans.transform, resPart.icon + "_light");
                    Color tmpColor = GameRoot.GetGameSystem<CGemstoneSys>().GetColorByType(resPart.color);
                    TortaDorUITools.SetWidgetColor(TortaDorUITools.GetTrans(left_trans, "ico"), tmpColor);
                    TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(left_trans, "label"), p_item.m_num);
                }
                else
                {
                    TortaDorUITools.SetItemQulity(TortaDorUITools.GetTrans(left_trans, "lock"), p_item.m_item);
                    TortaDorUITools.LoadIcon(TortaDorUITools.GetTrans(left_trans, "ico"), p_item.m_item.icon);
                    // Slots are shared between tabs, so a bag item resets the tint to white and
                    // hides any mwLight overlay left from a part.
                    TortaDorUITools.SetWidgetColor(TortaDorUITools.GetTrans(left_trans, "ico"), Color.white);
                    Transform lightTrans = TortaDorUITools.GetTrans(TortaDorUITools.GetTrans(left_trans, "ico"), "mwLight");
                    if (lightTrans != null)
                    {
                        TortaDorUITools.SetActive(lightTrans, false);
                    }
                    TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(left_trans, "label"), p_item.m_num);
                }
            }
        }
        public void SetPickedItemsInfo(Transform root)
        {
            Transform t = null;
            for (int i = 1; i <= 5; i++)
            {
                t = TortaDorUITools.GetTrans(root, "item" + i);
                // Mapped slots are redrawn from their pick; free slots are cleared.
                if (m_tranIdx_itemId_dic.ContainsKey(i))
                {
                    if (m_itemId_pickedItem_dic.ContainsKey(m_tranIdx_itemId_dic[i]))
                    {
                        SetLeftItemTransform(m_itemId_pickedItem_dic[m_tranIdx_itemId_dic[i]], t);
                    }
                }
                else
                {
                    SetLeftItemTransform(null, t);
                }
            }
        }
        public void SendDecomposeReq(Action cbk, int itemTab = 0)
        {
            if (itemTab == 3)
            {
                List<int> ids = new List<int>();
                // Each pick is expanded into one id per unit. For example, 3 of part 7 gives [7,
                // 7, 7].
                ForEachItem((p_item) =>
                {
                    for (int i = 0; i < p_item.m_num; ++i)
                    {
                        ids.Add(p_item.m_mwItem.id);
                    }
                });
                if (ids.Count <= 0)
                {
                    WindowRoot.ShowTips(193355);
                    return;
                }
                LuaSystemRoot m_mwSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
                // Parts are sent through the Lua MagicWeaponSys; cbk is not called on this path.
                m_mwSys.CallLuaFunc("MWpartDecomposeMulForCS", ids,TortaDorWindowEnum.ronglianlu_ui_window);
            }
            else
            {
                tortador.CSPackageBody body = new tortador.CSPackageBody();
                body.ShopRongluReq = new tortador.CSShopRongluReq();
                ForEachItem((p_item) =>
                {
                    // One soulstone entry is sent per pick, with its id and count.
                    tortador.soulstone temp_soul_stone = new tortador.soulstone();
                    temp_soul_stone.itemid = p_item.m_item.ID;
                    temp_soul_stone.itemnum = p_item.m_num;
                    body.ShopRongluReq.soulstones.Add(temp_soul_stone);
                });
                WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_SHOP_RONGLUINFO, body, (msg) =>
                {
                    if (msg != null && msg.body != null && msg.body.ShopRongluRsp != null)
                    {
                        List<RewardItem> rewardItemsList = new List<RewardItem>();
                        string rewardTitle = TextData.GetText(400053);
                        foreach (tortador.soulinfo item in msg.body.ShopRongluRsp.soulinfos)
                        {
                            rewardItemsList.Add(new RewardItem(item.itemid, item.itemnum, 0));
                        }
                        // On success the reward list is stored for the completion window, which
                        // then opens, and the picks are dropped without touching the cells.
                        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(rewardTitle, rewardItemsList));
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window);
                        Clear(true);
                    }
                    else
                    {
                        Debug.LogError("send decompose returned NULL data!!!");
                    }
                    // The caller's callback runs 0.5 seconds later, whether or not the reply had
                    // data.
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        if (cbk != null)
                        {
                            cbk();
                        }
                    }, 0.5f);
                },
                () =>
                {
                    // On failure the picks are walked back so the cells show their full counts
                    // again, then the callback runs at once.
                    Clear(false);
                    if (cbk != null)
                    {
                        cbk();
                    }
                });
            }
        }
        public string GetDecomposeResult()
        {
            ResourceSys resource_sys = GameRoot.GetGameSystem<ResourceSys>();
            Dictionary<int, int> result = new Dictionary<int, int>();
            // Yields are added up by item. For example, two picks that each give 3 of the same
            // item, with 2 and 4 picked, give 3×2 + 3×4 = 18.
            ForEachItem((p_item) =>
            {
                int key = 0;
                int num = 0;
                if (p_item.m_mwItem != null)
                {
                    zenrelin.ResMagicWeaponPart resPart = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResMagicWeaponPartList>(p_item.m_mwItem.id) as zenrelin.ResMagicWeaponPart;
                    key = resPart.deequipid;
                    num = resPart.deequipnum;
                }
                else
                {
                    key = p_item.m_item.deequipid;
                    num = p_item.m_item.deequipnum;
                }
                // Entries with no positive deequipid add nothing.
                if (key > 0)
                {
                    if (result.ContainsKey(key))
                    {
                        result[key] += num * p_item.m_num;
                    }
                    else
                    {
                        result.Add(key, num * p_item.m_num);
                    }
                }
            });
            string res_text = "";
            foreach (var pair in result)
            {
                var tmp_item_res = resource_sys.GetEntry<zenrelin.ResItemsList>(pair.Key) as zenrelin.ResItem;
                if (tmp_item_res != null)
                {
                    // Each entry is added as name x count, with no separator between entries, and
                    // ids not found in the item table are skipped.
                    res_text += TortaDorTools.AssembleStr(tmp_item_res.name, " x ", pair.Value);
                }
            }
            return res_text;
        }
        public void Clear(bool only_clear = false)
        {
            // Clear(false) first reduces each pick by its full count, so the cells and slots are
            // reset; Clear(true) only empties the maps.
            if (!only_clear)
            {
                ForEachItem((p_item) =>
                {
                    ChangePickedItem(p_item.m_right_trans, p_item.m_item, -p_item.m_num, p_item.m_mwItem);
                });
            }
            m_itemId_pickedItem_dic.Clear();
            m_tranIdx_itemId_dic.Clear();
        }
        private void ForEachItem(Action<PickedItem> cbk)
        {
            // It walks the slot numbers instead of enumerating a dictionary, so a callback may
            // remove picks, as Clear(false) does.
            for (int i = 1; i <= 5; i++)
            {
                if (m_tranIdx_itemId_dic.ContainsKey(i) && m_itemId_pickedItem_dic.ContainsKey(m_tranIdx_itemId_dic[i]))
                {
                    cbk(m_itemId_pickedItem_dic[m_tranIdx_itemId_dic[i]]);
                }
            }
        }
        public int GetPickItemCount(int id)
        {
            if (!m_itemId_pickedItem_dic.ContainsKey(id))
            {
                return 0;
            }
            // Returns 0 for ids that are not picked, so callers can subtract it without checking.
            return m_itemId_pickedItem_dic[id].m_num;
        }
        public void UpdateRightTrans(int id, Transform trans)
        {
            if (m_itemId_pickedItem_dic.ContainsKey(id))
            {
                // Rebinds the pick to the cell now showing it; ids that are not picked are
                // ignored.
                m_itemId_pickedItem_dic[id].m_right_trans = trans;
            }
        }
    }
}
