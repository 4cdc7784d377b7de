/*
 * Runs the expedition screen: a draggable map of numbered level slots per map type, each with a
 * boss node and a reward box, plus tabs for three map types and a bottom bar showing resets, HP,
 * rage, item count and a sweep button. CreateWindow caches nodes, saves the draggable camera's
 * starting state and registers event handlers; InitWindow then pulls activity data if needed
 * before InitWindowSelf sets up the camera layer and the first redraw. RefreshWindow(bool) decides
 * whether to move the camera and fog, then RefreshWindow() redraws labels and calls RefreshLevel
 * for each slot, which shares m_arrowTarget and m_isCurBox to choose where the guide arrow goes.
 * Clicks are routed by node name, and slot numbers become global map IDs as (map type − 1) ×
 * getMaxLevel + slot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class ExpeditionWindow : TopBarRoot
{
    const int LevelsPerPage = 5;
    /// <summary>
    /// Activity data copied from ExpeditionSys on each RefreshWindow(bool); when it is null, that
    /// redraw stops early.
    /// </summary>
    tortador.SCExpeditionDataRsp m_data;
    /// <summary>
    /// Global map ID of the level the camera was last placed on; 0 means nothing is placed yet, and
    /// RefreshWindow(bool) and SetBattleFog both take their first-time path on 0.
    /// </summary>
    int m_curMapID = 0;
    int m_itemNum = 0;
    /// <summary>
    /// Cloud x position captured in CreateWindow, used by SetBattleFog to put the fog back for
    /// levels below 2.
    /// </summary>
    float m_origcloudpos;
    Transform m_draggableCamera;
    float m_scrollViewWidth;
    /// <summary>
    /// Three quarters of the cloud2 texture width, set in GetPicWidth.
    /// </summary>
    float m_cloudWidth3_4;
    UIAnchor m_heroRootAnchor;
    UIAnchor m_backBtnAnchor;
    UIDraggableCamera m_dcam;
    /// <summary>
    /// Last x distance the fog moved in SetBattleFog; the reset-position event sets it back to 0.
    /// </summary>
    float m_lastOff = 0f;
    UIWidget m_dcamBound;
    /// <summary>
    /// Grid bounds widened in CalcMaxBound; SetDraggableCameraBounds copies them onto the drag
    /// bound widget.
    /// </summary>
    Bounds m_maxBound;
    /// <summary>
    /// Drag bound width and x, and the camera position, as saved by SetDCamData so the
    /// reset-position event can restore them.
    /// </summary>
    float m_orgBoundWidth;
    float m_orgBoundX;
    Vector3 m_dcamOrgPos;
    Transform m_arrow;
    /// <summary>
    /// Set by RefreshLevel once a claimable box becomes the arrow target, so later current-level
    /// slots in the same pass do not take the arrow back.
    /// </summary>
    bool m_isCurBox = false;
    Transform m_arrowTarget;
    private TortaDorButtonGroup m_btnGroup;
    /// <summary>
    /// Camera setup and base initialisation run on open and on close; the rest runs only when
    /// opening. If no activity data is cached yet, InitWindowSelf is deferred until the pull with
    /// argument 1 calls back, so the window is not drawn from null data.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            if (ExpeditionSys.Instance.m_activityData == null)
            {
                ExpeditionSys.Instance.PullExpeditionData(1, new NetMsgCallBack(msg =>
                {
                    InitWindowSelf();
                }));
            }
            else
            {
                InitWindowSelf();
            }
        }
    }
    private void InitWindowSelf()
    {
        // The sweep button is shown here when either the account level or the VIP level meets its
        // configured threshold; this method never hides it, while ShowBtn_below also hides it for
        // the other map types.
        if (CAccMgr.Instance.Level >= ConstantsData.GetValue(80046) || VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80037))
            SetActive(GetTrans("saodangbtn"), true);
        InitScrollView();
        RefreshWindow(true);
        // Order matters: InitScrollView must set up the camera layer before RefreshWindow(true)
        // moves that camera and its bounds.
        StartCoroutine(YieldResetCameraEnbaled());
        InitTopBar();
        InitGuoGuanZhanJiangBtn();
    }
    /// <summary>
    /// Needs m_draggableCamera, which CreateWindow sets.
    /// </summary>
    private void InitScrollView()
    {
        Transform scrollview = GetTrans("scrollview");
        Camera dcamra = m_draggableCamera.GetComponent<Camera>();
        UICamera uicamra = m_draggableCamera.GetComponent<UICamera>();
        TortaDorWindowMgr.UICameraStruct ucs = gameObject.GetComponent<WindowRoot>().GetCameraStruct();
        // One below the window camera's depth, so the map is drawn before (under) the window's own
        // UI.
        dcamra.depth = ucs.m_depth - 1;
        // The whole scroll view is moved to a free layer, and the draggable camera both renders
        // and takes input only on that layer; for layer 9 both masks become 1 << 9 = 512.
        int unuseLayer = TortaDorWindowMgr.Instance.getUnusedLayer(2, transform);
        NGUITools.SetLayer(scrollview.gameObject, unuseLayer);
        dcamra.cullingMask = 1 << unuseLayer;
        // Copying the viewport rect keeps the map camera on the same screen area as the window
        // camera.
        dcamra.rect = ucs.m_camera.rect;
        uicamra.eventReceiverMask = 1 << unuseLayer;
        UISprite m = GetTrans(GetTrans(scrollview, "page1"), "bg_map").GetComponent<UISprite>();
        // Scroll width is three map page backgrounds; a 1024-wide page gives 3072.
        m_scrollViewWidth = m.width * 3;
    }
    override protected void CreateWindow()
    {
        base.CreateWindow();

        // The tab labels are set before the top bar is moved under staticroot and its own back and
        // help buttons are hidden.
        CreateBtnGroup();
        Transform FX_rao = GetTrans("RaoFX");
        SetActive(FX_rao, false);
        Transform ttb = GetTrans("topBarRoot(Clone)");
        ttb.parent = GetTrans("staticroot");
        SetActive(GetTrans(ttb, "back_btn"), false);
        SetActive(GetTrans(ttb, "helpBtn"), false);
        SetActive(GetTrans("BoxFX"), false);
        GetPicWidth();
        // CalcMaxBound runs before m_draggableCamera is looked up; the bounds depend only on the
        // grid, not on the camera.
        CalcMaxBound();
        Transform cloud = GetTrans(GetTrans("scrollview"), "cloud");

        m_origcloudpos = cloud.localPosition.x;

        // Must be assigned before SetDCamData, which reads this transform's position.
        m_draggableCamera = GetTrans("draggablecamera");
        SetDCamData();
        m_dcam = m_draggableCamera.GetComponent<UIDraggableCamera>();
        m_dcamBound = GetTrans(GetTrans(GetTrans("scrollview"), "bound"), "Container").GetComponent<UIWidget>();

        m_heroRootAnchor = GetTrans("HeroRoot").GetComponent<UIAnchor>();
        m_backBtnAnchor = GetTrans("back_btn_anchor").GetComponent<UIAnchor>();

        Transform left = GetTrans("shadow/left");
        Transform right = GetTrans("shadow/right");
        UIAnchor lAnchor = left.GetComponent<UIAnchor>();
        UIAnchor rAnchor = right.GetComponent<UIAnchor>();
        // SetUseCallBack is found by name through reflection and called with false on both shadow
        // anchors; if UIAnchor has no such public method, GetMethod returns null and neither
        // anchor is touched.
        Type anchorType = typeof(UIAnchor);
        object invokeResult;
        if (anchorType != null)
        {
            MethodInfo mi = anchorType.GetMethod("SetUseCallBack");
            if (mi != null)
            {
                invokeResult = mi.Invoke(lAnchor, new object[] { false });
                invokeResult = mi.Invoke(rAnchor, new object[] { false });
            }
        }
        m_arrow = GetTrans("ico_arrow_custom");
        Transform tabRoot = GetTrans("yeqian");
        UIAnchor anchor = tabRoot.GetComponent<UIAnchor>();
        anchor.uiCamera = this.m_cameraStruct.m_camera;
        // param1 must be a boxed bool because of the cast below; param2 equal to 1 clears
        // m_curMapID, so the next refresh takes the first-time path that places the fog and camera
        // without tweening. Nothing is redrawn while the window is closed.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshExpedition, (eventId, param1, param2) =>
        {
            if (param2 != null && (int)param2 == 1)
            {
                m_curMapID = 0;
            }
            if (m_open)
            {
                RefreshWindow((bool)param1);
                InitGuoGuanZhanJiangBtn();
            }
        });

        // Refreshes even when the window is not open, and param1 must be a boxed bool.
        EventSys.Instance.AddHander(EEventType.UI_Msg_CloseStoreWindow, (eventId, param1, param2) =>
        {
            RefreshWindow((bool)param1);
        });

        // Restores the camera position and bound width and x saved by SetDCamData and clears the
        // fog offset, undoing what SetDraggableCameraBounds and SetCameraPos changed.
        EventSys.Instance.AddHander(EEventType.UI_Msg_ResetExpeditionWindowPos, (eventId, param1, param2) =>
        {
            m_draggableCamera.transform.localPosition = m_dcamOrgPos;
            m_dcamBound.width = (int)m_orgBoundWidth;
            m_dcamBound.transform.localPosition = new Vector3(m_orgBoundX, m_dcamBound.transform.localPosition.y, m_dcamBound.transform.localPosition.z);
            m_lastOff = 0f;
        });
    }

    private void CreateBtnGroup()
    {
        m_btnGroup = new TortaDorButtonGroup(GetTrans("yeqian"));
        // Each tab child gets text ID 108201 + its 1-based position, so the first child uses
        // 108202 and the second 108203.
        for (int i = 0; i < GetTrans("yeqian").childCount; i++)
        {
            Transform child = GetTrans("yeqian").GetChild(i);
            int id = i + 1;
            SetLabel(child, TextData.GetText(108201 + id));
        }
    }
    /// <summary>
    /// m_isPassCommon controls which tabs look unavailable: 0 grays tabs 2 and 3, 1 grays only tab
    /// 3, 2 grays neither. For each of the three map types the tab highlight and bottom bar are
    /// refreshed the same way; any other m_isPassCommon value leaves the gray state and bar as they
    /// were after the first ShowBtn_unselect.
    /// </summary>
    private void InitGuoGuanZhanJiangBtn()
    {
        ShowBtn_unselect();
        if (ExpeditionSys.Instance.m_isPassCommon == 0)
        {
            SetGray(GetTrans("yeqian2"), true);
            SetGray(GetTrans("yeqian3"), true);
            if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.Normal)
            {
                ShowBtn_unselect();
                ShowBtn_below();
            }
            else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.XiuLuo)
            {
                ShowBtn_unselect();
                ShowBtn_below();
            }
            else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.DiYu)
            {
                ShowBtn_unselect();
                ShowBtn_below();
            }
        }
        else if (ExpeditionSys.Instance.m_isPassCommon == 1)
        {
            SetGray(GetTrans("yeqian2"), false);
            SetGray(GetTrans("yeqian3"), true);
            if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.Normal)
            {
                ShowBtn_unselect();
                ShowBtn_below();
            }
            else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.XiuLuo)
            {
                ShowBtn_unselect();
                ShowBtn_below();
            }
            else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.DiYu)
            {
                ShowBtn_unselect();
                ShowBtn_below();
            }
        }
        else if (ExpeditionSys.Instance.m_isPassCommon == 2)
        {
            SetGray(GetTrans("yeqian2"), false);
            SetGray(GetTrans("yeqian3"), false);
            if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.Normal)
            {
                ShowBtn_unselect();
                ShowBtn_below();
            }
            else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.XiuLuo)
            {
                ShowBtn_unselect();
                ShowBtn_below();
            }
            else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.DiYu)
            {
                ShowBtn_unselect();
                ShowBtn_below();
            }
        }
    }
    void OnSweepFinished(EEventType eventId, object param1, object param2)
    {

    }

    void GetPicWidth()
    {
        Transform level = GetTrans(GetTrans("level_boss"), "Level1");
        UISprite pic = GetTrans(GetTrans(level, "bg_shadow"), "pic").GetComponent<UISprite>();
        Transform cloud1 = GetTrans("cloud2");
        UITexture cloudTex = cloud1.GetComponent<UITexture>();
        m_cloudWidth3_4 = cloudTex.width * 0.75f;
    }
    void CalcMaxBound()
    {
        // Bounds are relative to the grid's children.
        m_maxBound = NGUIMath.CalculateRelativeWidgetBounds(GetTrans(GetTrans("scrollview"), "grid"));
        // 为了可以向左右滑到底
        m_maxBound.size = new Vector3(m_maxBound.size.x + TortaDorWindowMgr.Instance.GetIphoneXOffset() * 2, m_maxBound.size.y, m_maxBound.size.z);
    }
    void SetDCamData()
    {
        UIWidget container = GetTrans(GetTrans("bound"), "Container").GetComponent<UIWidget>();
        m_orgBoundWidth = container.width;
        m_orgBoundX = GetTrans(GetTrans("bound"), "Container").localPosition.x;
        m_dcamOrgPos = new Vector3(m_draggableCamera.transform.localPosition.x, m_draggableCamera.transform.localPosition.y, m_draggableCamera.transform.localPosition.z);
    }
    void SetDraggableCameraBounds()
    {
        // The bound widget takes the widened bounds' center and its width cut to an int, for
        // example 3088.6 becomes 3088.
        m_dcamBound.transform.localPosition = m_maxBound.center;
        m_dcamBound.width = (int)m_maxBound.size.x;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // A click that CheckBtnCanClick rejects is dropped before the base handler runs.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "btn_checkout":
                OnRuleBtnClicked();
                break;
            case "btn_store":
                OnShopBtnClicked();
                break;
            case "reset":
                OnRefreshBtnClicked();
                break;
            case "saodangbtn":
                HandleSaoDang();
                break;
            case "yeqian1":
                SelectCommon();
                break;
            case "yeqian2":
                SelectXiuluo();
                break;
            case "yeqian3":
                SelectDiYu();
                break;
            // back_btn is matched so it does not fall into OnBtnClicked; the base handler already
            // received it.
            case "back_btn": break;
            default:
                // Any other name goes to OnBtnClicked, which only reacts to level and box nodes
                // named LevelN.
                OnBtnClicked(gb);
                break;
        }

    }

    void ShowBtn_unselect()
    {
        var tabRoot = GetTrans("yeqian");
        // Tabs are found by the names yeqian1, yeqian2 and so on, up to the child count of the tab
        // root. Tabs past the configured count are hidden; for example, with a count of 2, yeqian3
        // is hidden. The tab whose number equals the current map type's integer value hides its
        // btn_unselect overlay, which marks it as selected.
        for (int i = 1; i <= tabRoot.childCount; i++)
        {
            Transform tabTrans = GetTrans("yeqian" + i.ToString());
            if (i <= (int)ConstantsData.GetValue(80062))
            {
                SetActive(tabTrans, true);
                if (i == (int)ExpeditionSys.Instance.m_currentMapType)
                {
                    SetActive(GetTrans(tabTrans, "btn_unselect"), false);
                }
                else
                {
                    SetActive(GetTrans(tabTrans, "btn_unselect"), true);
                }
            }
            else
            {
                SetActive(tabTrans, false);
            }
        }
    }
    void ShowBtn_below()
    {
        // Only the Normal map type shows the reset count, reset button and background, with the
        // sweep button under the same level-or-VIP rule as InitWindowSelf; XiuLuo and DiYu hide
        // all four, and any other type leaves them untouched.
        if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.Normal)
        {
            SetActive(GetTrans(GetTrans("btn_below"), "label_left"), true);
            SetActive(GetTrans(GetTrans("btn_below"), "reset"), true);
            SetActive(GetTrans(GetTrans("btn_below"), "bg_2"), true);
            SetActive(GetTrans(GetTrans("btn_below"), "saodangbtn"), CAccMgr.Instance.Level >= ConstantsData.GetValue(80046) || VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80037));
        }
        else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.XiuLuo || ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.DiYu)
        {
            SetActive(GetTrans(GetTrans("btn_below"), "label_left"), false);
            SetActive(GetTrans(GetTrans("btn_below"), "reset"), false);
            SetActive(GetTrans(GetTrans("btn_below"), "bg_2"), false);
            SetActive(GetTrans(GetTrans("btn_below"), "saodangbtn"), false);
        }
    }
    private void SelectCommon()
    {
        // The type is set locally first so the tabs and bar update at once; the map itself is
        // redrawn only once SwitchDiffult calls back.
        ExpeditionSys.Instance.m_currentMapType = ExpeditionSys.MapType.Normal;
        ShowBtn_unselect();
        ShowBtn_below();
        ExpeditionSys.Instance.SwitchDiffult(ExpeditionSys.MapType.Normal, () =>
        {
            ExpeditionSys.Instance.SetCurBattleInfo();
            RefreshWindow(true);
        });

    }
    private void SelectXiuluo()
    {
        // XiuLuo opens only when the best passed map ID is at least 15; otherwise a tip is shown
        // and nothing changes. Unlike SelectCommon, the window is redrawn at once with the new
        // type and again when SwitchDiffult calls back.
        if (ExpeditionSys.Instance.m_activityData.history_passed_mapID >= 15)
        {
            ExpeditionSys.Instance.m_currentMapType = ExpeditionSys.MapType.XiuLuo;
            ShowBtn_unselect();
            ShowBtn_below();
            ExpeditionSys.Instance.SetCurBattleInfo();
            RefreshWindow(true);
            ExpeditionSys.Instance.SwitchDiffult(ExpeditionSys.MapType.XiuLuo, () =>
            {
                ExpeditionSys.Instance.SetCurBattleInfo();
                RefreshWindow(true);
            });
        }
        else
        {
            WindowRoot.ShowTips(TextData.GetText(193815));
        }

    }
    private void SelectDiYu()
    {
        // DiYu requires m_isPassCommon to be 2, the same value at which InitGuoGuanZhanJiangBtn
        // stops graying tab 3.
        if (ExpeditionSys.Instance.m_isPassCommon == 2)
        {
            ExpeditionSys.Instance.m_currentMapType = ExpeditionSys.MapType.DiYu;
            ShowBtn_unselect();
            ShowBtn_below();
            ExpeditionSys.Instance.SetCurBattleInfo();
            RefreshWindow(true);
            ExpeditionSys.Instance.SwitchDiffult(ExpeditionSys.MapType.DiYu, () =>
            {
                ExpeditionSys.Instance.SetCurBattleInfo();
                RefreshWindow(true);
            });
        }
        else
        {
            WindowRoot.ShowTips(TextData.GetText(193822));
        }
    }
    override protected void HandleBackBtn()
    {
        // Back runs InitWindow with open set to false, which only resets the camera and calls the
        // base close path.
        InitWindow(false);

    }
    void OnBtnClicked(GameObject go)
    {
        int index = -1;

        // Names must be Level followed by digits; Level7 gives 7, while Level alone or LevelX
        // returns before any action. The parent node decides whether the slot is a boss or a
        // reward box.
        if (!go.name.Contains("Level") || go.name.Length <= 5)
            return;
        if (go.name.Length > 5 && !int.TryParse(go.name.Substring(5), out index))
        {
            return;
        }
        if (go.transform.parent.name == "level_boss")
        {
            OnLevelClicked(index);
        }
        else if (go.transform.parent.name == "level_pricebox")
        {
            OnTreasureClicked(index);
        }
    }
    void OnLevelClicked(int level)
    {
        // Slot to global map ID: with a type value of 2 and getMaxLevel of 15, slot 3 becomes 15 +
        // 3 = 18.
        level = ((int)ExpeditionSys.Instance.m_currentMapType - 1) * ExpeditionSys.Instance.getMaxLevel() + level;
        ExpeditionSys.Instance.OnLevelBtnClicked(level);
    }
    void OnTreasureClicked(int level)
    {
        level = ((int)ExpeditionSys.Instance.m_currentMapType - 1) * ExpeditionSys.Instance.getMaxLevel() + level;
        tortador.ExpeditionMap map = GetLevelData(level);
        // Skips slots with no map data, and the current map when its reward status is non-zero.
        if ((((level == m_curMapID) && (map != null) && (map.rewardStatus != 0)) || (map == null)))
        {
            return;
        }
        // The reward request is sent and the box effect starts right away, without waiting for the
        // reply; the reply redraws without moving the camera.
        ExpeditionSys.Instance.ReqReward(level, new NetMsgCallBack((tortador.SCPackage msg) =>
        {
            RefreshWindow(false);
        }));
        InitFXPrefab(level);
    }
    private void InitFXPrefab(int level)
    {
        // The global ID is turned back into a slot so the LevelN node can be found. The effect
        // plays only while ExpeditionSys.isPlay is set, and clearing the flag at the end stops a
        // second call from replaying it until something sets it again.
        level = ExpeditionSys.Instance.CoverMapIDToIndex(level);
        if (!ExpeditionSys.isPlay)
            return;
        Transform boss_pos = GetTrans("Level" + level);
        Transform FX_box = GetTrans("BoxFX");
        Transform FX_rao = GetTrans("RaoFX");
        SetActive(FX_rao, false);

        FX_box.position = boss_pos.position;
        SetActive(FX_box, true);
        GetTrans(boss_pos, "box_lock").GetComponent<Animation>().enabled = false;
        // BoxFX is hidden again by a timer two seconds later.
        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
        {
            SetActive(FX_box, false);
        }), 2f);

        ExpeditionSys.isPlay = false;
    }
    void ShowGoldTips(GameObject go, bool press)
    {
        // Bound only to reward box nodes as their press handler, so the name is assumed to be
        // LevelN; int.Parse throws on any other suffix.
        int index = int.Parse(go.name.Substring(5));
        int mapID = ExpeditionSys.Instance.CoverIndexToMapID(index);
        Transform tips = GetTrans(GetTrans("scrollview"), "tips");
        if (press)
        {
            zenrelin.Guowuguan res = (zenrelin.Guowuguan)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuowuguanList>(mapID);
            // Gold is player level × gold2 + gold1; for example, level 30 with gold2 10 and gold1
            // 100 shows 400.
            int gold = (int)CPlayer.GetSelf().m_level * res.gold2 + res.gold1;
            SetActive(tips, true);
            Transform goldlable = GetTrans(tips, "goldlabel");
            SetLabel(goldlable, gold);
            string levelNodeName = "Level" + index;
            Transform priceBox = GetTrans(GetTrans("level_pricebox"), levelNodeName);
            UISprite bg = GetTrans(tips, "bg").GetComponent<UISprite>();
            UISprite box = GetTrans(priceBox, "box_open").GetComponent<UISprite>();
            // Places the tip over the box: x moves left by half the tip width and right by half
            // the box width, y moves up by both half heights. With the box at x 200, tip width 180
            // and box width 60, x is 200 − 90 + 30 = 140.
            float dx = priceBox.localPosition.x - bg.width / 2 + box.width / 2;
            float dy = priceBox.localPosition.y + bg.height / 2 + box.height / 2;
            tips.localPosition = new Vector3(dx, dy, tips.localPosition.z);
        }
        else
        {
            SetActive(tips, false);
        }
    }
    /// <summary>
    /// needSetPos decides whether a change in the startable level also moves the camera and fog; if
    /// the level is unchanged, only the view is redrawn. The drag bounds are reset at the end on
    /// every path that has data.
    /// </summary>
    public void RefreshWindow(bool needSetPos)
    {
        SetActive(m_arrow, false);
        Camera windowCam = m_cameraStruct.m_camera;


        m_heroRootAnchor.uiCamera = windowCam;
        m_backBtnAnchor.uiCamera = windowCam;
        SetHeroIcon();
        ExpeditionSys sys = ExpeditionSys.Instance;
        m_data = sys.m_activityData;
        if (null == m_data)
        {
            return;
        }
        // The startable level from ExpeditionSys, compared with the level the window last placed.
        int mapID = sys.GetCanStartLevel();
        if (mapID != m_curMapID)
        {
            if (needSetPos)
            {
                // First placement: SetBattleFog must run while m_curMapID is still 0, so it snaps
                // the fog in place measured from Level1. SetCameraPos then reads the new
                // m_curMapID.
                if (m_curMapID == 0)
                {
                    SetBattleFog(mapID);
                    SetDraggableCameraBounds();
                    m_curMapID = mapID;
                    SetCameraPos();
                    RefreshWindow();
                }
                else
                {
                    // Later moves: the camera moves at once, and the fog is started one second
                    // later, when m_curMapID is already the new ID, so SetBattleFog tweens it one
                    // step from the previous slot.
                    SetDraggableCameraBounds();
                    m_curMapID = mapID;
                    SetCameraPos();
                    RefreshWindow();
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        SetBattleFog(mapID);
                    }, 1);
                }

            }
            else
            {
                // The ID is tracked without moving anything.
                m_curMapID = mapID;
                RefreshWindow();
            }
        }
        else
        {
            RefreshWindow();
        }
        SetDraggableCameraBounds();
    }
    void RefreshWindow()
    {
        // Reset label shows 1 − reset times used, so 0 used shows 1 and 1 used shows 0. IsME
        // builds it by concatenation; the other layouts use the shared builder, which label_left
        // reads before the builder is reused below for the item count. Arabic puts the number
        // before the colon and text; other languages put the text first.
        m_itemNum = ExpeditionSys.Instance.GetItemNum();
        string current = "";
        if (LocalSys.Instance.IsME)
            current = "[f6b202]" + (1 - ExpeditionSys.Instance.GetCurrentResetTimes()) + "[ffe1ad]" + ":" + TextData.GetText(1106);
        else if (LocalSys.Instance.IsArab)
        {
            CommonStringBuilder.Append("[f6b202]", true);
            CommonStringBuilder.Append(1 - ExpeditionSys.Instance.GetCurrentResetTimes(), false);
            CommonStringBuilder.Append("[ffe1ad]", false);
            CommonStringBuilder.Append(":", false);
            CommonStringBuilder.Append(TextData.GetText(1106), false);
        }
        else
        {
            CommonStringBuilder.Append("[ffe1ad]", true);
            CommonStringBuilder.Append(TextData.GetText(1106), false);
            CommonStringBuilder.Append(":", false);
            CommonStringBuilder.Append("[f6b202]", false);
            CommonStringBuilder.Append(1 - ExpeditionSys.Instance.GetCurrentResetTimes(), false);
        }
        if (LocalSys.Instance.IsME)
            SetLabel(GetTrans(GetTrans("btn_below"), "label_left"), current);
        else
            SetLabel(GetTrans(GetTrans("btn_below"), "label_left"), CommonStringBuilder.GetString());
        SetFillSprite(GetTrans(GetTrans("HPRoot"), "HPValue"), ExpeditionSys.Instance.GetCurrentHP());
        // Rage fill is current rage over the configured maximum; the full-rage effects turn on
        // only above 1, for example 150 over 100 gives 1.5.
        float numMP = ExpeditionSys.Instance.GetCurrentUnique() / ConstantsData.GetValue(EnumConstants.EC_MaxRageValue);
        SetFillSprite(GetTrans(GetTrans("MPRoot"), "MPValue1"), numMP);
        if (numMP <= 1)
        {
            SetActive(GetTrans("fx_nuqiman1"), false);
            SetActive(GetTrans("fx_nuqiman2"), false);
        }
        else
        {
            SetActive(GetTrans("fx_nuqiman1"), true);
            SetActive(GetTrans("fx_nuqiman2"), true);
        }

        // Same ordering rule as the reset label: Arabic puts the count before the colon and text.
        if (LocalSys.Instance.IsArab)
        {
            CommonStringBuilder.Append("[ffe1ad]", true);
            CommonStringBuilder.Append(m_itemNum, false);
            CommonStringBuilder.Append(":", false);
            CommonStringBuilder.Append(TextData.GetText(1109), false);
        }
        else
        {
            CommonStringBuilder.Append("[ffe1ad]", true);
            CommonStringBuilder.Append(TextData.GetText(1109), false);
            CommonStringBuilder.Append(":", false);
            CommonStringBuilder.Append(m_itemNum, false);
        }
        SetLabel(GetTrans(GetTrans("btn_below"), "label_reword"), CommonStringBuilder.GetString());
        // The currency icon comes from the first coin ID of the expedition store's shop data.
        StoreSys.Store store = StoreSys.Instance.GetStoreByType(StoreSys.EnumStoreType.EST_Expedtion);
        zenrelin.ResItem item = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(store.m_shop.coinid[0]);
        LoadIcon(GetTrans("ico_currency_has"), item.icon1);

        //bottom
        Transform cloud = GetTrans(GetTrans("cloudbg"), "bottom");
        // The cloud anchors and the bottom bar anchor are pointed at the window camera on each
        // redraw, like the hero and back anchors in RefreshWindow(bool).
        UIAnchor anchor = cloud.GetComponent<UIAnchor>();
        anchor.uiCamera = this.m_cameraStruct.m_camera;

        //top
        Transform cloud1 = GetTrans(GetTrans("cloudbg"), "top");
        UIAnchor anchor1 = cloud1.GetComponent<UIAnchor>();
        anchor1.uiCamera = this.m_cameraStruct.m_camera;
        if (GetTrans("btn_below") != null)
        {
            Transform trans_2 = GetTrans("btn_below");
            UIAnchor anchor2 = trans_2.GetComponent<UIAnchor>();
            anchor2.uiCamera = this.m_cameraStruct.m_camera;
        }

        // Arrow state is cleared before the slots are visited. RefreshLevel sets it so that the
        // last claimable box wins; when there is no box, the current level gets the arrow.
        m_isCurBox = false;
        m_arrowTarget = null;
        // Fifteen slots are drawn, and each slot maps to the global ID (type − 1) × getMaxLevel +
        // slot; slots with no map data are drawn as not reached.
        for (int i = 0; i < 15; ++i)
        {
            int levelID = ((int)ExpeditionSys.Instance.m_currentMapType - 1) * ExpeditionSys.Instance.getMaxLevel() + i + 1;
            tortador.ExpeditionMap map = GetLevelData(levelID);
            if (!NullUtil.IsNull(map))
            {
                RefreshLevel(i + 1, m_curMapID, map);
            }
            else
            {
                RefreshLevel(i + 1, m_curMapID, null);
            }
        }
        if (m_arrowTarget != null)
        {
            // The arrow is re-parented under its target and offset by (−15, 50) in the target's
            // local space.
            m_arrow.transform.parent = m_arrowTarget.transform;
            m_arrow.transform.localPosition = new Vector3(-15, 50, 0);
            SetActive(m_arrow, true);  // 判断箭头表现
        }
        // The cloud node is left hidden after every redraw.
        Transform cloudpic = GetTrans(GetTrans("scrollview"), "cloud");
        SetActive(cloudpic, false);
    }
    private void SetCameraPos()
    {
        int maxLv = ExpeditionSys.Instance.getMaxLevel();
        // Global ID to slot: with getMaxLevel 15, ID 18 gives 18 − (17 / 15) × 15 = 3, and ID 15
        // gives 15 − 0 = 15.
        int lv = m_curMapID - (m_curMapID - 1) / maxLv * maxLv;
        string levelNodeName = "Level" + lv;
        Transform finterface = GetTrans(GetTrans("level_boss"), levelNodeName);
        // Levels left of the origin put the camera at x 0; otherwise it is centred on the level's
        // x, and y and z are kept.
        if (finterface.localPosition.x < 0)
        {
            m_draggableCamera.transform.localPosition = new Vector3(0, m_draggableCamera.transform.localPosition.y, m_draggableCamera.transform.localPosition.z);
        }
        else
        {
            m_draggableCamera.transform.localPosition = new Vector3(finterface.localPosition.x, m_draggableCamera.transform.localPosition.y, m_draggableCamera.transform.localPosition.z);
        }
    }
    /// <summary>
    /// Returns ExpeditionSys data for a global map ID, which may be null for levels not reached.
    /// </summary>
    tortador.ExpeditionMap GetLevelData(int levelID)
    {
        tortador.ExpeditionMap map = ExpeditionSys.Instance.GetMapDataByID(levelID);
        return map;
    }

    /// <summary>
    /// index is a slot from 1 up, curMapID a global ID, and map is null for slots without data. The
    /// first block drives the ring effect, the middle draws the boss and box for reached or
    /// unreached slots, and the last block re-enables the gold tip on the current slot's box.
    /// </summary>
    private void RefreshLevel(int index, int curMapID = 0, tortador.ExpeditionMap map = null)
    {
        if (!NullUtil.IsNull(map))
        {
            string strFX = "Level" + index;

            Transform pos = GetTrans(strFX);
            Transform FX_rao = GetTrans("RaoFX");
            // Completed with the reward unclaimed: the one shared RaoFX moves onto this slot and
            // the lock animation plays. Any other slot with data hides RaoFX, so later slots in
            // the loop affect where it ends up.
            if (map.rewardStatus == 0 && map.status == 1)
            {
                FX_rao.position = pos.position;
                SetActive(FX_rao, true);
                GetTrans(pos, "box_lock").GetComponent<Animation>().enabled = true;
            }
            else
            {
                SetActive(FX_rao, false);
                GetTrans(pos, "box_lock").GetComponent<Animation>().enabled = false;
            }
        }
        string levelNodeName = "Level" + index;
        Transform levelTrans = GetTrans(GetTrans("level_boss"), levelNodeName);
        Transform labelTrans = GetTrans(levelTrans, "label_title");
        // The title row is looked up by slot index, not by global map ID.
        zenrelin.Guowuguan guoguanRes = (zenrelin.Guowuguan)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuowuguanList>(index);
        SetLabel(labelTrans, guoguanRes.name);
        Transform pic = GetTrans(GetTrans(levelTrans, "bg_shadow"), "pic");

        Transform boxTrans = GetTrans(GetTrans("level_pricebox"), levelNodeName);

        Transform line1 = GetTrans(GetTrans("grid"), "page1");
        Transform line = GetTrans(GetTrans(line1, "line"), "line" + index);
        Transform frame_head = GetTrans(levelTrans, "frame_head");

        Transform mark = GetTrans(GetTrans(levelTrans, "bg_shadow"), "mark");

        SetActive(GetTrans(levelTrans, "blk"), false);
        if (!NullUtil.IsNull(map))
        {

            // Only the current level not yet beaten is lit and clickable with the player's head;
            // every other slot with data shows its boss grayed with a mark and takes no clicks.
            if (map.mapID == curMapID && map.status == 0)
            {
                // 变亮
                SetBossImg(1, levelTrans, map);
                SetGray(pic, false);
                SetGray(frame_head, false);
                EnableBoxCollider(levelTrans, true);
                setLineColor(line, false);
                SetActive(mark, false);


                if (!m_isCurBox) m_arrowTarget = levelTrans;
            }
            else
            {
                // 未领取变灰
                SetActive(GetTrans(levelTrans, "frame_head"), false);
                SetBossImg(2, levelTrans, map);
                SetGray(pic, true);
                SetGray(frame_head, true);
                EnableBoxCollider(levelTrans, false);
                setLineColor(line, true);
                SetActive(mark, true);
            }

            // 宝箱状态
            if (map.rewardStatus == 0)
            {
                // Reward status 0 shows the locked box and 1 the open box; other values leave both
                // as they were.
                ShowTreasure(ref boxTrans, false);
            }
            else if (map.rewardStatus == 1)
            {
                ShowTreasure(ref boxTrans, true);
            }
            // A beaten level's box is coloured; it is clickable and takes the arrow (with
            // m_isCurBox set) only while its reward is unclaimed, and its gold tip handler is
            // removed either way.
            if (map.status == 1)
            {
                // 讨伐完成
                if (map.rewardStatus == 0)
                {
                    {
                        EnableBoxCollider(boxTrans, true);
                        m_arrowTarget = boxTrans;
                        m_isCurBox = true;
                        UIEventListener.Get(boxTrans.gameObject).onPress = null;
                    }
                }
                else
                {
                    EnableBoxCollider(boxTrans, false);
                    UIEventListener.Get(boxTrans.gameObject).onPress = null;
                }
                SetGray(GetTrans(boxTrans, "tray"), false);
                SetGray(GetTrans(boxTrans, "box_open"), false);
                SetGray(GetTrans(boxTrans, "box_lock"), false);
            }
            else if (map.status == 0)
            {
                // An unbeaten level's box is grayed and disabled here, but the last block turns it
                // back on for the current slot.
                EnableBoxCollider(boxTrans, false);
                SetGray(GetTrans(boxTrans, "tray"), true);
                SetGray(GetTrans(boxTrans, "box_open"), true);
                SetGray(GetTrans(boxTrans, "box_lock"), true);
            }
        }
        else
        {
            // No data means not reached: the box shows the locked image, grayed, and its press
            // opens the gold tip. The current slot still shows the player head lit and clickable;
            // any other slot shows the unknown head.
            EnableBoxCollider(boxTrans, true);
            UIEventListener.Get(boxTrans.gameObject).onPress = ShowGoldTips;
            setLineColor(line, false);
            ShowTreasure(ref boxTrans, false);
            SetGray(GetTrans(boxTrans, "tray"), true);
            SetGray(GetTrans(boxTrans, "box_open"), true);
            SetGray(GetTrans(boxTrans, "box_lock"), true);
            // Here index is a slot, compared against curMapID converted to its slot.
            if (index == ExpeditionSys.Instance.CoverMapIDToIndex(curMapID))
            {
                SetActive(GetTrans(levelTrans, "frame_head"), false);
                SetBossImg(1, levelTrans, map);
                SetGray(pic, false);
                SetGray(frame_head, false);
                EnableBoxCollider(levelTrans, true);
                SetActive(mark, false);
                if (!m_isCurBox)
                    m_arrowTarget = levelTrans;
            }
            else
            {
                SetActive(GetTrans(levelTrans, "frame_head"), true);
                SetBossImg(0, levelTrans, map);
                SetGray(pic, true);
                SetGray(frame_head, true);
                EnableBoxCollider(levelTrans, false);
                SetActive(mark, false);
            }

        }
        // For the current slot, when it has no data or is not yet beaten, the box collider and
        // gold tip handler are set again after the blocks above.
        if (index == ExpeditionSys.Instance.CoverMapIDToIndex(curMapID))
        {
            if (NullUtil.IsNull(map) || map.status == 0)
            {
                {
                    EnableBoxCollider(boxTrans, true);
                    UIEventListener.Get(boxTrans.gameObject).onPress = ShowGoldTips;
                }


            }

        }


    }
    private void SetBossImg(int state, Transform levelTrans, tortador.ExpeditionMap map)
    {
        Transform head = GetTrans(levelTrans, "frame_head");
        Transform imgTrans = GetTrans(head, "ico_head");
        Transform unkown = GetTrans(head, "unkown");
        // state 0 lock, 1 player, 2 boss
        if (state == 0)
        {
            // Lock state shows the unknown placeholder in place of a head.
            SetActive(head, true);
            SetActive(imgTrans, false);
            SetActive(unkown, true);
        }
        else if (state == 1)
        {
            SetActive(head, true);
            SetActive(unkown, false);
            SetActive(imgTrans, true);
            ExpeditionSys sys = ExpeditionSys.Instance;
            tortador.ExpeditionOpponent enemy = sys.GetOpponent();
            // With an opponent, its avatar head is loaded; without one, the first player monster's
            // head is used, and an empty or null list hides the icon and logs an error.
            if (NullUtil.IsNull(enemy))
            {
                List<MonsterData> monsterList = sys.GetPlayerMonster();
                if (monsterList == null || monsterList.Count <= 0)
                {
                    SetActive(GetTrans(head, "ico_head"), false);
                    CDebug.LogError("player monster null");
                    return;
                }
                var monster = monsterList[0];
                SetSprite(imgTrans, monster.m_head);
            }
            else
            {
                LoadIcon(imgTrans, GetHeadByAvatar(enemy.basicInfo.avtar));
            }
        }
        else if (state == 2)
        {
            SetActive(head, true);
            SetActive(unkown, false);
            SetActive(imgTrans, true);
            if (NullUtil.IsNull(map))
            {
                CDebug.LogWarning("map data null");
                return;
            }
            zenrelin.Guowuguan res = (zenrelin.Guowuguan)ResourceSys.Instance.GetEntry<zenrelin.ResGuowuguanList>(map.mapID);
            // A positive peopleNum in the map's table row means map.face is an avatar ID;
            // otherwise it is a monster ID, and a missing monster row logs an error and leaves the
            // icon as it was.
            if (res.peopleNum > 0)
            {
                LoadIcon(imgTrans, GetHeadByAvatar(map.face));
            }
            else
            {
                zenrelin.ResMonster monster = ResourceSys.Instance.GetEntry<zenrelin.ResMonsterList>(map.face) as zenrelin.ResMonster;
                if (null == monster)
                {
                    CDebug.LogError("no this monster");
                    return;
                }
                SetSprite(imgTrans, monster.head);
            }
        }
    }
    /// <summary>
    /// Assumes the node carries a BoxCollider; GetComponent returns null otherwise and the
    /// assignment throws.
    /// </summary>
    private void EnableBoxCollider(Transform trans, bool enable)
    {
        BoxCollider bc = trans.GetComponent<BoxCollider>();
        bc.enabled = enable;
    }
    public void setColor(Transform trans, bool isOpen)
    {
        UIWidget wd = trans.GetComponent<UIWidget>();
        if (isOpen)
        {
            // isOpen true fades the widget to 0.3 alpha; false makes it opaque.
            wd.alpha = 0.3f;
        }
        else
        {
            wd.alpha = 1;
        }

    }
    private void ShowTreasure(ref Transform trans, bool show)
    {
        Transform boxOpen = GetTrans(trans, "box_open");
        Transform boxLock = GetTrans(trans, "box_lock");
        // Open and locked images are shown as opposites, so exactly one is active.
        SetActive(boxOpen, show);
        SetActive(boxLock, !show);
    }
    public void setLineColor(Transform trans, bool isOpen)
    {
        // Colours the line widget and its direct children, not deeper descendants.
        setLineColor_(trans, isOpen);
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform t = trans.GetChild(i);
            setLineColor_(t, isOpen);
        }

    }
    public void setLineColor_(Transform trans, bool isOpen)
    {
        UIWidget wd = trans.GetComponent<UIWidget>();

        // isOpen true gives white at full alpha; false gives black at half alpha. RefreshLevel
        // passes true for passed slots and false for the current and unreached ones.
        if (isOpen)
        {
            wd.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
            wd.alpha = 1;
        }
        else
        {
            wd.color = new Color(0 / 255f, 0 / 255f, 0 / 255f);
            wd.alpha = 0.5f;
        }
    }
    void SetBattleFog(int level)
    {
        Transform cloud = GetTrans(GetTrans("scrollview"), "cloud");
        // Past level 15 the fog is hidden; below level 2 it goes back to its original x without
        // animation.
        if (level > 15)
        {
            SetActive(cloud, false);
            return;
        }

        Vector3 pos = cloud.localPosition;
        if (level < 2)
        {
            pos.x = m_origcloudpos;
            cloud.localPosition = pos;
            return;
        }

        // First placement snaps the fog by the x distance from Level1 to the target; for example,
        // Level1 at 0 and Level4 at 600 adds 600. Later calls add one step, from the previous
        // level to the target, to the current position and tween over one second.
        if (m_curMapID == 0)
        {
            string levelNodeName = "Level1";

            Transform frontLevel = GetTrans(GetTrans("level_boss"), levelNodeName);
            levelNodeName = "Level" + level;
            Transform targetLevel = GetTrans(GetTrans("level_boss"), levelNodeName);
            m_lastOff = targetLevel.localPosition.x - frontLevel.localPosition.x;
            pos.x += m_lastOff;
            cloud.localPosition = pos;
        }
        else
        {
            string levelNodeName = "Level" + (level - 1);
            Transform frontLevel = GetTrans(GetTrans("level_boss"), levelNodeName);
            levelNodeName = "Level" + level;
            Transform targetLevel = GetTrans(GetTrans("level_boss"), levelNodeName);
            m_lastOff = targetLevel.localPosition.x - frontLevel.localPosition.x;
            pos.x += m_lastOff;
            TweenPosition.Begin(cloud.gameObject, 1f, pos);
        }
        // The positioned paths end with the cloud inactive.
        SetActive(cloud, false);
    }
    private void SetHeroIcon()
    {
        LoadIcon(GetTrans("heroIocn"), GetHeadByAvatar(-1));
    }
    #region Button Handlers

    private void OnShopBtnClicked()
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.ShopPayUpdateReq = new tortador.CSShopPayUpdateReq();
        body.ShopPayUpdateReq.shopid = StoreSys.Instance.GetStoreID(StoreSys.EnumStoreType.EST_Expedtion);
        body.ShopPayUpdateReq.ispay_update = false;
        // If the store still needs data, it opens only after a successful update reply, with
        // ispay_update false; a failed reply opens nothing. Otherwise the store opens at once.
        if (StoreSys.Instance.CheckNeedInitData(StoreSys.EnumStoreType.EST_Expedtion))
            CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CMD_SHOP_UPDATEREQ, body, new NetMsgCallBack(msg =>
              {
                  if (msg.head.errno == tortador.ErrorCode.eErrorCode_Success)
                  {
                      StoreSys.Instance.InitData(StoreSys.EnumStoreType.EST_Expedtion, msg.body.ShopPayUpdateRsp.shop);
                      TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, 5, "");
                  }
              }));
        else
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, 5, "");
    }
    private void OnRuleBtnClicked()
    {
        // The help window's static title, content and alignment are set before the window is
        // opened.
        HandleHelpInfoWindow.m_title = TextData.GetText(62207);
        HandleHelpInfoWindow.m_content = TextData.GetText(62208);
        HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true, 0, "");
    }
    private void OnRefreshBtnClicked()
    {
        // After a reset the window is redrawn with repositioning allowed.
        ExpeditionSys.Instance.ResetData(new NetMsgCallBack(msg =>
        {
            RefreshWindow(true);
        }));
    }
    private void HandleSaoDang()
    {
        GameRoot.GetGameSystem<ExpeditionSys>().GetActivityData();
        int maxlevek = ExpeditionSys.Instance.getMaxLevel();
        // When the current map list reaches the last level and that level is beaten, an error tip
        // is shown and no sweep is offered.
        if (ExpeditionSys.Instance.GetCurrentMaps().maps.Count >= maxlevek && ExpeditionSys.Instance.GetCurrentMaps().maps[maxlevek - 1].status == 1)
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(400079);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
            return;
        }
        int expeditionLevel = GameRoot.GetGameSystem<ExpeditionSys>().GetMonsterLevelOff() + 1;
        Item sweepItem = PackSys.CreateInstance().GetItem(40062);
        // With sweep items owned, the confirm text shows how many; without them it shows the cost,
        // (monster level offset + 1) × the configured unit, so an offset of 4 costs five units.
        // The request is sent only from the confirm button's callback.
        if (sweepItem.m_own > 0)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(62306, sweepItem.m_own.ToString());
        }
        else
        {
            int sweepCost = expeditionLevel * (int)ConstantsData.GetValue(80050);
            HandleErrorWindow.m_contentStr = TextData.GetText(62305, sweepCost.ToString());
        }
        HandleErrorWindow.m_okCallBack = HandleSaoDangReq;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1, "");
    }

    /// <summary>
    /// Matches the confirm window's callback signature and ignores both parameters.
    /// </summary>
    void HandleSaoDangReq(object param1 = null, object param2 = null)
    {
        sendSaoDangReq();
    }

    void sendSaoDangReq()
    {
        tortador.CSPackageBody req = new tortador.CSPackageBody();
        req.expeditionSweepReq = new tortador.CSExpeditionSweepReq();
        // Always requests sweep for map type 1. A reply missing its message, body or sweep
        // response is ignored; otherwise the result is stored, red points are rechecked and the
        // sweep result window opens.
        req.expeditionSweepReq.map_type = 1;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CMD_EXPEDITION_SWEEP_REQ, req, msg =>
        {
            if (null != msg && null != msg.body && null != msg.body.expeditionSweepRsp)
            {
                ExpeditionSys.Instance.saveSaoDangExpeditionData(msg.body.expeditionSweepRsp);
                ExpeditionSys.Instance.CheckRedPoint();
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guoguan_saodang_ui_window, true, 0, "");
            }
        }, null, true, false, true);
    }


    #endregion
}
