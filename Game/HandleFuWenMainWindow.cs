/*
 * Drives a window for putting FuWen items into the four slots of each equipment position. A
 * horizontal top list picks the position, the left panel shows the equipped item and its four
 * slots, and a right bag list filtered by tab shows the FuWen owned. CreateWindow caches
 * transforms, registers three refresh event handlers and builds two effect overlays. InitWindow,
 * when opening, runs InitWindowDetail, which resets the selection to index 0, builds both lists,
 * selects tab 0, fills the left panel and applies the pending s_state. The selected position is
 * kept both in m_currentTopSelectIndex and in CFuWenSys.Instance.m_select_pos, and clicks routed
 * by GameObject name mostly end in InitLeftWindow and SelectBagScrollView redrawing from CFuWenSys
 * data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class HandleFuWenMainWindow : TopBarRoot
{
    public class TopWindowItem
    {
        private string m_spriteName = "";

        private string m_name = "";

        public TopWindowItem(string spriteName, string name)
        {
            this.m_spriteName = spriteName;
            this.m_name = name;
        }
    }

    /// <summary>
    /// Chooses the follow-up action InitWindowDetail takes once the content is built; other code
    /// sets it through the static s_state before opening, and SetSecondWindow puts it back to
    /// STATE_NONE.
    /// </summary>
    public enum SecondWindowState
    {
        STATE_NONE,
        STATE_LOWSTRONGLV,
        STATE_TURNSWITCHTAB
    }

    // topScrollView变量
    private TortaDorScollView m_topScrollView = null;

    private Transform m_topItem;

    private Transform m_topScrollRootTrans;

    /// <summary>
    /// Cell size handed to the top scroll view for each position item.
    /// </summary>
    private Vector2 m_topItemScale = new Vector2(128, 62);

    private List<CScrollConstruct> m_topScrollViewCS = new List<CScrollConstruct>();

    /// <summary>
    /// Item transforms returned by the top scroll view, indexed like CFuWenSys.POS_ARRAY; its Count
    /// bounds every index accepted by switchWeaponSelect and HandleTopScrollViewItemClick.
    /// </summary>
    private List<Transform> m_equipIcoTransList = new List<Transform>();

    /// <summary>
    /// Index into CFuWenSys.POS_ARRAY of the selected position; SetCurrentShow ignores a callback
    /// carrying the same index, so this must match the item shown as selected.
    /// </summary>
    private int m_currentTopSelectIndex = 0;

    private Transform m_currentSelectTrans = null;

    // bagScrollView变量
    private TortaDorLimitScrollView m_bagScrollView = null;

    private Transform m_bagItem;

    private Transform m_bagScrollRootTrans = null;

    /// <summary>
    /// Cell size handed to the bag scroll view for each bag cell.
    /// </summary>
    private Vector2 m_bagScale = new Vector2(85, 87);

    private List<CScrollConstruct> m_bagScrollViewCS = new List<CScrollConstruct>();

    /// <summary>
    /// Bag entries for the current tab; InitBagItem and HandleClickBagItem index into it, so it is
    /// replaced before the bag view's item count is set.
    /// </summary>
    private List<CFuWenSys.CBagData> m_bagDataList = new List<CFuWenSys.CBagData>();

    /// <summary>
    /// Starts at -1 so the first RefreshTabBtnAndBagScrollView call, from InitRightTab(0), counts
    /// as a change; SelectBagScrollView ignores -1.
    /// </summary>
    private int m_rightTabIndex = -1;

    /// <summary>
    /// Last bag cell reported as selected; it is reapplied as SelectIndex after every bag reload
    /// and is not reset when the tab changes.
    /// </summary>
    private int m_bagSelectItemIndex = 0;

    // 根背景
    private Transform m_topRootTrans = null;

    private Transform m_rightRootTrans = null;

    private Transform m_leftRootTrans = null;

    private Transform m_tabRootTrans = null;

    // 右侧tab的文字id
    private int[] m_nameTextIDArray = 
    {
        185001,
        185002, 
        185003, 
        185004, 
        185005,
        185006, 
        185007, 
        185008, 
        185009, 
        185010
    };

    // 右侧tab的图标
    private string[] m_icoNameArray = 
    {
        "ico_rune_maozi", 
        "ico_rune_jianjia", 
        "ico_rune_pifeng",
        "ico_rune_yifu", 
        "ico_rune_hushou", 
        "ico_rune_yaodai",
        "ico_rune_hutui", 
        "ico_rune_xiezi", 
        "ico_rune_zhuwu",
        "ico_rune_fuwu"
    };

    // 战斗力显示
    private Transform m_scoreTans = null;

    /// <summary>
    /// Overlay under left_root whose children are named by slot index; SetFuWenItem turns on the
    /// child for a slot whose item is in the set list, and ResetTaoZhuangFx hides them all.
    /// </summary>
    private Transform m_taozhauangFxItemTrans;

    /// <summary>
    /// Second overlay whose first four children get fixed positions from locate and are shown for
    /// items in one ID range.
    /// </summary>
    private Transform m_newtaozhuangFxItemTrans;

    /// <summary>
    /// Static so it can be set before the window instance builds its content; consumed once by
    /// SetSecondWindow.
    /// </summary>
    public static SecondWindowState s_state = SecondWindowState.STATE_NONE;

    /// <summary>
    /// Copy of the last InitWindow open flag; the event handlers registered in CreateWindow check
    /// it so a closed window does not redraw.
    /// </summary>
    private bool m_open = false;

    private Transform m_fxTrans = null;

    private Transform m_expBarTrans;

    /// <summary>
    /// Camera setup runs before base.InitWindow; content is built only when opening, and each
    /// opening resets the selection and consumes s_state.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, false, -1);
        base.InitWindow(open, state);
        m_open = open;
        if (open)
        {
            InitTopBar();
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Tab 0 gets a fixed text; tabs 1 to 4 take the FuWen type text for that index, the same text
    /// CreateWindow gives the matching rune slot title.
    /// </summary>
    private void SetTabTitle(int index)
    {
        if (index == 0)
            SetLabel(GetTrans(GetTrans(m_tabRootTrans, "tab_" + index), "Label"), TextData.GetText(185014/*已镶嵌*/));
        else
        {
            SetLabel(GetTrans(GetTrans(m_tabRootTrans, "tab_" + index), "Label"), CFuWenSys.GetFuWenTypeText(index));
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_topRootTrans = GetTrans("top_root");
        m_leftRootTrans = GetTrans("left_root");
        m_rightRootTrans = GetTrans("right_root");
        m_tabRootTrans = GetTrans("tab_root");
        Transform itemRoot = GetTrans("item_root");
        // The templates under item_root are hidden; the scroll views clone topItem and bagItem
        // from them.
        SetActive(itemRoot, false);
        m_topItem = GetTrans(itemRoot, "topItem");
        m_bagItem = GetTrans(itemRoot, "bagItem");
        m_topScrollRootTrans = GetTrans(m_topRootTrans, "top_scroll_view_root");
        m_bagScrollRootTrans = GetTrans(m_rightRootTrans, "right_scroll_view_root");

        SetLabel(GetTrans(GetTrans("btn_auto_unload"), "btn_title"), TextData.GetText(185012));
        SetLabel(GetTrans(GetTrans("btn_auto_equip"), "btn_title"), TextData.GetText(185013));

        // Indexes 1 to 4 name both the tab_ buttons and the rune slots, so a tab and the slot with
        // the same number share one type text.
        int i = 1;
        for (; i <= 4; ++i)
        {
            SetTabTitle(i);
            SetLabel(GetTrans(GetTrans(m_leftRootTrans, "rune" + i), "txt_title"),
				CFuWenSys.GetFuWenTypeText(i));
        }

        m_scoreTans = GetTrans(GetTrans(m_leftRootTrans, "zdl_bg"), "num");

        // 增加事件回调
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindow,
             (EEventType Id, System.Object p1, System.Object p2) =>
             {
                 // Each handler returns early while the window is closed; this one reloads the bag
                 // for the current tab before redrawing the left panel.
                 if (m_open)
                 {
                     SelectBagScrollView(m_rightTabIndex);
                     InitLeftWindow();
                 }
                 return;
             });

        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindowBag,
            (EEventType Id, System.Object p1, System.Object p2) =>
            {
                if (m_open)
                    SelectBagScrollView(m_rightTabIndex);

                return;
            });

        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint,
            (EEventType Id, System.Object p1, System.Object p2) =>
            {
                if (m_open)
                    RefreshAllTopScrollViewItemRedPoint();

                return;
            });

        // Both overlays are instantiated each time the window is created and parented at the
        // origin of left_root; either may be missing, and later code checks each for null.
        GameObject taozhuangFx = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fuwenTaoZhuangFxItem", RessStorgeType.RST_Never, false, false) as GameObject;
        GameObject newTaozhuangFx = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "newFuwenTaoZhuangFxItem", RessStorgeType.RST_Never, false, false) as GameObject;

        if (taozhuangFx != null)
        {
            m_taozhauangFxItemTrans = taozhuangFx.transform;
            m_taozhauangFxItemTrans.parent = GetTrans("left_root");
            m_taozhauangFxItemTrans.localPosition = Vector3.zero;
            m_taozhauangFxItemTrans.localScale = Vector3.one;
        }
        if (newTaozhuangFx != null)
        {
            m_newtaozhuangFxItemTrans = newTaozhuangFx.transform;
            m_newtaozhuangFxItemTrans.parent = GetTrans("left_root");
            m_newtaozhuangFxItemTrans.localPosition = Vector3.zero;
            m_newtaozhuangFxItemTrans.localScale = Vector3.one;
        }
        // Runs after both overlays exist so their children start hidden and the second overlay's
        // children already sit at their positions.
        ResetTaoZhuangFx();
    }

    private void InitWindowDetail()
    {
        m_currentTopSelectIndex = 0;
        // Keeps CFuWenSys in step with index 0 before any list is built, since bag cells read
        // m_select_pos when deciding their highlight.
        CFuWenSys.Instance.m_select_pos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
        InitTopScrollView(true);
        InitBagScrollView();
        // Selecting tab 0 is the first bag load; InitBagScrollView only creates the view with no
        // items.
        InitRightTab(0);
        InitLeftWindow();
        // Applied last because it may jump the top list and open a tips window over content that
        // must already be built.
        SetSecondWindow(s_state);
		CFuWenSys.m_isClickCompound = true;
    }

    private void InitTopScrollView(bool isRefresh = true)
    {
        // 初始化物品展示ScrollView
        if (m_topScrollView == null)
        {
            // Created once and reused on later openings; SetCurrentShow is passed as the callback
            // that receives an item's transform, key and index.
            m_topScrollView = new TortaDorScollView(GetTrans("top_scroll_view_root"), m_topItem.gameObject,
                                                 m_topItemScale, ScrollViewDirection.SVD_Horizontal, 1, SetCurrentShow, 1);
            m_topScrollView.m_hasShowd = false;
            m_topScrollView.m_layerGetType = 3;
        }
        m_topScrollView.m_noClickWhileDrag = false;

        // Requests ten items; the list returned fixes how many positions can be selected, and
        // ItemShow fills each with its index.
        m_equipIcoTransList = m_topScrollView.GetScrollView(10, true, 0);
        for (int i = 0; i < m_equipIcoTransList.Count; ++i)
        {
            ItemShow(m_equipIcoTransList[i], i);
        }

        // Jumps to item 3 after filling; with fewer than four items switchWeaponSelect returns
        // without moving.
        switchWeaponSelect(3);
    }

    /// <summary>
    /// Runs when the top list reports an item; a repeated index is ignored. It moves the select
    /// marker, updates both selection stores, redraws the left panel and, once the bag view exists,
    /// reloads the bag because bag highlights depend on m_select_pos.
    /// </summary>
    public void SetCurrentShow(Transform trans, int key_index, int index)
    {
        if (m_currentTopSelectIndex == index)
            return;

        if (null != m_currentSelectTrans)
        {
            SetActive(GetTrans(m_currentSelectTrans, "select"), false);
            trans.localScale = Vector3.one;
        }
        m_currentSelectTrans = trans;
        m_currentTopSelectIndex = index;
        CFuWenSys.Instance.m_select_pos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
        SetAllActive(GetTrans(trans, "select"));
        trans.localScale = Vector3.one * 1.0f;

        InitLeftWindow();

        if (null != m_bagScrollView)
        {
            SelectBagScrollView(m_rightTabIndex);
        }
    }

    /// <summary>
    /// Names each clone topItem's name plus _index so the click handler and
    /// RefreshAllTopScrollViewItemRedPoint can find it again. Icon and text come from the arrays at
    /// POS_ARRAY[index] - 1, so POS_ARRAY values must lie in 1..10 for the ten entries; for example
    /// POS_ARRAY[0] = 4 picks the fourth icon and text ID.
    /// </summary>
    public void ItemShow(Transform trans, int index)
    {
        trans.name = m_topItem.name + "_" + index;
        SetSprite(GetTrans(trans, "icoTop"), m_icoNameArray[CFuWenSys.POS_ARRAY[index] - 1]);
        SetLabel(GetTrans(trans, "label"), TextData.GetText(m_nameTextIDArray[CFuWenSys.POS_ARRAY[index] - 1]));
        List<int> tempLs = new List<int>();
        SetActive(GetTrans(trans, "redPoint"), CFuWenSys.Instance.CheckRedPointForPos((EquipPos)CFuWenSys.POS_ARRAY[index], ref tempLs));
    }

    private void Update()
    {
        base.Update();
        if (null == m_topScrollView)
            return;
    }

    // 选择背包列表
    private void SelectBagScrollView(int type)
    {
        // type 如果是对应的tab，搜索背包对应的符文
        if (type >= 0 && type <= 4)
        {
            // Only tabs 0 to 4 load; any other value, such as the initial -1, leaves the bag
            // unchanged. The list is replaced before InitItemCount so InitBagItem reads the new
            // entries, then the remembered selection index is reapplied.
            m_bagDataList = CFuWenSys.Instance.GetBagDataListByType(type);
            m_bagScrollView.InitItemCount(m_bagDataList.Count, true);
            m_bagScrollView.SelectIndex = m_bagSelectItemIndex;
        }
    }

    // 初始化背包显示的ScrollView
    private void InitBagScrollView()
    {
        // Built once; later calls do nothing. The view gets the grid value (4, 6), vertical
        // direction, and InitBagItem, SelectedBagItem and UnSelectedBagItem as per-cell callbacks.
        if (null == m_bagScrollView)
        {
            m_bagScrollViewCS.Add(new CScrollConstruct(m_bagItem.gameObject, m_bagScale, 5, null));
            m_bagScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_bagScrollRootTrans.gameObject);
            m_bagScrollView.Init(m_bagScrollRootTrans, m_bagItem.gameObject, InitBagItem, SelectedBagItem,
                                 UnSelectedBagItem, m_bagScale, new Vector2(4, 6), LimitScrollViewDirection.SVD_Vertical, true, null);
        }
    }

    /// <summary>
    /// Names the cell bagItem_index, which HandleWidgetClick routes to HandleClickBagItem. An entry
    /// with base data counts as a full FuWen: it shows a green +level when the level is above zero,
    /// else the count, and lights canStrongAnim when it beats the selected position's item or can
    /// be composed. An entry without base data counts as a fragment, showing the count and lighting
    /// the anim from CheckFragCanCompound with that count. Without item info the cloned cell is
    /// left as it was.
    /// </summary>
    private void InitBagItem(Transform trans, int index)
    {
        trans.name = m_bagItem.name + "_" + index;
        CFuWenSys.CBagData bagData = m_bagDataList[index];
        Transform icon = GetTrans(trans, "icon");
        Transform num = GetTrans(trans, "num");
        Transform quality = GetTrans(trans, "quality");

        if (bagData.m_data != null && bagData.m_data.m_itemInfo != null)
        {
            SetSprite(icon, bagData.m_data.m_itemInfo.icon);
            SetItemQulity(quality, bagData.m_data.m_itemInfo);

            CheckGemIsCanShow(icon, bagData.m_data.m_itemInfo, true, icon);

            if (bagData.m_data.m_baseData != null)
            {
                if (bagData.m_data.m_baseData.m_level > 0)
                {
                    SetLabel(num, "[05d300]" + TortaDorTools.AssembleStr("+", bagData.m_data.m_baseData.m_level));
                }
                else
                {
                    SetLabel(num, bagData.m_num);
                }
                // 强化显示光圈
                SetActive(GetTrans(trans, "canStrongAnim"),
                    CFuWenSys.Instance.CheckIsBetter(CFuWenSys.Instance.m_select_pos, bagData.m_data) || CFuWenSys.Instance.CheckFuWenCanCompose(bagData.m_data));
            }
            else
            {
                // 强化显示光圈
                SetActive(GetTrans(trans, "canStrongAnim"), CFuWenSys.CheckFragCanCompound(bagData.m_data, bagData.m_num));
                SetLabel(num, bagData.m_num);
            }
        }
    }

    /// <summary>
    /// Only records the index, so SelectBagScrollView can restore it after a reload.
    /// </summary>
    private void SelectedBagItem(Transform trans, int index)
    {
        // 选中第几个位置
        m_bagSelectItemIndex = index;
    }

    private void UnSelectedBagItem(Transform trans, int index)
    {
        return;
    }

    /// <summary>
    /// Fills the left panel's equipment cell; a null item or one without table data only hides the
    /// icon and name, leaving the level, star and frame labels as they were. Tooltip data is built
    /// from the item's own position and the owned hole map.
    /// </summary>
    private void SetEquipItem(Transform trans, EquipData item)
    {
        Transform icon = GetTrans(trans, "icon_equip");
        if (item != null && item.m_tableData != null)
        {
            SetActive(icon, true);
            SetSprite(icon, item.m_tableData.icon);
            // 等级
            if (item.m_strengthLv > 0)
            {
                Transform level = GetTrans(trans, "level");
                SetLabel(level, TortaDorTools.AssembleStr("+", item.m_strengthLv));
            }
            else
                SetLabel(GetTrans(trans, "level"), "");
            // 基础星级
            SetLabel(GetTrans(trans, "label_star"), WindowRoot.GetEquipStarText(item.m_tableData.star));
            // 品质
            SetQulity(GetTrans(trans, "frame2"), item.m_tableData.quality);

            SetActive(GetTrans(trans, "txt_name"), true);
            SetLabel(GetTrans(trans, "txt_name"),
                WindowRoot.GetqulityColor(item.m_tableData.quality) + item.m_tableData.name);

            // tipsdata
            InitToolTipsEquip(icon, item, CFuWenSys.GetToolTipsFuWenItem((EquipPos)(item.m_pos), item, CFuWenSys.Instance.GetOwnHoleMap()), false, null, null);
        }
        else
        {
            SetActive(icon, false);
            SetActive(GetTrans(trans, "txt_name"), false);
        }
    }

    /// <summary>
    /// Draws one slot from its hole data. The slot's fx_runeui_ effect is hidden first and lit
    /// again only for an embedded item whose level reaches the configured constant and whose
    /// quality is at least red. Locked slots show the lock with the opening level, open empty slots
    /// show the title, and open filled slots show icon, quality, level and coloured name, lighting
    /// set effects when the item's base ID is in suitIDLs.
    /// </summary>
    private void SetFuWenItem(Transform trans, CFuWenSys.CHoleData item, List<int> suitIDLs, int index)
    {
        Transform icon = GetTrans(trans, "icon_rune");
		Transform fxTrans = GetTrans("fx_runeui_" + item.m_holeIndex);
        SetActive(fxTrans, false);

        // 开启
        if (item.m_open)
        {
            SetActive(GetTrans(trans, "lock"), false);
            // 如果镶嵌
            if (item.m_data != null && item.m_data.m_baseData != null)
            {
                ResItem info = item.m_data.m_itemInfo;
                if (info != null)
                {
                    SetActive(icon, true);
                    SetSprite(icon, info.icon);
                    SetQulity(GetTrans(trans, "quality"), info.quality);

                    CheckGemIsCanShow(icon, info, true, icon);

                    if (item.m_data.m_baseData.m_level > 0)
                    {
                        SetLabel(GetTrans(trans, "level"), TortaDorTools.AssembleStr("+", item.m_data.m_baseData.m_level));
                        if (item.m_data.m_baseData.m_level >= (int)ConstantsData.GetValue((int)ConstConstants.FUWEN_QUALITY_CAN_SHOW_PUTONG_FANGGUANG) &&
                            info.quality >= (int)ResItem.QUALITY.RED)
                            SetActive(fxTrans, true);
                    }
                    else
                        SetLabel(GetTrans(trans, "level"), "");

                    SetActive(GetTrans(trans, "txt_title"), false);
                    SetActive(GetTrans(trans, "txt_name"), true);

                    SetLabel(GetTrans(trans, "txt_name"),
                        WindowRoot.GetqulityColor(info.quality) + info.name);

                    // The set branch needs the first overlay even for the ID range effect, since
                    // this condition checks m_taozhauangFxItemTrans; children are found by index
                    // as a name, so slot 2 looks up child "2".
                    if (suitIDLs != null && m_taozhauangFxItemTrans != null && suitIDLs.Contains(item.m_data.m_baseData.m_ID))
                    {
                        // 由高级转秘银特效
                        if (item.m_data.m_itemInfo.ID >= 710071 && item.m_data.m_itemInfo.ID <= 710074)
                        {
                            if (m_newtaozhuangFxItemTrans != null)
                                SetActive(GetTrans(m_newtaozhuangFxItemTrans, index + ""), true);
                        }
                        // 显示特效
                        if ((!LocalSys.Instance.IsTw) && (!LocalSys.Instance.IsMIRALIO) && (!LocalSys.Instance.IsOverSea()))
                        {
                            int newIndex = index;
                            if (index == (int)ResItem.Wear_Place.Leg)
                                newIndex = (int)ResItem.Wear_Place.Cloth;
                            else if (index == (int)ResItem.Wear_Place.Shoe)
                                newIndex = (int)ResItem.Wear_Place.Leg;
                            else if (index == (int)ResItem.Wear_Place.Cloth)
                                newIndex = (int)ResItem.Wear_Place.Shoe;
                            SetActive(GetTrans(m_taozhauangFxItemTrans, newIndex + ""), true);
                        }
                        else
                            SetActive(GetTrans(m_taozhauangFxItemTrans, index + ""), true);
                    }
                }
            }
            else
            {
                SetActive(GetTrans(trans, "txt_title"), true);
                SetActive(icon, false);
                SetActive(GetTrans(trans, "txt_name"), false);
            }
        }
        else
        {
            // Locked slot: the icon, name and title are hidden and only the lock with its opening
            // level shows.
            SetActive(icon, false);
            SetActive(GetTrans(trans, "lock"), true);
            SetLabel(GetTrans(GetTrans(trans, "lock"), "label"),
                TextData.GetText(185037/*{0}级开启*/, item.m_openLevel.ToString()));
            SetActive(GetTrans(trans, "txt_name"), false);
            SetActive(GetTrans(trans, "txt_title"), false);
        }
    }

    /// <summary>
    /// Hides every child of the first overlay. Each child of the second overlay is briefly turned
    /// on, moved to locate(i) and turned off again, so it ends hidden at its fixed spot.
    /// </summary>
    private void ResetTaoZhuangFx()
    {
        if (m_taozhauangFxItemTrans != null)
        {
            for (int i = 0; i < m_taozhauangFxItemTrans.childCount; ++i)
                SetActive(m_taozhauangFxItemTrans.GetChild(i), false);
        }
        if (m_newtaozhuangFxItemTrans != null)
        {
            for (int i = 0; i < m_newtaozhuangFxItemTrans.childCount; ++i)
            {
                SetActive(m_newtaozhuangFxItemTrans.GetChild(i), true);
                m_newtaozhuangFxItemTrans.GetChild(i).localPosition = locate(i);
                SetActive(m_newtaozhuangFxItemTrans.GetChild(i), false);
            }
        }
    }

    /// <summary>
    /// Gives children 0 to 3 fixed local positions in two rows of two; any other index, including a
    /// fifth child or beyond, gets the origin. For example child 2 goes to (-118, -54, 0).
    /// </summary>
    private Vector3 locate(int p)
    {
        if (p >= 0 && p < m_newtaozhuangFxItemTrans.childCount)
        {
            switch (p)
            {
                case 0:
                    return new Vector3(-118, 130, 0);
                case 1:
                    return new Vector3(110, 130, 0);
                case 2:
                    return new Vector3(-118, -54, 0);
                case 3:
                    return new Vector3(110, -54, 0);
            }
        }
        return new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Redraws the left panel for the selected position: total score, equipped item, then the four
    /// slots. Effects are reset before the loop so only sets found now stay lit. A slot's red point
    /// shows when its number is in the list filled by CheckBetterFuWenCanEquipByPos or its embedded
    /// item can level up. holeDataDict must hold keys 1 to 4, or the indexer throws.
    /// </summary>
    private void InitLeftWindow()
    {
        EquipPos pos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
        EquipData itemEquip = EquipSys.Instance.GetEquipedEquip((int)pos);

        SetLabel(m_scoreTans, GameRoot.GetGameSystem<CFuWenSys>().GetSelfAllEquipPosTotalAttr().m_score);
        SetEquipItem(GetTrans(m_leftRootTrans, "item_equip"), itemEquip);

        // 部位下的符文孔
        Dictionary<int, CFuWenSys.CHoleData> holeDataDict = CFuWenSys.Instance.GetHoleDataByPos(pos);
        // 强化红点的id
        List<int> itemIDLs = new List<int>();
        CFuWenSys.Instance.CheckBetterFuWenCanEquipByPos(pos, ref itemIDLs);
        // 套装id索引
        List<int> suitIDLs = CFuWenSys.Instance.GetTaoZhuangAttrByEquipPosLs(pos, CFuWenSys.Instance.GetOwnHoleMap());

        // 套装特效回收
        ResetTaoZhuangFx();
        for (int i = 1; i <= 4; ++i)
        {
            Transform trans = GetTrans(m_leftRootTrans, "rune" + i);
            SetFuWenItem(trans, holeDataDict[i], suitIDLs, i);
            // 强化红点
            bool isStrong = false;
            if (holeDataDict[i].m_data != null && holeDataDict[i].m_data.m_baseData != null)
                isStrong = CFuWenSys.Instance.CheckCanUpgradeLevelUp(holeDataDict[i].m_data);
            SetActive(GetTrans(trans, "redPoint"), itemIDLs.Contains(i) || isStrong);
        }
    }

    // 刷新tab和滑动列表
    private void RefreshTabBtnAndBagScrollView(int nextInex)
    {
        // 如果nextIndex与现有index不同
        if (m_rightTabIndex != nextInex)
        {
            // 先关闭现有
            Transform existTrans = GetTrans(m_tabRootTrans, "tab_" + m_rightTabIndex);
            // On the first call the old index is -1 and no tab_-1 exists, hence the null check.
            // The selected marker moves only when the index changes, but the bag reload after the
            // branch always runs, so clicking the current tab still refreshes the list.
            if (null != existTrans)
                SetActive(GetTrans(existTrans, "selected"), false);
            // 进行切换
            m_rightTabIndex = nextInex;
            // The stored index changes even when no tab_ object matches; SelectBagScrollView then
            // loads nothing for values outside 0 to 4.
            Transform nextTrans = GetTrans(m_tabRootTrans, "tab_" + m_rightTabIndex);
            if (null != nextTrans)
                SetActive(GetTrans(nextTrans, "selected"), true);
        }
        // 进行刷新
        SelectBagScrollView(m_rightTabIndex);
    }

    private void InitRightTab(int tabIndex)
    {
        // Slot frame clicks also land here with 1 to 4, so a slot selects the tab with the same
        // number.
        RefreshTabBtnAndBagScrollView(tabIndex);
    }

    /// <summary>
    /// Clicks are dropped when CheckBtnCanClick fails. Names containing tab_ or bagItem fold into
    /// one case each, and the full name is still passed on for parsing. icon_rune and frame sit
    /// under a rune1..rune4 slot, so the parent name carries the slot number: icon_rune opens tips,
    /// frame switches the bag tab. btn_left and btn_right step the top list by one, and steps out
    /// of range are ignored by switchWeaponSelect.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
            return;
        base.HandleWidgetClick(gb);
        string name = gb.name;
        if (name.Contains("tab_"))
            name = "tab";
        else if (name.Contains("bagItem"))
            name = "bagItem";
        switch (name)
        {
            case "icon_rune":
                this.HandleClickRune(gb.transform.parent.name, true);
                break;
            case "frame":
                this.HandleClickRune(gb.transform.parent.name, false);
                break;
            case "tab":
                this.HandleClickTab(gb.name);
                break;
            case "bagItem":
                this.HandleClickBagItem(gb.name);
                break;
            case "btn_auto_unload":
                this.HandleClickAutoUnEquipAll();
                break;
            case "btn_auto_equip":
                this.HandleClickAutoEquipAll();
                break;
            case "btn_left":
                switchWeaponSelect(m_currentTopSelectIndex - 1);
                break;
            case "btn_right":
                switchWeaponSelect(m_currentTopSelectIndex + 1);
                break;
            case "icoTop":
                HandleTopScrollViewItemClick(gb);
                break;
            // Opens the tips window in its set view, after passing it the buff ID from CFuWenSys.
            case "btn_taozhuang":
                EquipTipsUIWindow.SetFuWenDragBuffInfo(CFuWenSys.Instance.GetSelfFuWenDragBuffID());
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true,
                                                        (int)EquipTipsEnumState.FUWEN_SUITVIEW);
                break;
        }
    }

    /// <summary>
    /// Wraps the data as a WeaponBagItem and opens the tips window; data with base data is typed as
    /// a full FuWen, data without as a fragment.
    /// </summary>
    private void HandleShowFuWen(CFuWenSys.CFuWenData data)
    {
        WeaponBagItem weaponBagItem = new WeaponBagItem();
        weaponBagItem.m_fuwen = data;
        weaponBagItem.m_item = data.m_itemInfo;

        if (weaponBagItem.m_fuwen != null)
        {
            if (weaponBagItem.m_fuwen.m_baseData != null)
                weaponBagItem.m_type = (int)ITEM_TYPE.IT_FUWEN;
            else
                weaponBagItem.m_type = (int)ITEM_TYPE.IT_FUWEN_FRAGMENT;

            EquipTipsUIWindow.SetTipsInfo(weaponBagItem, null, null);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 0);
        }
    }

    /// <summary>
    /// 处理点击符文事件
    /// </summary>
    /// <param name="parentName">Go name</param>
    /// <param name="isClickFuwen">是否是点击符文</param>
    private void HandleClickRune(string parentName, bool isClickFuwen)
    {
        // Splitting on 'e' turns "rune3" into "run" and "3", so num becomes the slot number; a
        // name with no 'e' gives one token and is ignored. int.Parse throws when the text after
        // the 'e' is not a number, so the parent must be named rune1 to rune4.
        string[] tokens = (parentName).Split('e');
        int num = 0;

        if (1 < tokens.Length)
        {
            num = int.Parse(tokens[1]);
            if (num >= 1 && num <= 4)
            {
                if (isClickFuwen)
                {
                    EquipPos pos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
                    Dictionary<int, CFuWenSys.CHoleData> holeDataDict = CFuWenSys.Instance.GetHoleDataByPos(pos);
                    // Tips open only for an unlocked slot that holds data.
                    if (holeDataDict[num].m_open && holeDataDict[num].m_data != null)
                        HandleShowFuWen(holeDataDict[num].m_data);
                }
                else
                    RefreshTabBtnAndBagScrollView(num);
            }
        }
    }

    // 点击tab
    private void HandleClickTab(string ClickGBName)
    {
        // "tab_2" splits into "tab" and "2", giving 2; only 0 to 4 are accepted.
        string[] tokens = (ClickGBName).Split('_');
        int num = 0;

        if (1 < tokens.Length)
        {
            num = int.Parse(tokens[1]);
            if (num >= 0 && num <= 4)
                RefreshTabBtnAndBagScrollView(num);
        }
    }

    // 点击背包item
    private void HandleClickBagItem(string ClickGBName)
    {
        // Cell names come from InitBagItem, so "bagItem_7" gives 7, which is checked against the
        // current list before its data is shown.
        string[] tokens = (ClickGBName).Split('_');
        int num = 0;

        if (1 < tokens.Length)
        {
            num = int.Parse(tokens[1]);
            if (num >= 0 && num < m_bagDataList.Count)
                HandleShowFuWen(m_bagDataList[num].m_data);
        }
    }

    /// <summary>
    /// Shared callback for both one-click requests; when CFuWenSys invokes it, the left panel and
    /// then the bag are redrawn.
    /// </summary>
    private void OnAutoEquipOrUnEquipCallBack()
    {
        InitLeftWindow();
        SelectBagScrollView(m_rightTabIndex);
    }

    // 点击一键镶嵌
    private void HandleClickAutoEquipAll()
    {
        // Requires an equipped item with table data at the selected position and at least one open
        // slot; each failed check shows its own tip text instead of sending the request.
        EquipPos pos = (EquipPos)(CFuWenSys.POS_ARRAY[m_currentTopSelectIndex]);
        EquipData itemEquip = EquipSys.Instance.GetEquipedEquip((int)pos);
        if (itemEquip != null && itemEquip.m_tableData != null)
        {
            if (CFuWenSys.Instance.GetOpenHoleNumByPos(pos) > 0)
            {
                CFuWenSys.Instance.SendFuWenAutoAllEquipReq(pos, OnAutoEquipOrUnEquipCallBack);
            }
            else
                WindowRoot.ShowTips(TextData.GetText(185047));
        }
        else
            WindowRoot.ShowTips(TextData.GetText(185046));
    }

    // 点击一键脱装
    private void HandleClickAutoUnEquipAll()
    {
        // The request is sent only when at least one slot at the position holds an item; otherwise
        // nothing happens and no tip is shown.
        EquipPos pos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
        if (CFuWenSys.Instance.GetEquipedHoleNumByPos(pos) > 0)
            CFuWenSys.Instance.SendFuWenAutoUnEquipAll(pos, OnAutoEquipOrUnEquipCallBack);
    }

    private void HandleTopScrollViewItemClick(GameObject gb)
    {
        // 图标的父节点为item
        Transform iconTrans = gb.transform;
        Transform gbTrans = iconTrans.parent;

        // The parent of the clicked icoTop carries the name ItemShow gave it, so "topItem_5" gives
        // 5.
        string[] tokens = (gbTrans.name).Split('_');
        int num = 0;
        if (1 < tokens.Length)
        {
            num = int.Parse(tokens[1]);
            if (num >= 0 && num < m_equipIcoTransList.Count)
                switchWeaponSelect(num);
        }
    }

    /// <summary>
    /// Moves the top list's draggable camera to the item and marks that position as touched for red
    /// points; m_currentTopSelectIndex is updated in SetCurrentShow, not here. Out-of-range
    /// indexes, such as -1 from btn_left at the first item, return early.
    /// </summary>
    private void switchWeaponSelect(int index)
    {
        if (index < 0 || index >= m_equipIcoTransList.Count)
            return;

        TortaDorDraggableCamera dc = m_topScrollView.getDraggableCamera() as TortaDorDraggableCamera;
        dc.JumpTo(m_equipIcoTransList[index].gameObject);
        EquipPos pos = (EquipPos)CFuWenSys.POS_ARRAY[index];
        CFuWenSys.Instance.AddTouchedPosForRedPoint(pos);
    }

    /// <summary>
    /// Recomputes each top item's red point, finding every clone by the topItem_i name set in
    /// ItemShow.
    /// </summary>
    private void RefreshAllTopScrollViewItemRedPoint()
    {
        for (int i = 0; i < m_equipIcoTransList.Count; ++i)
        {
            List<int> tempLs = new List<int>();
            EquipPos pos = (EquipPos)CFuWenSys.POS_ARRAY[i];
            SetActive(GetTrans(GetTrans(m_topItem.name + "_" + i), "redPoint"), CFuWenSys.Instance.CheckRedPointForPos(pos, ref tempLs));
        }
    }

    /// <summary>
    /// Also locks or unlocks dragging and item clicks on the top list, once it exists.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (m_topScrollView != null)
        {
            m_topScrollView.SetCanDrag(canDrag);
            m_topScrollView.SetCanClickItem(canDrag, null);
        }
    }

    /// <summary>
    /// STATE_LOWSTRONGLV jumps to the position of the slot CFuWenSys reports and opens its tips;
    /// STATE_TURNSWITCHTAB only jumps. Both do nothing when CFuWenSys finds no match. s_state is
    /// cleared afterwards so a request applies to one opening only.
    /// </summary>
    private void SetSecondWindow(SecondWindowState state)
    {
        switch (state)
        {
            case SecondWindowState.STATE_LOWSTRONGLV:
                {
                    CFuWenSys.CHoleData strongHole = CFuWenSys.Instance.GetLowStrongLvFuWen();
                    if (strongHole != null)
                    {
                        int tabIndex = CFuWenSys.Instance.TurnEquipPosToFuWenMainWindowTabIndex(strongHole.m_pos);
                        switchWeaponSelect(tabIndex);
                        HandleShowFuWen(strongHole.m_data);
                    }
                }
                break;

            case SecondWindowState.STATE_TURNSWITCHTAB:
                {
                    EquipPos turnSwitchTab = CFuWenSys.Instance.GetTabReachThisCondition();
                    if (turnSwitchTab != EquipPos.NONE)
                    {
                        int tabIndex = CFuWenSys.Instance.TurnEquipPosToFuWenMainWindowTabIndex(turnSwitchTab);
                        switchWeaponSelect(tabIndex);
                    }
                }
                break;

            case SecondWindowState.STATE_NONE:
                break;
        }

        s_state = SecondWindowState.STATE_NONE;
    }
}
