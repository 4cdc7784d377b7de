/*
 * Base class for level game modes. It registers the level's event handlers and builds the scene
 * from the loaded map data. Each frame it drives monster waves through a small set of flags and
 * virtual hooks that derived modes fill in. The usual order is: Enter registers handlers,
 * InitGameData resets per-level and static state, and InitGameScene creates the camera, player,
 * doors and other objects. The PlayerInSceneOver event then starts combat through InsceneOver, and
 * GameUpate runs each frame until Leave. Wave position lives in m_state, and several static fields
 * are shared by every instance.
 */
using System.Collections.Generic;
using UnityEngine;
using tools.MapData;
using System;

/// <summary>
/// Holds shared wave and level state and supplies default or empty virtual hooks (HandleNewBatch,
/// checkIsTimeToBossBorn, HandleInitByBatchPass, HandleFinishLoad, delayShowBatch and others) that
/// derived modes override.
/// </summary>
public class CBaseGameType
{
    /// <summary>
    /// Current wave position. Both counters start at 1 and InitGameScene resets them to (1,1);
    /// monster map items are matched against this pair when a wave spawns.
    /// </summary>
    public class state
    {
        public int pass = 1;
        public int batch = 1;
    }
    /// <summary>
    /// While true, GameUpate calls HandleAppearNext every frame. DeleyApearMonster clears it so
    /// that only one delayed spawn is scheduled, and Leave sets it back to true.
    /// </summary>
    protected bool m_ApearNext = true;
    protected bool m_FinishLoading = true;
    /// <summary>
    /// Set by initByBatchPass after a wave is created; while it is true, GameUpate calls
    /// HandleNewBatch every frame. Leave clears it.
    /// </summary>
    protected bool m_newBatch = false;
    /// <summary>
    /// Gate for the last step of GameUpate: HandleFinishLoad is only reached while this is true.
    /// </summary>
    protected bool m_finishload = false;
    /// <summary>
    /// Helper that creates players, monsters, doors, pets, fabao and other scene objects; most
    /// setup steps here delegate to it.
    /// </summary>
    public GameStateTool m_gameTool = new GameStateTool();
    public state m_state = new state();
    /// <summary>
    /// The static fields below are shared by all game type instances and keep their values between
    /// levels, which is why InitGameData resets them at the start of each level.
    /// </summary>
    public static int m_levelLimitTime = 0;                     // 关卡限制时间
    public static bool m_isHaveNpc = false;                     // 当前关卡是否有NPC
    public static List<CNpcPeople> m_NpcPeopleList = new List<CNpcPeople>();             // NPC列表
    public static List<CMonster> m_sealTombStoneList = new List<CMonster>();        // 封印墓碑列表
    public static bool m_isCanAttackNextTombStone = true;  // 封印副本能否搜索和攻击下一个墓碑
    public static int renderLevel = 1;
    public static int MaxRenderLevel = 20;
    public static bool m_isHaveBossInFirstPass = false; //是否在第一波刷怪的时候出现了boss
    public static bool m_insceneOver = false; //是否进入场景完成
    /// <summary>
    /// Set to true by the PeerlessBegin and FriendHelpFightBegin events, and set to false by their
    /// matching End events and by Leave.
    /// </summary>
    protected bool m_peerlessTime = false;        // 绝世boss刷出，补给、技能等功能停用
    protected float m_curMonsterBornTime = 0;
    protected bool m_hasCalledCard = false;
    public static bool m_useFriendHelp = false;//友情助手需要这个变量
    protected float m_refreshMonsterInterval = 30f; //刷怪的时间间隔
    protected bool m_initGameSceneDone = false;    // 场景是否已经加载了
    public bool m_beautyGirlBossBorn = false;
    public bool m_initBeautyGirlSuccess = false;
    private bool _canJump = false;
    /// <summary>
    /// Setting this to true opens the jump tip window, but only when no boss-death plot is waiting
    /// or playing. Setting it to false opens nothing and does not close an open window.
    /// </summary>
    public bool m_canJump
    {
        get { return _canJump; }
        set
        {
            _canJump = value;
            if (_canJump && !CPlotSys.Instance.CheckTriggetNeedPlay(CPlotSys.PlotTriggerType.PTT_BossDie) && !CPlotSys.Instance.CheckIsPlayingPlot())
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.victory_jumptips_ui_window, true, 0, "");
            }
        }
    }
    public bool m_jumpVictoryAnim = false;
    private bool m_hasRunVictoryEnd = false;
    /// <summary>
    /// Clears the victory-jump flags before registering handlers. Because the property setter is
    /// used, assigning false here cannot pop up the tip window.
    /// </summary>
    public virtual void Enter()
    {
        m_jumpVictoryAnim = false;
        m_canJump = false;
        m_hasRunVictoryEnd = false;
        AddEvtHander();
        m_gameTool.InitReqMapItem();
    }     //进入必须调用的初始化函数

    /// <summary>
    /// Each handler is a lambda that captures this instance, so events reach whichever game type
    /// registered them. The PlayerInSceneOver handler runs InsceneOver, then the in-scene plot
    /// check, then the thunderstorm setup, in that order.
    /// </summary>
    protected virtual void AddEvtHander()
    {
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_PeerlessBegin, (eventId, p1, p2) =>
        {
            m_peerlessTime = true;
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_PeerlessEnd, (eventId, p1, p2) =>
        {
            m_peerlessTime = false;
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerInSceneOver, (eventId, p1, p2) =>
        {
            InsceneOver();
            HandleInscenePlot();
            InitThuderStorm();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CallCard, (eventId, p1, p2) =>
        {
            // p1 must be boxed as an int and p2 must be a Creature, otherwise the casts throw
            // InvalidCastException.
            m_gameTool.HandCallCard((int)p1, (Creature)(p2));
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FriendHelpFightAppear, (eventId, p1, p2) =>
        {
            CheckCanInitFriend((Creature)p2);
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FriendHelpFightBegin, (eventId, p1, p2) =>
        {
            m_peerlessTime = true;
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FriendHelpFightEnd, (eventId, p1, p2) =>
        {
            m_peerlessTime = false;
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.WorldBossRestData, (eventId, p1, p2) =>
        {
            // Same reset as the one InitGameData performs: the called-card list is emptied and
            // self attributes are reapplied.
            ResetData();
        });

        EventSys.Instance.AddHander(EEventType.SceneTriggerDelayInitDoor, (eventId, p1, p2) =>
        {
            // Pairs with InitGameScene, which skips initDoor when a DoorFlagCollider trigger
            // exists; in that case doors are created only when this event arrives.
            m_gameTool.initDoor();
        });

        EventSys.Instance.AddHander(EEventType.LevelLimitOver, (eventId, p1, p2) =>
        {
            LimitTimeOver();
        });
        EventSys.Instance.AddHander(EEventType.Jump_VictoryAnim, (eventid, o1, o2) =>
        {
            m_jumpVictoryAnim = true;
        });

        EventSys.Instance.AddHander(EEventType.GameStateLeave, (eventid, o1, o2) =>
        {
            // The auto-add root is only hidden here on leaving; InitGameData destroys it when the
            // next level starts.
            if (m_gameTool != null && m_gameTool.GetAutoAddRoot() != null)
            {
                m_gameTool.GetAutoAddRoot().SetActive(false);
            }
        });

        EventSys.Instance.AddHander(EEventType.PetSys_RefreshScenePet, (eventid, o1, o2) =>
        {
            // A pet refresh recreates the pet only if this mode allows pets; derived modes can
            // return false from CheckNeedInitPet.
            if (CheckNeedInitPet())
            {
                m_gameTool.InitPet();
            }
        });

        EventSys.Instance.AddHander(EEventType.FaBaoSys_ChangeFaBao, (eventID, p1, p2) =>
        {
            if (CheckNeedInitFabao())
            {
                m_gameTool.InitFaBao();
            }
        });
    }    // 添加事件监听器

    /// <summary>
    /// Order matters here. Shared static state is reset and the previous auto-add root is removed
    /// first. Plot, drop, buff and card systems are then reinitialised, and InitGameTypeData runs
    /// last so that derived overrides work on state that has already been reset.
    /// </summary>
    public virtual void InitGameData()
    {
        m_gameTool.Clear();
        m_NpcPeopleList.Clear();
        m_sealTombStoneList.Clear();
        m_isCanAttackNextTombStone = true;
        m_isHaveBossInFirstPass = false;
        m_levelLimitTime = 0;
        m_insceneOver = false;
        m_beautyGirlBossBorn = false;
        m_initBeautyGirlSuccess = false;
        m_useFriendHelp = false;
        if (m_gameTool.GetAutoAddRoot() != null)
        {
            // Unity's Object.Destroy is deferred to the end of the frame, so the old root still
            // exists for the rest of this call.
            UnityEngine.Object.Destroy(m_gameTool.GetAutoAddRoot());
        }
        ResetData();
        CPlotSys.Instance.InitPlot();
        GameRoot.GetGameSystem<DropItemsMgr>().computerMonsterNumOfCurMap();
        GameRoot.GetGameSystem<DropItemsMgr>().InitValueDrop();
        GameRoot.GetGameSystem<DropItemsMgr>().ClearData();
        CBuffSys.Instance.InitBuff();
        CCardSys.Instance.UpdateCurrentFightCard(CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self));
        InitGameTypeData();
    }     // 初始化关卡数据

    /// <summary>
    /// The base version clears m_isHaveNpc, which InitGameScene reads to decide whether to spawn
    /// NPCs. A derived mode that wants NPCs must set it to true after calling this base method.
    /// </summary>
    protected virtual void InitGameTypeData()
    {
        m_isHaveNpc = false;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InsceneAnim, true);
    }

    /// <summary>
    /// Note the argument order: batch comes before pass.
    /// </summary>
    public void setCurrentState(int batch, int pass)
    {
        m_state.batch = batch;
        m_state.pass = pass;
    }

    public state getCurrentState()
    {
        return m_state;
    }

    /// <summary>
    /// Per-frame order: the jump click is checked first, even when spawning is disabled. If
    /// CheckNeedUpdateCreateMonster returns false, every wave step is skipped. After that come
    /// new-batch handling, the boss-birth check (only once the boss is initialised but not yet
    /// born), the appear-next step, and finally HandleFinishLoad behind the m_finishload gate.
    /// </summary>
    public virtual void GameUpate()
    {
        CheckClickJump();
        if (!CheckNeedUpdateCreateMonster())
        {
            return;
        }

        if (m_newBatch)
        {
            HandleNewBatch();
        }
        if (!m_beautyGirlBossBorn && m_initBeautyGirlSuccess)            // 检查boss是否出生
        {
            checkIsTimeToBossBorn();
        }

        if (m_ApearNext)
        {
            HandleAppearNext();
        }

        if (!m_finishload)
        {
            return;
        }

        HandleFinishLoad();
    }       // 游戏循环

    protected virtual bool CheckNeedUpdateCreateMonster()
    {
        return true;
    }

    protected virtual void HandleNewBatch()
    {

    }

    protected virtual void checkIsTimeToBossBorn()
    {

    }

    /// <summary>
    /// Looks up the trigger with pass - 1, so pass 1 queries 0. If a ToShowBatchType trigger exists
    /// for that value, the spawn waits for it; m_ApearNext stays true and this check repeats every
    /// frame.
    /// </summary>
    protected virtual void HandleAppearNext()
    {
        if (!SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger((int)SceneTriggerSys.TriggerType.ToShowBatchType, m_state.pass - 1))
        {
            DeleyApearMonster(false);
        }
    }

    //延迟出怪
    private void DeleyApearMonster(bool isOrgonTrigger = false)
    {
        // The flag is cleared before the timer is scheduled, so later frames cannot add a second
        // timer. The delay is 0.1 s for batch 1 when isOrgonTrigger is false and 0.3 s otherwise;
        // for example, batch 1 waits 0.1 s and batch 2 waits 0.3 s.
        m_ApearNext = false;
        float time = 0.3f;
        if (m_state.batch == 1 && isOrgonTrigger == false)
        {
            time = 0.1f;
        }
        TimerSys.Instance.AddTimerEventByLeftTime
        (
            () =>
            {
                // Runs when the timer fires: the current wave is spawned first, and only then is
                // m_FinishLoading cleared.
                HandleDelayAppearMonster();
                m_FinishLoading = false;
            }
        , time);

    }

    /// <summary>
    /// The default wave start spawns the current batch and pass, then asks the UI to show the batch
    /// banner.
    /// </summary>
    protected virtual void HandleDelayAppearMonster()
    {
        initByBatchPass(m_state.batch, m_state.pass);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBatch, true);
    }

    /// <summary>
    /// If pass is beyond the target manager's maximum pass, for example pass 4 when the maximum is
    /// 3, nothing spawns and m_newBatch is left unchanged. Otherwise monsters are created, the
    /// derived hook runs, and m_newBatch is set so that GameUpate starts calling HandleNewBatch.
    /// </summary>
    public void initByBatchPass(int batch, int pass)
    {
        if (pass > GameTargetManager.CreateInstance().GetMaxPass()) //特殊处理，超过最大的一波怪
        {
            return;
        }
        // Called with the same label before and after InitMonster, so the two calls bracket
        // monster creation.
        TortaDorTools.LogCampTime("Init Monster");

        m_gameTool.InitMonster();
        TortaDorTools.LogCampTime("Init Monster");
        HandleInitByBatchPass(batch, pass);


        m_newBatch = true;
    }

    protected virtual void HandleInitByBatchPass(int batch, int pass)
    {

    }

    // 延迟出防守怪物
    protected void HandleDelayApearDefendMonster(float bornInterval = 0.7f)
    {
        // Starts the spawn chain at index 0. bornInterval only sets the gap after the first
        // monster, because every later step passes 0.7 s.
        HandleApearSingleDefendMonster(0, bornInterval);
    }

    /// <summary>
    /// Spawns one monster, then schedules itself with i + 1 after bornInteval seconds. The chain
    /// stops when the game is no longer in GameState, or when i passes the end of the list, which
    /// clears m_FinishLoading. For example, with three items and 0.7 s, monsters appear at about 0,
    /// 0.7 and 1.4 s, and the call at about 2.1 s finds i = 3 and ends.
    /// </summary>
    private void HandleApearSingleDefendMonster(int i, float bornInteval = 0.7f)
    {
        if (GameRoot.Instance.GetCurStateType() != EGameStateType.GameState)        // 如果已经返回到大厅了，直接return；有时候，开始刷最后一个怪的时候，就点击了退出
        {
            return;
        }
        // The list is rebuilt from m_state on every step, so if batch or pass changes during the
        // chain, the index continues into the new wave's list.
        List<ReqMapItem> monsterDataLs = GetSingleBatchMonsterList(m_state.batch, m_state.pass); //现在未考虑当前批次怪物死完后才会出现下一批次
        if (i >= monsterDataLs.Count)
        {
            m_FinishLoading = false;
            return;
        }
        int diff = GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult();
        MonsterData data =
            new MonsterData(monsterDataLs[i].m_id, monsterDataLs[i].m_level, monsterDataLs[i], diff);
        // Level and difficulty depend on the fight type. Fuben uses the chosen difficulty with the
        // level taken from the current level data. The four activity types take both values from
        // the current activity item. Any other type uses the map item's level with difficulty 1.
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
        {
            CFuBenSys.CFuBenLevel levelItem = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
            data = new MonsterData(monsterDataLs[i].m_id, levelItem.m_monsterLevel, monsterDataLs[i], diff);
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Exp
            || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Money
            || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl
            || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Equip)
        {
            CMoneyActivitySys.CMoneyActivityItem activityItem
                = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();

            data = new MonsterData(monsterDataLs[i].m_id, activityItem.m_monsterLevel, monsterDataLs[i],
                        activityItem.m_difficulty);
        }else
        {
            data = new MonsterData(monsterDataLs[i].m_id, monsterDataLs[i].m_level, monsterDataLs[i], 1);
        }
     
        m_gameTool.InitMonsterCommom(data, monsterDataLs[i], false, i);
        // Every spawned monster is counted in the fight info.
        GameRoot.GetGameSystem<CFightInfoSys>().addMonsterBornNum(1);
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            // i is the captured parameter, so incrementing it here moves the next call on to the
            // following map item.
            i++;
            HandleApearSingleDefendMonster(i, 0.7f);
        }, bornInteval);
    }

    // 检查一批怪物中，有几个boss
    private int CheckBossNumInSameBatch(List<ReqMapItem> sameBatchMonsterData)
    {
        // Builds a MonsterData with difficulty 1 for each item only to read its quality. Items at
        // or above BOSS_MIN_QUALITY are counted, so an empty list gives 0.
        int bossNum = 0;
        foreach (ReqMapItem item in sameBatchMonsterData)
        {
            MonsterData tmpEneMonsterData = new MonsterData(item.m_id, item.m_level, item, 1);
            if (tmpEneMonsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
            {
                bossNum++;
            }
        }

        return bossNum;
    }

    /// <summary>
    /// Scans every map item and keeps only monster points whose batch and pass equal m_state.batch
    /// and m_state.pass. The result follows the order of m_mapItemList, which sets the spawn order
    /// of the defend chain.
    /// </summary>
    private List<ReqMapItem> GetSingleBatchMonsterList(int batch, int pass)
    {
        List<ReqMapItem> bornReqMapItemDataList = new List<ReqMapItem>();

        ReqMap reqmap = LoadingState.m_reqmap;
        for (int i = 0; i < reqmap.m_mapItemList.Count; i++)
        {
            ReqMapItem reqMapItemData = reqmap.m_mapItemList[i];
            if (reqMapItemData.m_pointType != (int)PointType.PT_Monster) continue;

            if (
                   (m_state.batch == reqMapItemData.m_batch && m_state.pass == reqMapItemData.m_pass)
                )


                bornReqMapItemDataList.Add(reqMapItemData);




        }

        return bornReqMapItemDataList;
    }

    protected virtual void HandleFinishLoad()
    {

    }

    /// <summary>
    /// Unless a derived mode reports special handling, battle sounds are loaded and the entry sound
    /// plays after 0.3 s. If there is also no limit-time-start trigger and no door-flag trigger,
    /// the camera drag and PlayerInScene are raised at once. The second camera drag at 1.5 s is
    /// scheduled in every case.
    /// </summary>
    public virtual void InitGameOver()
    {
        if (!CheckHasSpecailGameOver())
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                SoundManager.instance.InitSounds(EnumSceneType.EST_BattleScene);
                SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Inscene);
            }, 0.3f);

            if (!SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger((int)SceneTriggerSys.TriggerType.LimitTimeStartTrigger, false) && !SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger((int)SceneTriggerSys.TriggerType.DoorFlagCollider, false))
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 2, -5f);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.PlayerInScene);
            }
        }

        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 3, 0.0f);
        }, 1.5f);
    }

    protected virtual bool CheckHasSpecailGameOver()
    {
        return false;
    }

    /// <summary>
    /// Prepares the camera and scene from LoadingState.m_reqmap. It needs an object named
    /// MainCameraGB. Focus targets are cleared and the wave is reset to (1,1) before any objects
    /// are created, so the player, NPCs, doors and barriers start from a clean state.
    /// </summary>
    public virtual void InitGameScene()
    {
        GameObject mainCameraObj = GameObject.Find("MainCameraGB");
        FollowCamera cameraFollow = mainCameraObj.GetOrAddComponent<FollowCamera>();
        Transform dofCameraTrans = TortaDorUITools.GetTrans(mainCameraObj.transform, "DepthFogCamera");

        if (dofCameraTrans != null)
        {
            dofCameraTrans.gameObject.GetOrAddComponent<DepthFogCamera>();
        }

        ReqMap reqmap = LoadingState.m_reqmap;
        List<ReqMapItem> reqMapItemLs = reqmap.m_mapItemList;
        // Each SethandPoint item writes the same map-level camera values, so the loop only decides
        // whether the stored camera pose is used at all.
        for (int i = 0; i < reqMapItemLs.Count; i++)
        {
            ReqMapItem reqMapItemData = reqMapItemLs[i];
            if (reqMapItemData.m_pointType == (int)PointType.PT_SethandPoint)
            {
                FollowCamera.m_CameraPosition = new Vector3(reqmap.m_CameraPosition.x, reqmap.m_CameraPosition.y, reqmap.m_CameraPosition.z);
                // The roll (z) angle is always forced to 0.
                FollowCamera.m_CameraEulerAngles = new Vector3(reqmap.m_CameraEulerAngles.x, reqmap.m_CameraEulerAngles.y, 0);
            }
        }
        GameTargetManager.CreateInstance().clear();
        m_gameTool.InitAutoAddRoot();
        CAutoFocusTarget.m_monsterTarget.Clear();
        CAutoFocusTarget.m_playerTarget.Clear();
        CAutoFocusTarget.m_friendTarget.Clear();
        CAutoFocusTarget.m_friendIncludeSelfTarget.Clear();
        setCurrentState(1, 1);


        m_gameTool.InitGuiyuObject();
        // Derived modes receive the created player through this hook right after it is spawned.
        InitPlayerDone(m_gameTool.initPlayer());
        if (m_isHaveNpc)
        {
            m_gameTool.initNPC();
        }
        m_gameTool.initLinePoint();
        m_gameTool.initStropTriggerBox();
        m_gameTool.InitPortal();

        m_gameTool.InitPveTeamDoor();
        // When a DoorFlagCollider trigger controls the doors, creating them is left to the
        // SceneTriggerDelayInitDoor event.
        if (!SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger((int)SceneTriggerSys.TriggerType.DoorFlagCollider, 0))      // 是否依赖某trgger来contrl door
        {
            m_gameTool.initDoor();
        }
        m_gameTool.initDynamicBarrier();
        m_gameTool.InitCrow();
        InitBroken();
    }

    protected virtual void InitPlayerDone(CPlayer player)
    {

    }

    protected virtual List<Transform> InitBroken()
    {
        return m_gameTool.InitBroken();
    }

    /// <summary>
    /// Runs when the player's entry finishes. It records the main weapon's set, moves the level to
    /// MonsterStandBy, shows the play UI, and starts buffs and door flags. Timed steps then follow:
    /// the batch is shown at 1 s, the guild boss HP at 2 s and the new-player guide at 0.1 s. Pets,
    /// fabao and door auto-attack are set up immediately.
    /// </summary>
    protected virtual void InsceneOver()
    {
        var evtSys = GameRoot.GetGameSystem<EventSys>();
        evtSys.AddEvent(EEventType.UI_Msg_IfStopCameraMove, true);


        EquipData mainWeapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
        // A main weapon is expected to exist here; its table data is read without a null check.
        GameRoot.GetGameSystem<CFightInfoSys>().addUsedWeaponID(mainWeapon.m_tableData.set);

        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowPlayUIWindow, true);
        evtSys.AddEventNow(EEventType.BuffStart);
        m_gameTool.initStropDoorFlag();

        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
        {
            GameRoot.GetGameSystem<CFightInfoSys>().SetTrapNumDic(GameTargetManager.CreateInstance().getTrapNum()); ;
        }

        // When an organ trigger exists, the first batch is not shown by this timer.
        if (!HasOrgonTrigger())
        {
            TimerSys.Instance.AddTimerEventByLeftTime
            (
                () =>
                {
                    delayShowBatch();
                }
            , 1);
        }

        TimerSys.Instance.AddTimerEventByLeftTime
        (
            () =>
            {
                DelayShowGuildFuBenBossBossHP();
            }
        , 2.0f);
        
        TimerSys.Instance.AddTimerEventByLeftTime
        (
            () =>
            {
                TriggerNewPlayerGuide();
            }
        , 0.1f);

        // Marks entry as complete; InitGameData sets this back to false for the next level.
        m_insceneOver = true;

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window, true, 1, "");

        if (CheckNeedInitPet())
        {
            m_gameTool.InitPet();
            EventSys.Instance.AddEvent(EEventType.PetCreateSucess);
        }
        if (CheckNeedInitFabao())
        {
            m_gameTool.InitFaBao();
        }

        if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger((int) SceneTriggerSys.TriggerType.CoverDoorFlag,true))
        {
            var sys = GameRoot.GetGameSystem<EventSys>();
            sys.AddEventNow(EEventType.AutoAttackSearchDoor, true);
        }
    }

    /// <summary>
    /// By default every mode creates the pet; derived modes can return false.
    /// </summary>
    public virtual bool CheckNeedInitPet()
    {
        return true;
    }

    public virtual bool CheckNeedInitFabao()
    {
        return true;
    }

    private void HandleInscenePlot()
    {
        if (CPlotSys.Instance.HasCurrentTypeTrigger(CPlotSys.PlotTriggerType.PTT_PlayerInscene))
        {
            EventSys.Instance.AddEventNow(EEventType.CheckPlotTrigger, CPlotSys.PlotTriggerType.PTT_PlayerInscene);
        }
    }

    protected virtual void delayShowBatch()
    {
    }

    #region 副本
    /// <summary>
    /// Checks for a scene trigger of type 0; InsceneOver uses this to decide whether to schedule
    /// delayShowBatch.
    /// </summary>
    private bool HasOrgonTrigger()
    {
        if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(0, false))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only guild fuben fights show the boss HP bar, which is built from the creature data.
    /// </summary>
    private void DelayShowGuildFuBenBossBossHP()
    {
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
        {
            EventSys.Instance.AddEventNow
                (
                   EEventType.UI_Msg_ShowBossHP,
                    new BossHPClass(BossHPDataType.FromCreature, true, false, 0, 0)
                );
        }
    }
    #endregion 副本

    /// <summary>
    /// Does nothing unless the guide system wants an EnterLevel trigger. Each listed fight type
    /// passes its own code, and fuben also passes the current level id. Other fight types trigger
    /// nothing.
    /// </summary>
    private void TriggerNewPlayerGuide()
    {
        if (!NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.EnterLevel)) return;

        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EnterLevel, "1",
                GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId().ToString());
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Exp)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EnterLevel, "2");
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EnterLevel, "3");
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Expedition)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EnterLevel, "4");
        }
    }


    /// <summary>
    /// Ignored once the level is complete or the player or NPC has died, so a late timeout cannot
    /// replace a result that is already decided.
    /// </summary>
    private void LimitTimeOver()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie ||
                GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
        {
            return;
        }
        HandleLimitTimeOver();
    }

    private void InitThuderStorm()
    {
        if (Camera.main != null)
        {
            Transform thunderTransform = TortaDorUITools.GetTrans(Camera.main.transform, "thunderStorm");

            if (thunderTransform != null)
            {
                var stormComponent = thunderTransform.gameObject.GetOrAddComponent<lightningStorm>();
                stormComponent.Init(thunderTransform);
            }
        }
    }

    /// <summary>
    /// Default timeout: marks the level as TimeOver, shows the lose window, clears value drops,
    /// reports a timeout failure, and plays the lose sound.
    /// </summary>
    protected virtual void HandleLimitTimeOver()
    {
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_TimeOver, true);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, 0, "");
        GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();

        EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_TimeOut);
        PlayLoseSounds();
    }

    protected void PlayLoseSounds()
    {
        // The lose sound starts one second after the call.
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Lose);
        }, 1f);
    }

    /// <summary>
    /// Spawns the friend helper once, when the level is Normal and an object tagged Boss exists.
    /// Otherwise it checks again on the next frame, and it keeps doing so only while the game stays
    /// in GameState. Once m_useFriendHelp is true, the else branch runs each frame until that state
    /// is left.
    /// </summary>
    public void CheckCanInitFriend(Creature bossCreature)
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal
            && GameObject.FindGameObjectWithTag("Boss") != null
            && !m_useFriendHelp
            )
        {
            m_gameTool.InitFriend(bossCreature);
            m_useFriendHelp = true;
        }
        else
        {
            TimerSys.Instance.AddFrameEvtByLeftFrame(()=>
            {

                if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState)  // 如果退出了战斗，就不找了
                {
                    CheckCanInitFriend(bossCreature);
                } 
            }, 1);
        }
    }

    public virtual int GetQuitTextID()
    {
        return 102000;
    }

    /// <summary>
    /// Clears the list of called card ids and calls AddSelfAttribute with false. It runs from
    /// InitGameData and on the WorldBossRestData event.
    /// </summary>
    private void ResetData()
    {
        m_gameTool.m_hasCallCardIDLs.Clear();
        CAttributeDataMgr.AddSelfAttribute(false);
    }


    /// <summary>
    /// Restores the spawn flags to their starting values so the next level begins by spawning
    /// again. It also resets time scale to 1 and clears focus targets and game targets.
    /// </summary>
    public virtual void Leave()
    {
        CBuffSys.Instance.ClearBuff();
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InsceneAnim, true);
        GameRoot.GetGameSystem<CFuBenSys>().clearNPCPassDoorList();
        m_newBatch = false;
        m_ApearNext = true;
        m_FinishLoading = true;
        m_peerlessTime = false;
        Time.timeScale = 1.0f;
        FriendSys.getInstance().ResetFriendHelp();
        GameRoot.RemoveHandle(this);
        CAutoFocusTarget.m_monsterTarget.Clear();
        CAutoFocusTarget.m_playerTarget.Clear();
        CAutoFocusTarget.m_friendTarget.Clear();
        CAutoFocusTarget.m_friendIncludeSelfTarget.Clear();
        GameTargetManager.CreateInstance().clear();
    }

    public virtual bool CheckCanPause()
    {
        return true;
    }

    /// <summary>
    /// On a left mouse press while jumping is allowed, the account level must reach the configured
    /// value from ConstantsData. It then raises Jump_VictoryAnim, whose handler sets
    /// m_jumpVictoryAnim, and clears m_canJump.
    /// </summary>
    private void CheckClickJump()
    {
        if (CanJump() && Input.GetMouseButtonDown(0))
        {
            if (CAccMgr.Instance.Level < ConstantsData.GetValue(810700)) return;
            EventSys.Instance.AddEventNow(EEventType.Jump_VictoryAnim);
            m_canJump = false;
        }
    }

    /// <summary>
    /// The default coefficient of 1 leaves attacks unscaled; derived modes can change it based on
    /// the two fight values.
    /// </summary>
    public virtual float GetCurrentAttackCoef(int attackerFight, int defenseFight)
    {
        return 1;
    }

    /// <summary>
    /// Stricter than the property setter's check, because the level must also be in Level_Complete.
    /// </summary>
    private bool CanJump()
    {
        return m_canJump && !CPlotSys.Instance.CheckTriggetNeedPlay(CPlotSys.PlotTriggerType.PTT_BossDie)
            && !CPlotSys.Instance.CheckIsPlayingPlot() && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete;
    }

    /// <summary>
    /// Returns true once after each Enter and false on every later call, because Enter is what
    /// resets m_hasRunVictoryEnd.
    /// </summary>
    public bool CheckCanPlayVictoryEnd()
    {
        if (m_hasRunVictoryEnd)
        {
            return false;
        }
        m_hasRunVictoryEnd = true;
        return true;
    }

    /// <summary>
    /// Returns the first PT_Player item. It returns null when the key is missing or its list is
    /// empty; the loop body returns on its first pass.
    /// </summary>
    public virtual ReqMapItem GetPlayerMapItem(Dictionary<PointType, List<ReqMapItem>> reqMapItemDic)
    {
        int index = 0;

        while (reqMapItemDic.ContainsKey(PointType.PT_Player) && index < reqMapItemDic[PointType.PT_Player].Count)
        {
            ReqMapItem playerMapItem = reqMapItemDic[PointType.PT_Player][index];
            return playerMapItem;
        }

        return null;
    }
}
