/*
 * Runs the main-city game state from data loading to UI startup. LoadMainCityData waits for the
 * dynamic tables to be applied. InitMustData then sends the required server requests, and
 * OtherNetReq sends the rest once the load thread reports its net callbacks done. Replies set bits
 * in m_initDataSwitch: 1 bag, 2 CWS info, 4 logic info, 8 weapons, 16 Lua systems. GameUpdate
 * polls each frame and builds the UI once per entry, when all five bits are set (31), systems are
 * initialised and Enter has raised progress to 0.5. InitUI then finishes at once or waits in
 * SetMainCityWindow for the 3D window before calling base.Enter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using UnityEngine;

public class MainCityState : BaseGameState
{
    /// <summary>
    /// Window name last passed to HandleEvent; this class only stores it.
    /// </summary>
    public TortaDorWindowEnum m_backWindow;

    /// <summary>
    /// Set by the first MainCityDataCoroutine run so that later LoadMainCityData calls skip the
    /// network phase while it stays true.
    /// </summary>
    public bool m_hasbeginNet;

    /// <summary>
    /// Count of Lua-side systems whose replies are still awaited; set by CheckLuaNetNum and
    /// decremented by the LuaNetCallBack handler registered in Init.
    /// </summary>
    public int m_LuaNetNum;

    /// <summary>
    /// Bit mask of finished startup replies: 1 bag, 2 CWS info, 4 logic info, 8 weapons, 16 Lua
    /// systems. GameUpdate requires exactly 31, so every bit must be set. Only ResetNetData clears
    /// it.
    /// </summary>
    private int m_initDataSwitch;

    /// <summary>
    /// CWS info reply stored by the network callback and handed to the load thread later, from
    /// GameUpdate, not inside the callback.
    /// </summary>
    private SCPackage m_cswmsg;

    /// <summary>
    /// Guards against handing the same stored CWS reply to the load thread twice, because m_cswmsg
    /// itself is never cleared here.
    /// </summary>
    private bool m_hasReqCWSMsg;

    /// <summary>
    /// Set at the start of InitUI and cleared in Leave, so the UI is built once per entry even
    /// though GameUpdate keeps polling.
    /// </summary>
    private bool m_hasInitUI;

    public override void Init()
    {
        if (null == m_eventSys)
        {
            m_eventSys = GameRoot.GetGameSystem<EventSys>();
        }
        // Each LuaNetCallBack event counts down one pending Lua reply. For example, with Pet and
        // Ride unlocked the count starts at 2, and the second event brings it to 0 and sets bit
        // 16.
        m_eventSys.AddHander(EEventType.LuaNetCallBack, delegate(EEventType eventId, object p1, object p2)
        {
            m_LuaNetNum--;
            if (m_LuaNetNum == 0)
            {
                m_initDataSwitch |= 16;
            }
        });
    }

    public override void Enter()
    {
        TortaDorTools.LogCampTime("Load MainCity Lv");
        GameRoot.Instance.InitOhterSys();
        // Progress moves to 0.3 after the other systems start and to 0.5 after the sounds load;
        // 0.5 is one of GameUpdate's gates before InitUI may run.
        m_progressValue = 0.3f;
        TortaDorTools.LogCampTime("InitSounds");
        InitSounds();
        TortaDorTools.LogCampTime("InitSounds");
        m_progressValue = 0.5f;
        m_changeProgress = false;
        if (CPreloadSys.Instance != null)
        {
            // Preloads player sounds without waiting for them, so Enter keeps going.
            CPreloadSys.Instance.PreLoadPlayerSounds(102, false);
        }
        if (MountSys.Instance != null)
        {
            // Clears the mount follow target and resets the Lua magic-weapon system's current ID
            // to 0 alongside it.
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_NONE);
            GameRoot.Instance.GetLuaSystem("MagicWeaponSys").CallLuaFunc("SetCurUseSysID", 0);
        }
        RMBStoreRecord.Instance.LoadRecord();
    }

    public override void Leave()
    {
        // Clears cached card models and hides the pet name label before the base class leaves the
        // state.
        CCardModelCache.ClearAll();
        if (HandleMainCity3DWindow.m_petName != null)
        {
            NGUITools.SetActive(HandleMainCity3DWindow.m_petName.gameObject, state: false);
        }
        base.Leave();
        // Clearing this lets the next entry into the state rebuild the UI; m_initDataSwitch keeps
        // its bits unless ResetNetData is called.
        m_hasInitUI = false;
    }

    public override void GameUpdate()
    {
        // InitUI runs only when every condition holds at once: systems initialised, load-thread
        // net callbacks done, all five data bits set, Enter already past 0.5 and the UI not yet
        // built this entry.
        if (GameRoot.Instance.m_initSysDone && GameRoot.Instance.m_loadThrad.CheckNetCBDone() && m_initDataSwitch == 31 && m_progressValue >= 0.5f && !m_hasInitUI)
        {
            m_progressValue = 0.8f;
            CombatValue.InitCombatValue();
            TortaDorTools.LogCampTime("MainCity UI");
            InitUI();
            TortaDorTools.LogCampTime("MainCity UI");
        }
        // Hands the CWS reply to the load thread on the main update loop once it has arrived. The
        // check runs each frame until the flag flips.
        if (!m_hasReqCWSMsg && m_cswmsg != null)
        {
            HandleCWSCallBack();
        }
    }

    /// <summary>
    /// Counts the Lua-side systems (Pet, Ride, MagicWeapon) that the account level has unlocked;
    /// each counted system is expected to raise one LuaNetCallBack.
    /// </summary>
    public void CheckLuaNetNum()
    {
        int level = CAccMgr.Instance.Level;
        // The count is rebuilt from zero on each call, so earlier decrements are discarded.
        m_LuaNetNum = 0;
        if (level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Pet))
        {
            m_LuaNetNum++;
        }
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Ride))
        {
            m_LuaNetNum++;
        }
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.MagicWeapon))
        {
            m_LuaNetNum++;
        }
        // With nothing unlocked, no Lua callback will arrive to set bit 16, so it is set here
        // directly.
        if (m_LuaNetNum == 0)
        {
            m_initDataSwitch |= 16;
        }
    }

    public void LoadMainCityData()
    {
        StartCoroutine(MainCityDataCoroutine());
    }

    /// <summary>
    /// Waits for the dynamic tables before requesting server data, since the replies are handled
    /// against them.
    /// </summary>
    private IEnumerator MainCityDataCoroutine()
    {
        if (!m_hasbeginNet)
        {
            m_hasbeginNet = true;
            while (!CDynamicTableSys.Instance.CheckApplyDone())
            {
                // Yields about one frame's duration per poll rather than blocking the main thread.
                yield return new WaitForSeconds(Time.deltaTime);
            }
            TortaDorTools.LogCampTime("MainCity Net");
            InitMustData();
        }
    }

    public override EGameStateType GetStateType()
    {
        return EGameStateType.MainCityState;
    }

    private void InitSounds()
    {
        SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);
        SceneTriggerSys.Instance.ClearSceneTrigger();
    }

    /// <summary>
    /// Only records the window name; nothing else in this class reacts to it.
    /// </summary>
    public void HandleEvent(TortaDorWindowEnum showWindowName)
    {
        m_backWindow = showWindowName;
    }

    /// <summary>
    /// Clearing all bits makes GameUpdate wait for a fresh set of replies before it builds the UI
    /// again.
    /// </summary>
    public void ResetNetData()
    {
        m_initDataSwitch = 0;
    }

    /// <summary>
    /// Sends the CWS info request first. The reply is only stored here; GameUpdate forwards it to
    /// the load thread, and OtherNetReq waits on that thread's net callbacks before sending
    /// everything else.
    /// </summary>
    private void InitMustData()
    {
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CWS_INFO, null, delegate (SCPackage msg)
        {
            // Setting the flag false together with storing the message arms the one-time handoff
            // in GameUpdate.
            m_hasReqCWSMsg = false;
            m_cswmsg = msg;
        });
        StartCoroutine(OtherNetReq());
    }

    private void HandleCWSCallBack()
    {
        // The flag is set before the handoff, so the next frame's GameUpdate skips this message.
        m_hasReqCWSMsg = true;
        GameRoot.Instance.m_loadThrad.BeginNetCallBack(m_cswmsg);
        m_initDataSwitch |= 2;
    }

    /// <summary>
    /// Polls the load thread until its net callbacks are done, then registers push handlers and
    /// sends the remaining startup requests.
    /// </summary>
    private IEnumerator OtherNetReq()
    {
        while (!GameRoot.Instance.m_loadThrad.CheckNetCBDone())
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        ActivityPopSys.Instance.InitSys();
        PackSys.CreateInstance().Init();
        // Registers handlers for server-pushed messages (new skills, version, customer-service
        // tag, world fish data, system limits) before the requests whose replies may trigger them.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_SKILL_NEWSKILL, PSkillSys.Instance.CbkInitPSkill);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_VERSION, delegate(SCPackage msg)
        {
            TortadorVersion.Instance.SetNetActivityVersion(msg.body.noticeVersion.version);
        });
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CUSTOMERSERVICETAG, delegate
        {
            TortadorVersion.Instance.SetCustomServiceResponed(isResponed: true);
        });
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_WORLDFISH_DATA, delegate (SCPackage msg)
        {
            SceneManager.Instance.LoadFishDataFromeNet(msg);
        });
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_LIMIT_SYS, delegate (SCPackage msg)
        {
            OpenFunctionAdvanceSys.Instance.InitForbidSys(msg.body.sysForbidRsp);
        });
        // Sent with a callback that does nothing.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.SC_LOGIC_CMD_WORLDFISH_DATA, null, delegate
        {
        });
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_BAG_DATA_REQ, null, delegate(SCPackage msg)
        {
            // The bag bit is set before LoadItem runs, so it is set even if item loading throws.
            m_initDataSwitch |= 1;
            PackSys.CreateInstance().LoadItem(msg.body.bagDataRsp);
        });
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ALLCHAT_DATA_REQ, null, delegate (SCPackage msg)
        {
            CChatSys.Instance.saveNetData(msg.body.chatInfo);
        });
        CNetSys.Instance.SendNetMsg(CS_CMD.SC_LOGIC_CMD_BG_NOTICE_TEAM_PVP_INFO_RSP, null, delegate (SCPackage msg)
        {
            SCTeamPvpInfoRsp teamPvpInfo = msg.body.teamPvpInfo;
            CTigerVsDragonSys.Instance.InitEventTime(teamPvpInfo.join_time, teamPvpInfo.start_time);
        });
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_INFO, null, delegate(SCPackage msg)
        {
            // Bit 4 is set first. Each subsystem initialiser below runs through HandleSysCallBack,
            // so one that throws is logged and the rest still run.
            m_initDataSwitch |= 4;
            TortaDorTools.LogCampTime("CS_LOGIC_CMD_CWS_INFO");
            TortaDorTools.LogCampTime("CS_LOGIC_CMD_INFO");
            HandleSysCallBack(delegate
            {
                EquipSys.Instance.OnReqEquipData(msg);
            });
            HandleSysCallBack(delegate
            {
                PSkillSys.Instance.InitSkillPoint(msg);
            });
            HandleSysCallBack(delegate
            {
                LotterySys.Instance.InitData(msg.body.drawInfo);
            });
            HandleSysCallBack(delegate
            {
                LotterySys.Instance.InitSoulBoxData(msg.body.casketInfo);
            });
            HandleSysCallBack(delegate
            {
                CFuBenSys.Instance.saveNetData(msg.body.pworldDataRsp);
            });
            HandleSysCallBack(delegate
            {
                CEmailSys.Instance.saveNetData(msg.body.MailInfoRsp);
            });
            HandleSysCallBack(delegate
            {
                CClothesSys.Instance.saveNetData(msg.body.avatarGetRsp);
            });
            HandleSysCallBack(delegate
            {
                WeaponAvatarSys.Instance.InitWeaponAvatarData(msg);
            });
            HandleSysCallBack(delegate
            {
                TortadorVersion.Instance.SetNetActivityVersion(msg.body.noticeInfo);
            });
            HandleSysCallBack(delegate
            {
                FriendSys.getInstance().loadData(msg);
            });
            HandleSysCallBack(delegate
            {
                CCardSys.Instance.saveCardRelationshipNetData(msg.body.fetterinfoRsp);
            });
            HandleSysCallBack(delegate
            {
                StoreSys.Instance.InitAllData(msg.body.ShopInfoRsp);
            });
            HandleSysCallBack(delegate
            {
                WorldBossSys.Instance.InitData(msg.body.worldbossInfoRsp);
            });
            HandleSysCallBack(delegate
            {
                ConstellationSys.Instance.InitConstellationSys(msg);
            });
            HandleSysCallBack(delegate
            {
                GameRoot.GetGameSystem<CGemstoneSys>().saveNetData(msg.body.gemInfoRsp);
            });
            HandleSysCallBack(delegate
            {
                TaskSys.Instance.InitTask(msg);
            });
            HandleSysCallBack(delegate
            {
                SnatchSys.Instance.ListenerRecords(msg.body.snatchInfoRsp);
            });
            HandleSysCallBack(delegate
            {
                CTeamFuBenSys.Instance.HandleLoginRecv(msg);
            });
            HandleSysCallBack(delegate
            {
                PhalanxSys.Instance.OnReqPhalanxData(msg);
            });
            HandleSysCallBack(delegate
            {
                ExpeditionSys.Instance.OnPullExpeditionData(msg);
            });
            HandleSysCallBack(delegate
            {
                GuildSys.Instance.OnPushedGuildID(msg, true);
            });
            HandleSysCallBack(delegate
            {
                NewPlayerGuideSys.Instance.OnPullGuideDataSuc(msg, true);
            });
            HandleSysCallBack(delegate
            {
                OpenFunctionAdvanceSys.Instance.InitForbidSys(msg.body.sysForbidRsp);
            });
            HandleSysCallBack(delegate
            {
                YunBiaoSys.Instance.InitLoginData(msg);
            });
            HandleSysCallBack(delegate
            {
                TowerSys.Instance.OnReqTowerData(msg);
            });
            HandleSysCallBack(delegate
            {
                AwardItemSys.Instance.InitSys(msg);
            });
            HandleSysCallBack(delegate
            {
                CFuWenSys.Instance.OnFuWenInfoReqCallBack(msg);
            });
            HandleSysCallBack(delegate
            {
                CWingSignSys.Instance.HandleSignInfoReq(msg);
            });
            // Called directly, not wrapped, so an exception here would stop the handlers after it.
            CAccMgr.Instance.InitInterServiceGuildWarOpenDate(msg.body.pvpInfo);
            TortaDorTools.LogCampTime("CS_LOGIC_CMD_INFO");
            HandleSysCallBack(delegate
            {
                CMoneyActivitySys.Instance.SaveNetCDTime(msg.body.activityGetCDtimeRsp.CDTimes);
            });
            // Guild dungeon data is saved only when GuildSys already holds a non-zero guild ID;
            // the guild ID call above runs first.
            if (GuildSys.Instance.m_data.m_guildID != 0)
            {
                HandleSysCallBack(delegate
                {
                    GuildSys.Instance.SaveNetData(msg.body.guildPworldDataRsp);
                });
            }
            // The tag-match and PVP data are loaded only when the account level reaches the
            // condition level returned for function IDs 35 and 12.
            if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(35))
            {
                HandleSysCallBack(delegate
                {
                    CTagMatchSys.Instance.saveNetData(msg.body.wheelwarDataRsp);
                });
            }
            if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(12))
            {
                HandleSysCallBack(delegate
                {
                    GameRoot.GetGameSystem<PVPSys>().OnRecvData(msg);
                });
            }
            if (GameRoot.GetGameSystem<CSendFlowersSys>().checkNeedReq())
            {
                HandleSysCallBack(delegate
                {
                    GameRoot.GetGameSystem<CSendFlowersSys>().SaveNetFlowersData(msg.body.sendflowersDataRsp);
                });
            }
            // The SDK extra-data report depends on the platform: ESP_LJ sends three named events,
            // ESP_UC and ESP_wdj send one, and any other platform uses the default call.
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LJ)
            {
                HandleSysCallBack(delegate
                {
                    CSDKData.SDKExtDataInfo("enterServer");
                });
                HandleSysCallBack(delegate
                {
                    CSDKData.SDKExtDataInfo("levelUp");
                });
                HandleSysCallBack(delegate
                {
                    CSDKData.SDKExtDataInfo("createRole");
                });
            }
            else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_UC || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_wdj)
            {
                HandleSysCallBack(delegate
                {
                    CSDKData.SDKExtDataInfo("MainCity");
                });
            }
            else
            {
                HandleSysCallBack(delegate
                {
                    CSDKData.SDKExtDataInfo();
                });
            }
            HandleSysCallBack(delegate
            {
                CSDKData.XgRegisterPush();
            });
            HandleSysCallBack(delegate
            {
                PortraitSys.Instance.ResetPushData();
            });
            HandleSysCallBack(delegate
            {
                CPlayerTitleSys.Instance.OnTitleInfoNetCallBack(msg);
            });
        });
        // Requests recharge info with the send and fail options enabled. This reply sets no bit,
        // so it does not gate InitUI.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_RECHARGE, null, delegate(SCPackage msg)
        {
            VipSys.Instance.InitDiamondChargeInfo(msg);
        }, null, useSendOpton: true, delaySend: false, null, useFailOption: true);
        // Weapons are requested only when PSkillSys has none loaded. Otherwise bit 8 is set at
        // once, so re-entry does not wait for a reply that was never requested.
        if (PSkillSys.Instance.m_weaponList == null || PSkillSys.Instance.m_weaponList.Count == 0)
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.SC_LOGIC_CMD_WEAPON_REQ, null, delegate(SCPackage msg)
            {
                m_initDataSwitch |= 8;
                HandleSysCallBack(delegate
                {
                    // Reset clears existing skill state before InitPSkill loads the new reply.
                    PSkillSys.Instance.Reset();
                    PSkillSys.Instance.InitPSkill(msg, true);
                });
            });
        }
        else
        {
            m_initDataSwitch |= 8;
        }
        // The pending Lua count must be set before the Lua requests below are sent, so callbacks
        // that arrive later decrement the right starting value.
        CheckLuaNetNum();
        WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.SendPetNetReq");
        WindowBaseLua.m_luaMgr.CallLuaFunction("guildBossSys.SendGuildBossInfoReq");
        WindowBaseLua.m_luaMgr.CallLuaFunction("MagicWeaponSys.ReqMagicWeaponInfos");
        WindowBaseLua.m_luaMgr.CallLuaFunction("RideSys.CSharpCall", "RequestRideSysInfo");
        WindowBaseLua.m_luaMgr.CallLuaFunction("resourceGetbakSys.ReqResourceData");
        // Optional requests set no bits, so they never hold back InitUI.
        InitOptionalData();
        TortaDorTools.LogCampTime("MainCity Net");
    }

    private void InitOptionalData()
    {
        CCardSys.Instance.CheckNeedReqAgain();
        CIAPSys.Instance.CheckHasLeftMoney();
        OpenFunctionAdvanceSys.Instance.PullOpenedData();
        TowerSys.Instance.SetIsShowDiff();
        CIAPSys.ReStoreIOS();
    }

    /// <summary>
    /// Builds the main-city windows and starts timers and popups. It then either completes entry or
    /// defers it to SetMainCityWindow.
    /// </summary>
    private void InitUI()
    {
        // Set first so GameUpdate cannot start a second build while this one is in progress.
        m_hasInitUI = true;
        TortaDorTools.LogCampTime("xxx window");
        // The fuben window is shown directly in the IsSmallTw build and only registered in the
        // window dictionary otherwise.
        if (!Constants.IsSmallTw)
            TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.fuben_ui_window);
        else
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, -1);

        // Pre-publish builds skip the weapon, message and chat windows.
        if (!LocalSys.Instance.CheckIsPrePublish())
        {
            TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.Weapon_ui_window);
        }
        TortaDorTools.LogCampTime("xxx window");
        TortaDorTools.LogCampTime("Main UIWindow");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, status: true, showID: 0, "main_ui_window");
        TortaDorTools.LogCampTime("Main UIWindow");
        if (!LocalSys.Instance.CheckIsPrePublish())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.message_ui_window, status: true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window, status: true);
        }
        if (!Constants.IsSmallTw)
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.mainCity2D_ui_window, status: true);

        if (!LocalSys.Instance.CheckIsPrePublish())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, status: true);
        }
        // Runs after the fixed windows are opened.
        TortaDorWindowMgr.Instance.RecoveryWindow();
        ActivityPopSys.Instance.OpenUpdateSwitch();
        WorldBossSys.Instance.SendBeginTimeLeft();
        CGuildWarSys.Instance.SendGuildWarLeftTime();
        // A pending level-up popup is shown one second after the UI opens, followed by equipment
        // and main-window refresh events; the flag is then cleared so it shows only once.
        if (CAccMgr.Instance.m_playerLvUp)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(delegate
            {
                CAccMgr.Instance.AddLevelUpPopWindow();
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RoleEquipChange, null);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null);
                CAccMgr.Instance.m_playerLvUp = false;
            }, 1f);
        }
        EventSys.Instance.AddEventNow(EEventType.LoginReportEvt, DataEyeSys.EnumLoginEvt.ELE_MainCityLoading, null);
        // The ad ball view is shown only on the listed SMT_GV platforms. ShouldShowAD is then
        // cleared, so it appears at most once until something sets the flag again.
        if (SMT_GVSDKSys.ShouldShowAD &&
        (
        TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS
        || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP
        || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP
        || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP
        ))
        {
            SMT_GVSDKSys.GVShowBallView();
            SMT_GVSDKSys.ShouldShowAD = false;
        }
        // In SMT pre-publish builds, these entry buttons are hidden on the Lua main window opened
        // above.
        if (LocalSys.Instance.IsSMT() && LocalSys.Instance.CheckIsPrePublish())
        {
            WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "main_ui_window");
            root.SetActive(root.GetTrans("ico_faq"), false);
            root.SetActive(root.GetTrans("vipGiftBtn"), false);
            root.SetActive(root.GetTrans("ico_welfare"), false);
            root.SetActive(root.GetTrans("ico_res_getback"), false);
            root.SetActive(root.GetTrans("taskRoot"), false);
            root.SetActive(root.GetTrans("GM"), false);

        }
        // Without the 3D city (IsSmallTw), entry completes at once; otherwise completion waits for
        // the 3D window setup.
        if (!Constants.IsSmallTw)
            StartCoroutine(SetMainCityWindow());
        else
        {
            base.Enter();
            m_progressValue = 1f;
        }
    }

    /// <summary>
    /// Waits for the mainCity3D_ui_window object, attaches its handler and the camera controller,
    /// and configures highlighting on DragCamera. It then yields once more before completing entry
    /// and setting progress to 1.
    /// </summary>
    private IEnumerator SetMainCityWindow()
    {
        TortaDorTools.LogCampTime("SetMainCityWindow");
        GameObject mainWindow = GameObject.Find("mainCity3D_ui_window");
        // GameObject.Find returns null until the window exists, so the lookup repeats about once
        // per frame with no limit.
        while (!mainWindow)
        {
            mainWindow = GameObject.Find("mainCity3D_ui_window");
            yield return new WaitForSeconds(Time.deltaTime);
        }
        HandleMainCity3DWindow mono = mainWindow.AddComponent<HandleMainCity3DWindow>();
        mono.Init();
        GameObject dragCameraObj = GameObject.Find("DragCamera");
        dragCameraObj.AddComponent<mainCityCameraCtrl>();
        HighlightingEffect effect = TortaDorTools.GetOrAddComponent<HighlightingEffect>(dragCameraObj);
        // Highlighting settings for the drag camera: a 16-bit stencil depth and two blur passes
        // with the given spread and intensity.
        effect.stencilZBufferDepth = 16;
        effect.iterations = 2;
        effect.blurMinSpread = 0.65f;
        effect.blurSpread = 0.25f;
        effect._blurIntensity = 0.3f;
        yield return new WaitForSeconds(Time.deltaTime);
        // base.Enter is called only here or in the IsSmallTw branch of InitUI, so the base entry
        // logic runs after the UI exists.
        base.Enter();
        m_progressValue = 1f;
        CIAPSys.Instance.InitUnlegalCountry();
        TortaDorTools.LogCampTime("SetMainCityWindow");
    }

    /// <summary>
    /// Runs one initialiser and logs any exception as an important network log. This keeps a single
    /// failing subsystem from aborting the rest of a reply handler.
    /// </summary>
    private void HandleSysCallBack(Action cb)
    {
        try
        {
            cb();
        }
        catch (Exception e)
        {
            GameRoot.GetGameSystem<CNetSys>().SendImportantLog("[Exception]" + e.ToString());
        }
    }

    /// <summary>
    /// Pairs a network command with the callback for its reply.
    /// </summary>
    public class CNetMustData
    {
        public CS_CMD m_cmd;

        public NetMustDataCallBack m_callBack;

        public CNetMustData(CS_CMD cmd, NetMustDataCallBack callBack)
        {
            m_cmd = cmd;
            m_callBack = callBack;
        }
    }

    /// <summary>
    /// Callback signature for a CNetMustData reply; it receives the server package.
    /// </summary>
    public delegate void NetMustDataCallBack(SCPackage msg);
}
