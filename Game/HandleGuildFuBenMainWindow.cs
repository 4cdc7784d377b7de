/*
 * Shows the guild dungeon chapter-selection screen as a vertical grid of chapter items, three per
 * row, each with city slots that are locked, greyed or opened according to guild level and
 * per-city status from GuildSys. Opening the window runs a two-step coroutine that shows the roots
 * and top bar, then fetches or reuses dungeon data before building the title, the fight-count
 * label and the scroll view. Clicks on a city are routed by item names of the form
 * "chapterIndex_guild_fuben_main_item" and "cityIndex_city", which ItemShow writes and
 * HandleWidgetClick parses back. Event handlers registered at creation refresh single cities, the
 * fight count or the whole list while the window is active.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;

//公会副本主界面章节选择界面
public class HandleGuildFuBenMainWindow : TopBarRoot
{
    /// <summary>
    /// Item prefab loaded once in CreateWindow and handed to the scroll construct as the template
    /// for every chapter row.
    /// </summary>
    private UnityEngine.GameObject m_record_item;
    private bool isNetTest = false;

    /// <summary>
    /// Size given to the scroll construct for each chapter item; 204 is also the item height used
    /// in the scroll bar example in Update.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(812, 204);
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    /// <summary>
    /// Suffix of each chapter item's name; ItemShow prefixes it with the chapter index, and the
    /// click handler and the open-city push rebuild the same name to find the item again.
    /// </summary>
    private string m_itemName = "guild_fuben_main_item";
    private ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;

    /// <summary>
    /// Chapters to display, indexed by the zero-based item index; refilled from GuildSys by
    /// GetWindowInfo before each scroll view rebuild.
    /// </summary>
    private List<GuildSys.CGuildFuBenChapter> m_chapterList = new List<GuildSys.CGuildFuBenChapter>();
    private Transform m_selectTrans = null;

    private Transform m_rootTrans = null;
    private int m_itemShowIndex = 0;

    private UIDraggableCamera m_draggableCamera = null;
    private Transform m_limitLabel = null;

    TortaDorScollView m_scrollView = null;

    /// <summary>
    /// Scrollable range of the drag camera: x and y are the camera's start position and height is
    /// content height minus visible height, so Update can map the camera position to a 0..1 bar
    /// value.
    /// </summary>
    Rect m_dragBox;
    Vector3 m_dragCameraStartPos;
    Transform m_scrollBarTrans = null;
    float m_totalScrollViewHeight;
    Vector3 m_dragCameraVisibleSize;

    float m_repeatTime;
    float m_curTimeSum = 0f;

    #region override

    /// <summary>
    /// InitCamera runs before base.InitWindow, which then does the shared open or close work. On
    /// close, both roots and every chapter item under the inner scroll_view_root are hidden so
    /// stale items do not flash on the next open.
    /// </summary>
    override public void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail(state);
        }
        else
        {
            SetActive(GetTrans("static_root"), false);
            SetActive(GetTrans("normal_root"), false);

            Transform tBGTrans = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
            for (int j = 0; j < tBGTrans.childCount; j++)
            {
                Transform tItemTrans = tBGTrans.GetChild(j);
                SetActive(tItemTrans, false);
            }
        }
    }

    /// <summary>
    /// Runs once per window creation: loads the item prefab, builds the single scroll construct and
    /// registers the event handlers. The three dungeon handlers look the window up by name and act
    /// only when it is active, so pushes that arrive while it is hidden change nothing here.
    /// </summary>
    override protected void CreateWindow()
    {
        base.CreateWindow();
        m_rootTrans = GetTrans("scroll_view_root");

        m_record_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "guild_fuben_main_item", RessStorgeType.RST_Never);

        // One construct with a column count of 1 and ItemShow as its fill callback; the per-row
        // count of 3 is set later in InitScrollViewInBatch.
        CScrollConstruct cscItems = new CScrollConstruct(m_record_item, m_infoScrollViewScale, 1, new ItemShowCallBack(ItemShow));

        // Clearing first keeps the construct list at exactly one entry even if CreateWindow runs
        // again on the same object.
        m_cscList.Clear();
        m_cscList.Add(cscItems);

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GuildFuBenOpenCityPush, (eventId, p1, p2) =>
            {
                if (UnityEngine.GameObject.Find("guild_fuben_main_ui_window") != null && UnityEngine.GameObject.Find("guild_fuben_main_ui_window").activeSelf)
                {
                    HandleGuildFuBenOpenCityPush((int)p1);
                }
            });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GuildFuBenBuyTime, (eventId, p1, p2) =>
        {
            if (UnityEngine.GameObject.Find("guild_fuben_main_ui_window") != null && UnityEngine.GameObject.Find("guild_fuben_main_ui_window").activeSelf)
            {
                showFightTimePara();
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GuildFubenOpenLevelRefresh, (eventId, p1, p2) =>
        {
            if (UnityEngine.GameObject.Find("guild_fuben_main_ui_window") != null && UnityEngine.GameObject.Find("guild_fuben_main_ui_window").activeSelf)
            {
                HandleGuildFubenOpenLevelRefreshPush();
            }
        });

        // label2 is cached for the member-count text; the Guild_CanGainExpMemberChanged handler
        // below only refreshes it once this cache is set.
        Transform limitTrans = GetTrans("limit");
        m_limitLabel = GetTrans(limitTrans, "label2");
        SetActive(limitTrans, true);

        EventSys.Instance.AddHander(EEventType.Guild_CanGainExpMemberChanged, (type, o1, o2) =>
        {
            if (m_limitLabel != null)
            {
                SetLimitLabel();
            }
        });

        // After a language switch the static dungeon data (names, texts) is reloaded and the flag
        // is cleared, so the reload happens only once per switch.
        if (GameRoot.GetGameSystem<GuildSys>().IsSwitchLang)
        {
            GameRoot.GetGameSystem<GuildSys>().InitFuBenStaticData();
            GameRoot.GetGameSystem<GuildSys>().IsSwitchLang = false;
        }
    }

    /// <summary>
    /// Fills the limit panel; label2 becomes "members who can gain exp / max members", e.g. "12/30"
    /// if GuildSys returns 12 and 30.
    /// </summary>
    void SetLimitLabel()
    {
        var label1Trans = GetTrans(GetTrans("limit"), "label1");
        SetLabel(label1Trans, TextData.GetText((int)TextIndex.GuildLimitLabel));
        var label3Trans = GetTrans(GetTrans("limit"), "label3");
        SetLabel(label3Trans, TextData.GetText((int)TextIndex.GuildCanEarnExpLabel));
        SetLabel(m_limitLabel, string.Concat(GuildSys.Instance.GetCanGainExpMemberNum(GuildActivity.Fuben).ToString(), "/", GuildSys.Instance.GetMaxGuildMemberNum()));

    }
    #endregion

    #region 主窗口

    /// <summary>
    /// state is not used; all opening work goes through the DelayShowWindow coroutine.
    /// </summary>
    private void InitWindowDetail(int state)
    {
        StartCoroutine("DelayShowWindow");
    }

    /// <summary>
    /// Waiting Time.deltaTime seconds twice spreads the work over roughly one frame each: first the
    /// roots appear, then the top bar is built, and only then is data requested and the grid built.
    /// </summary>
    IEnumerator DelayShowWindow()
    {
        SetActive(GetTrans("static_root"), true);
        SetActive(GetTrans("normal_root"), true);
        yield return new WaitForSeconds(Time.deltaTime);

        InitTopBar();

        yield return new WaitForSeconds(Time.deltaTime);

        sendGuildFuBenDataReq();
        SetLimitLabel();
        // On the IsMIRALIO setting the static title is hidden.
        if (LocalSys.Instance.IsMIRALIO)
        {
            SetActive(GetTrans(GetTrans("static_root"), "tittle"), false);
        }
    }

    /// <summary>
    /// Order matters: GetWindowInfo must fill m_chapterList before initScrollViewPara, because the
    /// scroll view uses its Count and ItemShow indexes into it.
    /// </summary>
    private void initWindowPara()
    {
        GetWindowInfo();
        showWindowCommonPara();
        showFightTimePara();
        initScrollViewPara();
    }

    private void GetWindowInfo()
    {
        m_chapterList = GameRoot.GetGameSystem<GuildSys>().getAllShowChapterList();
    }

    /// <summary>
    /// The add-time button is shown only when GuildSys says another fight can be bought; this is
    /// rerun after a purchase and on the UI_Msg_GuildFuBenBuyTime event.
    /// </summary>
    private void showFightTimePara()
    {
        Transform timeTrans = GetTrans(GetTrans("time"), "label");
        SetLabel(timeTrans, TextData.GetText((int)TextIndex.GuildFubenDailyFightTimes,
            GameRoot.GetGameSystem<GuildSys>().getTodayFightTime().ToString()));
        if (GameRoot.GetGameSystem<GuildSys>().CheckAddTimeBtnIsCanWork())
        {
            SetActive(GetTrans("btn_add_time"), true);
        }
        else
        {
            SetActive(GetTrans("btn_add_time"), false);
        }
    }


    private void showWindowCommonPara()
    {
        SetLabel(GetTrans("txt_tips"), TextData.GetText((int)TextIndex.GuildFubenFightingTips));
    }
    //初始ScrollView
    private void HandleGuildFubenOpenLevelRefreshPush()
    {
        GetWindowInfo();
        initScrollViewPara();
    }

    /// <summary>
    /// The scroll view is created on first use and reused on later refreshes; the drag camera's
    /// start position is read again each time and the item index counter is reset.
    /// </summary>
    private void initScrollViewPara()
    {
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical, null, false);

            m_scrollView.m_hasShowd = false;
            m_scrollView.m_noClickWhileDrag = false;
        }

        m_draggableCamera = m_scrollView.getDraggableCamera();
        m_dragCameraStartPos = m_draggableCamera.transform.localPosition;

        m_itemShowIndex = 0;
        List<CScrollGet> csgList = new List<CScrollGet>();
        csgList.Clear();
        // A single batch covering indices 0 to chapter count; each cell is filled by ItemShow with
        // its zero-based chapter index as key_index.
        csgList.Add(new CScrollGet(0, m_chapterList.Count, (scrollViewTrans, transIndex) =>
        {
            ItemShow(scrollViewTrans, transIndex, 0);
        }));
        //每行3个
        m_scrollView.InitScrollViewInBatch(csgList, 3, true);
    }

    /// <summary>
    /// Fills one chapter item. The name written here is what the click handler parses to recover
    /// the chapter index, so changing the format breaks city clicks. Chapters use zero-based
    /// key_index here but one-based numbers in GuildSys lookups, hence key_index + 1.
    /// </summary>
    private void ItemShow(Transform trans, int key_index, int index)
    {

        trans.name = key_index + "_" + m_itemName;
        // A chapter is unlocked when the guild level is at least its m_limitLevel; unlocked items
        // hide the tip and show the "unlock" node, locked ones show the required level and grey
        // the background.
        if (GameRoot.GetGameSystem<GuildSys>().getGuildInfo().level >= m_chapterList[key_index].m_limitLevel)
        {
            SetActive(GetTrans(trans, "txt_tips"), false);
            Transform tmpUnlockTrans = GetTrans(trans, "unlock");
            SetActive(tmpUnlockTrans, true);
            SetActive(GetTrans(trans, "lock"), false);
            Transform title = GetTrans(tmpUnlockTrans, "txt_title");
            SetLabel(title, TextData.GetText((int)TextIndex.GUILD_FUBEN_NUM_TITLE,
                GameRoot.GetGameSystem<GuildSys>().getNumChineseText(key_index)));
            SetGray(GetTrans(GetTrans(trans, "bg"), "bg0"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "txt_tips"), true);
            SetLabel(GetTrans(trans, "txt_tips"), TextData.GetText((int)TextIndex.GUILD_FUBEN_UNLOCK_LABEL, m_chapterList[key_index].m_limitLevel.ToString()));
            Transform tmpLockTrans = GetTrans(trans, "lock");
            SetActive(tmpLockTrans, true);
            SetActive(GetTrans(trans, "unlock"), false);
            Transform title = GetTrans(tmpLockTrans, "txt_title");
            SetLabel(title, TextData.GetText((int)TextIndex.GUILD_FUBEN_NUM_TITLE,
                GameRoot.GetGameSystem<GuildSys>().getNumChineseText(key_index)));
            SetGray(GetTrans(GetTrans(trans, "bg"), "bg0"), true);
        }

        // The suggested power label uses the monster level of the first stage of the chapter's
        // first city, so every chapter needs a non-empty city and level list.
        List<GuildSys.CGuildFuBenLevel> levelList = GameRoot.GetGameSystem<GuildSys>().getLevelListOfSingleCity(m_chapterList[key_index].m_cityIndexList[0]);
        SetLabel(GetTrans(trans, "txt_zhanli"), TextData.GetText((int)TextIndex.GUILD_FUBEN_SUG_ATTACK_POWER, levelList[0].m_monsterLevel.ToString()));

        List<GuildSys.CGuildFuBenLevel> cityList = GameRoot.GetGameSystem<GuildSys>().getCityListByChapterIndex(key_index + 1);

        // All mc_chapterCityNum slots are hidden first so a chapter with fewer cities leaves no
        // leftover slots from a reused item; the loop after it re-enables only cityList.Count
        // slots.
        for (int j = 0; j < (int)ChapterType.mc_chapterCityNum; j++)
        {
            SetActive(GetTrans(trans, j + "_city"), false);
        }
        for (int j = 0; j < cityList.Count; j++)
        {
            Transform tmpCityTrans = GetTrans(trans, j + "_city");
            SetActive(tmpCityTrans, true);
            SetSprite(GetTrans(tmpCityTrans, "ico_pic"), cityList[j].m_icon);
            SetLabel(GetTrans(tmpCityTrans, "txt_name"), GameRoot.GetGameSystem<GuildSys>().changeStringToVectical(cityList[j].m_name));
            refreshItem(tmpCityTrans, key_index, j);
        }
    }

    /// <summary>
    /// Sets the grey state of one city slot from the chapter's per-city status list; only an
    /// acheived city is shown in full colour, both other statuses leave it grey.
    /// </summary>
    private void refreshItem(Transform cityTrans, int chapterIndex, int cityIndex)
    {
        if (m_chapterList[chapterIndex].m_levelStatusList[cityIndex] == (int)ChapterOpenLevelStatus.acheived)
        {
            SetGray(GetTrans(cityTrans, "ico_pic"), false);
            SetGray(GetTrans(cityTrans, "txt_name"), false);
        }
        else if (m_chapterList[chapterIndex].m_levelStatusList[cityIndex] == (int)ChapterOpenLevelStatus.curAchieve)
        {
            SetGray(GetTrans(cityTrans, "ico_pic"), true);
            SetGray(GetTrans(cityTrans, "txt_name"), true);
        }
        else
        {
            SetGray(GetTrans(cityTrans, "ico_pic"), true);
            SetGray(GetTrans(cityTrans, "txt_name"), true);
        }
    }

    /// <summary>
    /// Clicks pass through CheckBtnCanClick first. back_btn raises the guild-menu event and still
    /// falls through to base handling. Any widget whose name contains "_city" is parsed into a
    /// chapter index from its parent item name and a city index from its own name, and then handled
    /// as "city".
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        if (gb.name == "back_btn")
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_OpenGuildMenuWindow, null);
        }
        base.HandleWidgetClick(gb);
        string widgetName = gb.name;
        int touchChapterIndex = -1;
        // Both indices stay -1 unless the "_city" parse succeeds, and the city case does nothing
        // in that situation.
        int touchCityIndex = -1; //0、1、2 对应一个章节的3个城市
        if (widgetName.Contains("_city"))
        {
            touchChapterIndex = GameRoot.GetGameSystem<GuildSys>().splitStr(GetParTransName(gb, m_itemName));
            touchCityIndex = GameRoot.GetGameSystem<GuildSys>().splitStr(widgetName);
            widgetName = "city";
        }
        HandleErrorWindow.CallBack okCallBack = null;
        switch (widgetName)
        {
            case "city":
                {
                    if (touchCityIndex >= 0 && touchChapterIndex >= 0)
                    {
                        // GuildSys chapters are one-based, so the zero-based index from the item
                        // name is increased by one.
                        GuildSys.CGuildFuBenChapter tmpChapter = GameRoot.GetGameSystem<GuildSys>().getChapterDataByChapterIndex(touchChapterIndex + 1);
                        //大于章节 & 开启
                        if (GameRoot.GetGameSystem<GuildSys>().getGuildInfo().level >= tmpChapter.m_limitLevel &&
                            tmpChapter.m_levelStatusList[touchCityIndex] != (int)ChapterOpenLevelStatus.acheived)
                        {
                            // Only the leader or vice leader may open a city; other members get
                            // the can-not-open tip.
                            if (GameRoot.GetGameSystem<GuildSys>().getGuildMineInfo().job == (int)GuildPostionType.GPT_Leader ||
                                GameRoot.GetGameSystem<GuildSys>().getGuildMineInfo().job == (int)GuildPostionType.GPT_ViceLeader)
                            {
                                // When the number of cities under attack has reached
                                // mc_maxCityNum, the error names the first stage of the first two
                                // cities in the current attack list, so that list must hold at
                                // least two IDs.
                                if (GameRoot.GetGameSystem<GuildSys>().getCurAttackCityNum() >= (int)ChapterType.mc_maxCityNum)
                                {
                                    //两个副本开启不能开启另一个
                                    List<int> tCityID = GameRoot.GetGameSystem<GuildSys>().getCurAttackCity();
                                    GuildSys.CGuildFuBenLevel tmpCurFuBen1 = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(tCityID[0], (int)ChapterType.mc_cityStartStage);
                                    GuildSys.CGuildFuBenLevel tmpCurFuBen2 = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(tCityID[1], (int)ChapterType.mc_cityStartStage);
                                    HandleErrorWindow.m_contentStr = TextData.GetText((int)TextIndex.GuildCanOnlyOpenTowOuBen, tmpCurFuBen1.m_name, tmpCurFuBen2.m_name);
                                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, (int)ErrorWarningConfirm.Null);
                                    return;
                                }
                                List<GuildSys.CGuildFuBenLevel> sigleCityLevelList = GameRoot.GetGameSystem<GuildSys>().getLevelListOfSingleCity(tmpChapter.m_cityIndexList[touchCityIndex]);
                                // The confirm dialog names the first stage of the clicked city;
                                // the request is sent only from the OK callback below.
                                HandleErrorWindow.m_contentStr = TextData.GetText((int)TextIndex.GuildFubenOpenCityTips, sigleCityLevelList[0].m_name);

                                // okCallBack is always null here because it is declared just before the
                                // switch, so a new delegate is made on each click. It captures
                                // tmpChapter and touchCityIndex so the confirm button opens the
                                // city that was clicked.
                                if (okCallBack == null)
                                {
                                    okCallBack = delegate ( object p1, object p2 )
                                    {
                                        sendOpenCityReq(tmpChapter.m_cityIndexList[touchCityIndex]);
                                    };
                                }

                                HandleErrorWindow.m_okCallBack = okCallBack;
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, (int)ErrorWarningConfirm.Yes_No, "");
                            }
                            else
                            {
                                HandleErrTipsWindow.m_contentStr = TextData.GetText((int)TextIndex.GuildFubenCanNotOpenTips);
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                            }
                        }
                        else if (GameRoot.GetGameSystem<GuildSys>().getGuildInfo().level >= tmpChapter.m_limitLevel &&
                                tmpChapter.m_levelStatusList[touchCityIndex] == (int)ChapterOpenLevelStatus.acheived)
                        {
                            //进入二级界面
                            GameRoot.GetGameSystem<GuildSys>().setMainWindowTouchedChapterIndex(touchChapterIndex + 1);
                            // Stores the one-based chapter number and the city ID (not the slot
                            // index) for the secondary window to read after it opens.
                            GameRoot.GetGameSystem<GuildSys>().setMainWindowTouchedCityIndex(tmpChapter.m_cityIndexList[touchCityIndex]);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_sec_ui_window, true, 0);
                        }
                        else
                        {
                            //Tips提示未开启
                            List<GuildSys.CGuildFuBenLevel> sigleCityLevelList = GameRoot.GetGameSystem<GuildSys>().getLevelListOfSingleCity(tmpChapter.m_cityIndexList[touchCityIndex]);
                            HandleErrTipsWindow.m_contentStr = TextData.GetText((int)TextIndex.GuildFuBenTipsCannt, tmpChapter.m_limitLevel.ToString(), sigleCityLevelList[0].m_name);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                        }
                    }
                }
                break;
            case "btn_add_time":
                {
                    // The price text takes config constant 220012 as an integer; confirming runs
                    // OnBuyCallBack, which buys exactly one fight.
                    HandleErrorWindow.m_contentStr = TextData.GetText((int)TextIndex.BuyOneGuildFubenTime, ((int)ConstantsData.GetValue(220012)).ToString());
                    HandleErrorWindow.m_okCallBack = OnBuyCallBack;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, (int)ErrorWarningConfirm.Yes_No);
                }
                break;
        }
    }

    private void OnBuyCallBack(object param1 = null, object param2 = null)
    {   
        sendBuyFightTimeReq(1);
    }
    #endregion
    #region 网络请求
    /// <summary>
    /// Requests dungeon data only when GuildSys reports it has not yet been fetched; either way
    /// initWindowPara runs once data is available, after the response is saved into GuildSys in the
    /// network case.
    /// </summary>
    private void sendGuildFuBenDataReq()
    {
        NetMsgCallBack e = delegate ( SCPackage msg )
        {
            GameRoot.GetGameSystem<GuildSys>().SaveNetData(msg.body.guildPworldDataRsp);
            initWindowPara();
        };
        if (GameRoot.GetGameSystem<GuildSys>().CheckIsRequestNetData() == false)
        {
            CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_GET_DATA;
            WindowRoot.SendNetRequest(cmd, null, e, null);
        }
        else
        {
            initWindowPara();
        }
    }

    /// <summary>
    /// The response is not inspected: the local fight count is increased by time and the label
    /// refreshed.
    /// </summary>
    private void sendBuyFightTimeReq(int time)
    {
        //send data 
        CSPackageBody body = new CSPackageBody();
        CSGuildPworldBuytimesReq req = new CSGuildPworldBuytimesReq();
        req.times = time;
        body.guildPworldBuytimesReq = req;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES, body, delegate ( SCPackage msg )
        {
            GameRoot.GetGameSystem<GuildSys>().AddTodayFightTime(time);
            showFightTimePara();
        });
    }

    /// <summary>
    /// A GFOCET_TIMEEXPIRE status shows an error and stops. Other statuses show the opened-city
    /// message and raise the guild red-point event; the city slot itself is redrawn only by the
    /// open-city push handler.
    /// </summary>
    private void sendOpenCityReq(int cityID)
    {
        //send data 
        CSPackageBody body = new CSPackageBody();
        CSGuildPworldOpencityReq req = new CSGuildPworldOpencityReq();
        req.cityID = cityID;
        body.guildPworldOpencityReq = req;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_OPEN_CITY, body,
            delegate ( SCPackage msg )
            {
                if (msg.body.guildPworldOpencityRsp.status == (int)GuildFuBenOpenCityErrorType.GFOCET_TIMEEXPIRE)
                {
                    HandleErrorWindow.m_contentStr = TextData.GetText((int)TextIndex.GuildCanNotPanDuan);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, (int)ErrorWarningConfirm.Null);
                    return;
                }

                List<GuildSys.CGuildFuBenLevel> sigleCityLevelList = GameRoot.GetGameSystem<GuildSys>().getLevelListOfSingleCity(cityID);
                HandleErrorWindow.m_contentStr = TextData.GetText((int)TextIndex.GuildFubenOpenCityText, sigleCityLevelList[0].m_name);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, (int)ErrorWarningConfirm.Null);

                EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui);
            });
    }

    /// <summary>
    /// Maps a city ID to its slot. The arithmetic takes city IDs as one-based and consecutive
    /// within a chapter: with mc_chapterCityNum of 3, city 5 in chapter 2 gives cityIndex 5 - 3 =
    /// 2, item "1_guild_fuben_main_item" and slot "1_city".
    /// </summary>
    private void HandleGuildFuBenOpenCityPush(int cityID)
    {
        int chapterIndex = GameRoot.GetGameSystem<GuildSys>().getChapterByCityIndex(cityID);
        int cityIndex = cityID - ((chapterIndex - 1) * (int)ChapterType.mc_chapterCityNum);
        int chapterTransIndex = chapterIndex - 1;
        string chapterItemName = chapterTransIndex + "_" + m_itemName;

        Transform chapterTrans = GetTrans(chapterItemName);

        Transform curCityTrans = GetTrans(chapterTrans, (cityIndex - 1) + "_city");
        // m_chapterList must still match the item order, since refreshItem reads its status list
        // with the same zero-based indices.
        refreshItem(curCityTrans, (chapterIndex - 1), cityIndex - 1);
    }
    #endregion
    #region 滚动条
    /// <summary>
    /// Starts the scroll bar hidden with zero content height and takes the visible size from the
    /// drag camera's BoxCollider.
    /// </summary>
    void initScrollBarPara()
    {
        m_totalScrollViewHeight = 0f;
        m_scrollBarTrans = GetTrans("scroll_bar");
        SetActive(m_scrollBarTrans, false);

        BoxCollider boxCollider = m_draggableCamera.transform.GetComponent<BoxCollider>();
        m_dragCameraVisibleSize = boxCollider.size;
    }

    /// <summary>
    /// The bar is shown only when content is taller than the visible area. The drag box starts at
    /// the camera's start position and its height is the scrollable distance, e.g. 612 - 204 = 408.
    /// </summary>
    void updateScrollBarPara(int idx, int RowNum)
    {
        if (m_totalScrollViewHeight <= m_dragCameraVisibleSize.y)
        {
            SetActive(m_scrollBarTrans, false);
        }
        else
        {
            SetActive(m_scrollBarTrans, true);
        }


        m_dragBox = new Rect(m_dragCameraStartPos.x, m_dragCameraStartPos.y, -m_dragCameraVisibleSize.x, m_totalScrollViewHeight - m_dragCameraVisibleSize.y);
    }

    /// <summary>
    /// Runs only once m_scrollBarTrans has been assigned. For the vertical case with visible 204
    /// and drag height 408, barSize = 1 / (408 / 204 + 1) = 1/3; moving the camera 204 down from
    /// its start gives value 204 / 408 = 0.5. The value is clamped to 0..1 for overscroll.
    /// </summary>
    public void Update()
    {

        if (m_scrollBarTrans != null)
        {
            UIScrollBar scrollBar = m_scrollBarTrans.GetComponent<UIScrollBar>();

            if (m_direction == ScrollViewDirection.SVD_Vertical)
            {
                scrollBar.barSize = 1 / (m_dragBox.height / m_dragCameraVisibleSize.y + 1);
                scrollBar.value = (m_dragBox.y - m_draggableCamera.transform.localPosition.y) / m_dragBox.height;
                if (scrollBar.value > 1)
                    scrollBar.value = 1;
                if (scrollBar.value < 0)
                {
                    scrollBar.value = 0;
                }
            }
            else
            {
                // Horizontal counterpart: progress grows as the camera moves right from the start
                // x, divided by the drag box width.
                scrollBar.barSize = 1 / (m_dragBox.width / m_dragCameraVisibleSize.x + 1);
                scrollBar.value = (m_draggableCamera.transform.localPosition.x - m_dragBox.x) / m_dragBox.width;
                if (scrollBar.value > 1)
                    scrollBar.value = 1;
                if (scrollBar.value < 0)
                {
                    scrollBar.value = 0;
                }
            }
        }
    }
    #endregion
}
