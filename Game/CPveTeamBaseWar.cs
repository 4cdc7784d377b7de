/*
 * Runs one team PVE battle session for a task id, and subclasses override the virtual hooks for
 * revives, scoring and bosses. Init loads the map data and revive allowance and starts listening
 * for the start notify; Enter then loads the scene, registers the death, revive, weapon-swap and
 * result handlers, opens the battle UI and resets the player, camera and teammate list. The static
 * m_index links a start notify to the later result notify. Leave undoes the scene, UI and fog
 * changes, while Clear only resets the state and windows without unloading anything.
 */
using System;
using System.Collections.Generic;
using tortador;
using tools;
using MapData = tools.MapData;
using zenrelin;
using UnityEngine;
using UnityStandardAssets.ImageEffects;


public class CPveTeamBaseWar 
{
    private const string M_SCENE_ROOT_NAME = "PveTeamRoot";

    //---------------------------------------------
    //map
    protected MapData.ReqMap m_reqMap = null;
    /// <summary>
    /// Cleared before InitReqMapItem fills it by ref, so a repeated Init does not keep points from
    /// an earlier map.
    /// </summary>
    protected Dictionary<PointType, List<MapData.ReqMapItem>> m_reqMapItemDic = new Dictionary<PointType, List<MapData.ReqMapItem>>();
    protected ResPveTeamMap m_pveTeamMap;

    /// <summary>
    /// Initialised in Enter and cleared in Leave, which ties its tracked resources to one scene
    /// visit.
    /// </summary>
    private CResourceClearTool m_ressClearTool = new CResourceClearTool();

    //---------------------------------------------
    //data
    public bool m_running;
    /// <summary>
    /// m_running is cleared by the first result notify so the result is handled once; m_inWarScene
    /// stays true until Leave or Clear.
    /// </summary>
    public bool m_inWarScene;

    public long m_warStartTime { get; private set; }
    /// <summary>
    /// Read from constants in Init; m_leftReviveTimes is this total minus the revives reported by
    /// the start notify, and each successful revive lowers it by one.
    /// </summary>
    protected int m_totalReviveTimes;
    public int m_leftReviveTimes { get; private set; }

    /// <summary>
    /// Reset to false in Enter and flipped on every ChangeWeaponEnd event. When it is true at war
    /// end, the main weapon set is restored.
    /// </summary>
    private bool m_isSecondWeapon;
    private GlobalFog m_fog;

    /// <summary>
    /// Static, so every instance shares it. -1 means unset; the first start notify fills it, and
    /// Leave and Clear reset it.
    /// </summary>
    private static int _m_index = -1;
    public static int m_index
    {
        get
        {
            return _m_index;
        }
        private set
        {
            _m_index = value;
        }
    }

    /// <summary>
    /// Set only by the reback event and cleared only in Init.
    /// </summary>
    public bool m_isRebackToWar { get; private set; }

    protected List<CMemberData> m_memberDataList = new List<CMemberData>();

    /// <summary>
    /// One teammate's entry: the fixed member info plus the latest synced state. m_hpRate starts at
    /// 1.0 until SyncData copies the synced hp.
    /// </summary>
    public class CMemberData
    {
        public TeamPVEMember m_data;
        public TeamPVEPersonMember m_syncData;
        public int m_stat;
        public float m_hpRate = 1.0f;

        public CMemberData(TeamPVEMember member)
        {
            m_data = member;
            m_syncData = new TeamPVEPersonMember();
        }
        public void SyncData(TeamPVEPersonMember syncData)
        {
            m_syncData = syncData;
            m_hpRate = m_syncData.hp;
            m_stat = m_syncData.status;
        }
    }
    

    /// <summary>
    /// Must run before Enter and Leave, which both use m_reqMap and m_pveTeamMap. Each call
    /// registers the handlers again.
    /// </summary>
    public virtual void Init(int taskID)
    {
        m_running = false;
        m_inWarScene = false;
        m_isRebackToWar = false;

        //获取团队地图信息
        m_pveTeamMap = (ResPveTeamMap)ResourceSys.Instance.GetEntry<ResPveTeamMapList>(taskID);
        m_reqMap = LoadingState.GetReqMap(m_pveTeamMap.map);

        //恢复动态地图信息
        m_reqMapItemDic.Clear();
        GameState.instance.m_currentGame.m_gameTool.InitReqMapItem(m_reqMap, ref m_reqMapItemDic);

        //初始化数据
        m_totalReviveTimes = (int)ConstantsData.GetValue(EnumConstantName.TEAM_PVE_REVIVE_TIMES_);


        //个人处理service notify
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_TASK_START_NOTIFY, (SCPackage msg) =>
        {
            HandleLeaderStartNotify(msg.body.teamPVETaskStartNotify);
        });

        EventSys.Instance.AddHander(EEventType.PveTeamSys_RebackWar, (eventid, o1, o2) =>
            {
                m_isRebackToWar = true;
                HandleLeaderStartNotify((SCTeamPVETaskStartNotify)o1);
            }
        );
    }
    /// <summary>
    /// Requests the scene bundle, then loads the same scene name additively so the battle map sits
    /// beside the current scene.
    /// </summary>
    public virtual void Enter()
    {
        //加载地图
        CSceneRessLoadSys.Instance.LoadSceneAB(LoadingState.GetSceneName(m_reqMap.m_sceneName));
        Application.LoadLevelAdditive(LoadingState.GetSceneName(m_reqMap.m_sceneName));

        m_running = true;
        m_inWarScene = true;

        m_ressClearTool.Init();

        // These handlers are added on every Enter, so they live as long as EventSys keeps them.
        EventSys.Instance.AddHander(EEventType.PlayerDie, (eventid,o1,o2) =>
            {
                HandleSelfDie();
            }
        );

        EventSys.Instance.AddHander(EEventType.PveTeamSys_ReviveManually, (eventid, o1, o2) =>
        {
            HandleRevive(false);
        }
        );
        EventSys.Instance.AddHander(EEventType.PveTeamSys_ReviveAutomatically, (eventid, o1, o2) =>
        {
            HandleRevive(true);
        }
        );
        EventSys.Instance.AddHander(EEventType.ChangeWeaponEnd, (eventid, o1, o2) =>
        {
            m_isSecondWeapon = !m_isSecondWeapon;
        }
        );
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_TASK_RESULT_NOTIFY, (SCPackage msg) =>
        {
            HandleWarOver(msg.body.teamPVETaskResultNotify);
        });

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_fuben_ui_window, true, (int)m_pveTeamMap.stagetype, "");
        
        EventSys.Instance.AddEventNow(EEventType.RecoveryExtraJostickTrans, null, null);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_HandeJoyStickStat, true, true);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ClearCD, null, null);
        m_isSecondWeapon = false;
        // Restores the speed bonus and mount follow mode, reinitialises the player's data with
        // full HP and cleared buffs, then raises BuffPlayerInit.
        ResetSelfState(false);
        
        InitCamera();
        InitMemberDataList();

        CPlayer player = PveTeamSys.Instance.GetPlayer();
        // GetPlayer is used here without a null check, unlike in ResetSelfState.
        CAutoFocusTarget.m_playerTarget.Add(player.gameObject);
    }

    private void ResetSelfState(bool isLeave)
    {
        //体积调整
        CPlayer player = PveTeamSys.Instance.GetPlayer();
        if (player != null) player.m_speedBonus = 1;
        MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_PveTeam);

        //数据重置
        CPlayer.GetSelf().InitData();
        // Runs after InitData so that HP is filled from the refreshed maximum.
        CPlayer.GetSelf().m_currentHP = (long)CPlayer.GetSelf().m_maxHP.m_totalValue;
        CPlayer.GetSelf().m_player.ClearCurrentBuff();

        EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, true);
    }
    private void InitCamera()
    {
        // Map camera values are used only when present, and the Z rotation is forced to 0.
        // CameraDirectMove then applies them.
        if (m_reqMap != null)
        {
            if (m_reqMap.m_CameraPosition != null)
            {
                FollowCamera.m_CameraPosition = new Vector3(m_reqMap.m_CameraPosition.x, m_reqMap.m_CameraPosition.y, m_reqMap.m_CameraPosition.z);
            }
            if (m_reqMap.m_CameraEulerAngles != null)
            {
                FollowCamera.m_CameraEulerAngles = new Vector3(m_reqMap.m_CameraEulerAngles.x, m_reqMap.m_CameraEulerAngles.y, 0);
            }
        }
        

        EventSys.Instance.AddEventNow(EEventType.CameraDirectMove, null, null);

        GameObject mainCamera = GameObject.Find("MainCameraGB");
        if(mainCamera != null)
        {
            // The GlobalFog under MainCameraGB is kept so Leave can turn it back on after it is
            // disabled here.
            m_fog = mainCamera.GetComponentInChildren<GlobalFog>();
        }

        if (m_fog != null)
        {
            m_fog.enabled = false;
        }
    }
    private void InitMemberDataList()
    {
        m_memberDataList.Clear();
        for (int i = 0; i < PveTeamDataMgr.Instance.MyTeamInfo.members.Count; i++)
        {
            // Skips the local player's own RID, so the list holds only teammates.
            if(PveTeamDataMgr.Instance.MyTeamInfo.members[i].rid != CAccMgr.Instance.RID)
            m_memberDataList.Add(new CMemberData(PveTeamDataMgr.Instance.MyTeamInfo.members[i]));
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Leave()
    {
        // Reset so the next battle's first start notify sets the index again.
        m_index = -1;

        //还原相机
        if(m_fog != null)
        {
            m_fog.enabled = true;
        }
        m_fog = null;

        //体积调整
        ResetSelfState(true);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_fuben_ui_window, false, 0, "");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_revive_ui_window, RessType.RT_FightWindow, false, 0, "");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "");

        // Removes the root object named PveTeamRoot. m_running is left as it is; HandleWarOver
        // clears it.
        GameObject gb = GameObject.Find(M_SCENE_ROOT_NAME);
        if (gb != null)
        {
            GameObject.Destroy(gb);
        }

        //卸载地图
        m_inWarScene = false;
        m_ressClearTool.Clear();

        // Uses the scene name from Init, so Leave needs Init to have run first.
        CSceneRessLoadSys.Instance.UnloadSceneAB(LoadingState.GetSceneName(m_reqMap.m_sceneName));

        Resources.UnloadUnusedAssets();
        GC.Collect();

        GameRoot.RemoveHandle(this);


        EventSys.Instance.AddEventNow(EEventType.MoveCamera, "", false);

        GameTargetManager.CreateInstance().ClearMonster();
    }

    /// <summary>
    /// 完全清除不能再跳回来的信息
    /// </summary>
    public void Clear()
    {
        // Resets the flags, index and windows but leaves the loaded scene, fog and resources
        // untouched.
        m_index = -1;

        m_running = false;
        m_inWarScene = false;

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_fuben_ui_window, false, 0, "");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_revive_ui_window, RessType.RT_FightWindow, false, 0, "");

        GameRoot.RemoveHandle(this);
    }

    #region 消息回调
    protected virtual void HandleLeaderStartNotify(SCTeamPVETaskStartNotify info)
    {
        // Example: a total of 3 with info.revive 1 leaves 2 revives.
        m_leftReviveTimes = m_totalReviveTimes - info.revive;
        m_warStartTime = info.stime;
        // Only the first notify after a reset sets the index; later ones, including a reback, keep
        // it.
        if(m_index == -1)
        {
            m_index = info.idx;
        }
    }

    protected virtual void HandleSelfDie()
    {
        // Puts the remaining revive count in the UI data pool before the revive window opens, so
        // the window can read it.
        UITempDataPool.InsetData(EnumUITempData.ETD_PveTeamLeftRevivesTimes, m_leftReviveTimes);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_revive_ui_window, RessType.RT_FightWindow, true, 0, "");
    }

    protected virtual void HandleRevive(bool free)
    {

    }

    protected virtual void HandleSelfReviveSuccess()
    {
        CPlayer player = PveTeamSys.Instance.GetPlayer();
        if (player != null) player.m_speedBonus = 1;
        MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_PveTeam);
        // Each success lowers the count here by one, and the next start notify overwrites it.
        m_leftReviveTimes -= 1;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
        
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_revive_ui_window, RessType.RT_FightWindow, false, 0, "");
        EventSys.Instance.AddEventNow(EEventType.PlayerResurrect, null, null);
    }

    protected virtual void HandleWarBegin()
    {
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
    }

    protected virtual void HandleWarOver(SCTeamPVETaskResultNotify result)
    {
        // Handles only the first result notify, because m_running is cleared straight away.
        if(m_running)
        {
            m_running = false;

            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete);

            PveTeamTaskData.Instance.SetCurrentResult(result.result);

            if (CPlayer.GetSelf().m_player != null) CPlayer.GetSelf().m_player.ClearCurrentBuff();

            if(m_isSecondWeapon)
            {
                CBuffSys.Instance.HandleWeaponTypeBuff(EquipSys.Instance.GetCurMainWeaponSet(), PveTeamSys.Instance.GetPlayer());
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_ClearCD, null, null);
                EventSys.Instance.AddEventNow(EEventType.ChangeWeaponBtnBg, 0, null);
                // ChangeWeaponEnd is the same event whose Enter handler flips m_isSecondWeapon.
                EventSys.Instance.AddEventNow(EEventType.ChangeWeaponEnd, CAccMgr.Instance.RID, null);
                
            }

            TimerSys.Instance.AddTimerEventByLeftTime( () =>
                {
                    // Runs 2 seconds later. If Leave runs before then, m_index becomes -1 and a
                    // result with another idx does not open the result window.
                    if( CPveTeamRuningMap.Instance.CheckInWarMap() && result.idx == m_index )
                    {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_result_ui_window, RessType.RT_FightWindow, true, 0, "");
                            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_WarEnd, null, null);
                    }
                },
                2.0f
            );
        }
    }
    #endregion

    protected void UpdateMembersState()
    {
        // Sends the live teammate list to listeners, not a copy.
        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_SyncTeammates, m_memberDataList, null);
    }

    //-------------------------------------------------------------------------------------
    public virtual string GetScoreStr()
    {
        return "";
    }

    public virtual bool CheckisBoos(int rid)
    {
        return false;
    }

    //多BOSS
    public virtual int GetBossNum()
    {
        return 1;
    }

    public virtual string GetBossName()
    {
        return "";
    }

    public virtual string GetOwnScore()
    {
        return "";
    }

    public virtual long GetCurrentBossHP()
    {
        return 0;
    }

    public virtual int GetTotalScore()
    {
        return 0;
    }

    //-------------------------------------------------------------------------------------

}
