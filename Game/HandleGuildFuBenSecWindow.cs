/*
 * Drives the second-level guild dungeon window for one city. It shows the city's overall progress,
 * three stage rows with their progress, status and icon, and today's fight count. When the window
 * opens, InitWindowDetail reads the stage list and city index from GuildSys and then draws every
 * row from m_levelList. Event handlers and push methods redraw one stage when the server reports a
 * change. Clicks select a stage in GuildSys before opening the follow-up windows, or raise a
 * confirmation dialog whose OK callback sends a buy-fight-time request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildFuBenSecWindow : TopBarRoot
{
    /// <summary>
    /// Stages of the selected city, read from GuildSys each time the window opens; rows 1..3 read
    /// indices 0..2, so the list needs at least three entries.
    /// </summary>
    List<GuildSys.CGuildFuBenLevel> m_levelList;
    /// <summary>
    /// City index from GuildSys, used to recompute the city's total ratio on open and on each
    /// refresh push.
    /// </summary>
    int m_curCityIndex;

    /// <summary>
    /// Only an opening call rebuilds the contents; closing passes through InitCamera and the base
    /// class only.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The handler lives beyond this method, so it checks that the window's GameObject exists
        // and is active before redrawing. p1 carries the 1-based stage number.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GuildFuBenLevelFresh, (eventId, p1, p2) =>
        {
            if (GameObject.Find(TortaDorWindowEnum.guild_fuben_sec_ui_window.ToString()) != null
                && GameObject.Find(TortaDorWindowEnum.guild_fuben_sec_ui_window.ToString()).activeSelf)
            {
                HandleGuildFuBenRefreshPush((int)p1);
            }
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GuildFuBenVipChanged, (eventId, p1, p2) =>
        {
        });
    }

    private void InitWindowDetail(int state)
    {
        // Resetting the layer makes the first boss model on each open request a fresh unused
        // layer.
        m_heroLayer = -1;
        // The data must be read first, because every later step indexes m_levelList.
        GetWindowPara();
        initWindowPara();
        showFightTimePara();
        InitTopBar();
    }
    private void GetWindowPara()
    {
        m_levelList = GameRoot.GetGameSystem<GuildSys>().getLevelListOfCurrentSelectCity();
        m_curCityIndex = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
    }
    int m_heroLayer = -1;
    private void initWindowPara()
    {
        // The title comes from the first stage's name.
        SetLabel(GetTrans("label_tittle"), m_levelList[0].m_name);
        float ratio = GameRoot.GetGameSystem<GuildSys>().getTotalRatioOfSingleCity(m_curCityIndex);
        // The ratio is treated as a percentage: a value of 40 shows "40%" in the text and fills
        // the slider to 0.4.
        SetLabel(GetTrans(GetTrans("zongjindu"), "label_num"), TextData.GetText(100377, ratio + "%"));
        SetSlider(GetTrans("zongjindu"), ratio / 100.0f);
        for (int i = 1; i <= 3; i++)
        {
            LevelItemShow(i);
        }
    }
    /// <summary>
    /// Row i uses GameObjects named "wanfa"+i and "btn_start"+i, so i must be 1, 2 or 3 to match
    /// the scene objects.
    /// </summary>
    private void LevelItemShow(int i)
    {
        var levelTrans = GetTrans("wanfa" + i);
        // Sets all three button labels whatever i is, so the three rows rewrite the same labels
        // three times.
        ShowBtnLabel();
        ShowProgress(levelTrans, i);
        ShowLevelStatus(i);
        ShowLevelIcon(levelTrans, i);
    }
    private void ShowBtnLabel()
    {
        SetLabel(GetTrans(GetTrans("btn_start1"), "label_wanfa1"), TextData.GetText(400155));
        SetLabel(GetTrans(GetTrans("btn_start2"), "label_wanfa2"), TextData.GetText(400156));
        SetLabel(GetTrans(GetTrans("btn_start3"), "label_wanfa3"), TextData.GetText(400157));
    }
    private void ShowProgress(Transform levelTrans, int i)
    {
        SetLabel(GetTrans(levelTrans, "label_percent"),
            m_levelList[i - 1].m_curFinishPercent + "%");
        SetSlider(GetTrans(levelTrans, "wanfa_progress"),
            m_levelList[i - 1].m_curFinishPercent / 100.0f);
    }

    private void ShowLevelIcon(Transform levelTrans, int i)
    {
        // Game types 1 and 2 hide the boss object and only swap the icon. Type 3 also shows the
        // boss and loads its model. Any other type leaves the row's icon as it was.
        switch (m_levelList[i - 1].m_gameType)
        {
            case 1:
                SetActive(GetTrans(levelTrans, "boss"), false);
                SetSprite(GetTrans(levelTrans, "ico"), "ico_guild_fubenview1");
                break;
            case 2:
                SetActive(GetTrans(levelTrans, "boss"), false);
                SetSprite(GetTrans(levelTrans, "ico"), "ico_guild_fubenview2");
                break;
            case 3:
                SetActive(GetTrans(levelTrans, "boss"), true);
                SetSprite(GetTrans(levelTrans, "ico"), "ico_guild_fubenview3");
                if (GetTrans(levelTrans, "cardModelRoot") != null)
                {
                    InitCardModel(levelTrans, m_levelList[i - 1].m_bossImage);
                }
                break;
            default:
                break;
        }
    }

    private void InitCardModel(Transform ItemTrans, string modeName)
    {
        StartCoroutine(DelayInitCardModel(ItemTrans, modeName));
    }

    /// <summary>
    /// Runs as a coroutine so the model can be instantiated after a short wait instead of inside
    /// the drawing pass.
    /// </summary>
    IEnumerator DelayInitCardModel(Transform ItemTrans, string modeName)
    {
        Transform cardTrans = GetTrans(ItemTrans, "cardModelRoot");
        // Hides every model under cardModelRoot first, so only the requested boss stays visible
        // when models for several bosses are kept there.
        for (int i = 0, imax = cardTrans.childCount; i < imax; ++i)
        {
            Transform modelTrans = cardTrans.GetChild(i);
            if (modelTrans.gameObject.activeSelf)
            {
                SetActive(modelTrans, false);
            }
        }
        // A model instantiated earlier is found again by name, because the new instance is renamed
        // to modeName below; only the first request loads the asset.
        Transform cardModelTrans = cardTrans.Find(modeName);
        if (cardModelTrans == null)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            GameObject cardGb = null;
            cardGb = (GameObject)(ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, modeName, RessStorgeType.RST_Never, false));
            cardModelTrans = cardGb.transform;
            // The root's scale is set to half of GetScreenHeight on every axis, while the model
            // itself keeps unit scale under it.
            GetTrans(ItemTrans, "cardModelRoot").localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * Vector3.one;
            cardModelTrans.parent = GetTrans(ItemTrans, "cardModelRoot");
            cardModelTrans.localPosition = new Vector3(0f, 0f, 0f);
            cardModelTrans.localScale = Vector3.one;
            cardModelTrans.localEulerAngles = Vector3.zero;
            cardModelTrans.name = modeName;
        }
        SetActive(cardModelTrans, true);
        // One layer is shared by all boss rows for this open, and the same layer goes to the
        // "uiPlayerPrefab" objects of every row that reaches this point.
        if (m_heroLayer == -1)
        {
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer((int)HeroType.UITypeCount, m_currentTrans);
        }
        Transform av = GetTrans(ItemTrans, "uiPlayerPrefab");
        NGUITools.SetLayer(av.gameObject, m_heroLayer);
        Camera cam = GetTrans(ItemTrans, "cardCamera").camera;
        // One above the window camera's depth, so the card camera draws after the window.
        TortaDorTools.SetCameraDepth(cam, m_cameraStruct.m_depth + 1);
        // Renders only the hero layer: for example, layer 9 gives a mask of 1 << 9 = 512.
        cam.cullingMask = 1 << m_heroLayer;
    }

    private void ShowLevelStatus(int index)
    {
        var levelTrans = GetTrans("wanfa" + index);
        var levelBtn = GetTrans("btn_start" + index);
        Transform fightTrans = GetTrans(levelTrans, "txt_fight_title");
        Transform finishTrans = GetTrans(levelTrans, "txt_finish_title");
        // The title depends on the stage's game type and is converted by changeStringToVectical
        // before display.
        string title = GameRoot.GetGameSystem<GuildSys>().getWindowTitleByStage(m_levelList[index-1].m_gameType);
        SetActive(fightTrans, false);
        SetActive(finishTrans, false);
        // At 100 percent or more the stage counts as finished: the mark shows, the start button
        // hides, and the finished title appears with a color prefix. Below that, the button and
        // the fight title show instead.
        if (m_levelList[index - 1].m_curFinishPercent >= 100.0f)
        {
            SetActive(GetTrans(levelTrans, "ico_mark"), true);
            SetActive(levelBtn, false);
            SetActive(finishTrans, true);
            SetLabel(finishTrans, "[05d300]" + GameRoot.GetGameSystem<GuildSys>().changeStringToVectical(title));
            
        }
        else
        {
            SetActive(GetTrans(levelTrans, "ico_mark"), false);
            SetActive(levelBtn, true);
            SetActive(fightTrans, true);
            SetLabel(fightTrans,
                GameRoot.GetGameSystem<GuildSys>().changeStringToVectical(title));
            
        }
    }

    private void showFightTimePara()
    {
        // The fight count comes from GuildSys, so it stays in sync after a purchase, which calls
        // this method again.
        SetLabel(GetTrans("txt_figth_time_num"), "[05d300]" + TextData.GetText(100378, GameRoot.GetGameSystem<GuildSys>().getTodayFightTime().ToString()));
        if (GameRoot.GetGameSystem<GuildSys>().CheckAddTimeBtnIsCanWork())
        {
            SetActive(GetTrans("btn_add_time"), true);
        }
        else
        {
            SetActive(GetTrans("btn_add_time"), false);
        }
    }


    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects never reach the base handler or the switch below.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "reward":
                ShowRewardTipsWindow(gb.transform);
                break;
            case "btn_close":
                InitWindow(false);
                break;
            case "btn_start1":
                // Each start button stores its 1-based stage in GuildSys before the third-level
                // window opens, so that window can read which stage was chosen.
                GameRoot.GetGameSystem<GuildSys>().setSelectStage(1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_third_ui_window, true);
                break;
            case "btn_start2":
                GameRoot.GetGameSystem<GuildSys>().setSelectStage(2);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_third_ui_window, true);
                break;
            case "btn_start3":
                GameRoot.GetGameSystem<GuildSys>().setSelectStage(3);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_third_ui_window, true);
                break;
            case "btn_rank":
                // The rank button also selects stage 1 before it opens the rank window.
                GameRoot.GetGameSystem<GuildSys>().setSelectStage(1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_rank_ui_window, true);
                break;
            case "btn_add_time":
                // The dialog text and OK callback are static fields on HandleErrorWindow, so they
                // must be set before the window opens. The amount comes from a constants table
                // entry, cast to int.
                HandleErrorWindow.m_contentStr = TextData.GetText(100382, ((int)ConstantsData.GetValue(220012)).ToString());
                HandleErrorWindow.m_okCallBack = (p1, p2) =>
                {
                    sendBuyFightTimeReq(1);
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// `time` is the number of fight times to buy; the click handler always passes 1.
    /// </summary>
    private void sendBuyFightTimeReq(int time)
    {
        CSPackageBody sendBody = new CSPackageBody();
        CSGuildPworldBuytimesReq req = new CSGuildPworldBuytimesReq();
        req.times = time;
        sendBody.guildPworldBuytimesReq = req;
        // The response callback adds the bought amount to GuildSys's count, redraws the count and
        // the add button, and raises UI_Msg_GuildFuBenBuyTime for other listeners.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES, sendBody, (msg) =>
        {
            GameRoot.GetGameSystem<GuildSys>().AddTodayFightTime(time);
            showFightTimePara();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GuildFuBenBuyTime);
        });
    }
    private void ShowRewardTipsWindow(Transform trans)
    {
        string titleStr = TextData.GetText(103014);
        int cityPos = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
        // The map id is the touched city index times 100 plus 1: city 3 looks up entry 301.
        int mapId = cityPos * 100 + 1;
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResGongHuiMap gonghuiMap = (ResGongHuiMap)resSys.GetEntry<ResGongHuiMapList>(mapId);
        List<GuildReward> breakRewardList = new List<GuildReward>();
        List<RewardItem> rItemList = new List<RewardItem>();

        // Replaces the empty list created above with the map entry's breakReward list, which is
        // then copied into RewardItem objects.
        breakRewardList = gonghuiMap.breakReward;
        for (int i = 0; i < breakRewardList.Count; ++i)
        {
            RewardItem temp = new RewardItem((int)breakRewardList[i].id, breakRewardList[i].num);
            rItemList.Add(temp);
        }
        CFubenRewardData curFubenTipComData = new CFubenRewardData(trans, rItemList, titleStr);
        
        // The tips window reads its data from UITempDataPool together with CurRewardTipsEnum, so
        // both are set before the window opens.
        UITempDataPool.InsetData(EnumUITempData.ETD_GuildFuben, curFubenTipComData);
        HandleRewardTipsWindow.CurRewardTipsEnum = RewardTipsEnum.GuildFuben;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_fuben_ui_window, true);
    }

    /// <summary>
    /// Reverses HandleGuildFuBenHaveOtherStartPush for the stage: it un-greys the button,
    /// re-enables its collider and hides the "fighting_root" overlay. It also redraws the row and
    /// the city's total progress.
    /// </summary>
    private void HandleGuildFuBenRefreshPush(int stage)
    {
        Transform stageBtn = GetTrans("btn_start" + stage);
        SetGray(stageBtn, false);
        stageBtn.GetComponent<BoxCollider>().enabled = true;
        LevelItemShow(stage);
        SetActive(GetTrans(GetTrans("wanfa" + stage), "fighting_root"), false);
        float ratio = GameRoot.GetGameSystem<GuildSys>().getTotalRatioOfSingleCity(m_curCityIndex);
        SetLabel(GetTrans(GetTrans("zongjindu"), "label_num"), TextData.GetText(100377, ratio + "%"));
        SetSlider(GetTrans("zongjindu"), ratio / 100.0f);
    }
    /// <summary>
    /// Greys the stage's start button, disables its collider so it cannot be clicked, and shows the
    /// "fighting_root" overlay with two text lines.
    /// </summary>
    private void HandleGuildFuBenHaveOtherStartPush(int stage)
    {
        Transform startTrans = GetTrans(GetTrans("wanfa" + stage), "fighting_root");
        Transform btnTrans = GetTrans("btn_start" + stage);
        SetGray(btnTrans, true);
        btnTrans.GetComponent<BoxCollider>().enabled = false;
        SetActive(startTrans, true);
        SetLabel(GetTrans(startTrans, "txt_content"), TextData.GetText(400158) + "\n" + TextData.GetText(400159));
    }
}
