/*
 * Runs a two-player team dungeon level. It collects monster spawn and reward points from the
 * loaded map, places the local player and, when a friend is in the room, a friend avatar, then
 * waits until both have finished entering before playing the walk-to-portal sequence. Control
 * moves mostly through EventSys handlers registered in AddEvtHander and through TimerSys callbacks
 * that re-arm themselves, such as the 1-second and 0.5-second polls that retry while the level is
 * paused or loading is unfinished. Monsters spawn one every 0.2 seconds, and the next batch is
 * queued once four or fewer remain. Reward boxes are keyed by pass number, so each pass registers
 * at most one box.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
using tools.MapData;



public class CTeamfubenGameType : CBaseGameType
{
    public Transform m_playerTrans;
    /// <summary>
    /// Avatar spawned for the teammate. It is null when there is no friend, when the friend failed
    /// to finish entering, after data init and after Leave.
    /// </summary>
    public Transform m_friendTrans;
    /// <summary>
    /// Set once the friend's entry is resolved, whether it arrived or failed. FriendInsceneOver
    /// acts only while this is false, and CheckFriendInsceneOver sends a timeout request if it is
    /// still false.
    /// </summary>
    public bool m_friendInsceneOver = false;
    /// <summary>
    /// Copies of the map's PT_Monster points, reused round-robin through GetBornPosIndex.
    /// </summary>
    private List<ReqMapItem> m_teamFuBenMonsterBornPos = new List<ReqMapItem>();
    private List<ReqMapItem> m_teamFuBenRewardPos = new List<ReqMapItem>();
    /// <summary>
    /// Positions of PT_PlayBack points in map order. Index 0 is the local player's walk-in start,
    /// and ShowGoToSceneAnimal needs at least two entries.
    /// </summary>
    private List<Vector3> m_playerInScenePos = new List<Vector3>();
    /// <summary>
    /// Cursor into m_teamFuBenMonsterBornPos. It is advanced before use, so with two or more points
    /// the first monster spawned uses index 1.
    /// </summary>
    private int m_curUsePosIndex = 0;
    
    /// <summary>
    /// Reward box transform per pass number, so a box for a given pass is placed only once.
    /// </summary>
    Dictionary<int, Transform> m_rewardBoxDic = new Dictionary<int, Transform>();
    /// <summary>
    /// Reset to 1 on data init and incremented each time a box-open event is raised.
    /// </summary>
    int m_rewardBoxNum = 1;
    /// <summary>
    /// Box registered most recently; DelayShowBoxOpenAnimal reports this one as broken.
    /// </summary>
    Transform m_rewardBoxTrans;


    /// <summary>
    /// Registers the team-dungeon events after the base handlers. Each lambda casts its payload, so
    /// senders must pass a bool for FriendInSceneOver and GamePause, a Transform for
    /// TeamFubenRewardBoxDie and an int for TeamFubenSetLayer.
    /// </summary>
    protected override void AddEvtHander()
    {

        base.AddEvtHander();
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FriendInSceneOver, (EEventType eventId, object p1, object p2) =>
        {
            FriendInsceneOver((bool)p1);
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFuBenPassAnimal, (EEventType eventId, object p1, object p2) =>
        {
            HandleTeamFubenPassAnimal();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenRewardBoxInScene, (EEventType eventId, object p1, object p2) =>
        {
            ShowRewardBoxInScene();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenRewardBoxDie, (EEventType eventId, object p1, object p2) =>
        {
            CheckBoxDieForReward((Transform)p1);
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenFriendLoadOver, (EEventType eventId, object p1, object p2) =>
        {
            FriendInScene();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenGameBegin, (EEventType eventId, object p1, object p2) =>
        {
            GameFightNow();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenGoNextPass, (EEventType eventId, object p1, object p2) =>
        {
            // Advancing the pass resets the batch to 1 and re-arms m_ApearNext and
            // m_FinishLoading, so HandleAppearNext spawns the new pass's first batch. The
            // limit-time UI is re-sent with the current m_levelLimitTime.
            GameRoot.GetGameSystem<CTeamFuBenSys>().SetCurrentPass(m_state.pass + 1);
            setCurrentState(1, m_state.pass + 1);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)CBaseGameType.m_levelLimitTime, 0);
            m_ApearNext = true;
            m_FinishLoading = true;
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenSetLayer, (EEventType eventId, object p1, object p2) =>
        {
            // Jumps straight to the given pass at batch 1 without touching the spawn flags.
            setCurrentState(1, (int)p1);
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.NetReconnectSuccess, (EEventType eventId, object p1, object p2) =>
        {
            HandleNetReconnectSuccess();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GamePause, (EEventType eventId, object p1, object p2) =>
        {
            HandleGamePause(p1);
        });
    }

    /// <summary>
    /// Raises the unpause events synchronously, so the GamePause handler restores the pre-pause
    /// level state and the level timer resumes.
    /// </summary>
    private void HandleNetReconnectSuccess()
    {
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
    }

    /// <summary>
    /// A true payload pauses. A false payload restores GameState.m_lastLevelStateType, falling back
    /// to Level_Normal when that saved state was itself a pause, so unpausing does not leave the
    /// level in Level_Pause.
    /// </summary>
    private void HandleGamePause(object p1)
    {
        if ((bool)p1)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause);
        }
        else
        {
            if (GameState.m_lastLevelStateType != GameState.ELevelStateType.Level_Pause)
            {
                GameState.SetLevelStateType(GameState.m_lastLevelStateType);
            }
            else
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
            }
        }
    }

    protected override void InitGameTypeData()
    {
        // Clears the entry flags for both players and reloads the spawn and reward points from the
        // current map before any entry logic runs.
        base.InitGameTypeData();
        CBaseGameType.m_insceneOver = false;
        m_friendInsceneOver = false;
        m_friendTrans = null;
        SaveTeamFuBenMonsterBornPos();
        //这里默认用第一套牌
        if (CCardSys.Instance.m_cardTeamList.ContainsKey(1))
        {
            CCardSys.Instance.UpdateCurrentFightCard(CCardSys.Instance.m_cardTeamList[1]);
        }
    }
    /// <summary>
    /// Fires the box-broken event for the last registered box, which CheckBoxDieForReward turns
    /// into that pass's drop. It runs 2 seconds after ShowRewardBoxInScene.
    /// </summary>
    void DelayShowBoxOpenAnimal()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenRewardBoxDie, m_rewardBoxTrans);
        m_rewardBoxNum++;

    }

    /// <summary>
    /// Runs when the local player finishes entering. It marks m_insceneOver, shows the fight UI,
    /// puts the level in Level_MonsterStandBy and creates the pet and fabao. Without friend info it
    /// takes the solo polling path; with a friend it waits the delay read from ConstantsData before
    /// checking whether the friend has also arrived.
    /// </summary>
    protected override void InsceneOver()
    {
        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        eventSys.AddEvent(EEventType.UI_Msg_IfStopCameraMove, true);
        CBaseGameType.m_insceneOver = true;
        EquipData _getUseWeapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
        GameRoot.GetGameSystem<CFightInfoSys>().addUsedWeaponID(_getUseWeapon.m_tableData.set);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowPlayUIWindow, true);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.HideExtraJostickTrans);
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy);
        m_gameTool.InitPet();
        EventSys.Instance.AddEvent(EEventType.PetCreateSucess, null);
        m_gameTool.InitFaBao();
        if (GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo() == null)
        {
            HandleGoFightSelf();
        }
        else
        {
            float forceGoFightTime = ConstantsData.GetValue(250014);
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    CheckFriendInsceneOver();
                }, forceGoFightTime);
        }

    }

    /// <summary>
    /// Solo path. Every second it re-schedules itself while the level is paused; otherwise it calls
    /// FriendInScene, where the missing friend info leads straight to CheckPlayerIsInsceneOver.
    /// </summary>
    private void HandleGoFightSelf()
    {
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
            {
                HandleGoFightSelf();
            }
            else
            {
                FriendInScene();
            }

        }, 1);
    }

    /// <summary>
    /// Returns null instead of a list of breakables; reward boxes are created later by
    /// ShowRewardBoxInScene.
    /// </summary>
    protected override List<Transform> InitBroken()
    {
        return null;
    }

    /// <summary>
    /// Fires one second after scheduling and repeats while the level is paused. Once unpaused, a
    /// friend who has not finished entering triggers a timeout request to the server; otherwise
    /// nothing happens.
    /// </summary>
    void CheckFriendInsceneOver()
    {
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            //如果 m_friendInsceneOver == false  就告诉对方退出
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
            {
                CheckFriendInsceneOver();
            }
            else
            {
                if (!m_friendInsceneOver)
                {
                    GameRoot.GetGameSystem<CTeamFuBenSys>().SendFriendTimeOutReq();
                }
            }
        }, 1f);
    }

    /// <summary>
    /// Handles the friend's entry report. On failure (false), the avatar is removed from
    /// auto-targeting and the target manager, marked dead and hidden, and the room's load flag is
    /// cleared. It acts once per level, because m_friendInsceneOver is set at the end.
    /// </summary>
    private void FriendInsceneOver(bool isFriendOver)
    {
        if (m_friendInsceneOver == false)
        {
            if (isFriendOver == false)
            {
                if (m_friendTrans != null)
                {
                    CAutoFocusTarget.m_monsterTarget.Remove(m_friendTrans.gameObject);
                    CPlayerMonster cm = m_friendTrans.GetComponent<CPlayerMonster>();
                    GameTargetManager.CreateInstance().erase(cm.key);
                    cm.CreatureState = Creature.CreatureGameState.CGS_Death;
                    cm.gameObject.SetActive(false);
                }
                m_friendTrans = null;
                GameRoot.GetGameSystem<CTeamFuBenSys>().m_friendIsLoad = false;
            }
            // Called with needFriend false only to refill m_playerInScenePos. Its return value is
            // discarded, so m_friendTrans keeps the avatar made by FriendInScene.
            InitTeamFuBenCutSencePlayer(false);
            // For a friend that arrived, registers its head-bar data from the room member info
            // and, if a pet id is set, spawns the friend's pet attached to the avatar.
            if (m_friendTrans != null)
            {
                CPlayerMonster cm = m_friendTrans.GetComponent<CPlayerMonster>();
                TWorldRoomMember info = GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo();
                CFightInfoSys.CEnemyMonsterData _headData = new CFightInfoSys.CEnemyMonsterData();
                _headData.m_nameTrans = null;
                _headData.m_creature = cm;
                _headData.m_name = info.name;
                _headData.m_guildName = info.gname;
                _headData.m_VIPLevel = info.vip;
                _headData.m_titleID = info.title;
                // Only title_hide equal to 1 hides the title; any other value shows it.
                _headData.m_hideTitle = info.title_hide == 1 ? true : false;

                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AddPlayerMonsterHeadData, _headData);
                //防止重复刷新，正常情况不会出来　
                GameRoot.GetGameSystem<CTeamFuBenSys>().m_friendIsLoad = true;
                if (CTeamFuBenSys.Instance.m_friendPetID != 0)
                {
                    m_gameTool.InitPet(CTeamFuBenSys.Instance.m_friendPetID, CTeamFuBenSys.Instance.m_friendPetStarLevel,
                        m_friendTrans.gameObject, info.rid, CTeamFuBenSys.Instance.m_friendPetName, info.name
                        , 1, CTeamFuBenSys.Instance.m_petEquiped);
                }


            }
            m_friendInsceneOver = true;
            // Starts the poll that waits for the local player and the network load before the
            // walk-in animation plays.
            CheckPlayerIsInsceneOver();
        }
    }

    /// <summary>
    /// Spawns the friend avatar in the CGS_InScene state and then waits for the FriendInSceneOver
    /// event. If no avatar was made (no friend info, or a negative weapon id), it goes straight to
    /// waiting for the local player.
    /// </summary>
    private void FriendInScene()
    {
        m_friendTrans = InitTeamFuBenCutSencePlayer();
        if (m_friendTrans != null)
        {
            CPlayerMonster cm = m_friendTrans.GetComponent<CPlayerMonster>();
            cm.CreatureState = Creature.CreatureGameState.CGS_InScene;
            CDebug.LogError("FriendInScene:wait friend in scene over");
        }
        else
        {
            CheckPlayerIsInsceneOver();
            CDebug.LogError("FriendInScene:CheckPlayerIsInsceneOverr");
        }
    }

    /// <summary>
    /// Switches the sync state to GoToFight and plays the walk to the portals: the player walks
    /// from the first playback point to portal 0, and the friend from its current position to
    /// portal 1. Both walks are skipped unless there are at least two playback points and two
    /// portals; the camera drag and the one-second delayed pass-animation enable still happen.
    /// </summary>
    void ShowGoToSceneAnimal()
    {
        CTeamFuBenSys.Instance.ChangSyncState(CTeamFuBenSys.SyncGameState.GoToFight);
        List<CPortal> _portalList = GameRoot.GetGameSystem<CTeamFuBenSys>().GetPortal();
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_HideEasyJoyRoot, false);
        if (m_playerInScenePos.Count > 1 &&
            _portalList.Count > 1)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(
                EEventType.TeamFubenGoToScene, m_playerInScenePos[0], _portalList[0].transform.position);
            if (m_friendTrans != null)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(
                    EEventType.TeamFubenGoToScene_Friend, m_friendTrans.position, _portalList[1].transform.position);
            }
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.DragCamera, 4, -8f);
        TimerSys.Instance.AddTimerEventByLeftTime(EnablePassAnimal, 1);
    }

    private static void EnablePassAnimal()
    {
        GameRoot.GetGameSystem<CTeamFuBenSys>().SetCanShowPassAnimal(true);
    }

    /// <summary>
    /// Polls every 0.5 seconds until m_insceneOver is set and the network load has succeeded, then
    /// starts ShowGoToSceneAnimal. Nothing cancels the poll, so it repeats until both flags are
    /// true.
    /// </summary>
    void CheckPlayerIsInsceneOver()
    {
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if (m_insceneOver == false || CTeamFuBenSys.Instance.m_netLoadSuccess == false)
            {
                CheckPlayerIsInsceneOver();
            }
            else
            {
                ShowGoToSceneAnimal();
            }
        }, 0.5f);
    }

    /// <summary>
    /// Triggered by TeamFubenGameBegin. It starts the fight, then removes the friend's avatar from
    /// targeting, marks it dead and hides it.
    /// </summary>
    void GameFightNow()
    {
        StartFight();
        if (m_friendTrans != null)
        {
            CAutoFocusTarget.m_monsterTarget.Remove(m_friendTrans.gameObject);
            CPlayerMonster cm = m_friendTrans.GetComponent<CPlayerMonster>();
            GameTargetManager.CreateInstance().erase(cm.key);
            cm.CreatureState = Creature.CreatureGameState.CGS_Death;
            cm.gameObject.SetActive(false);
        }

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.InitFindWayByRecord);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 3, 0f);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.InterruptAutoAttack, false);
    }

    /// <summary>
    /// Arms the spawn flags, loads the time limit from the current activity and moves the level to
    /// Level_Normal. If the level is paused at that moment, only the saved pre-pause state becomes
    /// Level_Normal, so HandleGamePause lands there on unpause instead of the pause being
    /// overridden.
    /// </summary>
    private void StartFight()
    {
        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        Transform _transform = GameTargetManager.CreateInstance().GetPlayer().transform;

        m_finishload = true;
        m_ApearNext = true;
        m_FinishLoading = true;
        CBaseGameType.m_levelLimitTime = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().timelimit;
        eventSys.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)CBaseGameType.m_levelLimitTime, 0);

        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {

            GameState.m_lastLevelStateType = GameState.ELevelStateType.Level_Normal;
        }
        else
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
        }

        //合适的时候发送这个消息
        eventSys.AddEventNow(EEventType.BuffStart);
        eventSys.AddEventNow(EEventType.RecoveryExtraJostickTrans);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_HideEasyJoyRoot,true);
    }

    /// <summary>
    /// Batch spawning proceeds only in Level_Normal, so pause and standby hold it back.
    /// </summary>
    protected override bool CheckNeedUpdateCreateMonster()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal)
        {
            return true;
        }
        return false;
    }

    protected override void HandleAppearNext()
    {
        m_newBatch = true;
        m_ApearNext = false;//如果出现下一批怪物，就不出现下一批怪了。
        // Waits 1 second between batches, or 3 seconds for batch 1 of pass 1 so the first wave
        // follows the walk-in.
        float delayTime = 1f;
        if (m_state.batch == 1 && m_state.pass == 1)
        {
            delayTime = 3f;
        }
        // Flat batch key counting ten per pass; for example, pass 2 batch 3 gives (2 - 1) * 10 +
        // (3 - 1) = 12.
        int totalBatch = (m_state.pass - 1) * 10 + (m_state.batch - 1);
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            ResHuanJingAward _huanjingData = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurHuanJingAwardInfo();
            List<ReqMapItem> _tempData = GenerateTeamFuBenOneBatchData(totalBatch);
            DelayApearSingleTeamFuBenMonster(_huanjingData, _tempData, 0);
        }, delayTime);
    }

    /// <summary>
    /// Spawns monster i of the batch, then schedules i + 1 after 0.2 seconds. Past the last monster
    /// it clears m_FinishLoading, which lets HandleFinishLoad queue the next batch. The chain stops
    /// without clearing that flag if the game leaves GameState or the team system asks to stop
    /// spawning.
    /// </summary>
    void DelayApearSingleTeamFuBenMonster(ResHuanJingAward curLevelInfo, List<ReqMapItem> sameBatchMonsterData, int i)
    {
        if (i >= sameBatchMonsterData.Count)
        {
            m_FinishLoading = false;
            return;
        }
        if (GameRoot.Instance.GetCurStateType() != EGameStateType.GameState || GameRoot.GetGameSystem<CTeamFuBenSys>().GetIsNeedStopGenerateMonster())
        {
            return;
        }
        MonsterData _monsterData = new MonsterData(sameBatchMonsterData[i].m_id,
                curLevelInfo.level, sameBatchMonsterData[i], CTeamFuBenSys.Instance.GetCurActivityInfo().IDmainlandDifficulty);
        m_gameTool.InitMonsterCommom(_monsterData, sameBatchMonsterData[i], false, i, PVPTeam.self);

        GameRoot.GetGameSystem<CFightInfoSys>().addMonsterBornNum(1);
        // Copied into a local so the closure captures this index value.
        int _ii = i + 1;
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            DelayApearSingleTeamFuBenMonster(curLevelInfo, sameBatchMonsterData, _ii);
        }, 0.2f);
    }

    /// <summary>
    /// Once a batch has finished spawning, four or fewer PT_Monster remain and peerless time is
    /// off, this advances to the next batch and re-arms spawning. Nothing happens once the level is
    /// complete or batch has reached MaxBatch (with MaxBatch 5, batch 5 stays); moving to the next
    /// pass comes from the TeamFubenGoNextPass event.
    /// </summary>
    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();
        if (m_FinishLoading == false && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 4 &&
            m_peerlessTime == false)
        {
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
            {
                return;
            }
            int passCount = GameRoot.GetGameSystem<CTeamFuBenSys>().MaxPass;
            int batchCount = GameRoot.GetGameSystem<CTeamFuBenSys>().MaxBatch;
            if (m_state.batch < batchCount)
            {
                setCurrentState(m_state.batch + 1, m_state.pass);
                m_ApearNext = true;
                m_FinishLoading = true;
            }
        }
    }


    /// <summary>
    /// Clears the boxes and point lists, then stores each PT_Monster and PT_TeamReward item of the
    /// loaded map through TortaDorTools.CopyReqMapItem. Other point types are ignored.
    /// </summary>
    public void SaveTeamFuBenMonsterBornPos()
    {
        m_teamFuBenMonsterBornPos.Clear();
        m_teamFuBenRewardPos.Clear();
        m_rewardBoxDic.Clear();
        m_rewardBoxNum = 1;
        ReqMap _playBackData = LoadingState.m_reqmap;
        for (int i = 0; i < _playBackData.m_mapItemList.Count; i++)
        {
            ReqMapItem _monsterPointData = _playBackData.m_mapItemList[i];
            if (_monsterPointData.m_pointType == (int)PointType.PT_Monster)
            {
                m_teamFuBenMonsterBornPos.Add(TortaDorTools.CopyReqMapItem(_monsterPointData));
            }
            else if (_monsterPointData.m_pointType == (int)PointType.PT_TeamReward)
            {
                m_teamFuBenRewardPos.Add(TortaDorTools.CopyReqMapItem(_monsterPointData));
            }
        }
    }

    /// <summary>
    /// Advances the cursor before returning it and wraps to 0 past the last point. With 3 points
    /// and the cursor at 0, successive calls return 1, 2, 0, 1. The cursor carries over between
    /// batches and is not reset on init; with no points it returns 0.
    /// </summary>
    public int GetBornPosIndex()
    {
        m_curUsePosIndex++;
        if (m_curUsePosIndex > m_teamFuBenMonsterBornPos.Count - 1)
        {
            m_curUsePosIndex = 0;
        }
        return m_curUsePosIndex;
    }

    /// <summary>
    /// Builds one batch. Each monster id the team system lists for this key gets a copy of the next
    /// round-robin spawn point, offset by a single random r in [-1, 1] scaled per axis (x by 1, y
    /// by 0.8, z by 1.2). Reseeding with i * 1000 plus the current time gives each monster of the
    /// batch a different seed.
    /// </summary>
    public List<ReqMapItem> GenerateTeamFuBenOneBatchData(int batch)
    {
        List<ReqMapItem> retData = new List<ReqMapItem>();
        List<int> tmepMosterData = GameRoot.GetGameSystem<CTeamFuBenSys>().GetMosnterByBatch(batch);
        for (int i = 0; i < tmepMosterData.Count; i++)
        {
            int _xindex = GetBornPosIndex();
            ReqMapItem curMapItem = TortaDorTools.CopyReqMapItem(m_teamFuBenMonsterBornPos[_xindex]);
            Random.seed = i * 1000 + TimerSys.Instance.GetCurrentDateTime();
            float r = Random.Range(-1f, 1f);
            curMapItem.m_position.x += r * 1f;
            curMapItem.m_position.y += r * 0.8f;
            curMapItem.m_position.z += r * 1.2f;

            curMapItem.m_id = tmepMosterData[i];
            retData.Add(curMapItem);
        }
        return retData;
    }

    /// <summary>
    /// During the pass animation, sets every auto-focus target that has a CMonster to CGS_Death and
    /// clears its pending attacks; targets without CMonster are left as they are.
    /// </summary>
    public void HandleTeamFubenPassAnimal()
    {

        foreach (GameObject e in CAutoFocusTarget.m_monsterTarget.GetTargetList()) //怪物的死亡动画这里
        {
            CreatureData cd = (e.GetComponent<Creature>().m_creatureData);
            CMonster _monster = e.GetComponent<CMonster>();
            if (_monster != null)
            {
                _monster.CreatureState = Creature.CreatureGameState.CGS_Death;
                _monster.m_fightLogic.ClearAttack();
            }
        }
    }

    /// <summary>
    /// Walks the map items in order and records every PT_PlayBack position; the second such point
    /// is the friend's slot. A friend avatar is instantiated there only when needFriend is true,
    /// friend room info exists and the team system's weapon id is non-negative. That transform is
    /// returned; otherwise the result is null.
    /// </summary>
    public Transform InitTeamFuBenCutSencePlayer(bool needFriend = true)
    {
        m_playerInScenePos.Clear();
        ReqMap _playBackData = LoadingState.m_reqmap;
        int _playerIndex = 0;
        Transform retTrans = null;
        for (int i = 0; i < _playBackData.m_mapItemList.Count; i++)
        {
            ReqMapItem _monsterPointData = _playBackData.m_mapItemList[i];
            GameObject _tempGo = null;
            if (_monsterPointData.m_pointType == (int)PointType.PT_PlayBack)
            {
                _playerIndex++;
                if (_playerIndex == 2)
                {
                    TWorldRoomMember memberInfo = GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo();
                    if (memberInfo != null)
                    {
                        //如果有武器才可以
                        if (needFriend && GameRoot.GetGameSystem<CTeamFuBenSys>().GetWeaponID() >= 0)
                        {
                            ResAvatar _useData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(memberInfo.avatar) as ResAvatar;
                            _tempGo = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, _useData.prefeb) as GameObject;
                            if (_tempGo != null)
                            {
                                CTeamFuBenSys.Instance.InitPlayerFriend(_tempGo.transform);
                                retTrans = _tempGo.transform;
                                m_gameTool.InitCreture(_tempGo, _monsterPointData, null);
                            }
                        }
                    }
                }
                // Added for every playback point, including the friend slot when no avatar is
                // made, so list order matches map order.
                m_playerInScenePos.Add(new Vector3(_monsterPointData.m_position.x, _monsterPointData.m_position.y, _monsterPointData.m_position.z));
            }
        }

        return retTrans;
    }

    /// <summary>
    /// The first time a pass is seen, places its box at the player's position; either way it fires
    /// the open sequence after 2 seconds. A repeat call for the same pass reuses m_rewardBoxTrans.
    /// Nothing happens if InitBroken returns an empty list.
    /// </summary>
    public void ShowRewardBoxInScene()
    {
        List<Transform> _broken = m_gameTool.InitBroken();
        if (_broken.Count > 0)
        {
            if (!m_rewardBoxDic.ContainsKey(CTeamFuBenSys.Instance.GetCurrentPass()))
            {
                _broken[0].position = GameTargetManager.CreateInstance().GetPlayer().transform.position;
                m_rewardBoxDic.Add(CTeamFuBenSys.Instance.GetCurrentPass(), _broken[0]);
                m_rewardBoxTrans = _broken[0];
            }
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                DelayShowBoxOpenAnimal();
            }, 2f);
        }
    }

    /// <summary>
    /// Finds which pass owns the broken box and plays that pass's drop at the box's position. Boxes
    /// not in the dictionary, or ones NullUtil reports as null, give no drop.
    /// </summary>
    public void CheckBoxDieForReward(Transform brokenTrans)
    {
        foreach (KeyValuePair<int, Transform> _tempPair in m_rewardBoxDic)
        {
            if (_tempPair.Value == brokenTrans)
            {
                if (!NullUtil.IsNull(brokenTrans))
                {
                    PlayRewardEffect(_tempPair.Key, brokenTrans.position);
                }
            }
        }
    }

    /// <summary>
    /// The pass number serves as the reward index for the drop manager.
    /// </summary>
    public void PlayRewardEffect(int passRewardIndex, Vector3 pos)
    {
        GameRoot.GetGameSystem<DropItemsMgr>().CheckTeamFuBenDrop(passRewardIndex, pos);
    }

    //退出之前清理状态
    public override void Leave()
    {
        base.Leave();
        m_friendTrans = null;
        // Drops the friend avatar reference and the room held by the team system.
        CTeamFuBenSys.Instance.m_joinRoom = null;
    }

    /// <summary>
    /// Refuses pause requests for this mode; the level still reaches Level_Pause through the
    /// GamePause event handler.
    /// </summary>
    public override bool CheckCanPause()
    {
        return false;
    }

}
