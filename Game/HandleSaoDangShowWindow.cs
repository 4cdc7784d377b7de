/*
 * Shows the results of a batch sweep for tower, fishing or team-dungeon modes as a scrolling list
 * that reveals one result at a time. The caller sets the static type, callback and delay before
 * opening. InitWindow(true) then resets per-run state, builds row templates and a row order for
 * that mode, and picks one of three scroll views. After time_left_saodang seconds it fills the
 * view. The row callbacks depend on being called in list order, because they advance shared
 * counters and fishing totals instead of using the index they receive. A coroutine then steps the
 * camera down the list, player clicks can skip its waits, and closing fires the callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using zenrelin;

public class HandleSaoDangShowWindow : WindowRoot
{
    /// <summary>
    /// Invoked with no arguments when the window closes, so both parameters take their null
    /// defaults.
    /// </summary>
    public delegate void CallBack(object p1 = null, object p2 = null);

    /// <summary>
    /// Chooses which labels, effect, row templates, data source and scroll view are set up;
    /// TYPE_NONE sets up none of them.
    /// </summary>
    public enum WindowType
    {
        TYPE_NONE = 0,
        TYPE_TOWER = 1,
        TYPE_FISH = 2,
        TYPE_TEAMFUBEN = 3, //组队副本
    }
    private Transform txt_title;
    private Transform btn_sure;
    /// <summary>
    /// Effect instance created on each open by InitResultFx; the last title row of the list
    /// reparents it to itself, and HandleBtnShow makes it visible.
    /// </summary>
    private Transform fx_trans;
    /// <summary>
    /// Row templates and effect assets loaded once in InitTransform; the templates are handed to
    /// CScrollConstruct, while the effect shown in the list is a separate instance held in
    /// fx_trans.
    /// </summary>
    private GameObject m_saoDangResultItem;
    private GameObject m_saoDangCustomItem;
    private GameObject saodang_fish_title_item;
    private GameObject saodang_fish_result_s_item;
    private GameObject saodang_fish_total_item;
    private GameObject fx_saodang_chenggong;
    private GameObject fx_wancheng;

    /// <summary>
    /// Set by the opener before InitWindow(true); MoveCameraAnimStart and ScrollActionShow read it
    /// again later, so changing it while the window is open changes their branches.
    /// </summary>
    public static WindowType type = WindowType.TYPE_NONE;
    /// <summary>
    /// Fired with no arguments and then cleared when the window closes; for the team dungeon, a
    /// 4-second timer after the results finish also closes the window through it.
    /// </summary>
    public static CallBack m_CallBack;
    /// <summary>
    /// Seconds StartInitScroll waits before filling the list; zeroed on close and when close or the
    /// background is clicked before the list is filled.
    /// </summary>
    public static float time_left_saodang = 0f;

    /// <summary>
    /// Row height given to every CScrollConstruct; PlayAnimation also uses this height plus 3 as
    /// part of each camera step.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(0f, 90f);			// item每格高度
    /// <summary>
    /// Evaluates to 87; PlayAnimation adds it to the 93 from the field above, so each normal step
    /// moves the camera 180 units, roughly one title row plus one result row.
    /// </summary>
    private Vector2 m_infoScrollViewScale1 = new Vector2(0f, (float)(90 - 3f));//item每格高度减去
    /// <summary>
    /// The active scroll view, its camera and the container whose child colliders are toggled;
    /// SelectScrollView points these at one of the three per-mode sets below.
    /// </summary>
    private TortaDorScollView m_scrollView;
    private UIDraggableCamera m_draggableCamera;
    private Transform scroll_trans;
    /// <summary>
    /// Number of normal animation steps: layers for tower, passes for the team dungeon, and fish
    /// count plus one for fishing; MoveCameraAnimStart animates only when this is above 1.
    /// </summary>
    private int m_SaoDangTimes = 1;
    /// <summary>
    /// Row order handed to the scroll view; the first argument of each entry picks a template by
    /// its position in m_cscList.
    /// </summary>
    private List<CScrollGet> m_getList = new List<CScrollGet>();
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    /// <summary>
    /// Counters advanced by the row callbacks in place of the index they are passed; ResetData
    /// zeroes them before each fill.
    /// </summary>
    private int showTitleResultIndex = 0;
    private int showCustomResultIndex = 0;
    /// <summary>
    /// Item slots whose BoxCollider is switched on only after the list stops moving, so their
    /// tooltips cannot be touched mid-animation.
    /// </summary>
    public List<Transform> m_needToolTipTouchTransList = new List<Transform>();

    /// <summary>
    /// Each mode has its own scroll view and camera, created the first time that mode opens and
    /// reused after that.
    /// </summary>
    private TortaDorScollView scrollView_0;
    private UIDraggableCamera draggableCamera_0;
    /// <summary>
    /// Fish IDs taken from SceneManager, one per fishing result row.
    /// </summary>
    private List<int> Fish_SaoDang_list = new List<int>();
    private string grodName = "";

    private TortaDorScollView scrollView_1;
    private UIDraggableCamera draggableCamera_1;
    private List<ResHuanJingAward> TeamFuben_Sweep_list = new List<ResHuanJingAward>();

    private TortaDorScollView scrollView_Tower;
    private UIDraggableCamera draggableCamera_Tower;
    private List<ResTower> Tower_SaoDang_List = new List<ResTower>();

    /// <summary>
    /// Running totals that the fishing rows add to and the total row reads; shenwang holds boosted
    /// amounts, while gold and diamond hold raw item counts.
    /// </summary>
    private int shenwang = 0;
    private int gold = 0;
    private int diamond = 0;
    private int grodID = 0;
    /// <summary>
    /// Reward multiplier read from Lua; it stays 1 unless InitOtherData sets it for fishing or the
    /// team dungeon.
    /// </summary>
    private int multTime = 1;
    /// <summary>
    /// Extra reward fraction of the selected rod; rod 1 gives 0. ResetData does not touch it, so
    /// any other rod ID keeps the value from the previous open.
    /// </summary>
    private float rewardGrod = 0f;
    /// <summary>
    /// Read once when the window is created; each boosted fish adds perfectFish * 5 to the reward
    /// factor.
    /// </summary>
    private float perfectFish = .0f;
    /// <summary>
    /// Set once the list is filled; until then a close click fills the list immediately instead of
    /// closing.
    /// </summary>
    private bool m_scrollIsInit = false;
    /// <summary>
    /// True while ScrollActionShow runs, which blocks closing from the background or close button.
    /// </summary>
    private bool m_isInSaoDang = false;
    /// <summary>
    /// Set by the first close click during the animation; removes the per-step waits and makes
    /// PlayAnimation jump to the end in one tween.
    /// </summary>
    private bool m_isNeedPlayNow = false;
    /// <summary>
    /// Camera travel gathered while skipping, applied in a single tween at the final step.
    /// </summary>
    private float m_totalMoveDis = 0f;
    private float m_scrollHeight = 0f;

    /// <summary>
    /// Both paths run InitCamera and base.InitWindow first. Opening builds and plays the results,
    /// and closing fires and clears the callback and zeroes the delay.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open,state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            // Closing always fires the static callback once and then clears it. The team-dungeon
            // auto-close timer relies on this path to fire it, so the callback runs only once.
            if (m_CallBack != null)
            {
                m_CallBack();
            }
            m_CallBack = null;

            time_left_saodang = 0f;
        }
    }
    /// <summary>
    /// Runs when the window object is built, before any InitWindow(true), so the templates and
    /// perfectFish are ready for every later open.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        InitTransform();
        InitConstant();
        InitVariable();
        AddWindowEvent();
    }
    #region 窗口初始时的方法
    /// <summary>
    /// Finds the title label and confirm button and loads every row template and effect asset by
    /// name.
    /// </summary>
    private void InitTransform()
    {
        txt_title = GetTrans("txt_title");
        btn_sure = GetTrans("btn_sure");

        m_saoDangResultItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_title_item1",RessStorgeType.RST_Never);
        m_saoDangCustomItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_custom_item", RessStorgeType.RST_Never);
        saodang_fish_title_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_fish_title_item", RessStorgeType.RST_Never);
        saodang_fish_result_s_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_fish_result_s_item", RessStorgeType.RST_Never);
        saodang_fish_total_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_fish_total_item", RessStorgeType.RST_Never);
        fx_saodang_chenggong = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "fx_saodang_chenggong", RessStorgeType.RST_Never);
        fx_wancheng = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "fx_wancheng", RessStorgeType.RST_Never);
    }
    private void InitConstant()
    {
    }
    private void InitVariable()
    {
        // Read from the constant table once per window creation, not on each open.
        perfectFish = ConstantsData.GetValue(240014);
    }
    #endregion
    #region 添加监听事件
    private void AddWindowEvent()
    {
        EventSys inter = EventSys.Instance;
    }

    #endregion

    #region 点击事件分发处理
    /// <summary>
    /// Close and background clicks act in stages. Before the list is filled, they fill it at once.
    /// During the animation, the first click only switches to skip mode and later clicks do
    /// nothing. After the animation, they close the window. btn_sure always closes.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;

        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "btn_close"://关闭当前窗口
            case "btn_bg"://关闭当前窗口
                if (m_scrollIsInit)
                {
                    if (m_isInSaoDang && m_isNeedPlayNow==false)
                    {
                        // Breaking here keeps the window open; ScrollActionShow sees the flag and
                        // stops waiting between steps.
                        m_isNeedPlayNow = true;
                        break;
                    }
                    else if (m_isInSaoDang == false)
                    {
                        // Hides the effect before closing because fx_trans is parented under a
                        // list row.
                        SetActive(fx_trans, false);
                        InitWindow(false);
                    }
                }
                else 
                {

                    // Zeroes the delay and stops the waiting coroutine so the list is not filled a
                    // second time. StopCoroutine by name works here because the coroutine was
                    // started by name.
                    time_left_saodang = 0f;

                    StopCoroutine("StartInitScroll");
                    StartInitScrollNormal();
                }
                break;
            case "btn_sure":
                InitWindow(false);
                break;
        }
    }
    #endregion

    #region 窗口详细方法
    /// <summary>
    /// The effect is created before the scroll is filled because the last title row reparents
    /// fx_trans while being filled.
    /// </summary>
    private void InitWindowDetail()
    {
         InitResultFx(type);
         InitTransText(type);
        //初始化Scroll
         InitScrollView(type);
    }

    //初始化可能存在的特效
    private void InitResultFx(WindowType type)
    {
        // Instantiates a fresh, hidden effect for the mode: tower uses fx_saodang_chenggong, the
        // other two use fx_wancheng. For TYPE_NONE, fx_trans keeps whatever it held before.
        switch (type)
        {
            case WindowType.TYPE_TOWER:
                fx_trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_saodang_chenggong", RessStorgeType.RST_Never, false, false)).transform;
                break;
            case WindowType.TYPE_FISH:
                fx_trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_wancheng", RessStorgeType.RST_Never, false, false)).transform;
                break;
            case WindowType.TYPE_TEAMFUBEN:
                fx_trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_wancheng", RessStorgeType.RST_Never, false, false)).transform;
                break;
            default:
                break;
        }
        SetActive(fx_trans, false);
    }

    //根据扫荡类型初始化文字
    private void InitTransText(WindowType type)
    {
        switch (type)
        {
            case WindowType.TYPE_NONE:
                break;
            case WindowType.TYPE_TOWER:
                SetLabel(txt_title, TextData.GetText(170039));
                SetLabel(btn_sure, TextData.GetText(170041));
                break;
            case WindowType.TYPE_FISH:
                SetLabel(txt_title, TextData.GetText(69064));
                SetLabel(btn_sure, TextData.GetText(170041));
                break;
            case WindowType.TYPE_TEAMFUBEN:
                ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
                // Looks up the activity currently selected in CTeamFuBenSys; its name becomes the
                // title, prefixed with an NGUI colour tag.
                Activity cur_Activity = (Activity)res.GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID());
                SetLabel(txt_title, "[ffe1ad]" + cur_Activity.name);
                SetLabel(btn_sure, TextData.GetText(170041));
                break;
        }
    }

    /// <summary>
    /// 重置所有全局数据
    /// </summary>
    private void ResetData()
    {
        // Clears per-run state so a reopened window starts fresh. The lists are cleared rather
        // than replaced, and the data lists and m_SaoDangTimes are set later by InitScrollNeed.
        shenwang = 0;
        gold = 0;
        diamond = 0;
        m_totalMoveDis = 0f;
        m_scrollHeight = 0f;

        showTitleResultIndex = 0;
        showCustomResultIndex = 0;
        multTime = 1;
        m_isNeedPlayNow = false;

        m_scrollIsInit = false;

        m_cscList.Clear();
        m_getList.Clear();
        m_needToolTipTouchTransList.Clear();
    }
    //初始化Scroll信息
    private void InitScrollView(WindowType type)
    {
        // Prepares everything synchronously; only filling and animating are deferred to the
        // coroutine.
        PrepareInitScroll(type);
        StartCoroutine("StartInitScroll");
    }
    //初始化滑动前所需的一些信息
    private void PrepareInitScroll(WindowType type)
    {
        // Order matters here. Stopping a previous animation keeps it from moving the camera, and
        // ResetData must clear the lists before InitScrollNeed and SetScrollGetList add to them.
        // InitScrollNeed sets m_SaoDangTimes and the data lists that SetScrollGetList reads.
        // SelectScrollView runs last because a newly created view receives m_cscList as already
        // built.
        StopCoroutine("ScrollActionShow");
        ResetData();
        InitOtherData(type);
        InitScrollNeed(type);
        SetScrollGetList(type);
        SetActive(GetTrans("btn_sure"), false);
        SelectScrollView(type);
    }

    //这里等待一段时间开始滚动条
    IEnumerator StartInitScroll()
    {
        // Waits the caller-set delay; HandleWidgetClick can stop this coroutine and fill the list
        // directly instead.
        yield return new WaitForSeconds(time_left_saodang);
        m_scrollView.m_needClearName = true;
        m_scrollView.GetScrollView(m_getList, true);
        // Set only after the rows are filled, so a close click during the wait takes the fill-now
        // path.
        m_scrollIsInit = true;

        MoveCameraAnimStart();
    }

    //不等待，直接初始化滚动条
    private void StartInitScrollNormal()
    {
        // Same steps as StartInitScroll without the wait; used when the player clicks before the
        // delay ends.
        m_scrollView.m_needClearName = true;
        m_scrollView.GetScrollView(m_getList, true);
        m_scrollIsInit = true;

        MoveCameraAnimStart();
    }
    /// <summary>
    /// 初始化倍数等其他数据
    /// </summary>
    /// <param name="type"></param>
    private void InitOtherData(WindowType type)
    {
        // Sets per-mode reward modifiers before the rows are built, since the fishing and
        // team-dungeon rows read multTime and the rod values while being filled.
        LuaSystemRoot root = GameRoot.Instance.GetLuaSystem("ActivityData");
        switch (type)
        {
            case WindowType.TYPE_NONE:
                break;
            case WindowType.TYPE_TOWER:
                break;
            case WindowType.TYPE_FISH:
                //刷新双倍状态
                double d = root.GetLuaDoubleData("GetMultipleByType", MultipleType.Fishing);
                // The Lua double is truncated to an int: 2.0 gives 2 and 1.5 gives 1.
                multTime = (int)d;
                // Rod 1 adds nothing, rods 2 and 3 take their bonus from constants, and any other
                // ID leaves rewardGrod and grodName unchanged.
                grodID = SceneManager.Instance.SelectRod;
                if (grodID == 1)
                {
                    rewardGrod = 0f;
                    grodName = TextData.GetText(69070);
                }
                else if (grodID == 2)
                {
                    rewardGrod = ConstantsData.GetValue(240018);
                    grodName = TextData.GetText(69068);
                }
                else if (grodID == 3)
                {
                    rewardGrod = ConstantsData.GetValue(240019);
                    grodName = TextData.GetText(69069);
                }
                break;
            case WindowType.TYPE_TEAMFUBEN:
                double b = root.GetLuaDoubleData("GetMultipleByType", MultipleType.TeamFuben);
                multTime = (int)b;
                break;
            default:
                break;
        }
    }

    //因为扫荡依照扫荡类型不同，所以不同界面下所需的scroll信息也不同
    private void InitScrollNeed(WindowType type)
    {
        // A template's position in m_cscList is the key that CScrollGet entries use. Tower and
        // team dungeon use 0 for titles and 1 for drops. Fishing uses 0 for titles, 1 for a plain
        // drop row, 2 for a boosted catch row and 3 for the total row.
        switch (type)
        {
            case WindowType.TYPE_NONE:
                break;
            case WindowType.TYPE_TOWER:
                CScrollConstruct saodang_title = new CScrollConstruct(m_saoDangResultItem, m_infoScrollViewScale, 1, TowerItemShow_result);//头部标题信息
                CScrollConstruct saodang_custom = new CScrollConstruct(m_saoDangCustomItem, m_infoScrollViewScale, 1, TowerItemShow_custom);//每次扫荡物品情况
                m_cscList.Add(saodang_title);
                m_cscList.Add(saodang_custom);

                Tower_SaoDang_List = TowerSys.Instance.GetSaoDangShowItemList();
                // One animation step per layer returned by TowerSys.
                m_SaoDangTimes = Tower_SaoDang_List.Count;//成功扫荡的层数
                break;
            case WindowType.TYPE_FISH:
                CScrollConstruct saodang_fish_title = new CScrollConstruct(saodang_fish_title_item, m_infoScrollViewScale, 1, FishTitleShow);//头部标题信息
                CScrollConstruct saodang_fish_custom = new CScrollConstruct(m_saoDangCustomItem, m_infoScrollViewScale, 1, FishNResultShow);//每次扫荡落宝情况
                CScrollConstruct saodang_fish_result_s = new CScrollConstruct(saodang_fish_result_s_item, m_infoScrollViewScale, 1, FishSResultShow);//每次扫荡评级情况
                CScrollConstruct saodang_fish_total = new CScrollConstruct(saodang_fish_total_item, m_infoScrollViewScale, 1, FishTotalResultShow);//总共扫荡奖励情况(神望金钻)
                m_cscList.Add(saodang_fish_title);
                m_cscList.Add(saodang_fish_custom);
                m_cscList.Add(saodang_fish_result_s);
                m_cscList.Add(saodang_fish_total);

                Fish_SaoDang_list = SceneManager.Instance.FishIDS;//获取剩余扫荡钓鱼id集合
                // The extra step covers the summary title and total rows. For example, 3 fish give
                // 4 steps of 180, and the final 93-unit step lands on the effect row.
                m_SaoDangTimes = Fish_SaoDang_list.Count+1;
                break;
            case WindowType.TYPE_TEAMFUBEN:
                CScrollConstruct saodang_fuben_title = new CScrollConstruct(saodang_fish_title_item, m_infoScrollViewScale, 1, TeamFuBenItemShow_result);//头部标题信息
                CScrollConstruct saodang_fuben_custom = new CScrollConstruct(m_saoDangCustomItem, m_infoScrollViewScale, 1, TeamFuBenItemShow_custom);//每次扫荡物品情况
                m_cscList.Add(saodang_fuben_title);
                m_cscList.Add(saodang_fuben_custom);

                TeamFuben_Sweep_list = GetTeamFuBenAwardList();
                // One step per pass reward found by GetTeamFuBenAwardList; an empty list gives 0
                // and no animation.
                m_SaoDangTimes = TeamFuben_Sweep_list.Count;
                break;
        }
    }


    //通过扫荡种类选中需要的scrollview
    private void SelectScrollView(WindowType type)
    {
        // Shows only the container for the mode and creates its scroll view on first use;
        // TYPE_NONE changes nothing, so m_scrollView keeps its previous value.
        switch (type)
        {
            case WindowType.TYPE_TOWER:
                SetActive(GetTrans("scroll_view_Tower"), true);
                SetActive(GetTrans("scroll_view_root"), false);
                SetActive(GetTrans("scroll_view_root_1"), false);
                SetActive(GetTrans("scroll_1_title"), false);

                if (scrollView_Tower == null)
                {
                    scrollView_Tower = new TortaDorScollView(GetTrans("scroll_view_Tower"), m_cscList);
                    draggableCamera_Tower = scrollView_Tower.getDraggableCamera();
                }
                m_scrollView = scrollView_Tower;
                m_draggableCamera = draggableCamera_Tower;
                // scroll_trans is the child named like its container; ScrollActionShow toggles
                // colliders on that child's children.
                scroll_trans = GetTrans(GetTrans("scroll_view_Tower"), "scroll_view_Tower");
                break;
            case WindowType.TYPE_FISH:
                SetActive(GetTrans("scroll_view_Tower"), false);
                SetActive(GetTrans("scroll_view_root"), true);
                SetActive(GetTrans("scroll_view_root_1"), false);
                SetActive(GetTrans("scroll_1_title"), false);

                if (scrollView_0 == null)
                {
                    scrollView_0 = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList);
                    draggableCamera_0 = scrollView_0.getDraggableCamera();
                }
                m_scrollView = scrollView_0;
                m_draggableCamera = draggableCamera_0;
                scroll_trans = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
                break;
            case WindowType.TYPE_TEAMFUBEN:
                SetActive(GetTrans("scroll_view_Tower"), false);
                SetActive(GetTrans("scroll_view_root"), false);
                SetActive(GetTrans("scroll_view_root_1"), true);
                SetActive(GetTrans("scroll_1_title"), true);

                if (scrollView_1 == null)
                {
                    scrollView_1 = new TortaDorScollView(GetTrans("scroll_view_root_1"), m_cscList);
                    draggableCamera_1 = scrollView_1.getDraggableCamera();
                }
                m_scrollView = scrollView_1;
                m_draggableCamera = draggableCamera_1;
                scroll_trans = GetTrans(GetTrans("scroll_view_root_1"), "scroll_view_root_1");

                int pass = CTeamFuBenSys.Instance.m_initPassFromSever;
                // Formats text 184003 with the skip name, constant 250018 plus the server pass
                // value, and that pass value minus 1.
                SetLabel(GetTrans(GetTrans("scroll_1_title"),"txt_title"), TextData.GetText(184003, CTeamFuBenSys.Instance.skip_name,((int)ConstantsData.GetValue(250018)+ pass).ToString(), (pass - 1).ToString()));
                break;
        }
    }
    #region 塔相关
    //爬塔相关scroll
    //展示奖励
    private void TowerItemShow_result(Transform trans, int key_index, int index)
    {
        // Tower rows come as title, drop, title, drop, and so on, ending with one extra title.
        // With 3 layers, titles 0 to 2 show their layer number and title 3 becomes the effect
        // holder.
        if (showTitleResultIndex < Tower_SaoDang_List.Count + 1)
        {
            if (showTitleResultIndex < Tower_SaoDang_List.Count)
            {
                trans.name = "TowerSaoDang_title" + showTitleResultIndex;
                Transform txt_title = GetTrans(trans, "txt_title");
                SetLabel(txt_title, TextData.GetText(170038, Tower_SaoDang_List[showTitleResultIndex].ID.layer.ToString()));
                SetActive(GetTrans(trans, "coin_icon"), false);
                SetActive(GetTrans(trans, "VIP_root"), false);
                ResetBGSpriteSizeOriginal(trans, 167);
            }
            else
            {
                // The trailing title hides its own content, takes fx_trans at its origin at unit
                // scale, and moves the effect to the row's layer so it renders with the list.
                trans.gameObject.name = "TowerSaoDang_title" + showTitleResultIndex;
                SetActive(GetTrans(trans, "root"), false);
                fx_trans.parent = trans;
                fx_trans.localScale = Vector3.one;
                fx_trans.localPosition = new Vector3(0, 0, 0);
                NGUITools.SetLayer(fx_trans.gameObject, trans.gameObject.layer);
            }
            showTitleResultIndex++;
        }
    }
    //落宝情况
    private void TowerItemShow_custom(Transform trans, int key_index, int index)
    {
        // Uses its own counter, so the Nth drop row shows the Nth layer's first reward in drop1
        // with slots 2 to 6 hidden.
        if (showCustomResultIndex < Tower_SaoDang_List.Count)
        {
            trans.name = "TowerSaoDang_result" + showCustomResultIndex;
            SetActive(GetTrans(trans, "drop1"), true);
            for (int i = 2; i <= 6; i++)
            {
                SetActive(GetTrans(trans, "drop" + i), false);
            }
            //产出物品信息
            ResItem res_item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(Tower_SaoDang_List[showCustomResultIndex].reward[0].id);
            SetSprite(GetTrans(GetTrans(trans, "drop1"), "drop_icon"), res_item.icon);
            SetLabel(GetTrans(GetTrans(trans, "drop1"), "txt_num"), Tower_SaoDang_List[showCustomResultIndex].reward[0].number);
            SetItemQulity(GetTrans(GetTrans(trans, "drop1"), "square_quality"), res_item);
            InitToolShowItem(GetTrans(trans, "drop1"), res_item, false, m_scrollView);

            // Collected so its collider is enabled only after the animation ends.
            m_needToolTipTouchTransList.Add(GetTrans(trans, "drop1"));

            showCustomResultIndex++;
        }
    }
    #endregion

    #region 组队副本相关
    //组队副本相关scroll
    //获取每关奖励
    private List<ResHuanJingAward> GetTeamFuBenAwardList()
    {
        // Builds one entry per cleared pass, keyed as difficulty * 10 + pass index. For example,
        // difficulty 2 and m_curPass 4 give keys 20, 21 and 22; m_curPass of 1 or less gives an
        // empty list.
        List<ResHuanJingAward> list = new List<ResHuanJingAward>();

        int diffcult = CTeamFuBenSys.Instance.m_currentDiffcult;
        int cur_pass = CTeamFuBenSys.Instance.m_curPass - 1;
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();

        for (int i = 0; i < cur_pass; i++)
        {
            list.Add((ResHuanJingAward)res.GetEntry<ResHuanJingAwardList>(diffcult * 10 + i));
        }
        return list;
    }

    //展示标题
    private void TeamFuBenItemShow_result(Transform trans, int key_index, int index)
    {
        // Titles below the list count show pass number index + 1. The title at index Count is the
        // trailing row and hosts the effect.
        if (showTitleResultIndex < m_SaoDangTimes + 1)
        {
            if (showTitleResultIndex < TeamFuben_Sweep_list.Count)
            {
                trans.name = "TeamFuBenSweep_title" + showTitleResultIndex;
                Transform txt_title = GetTrans(trans, "txt_title");
                SetLabel(txt_title, "[711500]" + TextData.GetText(170038, (showTitleResultIndex + 1).ToString()));
                SetActive(GetTrans(trans, "plus_label"), false);
                SetActive(GetTrans(trans, "perfect_sprite"), false);
                // FxLabel appears only when m_rewardsTimes is not 1. The Arabic, Russian and
                // Turkish locales replace its text before the number is set.
                if (CTeamFuBenSys.Instance.m_rewardsTimes == 1)
                {
                    SetActive(GetTrans(trans, "FxLabel"), false);
                }
                else
                {
                    SetActive(GetTrans(trans, "FxLabel"), true);
                    if (LocalSys.Instance.IsArab || LocalSys.Instance.IsRussia() || LocalSys.Instance.IsTurkey)
                    {
                        SetLabel(GetTrans(trans, "FxLabel"), TextData.GetText(501119));
                    }
                    SetLabel(GetTrans(GetTrans(trans, "FxLabel"), "FxNum"), CTeamFuBenSys.Instance.m_rewardsTimes);
                }
                ResetBGSpriteSizeOriginal(trans, 167);
            }
            else
            {
                trans.gameObject.name = "TeamFuBenSweep_title" + showTitleResultIndex;
                SetActive(GetTrans(trans, "root"), false);
                fx_trans.parent = trans;
                fx_trans.localScale = Vector3.one;
                fx_trans.localPosition = new Vector3(0, 0, 0);
                NGUITools.SetLayer(fx_trans.gameObject, trans.gameObject.layer);
            }
            showTitleResultIndex++;
        }
    }

    //落宝情况
    private void TeamFuBenItemShow_custom(Transform trans, int key_index, int index)
    {
        // The title counter has already moved past this pair's title, so subtracting 1 gives the
        // pass index that title showed.
        showCustomResultIndex = showTitleResultIndex - 1;
        if (showCustomResultIndex < m_SaoDangTimes)
        {
            trans.name = "TeamFuBenSweep_result" + showCustomResultIndex;
            if (multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), "x" + multTime);
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }

            // All six slots are hidden first. Each prize i with a nonzero id then shows in slot i
            // + 1, so a zero id leaves a gap.
            for (int i = 1; i <= 6; i++)
            {
                SetActive(GetTrans(trans, "drop" + i), false);
            }

            ResHuanJingAward award = TeamFuben_Sweep_list[showCustomResultIndex];
            for (int i = 0; i < award.prizeitem.Count; i++)
            {
                if (award.prizeitem[i].id != 0)
                {
                    Transform drop = GetTrans(trans, "drop" + (i + 1));
                    SetActive(drop, true);
                    ResItem res_item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(award.prizeitem[i].id);
                    SetSprite(GetTrans(drop, "drop_icon"), res_item.icon);
                    // Quantity is base amount times reward times times multTime. For example, 5
                    // with m_rewardsTimes 2 and multTime 2 shows 20.
                    SetLabel(GetTrans(drop, "txt_num"), award.prizeitem[i].num * CTeamFuBenSys.Instance.m_rewardsTimes * multTime);
                    SetItemQulity(GetTrans(drop, "square_quality"), res_item);
                }
            }
        }
    }

    #endregion

    #region 钓鱼相关
    //钓鱼相关scroll
    //展示奖励
    private void FishTitleShow(Transform trans, int key_index, int index)
    {
        // Fishing has Count + 2 titles. Those below Count head each catch, the one at Count heads
        // the summary, and the last one at Count + 1 holds the effect.
        if (showTitleResultIndex < Fish_SaoDang_list.Count + 2)
        {
            if (showTitleResultIndex < Fish_SaoDang_list.Count)
            {
                trans.name = "FishSaoDang_title" + showTitleResultIndex;
                Transform txt_title = GetTrans(trans, "txt_title");
                SetLabel(txt_title, TextData.GetText(69060, (showTitleResultIndex + 1) + ""));
                SetActive(GetTrans(trans, "FxLabel"), false);
                SetActive(GetTrans(trans, "perfect_sprite"), true);
                SetActive(GetTrans(trans, "plus_label"), true);
                Transform plus_label = GetTrans(trans, "plus_label");
                // Shows the boost as whole percentages. For example, perfectFish 0.05 shows 25 and
                // a rod bonus of 0.1 shows 10.
                SetLabel(plus_label, "[711500]" + TextData.GetText(69046, ((int)(perfectFish * 5f * 100f)).ToString(), grodName,((int)(rewardGrod * 100f)).ToString()));
                ResetBGSpriteSizeOriginal(trans, 167);
            }
            else if (showTitleResultIndex == Fish_SaoDang_list.Count)
            {
                // Summary title showing how many fish were swept; the total row that follows it
                // reads the sums built up by the earlier rows.
                trans.name = "FishSaoDang_title" + showTitleResultIndex;
                Transform txt_title = GetTrans(trans, "txt_title");
                SetLabel(txt_title, TextData.GetText(69062, Fish_SaoDang_list.Count.ToString()));
                SetActive(GetTrans(trans, "perfect_sprite"), false);
                SetActive(GetTrans(trans, "plus_label"), false);
                SetActive(GetTrans(trans, "FxLabel"), false);
                ResetBGSpriteSizeOriginal(trans, 167);
            }
            else
            {
                trans.gameObject.name = "FishSaoDang_title" + showTitleResultIndex;
                SetActive(GetTrans(trans, "root"), false);
                fx_trans.parent = trans;
                fx_trans.localScale = Vector3.one;
                fx_trans.localPosition = new Vector3(0, 0, 0);
                NGUITools.SetLayer(fx_trans.gameObject, trans.gameObject.layer);
            }
            showTitleResultIndex++;
        }
    }

    //落宝情况
    private void FishNResultShow(Transform trans, int key_index, int index)
    {
        // Same derivation as the team dungeon: the preceding title row's index gives the fish for
        // this row.
        showCustomResultIndex = showTitleResultIndex - 1;
        if (showCustomResultIndex < Fish_SaoDang_list.Count + 2)
        {
            trans.name = "FishSaoDang_result" + showCustomResultIndex;
            SetActive(GetTrans(trans, "drop1"), true);
            for (int i = 2; i <= 6; i++)
            {
                SetActive(GetTrans(trans, "drop" + i), false);
            }
            if (multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), "x" + multTime);
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }

            //产出物品信息
            FishTask fish = (FishTask)ResourceSys.Instance.GetEntry<ResFishTaskList>(Fish_SaoDang_list[showCustomResultIndex]);
            ResItem res_item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(fish.itemid);
            SetSprite(GetTrans(GetTrans(trans, "drop1"), "drop_icon"), res_item.icon);
            // Shows the first item amount times multTime, but the running gold and diamond totals
            // get the raw amount, since the total row applies the boost and multiplier itself.
            SetLabel(GetTrans(GetTrans(trans, "drop1"), "txt_num"), fish.item[0].num * multTime);
            SetItemQulity(GetTrans(GetTrans(trans, "drop1"), "square_quality"), res_item);
            InitToolShowItem(GetTrans(trans, "drop1"), res_item, false, m_scrollView);

            m_needToolTipTouchTransList.Add(GetTrans(trans, "drop1"));

            // Only entries with ID 10011 or 10012 add to a total; these are the same IDs that
            // SetFishScrollGetList routes to this template.
            if (fish.ID == 10011)
            {
                gold += fish.item[0].num;
            }
            if (fish.ID == 10012)
            {
                diamond += fish.item[0].num;
            }
        }
    }
    //评价
    private void FishSResultShow(Transform trans, int key_index, int index)
    {
        // Used for every fish whose ID is not 10011 or 10012; it shows the fish and a boosted
        // amount of its first item.
        showCustomResultIndex = showTitleResultIndex - 1;
        if (showCustomResultIndex < Fish_SaoDang_list.Count + 2)
        {
            trans.name = "FishSaoDang_result" + showCustomResultIndex;
            if (multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), "x" + multTime);
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }

            //产出物品信息
            FishTask fish = (FishTask)ResourceSys.Instance.GetEntry<ResFishTaskList>(Fish_SaoDang_list[showCustomResultIndex]);
            ResItem fish_icon = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(fish.itemid);
            ResItem res_item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(fish.item[0].id);

            SetSprite(GetTrans(GetTrans(trans, "fish"), "icon_monster"), fish_icon.icon);
            SetItemQulity(GetTrans(GetTrans(trans, "fish"), "square_quality"), fish_icon);
            InitToolShowItem(GetTrans(trans, "fish"), fish_icon, false, m_scrollView);
            SetLabel(GetTrans(trans, "name_label"), "[711500]" + fish_icon.name);


            SetSprite(GetTrans(GetTrans(trans, "drop1"), "icon_drop"), res_item.icon);
            SetItemQulity(GetTrans(GetTrans(trans, "drop1"), "square_quality"), res_item);
            InitToolShowItem(GetTrans(trans, "drop1"), res_item, false, m_scrollView);

            // Boosted amount, floored. For example, 10 with perfectFish 0.05 and rewardGrod 0
            // gives 10 * 1.25 = 12.5, floored to 12, and multTime 2 then shows 24.
            int result = (int)System.Math.Floor(fish.item[0].num * (1f + perfectFish * 5f + rewardGrod));

            SetLabel(GetTrans(GetTrans(trans, "drop1"), "txt_num"), result * multTime);

            // shenwang accumulates without multTime. The total row applies multTime to the sum, while gold
            // and diamond get the factor and multiplier there instead.
            shenwang += result;//统计神望

            m_needToolTipTouchTransList.Add(GetTrans(trans, "fish"));
            m_needToolTipTouchTransList.Add(GetTrans(trans, "drop1"));
        }
    }
    //奖励统计
    private void FishTotalResultShow(Transform trans, int key_index, int index)
    {
        // Fills up to three slots, packed from drop1 in the order shenwang, gold, diamond; totals
        // that are zero are skipped without leaving a gap.
        showCustomResultIndex = showTitleResultIndex - 1;
        if (showCustomResultIndex < Fish_SaoDang_list.Count + 2)
        {
            trans.name = "FishSaoDang_result" + showCustomResultIndex;
            SetLabel(GetTrans(trans, "label"), TextData.GetText(69063));
            if (multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), "x" + multTime);
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }

            for (int i = 1; i < 4; i++)
            {
                SetActive(GetTrans(trans, "drop" + i), false);
            }

            int showIndex = 1;
            if (shenwang != 0)
            {
                SetActive(GetTrans(trans, "drop" + showIndex), true);
                ResItem res_item_shenwang = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(100120);
                SetSprite(GetTrans(GetTrans(trans, "drop" + showIndex), "icon_drop"), res_item_shenwang.icon);
                SetItemQulity(GetTrans(GetTrans(trans, "drop" + showIndex), "square_quality"), res_item_shenwang);
                InitToolShowItem(GetTrans(trans, "drop" + showIndex), res_item_shenwang, false, m_scrollView);
                SetLabel(GetTrans(GetTrans(trans, "drop" + showIndex), "txt_num"), shenwang * multTime);

                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + showIndex));

                showIndex++;
            }
            if (gold != 0)
            {
                SetActive(GetTrans(trans, "drop" + showIndex), true);
                ResItem res_item_gold = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(100000);
                SetSprite(GetTrans(GetTrans(trans, "drop" + showIndex), "icon_drop"), res_item_gold.icon);
                SetItemQulity(GetTrans(GetTrans(trans, "drop" + showIndex), "square_quality"), res_item_gold);
                InitToolShowItem(GetTrans(trans, "drop" + showIndex), res_item_gold, false, m_scrollView);

                // Applies the same boost factor and floor to the summed raw gold, then the
                // multiplier; diamond below is handled the same way.
                int result_gold = (int)System.Math.Floor(gold * (1f + perfectFish * 5f + rewardGrod));
                SetLabel(GetTrans(GetTrans(trans, "drop" + showIndex), "txt_num"), result_gold * multTime);

                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + showIndex));

                showIndex++;
            }
            if (diamond != 0)
            {
                SetActive(GetTrans(trans, "drop" + showIndex), true);

                // Item entry 100030 supplies the icon and quality for the diamond slot, as 100120
                // and 100000 do for the shenwang and gold slots.
                ResItem res_item_diamond = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(100030);
                SetSprite(GetTrans(GetTrans(trans, "drop" + showIndex), "icon_drop"), res_item_diamond.icon);
                SetItemQulity(GetTrans(GetTrans(trans, "drop" + showIndex), "square_quality"), res_item_diamond);
                InitToolShowItem(GetTrans(trans, "drop" + showIndex), res_item_diamond, false, m_scrollView);

                int result_diamond = (int)System.Math.Floor(diamond * (1f + perfectFish * 5f + rewardGrod));

                SetLabel(GetTrans(GetTrans(trans, "drop" + showIndex), "txt_num"), result_diamond * multTime);

                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + showIndex));

                showIndex++;
            }
        }
    }
    #endregion
    /// <summary>
    /// 重置面板的背景大小
    /// </summary>
    /// <param name="trans"></param>
    public void ResetBGSpriteSizeOriginal(Transform trans, float originalHeight)
    {
        // Keeps bg_root1's current width and sets both backgrounds to the given height; every
        // caller here passes 167.
        UISprite one = GetTrans(trans, "bg_root1").GetComponent<UISprite>();
        UISprite two = GetTrans(trans, "bg_root2").GetComponent<UISprite>();
        int width = (int)one.localSize.x;
        int height = (int)(originalHeight);
        one.SetDimensions(width, height);
        two.SetDimensions(width, height);
    }
    //因为所有scroll都用一个事件处理，所以先判断
    private void SetScrollGetList(WindowType type)
    {
        // Builds the row order for the mode; the entry count and pattern must match what the row
        // callbacks expect, since they count rows rather than use the index.
        switch (type)
        {
            case WindowType.TYPE_TOWER:
                SetTowerScrollGetList();
                break;
            case WindowType.TYPE_FISH:
                SetFishScrollGetList();
                break;
            case WindowType.TYPE_TEAMFUBEN:
                SetTeamFuBenScrollGetList();
                break;
            default:
                break;
        }
    }
    //获取要循环的scroll的数量
    private void SetTowerScrollGetList()
    {
        // Produces 2n + 1 rows: a title and drop pair per layer plus the trailing title.
        for (int i = 0; i < m_SaoDangTimes; i++)
        {
            m_getList.Add(new CScrollGet(0, 1));       //标题信息
            m_getList.Add(new CScrollGet(1, 1));       //落宝信息
        }
        m_getList.Add(new CScrollGet(0, 1));       //结尾符
    }


    private void SetFishScrollGetList()
    {
        // For each fish, adds a title followed by a plain drop row for 10011 or 10012 and a
        // boosted row for any other ID; then the summary title, the total row and the trailing
        // title. For example, 2 fish give 7 rows.
        for (int i = 0; i < m_SaoDangTimes - 1; i++)
        {
            m_getList.Add(new CScrollGet(0, 1));       //标题信息
            if (Fish_SaoDang_list[i] == 10011 || Fish_SaoDang_list[i] == 10012)
            {
                m_getList.Add(new CScrollGet(1, 1));       //落宝信息
            }
            else
            {
                m_getList.Add(new CScrollGet(2, 1));       //神望信息
            }
        }
        m_getList.Add(new CScrollGet(0, 1));       //标题信息
        m_getList.Add(new CScrollGet(3, 1));       //总信息
        m_getList.Add(new CScrollGet(0, 1));       //结尾符
    }

    private void SetTeamFuBenScrollGetList()
    {
        // Same 2n + 1 pattern as the tower list.
        for (int i = 0; i < m_SaoDangTimes; i++)
        {
            m_getList.Add(new CScrollGet(0, 1));       //标题信息
            m_getList.Add(new CScrollGet(1, 1));       //落宝信息
        }
        m_getList.Add(new CScrollGet(0, 1));       //结尾符
    }

    /// <summary>
    /// 开启移动相机动画
    /// </summary>
    private void MoveCameraAnimStart()
    {
        // With more than one step the camera starts high and ScrollActionShow walks it down.
        // Otherwise the result is shown at once and tooltips are enabled immediately.
        if (m_SaoDangTimes > 1)
        {
            if (type == WindowType.TYPE_TEAMFUBEN)
            {
                //先设置移动的起始位置
                m_draggableCamera.transform.localPosition = new Vector3(0f, 170f, 0f);
            }
            else
            {
                //先设置移动的起始位置
                m_draggableCamera.transform.localPosition = new Vector3(0f, 310f, 0f);
            }
            StartCoroutine("ScrollActionShow");
        }
        else
        {
            foreach (var item in m_needToolTipTouchTransList)
            {
                item.GetComponent<BoxCollider>().enabled = true;
            }
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Task_Complete_1, null);
            HandleBtnShow();

            if (type == WindowType.TYPE_TEAMFUBEN)
            {
                //这里等待特效播放结束自动关闭
                if (m_CallBack != null)
                {
                    // After 4 seconds, closes through InitWindow(false), which fires and clears
                    // the callback. If the player already closed, the callback is null and the
                    // timer does nothing.
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        //如果回调窗口的话激活回调函数，并将回调函数置空
                        if (m_CallBack != null)
                            InitWindow(false);
                        m_CallBack = null;
                    }, 4f);
                }
            }
        }
    }
    /// <summary>
    /// Blocks touches on list rows and the drag camera while stepping, waits 0.5 seconds, then runs
    /// m_SaoDangTimes normal steps and one final step. Afterwards it shows the button, restores
    /// colliders and clears the busy flag.
    /// </summary>
    private IEnumerator ScrollActionShow()
    {
        //设置扫荡过程中不被打断和当前在扫荡动作中标志位
        m_isInSaoDang = true;
        //隐藏标题区域特效
        SetActive(fx_trans, false);
        //设置控制动作、物品的区域不能再接受任何触碰
        for (int scrollItem = 0; scrollItem < scroll_trans.childCount; scrollItem++)
        {
            Transform child = scroll_trans.GetChild(scrollItem);
            BoxCollider child_box = child.GetComponent<BoxCollider>();
            if(child_box!=null)
            {
                child_box.enabled = false;
            }
        }
        if (type == WindowType.TYPE_TEAMFUBEN)
        {
            GetTrans("DraggableCamera").GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            GetTrans("DraggableCamera").GetComponent<BoxCollider>().enabled = false;
        }

        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < m_SaoDangTimes; i++)
        {
            PlayAnimation(i);

            // Checked on every step, so a click partway through drops the remaining waits.
            if (m_isNeedPlayNow == false)
            {
                yield return new WaitForSeconds(0.75f);
            }
        }
        // The final step scrolls onto the effect row and plays the completion sound.
        PlayAnimation(m_SaoDangTimes);

        yield return new WaitForSeconds(0.2f);

        HandleBtnShow();

        //设置控制动作、物品的区域重新接受任何触碰
        for (int scrollItem = 0; scrollItem < scroll_trans.childCount; scrollItem++)
        {
            Transform child = scroll_trans.GetChild(scrollItem);
            BoxCollider child_box = child.GetComponent<BoxCollider>();
            if (child_box != null)
            {
                child_box.enabled = true;
            }
        }
        // Tooltip colliders are enabled only here, or in MoveCameraAnimStart when there is no
        // animation, so item tooltips cannot open while rows are moving.
        foreach (var item in m_needToolTipTouchTransList)
        {
            item.GetComponent<BoxCollider>().enabled = true;
        }
        if (type == WindowType.TYPE_TEAMFUBEN)
        {
            GetTrans("DraggableCamera").GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            GetTrans("DraggableCamera").GetComponent<BoxCollider>().enabled = true;
        }
        m_isInSaoDang = false;

        if (type == WindowType.TYPE_TEAMFUBEN)
        {
            //这里等待特效播放结束自动关闭
            if (m_CallBack != null)
            {
                // Same delayed auto-close as the no-animation path.
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    //如果回调窗口的话激活回调函数，并将回调函数置空
                    if (m_CallBack != null)
                        InitWindow(false);
                    m_CallBack = null;
                }, 4f);
            }
        }
    }
    /// <summary>
    /// 执行排列动画
    /// </summary>
    /// <param name="index"></param>
    public void PlayAnimation(int index)
    {
        // Normal steps move 93 + 87 = 180 units and the final step moves 93. For example, 3 tower
        // layers travel 3 * 180 + 93 = 633 in total.
        Vector3 position = new Vector3();

        if (index < m_SaoDangTimes)
        {
            //前面
            position.y = position.y + (m_infoScrollViewScale.y + 3f);//Item的高度

            position.y = position.y+m_infoScrollViewScale1.y;//Item的高度减去3 以防止空缺

            m_scrollHeight += position.y;

            SoundManager.instance.PlaySounds(EnumUISounds.UI_Wear_Equipment_1,null);
        }
        else//表明已经是最后一个最不用显示了
        {
            // The final step also hides the root of the transform named saodang_title_item plus
            // the index, if the window has one.
            Transform saodang_title = GetTrans("saodang_title_item" + index);
            SetActive(GetTrans(saodang_title, "root"), false);

            position.y = position.y + (m_infoScrollViewScale.y + 3f);//Item的高度
            m_scrollHeight += position.y;

            SoundManager.instance.PlaySounds(EnumUISounds.UI_Task_Complete_1, null);
        }

        float moveDistance = 0f;
        moveDistance = position.y;
        // The target is measured from the camera's current position, so each step continues from
        // where the previous tween left it.
        Vector3 toPosition = m_draggableCamera.transform.localPosition - new Vector3(0, moveDistance, 0);




        //如果需要快速翻页显示但还能保证有动画效果
        if (m_isNeedPlayNow == false)
        {
            // In normal mode each step tweens for 0.3 seconds, which finishes within the
            // 0.75-second wait between steps.
            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.3f, toPosition);
        }
        else if (m_isNeedPlayNow == true)
        {
            // In skip mode no tween runs until the final step. The collected distance counts only
            // steps after the switch, because earlier steps have already moved the camera.
            m_totalMoveDis += moveDistance;
            if (index >= m_SaoDangTimes)
            {
                Vector3 toPosition2 = m_draggableCamera.transform.localPosition - new Vector3(0, m_totalMoveDis, 0);
                TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.1f, toPosition2);
            }
        }
    }

    /// <summary>
    /// 显示关闭按钮
    /// </summary>
    private void HandleBtnShow()
    {
        // Shows the effect now parented under the last title row, and brings back the confirm
        // button that PrepareInitScroll hid.
        SetActive(fx_trans, true);
        SetActive(GetTrans("btn_sure"), true);
    }
    #endregion
}
