/*
 * Builds and drives an inventory panel that lists bag entries in one of two scroll views, a big
 * one used when the tab index is 1 and a small one for every other tab. The caller fills
 * m_bagItems through AddBagItems, AddPetEquip or the list overload of InitScrollView, may call
 * Sort, and then calls InitScrollView to rebuild the visible grid. The scroll view calls
 * InitBagItem back for each cell and SelectedBagItem when a cell is selected. Clicks are routed in
 * from outside through IsClickBagItem and IsClickBtnGroup, which update the selection or the
 * active tab and then open the matching window or refresh the layout.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;

public class CWeaponBagItemView
{
    /// <summary>
    /// Window that owns this panel; every child lookup, label, icon and visibility change goes
    /// through it.
    /// </summary>
    WindowRoot m_windowRoot;

    Transform m_bagScrollViewTransSmall;
    Transform m_switchWeaponBtnTransSmall;
    TortaDorLimitScrollView m_itemScrollViewSmall;
    List<CScrollConstruct> m_itemScrollViewCSSmall;

    Transform m_bagScrollViewTransBig;
    Transform m_switchWeaponBtnTransBig;
    TortaDorLimitScrollView m_itemScrollViewBig;
    List<CScrollConstruct> m_itemScrollViewCSBig;
    Transform m_oneKeyBtn;
    Transform m_bigBG;
    Transform m_smallBG;

    GameObject m_scrollViewItem;
    TortaDorButtonGroup m_buttonGroup;

    public List<WeaponBagItem> m_bagItems = new List<WeaponBagItem>();
    /// <summary>
    /// Active tab, parsed from the clicked tab's name; the value 1 selects the big scroll view and
    /// background, and any other value selects the small ones.
    /// </summary>
    public int m_btnChooseIndex = 1;
    /// <summary>
    /// Last selected cell, restored by InitScrollView and reset to 0 whenever the tab changes.
    /// </summary>
    int m_itemChooseIndex = 0;

    /// <summary>
    /// Together with the next field, this limits the pet equipment arrow to one entry per rebuild;
    /// InitScrollView clears the flag.
    /// </summary>
    bool m_hasShowPetEquipArrow = false;
    int m_showArrowPetEquipClientID = 0;

    public CWeaponBagItemView(WindowRoot windowRoot, Transform rootTrans)
    {
        m_windowRoot = windowRoot;

        // The panel prefab is parented under rootTrans, takes its layer, is renamed and gets an
        // identity local transform. The lookups below search from rootTrans, so the children they
        // find can come from this instance.
        GameObject window = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "weaponBagItemView", RessStorgeType.RST_Never, false, false);
        Transform viewTrans = window.transform;
        NGUITools.SetLayer(window, rootTrans.gameObject.layer);
        viewTrans.name = "pack";
        viewTrans.parent = rootTrans;
        viewTrans.localPosition = Vector3.zero;
        viewTrans.localScale = Vector3.one;
        viewTrans.localEulerAngles = Vector3.zero;

        m_bagScrollViewTransBig = m_windowRoot.GetTrans(rootTrans, "ScrollView_big");
        m_bagScrollViewTransSmall = m_windowRoot.GetTrans(rootTrans, "ScrollView_small");
        // The cell template has to be loaded before CreateScrollView runs, because both scroll
        // views are built from it and InitBagItem names cells after it.
        m_scrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, "packItem", RessStorgeType.RST_Never) as GameObject;
        m_buttonGroup = new TortaDorButtonGroup(m_windowRoot.GetTrans(rootTrans, "packtab"), true, false);
        
        Transform oneKeyBtn = m_windowRoot.GetTrans(rootTrans, "btn1");
        m_oneKeyBtn = oneKeyBtn;

        m_bigBG = m_windowRoot.GetTrans(rootTrans, "bg_big");
        m_smallBG = m_windowRoot.GetTrans(rootTrans, "bg_small");

        CreateScrollView(ref m_itemScrollViewCSBig, ref m_itemScrollViewBig, m_bagScrollViewTransBig);
        CreateScrollView(ref m_itemScrollViewCSSmall, ref m_itemScrollViewSmall, m_bagScrollViewTransSmall);
    }

    /// <summary>
    /// Only the scroll view for the current tab is rebuilt, with as many cells as m_bagItems holds.
    /// The stored selection is then reapplied, and this instance is registered as the manager's
    /// current view.
    /// </summary>
    public void InitScrollView(bool isResetCameraPosition)
    {
        // Cleared so that the pet equipment arrow is worked out again as InitBagItem refills the
        // cells.
        m_hasShowPetEquipArrow = false;
        if (m_btnChooseIndex == 1)//big
        {
            m_itemScrollViewBig.InitItemCount(m_bagItems.Count, isResetCameraPosition);
            m_itemScrollViewBig.SelectIndex = m_itemChooseIndex;
        }
        else//small
        {
            m_itemScrollViewSmall.InitItemCount(m_bagItems.Count, isResetCameraPosition);
            m_itemScrollViewSmall.SelectIndex = m_itemChooseIndex;
        }
        CWeaponBagItemViewMgr.m_currentView = this;
    }

    public void InitScrollView(List<WeaponBagItem> bagItems, bool isResetCameraPosition)
    {
        // The caller's list is kept by reference rather than copied, so ClearBag or AddBagItems
        // later change that same list.
        m_bagItems = bagItems;
        InitScrollView(isResetCameraPosition);
    }

    public void ClearBag()
    {
        m_bagItems.Clear();
    }

    int GetPetUpgradeScore(WeaponBagItem wb)
    {
        // Entries without a pet upgrade record add 0 to the sort score.
        if (wb.m_petEquipUpgrade != null)
        {
            return wb.m_petEquipUpgrade.score;
        }
        return 0;
    }
    /// <summary>
    /// Entries are ordered by total score (score + extrascore + pet upgrade score), highest first.
    /// Equal totals are ordered by higher quality first, and then by lower ID. For example, two
    /// entries with a total of 100 and qualities 3 and 4: the comparator returns 4 - 3 = 1, so the
    /// quality 4 entry comes first.
    /// </summary>
    public void Sort()
    {
        m_bagItems.Sort((WeaponBagItem w1, WeaponBagItem w2) => {
            if ((w1.m_item.score + w1.m_item.extrascore + GetPetUpgradeScore(w1)) == (w2.m_item.score + w2.m_item.extrascore + GetPetUpgradeScore(w2)))
            {
                if (w1.m_item.quality == w2.m_item.quality)
                {
                    return w1.m_item.ID - w2.m_item.ID;
                }
                return w2.m_item.quality - w1.m_item.quality;
            }
            return (w2.m_item.score + w2.m_item.extrascore + GetPetUpgradeScore(w2)) - (w1.m_item.score + w1.m_item.extrascore + GetPetUpgradeScore(w1));
        });
    }

    public void AddBagItems(List<Item> itemLs)
    {
        for (int i = 0; i < itemLs.Count; i++)
        {
            m_bagItems.Add(new WeaponBagItem(itemLs[i]));
        }
    }

    /// <summary>
    /// Pet equipment comes from the PetSys Lua table, which is indexed by the strings "1" to Count.
    /// Lua numbers arrive as doubles and are cast to int. An entry whose m_id has no item
    /// definition is skipped.
    /// </summary>
    public void AddPetEquip()
    {
        var _LuaSystemRoot = GameRoot.Instance.GetLuaSystem("PetSys");
        var _tableEquips = _LuaSystemRoot.GetLuaTableData("GetPetEquipTable");
        for (int i = 1; i <= _tableEquips.Count; i++)
        {
            var _table = (System.Collections.Hashtable)_tableEquips[i.ToString()];
            double _clientID = (double)_table["m_clientID"];
            double _id = (double)_table["m_id"];
            var _equip = ResourceSys.Instance.GetEntry<zenrelin.ResPetEquipList>((int)_id) as zenrelin.ResPetEquip;
            var _item = new WeaponBagItem();
            _item.m_petEquip = _equip;
            _item.m_item = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>((int)_id) as zenrelin.ResItem;
            if (_item.m_item != null)
            {
                _item.m_mwUID = (int)_clientID;
                // Type 31 sends a click on this entry to the final tips branch of OnBagClicked,
                // because it matches none of the other type checks.
                _item.m_type = 31;
                if (_table["m_eqLv"] != null)
                {
                    int _upgradeLv = (int)(double)_table["m_eqLv"];
                    _item.m_petEquipUpgrade = ResourceSys.Instance.GetEntry<zenrelin.ResPetEquipUpgradeList>((int)_upgradeLv) as zenrelin.ResPetEquipUpgrade;
                }
                else
                {
                    // With no m_eqLv present, the upgrade record at key 0 is used.
                    _item.m_petEquipUpgrade = ResourceSys.Instance.GetEntry<zenrelin.ResPetEquipUpgradeList>(0) as zenrelin.ResPetEquipUpgrade;
                }
                if (_table["m_equExp"] != null)
                {
                    _item.m_petEquipExp = (int)(double)_table["m_equExp"];
                }
                else
                {
                    _item.m_petEquipExp = 0;
                }
                if (_table["m_clientID"] != null)
                {
                    _item.m_clientID = (int)(double)_table["m_clientID"];
                }
                m_bagItems.Add(_item);
            }
        }
    }

    /// <summary>
    /// Only the scroll view for the active tab is changed, and nothing happens if it has not been
    /// created.
    /// </summary>
    public void SetCanDrag(bool canDrag)
    {
        if (m_btnChooseIndex == 1)
        {
            if (m_itemScrollViewBig != null)
                m_itemScrollViewBig.SetCanDrag(canDrag);
        }
        else
        {
            if (m_itemScrollViewSmall != null)
                m_itemScrollViewSmall.SetCanDrag(canDrag);
        }
    }

    public bool IsClickBagItem(GameObject go)
    {
        //rocate item
        string goName = go.name;
        // Cells are named "packItem_<index>" by InitBagItem, so the index is parsed from character
        // 9 onward; for example, "packItem_12" gives 12. The check depends on the template asset
        // keeping the name packItem.
        if (goName.Length > 8 && goName.Substring(0, 8).Equals("packItem"))
        {
            int index = int.Parse(goName.Substring(9));
            if (m_btnChooseIndex == 1)
            {
                m_itemScrollViewBig.SelectIndex = index;
            }
            else
            {
                m_itemScrollViewSmall.SelectIndex = index;
            }
            OnBagClicked(index);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Fills the passed list with a single construct of 80-unit cells. It then attaches or reuses
    /// the limit scroll view on viewTrans and sets it up with 80 x 80 cells, vertical scrolling and
    /// this class's fill and selection callbacks.
    /// </summary>
    void CreateScrollView(ref List<CScrollConstruct> itemScrollViewCSBig, ref TortaDorLimitScrollView itemScrollView, Transform viewTrans)
    {
        itemScrollViewCSBig = new List<CScrollConstruct>();
        float test = 80;
        var size = new Vector3(test, test, 0);
        for (int i = 0; i < 1; i++)
            itemScrollViewCSBig.Add(new CScrollConstruct(m_scrollViewItem, size, 5));

        
        itemScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(viewTrans.gameObject);
        itemScrollView.Init(viewTrans, m_scrollViewItem, this.InitBagItem, this.SelectedBagItem, this.UnSelectedBagItem
            , new Vector2(test, test), new Vector2(4, 6), LimitScrollViewDirection.SVD_Vertical, true);
    }

    public void RefreshBtnGroup()
    {
        // Activates the "wbivtab_<index>" button for the current tab, resets the cell selection
        // and swaps the big and small layouts.
        m_buttonGroup.ClickButton(m_windowRoot.GetTrans("wbivtab_" + m_btnChooseIndex), false);
        m_itemChooseIndex = 0;

        SetBigBG(m_btnChooseIndex == 1);
    }
    public bool IsClickBtnGroup(GameObject gb)
    {
        string goParentName = gb.transform.parent.name;
        if (goParentName.Contains("wbivtab"))
        {
            // The index is the text after the underscore in the parent's name; for example,
            // "wbivtab_4" gives 4. A name without an underscore-separated number makes the parse
            // throw.
            m_btnChooseIndex = int.Parse(goParentName.Split('_')[1]);

            // On tab 4, the compose counter on EquipSys goes up while the sorted list can be
            // compounded and goes back to 0 when it cannot.
            if (m_btnChooseIndex == 4)
            {
                var _upgradeItems = EquipSys.Instance.GetSortDisWeaponBagItemLs();
                if (EquipSys.CheckCanCompound(_upgradeItems))
                {
                    EquipSys.m_clickedComposeBtnGroup++;
                }
                else
                {
                    EquipSys.m_clickedComposeBtnGroup = 0;
                }
            }

            OnBtnGroupClicked();
            return true;
        }
        return false;
    }
    void OnBtnGroupClicked()
    {
        RefreshBtnGroup();
    }

    /// <summary>
    /// Fill callback for a single cell. Generic state is reset first, then one branch is chosen:
    /// equipment, then MW part, then pet equipment, then any other item. Each branch turns the
    /// count, star, grade and indicator children on or off to suit the entry.
    /// </summary>
    void InitBagItem(Transform trans, int index)
    {
        // This name is what IsClickBagItem parses to get the index back.
        trans.name = this.m_scrollViewItem.name + "_" + index;

        Transform iconTrans = m_windowRoot.GetTrans(trans, "icon");
        Transform numTrans = m_windowRoot.GetTrans(trans, "num");
        Transform levelTrans = m_windowRoot.GetTrans(trans, "level");
        Transform strongTrans = m_windowRoot.GetTrans(trans, "canStrongAnim");
        Transform starTrans = m_windowRoot.GetTrans(trans, "label_star");
        Transform gradeTrans = m_windowRoot.GetTrans(trans, "equip_grade");

        WeaponBagItem bagItem = m_bagItems[index];
        m_windowRoot.LoadIcon(iconTrans, bagItem.m_icon);
        // The part color and icon are reset for every cell because only the MW part branch sets
        // them. Without this reset, a cell that held a part before would keep its old look.
        m_windowRoot.SetMWPartColor(iconTrans, 0);
        m_windowRoot.ResetMWPartIcon(iconTrans);

        if (LocalSys.Instance.IsSMT()){ //隐藏评分等级
            m_windowRoot.SetActive(m_windowRoot.GetTrans(gradeTrans, "label_grade"), false);
        }

        if (!NullUtil.IsNull(bagItem.m_item))
        {
            m_windowRoot.SetIconColor(iconTrans, bagItem.m_item.iconColor);
        }

        if (bagItem.m_equip != null)
        {
            if (bagItem.m_equip.m_strengthLv > 0)
            {
                m_windowRoot.SetActive(numTrans, true);
                // Shows the strength level as "+N" with an NGUI color tag, and only when the level
                // is above 0.
                m_windowRoot.SetLabel(numTrans, "[05d300]+" + bagItem.m_equip.m_strengthLv);
            }
            else
            {
                m_windowRoot.SetActive(numTrans, false);
            }
            m_windowRoot.SetActive(starTrans, (bagItem.m_equip.m_tableData.star > 0));
            m_windowRoot.SetLabel(starTrans, WindowRoot.GetEquipStarText(bagItem.m_equip.m_tableData.star));
            m_windowRoot.SetQulity(levelTrans, bagItem.m_quality);

            // A secondary weapon shows the indicator if it beats either the main or the secondary
            // weapon slot. Any other equipment is checked with EquipPos.None.
            if (bagItem.m_equip.m_tableData.pos == (int)EquipPos.SecondaryWeapon)
            {
                m_windowRoot.SetActive( strongTrans, bagItem.m_equip != null && (EquipSys.Instance.CheckIsBetter(bagItem.m_equip, EquipPos.MainWeapon) ||
                    EquipSys.Instance.CheckIsBetter(bagItem.m_equip, EquipPos.SecondaryWeapon) ));
            }
            else {
                m_windowRoot.SetActive(strongTrans, bagItem.m_equip != null && EquipSys.Instance.CheckIsBetter(bagItem.m_equip, EquipPos.None));
            }
            m_windowRoot.SetActive( gradeTrans, true);
            EquipWashSys.Instance.SetWashGradeIcon(m_windowRoot,gradeTrans,bagItem.m_equip.m_wash_Grade, true);
        }
        else if(bagItem.m_mwPartItem != null)
        {
            m_windowRoot.SetActive(starTrans, true);
            m_windowRoot.SetLabel(starTrans, WindowRoot.GetEquipStarText(bagItem.m_mwPartItem.star));
            m_windowRoot.SetQulity(levelTrans, bagItem.m_mwPartItem.quality);

            m_windowRoot.SetMWPartIcon(iconTrans,bagItem.m_mwPartItem.icon);
            m_windowRoot.SetMWPartColor(iconTrans, bagItem.m_mwPartItem.color);

            m_windowRoot.SetActive(strongTrans, false);
            m_windowRoot.SetActive(gradeTrans, false);

            m_windowRoot.SetActive(numTrans, false);
        }
        else if (bagItem.m_petEquip != null)
        {
            m_windowRoot.LoadIcon(iconTrans,bagItem.m_item.icon);
            m_windowRoot.SetActive(starTrans, true);
            m_windowRoot.SetActive(starTrans, false);

            m_windowRoot.SetQulity(levelTrans, bagItem.m_item.quality);
            m_windowRoot.SetActive(gradeTrans, false);

            // The upgrade record ID is shown as "+N" and is hidden when it is 0 or there is no
            // record.
            if (bagItem.m_petEquipUpgrade != null && bagItem.m_petEquipUpgrade.ID > 0)
            {
                m_windowRoot.SetActive(numTrans, true);
                m_windowRoot.SetLabel(numTrans, "[05d300]+" + bagItem.m_petEquipUpgrade.ID);
            }
            else
            {
                m_windowRoot.SetActive(numTrans, false);
            }

            //方向箭头逻辑：
            //没满员，且武器栏没装备时，只显示一次（宠物装备装满时完全不显示）
            bool _showArrow = false;
            // Once the arrow has been given to one entry, only that same m_mwUID can show it
            // again. This keeps the arrow on the same entry when its cell is filled again, until
            // InitScrollView clears the flag.
            if ((m_hasShowPetEquipArrow == false) || (m_showArrowPetEquipClientID == bagItem.m_mwUID))
            {
                if (!WindowBaseLua.GetValueFrom<bool>("PetSys", "CheckFullEquip", true))
                {
                    if (WindowBaseLua.GetValueFrom<bool>("PetSys", "CheckPetHasEquip", true, bagItem.m_item.ID) == false)
                    {
                        _showArrow = true;
                    }
                }
            }

            if (_showArrow)
            {
                //启用箭头
                m_hasShowPetEquipArrow = true;
                m_showArrowPetEquipClientID = bagItem.m_mwUID;
                m_windowRoot.SetActive(strongTrans, true);
            }
            else
            {
                m_windowRoot.SetActive(strongTrans, false);
            }
        }
        else
        {
            if (bagItem.m_num > 0)
            {
                m_windowRoot.SetActive(numTrans, true);
                m_windowRoot.SetLabel(numTrans, bagItem.m_num);
            }
            else
            {
                m_windowRoot.SetActive(numTrans, false);
            }
            m_windowRoot.SetActive(starTrans, false);
            TortaDorUITools.SetItemQulity(levelTrans, bagItem.m_item);
            m_windowRoot.SetActive(gradeTrans, false);

            // Items of type 29 never show the indicator. Other items show it when a compose recipe
            // exists for their ID and EquipSys says it can be compounded from the whole bag.
            if (bagItem.m_item.type == 29)
            {
                m_windowRoot.SetActive(strongTrans, false);
            }
            else
            {
                m_windowRoot.SetActive(strongTrans, CombainWindow.GetComposeByDebrisID(bagItem.m_item.ID) != null && EquipSys.CheckCanCompound(bagItem, m_bagItems, null));
            }
        }

        // The selection highlight is hidden on every fill.
        m_windowRoot.SetActive(m_windowRoot.GetTrans(trans, "chose"), false);
    }

    void SelectedBagItem(Transform trans, int index)
    {
        // Remembered so that InitScrollView can select the same cell again after a rebuild.
        m_itemChooseIndex = index;
    }

    void UnSelectedBagItem(Transform trans, int index)
    {
    }

    /// <summary>
    /// Passing true shows the big background and big scroll view and hides the one-key button.
    /// Passing false does the opposite.
    /// </summary>
    void SetBigBG(bool stat)
    {
        m_windowRoot.SetActive(m_oneKeyBtn, !stat);
        m_windowRoot.SetActive(m_bigBG, stat);
        m_windowRoot.SetActive(m_smallBG, !stat);
        m_windowRoot.SetActive(m_bagScrollViewTransBig, stat);
        m_windowRoot.SetActive(m_bagScrollViewTransSmall, !stat);
    }

    void OnBagClicked(int pos)
    {
        // An index at or beyond the list's end is logged and ignored.
        if (pos >= m_bagItems.Count)
        {
            CDebug.LogError("pos " + pos + "out of bag items count " + m_bagItems.Count);
            return;
        }
        WeaponBagItem bagItem = m_bagItems[pos];
        // Chooses a window by m_type. Types 11 and 19 go to the price bag window, 12 to the random
        // bag window, 23 to the hongbao window, and 92 to the part tips. Every other type goes to
        // the general tips.
        if (bagItem.m_type == 11 || bagItem.m_type == 19)//可出售的物品
        {
            WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pricebag_ui_window, "");
            // An already open price bag window is closed and hidden before its data is set again
            // and it is reopened.
            if ((bool)window && window.m_open)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, false);
                m_windowRoot.SetActive(window.transform, false);
            }
            HandlePriceBagWindow.InitData(bagItem.m_item, null, true, bagItem.m_gettime, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 0);
        }
        else if (bagItem.m_type == 12)
        {
            HandleRandomBagOpenWindow.OpenRandomBagOpenWindow(bagItem.m_item.ID);
        }
        else if (bagItem.m_type == 23)
        {
            HandleHongbaoOpenWindow.OpenHongbaoWindow(bagItem.m_item.ID);
        }
        else if (bagItem.m_type == 92)
        {
            EquipTipsUIWindow.SetTipInfoForMWPart(bagItem, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 3);
        }
        else//装备 或者 装备蓝图
        {
            EquipTipsUIWindow.SetTipsInfo(bagItem);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 0);
        }
    }
}
