/*
 * Runs the pre-battle window for one FuBen stage. When it opens, it reads the selected chapter,
 * level and type from CFuBenSys. It shows one button per difficulty key: keys 1-3 for type 1 and
 * keys 4-6 for type 2, both drawn on buttons btn_diffcult1..3. For the chosen key it fills stars,
 * rewards, cost, drops and the SaoDang controls. m_curDiffcult holds that key and is shared by the
 * click handler, the start-fight request and both sweep requests, so TouchLevelType must have
 * selected a key before any of them run. A fight starts only after the server answers the start
 * request, while sweeps pass VIP, stamina and ticket checks in sendSaoDangtReq before
 * sendSaoDangReq sends them.
 */
using UnityEngine;
using System.Collections.Generic;

/// 副本战斗前的界面
public class FuBenLevelWindow : WindowRoot
{
    /// <summary>
    /// Cached in CreateWindow after the first two handlers are registered; only the Shura count
    /// handler is added through it.
    /// </summary>
    EventSys eventSys;

    /// <summary>
    /// Set on every open to a closure that restarts the fight as a retry; the start reply stores it
    /// in UITempDataPool under ETD_FightInfo so the fight side can call it again later.
    /// </summary>
    private System.Action restartReq ;
    private Transform m_rootTransform;
    /// <summary>
    /// Selected difficulty key into m_levelDiffList: 1-3 on type 1 stages, 4-6 on type 2.
    /// InitWindowDetail resets it to 0, and it stays 0 until TouchLevelType accepts a fightable
    /// key.
    /// </summary>
    private int m_curDiffcult;
    /// <summary>
    /// Button whose btn_press child is shown as selected; RefreshBtnStatus hides that child before
    /// it highlights a new button.
    /// </summary>
    private Transform m_curDiffTrans;
    private int m_chapterIndex;
    private int m_levelIndex;
    /// <summary>
    /// 1 takes the key 1-3 layout in InitWindowDetail and every other value takes the key 4-6
    /// layout, while the click cases test for 1 and 2 explicitly.
    /// </summary>
    private int m_curFuBenType;
    /// <summary>
    /// Levels of the selected chapter and level, keyed by difficulty; indexing a key it lacks
    /// throws KeyNotFoundException, so callers index only keys they expect the stage to have.
    /// </summary>
    private Dictionary<int, CFuBenSys.CFuBenLevel> m_levelDiffList;
    /// <summary>
    /// Level id taken from the state key when state is not 0, or from
    /// findNewOpenAndLowLevelIndexOfCustom when it is 0.
    /// </summary>
    private int m_lowPowerLevelId;
    /// <summary>
    /// False while InitWindowDetail fills the window and true afterwards, so the guide trigger is
    /// reached from whichever of InitWindow and PlayOpenAnimEnd runs second.
    /// </summary>
    private bool m_initedWindow;
    /// <summary>
    /// Item entries for the drops now on screen; setLevelTypePara clears and refills it on every
    /// key change, so entry i belongs to slot drop(i + 1).
    /// </summary>
    List<zenrelin.ResItem> m_dropItem = new List<zenrelin.ResItem>();
    /// <summary>
    /// Camera and base setup run on both open and close; only opening rebuilds the content, and the
    /// guide is triggered here only if the open animation has already ended.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        
        if (open)
        {
            m_initedWindow = false;
            // InitWindowDetail may itself call InitWindow(false) when the state key is missing;
            // control still returns here, and the closure and flag are set afterwards.
            InitWindowDetail(state);
            this.restartReq = () => sendStartFightReq(true);
            m_initedWindow = true;
            if (m_playOpenAnimEnd)
            {
                TriggerNewPlayerGuideUIWindow();
            }
        }
    }



    /// <summary>
    /// Runs when the open animation ends; if InitWindow has already filled the window, the guide is
    /// triggered from here instead.
    /// </summary>
    protected  void PlayOpenAnimEnd()
    {
        base.PlayOpenAnimEnd();

        if (m_initedWindow )
        {
            TriggerNewPlayerGuideUIWindow();
        }

    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();

    }

    /// <summary>
    /// Registers three handlers so other windows can reach this one: one sends a sweep through
    /// sendSaoDangReq, one redraws the ticket count, and one redraws the remaining Shura count with
    /// the type 2 layout.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_SendSaoDangTicketReq, (EEventType eventId, object p1, object p2) => sendSaoDangReq());
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshSaoDangTicketShow, (EEventType eventId, object p1, object p2) => refreshSaoDangTicket());
		eventSys = GameRoot.GetGameSystem<EventSys>();
		eventSys.AddHander(EEventType.UI_Msg_RefreshShuraFuBenHasTimes, (EEventType eventId, object p1, object p2)=> showSaoDangTime( GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime(), true));


        // Sets the plot_root label from text 500052; on the Turkey or Russia locale, SetLabel
        // writes the same text to it again.
        SetLabelVN("plot_root", 500052, true);
        if (LocalSys.Instance.IsTurkey || LocalSys.Instance.IsRussia())
        {
            SetLabel(GetTrans("plot_root"), TextData.GetText(500052));
        }
        return;

    }

    /// <summary>
    /// Dispatches on the clicked object's name once CheckBtnCanClick allows it; a name with no case
    /// does nothing.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);

        string name = gb.name;
        switch (name)
        {
            // Type 1 stages always try one sweep. Other types first need a remaining Shura count
            // above 0, or the buy window opens as TYPE_ShuraCanBuy and no sweep is attempted.
            case "btn_saodang"://扫荡一次
                {
                    CDebug.Log("btn_saodang clicked");
                    if (m_curFuBenType == 1)
                    {
                        sendSaoDangtReq(1);
                    }
                    else
                    {
                        int num = GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime();

                        if (num <= 0)
                        {
                            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCanBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0);
                        }
                        else
                        {
                            sendSaoDangtReq(1);
                        }
                    }
                    break;
                }
            // Type 1 asks for ten sweeps; for other types the count passed is the whole remaining
            // Shura count, so 4 remaining sends 4.
            case "btn_saodang_ten"://扫荡十次
                {
                    CDebug.Log("btn_saodang_ten clicked");
                    if (m_curFuBenType == 1)
                    {
                        sendSaoDangtReq(10);
                    }
                    else
                    {
                        int num = GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime();

                        if (num <= 0)
                        {
                            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCanBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0);
                        }
                        else
                        {
                            sendSaoDangtReq(num);
                        }
                    }

                    break;
                }
            // Button 2 stands for key 2 on type 1 and key 5 on type 2; clicking the key that is
            // already selected does nothing.
            case "btn_diffcult2":
                {
                    CDebug.Log("btn_custom clicked");

                    if (m_curFuBenType == 1)
                    {
                        if (m_curDiffcult != 2)
                        {
                            TouchLevelType(2, true);
                        }
                    }

                    if (m_curFuBenType == 2)
                    {
                        if (m_curDiffcult != 5)
                        {
                            TouchLevelType(5, true);
                        }
                    }

                    break;
                }

            // Button 1 stands for key 1 on type 1 and key 4 on type 2, with the same no-op on the
            // selected key.
            case "btn_diffcult1":
                {
                    CDebug.Log("btn_easy clicked");
                    if (m_curFuBenType == 1)
                    {
                        if (m_curDiffcult != 1)
                        {
                            TouchLevelType(1, true);
                        }
                    }

                    if (m_curFuBenType == 2)
                    {
                        if (m_curDiffcult != 4)
                        {
                            TouchLevelType(4, true);
                        }
                    }

                    break;
                }

            case "btn_diffcult3":
                {
                    CDebug.Log("btn_hard clicked");
                    // Button 3 maps to key 3, or key 6 on type 2 stages.
                    int hardKey = (m_curFuBenType == 2) ? 6 : 3;
                    if (m_curDiffcult != hardKey)
                    {
                        TouchLevelType(hardKey, true);
                    }
                    break;
                }

            // Stamina is checked first, then the Shura count on type 2; only after both pass is
            // the current key pushed to CFuBenSys before the request is built from
            // getCurFightLevelId.
            case "btn_level_up":
                {
                    CDebug.Log("btn_level_up clicked");
                    if (IsPowerEnough())
                    {
                        if (m_curFuBenType == 2)
                        {
                            int num = GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime();
                            if (num <= 0)
                            {
                                BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCanBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0);
                                break;
                            }
                        }

                        GameRoot.GetGameSystem<CFuBenSys>().setSelectDiffcult(m_curDiffcult);
                        // When a card can be chosen and the build is not IsSmallTw, the fight
                        // starts from the card window's OK button with the map id handed over.
                        // Otherwise the button is grayed and its collider disabled at once, so a
                        // second click can't send another request until a failure path re-enables
                        // it.
                        if (CCardSys.Instance.CheckCanSelectCard()&& (!Constants.IsSmallTw))//繁体版不显示卡牌关卡选卡的提示
                        {
                          
                            {
                                HandleCardSelectWindow.m_okBtnFunc = delegate
                                {
                                    sendStartFightReq(false);
                                };
                            }
                            HandleCardSelectWindow.m_MapID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 1);
                        }
                        else
                       {
                            /// 先把按钮转灰
                            SetGray(GetTrans("btn_level_up"), true, false);
                            GetTrans("btn_level_up").GetComponent<BoxCollider>().enabled = false;
                            sendStartFightReq(false);
                        }

                       
                    }
                    else
                    {
                        // Stamina below the current level's m_consume opens the resource guide
                        // with id 100010 instead of starting.
                        ShowResGuideWindow(100010);
                    }
                    break;
                }

            // Both btn_back and btn_bg close the window the same way.
            case "btn_back":
                {
                    InitWindow(false, 0);
                    break;
                }
            case "btn_bg":
                {
                    InitWindow(false, 0);
                    break;
                }
            case "btn_add_time":
                {
                    handleBtnAddTime();
                    break;
                }

            // Shows why key 2 (type 1) or key 5 (type 2) is locked. If CheckLevelReachOpenLevel
            // passes, a fixed text is shown; otherwise the level's m_mapLevel is put in front of
            // text 400092.
            case "btn_locked_diffcult2":
                {
                    if (m_curFuBenType == 1)
                    {
                        if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelReachOpenLevel(m_levelDiffList[2].m_ID))
                        {
                            HandleErrTipsWindow.m_contentStr = TextData.GetText(3315);
                        }
                        else
                        {
                            HandleErrTipsWindow.m_contentStr = m_levelDiffList[2].m_mapLevel + TextData.GetText(400092);
                        }
                    }

                    if (m_curFuBenType == 2)
                    {
                        if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelReachOpenLevel(m_levelDiffList[5].m_ID))
                        {
                            HandleErrTipsWindow.m_contentStr = TextData.GetText(3334);
                        }
                        else
                        {
                            HandleErrTipsWindow.m_contentStr = m_levelDiffList[5].m_mapLevel + TextData.GetText(400092);
                        }

                    }

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    break;
                }

            // Same as the locked button 2 case, for key 3 on type 1 and key 6 on type 2, each with
            // its own fixed text.
            case "btn_locked_diffcult3":
                {
                    if (m_curFuBenType == 1)
                    {
                        if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelReachOpenLevel(m_levelDiffList[3].m_ID))
                        {
                            HandleErrTipsWindow.m_contentStr = TextData.GetText(3316);
                        }
                        else
                        {
                            HandleErrTipsWindow.m_contentStr = m_levelDiffList[3].m_mapLevel + TextData.GetText(400092);
                        }
                    }

                    if (m_curFuBenType == 2)
                    {
                        if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelReachOpenLevel(m_levelDiffList[6].m_ID))
                        {
                            HandleErrTipsWindow.m_contentStr = TextData.GetText(3335);
                        }
                        else
                        {
                            HandleErrTipsWindow.m_contentStr = m_levelDiffList[6].m_mapLevel + TextData.GetText(400092);
                        }

                    }
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    break;
                }
            // Toggles the plot review mark on and off.
            case "plot_review_btn":
                {
                    ChangePlotReviewState();
                    break;
                }

        }

    }

    /// <summary>
    /// Builds the start request for the current fight level and friend, checks stamina locally and
    /// sends it; the game state changes only in the reply callback. isAgain is true for a retry
    /// through restartReq: its failures are reported as LevelAgain with false, while a first try
    /// restores the start button instead.
    /// </summary>
    private void sendStartFightReq(bool isAgain)
    {
        tortador.CSPackageBody reqBody = new tortador.CSPackageBody();
        tortador.CSPworldStartReq body = new tortador.CSPworldStartReq();

        body.mapID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
        body.friendRid = FriendSys.getInstance().GetcurrentFriendID();
        // The guide-friend flag is sent as 1 or 0.
        if(FriendSys.instance.m_isGuideFriend){
        	body.guidemysticfriend = 1;
        }else{
        	body.guidemysticfriend = 0;
        }

        /// 修改为首先发送副本开始的请求
        /// 成功后再进入副本，否则不进入副本
        CFuBenSys.CFuBenLevel curlevelInfo = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(body.mapID);
        /// 从背包里面找到体力的数量
        int PhysicalNum = PhysicalPower.CreateInstance().getPhysical();
        // Same stamina test as IsPowerEnough; failing it sends no request and undoes whatever the
        // caller set up for the attempt.
        if (PhysicalNum < GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(body.mapID).m_consume)
        {
            /// 在此处判断体力是否不够，如果不够这相应的提示
            

            ShowResGuideWindow(100010);
            if (isAgain)
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.LevelAgain, false);
            }
            else
            {
                SetGray(GetTrans("btn_level_up"), false, false);
                GetTrans("btn_level_up").GetComponent<BoxCollider>().enabled = true;
            }
            return;
        }
   

        reqBody.pworldStartReq = body;
        // The first callback takes the server reply and sets up the fight; the second takes no
        // arguments and restores the button, the friend and the retry state.
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_START, reqBody,
            (tortador.SCPackage msg) =>
            {
                // Stores restartReq so a retry after this fight calls sendStartFightReq(true) for
                // the same level.
                UITempDataPool.InsetData(EnumUITempData.ETD_FightInfo, this.restartReq);
                FriendSys.getInstance().initCurrentFriendInfo(msg.body.pworldStartRsp);

                /// 清空玩家的信息
                GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();               
                GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
                ///  对战斗的随机数种子进行设置，服务器端返回一个随机数参数
                GameRoot.GetGameSystem<CFightInfoSys>().setRandomSeed(msg.body.pworldStartRsp.random);
                ///  设置当前的战斗类型
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Fuben);

                ///  设置物品掉落的随机数
                GameRoot.GetGameSystem<DropItemsMgr>().setRandomSeed(msg.body.pworldStartRsp.random);
                ///  设置物品掉落的物品信息
                GameRoot.GetGameSystem<DropItemsMgr>().setValueDrop(msg.body.pworldStartRsp.mapDropItem);

                /// 设置隐藏的怪物列表
                GameRoot.GetGameSystem<CFightInfoSys>().setHideMonsterList(msg.body.pworldStartRsp.hideMonsters);

                /// 设置复活的次数为两次
                GameRoot.GetGameSystem<CFuBenSys>().setSingleLevelReviveTime(2);

                /// 保存副本成功，退出的时候保存当前进入的章节和难度
                GameRoot.GetGameSystem<CFuBenSys>().saveCurrentFightChapterAndDiffcult(m_chapterIndex, m_curDiffcult);
                // A friend id of 0 or more marks the fight as helped by a friend; -1 is the
                // no-friend value that the second callback tests.
                if (FriendSys.getInstance().GetcurrentFriendID() >= 0)
                    GameRoot.GetGameSystem<CFightInfoSys>().setHelpByFriend();

                CFuBenSys.CFuBenLevel info = CFuBenSys.Instance.getCurrentFightLevelData();
                CFightInfoSys.Instance.ClearConditionList();
                // Registers conditions at list indices 1 and 2 under ids 2 and 3; for example, i =
                // 2 reads m_levelCondition[1]. Index 0 is not registered here, and the list needs
                // at least three entries.
                for (int i = 2; i <= 3; i++)
                {
                    /// 星星奖
                    CFightInfoSys.Instance.AddConditionID(info.m_levelCondition[i - 1].ID, i);
                }
                EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
                SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
                LoadingState.IsNeedStopBg = true;
                if (eventSys != null)
                {

                    // A retry raises LevelAgain with true at once; a first entry queues the change
                    // to the game state with the level's m_mapName. LevelBegin is raised either
                    // way.
                    if (isAgain)
                    {
                        eventSys.AddEventNow(EEventType.LevelAgain, true);
                    }
                    else
                    {
                        eventSys.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, curlevelInfo.m_mapName);
                    }
					eventSys.AddEventNow(EEventType.LevelBegin, body.mapID,DataEyeSys.EnumLevelType.ELT_Fuben);
                 }

                /// 存储当前角色的军团信息以及属性
                GameRoot.GetGameSystem<CFuBenSys>().savePlayerLevelBeforeFight();

                ///DataEye 副本活动开始
				DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fuben_Ex);



            },
            () =>
            {
                // Only a first try grayed the start button, so only then is it restored; btn_fight
                // is used when btn_level_up is not found.
                if (!isAgain)
                {
                    if (GetTrans("btn_level_up") != null)
                    {
                        SetGray(GetTrans("btn_level_up"), false, false);
                        GetTrans("btn_level_up").GetComponent<BoxCollider>().enabled = true;
                    }
                    else if (GetTrans("btn_fight") != null)
                    {
                        SetGray(GetTrans("btn_fight"), false, false);
                        GetTrans("btn_fight").GetComponent<BoxCollider>().enabled = true;
                    }

                }

                // Releases the friend picked for this attempt.
                if (body.friendRid != -1)
                {
                    FriendSys.instance.UnUseFriends(body.friendRid);
                }

                if (isAgain)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.LevelAgain, false);
                }
                

            }
            ,
            true, false,true
            );



    }

    /// <summary>
    /// 检测体力是否充足
    /// </summary>
    bool IsPowerEnough()
    {
        // True when stamina is at least the current fight level's m_consume; for example, 5
        // stamina against a cost of 6 gives false.
        int levelID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
        CFuBenSys.CFuBenLevel curlevelInfo = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(levelID);
        
        /// 从背包里面找到体力的数量
        int PhysicalNum = PhysicalPower.CreateInstance().getPhysical();
        if (PhysicalNum < GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(levelID).m_consume)
        {
            /// 在此处判断体力是否不够，如果不够这相应的提示
            return false;
        }
        else
        {
            return true;
        }



    }


    /// <summary>
    /// Moves the one unlock effect onto the button of each level in this stage that is pending
    /// unlock, plays the sound and removes that id from CFuBenSys, so the effect plays once per
    /// level. With several pending ids, the effect ends on the last button visited.
    /// </summary>
    void showOpenLockAnimal()
    {
        List<int> openLockAnimalLevelIdList = GameRoot.GetGameSystem<CFuBenSys>().getOpenLockAnimalLevelIdList();
        Transform tran_open_lock_animal = GetTrans("fx_jiesuo_xiao");
        SetActive(tran_open_lock_animal, false);
        foreach (CFuBenSys.CFuBenLevel level in m_levelDiffList.Values)
        {
            if (openLockAnimalLevelIdList.Contains(level.m_ID))
            {
                /// 设置特效的父节点
                tran_open_lock_animal.parent = GetTrans("btn_diffcult" + level.m_difficult);
                tran_open_lock_animal.localScale = Vector3.one;
                tran_open_lock_animal.localPosition = Vector3.zero;
                SetActive(tran_open_lock_animal,true);
                PlayUISound(EnumUISounds.UI_Checkpoint_Unlock_1);
                /// 删除开链动画的数据结构中的元素
                GameRoot.GetGameSystem<CFuBenSys>().removeOpenLockAnimalLevelId(level.m_ID);
            }
        }
    }


    /// <summary>
    /// Resets the key to 0, reads the selection from CFuBenSys, hides every difficulty button and
    /// then shows the ones for the stage type; a non-zero state is the key to preselect.
    /// </summary>
    void InitWindowDetail(int state)
    {
        ///初始化
        m_curDiffcult = 0;
        CFuBenSys cfuben = GameRoot.GetGameSystem<CFuBenSys>();
        m_chapterIndex = cfuben.getSelectedChapter();
        m_levelIndex = cfuben.getSelectedLevel();
        m_curFuBenType = cfuben.getSelectedFBType();
        m_levelDiffList = cfuben.getLevelDataByStage(m_chapterIndex, m_levelIndex);

        /// 进入移动以后，需要初始化到默认的状态
        SetGray(GetTrans("btn_level_up"), false, false);
        GetTrans("btn_level_up").GetComponent<BoxCollider>().enabled = true;

        /// 初始化公共的部分
        setLevelCommonPara();

        /// 处理开启动画
        showOpenLockAnimal();

        // Buttons 1-3 serve both types, so all six normal and locked nodes are hidden first, and
        // only keys found in m_levelDiffList show them again.
        for (int i = 1; i <= 3; i++ )
        {
            /// 全部隐藏
            SetActive(GetTrans("btn_diffcult" + i), false);
            SetActive(GetTrans("btn_locked_diffcult" + i), false);

        }



        SetActive(GetTrans("arrow_root"), false);

        // A key that this stage lacks closes the window. That calls InitWindow again with open set
        // to false, and this method then returns.
        if (state != 0)
        {
            if (m_levelDiffList.ContainsKey(state))
            {
                m_lowPowerLevelId = m_levelDiffList[state].m_ID;
            }
            else
            {
                /// 这里重入
                InitWindow(false, 0);
                CDebug.LogError("no diffcult find  - > close window");
                return;
            }
        }
        else
        {
            /// 找到了开启的最简单副本的编号
            m_lowPowerLevelId = GameRoot.GetGameSystem<CFuBenSys>().findNewOpenAndLowLevelIndexOfCustom();
        }

        /// 副本个人界面
        if (m_curFuBenType == 1)
        {
            // Default key used when no key is fightable; otherwise it ends as the last fightable
            // key in dictionary order, which becomes the default selection.
            int openBtnIndex = 1;
            foreach (int i in m_levelDiffList.Keys)
            {
                // Type 1 skips keys 4-6; each fightable key shows its button with stars, and each
                // other key shows its locked button.
                if (i != 4 && i != 5 && i != 6)
                {
                    if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(m_levelDiffList[i].m_ID))
                    {
                        /// 显示
                        Transform tran = GetTrans("btn_diffcult" + i);
                        SetActive(tran, true);
                        SetActive(GetTrans(tran, "btn_normal"), true);
                        SetActive(GetTrans(tran, "btn_press"), true);
                        /// 设置星星
                        SetBtnStar(tran, m_levelDiffList[i]);

                        openBtnIndex = i;

                    }
                    else
                    {
                        /// 显示未解锁状态
                        Transform trans_diffcult = GetTrans("btn_locked_diffcult" + i);
                        SetActive(trans_diffcult, true);
                    }

                }
            }

            ///设置按钮上的文字
            SetLabel(GetTrans(GetTrans(GetTrans("btn_diffcult1"), "btn_press"), "btn_title"), TextData.GetText(100203));
            SetLabel(GetTrans(GetTrans("btn_diffcult1"), "btn_title"), TextData.GetText(100203));
            SetLabel(GetTrans(GetTrans(GetTrans("btn_diffcult2"), "btn_press"), "btn_title"), TextData.GetText(100204));
            SetLabel(GetTrans(GetTrans("btn_diffcult2"), "btn_title"), TextData.GetText(100204));

            SetLabel(GetTrans(GetTrans("btn_locked_diffcult1"), "btn_title"), TextData.GetText(100203));
            SetLabel(GetTrans(GetTrans("btn_locked_diffcult2"), "btn_title"), TextData.GetText(100204));
            /// 设置右上角的通用部分
            SetLabel(GetTrans(GetTrans("txt_coupon_num"), "txt_num_title"), TextData.GetText(501200));
            SetLabel(GetTrans(GetTrans("main_container"), "txt_consum"), TextData.GetText(501201));
            SetLabel(GetTrans(GetTrans(GetTrans("background_ui_root"), "drop_bg"), "txt_title"), TextData.GetText(501202));
            SetLabel(GetTrans(GetTrans("btn_level_up"), "btn_title"), TextData.GetText(501203));
            // The btn_press children were made active above so their stars could be set; they are
            // hidden again so that only RefreshBtnStatus shows the selected one.
            SetActive(GetTrans(GetTrans("btn_diffcult1"), "btn_press"),false);
            SetActive(GetTrans(GetTrans("btn_diffcult2"), "btn_press"),false);
            SetActive(GetTrans(GetTrans("btn_diffcult3"), "btn_press"),false);
      
            /// 设置默认的值
            showSaoDangTime(10, false);
            //设置为默认的页面
            //如果有状态的机制，那么就把状态的传入值赋予给这里
            if (state != 0)
            {
                // TouchLevelType acts only on a fightable key, so an unfightable state key leaves
                // m_curDiffcult at 0 with nothing selected.
                TouchLevelType(state);
            }
            else
            {
                TouchLevelType(openBtnIndex);
            }
        }
        else
        {
            // Type 2 starts from key 4 and draws key k on button k - 3, so key 5 appears on
            // btn_diffcult2.
            int openBtnIndex = 4;
            foreach (int i in m_levelDiffList.Keys)
            {
                if (i != 1 && i != 2 && i != 3)
                {
                    if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(m_levelDiffList[i].m_ID))
                    {
						/// 显示
                        Transform tran = GetTrans("btn_diffcult" + (i - 3));
                        SetActive(tran, true);
                        SetActive(GetTrans(tran, "btn_normal"), true);
                        SetActive(GetTrans(tran, "btn_press"), true);
                        /// 设置星星
                        SetBtnStar(tran, m_levelDiffList[i]);
                       
                        openBtnIndex = i;
                        
                    }
                    else
                    {
						/// 显示未解锁状态
                        Transform trans_diffcult = GetTrans("btn_locked_diffcult" + (i - 3));
                        SetActive(trans_diffcult, true);
                    }

                }
            }

            ///设置按钮上的文字
            SetLabel(GetTrans(GetTrans(GetTrans("btn_diffcult1"), "btn_press"), "btn_title"), TextData.GetText(100206));
            SetLabel(GetTrans(GetTrans("btn_diffcult1"), "btn_title"), TextData.GetText(100206));
            SetLabel(GetTrans(GetTrans(GetTrans("btn_diffcult2"), "btn_press"), "btn_title"), TextData.GetText(100207));
            SetLabel(GetTrans(GetTrans("btn_diffcult2"), "btn_title"), TextData.GetText(100207));

            SetLabel(GetTrans(GetTrans("btn_locked_diffcult1"), "btn_title"), TextData.GetText(100206));
            SetLabel(GetTrans(GetTrans("btn_locked_diffcult2"), "btn_title"), TextData.GetText(100207));
            SetActive(GetTrans(GetTrans("btn_diffcult1"), "btn_press"), false);
            SetActive(GetTrans(GetTrans("btn_diffcult2"), "btn_press"), false);


            /// 设置默认的值

            showSaoDangTime(GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime(), true);


            //设置为默认的页面
            //如果有状态的机制，那么就把状态的传入值赋予给这里
            if (state != 0)
            {
                TouchLevelType(state);
            }
            else
            {
                TouchLevelType(openBtnIndex);
            }

        }

        // Runs last, so the plot area and review mark are rebuilt on every open.
        InitPlotReview();
    }

    /// <summary>
    /// Counts finished conditions: 3 shows a full star bar, 1 or 2 a half bar (fillAmount 0.5), and
    /// 0 hides both star sprites. m_condition_finish must be at least as long as m_levelCondition.
    /// </summary>
    void SetBtnStar(Transform btnTrans, CFuBenSys.CFuBenLevel m_levelDiff)
    {
        int starNum = 0;
        for (int i = 0; i < m_levelDiff.m_levelCondition.Count; i++)
        {

            if (m_levelDiff.m_condition_finish[i])
            {
                starNum++;
            }
        }

        SetActive(GetTrans(GetTrans(btnTrans, "btn_normal"), "star"),true);
        SetActive(GetTrans(GetTrans(btnTrans, "btn_press"), "star"), true);

        UISprite star_normal = GetTrans(GetTrans(btnTrans, "btn_normal"), "star").GetComponent<UISprite>();
        UISprite star_press = GetTrans(GetTrans(btnTrans, "btn_press"), "star").GetComponent<UISprite>();

        if (starNum == 3)
        {
            star_normal.fillAmount = 1f;
            star_press.fillAmount = 1f;
            /// 显示满星
        }
        else if (starNum > 0)
        {
            star_normal.fillAmount = 0.5f;
            star_press.fillAmount = 0.5f;
            /// 显示半星
        }
        else
        { 
            SetActive(GetTrans(GetTrans(btnTrans, "btn_normal"), "star"), false);
            SetActive(GetTrans(GetTrans(btnTrans, "btn_press"), "star"), false);
        }

    }




    /// 初始化扫荡信息
    void showSaoDangTime(int remainTime,bool isSura)
    {

        int ticketCount = PackSys.CreateInstance().GetItemByID(100080).num;
        Transform sdTicket = GetTrans("txt_coupon_num");

        // The remaining-count label appears only in the Shura layout.
        SetActive(GetTrans("txt_remain_time"), isSura);



        /// 修罗副本的相关信息
        if (isSura)
        {
            SetLabel(GetTrans("txt_remain_time"), TextData.GetText(400095));
            SetLabel(GetTrans(GetTrans("txt_remain_time"), "value"), remainTime + "/" + 10);
            // The Shura layout puts the ticket count at y 74; the other layout puts it at 50.
            sdTicket.localPosition = new Vector3(sdTicket.localPosition.x, 74, sdTicket.localPosition.z);

            // With 0 left, every sweep button and title is hidden. With some left, they reappear
            // only while txt_saodang_info is inactive, so the star notice set by
            // setSaoDangBtnByVipLevel stays in place.
            if (remainTime <= 0)
            {
                SetActive(GetTrans("btn_sdten_title"), false);
                SetActive(GetTrans("btn_sd_title"),false);
                SetActive(GetTrans("btn_saodang_ten"), false);
                SetActive(GetTrans("btn_saodang"), false);

            }
            else
            {
                if (!NGUITools.GetActive(GetTrans("txt_saodang_info").gameObject))
                {
                    SetActive(GetTrans("btn_sdten_title"), true);
                    SetActive(GetTrans("btn_sd_title"), true);
                    SetActive(GetTrans("btn_saodang_ten"), true);
                    SetActive(GetTrans("btn_saodang"), true);
                    // Turkish puts the count before both texts, as "4 <400097> <400096>"; other
                    // languages put it between them, as <400096>4<400097>.
                    if (MultilingualSys.Instance.GetLang() == LangEnum.TR)
                    {
                        SetLabel(GetTrans("btn_sdten_title"), remainTime + " " + TextData.GetText(400097) + " " + TextData.GetText(400096));
                    }
                    else
                    {
                        SetLabel(GetTrans("btn_sdten_title"), TextData.GetText(400096) + remainTime + TextData.GetText(400097));
                    }
                    return;
                }
            }


        }
        else
        {
            sdTicket.localPosition = new Vector3(sdTicket.localPosition.x, 50, sdTicket.localPosition.z);
            SetActive(GetTrans("btn_sdten_title"), true);
            SetActive(GetTrans("btn_sd_title"), true);
            SetActive(GetTrans("btn_saodang_ten"), true);
            SetActive(GetTrans("btn_saodang"), true);
            if (MultilingualSys.Instance.GetLang() == LangEnum.TR)
            {
                SetLabel(GetTrans("btn_sdten_title"), remainTime + " " + TextData.GetText(400097) + " " + TextData.GetText(400096));
            }
            else
            {
                SetLabel(GetTrans("btn_sdten_title"), TextData.GetText(400096) + remainTime + TextData.GetText(400097));
            }
        }




    }




    //点击已解锁的难度页面
    void TouchLevelType(int diffcult, bool isPlayAnim = false)
    {
        // Selects a key only if its level is fightable and it differs from the current one:
        // RefreshBtnStatus moves the highlight first, then setLevelTypePara fills the panels. A
        // key missing from m_levelDiffList throws.
        if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(m_levelDiffList[diffcult].m_ID))
        {
            if (diffcult != m_curDiffcult)
            {
                RefreshBtnStatus(diffcult);
                setLevelTypePara(diffcult, isPlayAnim);
                
            }
        }
    }



    /// <summary>
    /// 进入关卡到当前窗口进行初始化的部分的主函数
    /// </summary>
    public void setLevelCommonPara()
    {
        /*Init*/

        /// 左上角，三大模块的说明
        SetLabel(GetTrans("txt_level_title"), m_levelDiffList[1].m_name);

        // Fills the parts that don't change with the key: the title from key 1's level, the
        // player's combat value, and the ticket icon and tooltip; setLevelTypePara and
        // refreshSaoDangTicket later write the real pack count into the label.
        SetLabel(GetTrans("txt_my_power"), TextData.GetText(3304));
        SetLabel(GetTrans(GetTrans("txt_my_power"), "txt_num"), CombatValue.GetCurrentTotalAttackCombat());
        SetLabel(GetTrans("txt_introduce_power"), TextData.GetText(3303));

        /*MainWindow*/
        zenrelin.ResItem saoDangT = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(100080);

        SetSprite(GetTrans("icon_ticket"), saoDangT.icon);
        SetItemQulity(GetTrans(GetTrans("saodang_ticket"), "square_quality"), saoDangT);
        InitToolShowItem(GetTrans("saodang_ticket"), saoDangT, false, null);

        /// 设置扫荡券的数量
        Transform tranCouponNum = GetTrans("txt_coupon_num");
        SetLabel(GetTrans(tranCouponNum, "txt_num"), "100");

    }



    /// <summary>
    /// 副本到当前窗口的初始化
    /// </summary>
    public void setLevelTypePara(int diffcultNum, bool isPlayAnim = false)
    {
        // Stores the key, shows btn_add_time only for keys 4-6, and pushes the key to CFuBenSys so
        // later fight and sweep requests use this level.
        m_curDiffcult = diffcultNum;
        if (m_curDiffcult == 4 || m_curDiffcult == 5 || m_curDiffcult == 6)
        {
            SetActive(GetTrans("btn_add_time"), true);
        }
        else
        {
            SetActive(GetTrans("btn_add_time"), false);
        }

      

        GameRoot.GetGameSystem<CFuBenSys>().setSelectDiffcult(m_curDiffcult);

        // Ticket count read from pack item 100080, the same item every sweep check in this window
        // reads.
        SetLabel(GetTrans(GetTrans("txt_coupon_num"),"txt_num"), PackSys.CreateInstance().GetItemByID(100080).num);

        /*LevelTypeWindow*/
        /// 左下角的，星星奖励
        int curConditionStarNum = 0;
        // Three star slots map to conditions 0-2. A finished slot hides its reward and shows
        // txt_finish. An open slot shows the reward icon and a count such as "×5", with a quality
        // frame unless the item is in m_noShowFrameItemIdList. The finished count then decides the
        // sweep controls.
        for (int i = 1; i <= 3; i++)
        {
            Transform tranStarBg = GetTrans("bg_conditon" + i);

            /// 条件1的状态
            Transform tranStarCondition = GetTrans(tranStarBg, "star_condition" + i);
            SetLabel(GetTrans(tranStarCondition, "txt_title"), m_levelDiffList[diffcultNum].m_levelCondition[i - 1].information);
            SetActive(GetTrans(tranStarCondition,"icon_star"), m_levelDiffList[diffcultNum].m_condition_finish[i - 1]);
            
            /// 相关的数据
            Transform tranItemStar = GetTrans("reward_star" + i);
            zenrelin.ResItem _mRes1 = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(m_levelDiffList[diffcultNum].m_levelCondition[i - 1].id);

            if (m_levelDiffList[diffcultNum].m_condition_finish[i - 1])
            {
                SetActive(GetTrans(tranItemStar, "txt_num"), false);
                SetActive(GetTrans(tranItemStar,"icon"), false);
                SetActive(GetTrans(tranItemStar,"frame"), false);
                SetActive(GetTrans(tranItemStar,"txt_finish"), true);
                curConditionStarNum++;
            }
            else
            {
                SetActive(GetTrans(tranItemStar, "txt_num"), true);
                SetActive(GetTrans(tranItemStar,"icon"), true);
                SetActive(GetTrans(tranItemStar,"txt_finish"), false);


                SetLabel(GetTrans(tranItemStar, "txt_num"), TortaDorTools.AssembleStr(new object[] { "×", m_levelDiffList[diffcultNum].m_levelCondition[i - 1].num }));

                //有边框的物品显示边框
                if (!GameRoot.GetGameSystem<CFuBenSys>().m_noShowFrameItemIdList.Contains(_mRes1.ID))
                {
                    SetActive(GetTrans(tranItemStar, "frame"), true);
                    SetQulity(GetTrans(tranItemStar,"frame"), _mRes1.quality);
                }
                else
                    SetActive(GetTrans(tranItemStar, "frame"), false);
            }

            SetSprite(GetTrans(tranItemStar, "icon"), _mRes1.icon1);
            PlayAnim(tranStarBg, isPlayAnim);
        }

        /// 查看VIP的等级对于扫荡功能的影响

        setSaoDangBtnByVipLevel(curConditionStarNum);


        /// 在右边的详细介绍部分显示点击的难度等级下的相关数据

        /// 1.消耗详情
        SetLabel(GetTrans("txt_consum_value"), TortaDorTools.AssembleStr(new object[] { "×", m_levelDiffList[diffcultNum].m_consume }));
        /// 2.推荐战力
        GameRoot.GetGameSystem<CFightInfoSys>().setPowerSupressByFightType(FightType.TYPE_Fuben, m_levelDiffList[diffcultNum].m_CP, CombatValue.GetCurrentTotalAttackCombat());
        // setPowerSupressByFightType receives the level's recommended CP together with the
        // player's current combat value.
        SetLabel(GetTrans(GetTrans("txt_introduce_power"), "txt_num"), CFightInfoSys.Instance.GetCPStr(m_levelDiffList[diffcultNum].m_CP));
        /// 3.掉落详情

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        // Drop slots are nodes drop1..drop5. All are hidden first, then one slot is shown for each
        // item in the level's value drop entry, in order.
        zenrelin.ValueDrop valueDrop = (zenrelin.ValueDrop)resSys.GetEntry<zenrelin.ResValueDropList>(m_levelDiffList[diffcultNum].m_valueDrop);

        ///先隐藏掉所有的节点
        for (int i = 1; i <= 5; i++)
        {
            SetActive(GetTrans("drop" + i), false);
        }

        m_dropItem.Clear();

        for (int i = 1; i <= valueDrop.items.Count; i++)
        {
            Transform tranDropBg = GetTrans("drop"+i);

            /// 物品的显示列表
            zenrelin.ResItem _mRes1 = (zenrelin.ResItem)resSys.GetEntry<zenrelin.ResItemsList>(valueDrop.items[i - 1].id);
            m_dropItem.Add(_mRes1);

            SetActive(tranDropBg, true);
            SetSprite(GetTrans(tranDropBg, "drop_icon"), _mRes1.icon);
            SetItemQulity(GetTrans(tranDropBg, "icon_frame"), _mRes1);
            PlayAnim(tranDropBg, isPlayAnim);


        }
        // Tooltips are wired in a second pass, slot i + 1 for item i, after all icons are set.
        for (int i = 0; i < m_dropItem.Count; i++)
        {
            InitToolShowItem(GetTrans("drop" + (i + 1)), m_dropItem[i], false, null);
        }

    }

    /// <summary>
    /// 播放Tween动画
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="isPlay"></param>
    void PlayAnim(Transform trans, bool isPlay) {
        // Restarts the node's TweenAlpha only when animation is requested; clicks pass true, and
        // the selection made while opening passes false.
        if (isPlay)
        {
        TweenAlpha t = trans.GetComponent<TweenAlpha>();
        t.ResetToBeginning();
        t.Play();
        }
    }


    /// <summary>
    /// 设置扫荡按钮的情况
    /// 可以开启扫荡10次需要计算
    /// 扫荡十次与一次的按钮可以被点击与否
    /// 设置开启一次扫荡的相关情况/开启10次扫荡的提示性信息
    /// </summary>
    void setSaoDangBtnByVipLevel(int curConditionStarNum)
    {


        // Three outcomes. VIP below m_openOneTimeSaoDangVipLevel shows the VIP notice. Enough VIP
        // with fewer than 3 finished conditions shows the star notice. Otherwise both sweep
        // buttons show, with the ten-sweep one grayed below m_openTenTimeSaoDangVipLevel; for
        // example, VIP 3 against levels 1 and 4 with 3 stars leaves ten grayed.
        int curVipLevel = GameRoot.GetGameSystem<VipSys>().GetVipLv();
        int ticketNum = PackSys.CreateInstance().GetItemByID(100080).num;

        if (curVipLevel >= GameRoot.GetGameSystem<CFuBenSys>().m_openOneTimeSaoDangVipLevel)
        {
            if (curConditionStarNum >= 3)
            {
                /// 显示
                SetActive(GetTrans("btn_saodang"), true);
                SetActive(GetTrans("btn_sd_title"), true);
                SetActive(GetTrans("btn_saodang_ten"), true);
                SetActive(GetTrans("btn_sdten_title"), true);
                SetActive(GetTrans("txt_saodang_info"), false);
                SetActive(GetTrans("txt_saodang_info_vip"), false);
                if (curVipLevel >= GameRoot.GetGameSystem<CFuBenSys>().m_openTenTimeSaoDangVipLevel)
                {
                    SetGray(GetTrans("btn_saodang_ten"), false, false);
                    SetGray(GetTrans("btn_sdten_title"), false, false);
                }
                else
                {
                    SetGray(GetTrans("btn_saodang_ten"), true, false);
                    SetGray(GetTrans("btn_sdten_title"), true, false);
                }

            }
            else
            {
                /// 提示
                
                SetActive(GetTrans("btn_saodang_ten"), false);
                SetActive(GetTrans("btn_sdten_title"), false);
                SetActive(GetTrans("btn_saodang"), false);
                SetActive(GetTrans("btn_sd_title"), false);
                SetActive(GetTrans("txt_saodang_info"), true);
                SetActive(GetTrans("txt_saodang_info_vip"), false);
                SetLabel(GetTrans("txt_saodang_info"), TextData.GetText(3332));
            }

        }
        else
        {
            SetActive(GetTrans("btn_saodang_ten"), false);
            SetActive(GetTrans("btn_sdten_title"), false);
            SetActive(GetTrans("btn_saodang"), false);
            SetActive(GetTrans("btn_sd_title"), false);
            SetActive(GetTrans("txt_saodang_info_vip"), true);
            SetActive(GetTrans("txt_saodang_info"), false);
            SetLabel(GetTrans("txt_saodang_info_vip"), TextData.GetText(3330, new string[] { GameRoot.GetGameSystem<CFuBenSys>().m_openOneTimeSaoDangVipLevel.ToString() }));
            SetLabel(GetTrans(GetTrans("txt_saodang_info_vip"), "vip_font"), TortaDorTools.AssembleStr(new object[] {"v",GameRoot.GetGameSystem<CFuBenSys>().m_openOneTimeSaoDangVipLevel.ToString() }));
        }

        // On the pre-publish build the VIP notice is hidden whatever branch ran above.
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("txt_saodang_info_vip"), false);
        }


    }


    

    //刷新选中的按钮
    public void RefreshBtnStatus(int diffcult)
    {
        // Hides the previous pressed child, shows the new one and records both the button and the
        // key; type 2 keys are shifted down by 3 to reach buttons 1-3.
        if (m_curDiffTrans != null)
        {
            SetActive(GetTrans(m_curDiffTrans, "btn_press"), false);
        }

        Transform curTran;
        ///进行判断  如果是个人副本那么就是直接的
        if (m_curFuBenType == 1)
        {
            curTran = GetTrans("btn_diffcult" + diffcult);
        }
        else 
        {
            curTran = GetTrans("btn_diffcult" + (diffcult -3));
        }

        SetActive(GetTrans(curTran, "btn_press"), true);
        m_curDiffTrans = curTran;
        m_curDiffcult = diffcult;
    }

    protected  void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Checks a sweep of the given count before anything is sent. Counts above 1 need the ten-sweep
    /// VIP level. Stamina must cover cost times count, so 3 sweeps of a cost-6 level need 18. A
    /// ticket shortage either opens the notice window or sends at once, as
    /// getNeedSaoDangTicketWindow decides.
    /// </summary>
    private void sendSaoDangtReq(int times)
    {
        CFuBenSys.Instance.savePlayerLevelBeforeFight();
        int vipLevel = GameRoot.GetGameSystem<VipSys>().GetVipLv();
        int saoDangTicketCount = PackSys.CreateInstance().GetItemByID(100080).num;

        // Stored first because sendSaoDangReq, reached here or through the
        // UI_Msg_SendSaoDangTicketReq handler, reads the count from CFuBenSys instead of taking a
        // parameter.
        GameRoot.GetGameSystem<CFuBenSys>().setCurSaoDangTimes(times);
        if (times > 1)
        {
            if (vipLevel < GameRoot.GetGameSystem<CFuBenSys>().m_openTenTimeSaoDangVipLevel)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(3331, new string[] { GameRoot.GetGameSystem<CFuBenSys>().m_openTenTimeSaoDangVipLevel.ToString() });
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                return;
            }

        }

        int PhysicalNum = PhysicalPower.CreateInstance().getPhysical();

        if (PhysicalNum < GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(m_levelDiffList[m_curDiffcult].m_ID).m_consume * times)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100010);
            return;

        }
        // With fewer tickets than sweeps, sending goes ahead only when no notice window is needed;
        // sendSaoDangReq then pays the gap as diamond sweeps.
        if (saoDangTicketCount < times)
        {
            if (GameRoot.GetGameSystem<CFuBenSys>().getNeedSaoDangTicketWindow())
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_tips_ui_window, true);
            }
            else
            {
                sendSaoDangReq();
            }
        }
        else
        {
            sendSaoDangReq();

        }
    }




    /// <summary>
    /// Opens the buy window as TYPE_CantBuy once getbyTime has reached getMaxByTime, and as
    /// TYPE_CanBuy otherwise.
    /// </summary>
    void HandleAddWood(object param1 = null, object param2 = null)
    {
        if (PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime())
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CantBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
            return;
        }

        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CanBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
  
    }



    void refreshSaoDangTicket()
    {
        
        // Redraws the ticket count from the pack; the UI_Msg_RefreshSaoDangTicketShow handler and
        // the sweep reply both call it.
        int ticketCount = PackSys.CreateInstance().GetItemByID(100080).num;

        Transform sdTicket = GetTrans("txt_coupon_num");
        SetLabel(GetTrans(sdTicket, "txt_num"),ticketCount);
    }



    /// <summary>
    /// 处理增加扫荡次数的相关逻辑
    /// </summary>
    void handleBtnAddTime()
    {
        // Compares the Shura buy count with elitetimes from the VIP table row for the player's VIP
        // level. When they are equal the buy window opens as TYPE_ShuraCantBuy, otherwise as
        // TYPE_ShuraCanBuy.
        int tVipLevel = VipSys.Instance.GetVipLv();
        zenrelin.VIP mRes1 = ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(tVipLevel) as zenrelin.VIP;
        if (GameRoot.GetGameSystem<CFuBenSys>().GetShuraBuyTime() == mRes1.elitetimes)
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCantBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
            return;
        }

        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCanBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
  
    }






    void OnAddTimeCallBack(object param1 = null, object param2 = null)
    {
        // Sends the request that buys one more Shura sweep.
        sendAddSaoDangTimeReq();
    }



    /// <summary>
    /// Sweeps the tickets can't cover are sent as diamondTimes: 10 sweeps with 7 tickets sends 3,
    /// and with 12 tickets sends 0. Any diamond sweep needs VIP at least
    /// m_openDiamondSweepLockedVipLevel, or an error window opens and nothing is sent.
    /// </summary>
    private void sendSaoDangReq()
    {
        tortador.CSPackageBody reqBody = new tortador.CSPackageBody();
        tortador.CSPworldSweepReq body = new tortador.CSPworldSweepReq();

        // Pushes the current key again so CFuBenSys matches the map id sent below.
        GameRoot.GetGameSystem<CFuBenSys>().setSelectDiffcult(m_curDiffcult);
        int times = GameRoot.GetGameSystem<CFuBenSys>().getCurSaoDangTimes();
        int item1Num = PackSys.CreateInstance().GetItemByID(100080).num;

        body.mapID = m_levelDiffList[m_curDiffcult].m_ID;
        body.sweepTimes = times;

        if (times > item1Num)
        {
            body.diamondTimes = times - item1Num;
        }
        else
        {
            body.diamondTimes = 0;
        }
        reqBody.pworldSweepReq = body;

        if (body.diamondTimes > 0)
        {
            if (GameRoot.GetGameSystem<VipSys>().GetVipLv() < GameRoot.GetGameSystem<CFuBenSys>().m_openDiamondSweepLockedVipLevel)
            {
  
                HandleErrorWindow.m_contentStr = TextData.GetText(61020);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                return;
            }
        }

        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_SWEEP, reqBody,
            (tortador.SCPackage msg) =>
            {
                // On reply the swept items are saved in CFuBenSys and the ticket count is redrawn.
                // On type 2 the remaining Shura count is lowered by times and redrawn here and
                // through the event, before the main window and card listeners are told to
                // refresh.
                GameRoot.GetGameSystem<CFuBenSys>().saveSaoDangData(msg.body.pworldSweepRsp.items);
                SetLabel(GetTrans(GetTrans("txt_coupon_num"), "txt_num"), PackSys.CreateInstance().GetItemByID(100080).num);
                if (m_curFuBenType == 2)
                {
                    GameRoot.GetGameSystem<CFuBenSys>().subSDRemainTime(times);
                    /// 更新剩余次数
                    showSaoDangTime(GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime(), true);

					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshShuraFuBenHasTimes);
                }
                refreshSaoDangTicket();
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_CardEquipChange);
                // The sweep result window opens only after every count on screen has been redrawn.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_saodang_ui_window, true);
				DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fuben_Ex);

            },
            null,
            true, false,true
            );
    }

    private void sendAddSaoDangTimeReq()
    {
        tortador.CSPackageBody reqBody = new tortador.CSPackageBody();
        tortador.CSPworldBuySweeptimesReq body = new tortador.CSPworldBuySweeptimesReq();

        reqBody.pworldBuySweeptimesReq = body;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_BUY_SWEEP_TIMES, reqBody, (tortador.SCPackage msg) =>
        {

            // On reply one Shura sweep is added locally and the buy count of the selected level
            // updated, then this window and other listeners redraw the remaining count.
            GameRoot.GetGameSystem<CFuBenSys>().addSDRemainTime(1);
            GameRoot.GetGameSystem<CFuBenSys>().updateBuyTimeOfSelectedLevel();
            showSaoDangTime(GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime(), true);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_BuyXiuluo);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshShuraFuBenHasTimes);
        },
        null,
        true, false, true
            );
    }
    /// <summary>
    ///  设置是否灰显和是否可以触发collider
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="state"> true -> 亮， false -> 暗 </param>
    private void SetButtonState(Transform trans, bool state)
    {
        // true shows the button lit and clickable; false shows it gray and not clickable.
        SetGray(trans, !state, false);
        SetClickable(trans, state);
    }

    /// <summary>
    /// 初始化剧情回看相关内容
    /// </summary>
    void InitPlotReview()
    {
        // The plot area shows only when key 1 exists and its first condition is finished; review
        // is reset to off on every open.
        bool bActivePlotRect = false;
        if (m_levelDiffList.ContainsKey( 1 ) && m_levelDiffList[1].m_condition_finish.Count > 0)
        {
            bActivePlotRect = m_levelDiffList[1].m_condition_finish[0];
        }
        
        
        SetActive(GetTrans( "plot_root" ), bActivePlotRect);

        // 隐藏回看选中状态
        SetPlotReviewState(false);
    }

    /// <summary>
    /// 设置剧情回看选中框状态
    /// </summary>
    /// <param name="bReview"></param>
    void SetPlotReviewState(bool bReview)
    {
        // The ico child marks review as on. The value stored under ETD_ReviewPlotSceneName is the
        // current fight level's m_mapName when on, and an empty string when off.
        string szPlotSceneName = "";

        Transform tranTmp = GetTrans("plot_review_btn");
        SetActive(GetTrans( tranTmp, "ico" ), bReview);    

        
        if (bReview)
        {
            CFuBenSys.CFuBenLevel levelInfo = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
            szPlotSceneName = levelInfo.m_mapName;
        }

        UITempDataPool.InsetData(EnumUITempData.ETD_ReviewPlotSceneName, szPlotSceneName);
        
    }
    
    /// <summary>
    /// 修改剧情两户为是否状态
    /// </summary>
    void ChangePlotReviewState()
    {
        // Flips the state by reading whether ico is active right now, so the mark on screen is the
        // only record of it.
        Transform tranTmp = GetTrans(GetTrans("plot_review_btn"), "ico");
        SetPlotReviewState(tranTmp.gameObject.activeSelf == false);
    }
    
 

}
