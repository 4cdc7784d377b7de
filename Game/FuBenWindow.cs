using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using tortador;
using zenrelin;

public class FuBenWindow : TopBarRoot
{
    /// <summary>
    /// Passed to MoveScrollView: Move_Right adds one to m_curChapterIndex and Move_Left subtracts
    /// one, after which the chapter at the new index is loaded and drawn.
    /// </summary>
    public enum MoveDirection
    {
        Move_Right,          //向右移动
        Move_Left          //向左移动
    }

    private GameObject m_infoScrollViewItem;
    /// <summary>
    /// Parent under which each chapter's FuBenItem prefab is created and searched for; set to
    /// scroll_view_root in CreateWindow.
    /// </summary>
    private Transform m_rootTransform;
    private Transform m_gridTransform;
    private Transform m_mainContainerTransform;
    private UICenterOnChild m_centerOnChild;
    private Vector2 m_infoScrollViewScale = new Vector2(960, 640);
    private Vector3 m_scrollViewPos;  //存储各个关卡信息ScrollView的位置信息
  
    /// <summary>
    /// The 1-based chapter that ItemChange drew last. It starts at 0, which ItemChange treats as
    /// "nothing shown yet" and so skips hiding a previous item and its index icons.
    /// </summary>
    private int m_lastIndex;    //记录上一次点击的item
    /// <summary>
    /// Position i-1 holds the icon_selected transform of chapter i, because initWindowPara appends
    /// chapters in order 1..m_MaxItemNum through onIdxSelectTransSave; the unselected list below
    /// follows the same indexing.
    /// </summary>
    private List<Transform> m_IdxSelectedTransList = new List<Transform>();  //ItemSel的Transform的列表
    private List<Transform> m_IdxunSelectedTransList = new List<Transform>(); //ItemunSel的Transform的列表
    /// <summary>
    /// The mode button whose btn_press child is currently shown. It starts as btn_custom in
    /// CreateWindow and is replaced by RefreshBtnStatus whenever the type changes.
    /// </summary>
    private Transform m_curDiffTrans;
    private UIScrollView m_scrollView;
    /// <summary>
    /// Number of chapters reported by CFuBenSys, refreshed in initWindowPara and InitFuBenItemGB.
    /// InitFuBenItemGB ignores any chapter index above it, and btn_right at this chapter shows a
    /// tip instead of moving.
    /// </summary>
    private int m_MaxItemNum = 1;
    /// <summary>
    /// 1-based chapter currently displayed; it indexes the icon lists at m_curChapterIndex - 1 and
    /// names the FuBenItem prefab to show.
    /// </summary>
    private int m_curChapterIndex = 1;
    /// <summary>
    /// 1 or 2. Type 1 uses custom_root, level data key 1 and reward slots for difficulties 1–3;
    /// type 2 uses sura_root, level data key 4 and reward slots for difficulties 4 and 5.
    /// </summary>
    private int m_curFuBenType = 1;
    /// <summary>
    /// Offset added to the "position" and "fx_root" transforms when the shura counter is shown and
    /// subtracted when it is hidden, provided position.x is then above 60.
    /// </summary>
    private Vector3 topBarMoveDistance = new Vector3(62, 0, 0);
    /// <summary>
    /// Original local position of each chapter's uiPlayerPrefab, stored the first time the card
    /// model is set up so the screen-ratio depth offsets are always applied to the stored value and
    /// do not pile up on repeat visits.
    /// </summary>
    private Dictionary<Transform, Vector3> m_cardModelPos = new Dictionary<Transform, Vector3>();

    /// <summary>
    /// Rebuilt by initWindowPara with one false entry per chapter each time the window opens.
    /// </summary>
    private List<bool> m_itemInitFlagList = new List<bool>();
    /// <summary>
    /// Layer given to the card camera and its models; -1 means not yet allocated, and
    /// initWindowPara resets it so each opening asks setCardCamera for a fresh free layer.
    /// </summary>
    private int m_FubenWinheroLayer = -1;
    /// <summary>
    /// Reward response saved by the success callback in sendGetrewardReq and read later by
    /// delayShowBagChange once the result window calls back.
    /// </summary>
    private SCPackage getReawdMsg;

    #region  虚函数
    /// <summary>
    /// 界面初始化
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // A state of -1 only sets up the camera. Any other state, when opening a window that is
        // already active, first runs a close pass with state 0, so the open below starts from the
        // closed state.
        if (-1 == state)
        {
            InitCamera(open, true, true, true, -1);
        }
        else
        { 
            if (open)
            {
                if (gameObject.activeSelf)
                {                    
                    InitWindow(false, 0);
                }
            }

            InitCamera(open, true, true, true, -1);
        }

        // The base window handling runs after the camera setup on both branches.
        base.InitWindow(open, state);

        // Coming back from a fight reopens the window, so the new-chapter panel is hidden and the
        // full refresh runs again through the coroutine. Closing only clears the PackSys
        // delayed-refresh flag that sendGetrewardReq sets before a reward request.
        if (open)
        {
            // 对局结束回到关卡关卡的时候要重新设置内容
            SetActive(GetTrans("newchapter_animal"), false);
            InitWindowDetail(state);
        }
        else
        {
            PackSys.CreateInstance().m_isNeedDelayRefresh = false;
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
        // showArrow and showOpenLockAnimal move these shared objects under a chapter item's level
        // transforms. Here they are put back under the window root during cleanup, so they are not
        // left inside a level that belongs to a chapter item.
        GetTrans("ico_arrow_custom_root").parent = m_currentTrans;
        GetTrans("ico_arrow_sura_root").parent = m_currentTrans;
        GetTrans("fx_jiesuo_01").parent = m_currentTrans;
    }
    
    #endregion

    #region 开新章解锁动画
    //章节开启动画
    private void showOpenLockAnimal()
    {
        // Each queued entry packs a chapter and a level as chapter * 1000 + level, so 3005 means
        // chapter 3, level 5. At most one entry is handled per call, because of the break below;
        // since Update calls this every frame, the others wait for later frames.
        List<int> lockChapterStageList = GameRoot.GetGameSystem<CFuBenSys>().getOpenLockAnimalChapterStageList();
        if (lockChapterStageList.Count > 0)
        {
            CFuBenSys.CFuBenChapter cfuBenChapter = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(m_curChapterIndex);
            for (int i = 0; i < lockChapterStageList.Count; i++)
            {
                int chapterIndex = lockChapterStageList[i] / 1000;
                int levelIndex = lockChapterStageList[i] % 1000;
                Dictionary<int, CFuBenSys.CFuBenLevel> cFuBenLevelDiffDic = CFuBenSys.Instance.getLevelDataByStage(chapterIndex, levelIndex);
                if (cFuBenLevelDiffDic == null)
                {
                    continue;
                }

                // Entries for another chapter, or whose difficulty-1 level needs a higher player
                // level than the current one, are skipped but stay in the queue, so they can play
                // once the player views that chapter or levels up. The lookup at key 1 requires
                // that entry in the level data.
                if (chapterIndex != m_curChapterIndex || CPlayer.GetSelf().m_level < cFuBenLevelDiffDic[1].m_mapLevel)
                {
                    continue;
                }

                // The player also has to meet the current chapter's level limit for the mode in
                // use: m_limitLevel in type 1, m_suraLimitLevel in type 2. Otherwise the entry
                // again stays queued.
                if (!((m_curFuBenType == 1 && CPlayer.GetSelf().m_level >= cfuBenChapter.m_limitLevel) ||
                      (m_curFuBenType == 2 && CPlayer.GetSelf().m_level >= cfuBenChapter.m_suraLimitLevel)))
                {
                    continue;
                }

                // The unlock effect is hidden first so it restarts. It is then parented under the
                // level's star3_bg with unit scale and zero offset, and shown only if both
                // transforms exist.
                Transform fx_jiesuo_01Trans = GetTrans("fx_jiesuo_01");
                SetActive(fx_jiesuo_01Trans, false);

                // The level is looked up under custom_root or sura_root inside this chapter's
                // FuBenItem, according to the current mode.
                Transform cFubenItemRoot = GetTrans(m_rootTransform, "FuBenItem" + chapterIndex);
                Transform cFubenLevelTrans;
                if (m_curFuBenType == 1)
                {
                    cFubenLevelTrans = GetTrans(GetTrans(cFubenItemRoot, "custom_root"), "Level" + levelIndex);
                }
                else
                {
                    cFubenLevelTrans = GetTrans(GetTrans(cFubenItemRoot, "sura_root"), "Level" + levelIndex);
                }
                Transform starLevelTrans = GetTrans(cFubenLevelTrans, "star3_bg");
                if (starLevelTrans != null && fx_jiesuo_01Trans != null)
                {
                    fx_jiesuo_01Trans.parent = starLevelTrans;
                    fx_jiesuo_01Trans.localScale = Vector3.one;
                    fx_jiesuo_01Trans.localPosition = Vector3.zero;

                    SetActive(fx_jiesuo_01Trans, true);
                }
                // The entry is removed even when star3_bg or the effect was missing, so each
                // queued level plays its effect at most once.
                GameRoot.GetGameSystem<CFuBenSys>().removeOpenLockChapterStage(lockChapterStageList[i]);

                // Remembered so that showStar can later switch on this level's star3 child.
                this.openLockLevelTrans = cFubenLevelTrans;

                // Unity's Invoke calls disableFX by its method name after 2 seconds, so renaming
                // that method stops the effect from being hidden.
                Invoke("disableFX", 2f);

                break;
            }

        }
    }


    private Transform openLockLevelTrans;
    /// <summary>
    /// Turns on star3 under the remembered unlocked level, then drops the reference, so calling it
    /// again does nothing until another unlock is recorded.
    /// </summary>
    private void showStar()
    {
        if (null != this.openLockLevelTrans)
        {
            SetActive(GetTrans(openLockLevelTrans, "star3"), true);
            this.openLockLevelTrans = null;
        }
    }

    private void disableFX()
    {
        SetActive(GetTrans("fx_jiesuo_01"), false);
    }


    #endregion

    #region 操作响应
    /// <summary>
    /// Redraws everything that depends on the current chapter in this order: arrow buttons, visible
    /// FuBenItem, index icons, reward row (setChapterCommonPara), level list (onChapterItemShow)
    /// and the new-chapter check.
    /// </summary>
    public void ItemChange()
    {
        CDebug.Log("ItemChange--------------------------------------------------");
        SetChapterBtnStatus();
        // Only on a real chapter change is the new FuBenItem shown and the previous one hidden
        // along with its selected icon. m_lastIndex of 0 skips the hiding because no chapter was
        // shown before.
        if (m_lastIndex != m_curChapterIndex)
        {
            SetActive(GetTrans("FuBenItem" + m_curChapterIndex), true);
            if (m_lastIndex != 0)
            {
                SetActive(GetTrans("FuBenItem" + m_lastIndex), false);
                // The lists are 0-based, so chapter n uses n - 1. A chapter index outside 1..list
                // count throws ArgumentOutOfRangeException here or below.
                SetActive(m_IdxSelectedTransList[m_lastIndex-1],false);
                SetActive(m_IdxunSelectedTransList[m_lastIndex-1],true);
            }
        }
        
        // The current chapter's selected icon is switched on each time, even when the chapter did
        // not change, so a redraw after a mode switch keeps it highlighted.
        SetActive(m_IdxSelectedTransList[m_curChapterIndex-1],true);
        SetActive(m_IdxunSelectedTransList[m_curChapterIndex-1],false);
        // Recorded after the swap, so the next call knows which item to hide.
        m_lastIndex = m_curChapterIndex;
        setChapterCommonPara(m_curChapterIndex);
        onChapterItemShow(m_curChapterIndex);
        ShowLockChapterOpenAnimal(m_curFuBenType, m_curChapterIndex);
    }

    public void SetChapterBtnStatus()
    {
        int maxChapterNum;
        // The highest reachable chapter depends on the mode: custom chapters for type 1, sura
        // chapters for type 2.
        if (m_curFuBenType == 1)
        {
            maxChapterNum = GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfCustom();            
        }
        else
        {
            maxChapterNum = GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfSura();
        }


        // There is no chapter before 1, so btn_left is hidden there. MoveScrollView itself does
        // not check the lower bound.
        if (m_curChapterIndex == 1)
        {
            SetActive(GetTrans("btn_left"), false);
        }
        else
        {
            SetActive(GetTrans("btn_left"), true);
        }

        // btn_right stays visible up to and including the maximum chapter, and is always hidden in
        // pre-publish mode. With a maximum of 4, chapter 4 still shows it; the click handler then
        // either shows a tip (at m_MaxItemNum) or moves on.
        if (m_curChapterIndex <= maxChapterNum && !LocalSys.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("btn_right"), true);
        }
        else
        {
            SetActive(GetTrans("btn_right"), false);
        }
    }

    public void ShowLockChapterOpenAnimal(int type, int chapterIndex)
    {
        // If another window is the current one, the new-chapter panel is not shown over it. With
        // no current window at all, the check continues.
        WindowRoot curWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        if(curWindow != null)
        {
            if(curWindow.m_currentWindowEnum != this.m_currentWindowEnum)
            {
                return;
            }
        }
        // When CFuBenSys lists this chapter in its login lock list for the mode, the panel plays a
        // sound and hides the chapter's card camera; btn_newchapter_ok in HandleWidgetClick
        // reverses both.
        if(GameRoot.GetGameSystem<CFuBenSys>().CheckLoginLockChapterList(type, chapterIndex))
        {      
            PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);
            SetActive(GetTrans("newchapter_animal"),true);
            SetActive(GetTrans(GetTrans("FuBenItem" + m_curChapterIndex), "cardCamera"), false);
        }
       
    }

    public void setChapterCommonPara(int chapterIndex)
    {
        //----新版修改
        SetLabel(GetTrans(GetTrans("btn_custom"), "btn_title"), TextData.GetText(3327));
        // Both mode button titles are set before the chapter lookup, so they are filled in even
        // when the chapter data is missing and the method returns early.
        SetLabel(GetTrans(GetTrans("btn_better"), "btn_title"), TextData.GetText(3328));
        CFuBenSys.CFuBenChapter curChapter = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(chapterIndex);
        if (curChapter == null)
            return;

        // When the player is below the chapter's limit for the current mode, an error tip opens
        // right away. Type 1 uses m_limitLevel with text 3317 and type 2 uses m_suraLimitLevel
        // with text 3329; the second parameter is m_curChapterIndex, which equals the argument
        // when called from ItemChange.
        if (m_curFuBenType == 1)
        {
            //---章节人物等级限制
            if (curChapter.m_limitLevel > CPlayer.GetSelf().m_level)
            {
                string[] prams = new string[2];
                prams[0] = curChapter.m_limitLevel.ToString();
                prams[1] = m_curChapterIndex.ToString();
                HandleErrTipsWindow.m_contentStr = TextData.GetText(3317, prams);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
            }
        }
        else
        {
            if (curChapter.m_suraLimitLevel > CPlayer.GetSelf().m_level)
            {
                string[] prams = new string[2];
                prams[0] = curChapter.m_suraLimitLevel.ToString();
                prams[1] = m_curChapterIndex.ToString();
                HandleErrTipsWindow.m_contentStr = TextData.GetText(3329, prams);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
            }
        }


        //---章节完成进度情况
        List<int> TotalStarList = GameRoot.GetGameSystem<CFuBenSys>().getTotalStarList(chapterIndex);
        // Both star lists are indexed by difficulty - 1: entries 0–2 feed the type 1 boxes and
        // entries 3–4 the type 2 boxes, so in type 2 they need at least five entries.
        List<int> CurStarList = GameRoot.GetGameSystem<CFuBenSys>().getCurStarList(chapterIndex);
        
        SetActive(GetTrans("star_slider"), true);
        
        if (m_curFuBenType == 1)
        {
            // Slot i shows "current/total" for difficulty i. A m_starCanreward value of 0 is the
            // state in which sendGetrewardReq will still send a claim: the box then glows and
            // animates only when the stars are complete, and is drawn closed. Any other value
            // draws the opened sprite.
            for (int i = 1; i <= 3; i++)
            {
                SetActive(GetTrans("finish_star" + i), true);
                SetLabel(GetTrans("txt_num" + i), CurStarList[i - 1] + "/" + TotalStarList[i - 1]);
                if (curChapter.m_starCanreward[i - 1] == 0)
                {
                    if (CurStarList[i - 1] == TotalStarList[i - 1])
                    {
                        SetActive(GetTrans(GetTrans("finish_star" + i), "fx_ui_huanrao"), true);
                        GetTrans("icon_box" + i).GetComponent<Animation>().enabled = true;
                    }
                    else
                    {
                        SetActive(GetTrans(GetTrans("finish_star" + i), "fx_ui_huanrao"), false);
                        GetTrans("icon_box" + i).GetComponent<Animation>().enabled = false;    
                    }
                    // Closed sprites by slot: box1 uses treasure3, box2 treasure1 and box3
                    // treasure2. setFinishStarBoxOpen uses the matching _open names, so the two
                    // mappings must change together.
                    if (i == 2)
                    {
                        SetSprite(GetTrans("icon_box2"), "ico_fuben_treasure1");
                    }
                    else if( i ==1)
                    {                       
                        SetSprite(GetTrans("icon_box1"), "ico_fuben_treasure3");
                    }
                    else
                    {
                        SetSprite(GetTrans("icon_box3"), "ico_fuben_treasure2");
                    }
                }
                else
                {                    
                    SetActive(GetTrans(GetTrans("finish_star" + i), "fx_ui_huanrao"), false);
                    GetTrans("icon_box" + i).GetComponent<Animation>().enabled = false;
                    SetActive(GetTrans(GetTrans("finish_star" + i), "fx_lingqu"), false);
                    setFinishStarBoxOpen(i);
                }
            }

            // The three-box layout for type 1 uses fixed positions that are reset every redraw,
            // because type 2 moves slots 1 and 2.
            GetTrans("finish_star1").transform.localPosition = new Vector3(-208.1f, 71.5f, 0.0f);
            GetTrans("finish_star2").transform.localPosition = new Vector3(-126.9f, 69.5f, 0.0f);
            GetTrans("finish_star3").transform.localPosition = new Vector3(-49.7f, 61.5f, 0.0f);
        }
        else if (m_curFuBenType == 2)
        {
            // Type 2 hides all three slots, then reuses slots 1 and 2 for difficulties 4 and 5
            // through i - 3, so slot 3 stays hidden in this mode.
            for (int i = 1; i <= 3; i++)
            {
                SetActive(GetTrans("finish_star" + i), false);
            }
            for (int i = 4; i <= 5; i++)
            {
                SetActive(GetTrans("finish_star" + (i - 3)), true);
                SetLabel(GetTrans("txt_num" + (i - 3)), CurStarList[i - 1] + "/" + TotalStarList[i - 1]);
                if (curChapter.m_starCanreward[i - 1] == 0)
                {
                    if (CurStarList[i - 1] == TotalStarList[i - 1])
                    {
                        SetActive(GetTrans(GetTrans("finish_star" + (i - 3)), "fx_ui_huanrao"), true);
                        GetTrans("icon_box" + (i - 3)).GetComponent<Animation>().enabled = true;
                    }
                    else
                    {
                        SetActive(GetTrans(GetTrans("finish_star" + (i - 3)), "fx_ui_huanrao"), false);
                        GetTrans("icon_box" + (i - 3)).GetComponent<Animation>().enabled = false;
                    }
                    if (i == 5)
                    {
                        SetSprite(GetTrans("icon_box2"), "ico_fuben_treasure1");
                    }
                    else if (i == 4)
                    {
                        SetSprite(GetTrans("icon_box1"), "ico_fuben_treasure3");
                    }
                    else
                    {
                        SetSprite(GetTrans("icon_box3"), "ico_fuben_treasure2");
                    }
                }
                else
                {
                    SetActive(GetTrans(GetTrans("finish_star" + (i - 3)), "fx_ui_huanrao"), false);
                    GetTrans("icon_box" + (i - 3)).GetComponent<Animation>().enabled = false;
                    SetActive(GetTrans(GetTrans("finish_star" + (i - 3)), "fx_lingqu"), false);

                    setFinishStarBoxOpen(i);
                }
            }
            // Slots 1 and 2 shift to the positions that type 1 uses for slots 2 and 3.
            GetTrans("finish_star1").transform.localPosition = new Vector3(-126.9f, 71.5f, 0.0f);
            GetTrans("finish_star2").transform.localPosition = new Vector3(-49.7f, 69.5f, 0.0f);
            // When the FubenHell function switch is off, slot 2 (difficulty 5) is pushed to x =
            // -10000, outside the view, rather than deactivated.
            if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.FubenHell))
            {
                GetTrans("finish_star2").transform.localPosition = new Vector3(-10000f, 69.5f, 0.0f);
            }
            
        }
        // Below player level 10 the whole reward row and its slider are hidden, whatever the mode,
        // after everything above has been set.
        if (CPlayer.GetSelf().m_level < 10)
        {
            for (int i = 1; i <= 3; i++)
            {
                SetActive(GetTrans("finish_star" + i), false);
            }
            SetActive(GetTrans("star_slider"), false);
        }

    }
    /// <summary>
    /// Takes the text after the first 'm' in the object's name as a number: "item3" splits into
    /// "ite" and "3" and returns 3. A name without 'm' throws IndexOutOfRangeException, and a
    /// non-numeric second piece throws FormatException.
    /// </summary>
    public int CheckItemIndex(GameObject gd)
    {
        string[] strN = new string[2];
        char[] s = { 'm' };
        strN = gd.name.Split(s);
        int num = int.Parse(strN[1]);
        return num;

    }
    #endregion

    #region 响应控件点击事件
    /// <summary>
    /// 界面创建调用
    /// </summary>
    protected override void CreateWindow()
    {
        // The handler keeps the shura counter label in step whenever the refresh event fires while
        // the window exists.
        base.CreateWindow();

        #region  topbar添加
        m_eventSystem = GameRoot.GetGameSystem<EventSys>();
        m_eventSystem.AddHander(EEventType.UI_Msg_RefreshShuraFuBenHasTimes, (EEventType eventId, object p1, object p2) =>
        {
            this.RefreshShuraHasTimes();
        });

        // The top bar may exist as an instantiated "(Clone)" or under its plain name; either way
        // it is moved under main_container. The plain lookup is assumed to succeed.
        Transform topBarRootTrans = GetTrans("topBarRoot(Clone)");
        if (topBarRootTrans != null)
        {
            topBarRootTrans.parent = GetTrans("main_container");
        }
        else
        {
            topBarRootTrans = GetTrans("topBarRoot");
            topBarRootTrans.parent = GetTrans("main_container");
        }

        #endregion

        m_rootTransform = GetTrans("scroll_view_root");
        m_mainContainerTransform = GetTrans("main_container");
        // btn_custom is the initially highlighted mode button, matching the default m_curFuBenType
        // of 1.
        m_curDiffTrans = GetTrans("btn_custom");


        // In pre-publish mode the help button and the type 2 button are hidden. Otherwise
        // btn_better appears only once the account level reaches the XiuluoMode condition level.
        if (LocalSys.Instance.CheckIsPrePublish())//越南服的时候屏蔽帮助键
        {
            SetActive(GetTrans("helpBtn"),false);
            SetActive("btn_better",false);
        }
        else
        {
            SetActive("btn_better",OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.XiuluoMode)<=CAccMgr.Instance.Level);
        }

        // With Constants.IsSmallTw set, the back button is hidden.
        if(Constants.IsSmallTw)
        {
            SetActive(GetTrans("back_btn"),false);
        }
    }

    /// <summary>
    /// Single entry point for showing a chapter. Indexes above the chapter count are ignored. When
    /// the prefab for a missing item cannot be loaded, the method returns before ItemChange, so
    /// nothing is redrawn.
    /// </summary>
    private void InitFuBenItemGB(int index)
    {
        //---章节数目
        m_MaxItemNum = GameRoot.GetGameSystem<CFuBenSys>().getChapterNum();
        if (index <= m_MaxItemNum)
        {
            Transform fubenItemTrans = GetTrans(m_rootTransform, "FuBenItem" + index);
            if (fubenItemTrans == null)
            {
                // A chapter's item is created once from the prefab named FuBenItem{index},
                // parented under the scroll root with unit scale and zero offset, renamed without
                // the clone suffix so later lookups by name find it, and given the root's layer.
                GameObject cPrefab = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "FuBenItem" + index, RessStorgeType.RST_Never, false);
                if (cPrefab == null)
                {
                    return;
                }
                cPrefab.transform.parent = m_rootTransform;
                cPrefab.transform.localScale = Vector3.one;
                cPrefab.transform.localPosition = Vector3.zero;
                cPrefab.name = "FuBenItem" + index;
                fubenItemTrans = cPrefab.transform;
                NGUITools.SetLayer(cPrefab, m_rootTransform.gameObject.layer);
            }

            // Only items with a cardModelRoot get the card camera and boss model. The camera must
            // come first, because it allocates the layer that DelayInitCardModel later applies.
            if (GetTrans(fubenItemTrans, "cardModelRoot") != null)
            {
                setCardCamera(fubenItemTrans);
                InitCardModel(fubenItemTrans,index);
            }
            // ItemChange runs even for an item that already existed, so revisiting a chapter fully
            // redraws it.
            ItemChange();
        }


    }
   

    /// <summary>
    /// 按钮点击事件
    /// </summary>
    /// <param name="gb">Window Object</param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects are dropped before the base handler sees them.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string gameObjectName = gb.name;
        switch (gameObjectName)
        {
            case "btn_right":
                CDebug.Log("btn_right clicked");
                // At the last chapter, btn_right shows tip 3320 with the next chapter's number
                // (chapter 6 of 6 gives "7") instead of moving.
                if (m_curChapterIndex == m_MaxItemNum)
                {
                    string[] prams = new string[1];
                    prams[0] = (m_curChapterIndex+1).ToString();
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(3320, prams);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                }
                else
                {
                    MoveScrollView(MoveDirection.Move_Right);
                }
                break; 
            case "btn_left":
                CDebug.Log("btn_left clicked");
                MoveScrollView(MoveDirection.Move_Left);
                break; 
            // Mode buttons only act when the type really changes; see ChangeFubenType.
            case "btn_custom":
                {
                    CDebug.Log("btn_custom clicked");
                    ChangeFubenType(1);
                    break;
                }
            case "btn_better":
                {
                    CDebug.Log("btn_better clicked");
                    ChangeFubenType(2);
                    break;
                }
            // Box slot n claims difficulty n in type 1 and n + 3 in type 2, matching the slot
            // mapping in setChapterCommonPara.
            case "icon_box1":
                CDebug.Log("icon_box1 clicked");
                if (m_curFuBenType == 1)
                {
                    sendGetrewardReq(m_curChapterIndex, 1, gb.transform);
                }
                else if (m_curFuBenType == 2)
                {
                    sendGetrewardReq(m_curChapterIndex, 4, gb.transform);
                }
                break;
            case "icon_box2":
                CDebug.Log("icon_box2 clicked");
                if (m_curFuBenType == 1)
                {
                    sendGetrewardReq(m_curChapterIndex, 2, gb.transform);
                }
                else if (m_curFuBenType == 2)
                {
                    sendGetrewardReq(m_curChapterIndex, 5, gb.transform);
                }
                break;
            case "icon_box3":
                CDebug.Log("icon_box3 clicked");
                if (m_curFuBenType == 1)
                {
                    sendGetrewardReq(m_curChapterIndex, 3, gb.transform);
                }
                else if (m_curFuBenType == 2)
                {
                    sendGetrewardReq(m_curChapterIndex, 6, gb.transform);
                }
                break;                    
               
            // Closes the new-chapter panel and brings back the card camera that
            // ShowLockChapterOpenAnimal hid.
            case "btn_newchapter_ok":
                SetActive(GetTrans("newchapter_animal"), false);
                SetActive(GetTrans(GetTrans("FuBenItem" + m_curChapterIndex), "cardCamera"), true);
                break;
            case "add_shura_btn":
                HandleAddShuraTime();
                break;
            
        }


        // Runs after the switch for every click: a widget whose parent's name contains "Level"
        // counts as a level button, and the text after the first five characters is parsed as the
        // level number ("Level7" gives 7). The widget needs a parent, and a non-numeric suffix
        // throws FormatException.
        if (gb.transform.parent.name.Contains("Level"))
        {
            string starName = "Level";
            string subStarName = gb.transform.parent.name.Substring(starName.Length);
            LevelClick(int.Parse(subStarName));

        }

    }

    protected override void HandleBackBtn()
    {
        base.HandleBackBtn();
        // After the base back handling, an UpdateEquipDetailWindow event is raised immediately
        // rather than queued.
        EventSys.Instance.AddEventNow(EEventType.UpdateEquipDetailWindow, null, null);
    }

    public void RefreshBtnStatus(int type)
    {
        // Any type other than 2 falls back to btn_custom.
        string btnLable = "btn_custom";
        if (type == 1)
        {
            btnLable = "btn_custom";
        }
        else if (type == 2)
        {
            btnLable = "btn_better";
        }

        Transform curBtn = GetTrans(m_mainContainerTransform, btnLable);
        // The new button's highlight is switched on before the previous one's is switched off,
        // then the new button is remembered for the next change.
        SetActive(GetTrans(curBtn, "btn_press"), true);
        if(m_curDiffTrans != null)
        {
            SetActive(GetTrans(m_curDiffTrans, "btn_press"), false);
        }
        m_curDiffTrans = curBtn;
    }

    //再平台切换难度模式
    public void ChangeFubenType(int type)
    {
        // Nothing happens when the type is unchanged, which also keeps ShowShuraTime from adding
        // its top-bar offset twice.
        if (m_curFuBenType != type)
        {
            RefreshBtnStatus(type);
   
            CFuBenSys cFubenSys = GameRoot.GetGameSystem<CFuBenSys>();

            // The choice is stored in CFuBenSys as well as locally, so initWindowPara restores it
            // the next time the window opens.
            cFubenSys.setSelectedFBType(type);
            m_curFuBenType = type;

            if (m_curFuBenType == 1)
            {
                    // Type 1 hides the shura counter and shows progress_split; type 2 does the
                    // reverse. Each mode hides its own arrow root before the level list is
                    // rebuilt, so a stale arrow is not left visible.
                    ShowShuraTime(false);
                SetActive(GetTrans("ico_arrow_custom_root"), false);
                SetActive(GetTrans("progress_split"), true);
            }
            else
            {
                    ShowShuraTime(true);
                SetActive(GetTrans("ico_arrow_sura_root"), false);
                SetActive(GetTrans("progress_split"), false);
            }
            // A mode switch always re-picks the chapter through the default rules and redraws it.
            delayInitMoveScrollPos();
        }
    }

    /// <summary>
    /// chapterIndex 0 means the current chapter. The level opens only when the player meets the
    /// chapter's level limit for the current mode and CFuBenSys reports the mode's entry (key 1 for
    /// type 1, key 4 for type 2) as fightable. The hard argument is only passed on to the level
    /// window.
    /// </summary>
    public void LevelClick(int levelNum, int hard = 0, int chapterIndex = 0)
    {
        int curChapter;  //当前章节
        if (chapterIndex != 0)
        {
            curChapter = chapterIndex;
        }
        else
        {
            curChapter = m_curChapterIndex;
        }

        Dictionary<int, CFuBenSys.CFuBenLevel> cFubenDiffdata = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataByStage(curChapter, levelNum);

        CFuBenSys.CFuBenChapter curChapterData = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(curChapter);
        
        bool isRoleLevelArrive;

        if (m_curFuBenType == 1)
        {
            isRoleLevelArrive = curChapterData.m_limitLevel <= CPlayer.GetSelf().m_level ? true : false;
        }
        else
        {
            isRoleLevelArrive = curChapterData.m_suraLimitLevel <= CPlayer.GetSelf().m_level ? true : false;
        }

        // The level data must contain the key for the current mode; a missing key throws
        // KeyNotFoundException.
        CFuBenSys.CFuBenLevel data = m_curFuBenType == 1 ? cFubenDiffdata[1] : cFubenDiffdata[4];
        bool isOpen = GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(data.m_ID);
        

        if (isOpen && isRoleLevelArrive)
        {
            // The chosen chapter and level are stored in CFuBenSys before the level window opens.
            GameRoot.GetGameSystem<CFuBenSys>().setSelectedLevel(curChapter,levelNum);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_level_ui_window, true, hard);
        }
        else
        {
            // Failure messages in order: level limit for type 2 (3329), level limit for type 1
            // (3317), then 3326 when CheckLevelReachOpenLevel passes, otherwise the level's map
            // level followed by text 400092. All of them open the error tip window.
            if(!isRoleLevelArrive && m_curFuBenType == 2)
            {
                string[] prams = new string[2];
                prams[0] = curChapterData.m_suraLimitLevel.ToString();
                prams[1] = m_curChapterIndex.ToString();
                HandleErrTipsWindow.m_contentStr = TextData.GetText(3329, prams);
            }
            else if(!isRoleLevelArrive)
            {
                string[] prams = new string[2];
                prams[0] = curChapterData.m_limitLevel.ToString();
                prams[1] = m_curChapterIndex.ToString();
                HandleErrTipsWindow.m_contentStr = TextData.GetText(3317, prams);
            }
            else
            {
                if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelReachOpenLevel(data.m_ID))//此关卡等级已经到了,需要其他关卡完成才能解锁
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(3326);
                }
                else
                {
                    HandleErrTipsWindow.m_contentStr = data.m_mapLevel + TextData.GetText(400092);//等级未满足

                }
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
        }
    }

    #endregion

    public void MoveScrollView(MoveDirection direction)
    {
        // There is no bounds check here. The lower bound relies on btn_left being hidden at
        // chapter 1, and the upper bound on the btn_right guard and on InitFuBenItemGB ignoring
        // indexes above the chapter count.
        PlayerDelayUISound(EnumUISounds.ES_UI_Turn_Page_1);

        if (direction == MoveDirection.Move_Right)
        {
            m_curChapterIndex += 1;
        }
        else if (direction == MoveDirection.Move_Left)
        {
            m_curChapterIndex -= 1;
        }
        InitFuBenItemGB(m_curChapterIndex);
    }


    #region 关卡开启动画相关
    public void InitWindowDetail(int state)
    {
        // The state is kept in m_state for SetState, which runs inside the coroutine started by
        // name below.
        m_state = state;
        StartCoroutine("DelayShowWindow");
 
    }

    IEnumerator DelayShowWindow()
    {
        // main_container is activated before initWindowPara, because many lookups there target its
        // children.
        if (!GetTrans("main_container").gameObject.activeSelf)
        {
            SetActive(GetTrans("main_container"),true);
        }
        initWindowPara();
        // The top bar is set up only after a wait of one frame's duration, following all the
        // parameter setup.
        yield return new WaitForSeconds(Time.deltaTime);

        InitTopBar();
    }

    //初始化所有需要的参数
    private void initWindowPara()
    {
        // Resets the state for each opening: no card layer, hidden arrows and unlock effect, and
        // empty index lists and flags to be rebuilt.
        m_FubenWinheroLayer = -1;
        m_MaxItemNum = GameRoot.GetGameSystem<CFuBenSys>().getChapterNum();
        SetActive(GetTrans("ico_arrow_custom_root"), false);
        SetActive(GetTrans("ico_arrow_sura_root"), false);
        SetActive(GetTrans("fx_jiesuo_01"), false);
        m_IdxSelectedTransList.Clear();
        m_IdxunSelectedTransList.Clear();
        m_itemInitFlagList.Clear();
        // If the mode stored in CFuBenSys differs from the local field, the button highlight is
        // moved first, then the field adopts the stored mode.
        if (m_curFuBenType != GameRoot.GetGameSystem<CFuBenSys>().getSelectedFBType())
        {
            RefreshBtnStatus(GameRoot.GetGameSystem<CFuBenSys>().getSelectedFBType());
        }

        m_curFuBenType = GameRoot.GetGameSystem<CFuBenSys>().getSelectedFBType();
       
        // Builds the index icon lists in chapter order, so list position i - 1 belongs to chapter
        // i.
        for (int i = 1; i <= m_MaxItemNum; i++)
        {
            onIdxSelectTransSave(i);
            m_itemInitFlagList.Add(false);

        }

        // In pre-publish mode all chapter index markers are hidden, and the current chapter is
        // loaded right away while btn_better is hidden.
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            for (int i = 0; i < GetTrans("scroll_index").childCount; i++)
            {
                SetActive(GetTrans("scroll_index").GetChild(i), false);
            }
        }
        SetActive(GetTrans("btn_left"), false);
        SetActive(GetTrans(m_curDiffTrans, "btn_press"), true);

        if (LocalSys.Instance.CheckIsPrePublish())
        {
            InitFuBenItemGB(m_curChapterIndex);
            SetActive(GetTrans("btn_better"), false);
        }
        else
        {
            SetActive(GetTrans("btn_better"), true);
        }
        // Coming back from a fight at difficulty 4 switches to type 2. When the mode really
        // changes, delayInitMoveScrollPos runs here and again from SetState for state 0; the first
        // run can clear the back-from-fight flag, so the second then picks the chapter by the
        // other rules.
        if (GameRoot.GetGameSystem<CFuBenSys>().getIsBackFromFightSceneFlag())
        {            
            int diff = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightdiffcult();
            if (diff == 4)
            {
                ChangeFubenType(2);
            }
        }
        // SetState decides which chapter to show, or which level to open, before the new player
        // guide is triggered.
        SetState(m_state);
        TriggerNewPlayerGuideUIWindow();
    }
    //根据状态初始化界面
    private void delayInitMoveScrollPos()
    {
        // Picks the chapter to show when no explicit one is requested. If the guide does not allow
        // moving on, the result is chapter 1. Otherwise the first rule that applies wins: the
        // chapter just fought (and the flag is cleared), then the mode's rule below.
        int nextScrollIndex;
        int nextChapter = 0;
        if (NewPlayerGuideSys.Instance.CanGoToNextChapter())
        {
            if (GameRoot.GetGameSystem<CFuBenSys>().getIsBackFromFightSceneFlag())
            {
                nextScrollIndex = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightChapter();
                GameRoot.GetGameSystem<CFuBenSys>().disableIsBackFromFightSceneFlag();
            }
            else if (m_curFuBenType == 1)
            {

                // The returned value is a level id, 0 meaning none. When it is 0, the highest
                // custom chapter is used.
                nextChapter = GameRoot.GetGameSystem<CFuBenSys>().findNewOpenAndLowLevelIndexOfCustom();
                if (nextChapter == 0)
                {
                    if (GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfCustom() != m_curChapterIndex)
                    {
                        nextScrollIndex = GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfCustom();
                    }
                    else
                    {
                        nextScrollIndex = m_curChapterIndex;
                    }
                }
                else
                {
                    CFuBenSys.CFuBenLevel curLevel = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(nextChapter);
                    // The chapter is the level's m_chapterId modulo 100, so 1003 gives chapter 3.
                    // A result of 0 or less falls back to the highest custom chapter.
                    nextScrollIndex = curLevel.m_chapterId % 100;
                    if (nextScrollIndex <= 0)
                    {
                        if (GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfCustom() != m_curChapterIndex)
                        {
                            nextScrollIndex = GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfCustom();
                        }
                        else
                        {
                            nextScrollIndex = m_curChapterIndex;
                        }
                    }

                }

            }
            else
            {
                // Type 2 uses the highest sura chapter, raised to 1 when CFuBenSys returns 0 or
                // less, so the window always lands on a real chapter.
                if (GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfSura() != m_curChapterIndex)
                {
                    nextScrollIndex = GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfSura();
                    if (nextScrollIndex <= 0)
                    { //---修补气息值情况导致的默认界面不可以挑战任何炼狱关卡
                        nextScrollIndex = 1;
                    }
                }
                else
                {
                    nextScrollIndex = m_curChapterIndex;
                }
            }
        }
        else
        {
            nextScrollIndex = 1;
        }

        // The picked chapter becomes current and is then loaded and drawn.
        m_curChapterIndex = nextScrollIndex;
        InitFuBenItemGB(m_curChapterIndex);
    }

    //转移到关卡
    private void delayMoveScrollPos()
    {
        // Jumps to the chapter that SetState decoded; 0 means no jump. The request is cleared
        // afterwards either way.
        if (m_wantChapterIndex != 0)
        {
            m_curChapterIndex = m_wantChapterIndex;
            InitFuBenItemGB(m_curChapterIndex);
        }
        m_wantChapterIndex = 0;

    }

    private int m_state;

    private int m_wantChapterIndex;

    //设置副本界面状态
    private void SetState(int state)
    {
        // A state of 0 or less uses the default chapter choice and refreshes the shura counter. A
        // positive state packs chapter * 10000 + level * 100 + difficulty, so 30502 gives
        // difficulty 2, chapter 3, level 5.
        if (state <= 0)
        {
            delayInitMoveScrollPos();
            RefreshShuraHasTimes();
        }
        else
        {
            int difficulty = state % 100;
            int chapterIndex = state / 10000 % 100;
            m_wantChapterIndex = chapterIndex;
            int levelIndex = state / 100 % 100;
            // Difficulty 4 or above selects type 2. ChangeFubenType already redraws a default
            // chapter when the type changes; delayMoveScrollPos then moves to the decoded chapter,
            // and LevelClick opens that level or shows why it cannot open.
            if (difficulty >= 4) 
            {
                ChangeFubenType(2);
            }
            else
            {
                ChangeFubenType(1);
            }
            delayMoveScrollPos();
            LevelClick(levelIndex, difficulty, chapterIndex);//进入关卡界面
        }
    }

    //设置关卡进度条
    private void setStarProgressSlider(Transform progressRootTrans, int curStarNum, int totalStarNum)
    {
        // An unfinished bar shows progressbar1 filled to cur / total, and a finished one shows
        // progressbar2 only.
        if (curStarNum < totalStarNum)
        {
            SetActive(GetTrans(progressRootTrans, "progressbar2"), false);
            SetActive(GetTrans(progressRootTrans, "progressbar1"), true);
            UISprite progressSprite = GetTrans(progressRootTrans, "progressbar1").GetComponent<UISprite>();
                progressSprite.fillAmount = curStarNum * 1.0f / totalStarNum;
            //----替换星星
            if (progressSprite.fillAmount > 0)
            {
                SetActive(GetTrans(progressRootTrans, "light"), true);
                // The light marker sits on a circle whose radius is half the sprite width minus 5,
                // at angle 2π(1 - fill) measured with sin for x and cos for y. With width 110 and
                // fill 0.25: r = 50 and the angle is 1.5π, giving (-50, 0).
                float r = progressSprite.localSize.x / 2 - 5;
                float x = (float)(System.Math.Sin((2.0 * System.Math.PI * (1 - progressSprite.fillAmount))) * r);
                float y = (float)System.Math.Cos((2.0 * System.Math.PI * (1 - progressSprite.fillAmount))) * r;
                GetTrans(progressRootTrans, "light").localPosition = new Vector3(x, y, 0);
            }
            else
            {
                SetActive(GetTrans(progressRootTrans, "light"), false);
            }
            
        }
        else
        {
            SetActive(GetTrans(progressRootTrans, "progressbar2"), true);
            SetActive(GetTrans(progressRootTrans, "progressbar1"), false);

        }
    }

    /// <summary>
    /// Shows the index marker item{n} and appends its selected and unselected icons. The order of
    /// calls decides list positions, so chapters must be added as 1, 2, 3 and so on.
    /// </summary>
    public void onIdxSelectTransSave(int chapterIndex)
    {
            SetActive(GetTrans(m_mainContainerTransform, "item" + chapterIndex), true);
            Transform selectedIcon = GetTrans(m_mainContainerTransform, "icon_selected" + chapterIndex);
            Transform unselectedIcon = GetTrans(m_mainContainerTransform, "icon_unselected" + chapterIndex);
            m_IdxSelectedTransList.Add(selectedIcon);
            m_IdxunSelectedTransList.Add(unselectedIcon);

    }

    private void onChapterItemShow(int chapterIndex)
    {
        // Returns early when the chapter has no data, leaving the item untouched.
        CFuBenSys.CFuBenChapter curChapter = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(chapterIndex);

        if (curChapter == null)
            return;

        bool isRoleLevelArrive;

        Transform chapterItemTrans = GetTrans(m_rootTransform, "FuBenItem" + chapterIndex);
        SetLabel(GetTrans(chapterItemTrans, "txt_title"), curChapter.m_name + "  " + curChapter.m_information);

        Transform fubenLevelRootTrans;
        // hasArrow allows one arrow per redraw. It is set from the chapter checks below and
        // cleared as soon as an arrow is placed.
        bool hasArrow = false;// 为了在已开放的最高级章节的关卡前放上箭头指示标示符
        int arrowMinLevel = 1;
        int runnerArrowIndex = arrowMinLevel;
        // Despite the variable name, this is a level id (it is passed to getLevelDataById); 0
        // means none.
        int nextChapter = GameRoot.GetGameSystem<CFuBenSys>().findNewOpenAndLowLevelIndexOfCustom();

        if (m_curFuBenType == 1)
        {
            isRoleLevelArrive = curChapter.m_limitLevel <= CPlayer.GetSelf().m_level ? true : false;
            fubenLevelRootTrans = GetTrans(chapterItemTrans, "custom_root");
            SetActive(GetTrans(chapterItemTrans, "sura_root"), false);
            // In type 1 the arrow may appear only in the chapter that contains that level, found
            // as m_chapterId modulo 100. In type 2 it may appear only in the highest sura chapter.
            if (nextChapter != 0)
            {
                CFuBenSys.CFuBenLevel curLevel = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(nextChapter);
                if (curLevel.m_chapterId % 100 == chapterIndex)
                {
                    hasArrow = true;
                }
            }
        }
        else
        {
            isRoleLevelArrive = curChapter.m_suraLimitLevel <= CPlayer.GetSelf().m_level ? true : false;
            fubenLevelRootTrans = GetTrans(chapterItemTrans, "sura_root");
            SetActive(GetTrans(chapterItemTrans, "custom_root"), false);
            if (GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfSura() == chapterIndex)
            {
                hasArrow = true;
            }
        }
        // The mode's own level root is shown and the other mode's root hidden above, so only one
        // set of levels is visible.
        SetActive(fubenLevelRootTrans, true);

        // Levels run from 1 to the chapter's m_mapNum. runnerArrowIndex tracks the latest level
        // found fightable so far, starting at 1.
        for (int i = arrowMinLevel; i <= curChapter.m_mapNum; i++)
        {
            Dictionary<int, CFuBenSys.CFuBenLevel> levelDiffList = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataByStage(chapterIndex, i);
            Transform levelTrans = null;
            if (m_curFuBenType == 1)
            {
                //某章节下的某一关卡
                levelTrans = GetTrans(fubenLevelRootTrans, "Level" + i);
                SetActive(levelTrans, true);
                //---解决绿色箭头问题
                if (isRoleLevelArrive && GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(levelDiffList[1].m_ID))
                {
                    runnerArrowIndex = i;
                    SetActive(GetTrans(levelTrans, "ico_clock"), false);
                    SetActive(GetTrans(levelTrans, "progress"), true);
                    if(GetTrans(levelTrans,"ico_level_type") != null)
                    {
                        SetSprite(GetTrans(levelTrans, "ico_level_type"), levelDiffList[1].m_icon);
                    }
                    if(GetTrans(levelTrans,"fujiangico") != null)
                    {
                        SetSprite(GetTrans(levelTrans, "fujiangico"), levelDiffList[1].m_bossIcon);
                    }
                }
                else
                {
                    SetActive(GetTrans(levelTrans, "ico_clock"), false);
                    if (GetTrans(levelTrans, "ico_level_type") != null)
                    {
                        SetSprite(GetTrans(levelTrans, "ico_level_type"), levelDiffList[1].m_icon);
                    }
                    if (GetTrans(levelTrans, "fujiangico") != null)
                    {
                        SetSprite(GetTrans(levelTrans, "fujiangico"), levelDiffList[1].m_bossIcon);
                    }
                }
                // The arrow goes on the level having a non-4 difficulty entry whose id equals the
                // target level id; clearing hasArrow keeps it from being placed twice.
                foreach(KeyValuePair<int,CFuBenSys.CFuBenLevel> cKvp in levelDiffList)
                {
                    if(cKvp.Key != 4)
                    {
                        if (hasArrow && cKvp.Value.m_ID == nextChapter)
                        {
                            showArrow(levelTrans, GetTrans("ico_arrow_custom_root"));
                            hasArrow = false;
                        }
                    }
                }
            }
            else
            {
                // In type 2, levels without a difficulty-4 entry are skipped entirely. levelTrans
                // stays null for them, so their star display below is skipped too.
                if (levelDiffList.ContainsKey(4))
                {
                    levelTrans = GetTrans(fubenLevelRootTrans, "Level" + i);
                    //---解决绿色箭头问题
                    if (isRoleLevelArrive && GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(levelDiffList[4].m_ID))
                    {
                        runnerArrowIndex = i;

                        SetActive(GetTrans(levelTrans, "ico_clock"), false);
                        if (GetTrans(levelTrans, "ico_level_type") != null)
                        {
                            SetSprite(GetTrans(levelTrans, "ico_level_type"), levelDiffList[4].m_icon );
                            // The skull effect is created once per level icon and named
                            // fx_kulou_light so later redraws find it and do not add another.
                            // Icons other than ico_fight_jingying get the large effect and that
                            // one gets the small effect.
                            if (GetTrans(levelTrans, "fx_kulou_light") == null)
                            {
                                GameObject fx_kulou;
                                if (levelDiffList[4].m_icon != "ico_fight_jingying")
                                {
                                    fx_kulou = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_ui_dakulou_fuben");
                                }
                                else
                                {
                                    fx_kulou = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_ui_xiaokulou_fuben");
                                }
                                fx_kulou.transform.parent = GetTrans(levelTrans, "ico_level_type");
                                fx_kulou.transform.localScale = Vector3.one;
                                fx_kulou.transform.localPosition = Vector3.zero;
                                NGUITools.SetLayer(fx_kulou, GetTrans(levelTrans, "ico_level_type").gameObject.layer);
                                fx_kulou.name = "fx_kulou_light";
                            }
                        }

                        if (GetTrans(levelTrans, "fujiangico") != null)
                        {
                            SetSprite(GetTrans(levelTrans, "fujiangico"), levelDiffList[4].m_bossIcon );
                        }
                        // For a fightable level, the arrow is placed here only at the chapter's
                        // last level, and only when that level's difficulty-4 entry is not marked
                        // m_isOpen. runnerArrowIndex equals i at this point.
                        if(hasArrow)
                        {
                            if(i == curChapter.m_mapNum)
                            {
                                if (isRoleLevelArrive && !levelDiffList[4].m_isOpen && GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(levelDiffList[4].m_ID))
                                {
                                    showArrow(GetTrans(fubenLevelRootTrans, "Level" + runnerArrowIndex), GetTrans("ico_arrow_sura_root"));
                                    hasArrow = false;
                                }
                            }

                        }
                    }
                    else
                    {
                        // For the first level that is not fightable, the arrow goes on
                        // runnerArrowIndex, the latest fightable level before it (1 if none), when
                        // that level's difficulty-4 entry is fightable and not marked m_isOpen.
                        // With levels 1–3 fightable and 4 not, it lands on Level3.
                        if (hasArrow)
                        {
                            Dictionary<int, CFuBenSys.CFuBenLevel> levelDiffDic = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataByStage(chapterIndex, runnerArrowIndex);
                            if (levelDiffDic.ContainsKey(4))
                            {
                                if (isRoleLevelArrive && !levelDiffDic[4].m_isOpen && GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(levelDiffDic[4].m_ID))
                                {
                                    showArrow(GetTrans(fubenLevelRootTrans, "Level" + runnerArrowIndex), GetTrans("ico_arrow_sura_root"));
                                    hasArrow = false;
                                }
                            }

                        }
                        SetActive(GetTrans(levelTrans, "ico_clock"), false);
                        if (GetTrans(levelTrans, "ico_level_type") != null)
                        {
                            SetSprite(GetTrans(levelTrans, "ico_level_type"), levelDiffList[4].m_icon);
                            if (GetTrans(levelTrans, "fx_kulou_light") == null)
                            {
                                GameObject fx_kulou;
                                if (levelDiffList[4].m_icon != "ico_fight_jingying")
                                {
                                    fx_kulou = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_ui_dakulou_fuben");
                                }
                                else
                                {
                                    fx_kulou = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_ui_xiaokulou_fuben");
                                }
                                fx_kulou.transform.parent = GetTrans(levelTrans, "ico_level_type");
                                fx_kulou.transform.localScale = Vector3.one;
                                fx_kulou.transform.localPosition = Vector3.zero;
                                NGUITools.SetLayer(fx_kulou, GetTrans(levelTrans, "ico_level_type").gameObject.layer);
                                fx_kulou.name = "fx_kulou_light";
                            }
                        }
                        if (GetTrans(levelTrans, "fujiangico") != null)
                        {
                            SetSprite(GetTrans(levelTrans, "fujiangico"), levelDiffList[4].m_bossIcon );
                        }
                    }
                }

            }

            // Star layout and star fill are drawn only for levels that got a transform in this
            // pass.
            if (levelTrans != null)
            {
                ShowLevelStartPosition(levelDiffList, levelTrans, m_curFuBenType);
                ShowLevelStarEffect(levelDiffList, levelTrans, m_curFuBenType);
            }
        }

    }

    private void ShowLevelStartPosition(Dictionary<int, CFuBenSys.CFuBenLevel> levelDiffList, Transform levelTrans, int fubenType)
    {
        // Lays out the star backgrounds by how many difficulties the level has. With three the
        // prefab layout is kept; with two, bg1 and bg2 are placed symmetrically; with one, bg1 is
        // centred and lowered. Type 2 uses keys 4–6 the same way.
        Transform starBgTrans = GetTrans(levelTrans, "star3_bg");
        UISprite starBgSprite = starBgTrans.GetComponent<UISprite>();
        if (fubenType == 1)
        {
            if (levelDiffList.ContainsKey(3))
            {
                return;
            }
            // Two difficulties put bg1 at -width/3 and bg2 at +width/3, keeping bg1's y and z; a
            // width of 90 gives -30 and +30 (integer division).
            if (levelDiffList.ContainsKey(2))
            {
                Vector3 oriPosition = GetTrans(starBgTrans, "bg1").localPosition;
                int OriPositionX = starBgSprite.width / 3;
                oriPosition.x = -OriPositionX;
                GetTrans(starBgTrans, "bg1").localPosition = oriPosition;
                oriPosition.x = -oriPosition.x;
                GetTrans(starBgTrans, "bg2").localPosition = oriPosition;
                return;
            }
            else if (levelDiffList.ContainsKey(1))
            {
                // One difficulty centres bg1 and lowers it by height / 5 * 2 in integer steps plus
                // 1.5; a height of 50 gives 10 * 2 = 20, so y = -21.5.
                int height = starBgSprite.height / 5 * 2 ;
                GetTrans(starBgTrans, "bg1").localPosition = new Vector3(0, -height - 1.5f, 0);
            }
        }
        else if (fubenType == 2)
        {
            if (levelDiffList.ContainsKey(6))
            {
                return;
            }
            if (levelDiffList.ContainsKey(5))
            {
                Vector3 oriPosition = GetTrans(starBgTrans, "bg1").localPosition;
                int OriPositionX = starBgSprite.width / 3;
                oriPosition.x = -OriPositionX;
                GetTrans(starBgTrans, "bg1").localPosition = oriPosition;
                oriPosition.x = -oriPosition.x;
                GetTrans(starBgTrans, "bg2").localPosition = oriPosition;
                return;
            }
            else if (levelDiffList.ContainsKey(4))
            {
                int height = starBgSprite.height / 5 * 2;
                GetTrans(starBgTrans, "bg1").localPosition = new Vector3(0, -height - 1.5f, 0);                
            }
        }
    }

    private void ShowLevelStarEffect(Dictionary<int, CFuBenSys.CFuBenLevel> levelDiffList, Transform levelTrans, int fubenType)
    {
        // For each difficulty present, shows its bg and star and fills the star by how many
        // conditions are finished. Missing difficulties hide both. The first difficulty (1, or 4
        // in type 2) also decides whether star3_bg is grayed.
        Transform starBgTrans = GetTrans(levelTrans, "star3_bg");
        if (fubenType == 1)
        {
            for (int i = 1; i <= 3; i++)
            {
                if (levelDiffList.ContainsKey(i))
                {
                    if (i == 1)
                    {
                        // star3_bg is grayed when checkLevelCanFightByLevelId fails for the first
                        // difficulty. ico_present is hidden in both cases.
                        if (GameRoot.GetGameSystem<CFuBenSys>().checkLevelCanFightByLevelId(levelDiffList[i].m_ID))
                        {
                            SetGray(starBgTrans, false, false);
                            SetActive(GetTrans(levelTrans, "ico_present"), false);
                        }
                        else
                        {
                            SetGray(starBgTrans, true, false);
                            SetActive(GetTrans(levelTrans, "ico_present"), false);
                        }
                    }
                    SetActive(GetTrans(starBgTrans, "bg" + i), true);
                    Transform starTrans = GetTrans(starBgTrans, "star" + i);
                    SetActive(starTrans, true);
                    int numOfFinished = 0;

                    // Counts finished conditions over m_levelCondition.Count entries, so
                    // m_condition_finish must be at least that long. Three finished gives a full
                    // star, one or two a half star, and none hides the star.
                    for (int j = 0; j < levelDiffList[i].m_levelCondition.Count; j++)
                    {
                        if (levelDiffList[i].m_condition_finish[j])
                        {
                            numOfFinished++;
                        }
                    }
                    UISprite starSprite = starTrans.GetComponent<UISprite>();
                    if (numOfFinished == 3)
                    {
                        starSprite.fillAmount = 1.0f;
                    }
                    else if (numOfFinished > 0)
                    {
                        starSprite.fillAmount = 0.5f;
                    }
                    else
                    {
                        SetActive(starTrans, false);
                    }
                }
                else
                {
                    SetActive(GetTrans(starBgTrans, "star" + i), false);
                    SetActive(GetTrans(starBgTrans, "bg" + i), false);
                }
            }
        }
        else if (fubenType == 2)
        {
            // Type 2 first clears all three slots, then reuses slots 1 and 2 for difficulties 4
            // and 5 through i - 3, so slot 3 stays hidden.
            for (int i = 1; i <= 3; i++)
            {
                SetActive(GetTrans(starBgTrans, "bg" + i), false);
                Transform starTrans = GetTrans(starBgTrans, "star" + i);
                SetActive(starTrans, false);
            }
            for (int i = 4; i <= 5; i++)
            {
                if (levelDiffList.ContainsKey(i))
                {
                    if (i == 4)
                    {
                        if (GameRoot.GetGameSystem<CFuBenSys>().checkLevelCanFightByLevelId(levelDiffList[i].m_ID))
                        {
                            SetGray(starBgTrans, false, false);
                            SetActive(GetTrans(levelTrans, "ico_present"), false);
                        }
                        else
                        {
                            SetGray(starBgTrans, true, false);
                            SetActive(GetTrans(levelTrans, "ico_present"), false);
                        }
                    }
                    SetActive(GetTrans(starBgTrans, "bg" + (i - 3)), true);
                    Transform starTrans = GetTrans(starBgTrans, "star" + (i - 3));
                    SetActive(starTrans, true);
                    int numOfFinished = 0;

                    for (int j = 0; j < levelDiffList[i].m_levelCondition.Count; j++)
                    {
                        if (levelDiffList[i].m_condition_finish[j])
                        {
                            numOfFinished++;
                        }
                    }
                    UISprite starSprite = starTrans.GetComponent<UISprite>();
                    if (numOfFinished == 3)
                    {
                        starSprite.fillAmount = 1.0f;
                    }
                    else if (numOfFinished > 0)
                    {
                        starSprite.fillAmount = 0.5f;
                    }
                    else
                    {
                        SetActive(starTrans, false);
                    }
                }
                else
                {
                    SetActive(GetTrans(starBgTrans, "star" + (i - 3)), false);
                    SetActive(GetTrans(starBgTrans, "bg" + (i - 3)), false);
                }
            }

        }
    }

    private void showArrow(Transform levelTrans, Transform arrowTrans)
    {
        Transform cFubenItemRoot = GetTrans(m_rootTransform, "FuBenItem" + m_curChapterIndex);
        // The arrow is first parented under star3_bg so its scale and depth are set in that space.
        // Re-parenting it under the level afterwards keeps its world placement, because Unity's
        // parent setter preserves world position.
        arrowTrans.parent = GetTrans(levelTrans, "star3_bg");

        arrowTrans.localScale = Vector3.one;

        // Height-to-width ratio picks the depth: 0.75–0.76 (for example 2048×1536 landscape) gives
        // z = 1773, 0.80–0.81 gives 1880, and anything else 1573.
        float screenRatio = Screen.height * 1.0f / Screen.width;
        if (screenRatio >= 0.75f && screenRatio <= 0.76)
        {
            arrowTrans.localPosition = new Vector3(0, 0, 1773f);
        }
        else if (screenRatio >= 0.8f && screenRatio <= 0.81f)
        {
            arrowTrans.localPosition = new Vector3(0, 0, 1880f);
        }else
        {
            arrowTrans.localPosition = new Vector3(0, 0, 1573f);
        }

        arrowTrans.parent = levelTrans;
        // The arrow gets the card camera's layer, so it is drawn by the same camera as the
        // chapter's model.
        NGUITools.SetLayer(arrowTrans.gameObject, m_FubenWinheroLayer);
        Transform star3bgTrans = GetTrans(levelTrans, "star3_bg");
        UISprite star3bgSprite = star3bgTrans.GetComponent<UISprite>();

        SetActive(arrowTrans, true);
    }

    private void arrowActionDownUP()
    {
        // Uses the arrow of the current mode. The first UITweener found under it is cast to
        // TweenPosition, so a different first tweener throws InvalidCastException.
        string strTran;
        if (m_curFuBenType == 1)
        {
            strTran = "ico_arrow_custom";
        }
        else
        {
            strTran = "ico_arrow_sura";
        }
        UITweener[] arrowTweeners = GetTrans(strTran).GetComponentsInChildren<UITweener>();
        TweenPosition tween = (TweenPosition)arrowTweeners[0];
        // Restarts a forward tween from the arrow's rest position to 10 units down.
        tween.from = Vector3.zero;
        tween.to = new Vector3(0, -10, 0);
        tween.ResetToBeginning();
        tween.Play(true);
    } 

    #endregion

    protected void OnDestroy()
    {
        // Base cleanup runs first, then the icon lists are emptied.
        base.OnDestroy();
        m_IdxSelectedTransList.Clear();
        m_IdxunSelectedTransList.Clear();
    }

    /// <summary>
    /// diffcult is 1–6 and indexes the star and reward lists at diffcult - 1. A claim is sent only
    /// when the stars for that difficulty are complete and m_starCanreward is still 0; complete but
    /// already claimed does nothing. Incomplete stars open a tip with the required count and the
    /// reward item.
    /// </summary>
    private void sendGetrewardReq(int chapterIndex, int diffcult, Transform trans)
    {
        CFuBenSys.CFuBenChapter chapterInfo = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(chapterIndex);

        List<int> TotalStarList = GameRoot.GetGameSystem<CFuBenSys>().getTotalStarList(chapterIndex);
        List<int> CurStarList = GameRoot.GetGameSystem<CFuBenSys>().getCurStarList(chapterIndex);

        bool isreach = false;   //是否满足宝箱奖励
        int star = 0;           //需要达到的星星数
        star = TotalStarList[diffcult - 1];
        isreach = CurStarList[diffcult - 1] == star;

        if (isreach)
        {
            if (chapterInfo.m_starCanreward[diffcult - 1] == 0)
            {
                CSPackageBody body = new CSPackageBody();
                CSPworldGetrewardReq req = new CSPworldGetrewardReq();
                req.chapterID = chapterInfo.m_ID;
                req.difficultID = diffcult;

                body.pworldGetrewardReq = req;
                // The PackSys delayed-refresh flag is raised before sending; the failure callback
                // lowers it, and after success delayShowBagChange lowers it once the result window
                // calls back.
                PackSys.CreateInstance().m_isNeedDelayRefresh = true;
                WindowRoot.SendNetRequest(CS_CMD.CS_CMD_PWORLD_GETREWARD_REQ,
                  body,
                    (SCPackage msg) =>
                    {
                        // On success the response is kept for delayShowBagChange and CFuBenSys is
                        // told the box has been claimed, so later redraws show it opened.
                        getReawdMsg = msg;
                        GameRoot.GetGameSystem<CFuBenSys>().updateChapterRewardStatus(chapterIndex, diffcult);
                        // Difficulties 1–3 use slots 1–3 and difficulties 4–6 use slots 1–3
                        // through diffcult - 3. The glow and box animation stop and the claim
                        // effect plays in that slot.
                        if (diffcult == 1 || diffcult == 2 || diffcult == 3)
                        {
                            SetActive(GetTrans(GetTrans("finish_star" + diffcult), "fx_ui_huanrao"), false);
                            GetTrans("icon_box" + diffcult).GetComponent<Animation>().enabled = false;
                            SetActive(GetTrans(GetTrans("finish_star" + diffcult), "fx_lingqu"), true);
                        }
                        else if (diffcult == 4 || diffcult == 5 || diffcult == 6)
                        {
                            SetActive(GetTrans(GetTrans("finish_star" + (diffcult - 3)), "fx_ui_huanrao"), false);
                            GetTrans("icon_box" + (diffcult - 3)).GetComponent<Animation>().enabled = false;
                            SetActive(GetTrans(GetTrans("finish_star" + (diffcult - 3)), "fx_lingqu"), true);
                        }

                        // The claim effect is hidden again after one second by
                        // delayDisableAnimation, while the box switches to its opened sprite right
                        // away.
                        StartCoroutine("delayDisableAnimation");
                        setFinishStarBoxOpen(diffcult);
                        
                        PlayerDelayUISound(EnumUISounds.UI_Receive_Chest_1);
                        List<RewardItem> rewardList = new List<RewardItem>();
                        string rewardString = TextData.GetText(400101);
                        // Only the single reward configured for this difficulty is placed in the
                        // result data. The result window calls delayShowBagChange when it reports
                        // back.
                        rewardList.Add(new RewardItem(chapterInfo.m_reward[diffcult - 1].id, chapterInfo.m_reward[diffcult - 1].num));
                        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(rewardString, rewardList));
                        HandleTaskResultWindow.m_cbk = delayShowBagChange;
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0);
                    },
                    () =>
                    {
		                PackSys.CreateInstance().m_isNeedDelayRefresh = false;
                    },
                     true,
                     false,
                     true);
            }
        }
        else
        {
            // The tip shows the total stars needed for this difficulty (text 3407) together with
            // the reward item, anchored to the clicked box.
            int numS = TotalStarList[diffcult - 1]; //需要的星星数量
            string msgTemp = TextData.GetText(3407, new string[] { numS.ToString() });
            UITempDataPool.InsetData(EnumUITempData.ETD_FubenReward, new CFubenRewardData(trans, chapterInfo.m_reward[diffcult - 1].id, chapterInfo.m_reward[diffcult - 1].num, msgTemp, null));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_fuben_ui_window, true, 0);
        }

    }

    private void delayShowBagChange(int id)
    {
        // Applies the bag changes held back during the claim and clears the delayed-refresh flag.
        PackSys.CreateInstance().showDelayBagChangeData();
        
        PackSys.CreateInstance().m_isNeedDelayRefresh = false;
        // Only when the saved response's reward id is 100010 are a money animation (argument 3)
        // and a main window refresh raised, and only then is the saved response released.
        if (getReawdMsg != null && getReawdMsg.body.pworldGetrewardRsp.reward.id == 100010)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ChangeMoneyAnim, 3);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null);            
            getReawdMsg = null;
        }
    }
    IEnumerator delayDisableAnimation()
    {
        // After one second all three claim effects are hidden, whichever slot was claimed.
        yield return new WaitForSeconds(1.0f);
        SetActive(GetTrans(GetTrans("finish_star1"), "fx_lingqu"), false);
        SetActive(GetTrans(GetTrans("finish_star2"), "fx_lingqu"), false);
        SetActive(GetTrans(GetTrans("finish_star3"), "fx_lingqu"), false);
    }
    private void setFinishStarBoxOpen(int diffcult)
    {
        // Maps a difficulty to its slot and opened sprite: 1 and 4 go to slot 1 (treasure3_open),
        // 2 and 5 to slot 2 (treasure1_open), 3 and 6 to slot 3 (treasure2_open). Any other value
        // changes nothing.
        switch (diffcult)
        {
            case 1:
                SetSprite(GetTrans(GetTrans("finish_star" + diffcult), "icon_box1"), "ico_fuben_treasure3_open");
                break;
            case 2:
                SetSprite(GetTrans(GetTrans("finish_star" + diffcult), "icon_box2"), "ico_fuben_treasure1_open");
                break;
            case 3:
                SetSprite(GetTrans(GetTrans("finish_star" + diffcult), "icon_box3"), "ico_fuben_treasure2_open");
                break;
            case 4:
                SetSprite(GetTrans(GetTrans("finish_star" + (diffcult - 3)), "icon_box1"), "ico_fuben_treasure3_open");
                break;
            case 5:
                SetSprite(GetTrans(GetTrans("finish_star" + (diffcult - 3)), "icon_box2"), "ico_fuben_treasure1_open");
                break;
            case 6:
                SetSprite(GetTrans(GetTrans("finish_star" + (diffcult - 3)), "icon_box3"), "ico_fuben_treasure2_open");
                break;
        }
    }



    private void InitCardModel(Transform ItemTrans,int chapterIndex)
    {
        // The model setup runs as a coroutine so it can wait before touching the item.
        StartCoroutine(DelayInitCardModel(ItemTrans, chapterIndex));        
    }

    IEnumerator DelayInitCardModel(Transform ItemTrans, int chapterIndex)
    {
        yield return new WaitForSeconds(0);
        Transform uiPlayerPrefab = GetTrans(ItemTrans, "uiPlayerPrefab");
        // The original position is recorded only once per uiPlayerPrefab, so the offsets below are
        // applied to that stored position and do not stack.
        if (!m_cardModelPos.ContainsKey(uiPlayerPrefab))
        {
            m_cardModelPos.Add(uiPlayerPrefab,new Vector3(uiPlayerPrefab.localPosition.x,uiPlayerPrefab.localPosition.y,uiPlayerPrefab.localPosition.z));
        }

        float screenRatio = Screen.height * 1.0f / Screen.width;
        GetTrans(ItemTrans, "cardpersonRoot");
        // The same ratio bands as showArrow push the model back: 0.75–0.76 moves z by -1000 and
        // 0.80–0.81 by -1500. Other ratios leave the current position as it is.
        if (screenRatio >= 0.75f && screenRatio <= 0.76)
        {
            uiPlayerPrefab.localPosition = m_cardModelPos[uiPlayerPrefab] + new Vector3(0, 0, -1000);
        }else if (screenRatio >= 0.8f && screenRatio <= 0.81f)
        {
            uiPlayerPrefab.localPosition = m_cardModelPos[uiPlayerPrefab] + new Vector3(0, 0, -1500);
        }

        // Repeats until cardModelRoot has a child. Each pass waits, loads the chapter's boss
        // model, scales the root to half the screen height, and attaches the model with zeroed
        // position, rotation and unit scale. A failed load throws NullReferenceException.
        while (GetTrans(ItemTrans, "cardModelRoot").childCount == 0)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            GameObject cBossModel = null;
            string monsterStr = GameRoot.GetGameSystem<CFuBenSys>().getBossModelOfChapter(chapterIndex);                        
            cBossModel = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterStr, RessStorgeType.RST_Never);
            Transform cBossTrans = cBossModel.transform;
            GetTrans(ItemTrans, "cardModelRoot").localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * Vector3.one;
            cBossTrans.parent = GetTrans(ItemTrans, "cardModelRoot");
            cBossTrans.localPosition = Vector3.zero;
            cBossTrans.localScale = Vector3.one;
            cBossTrans.localEulerAngles = Vector3.zero;
            SetActive(cBossTrans, true);
            // Children 2, 3 and 4 of the boss model are hidden, so the model needs at least five
            // children or GetChild throws.
            SetActive(cBossTrans.GetChild(2), false);
            SetActive(cBossTrans.GetChild(3), false);
            SetActive(cBossTrans.GetChild(4), false);
        }
        // The layer set by setCardCamera is applied to the player prefab last, after the model has
        // been attached.
        NGUITools.SetLayer(uiPlayerPrefab.gameObject, m_FubenWinheroLayer);
        

    }

    private void setCardCamera(Transform ItemTrans)
    {
        // One free layer is requested per opening and reused for every chapter until
        // initWindowPara resets the field.
        if (m_FubenWinheroLayer == -1)
        {
           m_FubenWinheroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans, null);
        }
        SetActive(GetTrans(ItemTrans, "cardCamera"), true);
        UnityEngine.Camera cardCamera = GetTrans(ItemTrans, "cardCamera").camera;
        // The card camera sits one depth above the window's camera and renders only the allocated
        // layer; layer 9, for example, gives mask 1 << 9 = 512.
        TortaDorTools.SetCameraDepth(cardCamera, m_cameraStruct.m_depth + 1);
        cardCamera.cullingMask = 1 << m_FubenWinheroLayer;
    }

    void Update()
    {
        base.Update();
        // Polls the unlock queue every frame, after the base update.
        this.showOpenLockAnimal();
    }

    private void RefreshShuraHasTimes()
    {
        // Refreshes only while the shura counter is active, writing the remaining count over a
        // fixed 10.
        if (GetTrans("shura").gameObject.activeSelf)
        { 
            //---featchdata--还可以挑战难度-难度次数
            SetLabel(GetTrans(GetTrans("shura"), "num_label"), GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime() + "/10");
        }
    }

    private void HandleAddShuraTime()
    {
        //---获取vip数据

        int curlv = VipSys.Instance.GetVipLv();

        VIP curVip = ResourceSys.Instance.GetEntry<ResVIPList>(curlv) as VIP;

        // When the number of buys equals the elitetimes allowance of the player's VIP level, the
        // popup opens in its cannot-buy form; otherwise it opens as the buy screen.
        if (GameRoot.GetGameSystem<CFuBenSys>().GetShuraBuyTime() == curVip.elitetimes)
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCantBuy, 0, null,EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0);
        }
        else
        { //---开启购买炼狱挑战次数界面
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCanBuy, 0, null,EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0);
        }

    }
    private void ShowShuraTime(bool isShow)
    {
        // Showing the counter hides the help button and moves "position" and "fx_root" right by
        // topBarMoveDistance. ChangeFubenType calls this only on a real type change, so the offset
        // is not added twice in a row from there.
        if (isShow)
        {
            Transform shura = GetTrans("shura");
            SetActive(shura, true);
            SetLabel(GetTrans(shura, "num_label"), GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime() + "/10");
            SetActive(GetTrans("helpBtn"), false);
            GetTrans("position").localPosition += topBarMoveDistance;
            GetTrans("fx_root").localPosition += topBarMoveDistance;
        }
        else
        {
            Transform shura = GetTrans("shura");
            SetActive(shura, false);
            // Hiding brings the help button back unless in pre-publish mode. The offset is removed
            // only when position.x is above 60, so hiding when it was never shifted (x = 0) leaves
            // it alone, while after a show (x = 62) it returns to 0.
            if (!LocalSys.Instance.CheckIsPrePublish())
            {
                SetActive(GetTrans("helpBtn"), true);
            }
            if (GetTrans("position").localPosition.x > 60)
            {
                GetTrans("position").localPosition -= topBarMoveDistance;
                GetTrans("fx_root").localPosition -= topBarMoveDistance;
            }
        }

    }
}
