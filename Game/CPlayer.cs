/*
 * This is the local player's creature. The static _selfInstance caches a PlayerData built from the
 * account manager's name and level, and the static trans caches the player transform; both stay
 * readable without an instance. Init(true) links the data and this component to each other and
 * joins the target lists. It also subscribes to the PlayerInsecn event. On death, HandleDieAnimEnd
 * sets the level state by mode and starts DelayShowWindow, which picks the defeat or result UI by
 * game type. Changes through CreatureState are mirrored to real-time PVP.
 */
using UnityEngine;
using System.Collections;

public class CPlayer : Creature
{
    private PackSys m_pack = new PackSys();
    private float m_rotation = 0;
    
    static PlayerData _selfInstance = null;
    static Transform trans = null;

    void Start()
    {
        base.Start();

        trans = transform;
    }

    /// <summary>
    /// The cached data is built on demand from CAccMgr.Instance the first time it is needed, or
    /// after the cache has been cleared.
    /// </summary>
    public static PlayerData GetSelf()
    { 
        if (_selfInstance == null)
        {
            updatePlayerData();
        }
        return _selfInstance;
    }

    public static Transform GetSelfTransform()
    {
        return trans;
    }

    /// <summary>
    /// Despite the name, this clears the cache, and the next GetSelf rebuilds it from account data.
    /// </summary>
    public static void SetSelf()
    {
        _selfInstance = null;
    }

    public static void InitPlayerName()
    {
        CAccMgr acc = GameRoot.GetGameSystem<CAccMgr>();
        // If the account system is not available, the existing cache is left untouched.
        if (acc != null)
        {
            _selfInstance = new PlayerData(acc.Name, acc.Level);
        }
    }

    public static void updatePlayerData() 
    {
        CAccMgr acc = CAccMgr.Instance;
        _selfInstance = new PlayerData(acc.Name, acc.Level);
    
    }

    public void CutSceneSetPlayerData(PlayerData data, GameType gameType)
    {
        // Only cutscenes inject data from outside. Because the cache is set first, Init(true) uses
        // this data instead of building it from the account.
        if (gameType == GameType.TYPE_CutScene)
        {
            _selfInstance = data;
            Init(true);
        }
    }

    /// <summary>
    /// Passing false does nothing, so only the local player gets bound to the shared data.
    /// </summary>
    public void Init(bool self)
    {
        if (self)
        {
            if (_selfInstance == null)
            {
				CAccMgr acc = GameRoot.GetGameSystem<CAccMgr>();
                _selfInstance = new PlayerData(acc.Name, acc.Level);
            }
            // InitData runs on every Init, even when the cached data already existed.
            _selfInstance.InitData();
            // This back reference is how other code, such as CPlayerMonster's expedition victory,
            // reaches this component through GetSelf().
            _selfInstance.m_player = this;
            m_creatureData = _selfInstance;

            m_creatureData.m_skill_tree_list = PSkillSys.Instance.m_weaponList;

            CAutoFocusTarget.m_playerTarget.Add(this.gameObject);
            CAutoFocusTarget.m_friendIncludeSelfTarget.Add(this.gameObject);

            // The PlayerInsecn handler routes to Insecen, which plays the entry effect and sets up
            // default skills.
            GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerInsecn, (eventid, p1, p2) => { Insecen(); });


            trans = transform;
            m_rid = CAccMgr.Instance.RID;
            m_fight = CombatValue.GetCurrentTotalAttackCombat();
        }
    }

    public static void resetInstance()
    {
        _selfInstance = null;
    }

    void OnDestroy()
    {
        base.OnDestroy();
    }

    void Update()
    {
        base.Update();
    }

    protected override void UpdateHurt()
    {
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
        // The saved HP ratio is the local player's current HP as a percentage of maximum, read
        // through GetSelf.
        GameRoot.GetGameSystem<CFightInfoSys>().savePlayerHpRatio((float)((GetSelf().m_currentHP / GetSelf().m_maxHP.m_totalValue) * 100));
        base.UpdateHurt();
    }

    //协程方法
    IEnumerator DelayShowWindow()
    {
        // The two second delay is skipped only in real-time PVP battlefield or TigerVsDragon
        // matches; every other case waits first.
        if (!RealTimePVPSys.Instance.CheckIsRTPVPState() || (RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.ERPT_BattleField && RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.EPPT_TigerVsDragon))
        {
            yield return new WaitForSeconds(2);
        }


        if (m_fightLogic.m_isPVP)
        {
            if (GameRoot.GetGameSystem<PVPSys>().GetTimeOutFlag() == false)
            {
                // The result is sent only when PVP has not timed out, with 0 when this creature's
                // type is PT_Player and 1 otherwise.
                GameRoot.GetGameSystem<PVPSys>().SendCheckResult(type == PointType.PT_Player ? 0 : 1);
            }
        }
        else
        {
            if (GameState.GetGameType() == GameType.TYPE_ActivityGold
                || GameState.GetGameType() == GameType.TYPE_ActivityExp
                || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl
                || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Equip)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true);

                GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
            }
            else if (GameState.GetGameType() == GameType.TYPE_Expedition)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ExpeditionFinish, false);
            }
            else if (GameState.GetGameType() == GameType.TYPE_Snatch)
            {
                GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
                CDebug.Log("抢夺++  失败处理");
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_victory_ui_window, RessType.RT_FightWindow, true, 2);
            }
            else if (GameState.GetGameType() == GameType.TYPE_YunBiao)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, 1);
            }
            else if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                GameRoot.GetGameSystem<CTeamFuBenSys>().ShowReviveWindow();
            }
            else if (GameState.GetGameType() == GameType.TYPE_Tower)
            {
                EventSys.Instance.AddEvent(EEventType.TowerFightFinish, false, true);
            }
            else
            {
                if (RealTimePVPSys.Instance.CheckIsRTPVPState())
                {
                    // Real-time PVP types not listed in this switch show no window here.
                    switch (RealTimePVPSys.Instance.m_currentRTPTPType)
                    {
                        case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, 0);
                            break;
                        case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
                            CBattlePVPSys.Instance.ShowPVPAliveWindow();
                            break;
                        case RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE:
                            CPVESys.Instance.ShowPVEAliveWindow();
                            break;
                        case RealTimePVPSys.EnumRTPVPType.EPPT_TigerVsDragon:
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_death_ui_window, RessType.RT_FightWindow, true, 0);
                            break;
                    }
                }
                else
                {
                    // Outside real-time PVP, the remaining modes hand over to CFightInfoSys's
                    // immediate victory handling.
                    GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
                }
            }
        }
    }
    
    protected override void HandleDieAnimEnd()
    {
        EventSys.Instance.AddEventNow(EEventType.PlayerDie, null);
        // Setting CreatureState goes through the overriding setter, so the death is also synced to
        // real-time PVP.
        CreatureState = CreatureGameState.CGS_Death;
        m_animMgr.AnimState = CreatureGameState.CGS_Death;
        StartCoroutine("DelayShowWindow");  
        CAutoFocusTarget.m_playerTarget.Remove(gameObject);
        CAutoFocusTarget.m_friendIncludeSelfTarget.Remove(gameObject);

        // In PVP the method returns before base.HandleDieAnimEnd. The level becomes PVPLose when
        // the dead creature's type is PT_Player and Complete otherwise.
        if (m_fightLogic.m_isPVP)
        {
            if (type == PointType.PT_Player)
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_PVPLose);
                return;
            }
            else
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete);
                return;
            }

        }
        else
        {
            GameType gameType = GameState.GetGameType();
            switch (gameType)
            {
                // World boss and guild war city attack only raise their events and do not set
                // Level_PlayerDie, unlike the other modes.
                case GameType.TYPE_WorldBoss:
                    EventSys.Instance.AddEventNow(EEventType.WorldBossHeroDieAnimEnd, null);
                    break;
                case GameType.TYPE_GuildWarAttackCity:
                    CAttributeDataMgr.RemoveTempScale(CPlayer.GetSelf());
                    EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCityPlayerDieAnimalEnd, null);
                    break;
                case GameType.TYPE_TeamFuBen:
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenPlayerDie, null);
                    break;
                case GameType.TYPE_Snatch:                 
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie);
                    GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();  
                    break;
                case GameType.TYPE_YunBiao:
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie);
                    GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();  
                    break;
                case GameType.TYPE_GuildWarBattle:
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie);
                    Debug.LogError("cplayer:GuildWar_BattleSingleTurnOver");
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSingleTurnOver, CGuildWarSys.BattleSingleTurnFightResultType.Player_Die,false);
                    break;
                default:
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie);
                    break;
            }
        }
        base.HandleDieAnimEnd();
    }

    /// <summary>
    /// The base handler runs first, and then the player-specific HP restore and target-list
    /// handling.
    /// </summary>
    public override void HandleBuffResurrect(float percent, bool isBuff)
    {
        base.HandleBuffResurrect(percent, isBuff);
        HandlePlayerResurrect(percent, isBuff);
    }

    public void HandlePlayerResurrect(float percent = 0, bool isBuff = false)
    {
        // A percent of zero means full HP. Example: max 2000 with percent 0.3 gives 600.
        if (percent != 0)
        {
            m_creatureData.m_currentHP = (long)(m_creatureData.m_maxHP.m_totalValue * percent);
        }
        else
        {
            m_creatureData.m_currentHP = (long)m_creatureData.m_maxHP.m_totalValue;
        }
        CreatureState = CreatureGameState.CGS_Resurrect;

        // A buff-triggered resurrect does not add the player to the target lists again.
        if (isBuff == false)
        {
            CAutoFocusTarget.m_playerTarget.Add(this.gameObject);
            CAutoFocusTarget.m_friendIncludeSelfTarget.Add(this.gameObject);
        }
    }

    void Insecen()
    {
        CreatureState = CreatureGameState.CGS_InScene;
        AddFx("fx_inscene", 5.0f, m_currentTrans, Vector3.zero);
        InitPlayerDefaultSkill(this);
    }

    /// <summary>
    /// CPlayerMonster calls this when the last expedition enemy dies.
    /// </summary>
    public void ShowVictory()
    {
        StartCoroutine("DelayShowVictory");
    }


    public override CreatureGameState CreatureState 
    { 
        get { return m_creatureGameState; }
        set 
        {
            // Writing the same value again neither changes the state nor sends a sync.
            if (m_creatureGameState != value)
            {
                m_creatureGameState = value;
                if (RealTimePVPSys.Instance.CheckIsRTPVPState())
                {
                    RealTimePVPSys.Instance.SyncSelfState(value);
                }
            }
        }
    }
}
