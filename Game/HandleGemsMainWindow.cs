/*
 * Drives a Unity gem screen: it lists the gem items from the player's pack in a scrolling grid,
 * shows the gem holes of the current page, and lets the player equip, unequip, open and compose
 * gems through server requests. CreateWindow loads the item prefabs and subscribes to compose
 * events. InitWindow with open set to true runs InitWindowDetail, which builds the page tabs and
 * then, through a tab click or initWindowPara, calls RefreshWindow to rebuild the bag list, the
 * holes and the power label. Shared state ties the parts together: m_gemBagList backs the grid,
 * m_ChooseItem and m_chooseTrans mark the selected bag entry, m_ChooseIndex and m_touchedHoleIndex
 * mark the selected hole, and m_currentPage goes into every hole lookup. Each request callback
 * first updates CGemstoneSys or the local bag list, then patches only the affected widgets, and
 * rebuilds the whole scroll view when an entry appears or disappears.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandleGemsMainWindow : TopBarRoot
{
    /// <summary>
    /// Row data for one bag gem entry in the grid; GetFillList and the UpdateGemBagList methods
    /// build these from pack items and gem records, and GemSortRule orders them by m_type, m_level
    /// and item ID.
    /// </summary>
    public class GemScrollItem
    {
        /// <summary>
        /// Count shown on the entry; request callbacks adjust it locally, and UpdateGemBagList
        /// removes the entry once it reaches zero or below.
        /// </summary>
        public int m_num;
        /// <summary>
        /// Gem level from the gem record, compared with m_gemLevelLimit or the secondary limit to
        /// decide on compose arrows and red points.
        /// </summary>
        public int m_level;
        /// <summary>
        /// Gem type from the gem record; GemSortRule splits types at 15/16, and the red point
        /// checks match bag entries to holes by it.
        /// </summary>
        public int m_type;
        /// <summary>
        /// Pack item whose ID links the entry to pack counts, gem records and the grid item lookup.
        /// </summary>
        public zenrelin.ResItem m_item;
        public string m_name;
        /// <summary>
        /// Every caller shown here copies this from ResItem.color.
        /// </summary>
        public int m_color;
        public GemScrollItem(zenrelin.ResItem item, int num, string name, int level = 0, int type = 0, int colorType = 1)
        {
            m_item = item;
            m_num = num;
            m_level = level;
            m_type = type;
            m_name = name;
            m_color = colorType;
        }
        /// <summary>
        /// Empty instance used as the default out value of UpdateGemBagList when no entry survives;
        /// its m_item stays null.
        /// </summary>
        public GemScrollItem()
        {

        }
    }
    /// <summary>
    /// 滚动视图容器
    /// </summary>
    private List<CScrollConstruct> m_itemScrollViewCS = new List<CScrollConstruct>();
    /// <summary>
    /// 每行个数
    /// </summary>
    private const int M_ROW_NUM = 4;
    /// <summary>
    /// 滚动列表
    /// </summary>
    private TortaDorScollView m_itemScrollview;
    /// <summary>
    /// 预制模型
    /// </summary>
    private GameObject m_prefab;
    /// <summary>
    /// 当前选中的背包宝石
    /// </summary>
    private HandleGemsMainWindow.GemScrollItem m_ChooseItem;
    /// <summary>
    /// 当前选中trans
    /// </summary>
    private Transform m_chooseTrans;
    /// <summary>
    /// Bag gems shown in the grid, kept sorted by GemSortRule; entry i is displayed by the grid
    /// item named m_prefab.name + "_" + (i + 1), which is how clicks and updates map between list
    /// and widgets.
    /// </summary>
    private List<GemScrollItem> m_gemBagList = new List<GemScrollItem>();

    private Transform m_firstItemTrans;
    private Dictionary<int, zenrelin.Compose> m_composeDic = new Dictionary<int, zenrelin.Compose>();

    /// <summary>
    /// Index of the selected hole, 0 when none; its "N_item" widget carries the visible "select"
    /// marker, which is hidden before this value changes.
    /// </summary>
    private int m_ChooseIndex;
    private List<Transform> transFormList;
    /// <summary>
    /// 按钮组
    /// </summary>
    private TortaDorScollView m_btnGroupScrollview;
    /// <summary>
    /// 按钮组滚动的预制
    /// </summary>
    private GameObject m_btnGroupScrollItem;
    /// <summary>
    /// 宝石页码按钮组
    /// </summary>
    private TortaDorButtonGroup m_btnGroup;
    /// <summary>
    /// 滚动
    /// </summary>
    private Vector2 m_btnGroupScrollScale = new Vector2(70f, 60f);
    /// <summary>
    /// 说明滚动
    /// </summary>
    private Vector2 m_gemDesscrollViewScale = new Vector2(220f, 80f);

    #region 战斗力位置
    /// <summary>
    /// 战斗力初始（最大）位置
    /// </summary>
    private Vector3 m_ZDLOriginalPos;
    /// <summary>
    /// 初始长度
    /// </summary>
    private float m_ZDLOriginalLen;
    #endregion

    /// <summary>
    /// 当前触摸的孔编号
    /// </summary>
    private int m_touchedHoleIndex;
    /// <summary>
    /// 宝石装备界面trans
    /// </summary>
    private Transform m_equipWindowTrans;
    /// <summary>
    /// 宝石开孔界面trans
    /// </summary>
    private Transform m_holeWindowTrans;
    /// <summary>
    /// 能装备的宝石的等级上限
    /// </summary>
    private int m_gemLevelLimit;

    /// <summary>
    /// 描述滚动装载项
    /// </summary>
    private TortaDorScollView m_gemHoleDesScrollview;
    /// <summary>
    /// 描述trans
    /// </summary>
    private Transform m_gemHoleDesItem;
    /// <summary>
    /// 描述滚动相机
    /// </summary>
    private UIDraggableCamera m_gemHoleCamera;
    /// <summary>
    /// 描述
    /// </summary>
    private GameObject m_gemDesPrefab;
    /// <summary>
    /// 动画
    /// </summary>
    private GameObject m_gemAnimLabel;
    /// <summary>
    /// 是否需要刷新
    /// </summary>
    private bool m_isNeedRefresh;
    /// <summary>
    /// 战斗力
    /// </summary>
    private Transform m_ZDLTans;
    /// <summary>
    /// txt_add_power
    /// </summary>
    private Transform m_txtAddPowerTrans;
    /// <summary>
    /// 目标战斗力
    /// </summary>
    private int m_TargetPower;
    /// <summary>
    /// 穿戴前初始战斗力
    /// </summary>
    private int m_EquipBeforePower;
    /// <summary>
    /// 附加展示的战斗力
    /// </summary>
    private int m_addShowPower;
    /// <summary>
    /// 展示动画中（每帧修改）的战斗力
    /// </summary>
    private int m_curShowPower;
    /// <summary>
    /// 展示附加战斗力动画开始时间
    /// </summary>
    private float m_showAddPowerStartTime;
    /// <summary>
    /// 战斗力增加或减少
    /// </summary>
    private int m_addUnit = 1;//1为增加，-1为减少
    /// <summary>
    /// 展示附加战斗力的动画时间
    /// </summary>
    private float m_showAddPowerTime = 1f;
    /// <summary>
    /// 宝石按钮组滚动装载项
    /// </summary>
    private const string m_btnGroupScrollItemName = "gemPageBtn";

    /// <summary>
    /// Tab transforms from the page button scroll view, in the order of GetCanSelectPageLs;
    /// InitPageTransLs renames each to gemPageBtn_ plus its page ID.
    /// </summary>
    private List<Transform> m_pageTransLs = new List<Transform>();
    /// <summary>
    /// Page whose holes are shown; every CGemstoneSys hole call and every hole request carries it.
    /// It is assigned only in InitPageInfo and HandlePageBtn, and both follow the assignment with
    /// initWindowPara.
    /// </summary>
    private int m_currentPage = 1;

    /// <summary>
    /// Gems predicted by DealComposeAll, keyed by item ID with the produced count;
    /// SendComposeAllGemsReq turns them into the reward list shown after the auto-compose.
    /// </summary>
    private Dictionary<int, RewardItem> getNewGem = new Dictionary<int, RewardItem>();

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, true);
        base.InitWindow(open, state);

        //偏移左侧
        float screenWidth = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        // Pins left_root to the left screen edge and right to the right edge; with a UI width of
        // 1280, x becomes -640 and 640 while y and z are kept.
        GetTrans("left_root").localPosition = new Vector3(-screenWidth / 2, GetTrans("left_root").localPosition.y, GetTrans("left_root").localPosition.z);
        GetTrans("right").localPosition = new Vector3(screenWidth / 2, GetTrans("right").localPosition.y, GetTrans("right").localPosition.z);
        // m_open gates the UI_Msg_GemMainWindowRefresh handler, so compose results that arrive
        // while the window is closed are ignored.
        m_open = open;
        if (open)
        {
            InitWindowDetail();
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module69);
        }
        else
        {
            // Closing drops the bag selection and hides the screen sections and every grid child;
            // reopening rebuilds them through InitWindowDetail.
            m_ChooseItem = null;
            SetActive(GetTrans("static_root"), false);
            SetActive(GetTrans("left"), false);
            SetActive(GetTrans("fx_root"), false);
            Transform item = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
            for (int i = 0; i < item.childCount; i++)
            {
                Transform child = item.GetChild(i);
                SetActive(child, false);
            }
            SetActive(GetTrans("right"), false);
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Labels are set from text IDs; on the IsMIRALIO branch SetLabelVN sets them a second
        // time.
        SetLabel("openNewPage/label", TextData.GetText(100529));
        SetLabel("openHoleOtherPage/txt_btn_title", TextData.GetText(100531));
        if (LocalSys.Instance.IsMIRALIO)
        {
            SetLabelVN("openNewPage/label", 100529);
            SetLabelVN("openHoleOtherPage/txt_btn_title", 100531);
        }
        // Templates are loaded once here and reused by the scroll views built lazily in
        // InitWindowDetail, InitPageInfo and initWindowPara; m_prefab.name is also the prefix of
        // every grid item name.
        m_prefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "gemItem", RessStorgeType.RST_Never);
        m_gemDesPrefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "gem_describe_item", RessStorgeType.RST_Never);

        m_btnGroupScrollItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_btnGroupScrollItemName, RessStorgeType.RST_Never);

        // Raised with the page number in o1; reruns InitPageInfo with that page selected.
        EventSys.Instance.AddHander(EEventType.UI_Msg_GemOpenNewPage, (EEventType eventid, object o1, object o2) =>
        {
            HandleOpenNewPage((int)o1);
        });

        // Sends a hole compose for the hole last shown in the info panel, using the gem currently
        // in that hole; p1 carries the bool passed on as isDiamond.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GemMainWindowHoleRefresh, (eventId, p1, p2) =>
        {
            sendGemInHoleComposeReq(m_touchedHoleIndex, GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, m_touchedHoleIndex).m_equipGemID, (bool)p1);
        });

        // Handles compose results: p1 holds the resulting gem and count, p2 the consumed gem when
        // present. The bag list is patched, and if an entry appeared or vanished the grid is
        // rebuilt; otherwise only the affected count labels and arrows are rewritten from pack
        // counts.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GemMainWindowRefresh, (eventId, p1, p2) =>
        {
            if (m_open)
            {
                CGemstoneSys.CGemComposeItem result = (CGemstoneSys.CGemComposeItem)p1;
                bool isClearAll = false;
                if (p2 != null)
                {
                    CGemstoneSys.CGemComposeItem source = (CGemstoneSys.CGemComposeItem)p2;
                    isClearAll = UpdateGemBagListByCompose(result.m_itemID, source.m_itemID, result.m_itemNum, source.m_itemNum);
                    zenrelin.ResGemsItem targetGem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(result.m_itemID);
                    int targetGemIndex = getGemBagListIndex(result.m_itemID, m_gemBagList);
                    // Grid items are named by 1-based list position, hence the + 1.
                    Transform targetTrans = GetTrans(GetTrans("scroll_view_root"), m_prefab.name + "_" + (targetGemIndex + 1));
                    BagGemItemShowArrow(targetTrans, PackSys.CreateInstance().GetItemByID(result.m_itemID).num, targetGem.level, targetGem.type);
                    IsShowArrow(targetGem);
                    if (isClearAll)
                    {
                        // Rebuild without resetting the camera, so the player's scroll position is
                        // kept.
                        RefreshScrollView(m_gemBagList, true, false);
                        if (m_ChooseItem != null)
                        {
                            InitEquipWindow(m_ChooseItem.m_item);
                        }
                    }
                    else
                    {
                        // The list kept its shape, so only labels change; m_chooseTrans still
                        // points at the selected grid item.
                        SetLabel(m_chooseTrans.Find("num"), m_ChooseItem.m_num);
                        int sourceIndex = getGemBagListIndex(source.m_itemID, m_gemBagList);
                        if (sourceIndex != -1)
                        {
                            Transform sourceTrans = GetTrans(GetTrans("scroll_view_root"), m_prefab.name + "_" + (sourceIndex + 1));
                            zenrelin.ResGemsItem sourceGem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(source.m_itemID);
                            int sourceCount = PackSys.CreateInstance().GetItemByID(source.m_itemID).num;
                            SetLabel(sourceTrans.Find("num"), sourceCount);
                            BagGemItemShowArrow(sourceTrans, sourceCount, sourceGem.level, sourceGem.type);
                            IsShowArrow(sourceGem);
                        }
                    }
                }
                else
                {
                    // Without a source only the result's count is merged. After a rebuild, the
                    // equip panel is redrawn for the selection when the selection is a different
                    // gem, and hidden when the selection is the result itself.
                    isClearAll = UpdateGemBagList(result.m_itemID, result.m_itemNum);
                    if (isClearAll)
                    {
                        RefreshScrollView(m_gemBagList, true, false);
                        if (m_ChooseItem != null)
                        {
                            if (m_ChooseItem.m_item.ID != result.m_itemID)
                            {
                                InitEquipWindow(m_ChooseItem.m_item);

                            }
                            else
                            {
                                SetActive(m_equipWindowTrans, false);
                            }
                        }
                    }
                    else
                    {
                        int curIndex = getGemBagListIndex(result.m_itemID, m_gemBagList);
                        if (curIndex != -1)
                        {
                            Transform trans = GetTrans(GetTrans("scroll_view_root"), m_prefab.name + "_" + (curIndex + 1));
                            zenrelin.ResGemsItem item = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(result.m_itemID);
                            int itemNum = PackSys.CreateInstance().GetItemByID(result.m_itemID).num;
                            SetLabel(trans.Find("num"), itemNum);
                            BagGemItemShowArrow(trans, itemNum, item.level, item.type);
                            IsShowArrow(item);
                        }
                    }
                }
                // Red points depend on bag contents, so they are refreshed after every compose
                // result.
                RefreshAllEmptyGemHoleRedPoint();

                m_gemAnimLabel = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "gem_anim_label", RessStorgeType.RST_Never);
            }
        });
        // Captures the power block's starting position and label width; InitAddPower and Update
        // shift the block left by half of any growth beyond this width.
        m_ZDLTans = GetTrans("zdl_root");
        m_txtAddPowerTrans = GetTrans("txt_add_power");
        m_ZDLOriginalPos = m_ZDLTans.localPosition;
        m_ZDLOriginalLen = m_txtAddPowerTrans.GetComponent<UILabel>().localSize.x;
        // Cached once here; GetFillList, BagGemItemShowArrow, BagHasHighLevelGem and
        // DealComposeAll read the cached value.
        m_gemLevelLimit = CGemstoneSys.Instance.GetGemLevelLimit();
    }

    #region 初始化页面
    /// <summary>
    /// Shows the screen sections, builds the bag grid scroll view on the first open only, then sets
    /// up the page tabs, which in turn load the selected page.
    /// </summary>
    private void InitWindowDetail()
    {
        SetActive(GetTrans("static_root"), true);
        SetActive(GetTrans("left"), true);
        SetActive(GetTrans("right"), true);
        SetActive(GetTrans("fx_root"), true);

        if (m_itemScrollview == null)
        {
            // Grid cells are 80 by 80 with M_ROW_NUM (4) per row; FocusUnEquipItem uses the same
            // 80-unit row height and 4 items per row.
            m_itemScrollViewCS.Add(new CScrollConstruct(m_prefab, new Vector3(80, 80, 0), M_ROW_NUM));
            m_itemScrollview = new TortaDorScollView(GetTrans("scroll_view_root"), m_itemScrollViewCS, ScrollViewDirection.SVD_Vertical);
            m_itemScrollview.m_hasShowd = false;
            m_itemScrollview.m_layerGetType = CScrollSpwan.eLayerGetType.CS_LGT_Static;
        }

        InitPageInfo();
        InitTopBar();
        //宽高比较小时，隐藏宝石强化文本
        if (Screen.width / Screen.height <= 1)
        {
            SetActive(GetTrans("title_baoshi"), false);
        }
    }


    /// <summary>
    /// Refreshes the open-new-page button and the page tabs, then picks a page: the passed
    /// selectPage, or, when it is -1, the first selectable page with an openable hole, falling back
    /// to 1. The selection goes through HandleWidgetClick on the tab, so it follows the same path
    /// as a player tap.
    /// </summary>
    private void InitPageInfo(int selectPage = -1)
    {
        int canOpenPage = 0;
        // CheckHasCanOpenedPage also outputs the page that could be opened next, and that page
        // decides the button's red point.
        SetActive(GetTrans("openNewPage"), CGemstoneSys.Instance.CheckHasCanOpenedPage(out canOpenPage));
        SetActive(GetTrans(GetTrans("openNewPage"), "red_point"), CGemstoneSys.Instance.CheckPageEnoughToOpen(canOpenPage));

        // The tab scroll view is built once; later calls only refill it.
        if (m_btnGroupScrollview == null)
        {
            m_btnGroupScrollview = new TortaDorScollView(GetTrans("tabs_root"), m_btnGroupScrollItem, m_btnGroupScrollScale, ScrollViewDirection.SVD_Horizontal, 1);
            m_btnGroupScrollview.m_hasShowd = false;
            m_btnGroupScrollview.getDraggableCamera().scale = Vector2.zero;
            m_btnGroupScrollview.m_layerGetType = CScrollSpwan.eLayerGetType.CS_LGT_Static;
        }
        List<CGemstoneSys.CGemPageInfo> infoLs = CGemstoneSys.Instance.GetCanSelectPageLs();
        // A single page gets no tabs because GetScrollView receives 0, so the page selection falls
        // through to the fallback branch below.
        m_pageTransLs = m_btnGroupScrollview.GetScrollView(infoLs.Count > 1 ? infoLs.Count : 0);
        // Centres on the middle tab; with 3 pages the focus is (3 + 1) / 2 = 2.
        m_btnGroupScrollview.SetFocus((infoLs.Count + 1) * 1 / 2f);
        InitPageTransLs();
        m_btnGroup = new TortaDorButtonGroup(GetTrans(GetTrans("tabs_root"), "tabs_root"), true, false);
        if (selectPage == -1)
        {
            selectPage = 1;
            for (int i = 0; i < infoLs.Count; i++)
            {
                if (CGemstoneSys.Instance.CheckCanOpenHoleByPage(infoLs[i].m_pageID))
                {
                    selectPage = infoLs[i].m_pageID;
                    break;
                }
            }
        }
        // The tab is taken by position selectPage - 1. A page beyond the tab count, which includes
        // every page when no tabs exist, falls back to page 1 and calls initWindowPara directly.
        if (m_pageTransLs.Count >= selectPage && selectPage > 0)
        {
            HandleWidgetClick(m_pageTransLs[selectPage - 1].gameObject);
        }
        else
        {
            m_currentPage = 1;
            initWindowPara();
        }
    }
    /// <summary>
    /// Activates the background effects whose child name contains the current page number as text,
    /// and hides the rest; for page 2, any child with "2" in its name is shown.
    /// </summary>
    private void SelctFXBG()
    {
        for (int i = 0; i < GetTrans("fx_bg_root").childCount; i++)
        {
            if (GetTrans("fx_bg_root").GetChild(i).name.Contains(m_currentPage.ToString()))
            {
                SetActive(GetTrans("fx_bg_root").GetChild(i), true);
            }
            else
            {
                SetActive(GetTrans("fx_bg_root").GetChild(i), false);
            }
        }

    }
    /// <summary>
    /// Rewrites the names, red points and labels of the tabs from the current page list; request
    /// callbacks call it so that tab red points follow hole changes. The loop stops at the shorter
    /// of the two lists.
    /// </summary>
    private void InitPageTransLs()
    {
        List<CGemstoneSys.CGemPageInfo> infoLs = CGemstoneSys.Instance.GetCanSelectPageLs();
        for (int i = 0; i < m_pageTransLs.Count && i < infoLs.Count; i++)
        {
            InitGemPageItem(m_pageTransLs[i], infoLs[i]);
        }
    }
    /// <summary>
    /// 初始化按钮组中的一个子按钮
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="pageInfo"></param>
    private void InitGemPageItem(Transform trans, CGemstoneSys.CGemPageInfo pageInfo)
    {

        // HandleWidgetClick and HandlePageBtn parse this name: the text after the underscore is
        // the page ID.
        trans.name = "gemPageBtn_" + pageInfo.m_pageID;
        SetActive(GetTrans(trans, "tab_redpoint"), CGemstoneSys.Instance.CheckRedPointByPage(pageInfo.m_pageID));
        SetActive(GetTrans(trans, "tab_plus"), false);
        SetLabel(GetTrans(trans, "tab_label"), pageInfo.m_pageID);
    }

    /// <summary>
    /// 设置左右箭头
    /// </summary>
    private void InitPageArrow()
    {
        // Arrows appear only with more than one opened page: with 3 opened and page 1 shown, left
        // is hidden and right is shown; on page 3 it is the reverse.
        int openedPage = CGemstoneSys.Instance.GetOpenedPage();
        if (openedPage > 1)
        {
            SetActive(GetTrans("btn_arrow_left"), m_currentPage > 1);
            SetActive(GetTrans("btn_arrow_right"), m_currentPage < openedPage);
        }
        else
        {
            SetActive(GetTrans("btn_arrow_left"), false);
            SetActive(GetTrans("btn_arrow_right"), false);
        }
    }

    /// <summary>
    /// Loads the page in m_currentPage: clears the hole selection, hides both side panels, builds
    /// the description scroll view once, then refreshes all content. RefreshWindow runs before
    /// HandleSelectCanOpenHole, so the hole widgets are current when one is selected.
    /// </summary>
    private void initWindowPara()
    {
        //设置箭头
        InitPageArrow();
        //初始化
        m_touchedHoleIndex = 0;
        // 0 means no hole is selected; HandleSelectHole compares against this value.
        m_ChooseIndex = 0;
        m_equipWindowTrans = GetTrans("equip_window");
        m_holeWindowTrans = GetTrans("hole_window");
        SetActive(m_equipWindowTrans, false);
        SetActive(m_holeWindowTrans, false);
        SetActive(GetTrans("txt_name"), false);
        SetActive(GetTrans("scroll"), false);
        SetActive(GetTrans("item_root"), false);
        if (m_gemHoleDesScrollview == null)
        {
            m_gemHoleDesScrollview = new TortaDorScollView(GetTrans("scroll"), m_gemDesPrefab, m_gemDesscrollViewScale, ScrollViewDirection.SVD_Vertical, 1);
            m_gemHoleDesScrollview.m_hasShowd = false;
            m_gemHoleDesScrollview.m_layerGetType = CScrollSpwan.eLayerGetType.CS_LGT_Static;
            // The description view holds a single item; its transform is cached as
            // m_gemHoleDesItem, where both panels write the txt_attribute text.
            m_gemHoleDesItem = m_gemHoleDesScrollview.GetScrollView(1)[0];
            m_gemHoleCamera = m_gemHoleDesScrollview.getDraggableCamera();
        }
        else
        {
            m_gemHoleDesScrollview.ResetScrollView(true);
        }
        //刷新界面
        RefreshWindow();
        //是否要选中能开启的宝石孔
        HandleSelectCanOpenHole();
        //刷新背景
        SelctFXBG();
    }
    #endregion
    #region 点击触摸处理
    /// <summary>
    /// Dispatches clicks: named buttons go through the switch, then grid items (children of
    /// scroll_view_root) and holes (children of hole_root) are recognised by their parent's name.
    /// Nothing happens when CheckBtnCanClick refuses the object.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string widgetName = gb.name;
        // Tabs are named gemPageBtn_N, so any name containing the prefix is folded into one case.
        if (widgetName.Contains(m_btnGroupScrollItemName))
        {
            widgetName = m_btnGroupScrollItemName;
        }
        switch (widgetName)
        {
            // All three buttons reach HandleOpenHole, which chooses between unequip and open from
            // the state of the touched hole.
            case "btn_open_or_unequip":
            case "openHoleOtherPage":
            case "openHole":
                HandleOpenHole();
                break;
            case "btn_holecompose":
                HandleCompose();
                break;
            case "btn_compose":
                // Reads m_ChooseItem, which a bag click or ChangeFocus sets. The compose window
                // opens only below the level cap for the gem's kind: m_gemLevelLimit for normal
                // types and GetSecGemLevelLimit for types that CheckIsMixType accepts; at the cap
                // a tip is shown instead.
                GameRoot.GetGameSystem<CGemstoneSys>().SetComposeID(m_ChooseItem.m_item.ID);
                zenrelin.ResGemsItem item = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(m_ChooseItem.m_item.ID);
                if ((!CGemstoneSys.CheckIsMixType(item.type) && item.level < this.m_gemLevelLimit) ||
                     (CGemstoneSys.CheckIsMixType(item.type) && item.level < CGemstoneSys.Instance.GetSecGemLevelLimit()))
                {
                    HandleGemsSecWindow.comType = HandleGemsSecWindow.ComposeType.BagCompose;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.gem_sec_ui_window, true);
                }
                else
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(100509);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
                        RessType.RT_CommonWindow, true);
                }
                break;
            case "btn_equip":
                HandleEquipProcess(m_ChooseItem.m_item.ID);
                break;
            case "btn_show_attribute":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fujiangbro_tips_ui_window, true, 1);
                break;
            case "compose_all":
                DealComposeAll();
                break;
            case m_btnGroupScrollItemName:
                HandlePageBtn(gb.transform);
                break;
            case "btn_arrow_left":
                // Moving past either end finds no tab, so HandleSelectPage does nothing.
                HandleSelectPage(m_currentPage - 1);
                break;
            case "btn_arrow_right":
                HandleSelectPage(m_currentPage + 1);
                break;
            case "openNewPage":
                HandleOpenNewPageBtn();
                break;
            default:
                break;
        }

        // For a grid item named m_prefab.name + "_12", the text after the prefix and underscore is
        // "12", which selects m_gemBagList[11]. Selecting a bag gem also clears any hole
        // selection.
        if (gb.transform.parent.name == "scroll_view_root")
        {
            string name = gb.transform.name;
            int subStrIndex = m_prefab.name.Length + 1;
            string realStr = name.Substring(subStrIndex, name.Length - subStrIndex);//截取字符串
            int curIndex = int.Parse(realStr);
            HandleGemsMainWindow.GemScrollItem e = m_gemBagList[curIndex - 1];
            InitEquipWindow(e.m_item);
            ChangeFocus(e, gb.transform);
            if (m_ChooseIndex != 0)
            {
                SetActive(GetTrans(GetTrans(m_ChooseIndex + "_item"), "select"), false);
                m_ChooseIndex = 0;
            }
        }
        else if (gb.transform.parent.name == "hole_root")
        {
            HandleSelectHole(gb);
        }
    }
    #region 按钮功能处理
    #region 改变聚焦
    /// <summary>
    /// Moves the bag highlight: the old item's "chose" marker is hidden, then the given entry and
    /// transform become the selection. With no item, the first bag entry and the grid item with
    /// suffix _1 are chosen; with an empty bag the old selection fields are left as they were.
    /// </summary>
    private void ChangeFocus(HandleGemsMainWindow.GemScrollItem item = null, Transform trans = null)
    {
        if (m_chooseTrans != null)
        {
            SetActive(GetTrans(m_chooseTrans, "chose"), false);
        }
        if (item == null)
        {
            if (m_gemBagList.Count > 0)
            {
                m_ChooseItem = m_gemBagList[0];
                m_chooseTrans = GetTrans(GetTrans("scroll_view_root"), m_prefab.name + "_1");
                SetActive(GetTrans(m_chooseTrans, "chose"), true);
            }
        }
        else
        {
            m_ChooseItem = item;
            m_chooseTrans = trans;
            SetActive(GetTrans(m_chooseTrans, "chose"), true);
        }
    }
    #endregion
    #region 装备宝石孔处理
    /// <summary>
    /// 只有选择背包中宝石，再选择宝石孔，装备成功，只刷新可能才会走这条逻辑
    /// </summary>
    /// <param name="gemID"></param>
    private void HandleEquipProcess(int gemID)
    {
        // Mix-type gems need hole kind 1 and others kind 0; the hole checks below are made for
        // that kind.
        int gemInHoleType = 0;
        zenrelin.ResGemsItem resItem = CGemstoneSys.Instance.GetGemsItemByID(gemID);
        if (resItem != null && CGemstoneSys.CheckIsMixType(resItem.type))
        {
            gemInHoleType = 1;
        }
        //是否有可装备孔
        if (GameRoot.GetGameSystem<CGemstoneSys>().CheckHaveOpenedAndIdleHole(this.m_currentPage, gemInHoleType))
        {
            // CheckIsMoreSameType is checked before a hole is taken, and a refusal shows a tip
            // whose text ID depends on the hole kind.
            if (GameRoot.GetGameSystem<CGemstoneSys>().CheckIsMoreSameType(this.m_currentPage, GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(gemID).type))
            {
                int holeIndex = GameRoot.GetGameSystem<CGemstoneSys>().GetOpenedAndIdleHoleIndex(this.m_currentPage, gemInHoleType);
                // A hole index of 0 means no idle hole was found.
                if (holeIndex != 0)
                {
                    //请求装备
                    sendEquipHoleReq(holeIndex, gemID);
                }
                else
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(100500);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
                        RessType.RT_CommonWindow, true);
                }
            }
            else
            {
                int strIndex = 100505;
                if (gemInHoleType == 1)
                {
                    strIndex = 100519;
                }
                HandleErrTipsWindow.m_contentStr = TextData.GetText(strIndex);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
                    RessType.RT_CommonWindow, true);
            }
        }
        else
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(100507);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
                RessType.RT_CommonWindow, true);
        }
    }
    /// <summary>
    /// 解除宝石孔
    /// </summary>
    /// <param name="holeIndex"></param>
    private void HandleUnequipProcess(int holeIndex)
    {
        if (GameRoot.GetGameSystem<CGemstoneSys>().CheckHoleIsHaveEquiped(this.m_currentPage, holeIndex))
        {
            sendUnequipHoleReq(holeIndex);

        }
        else
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(100510);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
                RessType.RT_CommonWindow, true);
        }
    }
    #endregion
    #region 开孔处理
    private void HandleOpenHoleProcess(int holeIndex)
    {
        // CheckLastHoleIsOpen gates opening; when it fails, the tip names the hole at holeIndex -
        // 1.
        if (GameRoot.GetGameSystem<CGemstoneSys>().CheckLastHoleIsOpen(this.m_currentPage, holeIndex))
        {
            HandleErrorWindow.CallBack cb = null;
            CGemstoneSys.CGemHoleCostItem cost = GameRoot.GetGameSystem<CGemstoneSys>().GetHoleCose(this.m_currentPage, holeIndex);
            CGemstoneSys.CGemHole holeData = CGemstoneSys.Instance.getGemHoleDataByIndex(this.m_currentPage, holeIndex);
            if (holeData != null)
            {
                // A hole that cannot open yet shows one tip when the account level is below
                // m_openLevel and another otherwise, and returns without sending.
                if (!holeData.m_checkCanOpen())
                {
                    if (CAccMgr.Instance.Level < holeData.m_openLevel)
                    {
                        WindowRoot.ShowTips(100537);
                    }
                    else
                    {
                        WindowRoot.ShowTips(100538);
                    }
                    return;
                }
            }
            // With enough of the cost item, page 1 asks for confirmation first, with the text
            // built from the cost, the hole name and the item name, and the dialog's OK callback
            // sends the request; other pages send at once. With too little, a tip appears only
            // when the cost item ID is 100030.
            if (cost.m_item.m_own >= cost.m_cost)
            {
                if (this.m_currentPage == 1)
                {
                    int tipsId = 100532;
                    if (cost.m_item.m_resItem.ID == 100030)
                    {
                        tipsId = 100508;
                    }

                    HandleErrorWindow.m_contentStr = TextData.GetText(tipsId, cost.m_cost.ToString(),
                        GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, holeIndex).m_name, cost.m_item.m_resItem.name);

                    cb = (p1, p2) =>
                    {
                        sendOpenHoleReq(holeIndex, cost);
                    };
                    HandleErrorWindow.m_okCallBack = cb;

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
                }
                else
                {
                    sendOpenHoleReq(holeIndex, cost);
                }
            }
            else
            {
                if (cost.m_item.m_resItem.ID == 100030)
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(100504);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
                        RessType.RT_CommonWindow, true);
                }
            }
        }
        else
        {
            CGemstoneSys.CGemHole holeData = CGemstoneSys.Instance.getGemHoleDataByIndex(this.m_currentPage, holeIndex - 1);
            if (holeData != null)
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(100511, holeData.m_name);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
                    RessType.RT_CommonWindow, true);
            }
        }
    }
    #endregion
    #endregion
    #endregion
    #region 扫描仓库宝石物品，获得滚动表项
    /// <summary>
    /// 获得仓库中所有宝石资源类型物品
    /// </summary>
    private void GetFillList()
    {
        // Rebuilds m_gemBagList from the pack: only items of type 9 that have a gem record and a
        // level of at most m_gemLevelLimit are kept, with counts read from the pack, and the list
        // is then sorted by GemSortRule.
        m_gemBagList.Clear();
        List<zenrelin.ResItem> list = PackSys.CreateInstance().GetResItemList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].type == 9)
            {
                //gem类型的item一定对应一份gem数据表数据
                zenrelin.ResGemsItem item = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(list[i].ID);
                if (item != null)
                {
                    if (item.level <= m_gemLevelLimit)
                    {
                        m_gemBagList.Add(new GemScrollItem(list[i], PackSys.CreateInstance().GetItemByID(list[i].ID).num, item.name, item.level, item.type, list[i].color));
                    }
                }
            }
        }
        //对m_gemBagList排序,先是第1种宝石，按等级排，再是第2种，再按等级排
        m_gemBagList.Sort((a, b) => GemSortRule(a, b));
    }

    #region 换孔|卸载后调用，修改前端界面
    /// <summary>
    /// 卸载宝石后调用
    /// </summary>
    /// <param name="resID"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    private bool UpdateGemBagList(int resID, int num, out HandleGemsMainWindow.GemScrollItem item)
    {
        // Applies a count change to the bag list and reports whether the grid must be rebuilt. The
        // matching entry gets num added and is removed at zero or below; item is that entry when
        // it survives. Example: an entry of 5 with num -1 becomes 4 and the method returns false;
        // an entry of 1 is removed, the count differs, and the list is re-sorted before it returns
        // true.
        bool isClearAll = true;
        item = new HandleGemsMainWindow.GemScrollItem();
        int count = m_gemBagList.Count;
        for (int i = 0; i < m_gemBagList.Count; i++)
        {
            if (m_gemBagList[i].m_item.ID == resID)
            {
                m_gemBagList[i].m_num = m_gemBagList[i].m_num + num;
                if (m_gemBagList[i].m_num <= 0)
                {
                    m_gemBagList.RemoveAt(i);
                }
                else
                {
                    item = m_gemBagList[i];
                }
                isClearAll = false;
                break;
            }
        }
        // No entry matched: a new entry is built from the gem record and the full pack count (not
        // num), made the selection and appended. The list is reported as changed even when no gem
        // record exists and nothing is added.
        if (isClearAll)
        {
            zenrelin.ResGemsItem gemsItem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(resID);
            zenrelin.ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(resID) as zenrelin.ResItem;
            if (gemsItem != null)
            {
                this.m_ChooseItem = new HandleGemsMainWindow.GemScrollItem(resItem, PackSys.CreateInstance().GetItemByID(resID).num, gemsItem.name, gemsItem.level, gemsItem.type, resItem.color);
                m_gemBagList.Add(this.m_ChooseItem);
            }
        }
        if (isClearAll || count != this.m_gemBagList.Count)
        {
            this.m_gemBagList.Sort((a, b) => GemSortRule(a, b));
            return true;
        }
        return false;
    }
    /// <summary>
    /// Overload for callers that do not need the surviving entry.
    /// </summary>
    private bool UpdateGemBagList(int resID, int num)
    {
        HandleGemsMainWindow.GemScrollItem item;
        return this.UpdateGemBagList(resID, num, out item);
    }
    /// <summary>
    /// 点击一键合成后调用
    /// </summary>
    /// <param name="sourceID"></param>
    /// <param name="targetID"></param>
    /// <param name="sourceNum"></param>
    /// <param name="targetNum"></param>
    private bool UpdateGemBagListByCompose(int sourceID, int targetID, int sourceNum, int targetNum)
    {
        // Subtracts sourceNum from the entry with sourceID and adds targetNum to the entry with
        // targetID in one pass. An emptied source entry is removed after the loop, so indexes stay
        // valid while scanning. A missing target entry is created from the pack count. Returns
        // true, after re-sorting, when an entry was removed or added.
        bool isClearASource = false;
        bool isClearATarget = true;
        int indexOfClearAll = 0;
        int targetIndex = 0;
        for (int i = 0; i < this.m_gemBagList.Count; i++)
        {
            if (this.m_gemBagList[i].m_item.ID == sourceID)
            {
                this.m_gemBagList[i].m_num = this.m_gemBagList[i].m_num - sourceNum;
                if (this.m_gemBagList[i].m_num <= 0)
                {
                    indexOfClearAll = i;
                    isClearASource = true;
                    continue;
                }
            }
            else if (this.m_gemBagList[i].m_item.ID == targetID)
            {
                targetIndex = i;
                this.m_gemBagList[i].m_num = this.m_gemBagList[i].m_num + targetNum;
                isClearATarget = false;
                continue;
            }
        }
        if (isClearASource)
        {
            if (!isClearATarget)
            {
                // The target is taken before RemoveAt, because removing the source can shift the
                // target's index.
                this.m_ChooseItem = this.m_gemBagList[targetIndex];
            }
            this.m_gemBagList.RemoveAt(indexOfClearAll);
        }
        if (isClearATarget)
        {
            zenrelin.ResGemsItem gemsItem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(targetID);
            zenrelin.ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(targetID) as zenrelin.ResItem;
            if (gemsItem != null)
            {
                HandleGemsMainWindow.GemScrollItem item = new HandleGemsMainWindow.GemScrollItem(resItem, PackSys.CreateInstance().GetItemByID(targetID).num, gemsItem.name, gemsItem.level, gemsItem.type, resItem.color);
                if (isClearASource)
                {
                    this.m_ChooseItem = item;
                }
                this.m_gemBagList.Add(item);
            }
        }
        if (isClearASource || isClearATarget)
        {
            this.m_gemBagList.Sort((a, b) => GemSortRule(a, b));
            return true;
        }
        return false;
    }
    private bool CheckBagOwnID(int resID)
    {
        for (int i = 0; i < this.m_gemBagList.Count; i++)
        {
            if (this.m_gemBagList[i].m_item.ID == resID)
                return true;
        }
        return false;
    }
    #endregion

    #endregion
    #region 刷新信息
    #region 初始化信息
    /// <summary>
    /// 生成右侧展示的宝石
    /// </summary>
    /// <param name="item"></param>
    private void InitItemRoot(zenrelin.ResItem item)
    {
        // Fills the item_root showcase with the item's icon and quality frame. Items without a gem
        // record get a plain white tint and no light or level effect; gems get their colour tint
        // and a level effect at size 64.
        Transform trans = GetTrans("item_root");
        SetActive(GetTrans(trans, "fx_root_item"), true);
        Transform icoTrans = GetTrans(trans, "ico");
        SetActive(icoTrans, true);
        SetSprite(icoTrans, item.icon);

        SetItemQulity(GetTrans(trans, "quality"), item);
        zenrelin.ResGemsItem resGemsItem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(item.ID);
        if (resGemsItem == null)
        {
            SetActive(GetTrans(icoTrans, "light"), false);
            SetColor(icoTrans, new Color(1f, 1f, 1f));
            SetActive(GetTrans(trans, "fx_root_item"), false);
        }
        else
        {
            SetActive(GetTrans(icoTrans, "light"), true);
            SetGemColor(icoTrans, item.color, item);
            SetActive(GetTrans(trans, "fx_root_item"), true);
            ShowGemFxByLevel(GetTrans(trans, "fx_root_item"), GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(item.ID).level, 64, item);
        }
        InitToolShowItem(GetTrans(trans, "quality"), item, false);
    }

    /// <summary>
    /// Switches the right side to the bag gem view: hides the hole cost widgets and the hole panel,
    /// and shows the gem's name and description. The name, scroll and showcase blocks are shown
    /// even when item is null.
    /// </summary>
    private void InitEquipWindow(zenrelin.ResItem item)
    {
        SetActive(GetTrans("txt_name"), true);
        SetActive(GetTrans("scroll"), true);
        SetActive(GetTrans("item_root"), true);
        if (item != null)
        {
            if (m_gemHoleDesScrollview != null)
            {
                m_gemHoleDesScrollview.SetCanDrag(true);
            }
            SetActive(GetTrans("item_root"), true);
            SetActive(GetTrans("txt_diamondCost"), false);
            SetActive(GetTrans("otherPageCost"), false);
            SetActive(GetTrans("otherPageCostCannotOpen"), false);
            SetActive(m_equipWindowTrans, true);
            SetActive(m_holeWindowTrans, false);
            this.InitItemRoot(item);
            //装备界面显示名称
            SetLabel(GetTrans("txt_name"), item.name);
            //装备界面说明
            SetActive(GetTrans(m_gemHoleDesItem, "txt_attribute"), true);
            SetLabel(GetTrans(m_gemHoleDesItem, "txt_attribute"), item.describe);
        }
    }

    /// <summary>
    /// Switches the right side to the hole view for holeIndex on the current page and records the
    /// index in m_touchedHoleIndex, which HandleOpenHole and HandleCompose act on. Opened holes
    /// show their gem or an empty-hole text; unopened holes show the open cost and a prerequisite
    /// notice. Returns early when the hole has no data.
    /// </summary>
    private void InitHoleInfoWindow(int holeIndex, zenrelin.ResItem ToEquipitem = null)
    {
        CGemstoneSys.CGemHole holeData = GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, holeIndex);
        if (holeData == null)
        {
            return;
        }
        SetActive(GetTrans("txt_name"), true);
        SetActive(GetTrans("scroll"), true);
        SetActive(GetTrans("item_root"), true);
        m_touchedHoleIndex = holeIndex;
        SetActive(m_holeWindowTrans, true);
        SetActive(m_equipWindowTrans, false);
        SetActive(GetTrans("txt_diamondCost"), false);
        SetActive(GetTrans("otherPageCost"), false);
        SetActive(GetTrans("otherPageCostCannotOpen"), false);

        Transform iconTrans = GetTrans("item_root");
        Transform lockTrans = GetTrans(m_holeWindowTrans, "lock");
        SetActive(iconTrans, holeData.m_checkHasOpenFunc());
        SetActive(lockTrans, !holeData.m_checkHasOpenFunc());

        SetActive(GetTrans(m_holeWindowTrans, "moneyico"), !holeData.m_checkHasOpenFunc());

        if (m_gemHoleDesScrollview != null)
        {
            m_gemHoleDesScrollview.SetCanDrag(true);
        }
        if (holeData.m_checkHasOpenFunc())
        {
            SetGray(GetTrans(holeIndex + "_item"), false);
            SetGray(GetTrans("btn_open_or_unequip"), false);
            SetGray(GetTrans("btn_holecompose"), false);
            SetActive(GetTrans(m_gemHoleDesItem, "txt_attribute"), true);
            SetActive(GetTrans(m_holeWindowTrans, "otherPageCost"), false);
            SetActive(GetTrans(m_holeWindowTrans, "needOpenPre"), false);
            SetActive(GetTrans(m_holeWindowTrans, "openHoleOtherPage"), false);
            SetActive(GetTrans(m_holeWindowTrans, "openHole"), false);
            // An opened empty hole gets neither the unequip nor the compose button.
            if (holeData.m_equipGemID == 0)
            {
                SetLabel(GetTrans("txt_name"), holeData.m_name);
                SetLabel(GetTrans(m_gemHoleDesItem, "txt_attribute"), TextData.GetText(400135));
                SetActive(GetTrans(m_holeWindowTrans, "btn_open_or_unequip"), false);
                SetActive(GetTrans(m_holeWindowTrans, "btn_holecompose"), false);
                SetActive(GetTrans(iconTrans, "ico"), false);
                SetActive(GetTrans(iconTrans, "fx_root_item"), false);
            }
            else
            {
                zenrelin.ResItem item = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(holeData.m_equipGemID);
                if (item != null)
                {
                    SetActive(GetTrans(m_holeWindowTrans, "btn_open_or_unequip"), true);
                    // The shared button is relabelled here; HandleOpenHole turns its click into an
                    // unequip because this hole holds a gem.
                    SetLabel(GetTrans(GetTrans("btn_open_or_unequip"), "txt_btn_title"), TextData.GetText(400136));
                    SetActive(GetTrans(m_holeWindowTrans, "btn_holecompose"), true);

                    SetLabel(GetTrans("txt_name"), item.name);
                    SetLabel(GetTrans(m_gemHoleDesItem, "txt_attribute"), item.describe);
                    this.InitItemRoot(item);
                }
            }
        }
        else
        {
            SetLabel(GetTrans("txt_name"), holeData.m_name);
            SetActive(GetTrans("btn_holecompose"), false);
            SetActive(GetTrans("btn_open_or_unequip"), false);
            SetActive(GetTrans(m_gemHoleDesItem, "txt_attribute"), false);
            // Dragging of the description view is turned off while the hole is closed.
            m_gemHoleDesScrollview.SetCanDrag(false);
            if (m_currentPage == 1)
            {
                SetActive(GetTrans("openHole"), true);
                SetActive(GetTrans("openHoleOtherPage"), false);
                SetActive(GetTrans("otherPageCost"), false);
                int page1CostByIndex = CGemstoneSys.Instance.getPage1OpenCostByHoleIndex(holeIndex);

                SetLabel(GetTrans(GetTrans("openHole"), "txt_btn_title"), TextData.GetText(400139));
                SetLabel(GetTrans(GetTrans("openHole"), "value"), page1CostByIndex.ToString());
                Transform lvTrans = GetTrans(lockTrans, "lv");
                SetLabel(lvTrans, TextData.GetText(100514, holeData.m_openLevel.ToString()));
                InitToolShowItem(GetTrans(iconTrans, "quality"), null, true);
            }
            else
            {
                SetActive(iconTrans, true);
                SetActive(lockTrans, false);
                SetActive(GetTrans("openHole"), false);
                SetActive(GetTrans("openHoleOtherPage"), true);
                SetActive(GetTrans("otherPageCost"), true);
                var costItem = CGemstoneSys.Instance.GetOtherPageCosetByHoleIndex(this.m_currentPage, holeIndex);
                InitOtherPageCost(GetTrans("otherPageCost"), holeData, costItem);
                // The owned count is green when it covers the cost and red otherwise: owning 3
                // against a cost of 5 prints 3 in red, then /5.
                if (costItem.m_item.m_own >= costItem.m_cost)
                {
                    SetLabel(GetTrans(GetTrans("otherPageCost"), "txt_itemcost"),
                    TortaDorTools.AssembleStr("[370f03]" + TextData.GetText(100533, costItem.m_item.m_resItem.name),
                    "[0b7200]" + costItem.m_item.m_own + "[370f03]/" + costItem.m_cost));
                }
                else
                {
                    SetLabel(GetTrans(GetTrans("otherPageCost"), "txt_itemcost"),
                          TortaDorTools.AssembleStr("[370f03]" + TextData.GetText(100533, costItem.m_item.m_resItem.name),
                          "[dc0000]" + costItem.m_item.m_own + "[370f03]/" + costItem.m_cost));
                }
            }
            // Both open buttons are greyed and needOpenPre names hole holeIndex - 1 until that
            // previous hole is open; when there is no data for that hole the notice is hidden.
            if (GameRoot.GetGameSystem<CGemstoneSys>().CheckLastHoleIsOpen(this.m_currentPage, holeIndex))
            {
                SetGray(GetTrans("openHole"), false);
                SetGray(GetTrans("openHoleOtherPage"), false);
                SetActive(GetTrans("needOpenPre"), false);
            }
            else
            {
                SetGray(GetTrans("openHole"), true);
                SetGray(GetTrans("openHoleOtherPage"), true);
                SetActive(GetTrans("needOpenPre"), true);
                CGemstoneSys.CGemHole preHole = CGemstoneSys.Instance.getGemHoleDataByIndex(this.m_currentPage, holeIndex - 1);
                if (preHole != null)
                    SetLabel(GetTrans("needOpenPre"), TextData.GetText(100511, preHole.m_name));
                else
                    SetActive(GetTrans("needOpenPre"), false);
            }


        }
    }

    /// <summary>
    /// Colours the required level green once the account has reached it and red otherwise, then
    /// shows the cost item in the showcase.
    /// </summary>
    private void InitOtherPageCost(Transform trans, CGemstoneSys.CGemHole holeData, CGemstoneSys.CGemHoleCostItem cost, bool showFx = true)
    {
        if (CAccMgr.Instance.Level >= holeData.m_openLevel)
        {
            SetLabel(GetTrans(trans, "txt_lvCost"), TortaDorTools.LinkStr("[370f03](", "[0b7200]Lv.", holeData.m_openLevel, "[370f03])"));
        }
        else
        {
            SetLabel(GetTrans(trans, "txt_lvCost"), TortaDorTools.LinkStr("[370f03](", "[dc0000]Lv.", holeData.m_openLevel, "[370f03])"));
        }
        InitItemRoot(cost.m_item.m_resItem);
    }

    /// <summary>
    /// Picks the frame sprite from the x part of the quality mapping returned by
    /// GetQualityByAdvLevel.
    /// </summary>
    private void setGemQuality(Transform trans, zenrelin.ResItem item)
    {
        LoadIcon(trans, "frame_skill_level" + WindowRoot.GetQualityByAdvLevel(item.quality).x);
    }
    /// <summary>
    /// Redraws every hole of the current page from CGemstoneSys data.
    /// </summary>
    private void InitAllHole()
    {
        Dictionary<int, CGemstoneSys.CGemHole> list = GameRoot.GetGameSystem<CGemstoneSys>().getAllHoleData(this.m_currentPage);

        foreach (KeyValuePair<int, CGemstoneSys.CGemHole> kvp in list)
        {
            this.RefreshSingleHoleStauts(kvp.Value, kvp.Key);
        }
    }

    /// <summary>
    /// Redraws the hole widget N_item under hole_root. Arrows and red points are reset first and
    /// then set by state: an opened empty hole shows a red point and its effects are hidden; an
    /// opened hole with a gem shows its icon, colour, frame, compose arrow and a level effect at
    /// size 58; a closed hole shows the lock, a greyed frame and the required level. An equipped ID
    /// of 0 or -1 counts as empty here.
    /// </summary>
    private void RefreshSingleHoleStauts(CGemstoneSys.CGemHole holeData, int holeIndex)
    {
        Transform holeTrans = GetTrans(GetTrans("hole_root"), holeIndex + "_item");
        SetActive(holeTrans, true);
        SetActive(GetTrans(holeTrans, "up_arrow"), false);
        SetActive(GetTrans(holeTrans, "redPoint"), false);
        if (holeData.m_checkHasOpenFunc())
        {
            // Holes 13 to 16 keep lock_root visible with its "unlock" child while they are empty.
            if (holeIndex > 12 && holeIndex <= 16)
            {
                if (holeData.m_equipGemID == 0 || holeData.m_equipGemID == -1)
                {
                    SetActive(GetTrans(holeTrans, "lock_root"), true);
                    ShowChild(GetTrans(holeTrans, "lock_root"), "unlock");
                }
                else
                {
                    SetActive(GetTrans(holeTrans, "lock_root"), false);
                }
            }
            else
            {
                SetActive(GetTrans(holeTrans, "lock_root"), false);
            }
            SetGray(holeTrans, false);
            if (holeData.m_equipGemID == 0 || holeData.m_equipGemID == -1)
            {
                SetActive(GetTrans(holeTrans, "ico"), false);
                HandleFx(holeIndex);
                SetActive(GetTrans(holeTrans, "redPoint"), true);
            }
            else
            {
                zenrelin.ResItem item = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(holeData.m_equipGemID);
                Transform icoTrans = GetTrans(holeTrans, "ico");
                SetActive(icoTrans, true);
                SetSprite(icoTrans, item.icon);
                SetGemColor(icoTrans, item.color, item);
                setGemQuality(GetTrans(holeTrans, "quality"), item);
                if (IsShowArrow(item))
                {
                    SetActive(GetTrans(holeTrans, "up_arrow"), true);
                }
                zenrelin.ResGemsItem gemsItem = (zenrelin.ResGemsItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGemsList>(holeData.m_equipGemID);
                ShowGemFxByLevel(GetTrans("fx_root_item" + holeIndex), gemsItem.level, 58, item);
            }
            SetActive(GetTrans(holeTrans, "select"), false);
        }
        else
        {
            SetActive(GetTrans(holeTrans, "lock_root"), true);
            SetGray(holeTrans, true);
            SetGray(GetTrans(holeTrans, "lv"), false);
            SetActive(GetTrans(holeTrans, "ico"), false);
            ShowChild(GetTrans(holeTrans, "lock_root"), "lock");
            SetActive(GetTrans(holeTrans, "lv"), true);
            SetLabel(GetTrans(holeTrans, "lv"), "lv" + holeData.m_openLevel);
            SetActive(GetTrans(holeTrans, "select"), false);
            HandleFx(holeIndex);
            // On pages above 1, a closed hole that can open is un-greyed, given a text label and
            // shown with a red point.
            if (m_currentPage > 1 && holeData.m_checkCanOpen())
            {
                SetGray(holeTrans, false);
                SetLabel(GetTrans(holeTrans, "lv"), TextData.GetText(100534));
                SetActive(GetTrans(holeTrans, "redPoint"), true);
            }
        }
        // Hides every floating label left by EquipGemAnim and clears the hide callback that
        // GetAnimLabel attached to its tween.
        Transform animTrans = GetTrans(holeTrans, "anim");
        for (int i = 0; i < animTrans.childCount; i++)
        {
            Transform childTrans = animTrans.GetChild(i);
            TweenPosition tp = childTrans.GetComponent<TweenPosition>();
            tp.onFinished.Clear();
            SetActive(childTrans, false);
        }
    }

    /// <summary>
    /// On pages above 1, selects the first hole that can open, in the dictionary's enumeration
    /// order; page 1 is left without a selection.
    /// </summary>
    private void HandleSelectCanOpenHole()
    {
        if (this.m_currentPage > 1)
        {
            Dictionary<int, CGemstoneSys.CGemHole> dic = GameRoot.GetGameSystem<CGemstoneSys>().getAllHoleData(this.m_currentPage);
            foreach (KeyValuePair<int, CGemstoneSys.CGemHole> data in dic)
            {
                CGemstoneSys.CGemHole holeData = data.Value;
                if (holeData.m_checkCanOpen())
                {
                    Transform holeTrans = GetTrans(GetTrans("hole_root"), data.Key + "_item");
                    HandleSelectHole(holeTrans.gameObject);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Hides the active effect children under fx_root_item followed by the hole index.
    /// </summary>
    private void HandleFx(int holeIndex)
    {
        Transform fxTrans = GetTrans(GetTrans("fx_root"), "fx_root_item" + holeIndex);
        for (int i = 0, count = fxTrans.childCount; i < count; i++)
        {
            Transform child = fxTrans.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                SetActive(child, false);
            }
        }
    }
    /// <summary>
    /// 刷新所有孔上的绿色箭头
    /// </summary>
    private void RefreshAllHoleArrow()
    {
        //获得宝石孔数据
        Dictionary<int, CGemstoneSys.CGemHole> list = GameRoot.GetGameSystem<CGemstoneSys>().getAllHoleData(this.m_currentPage);

        foreach (KeyValuePair<int, CGemstoneSys.CGemHole> kvp in list)
        {
            this.RefreshSingleHoleArrow(kvp.Value, kvp.Key);
        }
    }

    /// <summary>
    /// 刷新单个孔的绿色箭头
    /// </summary>
    /// <param name="holeData"></param>
    /// <param name="holeIndex"></param>
    private void RefreshSingleHoleArrow(CGemstoneSys.CGemHole holeData, int holeIndex)
    {
        Transform holeTrans = GetTrans(GetTrans("hole_root"), holeIndex + "_item");
        SetActive(GetTrans(holeTrans, "up_arrow"), false);
        // Only opened holes holding a gem (ID above 0) can show the arrow; IsShowArrow decides it
        // from the bag counts.
        if (holeData.m_checkHasOpenFunc() && holeData.m_equipGemID > 0)
        {
            zenrelin.ResItem item = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(holeData.m_equipGemID);
            if (IsShowArrow(item))
            {
                SetActive(GetTrans(holeTrans, "up_arrow"), true);
            }
        }
    }
    /// <summary>
    /// 初始化战斗力增加值
    /// </summary>
    private void InitAddPower()
    {
        // Shows the total gem power without animation; if the label grew wider than it was at
        // creation, the block moves left by half the growth to stay centred: 140 wide against 100
        // gives a shift of -20.
        SetLabel(m_txtAddPowerTrans, GameRoot.GetGameSystem<CGemstoneSys>().getGemTotalPower());
        float curLen = m_txtAddPowerTrans.GetComponent<UILabel>().localSize.x;
        float addLen = curLen - m_ZDLOriginalLen;
        if (addLen > 0)
        {
            m_ZDLTans.localPosition = m_ZDLOriginalPos + new Vector3(-addLen / 2, 0);
        }
    }
    /// <summary>
    /// 刷新战斗力增加值
    /// </summary>
    private void RefreshAddPower()
    {
        // Starts the power count in Update, running from m_EquipBeforePower, which each request
        // method records before sending, to the new total. m_addShowPower is the signed
        // difference, so a drop counts down.
        m_showAddPowerStartTime = GameRoot.m_gameTime;
        m_TargetPower = GameRoot.GetGameSystem<CGemstoneSys>().getGemTotalPower();
        m_addShowPower = m_TargetPower - m_EquipBeforePower;
        if (m_TargetPower > m_EquipBeforePower)
        {
            m_addUnit = 1;
        }
        else if (m_TargetPower < m_EquipBeforePower)
        {
            m_addUnit = -1;
        }
        else
        {
            m_addUnit = 0;
        }
        m_isNeedRefresh = true;
    }

    private void Update()
    {
        if (m_isNeedRefresh)
        {
            // lerp is the elapsed time over m_showAddPowerTime, clamped at 1. With 1000 before,
            // 1500 after and 0.5 s of 1 s elapsed, the label shows 1000 + 250 = 1250; at lerp 1 it
            // reaches 1500 exactly and the animation stops.
            float lerp = (GameRoot.m_gameTime - m_showAddPowerStartTime) / m_showAddPowerTime;
            lerp = lerp > 1 ? 1 : lerp;
            m_curShowPower = m_EquipBeforePower + (int)(lerp * m_addShowPower);
            SetLabel(m_txtAddPowerTrans, m_curShowPower);
            float curLen = m_txtAddPowerTrans.GetComponent<UILabel>().localSize.x;
            float addLen = curLen - m_ZDLOriginalLen;
            if (addLen > 0)
            {
                m_ZDLTans.localPosition = m_ZDLOriginalPos + new Vector3(-addLen / 2, 0);
            }
            if (m_curShowPower == m_TargetPower)
            {
                m_isNeedRefresh = false;
            }
        }
    }

    /// <summary>
    /// Full redraw of the page content. GetFillList runs first because the scroll view, the focus
    /// and the red points all read m_gemBagList. With a non-empty bag the first entry is selected
    /// and shown.
    /// </summary>
    private void RefreshWindow(bool repos_camera = false)
    {
        //获得仓库中宝石类
        GetFillList();
        //刷新下方滚动条
        RefreshScrollView(m_gemBagList, true, repos_camera);

        if (m_gemBagList.Count > 0)
        {
            ChangeFocus(null, null);
            InitEquipWindow(m_gemBagList[0].m_item);
        }
        //刷新左侧孔数据
        InitAllHole();
        //right战斗力
        InitAddPower();
        //刷新空孔红点
        RefreshAllEmptyGemHoleRedPoint();
    }

    #region 滚动视图刷新
    /// <summary>
    /// Rebuilds the grid from ResList through one CScrollGet whose callback fills each item: it
    /// names the item m_prefab.name + "_" + (index + 1), sets the icon, frame, count and compose
    /// arrow, and marks the item "chose" when its ID matches m_ChooseItem, pointing m_chooseTrans
    /// at it. InitScrollViewInBatch receives 24 as its batch argument, and ShowFocusUnEquipItem
    /// bases its wait on the same 24.
    /// </summary>
    private void RefreshScrollView(List<GemScrollItem> ResList, bool getScrollView = true, bool isResetCameraPos = true)
    {
        PackSys.CreateInstance().GetResItemList();
        List<CScrollGet> lInfo = new List<CScrollGet>();
        lInfo.Add(new CScrollGet(0, ResList.Count, (scrollViewTrans, transIndex) =>
        {
            int realIndex = transIndex + 1;
            scrollViewTrans.name = m_prefab.name + "_" + realIndex;
            HandleGemsMainWindow.GemScrollItem indexItem = ResList[transIndex];
            Transform iconTrans = GetTrans(scrollViewTrans, "icon");
            SetSprite(iconTrans, indexItem.m_item.icon);
            SetItemQulity(scrollViewTrans.Find("level"), indexItem.m_item);
            SetLabel(scrollViewTrans.Find("num"), indexItem.m_num);
            this.BagGemItemShowArrow(scrollViewTrans, indexItem.m_num, indexItem.m_level, indexItem.m_type);
            CheckGemIsCanShow(scrollViewTrans, indexItem.m_item);
            if (this.m_ChooseItem != null)
            {
                if (this.m_ChooseItem.m_item.ID == indexItem.m_item.ID)
                {
                    SetActive(GetTrans(scrollViewTrans, "chose"), true);
                    m_chooseTrans = scrollViewTrans;
                }
                else
                {
                    SetActive(GetTrans(scrollViewTrans, "chose"), false);
                }
            }
            else
            {
                SetActive(GetTrans(scrollViewTrans, "chose"), false);
            }
        }));
        m_itemScrollview.InitScrollViewInBatch(lInfo, 24, false);
        // The camera is reset only on request, so incremental refreshes keep the scroll position.
        if (isResetCameraPos)
        {
            m_itemScrollview.ResetScrollView(isResetCameraPos);
        }
    }

    #endregion
    #endregion

    #region 发送请求
    #region 宝石孔开孔
    /// <summary>
    /// Sends an open-hole request for holeIndex on the current page. On success the hole is opened
    /// locally through CGemstoneSys, the hole and info panel are redrawn, and the cost is deducted
    /// from the bag list. When the cost item is not a listed gem the grid is rebuilt; otherwise the
    /// gem's label and arrow are patched. Finally the next openable hole is selected.
    /// </summary>
    private void sendOpenHoleReq(int holeIndex, CGemstoneSys.CGemHoleCostItem cost)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        tortador.CSGemOpenHoleReq openHoleReq = new tortador.CSGemOpenHoleReq();
        openHoleReq.page = this.m_currentPage;
        openHoleReq.index = holeIndex;
        body.gemOpenHoleReq = openHoleReq;

        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_GEM_OPEN_HOLE, body, (tortador.SCPackage msg) =>
       {
           GameRoot.GetGameSystem<CGemstoneSys>().OpenNearNotOpenGemHoleByNetReq(this.m_currentPage, holeIndex);
           InitHoleInfoWindow(openHoleReq.index, null);
           this.RefreshSingleHoleStauts(GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, openHoleReq.index), openHoleReq.index);
           HandleGemsMainWindow.GemScrollItem e;
           HandleErrTipsWindow.m_contentStr = TextData.GetText(100503);
           TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
                RessType.RT_CommonWindow, true);

           this.InitAllHole();
           RefreshAllEmptyGemHoleRedPoint();
           // The cost is applied as a negative count change: a cost of 2 on an entry of 5 leaves
           // 3.
           bool isClear = this.UpdateGemBagList(cost.m_item.m_resItem.ID, -cost.m_cost, out e);
           if (isClear)
           {
               this.RefreshScrollView(this.m_gemBagList, true, false);
           }
           else if (e != null)
           {
               int curindex = this.getGemBagListIndex(e.m_item.ID, this.m_gemBagList);
               if (curindex != -1)
               {
                   Transform trans = this.GetTrans(this.GetTrans("scroll_view_root"), this.m_prefab.name + "_" + (curindex + 1));
                   if (trans != null)
                   {
                       SetLabel(GetTrans(trans, "num"), e.m_num);
                       BagGemItemShowArrow(trans, e.m_num, e.m_level, e.m_type);
                   }
               }
           }
           HandleSelectCanOpenHole();
       }, null, true, false, true);

    }
    #endregion
    #region 装备宝石孔
    /// <summary>
    /// Records the power before sending so that RefreshAddPower can animate the change. On success
    /// the hole is filled locally, one gem leaves the bag, the bag highlight is cleared, the hole
    /// becomes the selection with its info panel, and arrows, red points and tab red points are
    /// refreshed.
    /// </summary>
    private void sendEquipHoleReq(int holeIndex, int gemID)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        tortador.CSGemEquipReq equipReq = new tortador.CSGemEquipReq();
        equipReq.index = holeIndex;
        equipReq.id = gemID;
        equipReq.page = this.m_currentPage;
        body.gemEquipReq = equipReq;
        this.m_EquipBeforePower = GameRoot.GetGameSystem<CGemstoneSys>().getGemTotalPower();
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_GEM_EQUIP, body, (tortador.SCPackage msg) =>
       {
           GameRoot.GetGameSystem<CGemstoneSys>().EquipGemHole(this.m_currentPage, holeIndex, gemID);
           bool isClearAll = this.UpdateGemBagList(gemID, -1);
           if (isClearAll)
           {
               this.RefreshScrollView(this.m_gemBagList, true, false);
           }
           else
           {
               // When the list kept its shape, the equipped gem is the selected entry, because the
               // equip button acts on m_ChooseItem, so its label is patched through m_chooseTrans.
               SetLabel(this.m_chooseTrans.Find("num"), this.m_ChooseItem.m_num);
               BagGemItemShowArrow(this.m_chooseTrans, this.m_ChooseItem.m_num, this.m_ChooseItem.m_level, this.m_ChooseItem.m_type);
           }

           this.RefreshAddPower();
           SetActive(m_equipWindowTrans, false);
           if (this.m_chooseTrans != null)
           {
               SetActive(GetTrans(this.m_chooseTrans, "chose"), false);
               this.m_chooseTrans = null;
           }
           this.RefreshSingleHoleStauts(GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, holeIndex), holeIndex);
           //显示宝石装备动画
           this.StartCoroutine(EquipGemAnim(holeIndex, GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, holeIndex).m_equipGemID, true));
           if (this.m_ChooseIndex != 0)
           {
               SetActive(GetTrans(GetTrans(this.m_ChooseIndex + "_item"), "select"), false);
           }

           this.m_ChooseIndex = holeIndex;
           SetActive(GetTrans(this.GetTrans(this.m_ChooseIndex + "_item"), "select"), true);
           this.InitHoleInfoWindow(holeIndex, (zenrelin.ResItem)
               GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(gemID));

           // Notifies other listeners that the combat value changed.
           GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, null, null);

           PlayUISound(EnumUISounds.UI_Equipment_Gem_1);
           DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_baoshi_Ex);

           RefreshAllHoleArrow();
           RefreshAllEmptyGemHoleRedPoint();
           InitPageTransLs();
       }, null, true, false, true);

    }
    #endregion
    #region 卸载宝石孔
    /// <summary>
    /// holeData is fetched before sending, and the callback reads its m_equipGemID in every step
    /// before RemoveGemHole runs near the callback's end.
    /// </summary>
    private void sendUnequipHoleReq(int holeIndex)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        tortador.CSGemUnequipReq unequipReq = new tortador.CSGemUnequipReq();
        unequipReq.index = holeIndex;
        unequipReq.page = this.m_currentPage;
        body.gemUnEquipReq = unequipReq;
        CGemstoneSys.CGemHole holeData = GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, holeIndex);
        this.m_EquipBeforePower = GameRoot.GetGameSystem<CGemstoneSys>().getGemTotalPower();
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_GEM_UNEQUIP, body, (tortador.SCPackage msg) =>
       {
           // If the gem is already in the bag it is selected before its count rises; otherwise
           // m_chooseTrans is cleared, and UpdateGemBagList creates and selects a new entry.
           int curindex = this.getGemBagListIndex(holeData.m_equipGemID, this.m_gemBagList);
           if (curindex != -1)
           {
               Transform chosetrans = this.GetTrans(this.GetTrans("scroll_view_root"), this.m_prefab.name + "_" + (curindex + 1));
               this.ChangeFocus(this.m_gemBagList[curindex], chosetrans);
           }
           else
           {
               this.m_chooseTrans = null;
           }
           bool isClearAll = this.UpdateGemBagList(holeData.m_equipGemID, 1);
           if (isClearAll)
           {
               this.RefreshScrollView(this.m_gemBagList, true, false);
               // After a rebuild the grid items may not exist yet, so the focus waits in a
               // coroutine.
               this.StartCoroutine("ShowFocusUnEquipItem");
           }
           else
           {
               SetLabel(this.m_chooseTrans.Find("num"), this.m_ChooseItem.m_num);
               this.FocusUnEquipItem();
               BagGemItemShowArrow(this.m_chooseTrans, this.m_ChooseItem.m_num, this.m_ChooseItem.m_level, this.m_ChooseItem.m_type);
           }
           this.InitEquipWindow((zenrelin.ResItem)
               GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(holeData.m_equipGemID));

           this.StartCoroutine(EquipGemAnim(holeIndex, holeData.m_equipGemID, false));
           GameRoot.GetGameSystem<CGemstoneSys>().RemoveGemHole(this.m_currentPage, holeIndex);
           this.RefreshAddPower();
           SetActive(GetTrans("hole_window"), false);
           this.RefreshSingleHoleStauts(GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, holeIndex), holeIndex);
           PlayUISound(EnumUISounds.UI_UnEquipment_Gem_1);
           GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, null, null);
           RefreshAllHoleArrow();
           RefreshAllEmptyGemHoleRedPoint();
           InitPageTransLs();
           DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_baoshi_Ex);
       }, null, true, false, true);
    }

    private System.Collections.IEnumerator ShowFocusUnEquipItem()
    {
        // Waits Time.deltaTime times the number of whole 24-item batches: 50 entries give 50 / 24
        // = 2 frame times.
        yield return new WaitForSeconds(Time.deltaTime * (this.m_gemBagList.Count / 24));
        this.FocusUnEquipItem();
    }

    /// <summary>
    /// Scrolls the grid so the selected item is visible. The 1-based index in its name gives its
    /// row (4 per row, rounded up), and the last visible row is the camera's offset in 80-unit rows
    /// plus 3.4375 visible rows. Example: at camera y 0 the last visible row is 3.4375; index 17 is
    /// row 5, diff is -1.5625, and the camera tweens to y -125 over 0.2 s.
    /// </summary>
    private void FocusUnEquipItem()
    {
        if (this.m_chooseTrans == null)
        {
            return;
        }
        int subStrIndex = m_prefab.name.Length + 1;
        string name = this.m_chooseTrans.name;
        string realStr = name.Substring(subStrIndex, name.Length - subStrIndex);//截取后面的数字
        int curIndex = int.Parse(realStr);
        int chosinRow = curIndex / 4;
        if (curIndex % 4 > 0)
        {
            chosinRow += 1;
        }
        float row = 3.4375f;
        float cameraEndRow = -this.m_itemScrollview.getDraggableCamera().transform.localPosition.y / 80f + row;// 每个对象80f
        float diff = cameraEndRow - chosinRow;
        if (diff < 0)
        {
            TweenPosition.Begin(this.m_itemScrollview.getDraggableCamera().gameObject, 0.2f, new Vector3(0, this.m_itemScrollview.getDraggableCamera().transform.localPosition.y + (diff) * 80, 0));
        }
        else if (diff > row)
        {
            // The item lies above the view: the camera moves up until that row becomes the last
            // visible one, or back to the top when the row lies within the first screen.
            float dif = cameraEndRow - chosinRow;
            if (chosinRow > row)
            {
                dif = cameraEndRow - chosinRow;
            }
            else
            {
                dif = cameraEndRow - row;
            }
            TweenPosition.Begin(this.m_itemScrollview.getDraggableCamera().gameObject, 0.2f, new Vector3(0, this.m_itemScrollview.getDraggableCamera().transform.localPosition.y + (dif) * 80, 0));
        }
    }
    /// <summary>
    /// Linear search returning the first position whose item ID matches, or -1.
    /// </summary>
    private int getGemBagListIndex(int ID, List<HandleGemsMainWindow.GemScrollItem> gemBagList)
    {
        int curindex = -1;
        for (int i = 0; i < gemBagList.Count; i++)
        {
            if (gemBagList[i].m_item.ID == ID)
            {
                curindex = i;
                break;
            }
        }
        return curindex;
    }

    /// <summary>
    /// Returns the number before the first underscore, as used for hole names: "3_item" gives 3; an
    /// empty name gives -1.
    /// </summary>
    public int splitStr(string targetStr)
    {
        if (targetStr == "")
        {
            return -1;
        }
        string[] aArray = targetStr.Split('_');
        return int.Parse(aArray[0]);
    }
    #endregion

    /// <summary>
    /// 背包中的宝石，显示绿色闪光
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="num"></param>
    /// <param name="level"></param>
    private void BagGemItemShowArrow(Transform trans, int num, int level, int type = 0)
    {
        // The compose arrow needs at least 4 of the gem and a level below its kind's cap: 4 normal
        // gems of level 3 with a cap of 10 show it, 3 do not.
        SetActive(GetTrans(trans, "up_arrow"), false);
        if (num >= 4)
        {
            if ((!CGemstoneSys.CheckIsMixType(type) && level < this.m_gemLevelLimit) || (CGemstoneSys.CheckIsMixType(type) && level < CGemstoneSys.Instance.GetSecGemLevelLimit()))
            {
                SetActive(GetTrans(trans, "up_arrow"), true);
            }
        }
    }
    /// <summary>
    /// 检查该物品对应的宝石是否显示可合成箭头
    /// </summary>
    /// <param name="equipItem"></param>
    /// <returns></returns>
    public bool IsShowArrow(zenrelin.ResItem equipItem)
    {
        // Items without a gem record return false.
        zenrelin.ResGemsItem item = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(equipItem.ID);
        if (item != null)
        {
            return this.IsShowArrow(item);
        }
        return false;
    }
    /// <summary>
    /// 滚动表上点击宝石后，检查宝石列表是否可再合成
    /// </summary>
    /// <param name="gemItem"></param>
    /// <returns></returns>
    public bool IsShowArrow(zenrelin.ResGemsItem gemItem)
    {
        // True when the gem is not at its kind's level cap and the bag entry with the same ID and
        // type holds at least 3.
        int type = gemItem.type;
        int level = gemItem.level;
        int resID = gemItem.ID;
        if ((CGemstoneSys.CheckIsMixType(gemItem.type) && level != CGemstoneSys.Instance.GetSecGemLevelLimit()) || (!CGemstoneSys.CheckIsMixType(gemItem.type) && level != CGemstoneSys.Instance.GetGemLevelLimit()))
        {
            foreach (GemScrollItem temp in m_gemBagList)
            {
                if (temp.m_type == type && temp.m_item.ID == resID)
                {
                    if (temp.m_num >= 3)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    #region 宝石孔中宝石合成
    /// <summary>
    /// 发送宝石孔合成请求
    /// </summary>
    /// <param name="holeIndex"></param>
    /// <param name="gemID"></param>
    /// <param name="isDiamond"></param>
    private void sendGemInHoleComposeReq(int holeIndex, int gemID, bool isDiamond)
    {
        // Composes the gem sitting in a hole. On success the hole locally holds gemID + 1 as the
        // composed gem, and bag copies are consumed: all of them when isDiamond is set, otherwise
        // 3, so 7 in the bag leave 4. The hole is then force-reselected so its panel shows the new
        // gem, and power, attributes and red points are refreshed.
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        tortador.CSGemCompunndHoleReq gemComposeReq = new tortador.CSGemCompunndHoleReq();
        gemComposeReq.index = holeIndex;
        gemComposeReq.id = gemID;
        gemComposeReq.isDiamond = isDiamond;
        gemComposeReq.page = this.m_currentPage;
        body.gemCompundHoleReq = gemComposeReq;
        this.m_EquipBeforePower = GameRoot.GetGameSystem<CGemstoneSys>().getGemTotalPower();
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_GEM_COMPOUND_HOLE, body, (tortador.SCPackage msg) =>
       {
           GameRoot.GetGameSystem<CGemstoneSys>().EquipGemHole(this.m_currentPage, holeIndex, gemID + 1);
           this.m_ChooseIndex = holeIndex;
           SetActive(GetTrans(GetTrans(this.m_ChooseIndex + "_item"), "select"), true);
           int curindex = getGemBagListIndex(gemID, this.m_gemBagList);
           if (curindex != -1)
           {
               bool isClearAll = false;
               if (isDiamond)
               {
                   //消耗掉了原来组成该宝石的全部宝石
                   isClearAll = this.UpdateGemBagList(gemID, -this.m_gemBagList[curindex].m_num);
               }
               else
               {
                   //消耗掉了原来组成该宝石的3个宝石
                   isClearAll = this.UpdateGemBagList(gemID, -3);
               }

               if (isClearAll)
               {
                   this.RefreshScrollView(this.m_gemBagList, true, false);
               }
               else if (curindex != -1)
               {
                   Transform trans = this.GetTrans(this.GetTrans("scroll_view_root"), this.m_prefab.name + "_" + (curindex + 1));
                   SetLabel(GetTrans(trans, "num"), this.m_gemBagList[curindex].m_num);
                   BagGemItemShowArrow(trans, this.m_gemBagList[curindex].m_num, this.m_gemBagList[curindex].m_level, this.m_gemBagList[curindex].m_type);
               }
           }
           InitAllHole();
           HandleSelectHole(holeIndex, true);
           GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, null, null);
           this.RefreshAddPower();
           DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_baoshi_Ex);
           CGemstoneSys.Instance.updateGemAddAttribute(GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(gemID), false);
           RefreshAllEmptyGemHoleRedPoint();
           InitPageTransLs();
       }, null, true, false, true);
    }
    #endregion

    #region gem装备动画
    /// <summary>
    /// Floats one label per description line over the hole, 0.3 s apart. The description is split
    /// on the two characters backslash and n; equipping shows the lines in green, unequipping in
    /// red with every + turned into -, so "ATK+10" becomes "ATK-10". The coroutine ends at once
    /// when gemID has no gem record.
    /// </summary>
    private System.Collections.IEnumerator EquipGemAnim(int holeIndex, int gemID, bool isEquip)
    {
        Transform animRoot = GetTrans(GetTrans(GetTrans("hole_root"), holeIndex + "_item"), "anim");
        zenrelin.ResGemsItem gemsItem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(gemID);
        if (gemsItem == null)
        {
            yield break;
        }
        string[] add = System.Text.RegularExpressions.Regex.Split(gemsItem.describe, @"\\n");
        for (int i = 0; add != null && i < add.Length; ++i)
        {
            yield return new WaitForSeconds(0.3f);
            Transform label = GetAnimLabel(animRoot, i);
            SetActive(label, true);
            if (isEquip)
            {
                SetLabel(label, WindowRoot.TextColor_green_num + add[i]);
            }
            else
            {
                SetLabel(label, WindowRoot.TextColor_red_num + add[i].Replace("+", "-"));
            }
            PlayTweensInChildren(label, true);
        }
    }

    /// <summary>
    /// Reuses the child at the given index under the hole's anim root, or instantiates a
    /// gem_anim_label, parents it, places it 20 units up and makes its tween hide it when finished.
    /// </summary>
    private Transform GetAnimLabel(Transform root, int index)
    {
        if (index < root.childCount)
        {
            return root.GetChild(index);
        }

        GameObject item = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "gem_anim_label", RessStorgeType.RST_Never);
        Transform result = item.transform;
        result.parent = root;

        result.localPosition = new Vector3(0, 20, 0);
        result.localScale = Vector3.one;
        TweenPosition tween = result.GetComponent<TweenPosition>();
        tween.onFinished.Clear();
        tween.onFinished.Add(new EventDelegate(() =>
        {
            SetActive(result, false);
        }));
        return result;
    }
    #endregion
    #endregion
    #region 处理背包绿色感叹号红点

    /// <summary>
    /// 刷新所有孔红点
    /// </summary>
    private void RefreshAllEmptyGemHoleRedPoint()
    {
        // Recomputes the hole and bag red points for the current page, clearing the bag red points
        // first. For each hole the red point is hidden on page 1, or on later pages when the hole
        // cannot open. An opened empty hole (ID 0 or less) then lights when the bag holds a
        // suitable kind, and any hole lights, together with the matching bag item, when the bag
        // has a higher-level gem of its type.
        Dictionary<int, CGemstoneSys.CGemHole> holesDic = GameRoot.GetGameSystem<CGemstoneSys>().getAllHoleData(this.m_currentPage);
        Transform rootTrans = GetTrans("hole_root");
        Transform scorllTrans = GetTrans("scroll_view_root");
        int isShowEmptyHole = IsShowEmptyGemHoleRedPoint();
        SetBagGemsRedPointFalse(scorllTrans);
        foreach (KeyValuePair<int, CGemstoneSys.CGemHole> kvp in holesDic)
        {
            Transform holeRed = GetTrans(GetTrans(rootTrans, kvp.Key + "_item"), "redPoint");
            if (this.m_currentPage <= 1 || (this.m_currentPage > 1 && !kvp.Value.m_checkCanOpen()))
            {
                SetActive(holeRed, false);
            }
            if (kvp.Value.m_checkHasOpenFunc() && kvp.Value.m_equipGemID <= 0)
            {
                // Hole keys 13 and up read bit 2 of the mask and lower keys read bit 1: a mask of
                // 1 lights only empty holes below 13.
                if ((kvp.Key >= 13 && (isShowEmptyHole & 2) > 0) || (kvp.Key < 13 && (isShowEmptyHole & 1) > 0))
                {
                    SetActive(holeRed, true);
                }
            }
            int index = BagHasHighLevelGem(kvp.Value.m_equipGemID);
            if (index != -1)
            {
                SetActive(holeRed, true);
                Transform bagGem = GetTrans(scorllTrans, m_prefab.name + "_" + (index + 1));
                SetActive(GetTrans(bagGem, "redPoint"), true);
            }
        }
    }

    /// <summary>
    /// 判断背包是否有某种类型宝石，是否显示宝石红点
    /// </summary>
    /// <returns>是否显示红点</returns>
	private int IsShowEmptyGemHoleRedPoint()
    {
        // Returns a bit mask over the distinct bag gem types that pass CheckIsMoreSameType for the
        // page: bit 1 for a non-mix type and bit 2 for a mix type, so both together give 3. An
        // empty bag gives 0.
        if (this.m_gemBagList.Count == 0)
        {
            return 0;
        }

        int result = 0;
        List<int> list = new List<int>();
        for (int i = 0; i < this.m_gemBagList.Count; ++i)
        {
            if (!list.Contains(m_gemBagList[i].m_type))
            {
                list.Add(m_gemBagList[i].m_type);
                if (CGemstoneSys.Instance.CheckIsMoreSameType(this.m_currentPage, m_gemBagList[i].m_type))
                {
                    if (!CGemstoneSys.CheckIsMixType(m_gemBagList[i].m_type))
                    {
                        result |= 1;
                    }
                    else
                    {
                        result |= 2;
                    }
                }
            }
        }

        return result;
    }
    /// <summary>
    /// 遍历背包宝石，是否有比已经装备宝石更高级的宝石
    /// </summary>
    /// <param name="gemId"></param>
    /// <returns>如果有，返回该宝石在背包列表中的索引；如果没有返回-1</returns>
    private int BagHasHighLevelGem(int gemId)
    {
        // For an equipped gem below m_gemLevelLimit, returns the first bag index with the same
        // type and a higher level; because GemSortRule puts higher levels first within a group,
        // that is the highest such gem. Returns -1 when no gem record exists for the ID.
        zenrelin.ResGemsItem gemItem = CGemstoneSys.Instance.GetGemsItemByID(gemId);
        if (gemItem != null && gemItem.level < m_gemLevelLimit)
        {
            for (int j = 0; j < this.m_gemBagList.Count; j++)
            {
                if (m_gemBagList[j].m_type == gemItem.type && m_gemBagList[j].m_level > gemItem.level)
                {
                    return j;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Hides the red point of every grid item by list position.
    /// </summary>
    private void SetBagGemsRedPointFalse(Transform rootView)
    {
        for (int i = 0; i < m_gemBagList.Count; i++)
        {
            Transform item = GetTrans(rootView, m_prefab.name + "_" + (i + 1));
            SetActive(GetTrans(item, "redPoint"), false);
        }

    }
    #endregion
    #region 一键合成并发送请求
    /// <summary>
    /// 点击按钮一键合成
    /// </summary>
    private void DealComposeAll()
    {
        // Simulates the auto-compose to price it. Counts per level go into SortedLists keyed by
        // item ID; from level 1 up, each gem with at least 4 copies composes into item ID + 1 in
        // steps of 4, paying curItem.nextgold per step while the balance of item 100000 lasts.
        // Results are added to the next level's counts so they can compose again, and getNewGem
        // tracks the net gems produced.
        int coinNum = PackSys.CreateInstance().GetItemByID(100000).num;
        int usedCoinNum = 0;
        bool isAnyGemCanCompose = false;
        //按宝石等级来分类
        Dictionary<int, SortedList<int, int>> gemNumDic = new Dictionary<int, SortedList<int, int>>();
        getNewGem.Clear();
        for (int i = 1; i <= m_gemLevelLimit; i++)
        {
            gemNumDic.Add(i, new SortedList<int, int>());
        }
        //对包中宝石的数量进行统计
        for (int i = 0; i < m_gemBagList.Count; i++)
        {
            if (gemNumDic.ContainsKey(m_gemBagList[i].m_level))
                gemNumDic[m_gemBagList[i].m_level].Add(m_gemBagList[i].m_item.ID, m_gemBagList[i].m_num);
        }
        //遍历宝石等级分类的字典，从等级1的宝石开始判断能否合成
        for (int i = 1; i < m_gemLevelLimit; i++)
        {
            bool Flag = false;
            foreach (KeyValuePair<int, int> item in gemNumDic[i])
            {
                if (Flag)
                {
                    break;
                }
                if (item.Value >= 4)
                {
                    zenrelin.ResGemsItem curItem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(item.Key);
                    if (curItem != null)
                    {
                        // Gems of type 16 and above are skipped from the level given by constant
                        // 330001 upward.
                        if (curItem.type >= 16 && curItem.level >= (int)ConstantsData.GetValue(330001)) continue;
                        zenrelin.ResGemsItem nextItem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(item.Key + 1);
                        if (nextItem != null)
                        {
                            isAnyGemCanCompose = true;
                            int composeCount = 0;
                            // Example: 9 copies, nextgold 100, balance 250: j = 9 and j = 5 each
                            // compose (200 used), j = 1 ends the loop, and 2 of ID + 1 join the
                            // next level. With a balance of 150 the second step fails, Flag is
                            // set, and every remaining level is skipped.
                            for (int j = item.Value; j >= 4; j -= 4)
                            {
                                if (usedCoinNum + curItem.nextgold <= coinNum)
                                {
                                    usedCoinNum += curItem.nextgold;
                                    composeCount++;
                                    // Copies produced at a lower level and consumed now are taken
                                    // back out of getNewGem: 4 per step, and an entry of 4 or
                                    // fewer is removed.
                                    if (getNewGem.ContainsKey(item.Key))
                                    {
                                        if (getNewGem[item.Key].m_num > 4)
                                        {
                                            getNewGem[item.Key].m_num -= 4;
                                        }
                                        else
                                        {
                                            getNewGem.Remove(item.Key);
                                        }
                                    }
                                    if (getNewGem.ContainsKey(item.Key + 1))
                                    {
                                        getNewGem[item.Key + 1].m_num += 1;
                                    }
                                    else
                                    {
                                        getNewGem.Add(item.Key + 1, new RewardItem(item.Key + 1, 1));
                                    }
                                }
                                else
                                {
                                    Flag = true;
                                    break;
                                }
                            }
                            if (gemNumDic[i + 1].ContainsKey(item.Key + 1))
                            {
                                gemNumDic[i + 1][item.Key + 1] += composeCount;
                            }
                            else
                            {
                                gemNumDic[i + 1].Add(item.Key + 1, composeCount);
                            }
                        }
                    }
                }
            }
            if (Flag == true)
            {
                break;
            }
        }
        // A non-zero cost asks for confirmation. Totals above 10000 are shown divided by 10000
        // with text 400140 appended, so 25000 shows as 2 followed by that text.
        if (usedCoinNum != 0)
        {
            //显示合成所需钻石数量
            string needCoin = "";
            if (usedCoinNum > 10000)
            {
                needCoin = (usedCoinNum / 10000).ToString() + TextData.GetText(400140);
            }
            else
            {
                needCoin = usedCoinNum.ToString();
            }
            HandleErrorWindow.m_contentStr = TextData.GetText(100518, needCoin);
            HandleErrorWindow.CallBack cb = (p1, p2) =>
            {
                SendComposeAllGemsReq();
            };
            HandleErrorWindow.m_okCallBack = cb;

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
        }
        else
        {
            // Nothing was paid although some gem was eligible, so the coin shortage prompt
            // appears; otherwise a tip is shown.
            if (isAnyGemCanCompose)
            {
                //弹出钻石不足提示
                WindowRoot.HandleCoinNotEngough();
            }
            else
            {
                WindowRoot.ShowTips(TextData.GetText(100528));
            }
        }
    }
    /// <summary>
    /// 发送一键合成指令
    /// </summary>
    private void SendComposeAllGemsReq()
    {
        // Sends the auto-compose with no body. The reward list is copied from getNewGem when the
        // response arrives and is shown, together with the hiding of the compose effect, by a
        // timer of 2, while RefreshWindow rebuilds everything from the pack right away.
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_GEM_COMPOUND_AUTO, null, (tortador.SCPackage msg) =>
       {
           PlayUISound(EnumUISounds.UI_Synthesis_Gem_1);
           SetActive(GetTrans("fx_baoshixitong_hecheng"), true);
           List<RewardItem> reward_list = new List<RewardItem>();
           foreach (KeyValuePair<int, RewardItem> item in getNewGem)
           {
               reward_list.Add(item.Value);
           }
           TimerSys.Instance.AddTimerEventByLeftTime(() =>
           {
               SetActive(GetTrans("fx_baoshixitong_hecheng"), false);
               UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", reward_list));
               TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0);
           }, 2);
           this.RefreshWindow(false);
       }, null, true, false, true);
    }
    #endregion
    /// <summary>
    /// 按类型排序
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    private int GemSortRule(HandleGemsMainWindow.GemScrollItem a, HandleGemsMainWindow.GemScrollItem b)
    {
        // Types up to 15 and types from 16 form two groups; across groups the higher type comes
        // first, so the 16+ group sorts ahead. Within a group, higher levels come first, then
        // lower item IDs. Example: type 3 level 5 sorts before type 3 level 2, and type 17 sorts
        // before type 3.
        if (a.m_type <= 15 && b.m_type <= 15 || a.m_type >= 16 && b.m_type >= 16)
        {
            if (a.m_level.CompareTo(b.m_level) == 0)
            {
                return a.m_item.ID.CompareTo(b.m_item.ID);
            }
            else
            {
                return b.m_level.CompareTo(a.m_level);
            }
        }
        else
        {
            return b.m_type.CompareTo(a.m_type);
        }
    }
    #region 切换页面
    private void HandleOpenNewPageBtn()
    {
        int index = 0;
        // CheckHasCanOpenedPage outputs the page to offer, and that page is passed to the new-page
        // window.
        if (CGemstoneSys.Instance.CheckHasCanOpenedPage(out index))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.gem_newpage_ui_window, RessType.RT_Window, true, index);
        }

    }
    /// <summary>
    /// Parses the page from gemPageBtn_N and switches only when CGemstoneSys has hole data for that
    /// page and the button group accepts the click; the whole page then reloads through
    /// initWindowPara.
    /// </summary>
    private void HandlePageBtn(Transform trans)
    {
        string[] arr = trans.name.Split('_');
        int page = 0;
        if (arr.Length > 1 && int.TryParse(arr[1], out page))
        {
            if (CGemstoneSys.Instance.m_gemHoleDic.ContainsKey(page) && m_btnGroup.ClickButton(trans))
            {
                m_currentPage = page;
                initWindowPara();
            }
        }
    }
    private void HandleSelectPage(int index)
    {
        // Looks up the tab by name; when no such tab exists nothing changes.
        Transform trans = GetTrans("gemPageBtn_" + index, true);
        if (trans != null)
        {
            HandlePageBtn(trans);
        }
    }
    #endregion
    #region 开启新页
    private void HandleOpenNewPage(int page)
    {
        // Rebuilds the tabs with the newly opened page selected.
        InitPageInfo(page);
    }
    #endregion
    #region 宝石孔开孔
    /// <summary>
    /// Acts on the hole last shown in the info panel: an opened hole holding a gem is unequipped,
    /// and any other hole, including an opened empty one, goes to HandleOpenHoleProcess. Nothing
    /// happens while no hole has been touched (index 0).
    /// </summary>
    private void HandleOpenHole()
    {
        if (m_touchedHoleIndex != 0)
        {
            CGemstoneSys.CGemHole holeData = GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, m_touchedHoleIndex);
            if (holeData == null)
            {
                return;
            }
            if (holeData.m_checkHasOpenFunc() && holeData.m_equipGemID != 0)
            {
                this.HandleUnequipProcess(m_touchedHoleIndex);
            }
            else
            {
                this.HandleOpenHoleProcess(m_touchedHoleIndex);
            }
        }
    }
    #endregion
    #region 宝石孔
    private void HandleSelectHole(GameObject gb)
    {
        int curIndex = splitStr(gb.name);
        HandleSelectHole(curIndex, false);
    }
    /// <summary>
    /// Selects a hole unless it is already selected and force is false. Valid indices run from 1 to
    /// the page's hole count. Only opened holes with a gem and unopened holes are selectable, so
    /// tapping an opened empty hole changes nothing. Selecting a hole clears the bag highlight.
    /// </summary>
    private void HandleSelectHole(int holeIndex, bool force)
    {
        if (holeIndex == m_ChooseIndex && !force)
        {
            return;
        }
        if (holeIndex > 0 && holeIndex <= CGemstoneSys.Instance.GetGemsHoleCount(this.m_currentPage))
        {
            CGemstoneSys.CGemHole holeData = GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, holeIndex);
            if ((holeData.m_equipGemID > 0 && holeData.m_checkHasOpenFunc()) || !holeData.m_checkHasOpenFunc())
            {
                if (m_chooseTrans != null)
                {
                    SetActive(GetTrans(m_chooseTrans, "chose"), false);
                    m_chooseTrans = null;
                }
                if (m_ChooseIndex != 0)
                {
                    SetActive(GetTrans(GetTrans(m_ChooseIndex + "_item"), "select"), false);
                }
                m_ChooseIndex = holeIndex;
                SetActive(GetTrans(GetTrans(holeIndex + "_item"), "select"), true);
                this.InitHoleInfoWindow(holeIndex, null);
            }
        }

    }
    #endregion
    #region 宝石孔合成
    /// <summary>
    /// For an opened hole holding a gem, stores that gem as the compose ID and opens the compose
    /// window in hole mode, or shows a tip when the gem is at its kind's level cap.
    /// </summary>
    private void HandleCompose()
    {
        if (m_touchedHoleIndex != 0)
        {
            CGemstoneSys.CGemHole holeData = GameRoot.GetGameSystem<CGemstoneSys>().getGemHoleDataByIndex(this.m_currentPage, m_touchedHoleIndex);
            if (holeData == null)
            {
                return;
            }
            if (holeData.m_checkHasOpenFunc() && holeData.m_equipGemID != 0)
            {
                GameRoot.GetGameSystem<CGemstoneSys>().SetComposeID(holeData.m_equipGemID);
                zenrelin.ResGemsItem item = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(holeData.m_equipGemID);
                if ((!CGemstoneSys.CheckIsMixType(item.type) && item.level < this.m_gemLevelLimit) ||
                    (CGemstoneSys.CheckIsMixType(item.type) && item.level < CGemstoneSys.Instance.GetSecGemLevelLimit()))
                {
                    HandleGemsSecWindow.comType = HandleGemsSecWindow.ComposeType.HoleCompose;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.gem_sec_ui_window, true);
                }
                else
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(100509);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
                        RessType.RT_CommonWindow, true);
                }
                return;
            }
        }
    }
    #endregion
    #endregion
}
