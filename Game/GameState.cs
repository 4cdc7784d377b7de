/*
 * Runs an in-level play session by picking one of the pre-built game-type objects from the loading
 * request's map and passing Enter, per-frame update and Leave on to it. Scene setup is driven by
 * chained coroutines that poll about once per frame until the systems, the camera object and the
 * scene preload are ready, and only then call base.Enter. Static fields hold the current and
 * previous level state, the boss and monster totals and the game type, so other code can read them
 * without a reference; Init publishes the instance through the static instance field. A LevelAgain
 * event carrying true tears the level down and enters it again once the loading window is done.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class GameState : BaseGameState
{
    CDefendGameType m_defendGame = new CDefendGameType();
    CWorldbossGameType m_worldbossGame = new CWorldbossGameType();
    CTeamfubenGameType m_teamFubenGame = new CTeamfubenGameType();
    CSnatchGameType m_snatchGame = new CSnatchGameType();
    CGuildKillBossGameType m_guildKillBossGame = new CGuildKillBossGameType();
    CGuildDestroyGameType m_guildDestoryGame = new CGuildDestroyGameType();
    CGuildAttackCityGameType m_guildAttCityGame = new CGuildAttackCityGameType();
    CGuardGameType m_guardGame = new CGuardGameType();
    CExceptionGameType m_exceptionGame = new CExceptionGameType();
    CCutsceneGameType m_cutsceneGame = new CCutsceneGameType();
    CConvoyGameType m_convoyGame = new CConvoyGameType();
    CBloodGameType m_bloodGame = new CBloodGameType();
    CBeautyGirl1GameType m_beautyGirl1Game = new CBeautyGirl1GameType();
    CBeautyGirl2GameType m_beautyGirl2Game = new CBeautyGirl2GameType();
    CActivityGoldGameType m_activityGoldGame = new CActivityGoldGameType();
    CActivityExpGameType m_activityExpGame = new CActivityExpGameType();
    CGuildWarAttackCityType m_guildwarAttackCity = new CGuildWarAttackCityType();
    CYunBiaoGameType m_yunbiaoGame = new CYunBiaoGameType();
    CGuildWarBattleGameType m_guildwarBattle = new CGuildWarBattleGameType();
    CTowerGameType m_towerGame = new CTowerGameType();
    CRTPVPGameType m_rtpvpGame = new CRTPVPGameType();
    CPveTeamGameType m_pveTeamGame = new CPveTeamGameType();
    CTigerVsDragonGameType m_tigerVsDragonGame = new CTigerVsDragonGameType();

    /// <summary>
    /// Active game type. It starts as a plain CBaseGameType and is reset to one in Leave;
    /// ChoseGameType swaps in one of the fields above, which are created once per GameState and
    /// reused on every entry.
    /// </summary>
    public CBaseGameType m_currentGame = new CBaseGameType();
    bool m_newBatch = false;

    public enum ELevelStateType
    {
        Level_InsceneAnim = 0,
        Level_MonsterStandBy = 1,
        Level_Normal,
        Level_PlayerDie,
        Level_Complete,
        Level_PVPLose,
        Level_PlayerResurrect,
        Level_Pause,
        Level_NPCDie,
        Level_TimeOver,
        Level_StropMoving,
        Level_CountDown,
        Level_Wait,
        // 副本波次时，玩家进入等待区后
        Level_InWaitArea,
        /// <summary>
        /// The explicit numbers continue the implicit run: Level_Normal is 2 and counting up gives
        /// Level_Wait 12 and Level_InWaitArea 13, so Level_Action at 14 leaves no gap and no
        /// duplicate.
        /// </summary>
        Level_Action = 14,
        Level_NULL = 15,
        Level_None = 16,
        Level_PlayerStandBy = 17,
        Level_Ready = 18,
        Level_RoleLoginSetting = 19,
    }

    // 当前的玩家的关卡状态
    private  static ELevelStateType m_currentLevelStateType = ELevelStateType.Level_InsceneAnim;

    public static int m_curBossTotalNum = 0;//场景中所有bOSS数
    public static int m_curMonsterTotalNum = 0;//场景中所有小怪数

    public float m_checkHeight = 1.0f; 
    
    /// <summary>
    /// SetLevelStateType的上一个状态。
    /// </summary>
    public static ELevelStateType m_lastLevelStateType;
    /// <summary>
    /// Shared between EnterCheck and InitGameScene: EnterCheck clears it and waits, and
    /// InitGameScene sets it when its part is finished.
    /// </summary>
    bool m_initGameSceneDone = false;
    
    /// <summary>
    /// 设置当前关卡状态。
    /// </summary>
    /// <param name="levelStateType">Level state type.</param>
    public static void SetLevelStateType(ELevelStateType levelStateType,bool sendEvent=true)
    {
        // The old value is captured before it is overwritten, so setting the same state twice
        // leaves the last and current states equal.
        m_lastLevelStateType = m_currentLevelStateType;
        m_currentLevelStateType = levelStateType;
        CDebug.LogError(levelStateType.ToString());
        // With sendEvent false only the static fields change, and no SetLevelStateType event
        // reaches listeners.
        if (sendEvent)
        {
            EventSys.Instance.AddEvent(EEventType.SetLevelStateType, levelStateType);
        }
    }

    public static GameState.ELevelStateType GetLastLevelStateType()
    {
        return m_lastLevelStateType;
    }

    public static ELevelStateType GetLevelStateType()
    {
        return m_currentLevelStateType;
    }
    public static bool CheckHasGameOver()
    {
        // True for five states. Level_PVPLose and Level_Pause are not among them, so they report
        // false.
        return m_currentLevelStateType == GameState.ELevelStateType.Level_PlayerDie
            || m_currentLevelStateType == GameState.ELevelStateType.Level_Complete
            || m_currentLevelStateType == GameState.ELevelStateType.Level_NPCDie
            || m_currentLevelStateType == GameState.ELevelStateType.Level_TimeOver
            || m_currentLevelStateType == GameState.ELevelStateType.Level_InWaitArea;
    }


    public static GameState instance;
    public CBaseGameType.state m_state
    {
        get
        {
            // Forwards to whichever game type is active, so after Leave it reads from a fresh
            // CBaseGameType.
            return m_currentGame.m_state;
        }
    }

    public void setCurrentState(int batch, int pass)
    {
        m_currentGame.setCurrentState(batch, pass);
    }

    public CBaseGameType.state getCurrentState()
    {
        return m_currentGame.getCurrentState();
    }

    public CBaseGameType GetCurGameTypeInstance()
    {
        return m_currentGame;
    }
    
    int m_teamAddPower;

    public override void Init()
    {
        instance = this;
        // A new handler is added on every Init call, and the delegate captures this instance.
        EventSys.Instance.AddHander(EEventType.LevelAgain, delegate(EEventType eventId, object p1, object p2)
        {
            HandleLevelAgain(p1);
        });
    }

    private void HandleLevelAgain(object p1)
    {
        // Only a true payload restarts the level; false is ignored. Loading progress is reset to
        // zero and the loading window is shown before the coroutine starts polling.
        if ((bool)p1)
        {
            LoadingState.m_progressValue = 0;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.loading_ui_window, RessType.RT_LoadingUI, true); //loading,UI 
            StartCoroutine(LevelAgainCoroutine());
        }
    }

    private IEnumerator LevelAgainCoroutine()
    {
        // Polls about once per frame until the loading window reports done, then restores the
        // camera's position, its rotation and a 60 degree field of view before tearing down and
        // entering again.
        while (!HandleLoadingWindow.m_inLoadingDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        //这里重置CameraShake 参数相关
        Camera.main.gameObject.transform.localPosition = Vector3.zero;
        Camera.main.gameObject.transform.localEulerAngles = Vector3.zero;
        Camera.main.fieldOfView = 60f;
        // LevelAgainLeave runs the base teardown and GameAgainLeave, which zeroes the boss and
        // monster totals that CalulateMonsterNum would otherwise add to during the next Enter.
        LevelAgainLeave();
        Enter();
    }
    
    
    public override void Enter()
    {
        // The height comes from constant 20017 and is overridden to 0.2 while real-time PVP is
        // active. RealTimePVPSys.Instance is null-checked before it is used here.
        m_checkHeight = ConstantsData.GetValue(20017);
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            m_checkHeight = 0.2f;
        }
        
        TortaDorTools.LogCampTime("Load Game Lv");
        // Other systems start their init before the game type is chosen, and EnterCheck later
        // waits for m_initSysDone before calling InitGameData.
        GameRoot.Instance.InitOhterSys();//先初始化

        ChoseGameType();

        TortaDorTools.LogCampTime("game enter");
        m_currentGame.Enter();
        TortaDorTools.LogCampTime("game enter");

        // Enter returns at once. The rest of setup, including base.Enter, happens in the
        // EnterCheck coroutine, which is started by name.
        StartCoroutine("EnterCheck");

    }
    
    // 根据当前的副本关卡状态构造合适的GameType
    void ChoseGameType()
    {
        // The setter stores the map's type, but the switch reads it back through the getter. While
        // GameRoot's current state is PVPState, it therefore sees TYPE_PVP, which matches no case.
        m_currentGameType = ((GameType)(LoadingState.m_reqmap.m_GameType));
        switch (m_currentGameType)
        {
            case GameType.TYPE_WorldBoss:
                m_currentGame = m_worldbossGame;
                break;
            case GameType.TYPE_TeamFuBen:
                m_currentGame = m_teamFubenGame;
                break;
            case GameType.TYPE_Snatch:
                m_currentGame = m_snatchGame;
                break;
            case GameType.TYPE_GuildKillBoss:
                m_currentGame = m_guildKillBossGame;
                break;
            case GameType.TYPE_GuildDestroy:
                m_currentGame = m_guildDestoryGame;
                break;
            case GameType.TYPE_GuildAttackCity:
                m_currentGame = m_guildAttCityGame;
                break;
            case GameType.TYPE_Guard:
                m_currentGame = m_guardGame;
                break;
            case GameType.TYPE_Expedition:
                m_currentGame = m_exceptionGame;
                break;
            case GameType.TYPE_Defend:
                m_currentGame = m_defendGame;
                break;
            case GameType.TYPE_CutScene:
                m_currentGame = m_cutsceneGame;
                break;
            case GameType.TYPE_Convoy:
                m_currentGame = m_convoyGame;
                break;
            case GameType.TYPE_Blood:
                m_currentGame = m_bloodGame;
                break;
            case GameType.TYPE_BeautyGirl1:
                m_currentGame = m_beautyGirl1Game;
                break;
            case GameType.TYPE_BeautyGirl2:
                m_currentGame = m_beautyGirl2Game;
                break;
            case GameType.TYPE_ActivityGold:
                m_currentGame = m_activityGoldGame;
                break;
            case GameType.TYPE_ActivityExp:
                m_currentGame = m_activityExpGame;
                break;
            case GameType.TYPE_GuildWarAttackCity:
                m_currentGame = m_guildwarAttackCity;
                break;
            case GameType.TYPE_GuildWarBattle:
                m_currentGame = m_guildwarBattle;
                break;
            case GameType.TYPE_YunBiao:
                m_currentGame = m_yunbiaoGame;
                break;
            case GameType.TYPE_Tower:
                m_currentGame = m_towerGame;
                break;
            case GameType.TYPE_RTPVP:
                m_currentGame = m_rtpvpGame;
                break;
            case GameType.TYPE_PveTeam:
                m_currentGame = m_pveTeamGame;
                break;
            case GameType.TYPE_TigerVsDragon:
                m_currentGame = m_tigerVsDragonGame;
                break;
            // An unmatched type leaves m_currentGame as it was, which after Leave is a plain
            // CBaseGameType.
            default:
                break;
        }
        
    }
    
    private IEnumerator EnterCheck()
    {
        // Each wait lasts one frame's deltaTime, so these loops check roughly once per frame.
        while (!GameRoot.Instance.m_initSysDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        // Game data is set up once systems are ready and before the camera and scene objects are
        // awaited.
        m_currentGame.InitGameData();

        while (GameObject.Find("MainCameraGB") == null)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        // The flag is cleared before InitGameScene starts, and that coroutine sets it on both its
        // early exit and its normal end.
        m_initGameSceneDone = false;
        StartCoroutine(InitGameScene());
        while (!m_initGameSceneDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        // Progress moves to 0.9 here and to 1.0 just before base.Enter.
        LoadingState.m_progressValue = 0.9f;

        TortaDorTools.LogCampTime("Init UI");
        CPreloadSys.Instance.InitUI();
        TortaDorTools.LogCampTime("Init UI");
        
        yield return new WaitForSeconds(Time.deltaTime);
        
        // 初始化完成后需要的计算信息
        CalulateMonsterNum();

        // Switches to the battle frame rate; GameAgainLeave restores ms_uiFPS on leaving.
        Application.targetFrameRate = GameRoot.ms_gameFPS;

        GameObject cameraGameobject = GameObject.FindGameObjectWithTag("MainCamera");

        // GetComponentInChildren also checks the tagged object itself, and a null result skips the
        // rendering path change.
        Camera cameraComponent = cameraGameobject.GetComponentInChildren<Camera>();

        //-------for the battle effect---------
        if(cameraComponent != null )
        {
            cameraComponent.renderingPath = RenderingPath.Forward;
        }

        LoadingState.m_progressValue = 1.0f;
        
        // base.Enter runs only at the end of this coroutine, after UI init and monster counting.
        base.Enter();
    }

    private IEnumerator InitGameScene()
    {
        tools.MapData.ReqMap map = LoadingState.m_reqmap;
        // With no request or item list, preloading and the game type's scene init are skipped, but
        // the flag is still set so EnterCheck goes on.
        if (map == null || map.m_mapItemList == null)
        {
            m_initGameSceneDone = true;
            yield break;
        }
        CPreloadSys.Instance.PreLoadGameScene();
        while (!CPreloadSys.Instance.m_preloadDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        TortaDorTools.LogCampTime("Init GameScene");
        m_currentGame.InitGameScene();
		TortaDorTools.LogCampTime("Init GameScene");

        // InitGameOver is scheduled at least one wait later while the flag is set now, so
        // EnterCheck may resume before InitGameOver runs.
        StartCoroutine(InitGameSceneOver());
        m_initGameSceneDone = true;
    }

    private IEnumerator InitGameSceneOver()
    {
        yield return new WaitForSeconds(Time.deltaTime);

        m_currentGame.InitGameOver();
    }

    /// <summary>
    /// A null LoadingState.m_reqmap or m_mapItemList counts no monsters.
    /// </summary>
    void CalulateMonsterNum()
    {
        // 计算怪物数量
        tools.MapData.ReqMap map = LoadingState.m_reqmap;
        // Counts placements per id across monster, exceptional-monster and NPC points. For
        // example, items id 5 monster, id 5 monster and id 9 NPC give {5:2, 9:1}. Only PT_Monster
        // points add to the totals, so that example adds 2 to the monster total, plus a boss for
        // each one whose quality is at least BOSS_MIN_QUALITY. The totals are added to, not reset,
        // here.
        Dictionary<int, int> list = new Dictionary<int, int>();
        for (int i = 0; map != null && map.m_mapItemList != null && i < map.m_mapItemList.Count; i++)
        {
            tools.MapData.ReqMapItem item = map.m_mapItemList[i];
            if (item.m_pointType == (int)PointType.PT_Monster
                || item.m_pointType == (int)PointType.PT_ExcptionalMonster
                || item.m_pointType == (int)PointType.PT_NPC)
            {
                if (list.ContainsKey(item.m_id))
                {
                    list[item.m_id] = list[item.m_id] + 1;
                } else
                {
                    list.Add(item.m_id, 1);
                }
                if (item.m_pointType == (int)PointType.PT_Monster)
                {
                    MonsterData monsterData = new MonsterData(item.m_id, item.m_level, item, 1);
                    if (monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
                        m_curBossTotalNum++;
                    m_curMonsterTotalNum++;
                }
            
            }

        }

        // The per-id counts go to CFuBenSys even when empty, for example with no map.
        GameRoot.GetGameSystem<CFuBenSys>().setMonsterList(list);
    }

    public static GameType GetGameType()
    {
       
        // PVPState overrides whatever the setter stored and returns TYPE_PVP.
        if(GameRoot.Instance.GetCurStateType() ==  EGameStateType.PVPState)
        {
            return GameType.TYPE_PVP;
        }

        return _m_currentGameType;
    }

    private static GameType _m_currentGameType;
    public static GameType m_currentGameType
    {
        get
        {
            return GetGameType();
        }
        set
        {
            _m_currentGameType = value;

        }
    }

    /// <summary>
    /// Teardown shared by Leave and LevelAgainLeave. It zeroes the static totals, restores the UI
    /// frame rate and lets the active game type leave.
    /// </summary>
    void GameAgainLeave()
    {
        m_curBossTotalNum = 0;
        m_curMonsterTotalNum = 0;
        Application.targetFrameRate = GameRoot.ms_uiFPS;
        m_currentGame.Leave();
    }

    public override void Leave()
    {
        // The base teardown runs first, then the game type leaves, and fight info, combos and
        // real-time PVP data are reset afterwards.
        base.Leave();

        GameAgainLeave();
        
        if (CFightInfoSys.Instance != null)
        {
            CFightInfoSys.Instance.ResetWhenLeaveGameState();
        }

        CComboMgr.RemoveOtherCombo();
        RealTimePVPSys.Instance.ResetData();
        // A fresh base game replaces the one just left, so m_state and GameUpdate no longer reach
        // it.
        m_currentGame = new CBaseGameType();
    }

    protected override void LevelAgainLeave()
    {
        base.LevelAgainLeave();
        GameAgainLeave();
    }
     
    void TriggerNewPlayerGuideMonsterDistance()
    {
        
        // Called on every GameUpdate. It does nothing outside Level_Normal, when the guide does
        // not need a MonsterDistance trigger, or when the target data, the player or the player's
        // transform is missing.
        if (GetLevelStateType() != ELevelStateType.Level_Normal)
        {
            return;
        }
        
        if (!NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.MonsterDistance))
        {
            return;
        }
        
        var dic = GameTargetManager.CreateInstance().m_playerData;
        if (NullUtil.IsNull(dic))
        {
            return;
        }
        
        var player = CPlayer.GetSelf().m_player;
        if (NullUtil.IsNull(player))
        {
            return;
        }
        
        
        Transform selfTransform = player.transform;
        if (NullUtil.IsNull(selfTransform))
        {
            return;
        }

        // Distances from the player are grouped by monster quality. For example, two quality-1
        // monsters at 3 and 7 units and one quality-4 monster at 10 give {1:[3,7], 4:[10]}.
        Dictionary<int, List<float>> dicDistance = new Dictionary<int, List<float>>();

        foreach (var item in dic)
        {
            GameTargerData data = item.Value;
            if (data.m_creature.type == PointType.PT_Monster)
            {
                Transform target = data.m_creature.transform;
                float distance = Vector3.Distance(target.position, selfTransform.position);
                {
                    MonsterData monsterData = data.m_creature.m_creatureData as MonsterData;
                    List<float> listMonster = null;
                    if (!dicDistance.ContainsKey(monsterData.m_quality))
                    {
                        listMonster = new List<float>();
                        dicDistance.Add(monsterData.m_quality, listMonster);
                    }
                    else
                    {
                        listMonster = dicDistance[monsterData.m_quality];
                    }
                    
                    listMonster.Add(distance);
                }
            }
        }
        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.MonsterDistance, dicDistance);
    }

    public override void GameUpdate()
    {
        base.GameUpdate();
        TriggerNewPlayerGuideMonsterDistance();
        // The base update runs first, then the guide check, then the active game type's update.
        m_currentGame.GameUpate();
    }

    public override EGameStateType GetStateType()
    {
        return EGameStateType.GameState;
    }
    
    /// <summary>
    /// 检查当前副本类型是否处于天梯赛阶段的副本。
    /// </summary>
    /// <returns></returns>
    public static bool IsLadderTournamentState()
    {
        // The null check comes first, so RealTimePVPSys.Instance is never dereferenced when it is
        // absent. Under PVPState, GetGameType returns TYPE_PVP, so this returns false there.
        return RealTimePVPSys.Instance != null
               && GetGameType() == GameType.TYPE_RTPVP
               && RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_TianTi;
    }        
}
