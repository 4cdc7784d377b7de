/*
 * Runs a client-side tower mode with several difficulty tiers, keeping the server's tower progress
 * in a TowerSysData and updating each difficulty's layer, best layer and "passed highest layer"
 * flag from server replies. A fight starts with ReqStartFight; its reply sets m_isInFight, and
 * StartFight then loads the monster list and trap count from the ResTower row for the current
 * layer and switches game state. The TowerFightFinish event leads to ReqFinishFight, whose reply
 * flows through OnReqFinishFight into SetCurLevel. Almost every lookup is keyed by m_curDifficult,
 * so changing it redirects configs, levels and requests alike. Tier unlock flags are strings
 * mirrored to a server-side client store and compared against "true".
 */
using tortador;
using zenrelin;
using LitJson;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using tools;
using MapData = tools.MapData;
using UnityEngine;

/// <summary>
/// Init must run before any other member, because it sets Instance and creates m_data that most
/// methods read.
/// </summary>
public class TowerSys : ISystem
{
    /// <summary>
    /// Static handle assigned in Init; OnReqResurrection reaches the boss check through it.
    /// </summary>
    public static TowerSys Instance;
    /// <summary>
    /// Holds the server tower record (m_towerData), the buff list and the per-fight revive count;
    /// most accessors return a default when it or m_towerData is null.
    /// </summary>
    private TowerSysData m_data;
    /// <summary>
    /// Per-fight monster entries filled by InitCurMonsters; GetMonsterID, MonsterDeath and
    /// CheckCanFinishFight index it without a null check, so they rely on StartFight having run.
    /// </summary>
    private List<TowerMonsterData> m_monsters;
    /// <summary>
    /// Traps still allowed this fight, set by InitTrapCount and consumed by GetTrapID.
    /// </summary>
    private int m_trapCount;
    /// <summary>
    /// Set true in StartFight and cleared only when a finish reply arrives; exposed through
    /// CheckCombatDataAbnormal.
    /// </summary>
    private bool m_combatDataAbnormal;
    /// <summary>
    /// Blocks a second start request and drops finish requests outside a fight; set on start and
    /// revive replies, cleared on the finish reply and in ExitFight.
    /// </summary>
    private bool m_isInFight;
    /// <summary>
    /// Scene of the previous fight; StartFight compares against it on restart to decide whether the
    /// scene must be reloaded.
    /// </summary>
    private string m_sceneName = "";
    private bool m_shoRedPoint;

    /// <summary>
    /// Starts as TOWER_DIFFICULT and is replaced with the highest difficulty on every tower data
    /// reply.
    /// </summary>
    private TowerDifficult m_curDifficult;
    public bool m_hasNewDifficult;
    /// <summary>
    /// Once ChangshowRedPoint changes the flag, this makes CheckTowerRed return the cached value
    /// instead of recomputing; Init and Reset clear it.
    /// </summary>
    private bool m_bHasCheck;

    public override void Init()
    {
        // Instance is set before base.Init so anything reached from the base initialisation can
        // already use it.
        TowerSys.Instance = this;
        base.Init();
        this.m_data = new TowerSysData();
        this.m_data.Init();
        m_bHasCheck = false;
        m_curDifficult = TowerDifficult.TOWER_DIFFICULT;

        SetEventListener();
    }

    private void SetEventListener()
    {
        // The handler casts both event parameters to bool, so raisers of TowerFightFinish must
        // pass two boxed bools.
        EventSys.Instance.AddHander(EEventType.TowerFightFinish, OnFightFinished);
    }

    public bool IsEligible()
    {
        // Compares account level with the open level configured for condition 49; CheckTowerRed
        // repeats the same gate.
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(49))
        {
            return false;
        }
        return true;
    }

    public override void Reset()
    {
        // Lockers are emptied so the next SetIsShowDiff fetches them again; m_curDifficult and
        // m_shoRedPoint are left unchanged.
        m_data.Reset();
        m_bHasCheck = false;
        m_hasNewDifficult = false;
        m_hardDifficultyLocker = "";
        m_shuraDifficultyLocker = "";
        m_diyuDifficultyLocker = "";
        m_isInFight = false;
    }

    public bool CheckTowerRed()
    {
        // After ChangshowRedPoint has marked the cache valid, the stored flag wins over any
        // recomputation.
        if (m_bHasCheck)
        {
            return m_shoRedPoint;
        }

        // Without a cached value the point shows only when the level gate passes and at least one
        // reset remains, e.g. free 1 + bought 0 − used 0 = 1 gives true.
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(49))
        {
            m_shoRedPoint = false;
        }
        else if (GetResetTimes() > 0)
        {
            m_shoRedPoint = true;
        }
        else
        {
            m_shoRedPoint = false;
        }

        return m_shoRedPoint;
    }

    public void ChangshowRedPoint(bool sta)
    {
        // Only a real change does anything, so calling again with the same value raises no second
        // main-city event.
        if (sta != m_shoRedPoint)
        {
            m_shoRedPoint = sta;
            m_bHasCheck = true;
            EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Tower, sta);
        }
    }

    public void ResetBuffs()
    {
        if (m_data == null || m_data.m_buffs == null)
        {
            return;
        }
        m_data.ResetBuffs();
    }

    public void ReqTowerData(NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        // The last argument to SendNetMsg is false; failure re-sends with no callback, so onSend
        // runs only when the first attempt succeeds.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TOWER_DATA, body, (SCPackage msg) =>
        {
            OnReqTowerData(msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, () =>
        {
            ReqTowerData();
        }, false);
    }

    public void OnReqTowerData(SCPackage msg)
    {
        // A recreated TowerSysData here is not passed through Init, unlike the one built in Init.
        if (m_data == null)
        {
            m_data = new TowerSysData();
        }
        m_data.m_towerData = msg.body.towerDataRsp;
        // Overwrites any difficulty picked through SetCurDifficult; ReqStartFight's failure path
        // restores it afterwards for that reason.
        m_curDifficult = GetHightestDifficult();
    }

    public void ReqReset(NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        CSTowerResetlayerReq req = new CSTowerResetlayerReq();
        // The reset applies to the difficulty selected at the time of the call.
        req.type = (int)this.m_curDifficult;
        body.towerResetlayerReq = req;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TOWER_RESET_LAYER, body, (SCPackage msg) =>
        {
            OnReqReset(msg);
            if (onSend != null)
            {
                onSend(msg);
            }
            // Must follow OnReqReset, which reads this flag through CheckIsPassAllLevel to choose
            // the new layer; clearing it first would change that choice.
            SetPassHightestLayer(req.type, 0);

            DataEyeSys.Instance.onEventTongTianTaBuff(DataEyeEvent_TTT.TTT_ReSet_Times);
        }, null, true, false, true);
    }

    public void OnReqReset(SCPackage msg)
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return;
        }
        // Local bookkeeping mirrors the server, lowering GetResetTimes and GetLeftTime by one.
        m_data.m_towerData.used_times++;
        // Same targets as GetResetLevel: with max 100, layer 100 and top passed gives 51; layer 80
        // gives 30; layer 40 falls to the last branch and gives 1.
        if (GetCurLevel() >= GetMaxLevel() && CheckIsPassAllLevel())
        {
            this.SetLayer((int)m_curDifficult, GetCurLevel() - 49);
        }
        else if (GetCurLevel() - 50 >= 1)
        {
            this.SetLayer((int)m_curDifficult, GetCurLevel() - 50);
        }
        else
        {
            this.SetLayer((int)m_curDifficult, 1);
        }
    }

    public void ReqStartFight(bool isRestart = false, NetMsgCallBack onSend = null, NetMsgFailCallBack onFail = null)
    {

        // A start while a fight is marked active is dropped without calling onSend or onFail.
        if (m_isInFight)
            return;

        CSPackageBody body = new CSPackageBody();
        body.towerStartReq = new CSTowerStartReq();
        body.towerStartReq.layer = this.GetCurLevel();
        // Selected buffs are sent as 1-based slot numbers, e.g. slots 0 and 2 selected send [1,
        // 3].
        for (int i = 0; i < this.m_data.m_buffs.Count; i++)
        {
            if (m_data.m_buffs[i].m_selected)
            {
                body.towerStartReq.buff.Add(i + 1);
            }

        }
        body.towerStartReq.type = (int)m_curDifficult;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TOWER_START, body, (SCPackage msg) =>
        {
            // Set before StartFight so later finish and revive handling treat the fight as active.
            m_isInFight = true;
            OnReqStartFight(msg, isRestart);
            if (onSend != null)
            {
                onSend(msg);
            }
            // One analytics event per buff slot, cast from the slot index, whether or not the slot
            // was selected.
            for (int i = 0; i < this.m_data.m_buffs.Count; i++)
            {
                DataEyeSys.Instance.onEventTongTianTaBuff((DataEyeEvent_TTT)i);
            }
        }, () =>
        {
            if (onFail != null)
            {
                onFail();
            }
            // The refresh would switch m_curDifficult to the highest difficulty, so its callback
            // puts back the difficulty that was sent.
            ReqTowerData(delegate(SCPackage msg)
            {
                this.m_curDifficult = (TowerDifficult)body.towerStartReq.type;
            });
        });
    }

    private void OnReqStartFight(SCPackage msg, bool isRestart = false)
    {
        StartFight(isRestart);
    }

    public bool CheckCanFight()
    {
        return CheckCanFight(this.m_curDifficult);
    }

    public bool CheckCanFight(TowerDifficult diff)
    {
        // Fightable unless the layer is at the top and that top layer is already cleared; with max
        // 100, layer 100 and flag unset still returns true.
        if (GetCurLevel(diff) != GetMaxLevel(diff) || !CheckPassHightestLayer(diff))
        {
            return true;
        }
        else
        {
            return false;
        }
    }



    private void StartFight(bool isRestart)
    {
        // Stays true until the finish reply arrives, so an abandoned fight leaves it set.
        m_combatDataAbnormal = true;
        // Revive count restarts per fight, letting CheckCanResurrection allow two revives again.
        this.m_data.m_resurrectionTimes = 0;
        this.InitCurMonsters();
        this.InitTrapCount();
        SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
        LoadingState.IsNeedStopBg = true;
        CFightInfoSys.Instance.setFightType(FightType.TYPE_Tower);
        CFightInfoSys.Instance.resetFinishLevelData();
        CFightInfoSys.Instance.resetCurFightAccount();
        // Power suppression compares the layer's required CP with the player's combat value
        // including selected buffs.
        CFightInfoSys.Instance.setPowerSupressByFightType(FightType.TYPE_Tower, this.GetCurLevelCP(), this.GetCurCombatValue());
        // The map file name goes to the state change, while the scene name is read out of that map
        // file for the restart comparison.
        string mapFileName = this.GetCurFightMapFileName();
        string sceneName = this.GetCurFightSceneName();
        if (isRestart)
        {
            // Restarting in another scene forces a full state change; in the same scene it reuses
            // the loaded scene by setting GameRoot's scene name and firing LevelAgain immediately.
            if (!sceneName.Equals(m_sceneName))
            {
                EventSys.Instance.AddEvent(EEventType.ChangeGameStateForce, EGameStateType.GameState, mapFileName);
            }
            else
            {
                GameRoot.Instance.m_sceneName = mapFileName;
                LoadingState.SetConfigFile();
                EventSys.Instance.AddEventNow(EEventType.LevelAgain, true);
            }

        }
        else
        {
            EventSys.Instance.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, mapFileName);
        }

        EventSys.Instance.AddEventNow(EEventType.LevelBegin, 0, DataEyeSys.EnumLevelType.ELT_Tower);

        // Stored last so the restart check above compares against the previous fight's scene.
        this.m_sceneName = sceneName;
    }

    public void OnFightFinished(EEventType eventId, object param1, object param2)
    {
        // param1 is the win result and param2 whether a revive offer may be shown.
        bool result = (bool)param1;
        bool canre = (bool)param2;
        this.ReqFinishFight(result, canre, null);
    }

    /// <summary>
    /// Setting this also calls ShowResultWindow, so the win window opens on whichever of this flag
    /// and m_recvdFinish becomes true second.
    /// </summary>
    public bool m_playVictoryEnd
    {
        get
        {
            return _m_playVictoryEnd;
        }
        set
        {
            _m_playVictoryEnd = value;
            ShowResultWindow();
        }
    }
    public bool _m_playVictoryEnd = false;

    /// <summary>
    /// Mirrors m_playVictoryEnd: set true by the finish reply, and its setter also tries to open
    /// the result window.
    /// </summary>
    bool m_recvdFinish
    {
        get
        {
            return _m_recvdFinish;
        }
        set
        {
            _m_recvdFinish = value;
            ShowResultWindow();
        }
    }
    bool _m_recvdFinish = false;

    void ShowResultWindow()
    {
        // Clears the backing fields directly rather than through the setters, which would call
        // ShowResultWindow again.
        if (_m_playVictoryEnd && _m_recvdFinish)
        {
            // Opens the win window with mode 0; FinishFight opens the same window with mode 1 for
            // the revive offer.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tongtianta_win_ui_window, true, 0, "");
            _m_playVictoryEnd = false;
            _m_recvdFinish = false;
        }
    }

    /// <summary>
    /// True while a finish request waits for its reply; the timed retry below reads it.
    /// </summary>
    private bool m_bNeedRepeatReq = false;
    public void ReqFinishFight(bool result, bool canre = false, NetMsgCallBack onSend = null)
    {
        // Finish requests outside an active fight are ignored, so ExitFight or an earlier reply
        // stops later ones.
        if (!m_isInFight)
            return;

        m_bNeedRepeatReq = true;
        // Both result flags are cleared through their setters; with false values ShowResultWindow
        // opens nothing.
        m_recvdFinish = false;
        m_playVictoryEnd = false;
        CSPackageBody body = new CSPackageBody();
        body.towerFinishReq = new CSTowerFinishReq();
        body.towerFinishReq.layer = this.GetCurLevel();
        body.towerFinishReq.used_time = this.GetFightTime();
        body.towerFinishReq.status = (result == true) ? 1 : 0;
        body.towerFinishReq.type = (int)m_curDifficult;

        // The body is passed by ref so the check system can add to or change it before sending.
        CAttCheckSys.Instance.HandleBattleOver(ref body);

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TOWER_FINISH, body, (SCPackage msg) =>
        {
            // Success clears the retry flag, the fight and the abnormal mark before
            // OnReqFinishFight runs.
            m_bNeedRepeatReq = false;
            m_isInFight = false;
            m_combatDataAbnormal = false;
            // May open the win window right away if the victory animation has already finished.
            m_recvdFinish = true;
            OnReqFinishFight(result, canre, msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, () =>
        {
            // Only when LocalSys.Instance.IsArab is true does a failure stop retrying, mark the
            // finish as received and return to the main city.
            if (LocalSys.Instance.IsArab)
            {
                Debug.Log("Req Finish Fail");
                m_bNeedRepeatReq = false;
                m_recvdFinish = true;
                GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
            }
        }, false, true);

        if (LocalSys.Instance.IsArab)//检测上面消息回包
        {
            // Every call schedules its own 5 second check, so an unanswered request is re-sent
            // about every 5 seconds until a reply or failure clears the flag; m_isInFight stays
            // true, so the resend is not dropped.
            TimerSys.Instance.AddTimerEventByLeftTime(delegate
            { 
                if (m_bNeedRepeatReq)
                {
                    ReqFinishFight(result, canre, onSend);
                } 
            }, 5f);
        }
    }

    private void OnReqFinishFight(bool result, bool canre, SCPackage msg)
    {
        // Skipped layers = reply layer − local layer − 1, e.g. winning layer 10 with reply 13
        // gives 2; this must precede SetCurLevel, which overwrites the local layer.
        this.FinishFight(result, canre, msg.body.towerFinishRsp.curr_layer - this.GetCurLevel((TowerDifficult)msg.body.towerFinishRsp.type) - 1);
        SetCurLevel(msg.body.towerFinishRsp.curr_layer, msg.body.towerFinishRsp.type, result);
        if (result)
        {
            // Buff selections last one won fight; a loss keeps them for a retry.
            ResetBuffs();
            EventSys.Instance.AddEventNow(EEventType.LevelComplete, 0, DataEyeSys.EnumLevelType.ELT_Tower);
        }
    }

    public void ExitFight()
    {
        m_isInFight = false;
        Debug.Log("Set Figtt false");
        // Leaves m_combatDataAbnormal set, since only a finish reply clears it.
        ResetBuffs();
    }

    private void SetCurLevel(int level, int type, bool pass = false, bool isSaoDang = false)
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return;
        }
        // Sweep replies mark the top as passed when the best layer already equals the max, then
        // take the server's layer as is.
        if (isSaoDang)
        {
            if (GetMaxLevel((TowerDifficult)type) == GetBestLevel((TowerDifficult)type))
            {
                SetPassHightestLayer(type, 1);
            }
            SetLayer(type, level);
        }
        else
        {
            // The top counts as cleared when the reply layer exceeds the max, or equals it while
            // the current layer is already the max; comparisons use m_curDifficult's max and
            // layer, while writes use type.
            if ((level > this.GetMaxLevel() || (level == this.GetMaxLevel() && this.GetCurLevel() == level)) && pass)
            {
                SetPassHightestLayer(type, 1);
                // The layer is clamped to the max, so a reply of max + 1 is stored as max.
                SetLayer(type, this.GetMaxLevel());
                SetBestLevel(type, this.GetMaxLevel(), pass);

                Debug.Log("type = " + type + " count = " + m_data.m_towerData.info.Count);

                // Tiers unlock in sequence: clearing normal with one info entry adds difficult,
                // difficult with exactly two adds shura, shura with exactly three adds diyu; the
                // count bounds and the "true" locker keep each tier from being added twice.
                if (type == (int)TowerDifficult.TOWER_NORMAL && m_data.m_towerData.info.Count <= 1
                    && !IsHardDifficultyShowed())
                {
                    Debug.Log("add TOWER_DIFFICULT ");
                    m_data.TowerInfoAddNew(TowerDifficult.TOWER_DIFFICULT);
                    SetHardDifficultyLockerState("true");
                }
                else if (type == (int)TowerDifficult.TOWER_DIFFICULT && m_data.m_towerData.info.Count > 1
                    && m_data.m_towerData.info.Count <= 2 && !IsShuraDifficultyShowed())
                {
                    Debug.Log("add TOWER_SHURA ");
                    m_data.TowerInfoAddNew(TowerDifficult.TOWER_SHURA);
                    SetShuraDifficultyLockerState("true");
                }
                else if (type == (int)TowerDifficult.TOWER_SHURA && m_data.m_towerData.info.Count > 2 &&
                    m_data.m_towerData.info.Count <= 3 && !IsDiyuDifficultyShowed())
                {
                    Debug.Log("add TOWER_DIYU ");
                    m_data.TowerInfoAddNew(TowerDifficult.TOWER_DIYU);
                    SetDiyuDifficultyLockerState("true");
                }
            }
            else
            {
                SetLayer(type, level);
                // A won fight on layer 10 replies 11, so best becomes 10; SetBestLevel only ever
                // raises it.
                SetBestLevel(type, level - 1, pass);
            }
        }
    }


    private void SetLayer(int diff, int level)
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return;
        }
        m_data.SetLayer(diff, level);
    }

    private void SetBestLevel(int diff, int level, bool pass)
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return;
        }
        // Best level only grows, so lower values from a reset or replay are ignored.
        if (GetBestLevel((TowerDifficult)diff) < level)
        {
            m_data.SetBestLevel(diff, level, pass);
        }

        // Reports history_layer every call, even when the best level did not change.
        DataEyeSys.Instance.onEventTongTianTaLayer(m_data.m_towerData.history_layer);
    }

    private void FinishFight(bool result, bool canre, int skipLevel)
    {
        if (result == true)
        {
            // Static fields on TowerWinWindow feed the win window that ShowResultWindow opens once
            // both result flags are set.
            TowerWinWindow.SkipLevel = skipLevel;
            TowerWinWindow.CurLevel = this.GetCurLevel();
            GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
        }
        else
        {
            // A loss offers revival only when the event allowed it and fewer than two revives were
            // used; otherwise the lose window opens.
            if (canre && this.CheckCanResurrection())
            {
                TowerWinWindow.CurLevel = this.GetCurLevel();
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tongtianta_win_ui_window, true, 1, "");
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, 1, "");
            }
            GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
        }
    }

    public void ReqResurrection(NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        // Sends an empty body and passes no failure handler.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TOWER_REVIVE, body, (SCPackage msg) =>
        {
            OnReqResurrection(msg);
            if (onSend != null)
            {
                onSend(msg);
            }

            DataEyeSys.Instance.onEventTongTianTaBuff(DataEyeEvent_TTT.TTT_Relive_Times);
        });
    }

    private void OnReqResurrection(SCPackage msg)
    {
        Debug.Log("Set Figtt true");
        // Returns to the fight so the later finish request is not dropped.
        m_isInFight = true;
        // Counts the revive before any UI is restored, which raises the next GetResurrectionCost.
        this.Resurrection();
        CPlayer.GetSelf().m_player.HandlePlayerResurrect(0, false);
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "");
        EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, true);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Resurrect);
        EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false);
        EventSys.Instance.AddEventNow(EEventType.MoveCamera, "", false);

        // The boss HP bar is shown only when the current layer's config has a boss.
        if (TowerSys.Instance.CheckHasBoss())
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBossHP, new BossHPClass(BossHPDataType.FromCreature, true, false, 0, 0));
        }
        else
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBossHP, new BossHPClass(BossHPDataType.FromCreature, false, false, 0, 0));
        }
    }

    public bool CheckCanResurrection()
    {
        if (m_data == null)
        {
            return false;
        }
        // Counts 0 and 1 allow reviving; at 2 the player may not revive again this fight.
        return m_data.m_resurrectionTimes >= 2 ? false : true;
    }

    public void Resurrection()
    {
        if (m_data == null)
        {
            return;
        }
        m_data.m_resurrectionTimes++;
    }

    public int GetResurrectionCost()
    {
        if (m_data == null)
        {
            return 0;
        }
        // Cost rises by 20 each revive: 20 for the first, 40 for the second.
        return 20 * (m_data.m_resurrectionTimes + 1);
    }

    public void ReqBuyTimes(NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TOWER_BUY_TIMES, body, (SCPackage msg) =>
        {
            OnReqBuyTimes(msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        });
    }

    private void OnReqBuyTimes(SCPackage msg)
    {
        // buy_times drives GetResetTimes and the next GetBuyResetTimesCost, while buy_times_week
        // drives CheckCanBuyResetTimes.
        m_data.m_towerData.buy_times++;
        m_data.m_towerData.buy_times_week++;
    }

    public int GetFightTime()
    {
        // The cost time is cast to int before it goes into the finish request.
        return (int)CFightInfoSys.Instance.m_finishLevelData.m_costTime;
    }

    private void InitCurMonsters()
    {
        if (m_monsters == null)
        {
            m_monsters = new List<TowerMonsterData>();
        }
        // Cleared before the config check, so a missing config leaves the list empty and
        // CheckCanFinishFight returns true.
        m_monsters.Clear();
        ResTower towerRes = this.GetTowerConfig();
        if (towerRes == null)
        {
            return;
        }
        if (towerRes.bossId != 0)
        {
            // A boss id of 0 means the layer has no boss; a boss is tracked as one entry with
            // count 1, added before the regular monsters.
            m_monsters.Add(new TowerMonsterData(towerRes.bossId, 1, 0, 0));
        }
        for (int i = 0; i < towerRes.monster.Count; i++)
        {
            m_monsters.Add(new TowerMonsterData(towerRes.monster[i].id, towerRes.monster[i].number, 0, 0));
        }
    }

    private void InitTrapCount()
    {
        ResTower towerRes = this.GetTowerConfig();
        if (towerRes == null)
        {
            return;
        }
        // When the config is missing the count keeps its previous fight's value.
        this.m_trapCount = towerRes.trapNumber;
    }

    public int GetCurFightLimitTime()
    {
        ResTower towerRes = this.GetTowerConfig();
        if (towerRes == null)
        {
            return 0;
        }
        return towerRes.timeLimit;
    }

    public string GetCurFightSceneName()
    {
        ResTower towerRes = this.GetTowerConfig();
        if (towerRes == null)
        {
            return "";
        }
        string mapName = towerRes.mapName;
        // Resolves the map file, reads it and deserializes it with protobuf-net as MapData.ReqMap
        // to get the scene name; any missing step yields "".
        string mapFilePath = TortaDorTools.GetResPath(UpdateType.MapFile, mapName, "");
        if (mapFilePath == null)
        {
            return "";
        }
        byte[] data = TortaDorTools.ReadFile(mapFilePath);
        if (data == null)
        {
            return "";
        }
        MemoryStream stream = new MemoryStream(data);
        if (stream == null)
        {
            return "";
        }
        MapData.ReqMap rp = ProtoBuf.Serializer.Deserialize<MapData.ReqMap>(stream);
        if (rp == null)
        {
            return "";
        }
        return rp.m_sceneName;
    }

    public string GetCurFightMapFileName()
    {
        ResTower towerRes = this.GetTowerConfig();
        if (towerRes == null)
        {
            return "";
        }
        return towerRes.mapName;
    }

    public string GetCurFightMapName()
    {
        ResTower towerRes = this.GetTowerConfig();
        if (towerRes == null)
        {
            return "";
        }
        return towerRes.name;
    }

    public bool CheckCanFinishFight()
    {
        // True only when every entry reports all its monsters dead.
        for (int i = 0; i < m_monsters.Count; i++)
        {
            if (!m_monsters[i].CheckAllDeath())
            {
                return false;
            }
        }
        return true;
    }

    public bool SelectBuff(int index)
    {
        // index must lie within m_buffs; it is not range-checked.
        if (m_data == null || m_data.m_buffs == null)
        {
            return false;
        }
        bool state = false;
        // Selecting needs enough diamonds for all selected buffs plus this one; deselecting always
        // succeeds. The return value says whether the toggle happened.
        if (!m_data.m_buffs[index].m_selected)
        {
            if (this.CheckCanUseBuff(index))
            {
                state = true;
                m_data.m_buffs[index].m_selected = !m_data.m_buffs[index].m_selected;
            }
            else
            {
                state = false;
            }
        }
        else
        {
            state = true;
            m_data.m_buffs[index].m_selected = !m_data.m_buffs[index].m_selected;
        }
        return state;
    }

    public bool CheckSelectedBuff(int index)
    {
        if (m_data == null || m_data.m_buffs == null)
        {
            return false;
        }
        return m_data.m_buffs[index].m_selected;
    }

    public bool CheckCanUseBuff(int index)
    {
        List<TowerBuffData> datas = GetCurFightBuffs();
        if (datas == null)
        {
            return false;
        }
        int cost = 0;
        // Sums the selected buffs plus the candidate: with slot 0 selected at cost 10 and slot 1
        // tried at cost 20, 30 diamonds are needed.
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].m_selected || i == index)
            {
                // GetBuffCost gives a constant ID, and the price is that Constant entry's value.
                Constant cost_res = ResourceSys.Instance.GetEntry<ResConstantList>(GetBuffCost(i)) as Constant;
                cost += (int)cost_res.value;
            }
        }
        int diamond = PackSys.CreateInstance().GetDiamond();
        if (diamond >= cost)
        {
            return true;
        }
        return false;
    }

    public int GetBuffCost(int index)
    {
        // Past the end of the price table the constant ID returned is 0.
        if (TowerSysData.m_buffPrice.Length <= index)
        {
            return 0;
        }
        return TowerSysData.m_buffPrice[index];
    }

    public List<TowerBuffData> GetCurFightBuffs()
    {
        if (m_data == null || m_data.m_buffs == null)
        {
            return null;
        }
        return m_data.m_buffs;
    }

    public int GetBuffCombatValue()
    {
        if (m_data == null || m_data.m_buffs == null)
        {
            return 0;
        }
        int current_total_value = CombatValue.GetCurrentTotalAttackCombat();
        int result = 0;
        for (int i = 0; i < m_data.m_buffs.Count; i++)
        {
            if (m_data.m_buffs[i].m_selected)
            {
                // Each selected buff adds its factor times the current attack combat, truncated
                // per buff: at 10000 with factors 0.1 and 0.05 the result is 1000 + 500 = 1500.
                result += (int)(m_data.m_buffs[i].m_factor * current_total_value);
            }
        }
        return result;
    }

    public int GetCurCombatValue()
    {
        int role_value = CombatValue.GetCurrentTotalAttackCombat();        // 玩家当前战力
        if (m_data == null || m_data.m_buffs == null)
        {
            return role_value;
        }
        return GetBuffCombatValue() + role_value;
    }

    public bool CheckCanBuyResetTimes()
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return false;
        }
        int vip_level = VipSys.Instance.GetVipLv();
        VIP cur_vip = ResourceSys.Instance.GetEntry<ResVIPList>(vip_level) as VIP;
        if (cur_vip == null)
        {
            return false;
        }
        // Weekly purchases are limited by the VIP row's TaReset: with TaReset 3 and 2 bought this
        // week, one more remains.
        int left_time = cur_vip.TaReset - m_data.m_towerData.buy_times_week;
        return left_time > 0 ? true : false;
    }

    public int GetResetTimes()
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return 0;
        }
        // Resets available = bought + free − used; GetLeftTime computes the same value.
        return m_data.m_towerData.buy_times + m_data.m_towerData.free_times - m_data.m_towerData.used_times;
    }

    public bool CheckCanReset()
    {
        return GetResetTimes() > 0;
    }

    public int GetBuyResetTimesCost()
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return 0;
        }
        // Uses buy_times as index, so the price table needs an entry for every purchase count
        // reached.
        int const_id = TowerSysData.m_buyResetCostDiamond[m_data.m_towerData.buy_times];
        return (int)ConstantsData.GetValue(const_id);
    }

    public int GetBoughtResetTime()
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return 0;
        }
        return m_data.m_towerData.buy_times;
    }

    public int GetCurVipMaxBuyTime()
    {
        int vip_level = VipSys.Instance.GetVipLv();
        VIP cur_vip = ResourceSys.Instance.GetEntry<ResVIPList>(vip_level) as VIP;
        return cur_vip.TaReset;
    }

    public int GetResetLevel()
    {
        return GetResetLevel(m_curDifficult);
    }

    /// <summary>
    /// The difficulty check uses diff, while the subtraction uses m_curDifficult's layer.
    /// </summary>
    public int GetResetLevel(TowerDifficult diff)
    {
        int level = 0;
        // With the top passed the reset lands 49 below the layer, otherwise 50 below: layer 100
        // passed gives 51, layer 30 gives −20 and is raised to 1.
        if (GetCurLevel(diff) == GetMaxLevel(diff) && CheckPassHightestLayer(diff))
        {
            level = GetCurLevel(this.m_curDifficult) - 49;
        }
        else
        {
            level = GetCurLevel(this.m_curDifficult) - 50;
        }

        ///处理小于1的情况
        if (level < 1)
        {
            level = 1;
        }

        return level;
    }

    public int GetNextVipLv()
    {
        int vip_level = VipSys.Instance.GetVipLv();
        VIP cur_vip = ResourceSys.Instance.GetEntry<ResVIPList>(vip_level) as VIP;
        // Walks VIP rows upward until one allows more resets than the current row; e.g. current
        // row TaReset 2, next 2, then 3 returns that third row's ID. No higher row returns 0.
        int cur_reset_times = cur_vip.TaReset;
        while (cur_vip != null)
        {
            if (cur_vip.TaReset > cur_reset_times)
            {
                return cur_vip.ID;
            }
            cur_vip = ResourceSys.Instance.GetEntry<ResVIPList>(++vip_level) as VIP;
        }
        return 0;
    }

    public int GetSuggCombatValue()
    {
        // Suggested combat value is layer 1's CP at the current difficulty.
        return this.GetTowerConfig(1).CP;
    }

    public int GetCurLevel()
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            // Without tower data the first layer is assumed.
            return 1;
        }

        return GetCurLevel(m_curDifficult);
    }

    public int GetCurLevel(TowerDifficult diff)
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return 1;
        }
        return m_data.GetCurLevel(diff);
    }

    public int GetLeftTime()
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return 0;
        }
        return m_data.m_towerData.free_times + m_data.m_towerData.buy_times - m_data.m_towerData.used_times;
    }

    public int GetBestLevel()
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return 1;
        }

        return GetBestLevel(m_curDifficult);
    }

    public int GetBestLevel(TowerDifficult diff)
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return 1;
        }
        return m_data.GetBestLevel(diff);
    }

    public int GetMaxLevel()
    {
        return GetMaxLevel(m_curDifficult);
    }

    public int GetMaxLevel(TowerDifficult diff)
    {
        return m_data.GetMaxLevel(diff);
    }

    public void SetCurDifficult(TowerDifficult cur_diff)
    {
        m_curDifficult = cur_diff;
    }

    public TowerDifficult GetCurDifficult()
    {
        return m_curDifficult;
    }

    public TowerDifficult GetHightestDifficult()
    {
        return m_data.GetHightestDifficult();
    }

    /// <summary>
    /// Uses the first entry able to spawn the given quality; rmmID and hp are filled from the layer
    /// config only when an id is returned, so a 0 result leaves them unchanged.
    /// </summary>
    public int GetMonsterID(int quality, ref ResMosterModelID rmmID, ref float hp)
    {
        for (int i = 0; i < m_monsters.Count; i++)
        {
            if (m_monsters[i].CheckCanGenerate(quality))
            {
                ResTower towerRes = this.GetTowerConfig();
                if (towerRes != null)
                {
                    rmmID.level = towerRes.monsterLevel;
                    rmmID.mainlandDifficulty = towerRes.levelDifficulty;
                    hp = towerRes.monsterFactor;
                    return m_monsters[i].Generate();
                }
            }
        }
        return 0;
    }

    public void MonsterDeath(int id)
    {
        for (int i = 0; i < m_monsters.Count; i++)
        {
            // Only the first entry that accepts the id records the death, so one call counts one
            // monster.
            if (m_monsters[i].CheckCanDeath(id))
            {
                m_monsters[i].Death();
                if (this.CheckIsBoss(id))
                {
                    // Boss death raises the collapse event and refreshes the boss HP bar.
                    EventSys.Instance.AddEvent(EEventType.BossCollapseEnd, null, null);
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBossHP, new BossHPClass(BossHPDataType.FromCreature, true, false, 0, 0));
                }
                return;
            }
        }
    }

    public int GetTrapID(ref ResMosterModelID rmmID)
    {
        ResTower towerRes = this.GetTowerConfig();
        if (towerRes == null)
        {
            return 0;
        }
        // Post-decrement: with a count of 2 calls return the trap twice and then 0, and the count
        // keeps dropping below zero on later calls.
        if (m_trapCount-- <= 0)
        {
            return 0;
        }
        rmmID.level = towerRes.monsterLevel;
        rmmID.mainlandDifficulty = towerRes.levelDifficulty;
        return towerRes.trapId;
    }

    public bool CheckIsBoss(int id)
    {
        ResTower towerRes = this.GetTowerConfig();
        if (towerRes == null)
        {
            return false;
        }
        return towerRes.bossId == id;
    }

    public bool CheckIsPassAllLevel()
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return false;
        }
        return CheckIsPassAllLevel(m_curDifficult);
    }

    public bool CheckIsPassAllLevel(TowerDifficult diff)
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return false;
        }
        // Passing all layers needs both being at or past the max and the top layer flagged as
        // cleared.
        return this.GetCurLevel(diff) >= this.GetMaxLevel(diff) && CheckPassHightestLayer(diff);
    }

    public bool CheckPassHightestLayer(TowerDifficult diff)
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return false;
        }
        return m_data.CheckPassHightestLayer(diff);
    }

    public void SetPassHightestLayer(int diff, int state)
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            return;
        }
        m_data.SetPassHightestLayer(diff, state);
    }

    public bool CheckHasBoss()
    {
        ResTower towerRes = this.GetTowerConfig();
        if (towerRes == null)
        {
            return false;
        }
        return !(towerRes.bossId == 0);
    }

    public int GetCurLevelCP()
    {
        ResTower towerRes = this.GetTowerConfig();
        if (towerRes == null)
        {
            return 0;
        }
        return towerRes.CP;
    }

    //检测战斗数据正常
    public bool CheckCombatDataAbnormal()
    {
        // True from StartFight until a finish reply; ExitFight does not clear it.
        return m_combatDataAbnormal;
    }

    #region 通天塔难度
    public ResTower GetTowerConfig()
    {
        // Row for the current layer of the current difficulty.
        return this.GetTowerConfig(this.GetCurLevel());
    }

    public ResTower GetTowerConfig(int id)
    {
        // Rows are keyed by both difficulty and layer; a missing row or another entry type gives
        // null.
        TowerID rid = new TowerID();
        rid.type = (int)this.m_curDifficult;
        rid.layer = id;
        IExtensible ie = ResourceSys.Instance.GetEntry<ResTowerList>(rid);
        if (ie == null)
        {
            return null;
        }
        return ie as ResTower;
    }

    public TowerDifficult GetMaxDifficult()
    {
        if (m_data == null || m_data.m_towerData == null)
        {
            // Without tower data only the normal difficulty is reported.
            return TowerDifficult.TOWER_NORMAL;
        }
        return m_data.GetMaxDifficult();
    }
    #endregion
    public List<ResTower> GetSaoDangShowItemList()
    {

        int cur_level = GetCurLevel();
        int best_level = GetBestLevel();
        List<ResTower> tower_list = new List<ResTower>();
        // Lists every layer from current to best that is a multiple of 5, e.g. current 12 and best
        // 27 give 15, 20 and 25.
        for (int i = cur_level; i <= best_level; i++)
        {
            if (i % 5 == 0)
            {
                tower_list.Add(GetTowerConfig(i));
            }
        }
        return tower_list;
    }

    public int TowerSaoDangCost()
    {
        int cur_level = GetCurLevel();
        int best_level = GetBestLevel();
        int num = 0;
        for (int i = cur_level; i <= best_level; i++)
        {
            if (i % 5 == 0)
            {
                ++num;
            }
        }
        // Charges the constant's value once per multiple-of-5 layer in the sweep range, the same
        // layers GetSaoDangShowItemList shows.
        return (int)ConstantsData.GetValue(802025)*num;
    }

    public void SendTowerSaoDangReq(int type)
    {
        // Only modes 1 and 2 send anything; other values return without a request.
        if (type != 1 && type != 2)
        {
            return;
        }

        CSPackageBody body = new CSPackageBody();
        CSTowerSweepReq req = new CSTowerSweepReq();
        // Sweeps up to the best layer reached on the current difficulty.
        req.dst_layer = GetBestLevel();
        req.type = (int)this.m_curDifficult;
        body.towerSweepReq = req;
        NetMsgCallBack callback = null;
        switch (type)
        {
            case 1:
                callback = (SCPackage msg) =>
                {
                    // Both modes update through SetCurLevel in sweep mode with pass set; mode 2
                    // also opens the sweep result window for the tower type first.
                    SetCurLevel(msg.body.towerSweepRsp.curr_layer, msg.body.towerSweepRsp.type, true, true);
                    EventSys.Instance.AddEvent(EEventType.TowerWindowEvent, 1);
                };
                break;
            case 2:
                callback = (SCPackage msg) =>
                {
                    HandleSaoDangShowWindow.type = HandleSaoDangShowWindow.WindowType.TYPE_TOWER;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.show_saodang_ui_window, true, 0, "");
                    SetCurLevel(msg.body.towerSweepRsp.curr_layer, msg.body.towerSweepRsp.type, true, true);
                    EventSys.Instance.AddEvent(EEventType.TowerWindowEvent, 2);
                };
                break;
        }
        // No failure callback is passed, so a failed sweep changes no local state.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TOWER_SWEEP, body, callback);
    }

    #region 难度系数的特殊处理
    /// <summary>
    /// "" means not yet fetched, "true" means the tier is unlocked and shown; anything else, such
    /// as "false", counts as not shown.
    /// </summary>
    private string m_hardDifficultyLocker = "";
    private string m_shuraDifficultyLocker = "";
    private string m_diyuDifficultyLocker = "";

    /// <summary>
    /// Fetches each locker still empty; all three read and write the same EST_Tower store entry, so
    /// each reads back whatever was last written for any tier.
    /// </summary>
    public void SetIsShowDiff()
    {
        if (string.IsNullOrEmpty(m_hardDifficultyLocker))
        {
            GetClientStoreReq((SCPackage msg) =>
            {
                m_hardDifficultyLocker = msg.body.clientstoreGetRsp.value;
                if (string.IsNullOrEmpty(m_hardDifficultyLocker))
                {
                    // An empty store is filled from progress: hard becomes "true" only when normal
                    // can no longer be fought, shura when neither normal nor difficult can, diyu
                    // when none of the three can.
                    if (CheckCanFight(TowerDifficult.TOWER_NORMAL))
                    {
                        SetHardDifficultyLockerState("false");
                    }
                    else
                    {
                        SetHardDifficultyLockerState("true");
                    }
                }
            });
        }

        if (string.IsNullOrEmpty(m_shuraDifficultyLocker))
        {
            GetClientStoreReq((SCPackage msg) =>
            {
                m_shuraDifficultyLocker = msg.body.clientstoreGetRsp.value;
                if (string.IsNullOrEmpty(m_shuraDifficultyLocker))
                {
                    if (CheckCanFight(TowerDifficult.TOWER_NORMAL) || CheckCanFight(TowerDifficult.TOWER_DIFFICULT))
                    {
                        SetShuraDifficultyLockerState("false");
                    }
                    else
                    {
                        SetShuraDifficultyLockerState("true");
                    }
                }
            });
        }

        if (string.IsNullOrEmpty(m_diyuDifficultyLocker))
        {
            GetClientStoreReq((SCPackage msg) =>
            {
                m_diyuDifficultyLocker = msg.body.clientstoreGetRsp.value;
                Debug.Log("m_diyuDifficultyLocker 1111: " + m_diyuDifficultyLocker);

                if (string.IsNullOrEmpty(m_diyuDifficultyLocker))
                {
                    if (CheckCanFight(TowerDifficult.TOWER_NORMAL) || CheckCanFight(TowerDifficult.TOWER_DIFFICULT) || CheckCanFight(TowerDifficult.TOWER_SHURA))
                    {
                        SetDiyuDifficultyLockerState("false");
                    }
                    else
                    {
                        SetDiyuDifficultyLockerState("true");
                    }
                }
            });
        }
    }

    public bool IsHardDifficultyShowed()
    {
        // Only an exact "true" counts; "" and "false" both return false.
        if (m_hardDifficultyLocker.Equals("true"))
        {
            return true;
        }

        return false;
    }

    public bool IsShuraDifficultyShowed()
    {
        if (m_shuraDifficultyLocker.Equals("true"))
        {
            return true;
        }
        return false;
    }

    public bool IsDiyuDifficultyShowed()
    {
        Debug.Log("IsDiyuDifficultyShowed : " + m_diyuDifficultyLocker);
        if (m_diyuDifficultyLocker.Equals("true"))
        {
            return true;
        }

        return false;
    }

    public void SetHardDifficultyLockerState(string hardDifficultyState )
    {
        // The field changes only after the server accepts the write, so a failed write leaves the
        // old value.
        SetClientStoreReq(hardDifficultyState, (SCPackage msg) =>
            {
                m_hardDifficultyLocker = hardDifficultyState;
            });
    }

    public void SetShuraDifficultyLockerState(string shuraDifficultyState )
    {
        SetClientStoreReq(shuraDifficultyState, (SCPackage msg) =>
        {
            m_shuraDifficultyLocker = shuraDifficultyState;
        });
    }

    public void SetDiyuDifficultyLockerState(string diyuDifficultyState)
    {
        SetClientStoreReq(diyuDifficultyState, (SCPackage msg) =>
        {
            Debug.Log("m_diyuDifficultyLocker 222: " + m_diyuDifficultyLocker);
            m_diyuDifficultyLocker = diyuDifficultyState;
        });
    }

    private void SetClientStoreReq(string value, NetMsgCallBack suc = null, NetMsgFailCallBack fail = null)
    {
        // Adapts the store calls to this class's callbacks: success forwards the reply, failure
        // drops it and calls the parameterless fail handler.
        CSvrConfigSys.Instance.SetSvrData(CSvrConfigSys.EnumClientStoreType.EST_Tower, value, (SCPackage msg) =>
        {
            if (suc != null)
            {
                suc(msg);
            }
        },false, delegate(SCPackage msg)
        {
            if (fail != null)
            {
                fail();
            }
        });
    }

    private void GetClientStoreReq(NetMsgCallBack suc = null, NetMsgFailCallBack fail = null)
    {
        // Reads the EST_Tower client store entry; the reply's clientstoreGetRsp.value carries the
        // stored string.
        CSvrConfigSys.Instance.GetSvrData(CSvrConfigSys.EnumClientStoreType.EST_Tower, (SCPackage msg) =>
        {
            if (suc != null)
            {
                suc(msg);
            }
        },false, delegate(SCPackage msg)
        {
            if (fail != null)
            {
                fail();
            }
        });
    }
    #endregion
}
