/*
 * Drives a paged window of constellations: one page per configured constellation is built from
 * assets, and the player scrolls between pages, zooms into an unlocked one and spends items to
 * raise its level. Clicks go through HandleWidgetClick, which either starts the zoom tween or
 * sends a refining request. The server reply updates ConstellationSys and then starts fly,
 * experience-fill, star-lighting, pose-change or unlock effects. The zoom state (m_currZoomIndex,
 * m_currZoomTrans, m_currZoomCons) is set on zoom-in or unlock and cleared when a zoom-out ends,
 * and the detail, star and effect methods read it. Update advances the flying effects, the
 * experience fill and the money count-down each frame, while the disable flags block clicks until
 * tweens and coroutines finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using zenrelin;
using tortador;

public class HandleConstellationMainWindow : WindowRoot {
    //XGame1.2.3
    int m_pageWidth = 1250;

    /// <summary>
    /// 1-based index of the zoomed page; 0 means nothing is zoomed, which HandleWidgetClick and
    /// SetStarPosition test before acting.
    /// </summary>
    int m_currZoomIndex = 0;
    Transform m_currZoomTrans = null;
    Constellation m_currZoomCons = null;
    /// <summary>
    /// Set while a zoom or pose tween runs; HandleWidgetClick returns early while this flag or
    /// m_disableBtnFlagUnlock is set.
    /// </summary>
    bool m_disableBtnFlag = false;
    bool zoom_in_or_out = false;//TRUE:zoom_in; FALSE: zoom_out
    /// <summary>
    /// Duration in seconds of the zoom tween, and also the delay before StopScaleAnim is invoked.
    /// </summary>
    float scale_time = 0.5f;

    /// <summary>
    /// Set by btn_next_con so that StopScaleAnim, once the zoom-out ends, simulates an arrow2 click
    /// and moves on to the next page.
    /// </summary>
    bool m_bShouldTurnNextCon = false;

    /// <summary>
    /// Layer reserved in InitWindowDetail for the page models; the model camera culls every other
    /// layer.
    /// </summary>
    int m_modelLayer = 0;

    //for exp flying anim
    const float m_expUpTime = 1f;
    /// <summary>
    /// Fly_time is the number of seconds a flying effect takes to reach its star; Deviate_speed
    /// scales each effect's sideways drift.
    /// </summary>
    const float Fly_time = 1f;
    const float Deviate_speed = 1f;
    /// <summary>
    /// Flying effects in progress; Update calls each one's update delegate every frame, and the
    /// back button stays disabled until this list and the experience fill are both done.
    /// </summary>
    List<TortadorFlyAnim> m_flyEffectList = new List<TortadorFlyAnim>();
    /// <summary>
    /// Game time at which the current experience fill began; 0 means no fill is running, which
    /// SetExpSlider and btn_quality_up check.
    /// </summary>
    float m_expUpStartTime = 0f;
    /// <summary>
    /// Experience levels are floats: the integer part counts lit stars in the current step and the
    /// fraction is progress along the next bar, so 3.4 means three stars lit and bar 3 forty
    /// percent full. The fill runs from the start value to the end value.
    /// </summary>
    float m_expUpStartExpLv = 0f;
    float m_expUpCurrExpLv = 0f;
    float m_expUpEndExpLv = 0f;
    /// <summary>
    /// Value computed before the server reply is applied; GetPrevIndex falls back to it when the
    /// current value is 0.
    /// </summary>
    float m_expUpPrevExpLv = 0f;
    /// <summary>
    /// Glow marker on the latest lit star and the spark riding along the bar being filled; both
    /// exist only during a fill and are set back to null when it ends.
    /// </summary>
    Transform m_shinnyFx = null;
    Transform m_sparkFx = null;
    /// <summary>
    /// Set while flying effects run, so back_btn and btn_next_con cannot zoom out in the middle of
    /// the animation.
    /// </summary>
    bool m_disableBackBtn = false;

    //for money count down//XGame1.2.3
    const float m_moneyCDTime = 1f;
    /// <summary>
    /// Money count-down state: a one-second linear tween of the money label from the start value to
    /// the end value. A start time of 0 means idle, and a current value of 0 means there is no
    /// running tween to continue.
    /// </summary>
    float m_moneyCDStartTime = 0f;
    int m_moneyCDStartMoney = 0;
    int m_moneyCDCurrMoney = 0;
    int m_moneyCDEndMoney = 0;

    /// <summary>
    /// Parent for floating experience tips, looked up lazily in AddExpTip.
    /// </summary>
    Transform m_expTipRoot = null;
    /// <summary>
    /// Reference position for the centered score group, taken from the scene in CreateWindow;
    /// SetTotalAttrInfo offsets from it by half the score label's width.
    /// </summary>
    Vector3 m_ttZdlInitPos = new Vector3(-151, -53, 0);
    /// <summary>
    /// Counts flying effects spawned by a one-key request; -1 means no repeating spawn is active.
    /// </summary>
    int m_oneKeyAddEffectNum = -1;
    /// <summary>
    /// Panel depth given to the next experience tip, incremented per tip so that newer tips draw
    /// above older ones; it goes back to 10 once m_tipsTotalCount drops to 0.
    /// </summary>
    int m_expTipsDepth = 10;

    int m_tipsTotalCount = 0;

    /// <summary>
    /// Set during the unlock effect; like m_disableBtnFlag, it makes HandleWidgetClick ignore
    /// clicks.
    /// </summary>
    bool m_disableBtnFlagUnlock = false;
    /// <summary>
    /// Consumed by ActiveNeighbour to refresh the page after the zoomed one a single time.
    /// </summary>
    bool show_next = false;

    /// <summary>
    /// Opening lays out every page and its state. Closing raises an event asking for constellation
    /// tips to be rechecked.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module50);
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ConstellationCheckIfNeedRefreshTips, null, null);
        }
    }
    //XGame1.4.0.30298 神兽界面的神兽按钮不能滑动
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        // Applies the base behaviour to the first page's drag forwarder as well, so
        // constellation_1 stops dragging the scroll view too; returns quietly if that page has not
        // been generated.
        base.SetScrollViewCanDrag(canDrag);
        Transform trans = GetTrans("constellation_1");
        if (trans == null)
            return;
        UIDragScrollView dragScrollView = trans.GetComponent<UIDragScrollView>();
        dragScrollView.enabled = canDrag;
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // The refining-stone event carries the old and new counts as boxed ints in p1 and p2, and
        // they drive the animated count-down rather than an instant label update.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ChangeRefiningStone,
            delegate(EEventType eventId, object p1, object p2)
            {
                int prev_num = (int)p1;
                int next_num = (int)p2;
                AddMoneyCountDown(prev_num, next_num);
            }
        );

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ConstellationMoneyChange,
            delegate(EEventType eventId, object p1, object p2)
            {
                RefreshTopMoney();
            }
        );

        // One page is generated per configured constellation, named constellation_1 to
        // constellation_N, regardless of how many the player has unlocked.
        for (int i = 1; i <= ConstellationSys.Instance.GetConstellationNum(); ++i)
            GenTotem(i);

        Transform centerCnt = GetTrans(GetTrans("information_bar"), "centerCnt");
        // Captured after the layout exists, so later recentering is measured from the designed
        // position.
        m_ttZdlInitPos = centerCnt.localPosition;

        UIGrid grid = GetTrans("scroll_view_grid").GetComponent<UIGrid>();
        // Each page is widened by the iPhone X offset on both sides. Every page-index calculation
        // divides by this same width, so it has to match grid.cellWidth.
        m_pageWidth = 1250 + TortaDorWindowMgr.Instance.GetIphoneXOffset() * 2;
        grid.cellWidth = m_pageWidth;
        
        // Uses onPress rather than hover: pressing a currency icon opens the tip window and
        // releasing it closes the window, see HandleOnHover.
        UIEventListener.Get(GetTrans("moneyGold/icon").gameObject).onPress = HandleOnHover;
        UIEventListener.Get(GetTrans("money/icon").gameObject).onPress
            = HandleOnHover;
    }

    //XGame1.2.3
    public override void InitDic()
    {
        // Builds the window content once without showing it: the object is activated just for the
        // CreateWindow call and then deactivated again.
        if (!m_hasCreated)
        {
            NGUITools.SetActive(this.transform.gameObject, true);
            CreateWindow();
            NGUITools.SetActive(this.transform.gameObject, false);
        }
    }
    //XGame1.2.3
    void HandleOnHover(GameObject gb, bool state)
    {
        // The parent's name decides which currency tip opens: moneyGold maps to the gold kind and
        // money to the Zhouyao kind. Any release closes the tip window, whichever icon was
        // pressed.
        if (state)
        {
            switch (gb.transform.parent.name)
            {
                case "moneyGold":
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, (int)LazyTipsMgr.Kind.Gold);
                    break;
                case "money":
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, (int)LazyTipsMgr.Kind.Zhouyao);
                    break;
            }
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, false);
        }
    }
    //XGame1.2.3
    void RefreshTopMoney()
    {
        // Shows the player's money from PackSys on the gold label; the item-based money label is
        // updated by the count-down instead.
        Transform goldLabel = GetTrans(GetTrans("moneyGold"), "gold_num_label");
        if (null == goldLabel)
            return;
        SetLabel(goldLabel, GetShowNumber(PackSys.Instance.GetMoney()));
    }

    /// <summary>
    /// Routes every widget click. Clicks are dropped while a zoom, pose change or unlock effect
    /// runs. After the switch on button names, a click on a page inside scroll_view_grid zooms into
    /// that constellation when nothing is zoomed and the constellation is unlocked.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        //XGame1.2.3
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        if (m_disableBtnFlag || m_disableBtnFlagUnlock)
            return;

        base.HandleWidgetClick(gb);

        Transform scroll_view_root = GetTrans("scroll_view_root");
        UICenterOnChild centerChild = GetTrans("scroll_view_grid").GetComponent<UICenterOnChild>();
        // Current page from the scroll offset: the root moves left by one page width per page, so
        // x = -2500 with a width of 1250 gives index 2, which is the page named constellation_3.
        int CurInd = (int)(-scroll_view_root.localPosition.x / m_pageWidth);

        string name = gb.name;
        switch (name)
        {
            case "back_btn":
                if (m_disableBackBtn)
                    return;
                // When a page is zoomed, back zooms out instead; the window closes only from the
                // unzoomed view.
                if (m_currZoomIndex != 0)
                {
                    zoom_in_or_out = false;
                    StartScaleAnim(m_currZoomTrans);
                }
                else
                    InitWindow(false);
                break;
            case "btn_quality_up":		//XGame1.2.3
                // The step-up button is refused while a fill animation runs. If item 100120 is
                // short, the not-enough window opens for that item.
                if (m_expUpStartTime > 0f)
                    return;
                else if (shengwangisEnough() == false)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100120);
                    return;
                }
                else
                    SendLvUp();
                break;
            // Both the ten-times and the once buttons check item 100120 against the zoomed
            // constellation's cost before sending; ten-times sends the one-key flag.
            case "btn_ten_times":
                if (shengwangisEnough() == false)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100120);
                    return;
                }
                else
                    SendLvUp(true);
                break;
            case "btn_once":
                if (shengwangisEnough() == false)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100120);
                    return;
                }
                else
                    SendLvUp();
                break;
            // Unlock buttons sit inside a page, so HandleUnlockBtn reads the page index from the
            // grandparent's name.
            case "btn_unlock":
                HandleUnlockBtn(gb);
                break;
            case "money_add_btn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, true);
                break;
            case "more_btn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fujiangbro_tips_ui_window, true, (int)EnumChannelType.Constellation);
                break;
            case "printPos":
                PrintStarPos();
                break;
            case "arrow1":
                {
                    // arrow1 steps back one page. CurInd is 0-based while page names are 1-based,
                    // hence the +1.
                    if (CurInd > 0)
                    {
                        CurInd--;
                        centerChild.CenterOn(GetTrans("constellation_" + (CurInd + 1)));
                    }
                }
                break;
            case "arrow2":
                {
                    // arrow2 does nothing on the last page.
                    if (CurInd + 1 >= ConstellationSys.Instance.GetConstellationNum())
                        break;
                    CurInd++;
                    centerChild.CenterOn(GetTrans("constellation_" + (CurInd + 1)));
                }
                break;
            case "btn_next_con":
                if (m_disableBackBtn)
                    return;
                // Works like back, but flags StopScaleAnim to advance one page once the zoom-out
                // finishes.
                if (m_currZoomIndex != 0)
                {
                    zoom_in_or_out = false;
                    m_bShouldTurnNextCon = true;
                    StartScaleAnim(m_currZoomTrans);
                }
                else
                    InitWindow(false);
                break;
            default:
                break;
        }

        // Page clicks are recognised by their parent and name. The number after the underscore is
        // 1-based, so constellation_3 gives 3, which is list entry 2.
        if (gb.transform.parent.name == "scroll_view_grid" && name.Contains("constellation") && m_currZoomIndex == 0)
        {
            int index = int.Parse(name.Split('_')[1]);
            // Pages beyond the player's constellation list are locked and cannot be zoomed.
            if (index == 1 || (index > 1 && index <= ConstellationSys.Instance.m_constellationList.Count))
            {
                if (ConstellationSys.Instance.m_constellationList[index-1].level > 0)
                {
                    m_currZoomIndex = index;
                    m_currZoomTrans = gb.transform;
                    m_currZoomCons = ConstellationSys.Instance.m_constellationList[index-1];
                    ConstellationSys.Instance.currentConstellation = m_currZoomCons;
                    // Seeds the fill value so that a later experience gain animates from what is
                    // already shown.
                    m_expUpCurrExpLv = GetEndExpLv();
                    zoom_in_or_out = true;
                    StartScaleAnim(m_currZoomTrans);
                }
            }
        }
    }

    //XGame1.2.3
    bool shengwangisEnough()
    {
        // Checks only the cost entries for item 100120 against the pack; other cost items are not
        // compared, and an empty cost list counts as enough.
        for (int i = 0; i < m_currZoomCons.cost.Count; i++)
        {
            if (m_currZoomCons.cost[i].id == 100120)
            {
                if (PackSys.Instance.GetItemByID(100120).num < m_currZoomCons.cost[i].num)
                    return false;
            }
        }

        return true;
    }

    void HandleUnlockBtn(GameObject gb)
    {
        // The button's grandparent is the page, so constellation_2 gives CurInd 2.
        string name = gb.transform.parent.parent.name;
        int CurInd = int.Parse(name.Split('_')[1]);
        int havenum = PackSys.Instance.GetItemByID(100120).num;
        Constellation cons = ConstellationSys.Instance.m_constellationList[CurInd - 1];

        // The first cost entry is what unlocking needs; when it is short, the resource guide for
        // item 100120 opens instead.
        if (havenum < cons.cost[0].num)
        {
            ShowResGuideWindow(100120);
            return;
        }

        if (CurInd == 1 || (CurInd > 1 && CurInd <= ConstellationSys.Instance.m_constellationList.Count))
        {
            PlayUISound(EnumUISounds.UI_shengshou_unlock);
            // A non-zero index makes SendLvUp act on that page rather than on the zoomed one,
            // since nothing is zoomed on a locked page.
            SendLvUp(false, CurInd);
        }
    }
    /// <summary>
    /// Shows both arrows, then hides arrow1 on the first page and arrow2 on the last; with 5
    /// constellations, index 4 hides arrow2. The note label gets the 1-based page number twice plus
    /// the total count.
    /// </summary>
    void RefreshArrowStatus(int tScrInd)
    {
        SetActive(GetTrans("turnpage").Find("arrow1"), true);
        SetActive(GetTrans("turnpage").Find("arrow2"), true);

        if (tScrInd == 0)
        {
            SetActive(GetTrans("turnpage").Find("arrow1"), false);
        }
        if (tScrInd == ConstellationSys.Instance.GetConstellationNum() - 1)
        {
            SetActive(GetTrans("turnpage").Find("arrow2"), false);
        }

        Transform note = GetTrans(GetTrans("information_bar"), "note");
        tScrInd++;
        SetLabel(note, TextData.GetText(4229, tScrInd.ToString(), tScrInd.ToString(), ConstellationSys.Instance.GetConstellationNum().ToString()));
    }

    void PrintStarPos()
    {
        // Logs the ten star positions of the zoomed page as x,y pairs on one comma-separated line;
        // it reads m_currZoomTrans, so a page must be zoomed.
        Transform star = null;
        string str = "";
        for (int i = 1; i <= 10; ++i)
        {
            star = GetTrans(m_currZoomTrans, "star" + i);
            str = str + star.localPosition.x + "," + star.localPosition.y + ",";
        }

        Debug.LogError(str);
    }

    void SetScrollViewActive(bool active)
    {
        // Turning the UIScrollView off stops dragging between pages while a page is zoomed or an
        // unlock is playing.
        Transform tweenTrans = GetTrans("scroll_view_root");
        UIScrollView scrollView = tweenTrans.GetComponent<UIScrollView>();
        scrollView.enabled = active;
    }

    void StartScaleAnim(Transform trans)
    {
        m_disableBtnFlag = true;
        TweenScale.Begin(trans.gameObject, scale_time, Vector3.one * (zoom_in_or_out ? 1.2f : 1f));

        // Invoked by name, so the StopScaleAnim method must keep that name.
        Invoke("StopScaleAnim", scale_time);

        if (zoom_in_or_out)
        {
            SetScrollViewActive(false);
            SetActive(GetTrans(m_currZoomTrans, "firstName"), false);
            SetActive(GetTrans("information_bar"), false);
            SetActive(GetTrans(GetTrans("background_ui_root"), "title"), false);
            m_currZoomTrans.GetComponent<UIButtonMessage>().enabled = false;
        }
        else
        {
            SetActive(GetTrans(m_currZoomTrans, "secondName"), false);
            SetAttrLabelActive(m_currZoomTrans, false);
            SetActive(GetTrans("detail_info"), false);
        }
    }

    void StopScaleAnim()
    {
        if (!zoom_in_or_out)
        {
            SetScrollViewActive(true);
            Transform oneName = GetTrans(m_currZoomTrans, "firstName");
            Transform twoName = GetTrans(m_currZoomTrans, "secondName");
            SetActive(oneName, true);
            SetActive(GetTrans("information_bar"), true);
            SetActive(GetTrans(GetTrans("background_ui_root"), "title"), true);
            SetTotalAttrInfo();
            SetConstellationInfo(m_currZoomIndex);
            m_currZoomTrans.GetComponent<UIButtonMessage>().enabled = true;
            m_currZoomIndex = 0;
            m_currZoomTrans = null;
            m_currZoomCons = null;
            ConstellationSys.Instance.currentConstellation = null;
        }
        else
        {
            Transform oneName = GetTrans(m_currZoomTrans, "firstName");
            Transform twoName = GetTrans(m_currZoomTrans, "secondName");
            SetActive(twoName, true);
            SetAttrLabelActive(m_currZoomTrans, true);
            SetActive(GetTrans("detail_info"), true);
            SetWhenStepUp();
        }

        // Clicks are re-enabled before the simulated arrow2 click, because HandleWidgetClick would
        // drop it otherwise.
        m_disableBtnFlag = false;

        if (m_bShouldTurnNextCon)
        {
            m_bShouldTurnNextCon = false;
            HandleWidgetClick(GetTrans("arrow2").gameObject);
        }
    }

    void ActiveNeighbour(int index, bool active)
    {
        if (index < 1 || index > ConstellationSys.Instance.GetConstellationNum())
            return;
        if (index == 1 || (index > 1 && index <= ConstellationSys.Instance.m_constellationList.Count))
        {
            Transform point = GetTrans("constellation_" + index);
            SetActive(point, active);
            if (active && index == m_currZoomIndex + 1 && show_next)
            {
                SetConstellationInfo(index);
                show_next = false;
            }
        }
    }

    void Update()
    {
        for (int i = 0; i < m_flyEffectList.Count; i++)
        {
            m_flyEffectList[i].m_update(m_flyEffectList[i]);
        }

        ExpUpUpdate();
        UpdateMoneyCountDown();
    }

    void InitWindowDetail()
    {
        Transform camTans = GetTrans("model_camera");
        Camera cam = camTans.GetComponent<Camera>();
        m_modelLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        TortaDorTools.SetCameraDepth(cam, m_cameraStruct.m_depth - 1);
        cam.cullingMask = 1 << m_modelLayer;
        NGUITools.SetLayer(GetTrans("background_ui_root").gameObject, m_modelLayer);
        for (int i = 1; i <= ConstellationSys.Instance.GetConstellationNum(); ++i)
        {
            NGUITools.SetLayer(GetTrans(GetTrans("constellation_" + i), "model").gameObject, m_modelLayer);
            GetTrans("constellation_" + i).GetComponent<BoxCollider>().size =
                new Vector3(TortaDorWindowMgr.Instance.GetScreenWidth(), TortaDorWindowMgr.Instance.GetScreenHeight(), 0f);
        }

        UIGrid grid = GetTrans("scroll_view_grid").GetComponent<UIGrid>();
        grid.Reposition();

        // Starts scrolled to the last page of the player's list: with 4 entries and width 1250,
        // the root sits at x = -3750 and the clip offset at 3750, the two moving together as NGUI
        // scrolling expects.
        GetTrans("scroll_view_root").GetComponent<UIPanel>().clipOffset
            = new Vector2(m_pageWidth, 0f) * (ConstellationSys.Instance.m_constellationList.Count - 1);
        GetTrans("scroll_view_root").localPosition
            = -new Vector3(m_pageWidth, 0f, 0f) * (ConstellationSys.Instance.m_constellationList.Count - 1);

        // After each centering move, ScrollViewMoveEnd updates the arrows and the page note.
        UICenterOnChild centerChild = GetTrans("scroll_view_grid").GetComponent<UICenterOnChild>();
        centerChild.onFinished = ScrollViewMoveEnd;

        SetActive(GetTrans("information_bar"), true);
        SetActive(GetTrans("detail_info"), false);

        //XGame1.2.3
        ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(100120);
        if (null != item) 
            SetSprite(GetTrans(GetTrans("money"), "icon"), item.icon);
        SetLabel(GetTrans(GetTrans("money"), "num_label"), GetShowNumber(PackSys.Instance.GetItemByID(100120).num));

        SetTotalAttrInfo();
        SetAllConstellationInfo();
        RefreshTopMoney();
        //XGame1.2.3
        //根据神兽等级确定展示哪个神兽
        SetActive(GetTrans("turnpage"), true);
        // Picks the last list entry whose level is between 1 and 100; if there is none, index_
        // stays 0 and the first page is centered.
        int index_ = 0;
        for (int i = 0; i < ConstellationSys.Instance.m_constellationList.Count; ++i)
        {
            Constellation cons = ConstellationSys.Instance.m_constellationList[i];
            if (cons.level > 0 && cons.level <= 100)
            {
                index_ = i;
            }
        }
        // Pages 1 to 10 are centered directly; any other index falls back to Recenter.
        if (index_ >= 0 && index_ <= 9)
            centerChild.CenterOn(GetTrans("constellation_" + (index_ + 1)));
        else
            centerChild.Recenter();

        PackSys.Instance.m_isNeedDelayRefresh = false;
        // If the window was closed while zoomed, the zoom flag is still set, so the zoom-in is
        // replayed on the saved page.
        if (zoom_in_or_out)
        {
            StartScaleAnim(m_currZoomTrans);
        }
    }

    void ScrollViewMoveEnd()
    {
        CDebug.LogError("-----------------------------ScrollViewMoveEnd");

        Transform scroll_view_root = GetTrans("scroll_view_root");
        // Same page-index calculation as in HandleWidgetClick, taken once the centering has
        // settled.
        int CurInd = (int)(-scroll_view_root.localPosition.x / m_pageWidth);

        RefreshArrowStatus(CurInd);
    }

    string GetStarAttrStr(int index)
    {
        ResourceSys res_sys = GameRoot.GetGameSystem<ResourceSys>();
        ResConstellationModel res = (ResConstellationModel)res_sys.GetEntry<ResConstellationModelList>(index + ((m_currZoomCons.level - 1) / 10) * 10);
        return GenAttrStr("", "", res.attack <= 0 ? -1 : res.attack, res.maxHP <= 0 ? -1 : res.maxHP, res.defense <= 0 ? -1 : res.defense, res.magicDefense <= 0 ? -1 : res.magicDefense);
    }

    string GenAttrStr(string name_color = "", string value_color = "", int attack = -1, int maxHP = -1, int defense = -1, int magic_defense = -1)
    {
        string str = "";
        if (attack >= 0)
        {
            str = str + name_color + TextData.GetText(400054) + value_color + TortaDorTools.AssembleStr("+", attack.ToString());
        }
        if (maxHP >= 0)
        {
            str = str + name_color + TextData.GetText(400055) + value_color + TortaDorTools.AssembleStr("+", maxHP.ToString());
        }
        if (defense >= 0)
        {
            str = str + name_color + TextData.GetText(400056) + value_color + TortaDorTools.AssembleStr("+", defense.ToString());
        }
        if (magic_defense >= 0)
        {
            str = str + name_color + TextData.GetText(400057) + value_color + TortaDorTools.AssembleStr("+", magic_defense.ToString());
        }

        return str;
    }

    void SetAttrBelowStars()
    {
        if (m_currZoomTrans != null)
        {
            Transform star = null;
            for (int i = 1; i <= 10; ++i)
            {
                star = GetTrans(m_currZoomTrans, "star" + i);
                SetLabel(GetTrans(star, "attr"), GetStarAttrStr(i));
            }
        }
    }
    void SetWhenStepUp()
    {
        SetStarPosition(m_currZoomTrans, m_currZoomCons, m_currZoomIndex);
        SetSingleConsAttrInfo();
        SetExpSlider(m_currZoomTrans, m_currZoomCons);
    }
    void SetWhenLvUp()
    {
        SetStarActive();
        SetSingleConsAttrInfo();
        SetExpSlider(m_currZoomTrans, m_currZoomCons);
    }
    void SetWhenExpUp()
    {
        SetExpSlider(m_currZoomTrans, m_currZoomCons);
    }
    bool CheckQualifiedToQuickLvlup(Constellation use_cons)
    {
        int vip_lv = VipSys.Instance.GetVipLv();
        int need_vip_lv = (int)ConstantsData.GetValue(350001);
        int level = (use_cons.ID - 1) * 100 + use_cons.level;
        int need_level = (int)ConstantsData.GetValue(350002);
        if (vip_lv >= need_vip_lv && level >= need_level)
            return true;
        return false;
    }
    void SetBtns(Constellation use_cons)
    {
        if (use_cons.level == 100)
        {
            SetActive(GetTrans("btn_once_root"), false);
            SetActive(GetTrans("btn_ten_times_root"), false);
            SetActive(GetTrans("btn_quality_root"), false);
            Transform scroll_view_root = GetTrans("scroll_view_root");
            int CurInd = (int)(-scroll_view_root.localPosition.x / m_pageWidth);
            if (CurInd + 1 < ConstellationSys.Instance.GetConstellationNum())
                SetActive(GetTrans("btn_next_con"), true);
            else
                SetActive(GetTrans("btn_next_con"), false);
        }
        else if (use_cons.level % 10 == 0)
        {
            SetActive(GetTrans("btn_once_root"), false);
            SetActive(GetTrans("btn_ten_times_root"), false);
            SetActive(GetTrans("btn_quality_root"), true);
            SetActive(GetTrans("btn_next_con"), false);
            SetLabel(GetTrans(GetTrans("btn_quality_root"), "title"), TextData.GetText(4224));
            SetLabel(GetTrans(GetTrans("btn_quality_root"), "label"), TextData.GetText(4214));

            ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(use_cons.cost[0].id);
            string color = "[f6b202]";
            if (item != null)
                SetSprite(GetTrans(GetTrans("btn_quality_root"), "ico"), item.icon1);
            if (PackSys.Instance.GetItemByID(use_cons.cost[0].id).num < use_cons.cost[0].num)
                color = "[ff0e0e]";
            SetLabel(GetTrans(GetTrans("btn_quality_root"), "num"), color + TortaDorTools.AssembleStr("x", use_cons.cost[0].num));

            item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(use_cons.cost[1].id);
            color = "[f6b202]";
            if (item != null)
                SetSprite(GetTrans(GetTrans("btn_quality_root"), "GIco"), item.icon1);
            if (PackSys.Instance.GetItemByID(use_cons.cost[1].id).num < use_cons.cost[1].num)
                color = "[ff0e0e]";
            SetLabel(GetTrans(GetTrans("btn_quality_root"), "GNum"), color + TortaDorTools.AssembleStr("x", use_cons.cost[1].num));
        }
        else
        {
            SetActive(GetTrans("btn_once_root"), true);
            SetActive(GetTrans("btn_ten_times_root"), true);
            SetActive(GetTrans("btn_quality_root"), false);
            SetActive(GetTrans("btn_next_con"), false);
            SetLabel(GetTrans(GetTrans("btn_once_root"), "title"), TextData.GetText(4223));
            SetLabel(GetTrans(GetTrans("btn_once_root"), "label"), TextData.GetText(4211));
            SetLabel(GetTrans(GetTrans("btn_ten_times_root"), "label"), TextData.GetText(CheckQualifiedToQuickLvlup(use_cons) ? 3616 : 4212));

            ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(use_cons.cost[0].id);
            string color = "[f6b202]";
            if (item != null)
                SetSprite(GetTrans(GetTrans("btn_once_root"), "ico"), item.icon1);
            if (PackSys.Instance.GetItemByID(use_cons.cost[0].id).num < use_cons.cost[0].num)
                color = "[ff0e0e]";
            SetLabel(GetTrans(GetTrans("btn_once_root"), "num"), color + TortaDorTools.AssembleStr("x", use_cons.cost[0].num));

            item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(use_cons.cost[1].id);
            color = "[f6b202]";
            if (item != null)
                SetSprite(GetTrans(GetTrans("btn_once_root"), "GIco"), item.icon1);
            if (PackSys.Instance.GetItemByID(use_cons.cost[1].id).num < use_cons.cost[1].num)
                color = "[ff0e0e]";
            SetLabel(GetTrans(GetTrans("btn_once_root"), "GNum"), color + TortaDorTools.AssembleStr("x", use_cons.cost[1].num));
        }
    }

    int GetStepLv(int level)
    {
        int step = 0;
        if (level == 0)
            step = 1;
        else
            step = (level - 1) / 10 + 1;
        return step;
    }

    string GetLvString(int level)
    {
        int step = GetStepLv(level);
        if (level == 100)
            return "[05d300]" + TextData.GetText(4220);
        else if (level == 0)
            return "";
        return WindowRoot.GetqulityColor(step) + TextData.GetText(4200 + step);
    }

    void SetSingleConsAttrInfo()
    {
        Transform oneName = GetTrans(m_currZoomTrans, "firstName");
        Transform twoName = GetTrans(m_currZoomTrans, "secondName");
        string level_str = "";
        if (m_currZoomCons.level > 0)
            level_str = " " + GetLvString(m_currZoomCons.level);
        SetLabel(GetTrans(oneName, "name"), WindowRoot.GetqulityColor(GetStepLv(m_currZoomCons.level)) + m_currZoomCons.name + level_str);
        SetLabel(GetTrans(twoName, "name"), WindowRoot.GetqulityColor(GetStepLv(m_currZoomCons.level)) + m_currZoomCons.name + level_str);
        SetLabel(GetTrans("single_att_label"), m_currZoomCons.getConstellationStr());

        SetBtns(m_currZoomCons);
    }

    void SetTotalAttrInfo()
    {
        //XGame1.2.3
        if(LocalSys.Instance.IsMIRALIO)
        {
            m_ttZdlInitPos.x = -90;
        }
        Transform topAtt = GetTrans("information_bar");
        string total_att_str = "";
        string name_color = "";
        string value_color = "";
        //XGame1.2.3
        total_att_str = "";
        total_att_str = TortaDorTools.AssembleStr(total_att_str, "   ", GenAttrStr(name_color, value_color,
            ConstellationSys.Instance.attack, -1, -1, -1));
        total_att_str = TortaDorTools.AssembleStr(total_att_str, "   ", GenAttrStr(name_color, value_color,
            -1, ConstellationSys.Instance.hp, -1, -1));
        total_att_str = TortaDorTools.AssembleStr(total_att_str, "   ", GenAttrStr(name_color, value_color,
            -1, -1, ConstellationSys.Instance.defense, -1));
        total_att_str = TortaDorTools.AssembleStr(total_att_str, "   ", GenAttrStr(name_color, value_color,
            -1, -1, -1, ConstellationSys.Instance.magicDefense));
        SetLabel(GetTrans(topAtt, "detail_label"), total_att_str);
        Transform centerCnt = GetTrans(GetTrans("information_bar"), "centerCnt");
        Transform zdl = GetTrans(GetTrans("information_bar"), "total_zdl_label");
        SetLabel(zdl, ConstellationSys.Instance.score);
        UILabel lbl = zdl.GetComponent<UILabel>();
        Vector2 size = lbl.localSize;
        centerCnt.localPosition = new Vector3(m_ttZdlInitPos.x - size.x / 2, m_ttZdlInitPos.y, m_ttZdlInitPos.z);
    }

    void SetAttrLabelActive(Transform totem, bool show_flag)
    {
        Transform star = null;
        for (int i = 1; i <= 10; ++i)
        {
            star = GetTrans(totem, "star" + i);
            SetActive(GetTrans(star, "attr"), show_flag);
        }
    }

    Transform GenTotem(int index)
    {
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
        ResConstellation info = (ResConstellation)res.GetEntry<ResConstellationList>(index);
        if (info == null)
            return null;

        GameObject obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "constellation",
            RessStorgeType.RST_Never);

        if (obj == null)
            return null;

        SetParentAndReset(obj.transform, GetTrans("scroll_view_grid"));
        obj.name = "constellation_" + index;
        obj.transform.localPosition = new Vector3(m_pageWidth * (index - 1), 0, 0);

        GameObject obj_total = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, info.model,
            RessStorgeType.RST_Never, true);
        if (obj_total == null)
            return null;
        SetParentAndReset(obj_total.transform, GetTrans(obj.transform, "model"));
        NGUITools.SetLayer(obj_total, m_modelLayer);

        // Stars are named star1 to star10 and bars bar1 to bar9; SetStarPosition fits bar i
        // between star i and star i+1.
        for (int i = 1; i <= 10; ++i)
        {
            GameObject star_obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "constellation_star",
                RessStorgeType.RST_Never);
            if (star_obj == null)
                return null;

            star_obj.transform.name = "star" + i;
            SetParentAndReset(star_obj.transform, GetTrans(obj.transform, "star"));
            Transform star = GetTrans(star_obj.transform, "star");
            Animation anim = star.GetComponent<Animation>();
            if (i % 2 == 1)
                anim.clip = anim.GetClip("fx_xinzuo_shanshuo_01");
            else
                anim.clip = anim.GetClip("fx_xinzuo_shanshuo_02");
            anim.Play();

            if (i <= 9)
            {
                obj_total = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "constellation_bar",
                RessStorgeType.RST_Never);
                if (obj_total == null)
                    return null;
                obj_total.transform.name = "bar" + i;
                SetParentAndReset(obj_total.transform, GetTrans(obj.transform, "progressbar"));
            }
        }

        return obj.transform;
    }

    void SetConstellationInfo(int index)
    {
        int point_index = index - 1;
        Transform point = GetTrans("constellation_" + (point_index + 1));
        if (point == null)
            point = GenTotem(index);

        int pose_num = 1;

        // An index inside the list means the player has this constellation, even at level 0.
        if (point_index == 0 || (point_index > 0 && point_index < ConstellationSys.Instance.m_constellationList.Count))
        {
            Constellation info = ConstellationSys.Instance.m_constellationList[point_index];
            SetStarPosition(point, info, point_index + 1);
            Transform oneName = GetTrans(point, "firstName");
            Transform twoName = GetTrans(point, "secondName");
            SetActive(oneName, true);
            SetActive(twoName, true);
            string level = "";
            if (info.level > 0)
            {
                level = " " + GetLvString(info.level);
            }
            SetLabel(GetTrans(oneName, "name"), WindowRoot.GetqulityColor(GetStepLv(info.level)) + info.name + level);
            SetLabel(GetTrans(twoName, "name"), WindowRoot.GetqulityColor(GetStepLv(info.level)) + info.name + level);
            // Only the first name shows in the overview; the second name belongs to the zoomed
            // view.
            SetActive(twoName, false);
            SetAttrLabelActive(point, false);

            SetActive(GetTrans(point, "locked"), false);

            if (info.level == 0)
            {
                SetActive(GetTrans(point, "btn_unlock_root"), true);
                SetLabel(GetTrans(GetTrans(point, "btn_unlock_root"), "label"), info.cost[0].num + TextData.GetText(4213));

                ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(info.cost[0].id);
                if (item != null)
                    SetSprite(GetTrans(GetTrans(point, "btn_unlock_root"), "ico"), item.icon1);

                SetActive(GetTrans(point, "star"), false);
                SetActive(GetTrans(point, "progressbar"), false);
            }
            else
            {
                SetActive(GetTrans(point, "btn_unlock_root"), false);
                SetActive(GetTrans(point, "star"), true);
                SetActive(GetTrans(point, "progressbar"), true);
                pose_num = (info.level - 1) / 10 + 1;
            }

            // Only unlocked pages forward clicks, so level-0 pages cannot be zoomed.
            point.GetComponent<UIButtonMessage>().enabled = info.level > 0;
        }
        else
        {
            ResConstellation res_info = (ResConstellation)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstellationList>(index);
            Transform oneName = GetTrans(point, "firstName");
            Transform twoName = GetTrans(point, "secondName");
            SetActive(oneName, true);
            SetActive(twoName, true);
            SetLabel(GetTrans(oneName, "name"), WindowRoot.GetqulityColor(GetStepLv(1)) + res_info.name);
            SetLabel(GetTrans(twoName, "name"), WindowRoot.GetqulityColor(GetStepLv(1)) + res_info.name + " " + GetLvString(1));
            SetActive(twoName, false);

            SetActive(GetTrans(point, "locked"), true);

            SetActive(GetTrans(point, "btn_unlock_root"), false);
            SetAttrLabelActive(point, false);

            SetActive(GetTrans(point, "star"), false);
            SetActive(GetTrans(point, "progressbar"), false);
            point.GetComponent<UIButtonMessage>().enabled = false;
        }

        Animator animator = point.GetComponentInChildren<Animator>();
        animator.Play("pose" + pose_num);
    }

    void SetAllConstellationInfo()
    {
        for (int i = 1; i <= ConstellationSys.Instance.GetConstellationNum(); ++i)
            SetConstellationInfo(i);
    }

    void SetSliderRotate(Transform self, Transform prev_star, Transform next_star)
    {
        Vector3 prev_pos = next_star.localPosition - prev_star.localPosition;
        float distance = Vector3.Magnitude(prev_pos);
        int pos_x = (prev_pos.x >= 0f ? -1 : 1);
        UISprite bg = GetTrans(self, "bg").GetComponent<UISprite>();
        bg.width = 80;
        bg.height = 50;
        UISprite bar = GetTrans(self, "bar").GetComponent<UISprite>();
        bar.width = 12;
        bar.height = 80;
        self.localScale = new Vector3(1, distance / 80, 1);
        self.localPosition = (next_star.localPosition + prev_star.localPosition) / 2;
        self.localEulerAngles = new Vector3(0f, 0f, Vector3.Angle(Vector3.up, prev_pos) * pos_x + 180);
    }

    void SetExpSlider(Transform trans, Constellation info)
    {
        if (trans == null || m_expUpStartTime > 0f)
            return;
        int extra_lv = (info.level - 1) % 10;
        Transform slider = null;
        for (int i = 1; i <= 9; ++i)
        {
            slider = GetTrans(trans, "bar" + i);
            Transform lightPoint = GetTrans(slider, "lightPoint");
            if (i - 1 < extra_lv)
            {
                SetSlider(slider, 1);
                SetActive(lightPoint, false);
            }
            else if (i - 1 == extra_lv)
            {
                float kk = (float)ConstellationSys.Instance.data.cur_exp / (float)info.expupgrade;
                SetSlider(slider, kk);
                SetActive(lightPoint, true);
                // The marker runs from y 40 at no progress to -40 at full. Its scale is the
                // inverse of the bar's scale, so the stretch from SetSliderRotate does not distort
                // it.
                lightPoint.localPosition = new Vector3(lightPoint.localPosition.x, 40 - kk * 80, lightPoint.localPosition.z);
                lightPoint.localScale = new Vector3(1 / slider.localScale.x, 1 / slider.localScale.y, 1 / slider.localScale.z);
            }
            else
            {
                SetSlider(slider, 0);
                SetActive(lightPoint, false);
            }
        }
    }

    void SetStarActive()
    {
        if (m_currZoomCons != null)
        {
            Transform star = null;
            int i_ = (int)Mathf.Floor(m_expUpCurrExpLv);
            for (int i = 1; i <= 10; ++i)
            {
                star = GetTrans(m_currZoomTrans, "star" + i);
                SetActive(GetTrans(star, "star"), i <= i_);
                SetGray(GetTrans(star, "attr"), i > i_);

                if (i <= i_)
                {
                    SetLabel(GetTrans(star, "attr"), GetStarAttrStr(i));
                }
                else
                    SetLabel(GetTrans(star, "attr"), RemoveColorStr(GetStarAttrStr(i)));
            }
        }
    }

    void SetStarPosition(Transform trans, Constellation info, int index)
    {
        Transform star = null;
        ResConstellationPos res_star_pos = null;
        ResourceSys res_sys = GameRoot.GetGameSystem<ResourceSys>();
        int res_id = (info.ID - 1) * 10 + (info.level - 1) / 10 + 1;
        int extra_lv = (info.level - 1) % 10;
        for (int i = 1; i <= 10; ++i)
        {
            star = GetTrans(trans, "star" + i);
            SetActive(GetTrans(star, "star"), (i - 1) <= extra_lv);
            if (m_currZoomIndex != 0)
            {
                SetGray(GetTrans(star, "attr"), (i - 1) > extra_lv);
                if ((i - 1) <= extra_lv)
                {
                    SetLabel(GetTrans(star, "attr"), GetStarAttrStr(i));
                }
                else
                    SetLabel(GetTrans(star, "attr"), RemoveColorStr(GetStarAttrStr(i)));
            }

            // A missing row leaves the star at its prefab position.
            res_star_pos = (ResConstellationPos)res_sys.GetEntry<ResConstellationPosList>(res_id);
            if (res_star_pos != null)
                star.localPosition = new Vector3(res_star_pos.x[i - 1], res_star_pos.y[i - 1], 0f);
        }

        Transform t_bar = null;
        Transform t_star = null;
        Transform t_star_next = null;
        for (int i = 1; i <= 9; ++i)
        {
            t_bar = GetTrans(trans, "bar" + i);
            t_star = GetTrans(trans, "star" + i);
            t_star_next = GetTrans(trans, "star" + (i + 1));
            SetSliderRotate(t_bar, t_star, t_star_next);
        }

        SetExpSlider(trans, info);
    }

    Transform AddExpUpFx(Vector3 pos, string name)
    {
        GameObject fxChild = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, name, RessStorgeType.RST_Never);
        SetActive(fxChild.transform, true);

        fxChild.transform.parent = GetTrans("fx_root");
        fxChild.transform.position = pos;
        fxChild.transform.localEulerAngles = Vector3.zero;
        fxChild.transform.localScale = Vector3.one;
        NGUITools.SetLayer(fxChild, fxChild.transform.parent.gameObject.layer);

        return fxChild.transform;
    }

    IEnumerator DisableFx(Transform fx, float time)
    {
        yield return new WaitForSeconds(time);
        SetActive(fx, false);
    }

    int GetPrevIndex()
    {
        if (m_expUpCurrExpLv > 0f)
            return (int)Mathf.Floor(m_expUpCurrExpLv);
        return (int)Mathf.Floor(m_expUpPrevExpLv);
    }

    void SetExpUpSparkPos()
    {
        int index = (int)(Mathf.Floor(m_expUpCurrExpLv));
        float prevExpLv = m_expUpCurrExpLv - index;
        Transform prevStar = GetTrans(m_currZoomTrans, "star" + index);
        Transform nextStar = GetTrans(m_currZoomTrans, "star" + (index + 1));
        Transform expBg = GetTrans(m_currZoomTrans, "bar" + index);
        if (expBg != null)
            SetSlider(expBg, prevExpLv);
        if (m_sparkFx != null && prevStar != null)
        {
            if(nextStar == null)
            {
                m_sparkFx.position = prevStar.position;
            }
            else
            {
                m_sparkFx.position = prevStar.position + (nextStar.position - prevStar.position) * prevExpLv;
            }
        }

        for (int i = 1; i <= 9; ++i)
        {
            Transform slider_point = GetTrans(m_currZoomTrans, "bar" + i);
            Transform lightPoint = GetTrans(slider_point, "lightPoint");
            if (i == index)
            {
                SetActive(lightPoint, true);
                lightPoint.localPosition = new Vector3(lightPoint.localPosition.x, 40 - prevExpLv * 80, lightPoint.localPosition.z);
                lightPoint.localScale = new Vector3(1 / slider_point.localScale.x, 1 / slider_point.localScale.y, 1 / slider_point.localScale.z);
            }
            else
                SetActive(lightPoint, false);
        }
    }

    float GetEndExpLv()
    {
        if (m_currZoomCons == null)
            return 0f;
        float total_lv = m_currZoomCons.level % 10;

        if (m_currZoomCons.level != 100)
        {
            total_lv = total_lv + (float)ConstellationSys.Instance.data.cur_exp / (float)m_currZoomCons.expupgrade;
        }
        if (m_currZoomCons.level > 0 && m_currZoomCons.level % 10 == 0)
        {
            total_lv = 10;
        }

        return total_lv;
    }

    void AddExpupEffect()
    {
        float total_lv = GetEndExpLv();
        m_expUpStartTime = GameRoot.m_gameTime;
        m_expUpEndExpLv = total_lv;
        m_expUpStartExpLv = m_expUpCurrExpLv;
        //XGame1.2.3
        if (m_shinnyFx == null)
            m_shinnyFx = AddExpUpFx(GetTrans(m_currZoomTrans, "star" + GetPrevIndex()).position, "fx_xinzuo_star");
        if (m_sparkFx == null)
        {
            m_sparkFx = AddExpUpFx(Vector3.zero, "fx_xinzuo_jindutiao");
            SetExpUpSparkPos();
        }
    }

    void SetExpUpEffect(float exp_lv)
    {
        SetExpUpSparkPos();
    }

    void CheckLightenStar(float _curr, float _next)
    {
        int _curr_star = (int)(Mathf.Floor(_curr));
        int _next_star = (int)(Mathf.Floor(_next));
        if (_next_star > _curr_star)
        {
            Transform fx = AddExpUpFx(GetTrans(m_currZoomTrans, "star" + _next_star).position, "fx_shenshou_dianliang_ui");

            StartCoroutine(DisableFx(fx, 1f));

            m_shinnyFx.position = GetTrans(m_currZoomTrans, "star" + _next_star).position;

            SetWhenLvUp();

            PlayUISound(EnumUISounds.General_Fish_Perfect_1);

            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, null, null);
        }
    }
    
    void ExpUpUpdate()
    {
        if (m_expUpStartTime > 0f)
        {
            float _exp = m_expUpStartExpLv + (m_expUpEndExpLv - m_expUpStartExpLv) * (GameRoot.m_gameTime - m_expUpStartTime) / m_expUpTime;
            float _curr_exp = m_expUpCurrExpLv;
            if (_exp < m_expUpEndExpLv)
            {
                m_expUpCurrExpLv = _exp;
                CheckLightenStar(_curr_exp, _exp);
                SetExpUpEffect(_exp);
            }
            else if (_exp >= m_expUpEndExpLv)
            {
                _exp = m_expUpEndExpLv;
                m_expUpCurrExpLv = _exp;
                CheckLightenStar(_curr_exp, _exp);
                SetExpUpEffect(_exp);
                m_expUpStartTime = 0f;
                m_expUpCurrExpLv = m_expUpEndExpLv;
                if (m_expUpCurrExpLv >= 10f)
                    m_expUpCurrExpLv = 0f;
                SetActive(m_shinnyFx, false);
                SetActive(m_sparkFx, false);
                m_shinnyFx = null;
                m_sparkFx = null;
                if (m_flyEffectList.Count == 0)
                    m_disableBackBtn = false;
            }
        }
    }

    void FlyEffectUpdate(TortadorFlyAnim ob)
    {
        if (GameRoot.m_gameTime - ob.m_startTime <= Fly_time)
        {
            float flyTime = GameRoot.m_gameTime - ob.m_startTime;
            //Pos
            ob.m_flyEffect.transform.position = ob.m_startPos.position + ob.m_deviateSpeed * Deviate_speed * flyTime;
            ob.m_flyEffect.transform.position += (ob.m_endPos.position - ob.m_flyEffect.transform.position) * flyTime / Fly_time;
        }
        else
        {
            ob.m_endFunc(ob);
        }
    }

    void FlyEffectEnd(TortadorFlyAnim ob)
    {
        SetActive(ob.m_flyEffect, false);
        m_flyEffectList.Remove(ob);

        AddExpupEffect();
    }

    void AddFlyEffect()
    {
        Transform startTrans = GetTrans("money");
        Transform endTrans = GetTrans(m_currZoomTrans, "star" + GetPrevIndex());
        Transform flyObj = AddExpUpFx(startTrans.position, "fx_xinzuo_tuowei");
        TortadorFlyAnim fly = new TortadorFlyAnim(GameRoot.m_gameTime, startTrans, endTrans, flyObj, FlyEffectUpdate, FlyEffectEnd);
        if (fly.m_availableFlag)
        {
            m_flyEffectList.Add(fly);
            m_disableBackBtn = true;
        }
        else
        {
            if (flyObj != null)
            {
                SetActive(flyObj, false);
            }
        }

        if (m_oneKeyAddEffectNum >= 0)
        {
            ++m_oneKeyAddEffectNum;
            if (m_oneKeyAddEffectNum >= 10)
            {
                m_oneKeyAddEffectNum = -1;
                CancelInvoke("AddFlyEffect");
            }
        }
    }

    void AddMoneyCountDown(int prev_num, int next_num)
    {
        if (m_moneyCDCurrMoney == 0)
            m_moneyCDStartMoney = m_moneyCDCurrMoney = prev_num;
        else
            m_moneyCDStartMoney = m_moneyCDCurrMoney;
        m_moneyCDStartTime = GameRoot.m_gameTime;
        m_moneyCDEndMoney = next_num;
    }

    void UpdateMoneyCountDown()
    {
        if (m_moneyCDStartTime > 0f)
        {
            float count_down_p = (GameRoot.m_gameTime - m_moneyCDStartTime) / m_moneyCDTime;
            if (count_down_p >= 1f)
            {
                SetLabel(GetTrans(GetTrans("money"), "num_label"), GetShowNumber(m_moneyCDEndMoney));
                m_moneyCDStartTime = 0f;
                m_moneyCDStartMoney = 0;
                m_moneyCDCurrMoney = 0;
                m_moneyCDEndMoney = 0;
            }
            else
            {
                m_moneyCDCurrMoney = (int)((m_moneyCDEndMoney - m_moneyCDStartMoney) * count_down_p + m_moneyCDStartMoney);
                SetLabel(GetTrans(GetTrans("money"), "num_label"), GetShowNumber(m_moneyCDCurrMoney));
            }
        }
    }

    void AddModelRotateAnim(Constellation use_cons, Transform trans)
    {
        m_disableBtnFlag = true;
        SetActive(GetTrans("fx_ui_shengshou_shanguang"), true);

        StartCoroutine(ChangePose(use_cons.level));

        Invoke("SetFxHide", 2f);
    }

    void SetFxHide()
    {
        SetActive(GetTrans("fx_ui_shengshou_shanguang"), false);
    }

    IEnumerator ChangePose(int level)
    {
        yield return new WaitForSeconds(0.2f);
        PlayUISound(EnumUISounds.ES_SkillUp);
        Animator animator = m_currZoomTrans.GetComponentInChildren<Animator>();
        animator.Play("pose" + ((level - 1) / 10 + 1));

        ModelRotateEnd();

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, null, null);
    }

    void ModelRotateEnd()
    {
        SetActive(GetTrans(m_currZoomTrans, "star"), true);
        SetWhenStepUp();
        PlayTweensInChildren(GetTrans(m_currZoomTrans, "star"), true);

        Invoke("PlayProgressBarTween", 1f);
    }

    void PlayProgressBarTween()
    {
        SetActive(GetTrans(m_currZoomTrans, "progressbar"), true);
        PlayTweensInChildren(GetTrans(m_currZoomTrans, "progressbar"), true);

        m_disableBtnFlag = false;
    }

    void AddExpTip(bool is_oneKey, SCArtifactRefiningRsp body)
    {
        if (m_expTipRoot == null)
        {
            m_expTipRoot = GetTrans("exp_tip_root");
        }

        if (body == null || m_currZoomCons == null)
        {
            return;
        }
        int exp_total = 0;
        int exp_per_time = 0;
        int crit_2do = body.two_crit;
        int crit_5do = body.five_crit;
        int once_more = 0;
        string text = "";
        int desID = 0;
        exp_total = (int)ConstellationSys.Instance.GetEXP(m_currZoomCons.ID, m_currZoomCons.level, body.lev) + body.cur_exp - ConstellationSys.Instance.data.cur_exp;
        exp_per_time = (int)m_currZoomCons.expper;
        if (is_oneKey)
        {
            once_more = Mathf.CeilToInt((float)(exp_total - (exp_per_time * 5 * crit_5do) - (exp_per_time * 2 * crit_2do)) / (float)exp_per_time);
            StartCoroutine(DelayGenExpTipNew(exp_per_time, once_more, crit_2do, crit_5do));
        }
        else
        {
            if (crit_5do > 0)
                desID = 4226;
            else if (crit_2do > 0)
                desID = 4225;
            else
                desID = 4222;

            text = TextData.GetText(desID, exp_total.ToString());
            GenExpTipGameObject(text);
        }
    }

    IEnumerator DelayGenExpTip(int exp_perTime, List<int> list)
    {
        string text = "";
        for (int i = 0; i < list.Count; ++i)
        {
            int repeat = list[i];
            switch (repeat)
            {
                case 0:
                    text = TextData.GetText(4222, exp_perTime.ToString());
                    break;
                case 1:
                    text = TextData.GetText(4225, (exp_perTime * 2).ToString());
                    break;
                case 2:
                    text = TextData.GetText(4226, (exp_perTime * 5).ToString());
                    break;
                default:
                    break;
            }

            GenExpTipGameObject(text);

            yield return new WaitForSeconds(0.6f);
        }
    }

    IEnumerator DelayGenExpTipNew(int exp_perTime, int normal_times, int crit2x_times, int crit5x_times)
    {
        string text = "";
        bool hasTip = false;
        for(int i = 0; i < 3; ++i)
        {
            hasTip = false;
            switch(i)
            {
                case 0:
                    if(normal_times > 0)
                    {
                        hasTip = true;
                        text = TextData.GetText(4222, exp_perTime.ToString()) + " x " + normal_times;
                    }
                    break;
                case 1:
                    if (crit2x_times > 0)
                    {
                        hasTip = true;
                        text = TextData.GetText(4225, (exp_perTime * 2).ToString()) + " x " + crit2x_times;
                    }
                    break;
                case 2:
                    if(crit5x_times > 0)
                    {
                        hasTip = true;
                        text = TextData.GetText(4226, (exp_perTime * 5).ToString()) + " x " + crit5x_times;
                    }
                    break;
            }
            
            if (hasTip)
            {
                GenExpTipGameObject(text);

                yield return new WaitForSeconds(0.3f);
            }
        }
    }

    void GenExpTipGameObject(string text)
    {
        GameObject exp_tip = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "constellation_exp_tip", RessStorgeType.RST_Never);
        SetActive(exp_tip.transform, true);
        SetParentAndReset(exp_tip.transform, m_expTipRoot);
        SetLabel(GetTrans(exp_tip.transform, "valueLabel"), text);
        PlayTweensInChildren(exp_tip.transform, true);

        exp_tip.GetComponent<UIPanel>().depth = m_expTipsDepth++;
        m_tipsTotalCount++;

        TweenPosition tw = exp_tip.transform.GetComponent<TweenPosition>();
        tw.onFinished.Clear();
        tw.onFinished.Add(new EventDelegate(delegate() {
            SetActive(exp_tip.transform, false);
            m_tipsTotalCount--;
            if (m_tipsTotalCount <= 0)
                m_expTipsDepth = 10;
        }));
    }

    void ShowUnlockFx()
    {
        SetScrollViewActive(false);
        m_disableBtnFlagUnlock = true;
        SetActive(GetTrans(m_currZoomTrans, "btn_unlock_root"), false);

        GameObject fxChild = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_xinzuo_jiesuo_ui", RessStorgeType.RST_Never);
        SetActive(fxChild.transform, true);

        fxChild.transform.parent = GetTrans("fx_root");
        fxChild.transform.localPosition = Vector3.zero;
        fxChild.transform.localEulerAngles = Vector3.zero;
        fxChild.transform.localScale = Vector3.one;
        NGUITools.SetLayer(fxChild, fxChild.transform.parent.gameObject.layer);

        StartCoroutine(ShowUnlockFxEnd(fxChild.transform));
    }

    IEnumerator ShowUnlockFxEnd(Transform trans)
    {
        yield return new WaitForSeconds(3.2f + 0.2f);
        SetActive(trans, false);
        ModelRotateEnd();
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.Special))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Special, "6");
        }

        m_disableBtnFlagUnlock = false;
    }

    void SendLvUp(bool is_oneKey = false, int index = 0)
    {
        // Sends a refining request for the zoomed constellation, or for the 1-based list entry
        // when index is non-zero, as in unlocking. is_oneKey asks for the one-key variant. The
        // reply handler runs the effects, applies the new level through ConstellationSys, and then
        // refreshes buttons and handles step-ups, reaching 100 and unlocking.
        Constellation use_constellation = (index == 0 ?
            m_currZoomCons : ConstellationSys.Instance.m_constellationList[index - 1]);
        Transform use_transform = (index == 0 ? m_currZoomTrans : GetTrans("constellation_" + index));
        CSPackageBody body = new CSPackageBody();
        body.artifactRefiningReq = new CSArtifactRefiningReq();
        body.artifactRefiningReq.id = (use_constellation.ID);
        body.artifactRefiningReq.isonekey = is_oneKey;
        NetRequest(CS_CMD.CS_LOGIC_CMD_ARTIFACT_REFINING, body,
            delegate(SCPackage msg)
            {
                if (msg.body != null && msg.body.artifactRefiningRsp != null)
                {
                    CDebug.LogError(string.Format("Return Lv({0}, {1})", msg.body.artifactRefiningRsp.lev, msg.body.artifactRefiningRsp.cur_exp));
                    int prev_lv = (index == 0 ? use_constellation.level : 
                        ConstellationSys.Instance.m_constellationList[index - 1].level);
                    int back_lv = msg.body.artifactRefiningRsp.lev;

                    // Saved before ConstellationSys applies the reply, so GetPrevIndex can aim
                    // effects at the star lit before this request.
                    m_expUpPrevExpLv = use_constellation.level% 10 + ConstellationSys.Instance.data.cur_exp / use_constellation.expupgrade;

                    DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_shenshou_Ex);

                    // Inside a step (a level that is not a multiple of ten), experience flies to
                    // the stars: one-key spawns ten effects at 0.1 s intervals and a single
                    // request spawns one. At a multiple of ten (step-up or unlock) nothing flies,
                    // and the fill value becomes 1 unless a fly effect is in flight while a fill
                    // runs.
                    if (prev_lv % 10 != 0)
                    {
                        if (is_oneKey)
                        {
                            m_oneKeyAddEffectNum = 0;
                            CancelInvoke("AddFlyEffect");
                            InvokeRepeating("AddFlyEffect", 0.1f, 0.1f);
                        }
                        else
                        {
                            AddFlyEffect();
                        }
                        AddExpTip(is_oneKey, msg.body.artifactRefiningRsp);
                    }
                    else if(m_flyEffectList.Count == 0 || m_expUpStartTime == 0f)
                    {
                        m_expUpCurrExpLv = 1f;
                    }

                    ConstellationSys.Instance.ConstellationLvUp(msg.body.artifactRefiningRsp);
                    SetBtns(use_constellation);
                    // Reaching 100 refreshes the page of the last list entry and recenters.
                    // Crossing into a new step, for example 30 to 31, plays the pose change.
                    // Unlocking from 0 to 1 is not a step crossing, because (0 - 1) / 10 is 0 in
                    // C#.
                    if (back_lv == 100)
                    {
                        SetConstellationInfo(ConstellationSys.Instance.m_constellationList.Count);
                        UICenterOnChild centerChild = GetTrans("scroll_view_grid").GetComponent<UICenterOnChild>();
                        centerChild.Recenter();
                    }
                    else if ((back_lv - 1) / 10 > (prev_lv - 1) / 10)
                    {
                        AddModelRotateAnim(use_constellation, use_transform);
                    }

                    // On unlock, the page becomes the zoomed one and the zoom-in plays during the
                    // unlock effect; index is the 1-based page from HandleUnlockBtn.
                    if (prev_lv == 0)
                    {
                        m_currZoomIndex = index;
                        m_currZoomTrans = use_transform;
                        m_currZoomCons = use_constellation;
                        ConstellationSys.Instance.currentConstellation = use_constellation;
                        ShowUnlockFx();
                        zoom_in_or_out = true;
                        StartScaleAnim(m_currZoomTrans);
                        EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeMainCityShenshouModel);
                    }
                }
            }, 
            false, 
            delegate(SCPackage msg) { 
            },
            true,
            false);
    }
}
