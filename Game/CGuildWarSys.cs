/*
 * Runs the client side of a guild siege boss fight. Init and Reset load timings and boss settings
 * from constants, clear per-fight counters and register network pushes and event handlers. The
 * player starts in a wait area, enters through a portal that sends a fight-start request, and
 * returns there on death, failure or game end. Damage piles up in m_syncTotalDamage and is
 * uploaded and zeroed by SendAttackCitySyncBossHPReq. Boss HP ratios, inspire and revive counts
 * feed the getters the UI reads. Death schedules a revive guarded by a sequence counter, and
 * HandleGameEnd runs once per Init or Reset.
 */
using UnityEngine;
using System;
using tortador;
using System.Collections.Generic;

public partial class CGuildWarSys : ISystem
{
    //
    // ATTACK CITY PART
    //
    private const float m_syncDamageRate = 0.001f;
    private const int PREPARE_WAIT_TIME = 10;
    private const int SHOW_ROUND_RESULT_DELAY_TIME = 2;
    private const int MAX_ROUND = 4;

    private int m_bossID;
    private int m_bossQuailty;
    private int m_bossLevel;
    private int m_bossDiffcult;

    /// <summary>
    /// Assigned in Init; the sync error handler calls back into the system through it.
    /// </summary>
    public static CGuildWarSys Instance;
    private CPortal m_portal;
    private GameObject m_heroGB;
    private EnumState m_currentState;

    //for network datas
    private CMonster m_bossCmonster;
    /// <summary>
    /// Cleared by ResetAttackCityAllNetData and reported by CheckBossHasInit.
    /// </summary>
    private bool m_bossInit;
    /// <summary>
    /// Damage not yet sent to the server; SendAttackCitySyncBossHPReq uploads it and sets it back
    /// to 0 right after sending.
    /// </summary>
    private long m_syncTotalDamage;
    private int m_inspireTimes;
    private int m_reviveTimes;
    /// <summary>
    /// Time stamp from TimerSys.GetCurrentDateTime taken at death, compared against
    /// m_reviveWaitTime in SendAttackCityRevive.
    /// </summary>
    private int m_deadTime;
    private int m_roomIndex;
    /// <summary>
    /// Numerator of GetOwnDamageRatio; reset to 0 with the other fight data.
    /// </summary>
    long m_totalDamageSum;

    /// <summary>
    /// While true, SendAttackCitySyncBossHPReq returns without sending anything.
    /// </summary>
    private bool m_timeOver = false;

    /// <summary>
    /// Makes HandleGameEnd act only once; only Init and Reset set it back to false.
    /// </summary>
    private bool m_isHandleGameEnd = false;
    private bool m_registerAttackCityFightTimer = false;

    /// <summary>
    /// Counts deaths; each revive timer keeps the value from its own death and does nothing if
    /// another death has happened since.
    /// </summary>
    private int m_deadSortSeq = 0;
    bool m_hasAddInpireAttr = false;


    //for showdown
    private long m_killBossUseTime = 0;

    /// <summary>
    /// Own damage rank, reset to 0 between fights.
    /// </summary>
    private int m_seleRank = 0;

    private bool m_isISGuildWarFlag = false;

    private SyncGameState m_curSyncGameState;
    private SynGameStateChange m_curSyncGameStateChange;
    private int m_prepareStateTime;
    private int m_fightStateTime;
    private int m_beforePrepareTime;
    private long m_curEnemyRid;
    private SnatchPlayerInfo m_curFightEnemyInfo;
    private CPlayerMonster m_curEnemyCreature;
    private bool m_curRoundResult_ownWin;
    private bool m_bFirstEnterSet;
    private bool m_bNeedSyncBornPos;
    private bool m_bCheckRegisterGameTimer;
    private GuildBattleInfo m_ownGuildEnterData;
    private GuildBattleInfo m_enemyGuildEnterData;
    private int m_battleRoomIndex;
    private bool m_showReconnectWindow;
    private int m_gmSeq;
    private bool m_changeWeaponInFight;
    private bool m_pvpConnected;
    private GuildWarStatus _m_ogwGuildWarStatus;
    private GuildWarStatus _m_isgwGuildWarStatus;
    private DateTime m_thisWeekStartTime;
    private DateTime _m_ogwGuildCityWarTime;
    private DateTime _m_isgwGuildCityWarTime;
    private DateTime _m_ogwGuildCityWarEndTime;
    private DateTime _m_isgwGuildCityWarEndTime;
    private DateTime _m_ogwGuildPKWarTime;
    private DateTime _m_isgwGuildPKWarTime;
    private DateTime _m_ogwGuildWarResetTime;
    private DateTime _m_isgwGuildWarResetTime;
    private DateTime m_beginGuessTime;
    private int m_cityWarDurTime;
    public int m_PkWarATurnWaitServerTime;
    private EventSys m_eventSys;
    private bool m_bFirstInit;
    private int _m_isgwPkWarATurnGapTime;
    private int _m_ogwPkWarATurnGapTime;
    private int _m_isgwPkWarARoundGapTime;
    private int _m_ogwPkWarARoundGapTime;
    private int _m_isgwPkWarATurnTime;
    private int _m_ogwPkWarATurnTime;
    private int m_nowReq;
    private bool _m_ogwISGMStartTime;
    private bool _m_isgwISGMStartTime;
    private int _m_ogwLastGMStartTime;
    private int _m_isgwLastGMStartTime;
    private CNetSys m_netSys;
    private SCGWarSiegeRank _m_cityWarPersonRank;
    private SCGWarSiegeGRank _m_cityWarGuildRank;
    private SCGWarDuelFinalist _m_isgwCityWarFinalList;
    private SCGWarDuelFinalist _m_ogwCityWarFinalList;
    private SCGWarDuelPairs _m_PkWarPairsArr;
    private int _m_isgwIsSelfInPkWar;
    private int _m_ogwIsSelfInPkWar;
    private SCGWarDuelStatus _m_gwDuelStatusList;
    private SCGWarDuelResult _m_ogwDuelResult;
    private SCGWarDuelResult _m_isgwDuelResult;
    private SCGWarSiegeRank _m_cityWarPersonRank_last;
    private SCGWarSiegeGRank _m_cityWarGuildRank_last;
    private SCGWarDuelFinalist _m_ogwCityWarFinalList_last;
    private SCGWarDuelFinalist _m_isgwCityWarFinalList_last;
    private SCGWarDuelPairs _m_ogwPkWarPairsArr_last;
    private SCGWarDuelPairs _m_isgwPkWarPairsArr_last;
    private SCGWarDuelResult _m_ogwDuelResult_last;
    private SCGWarDuelResult _m_isgwDuelResult_last;
    private int _m_isSelfInPkWar_last;
    private SCGWarDuelStatus _m_ogwDuelStatusList_last;
    private SCGWarDuelStatus _m_isgwDuelStatusList_last;
    public bool m_isInGuildWarState;
    public bool m_OpenMainWindow;

	/// <summary>
	/// Static data and net counters are set before Instance and the handlers, so any handler that
	/// runs finds filled-in values. Each call adds the three event handlers again.
	/// </summary>
	public override void Init()
	{
		base.Init();
        InitStaticData();
        ResetAttackCityAllNetData();
        m_isHandleGameEnd = false;

        Instance = this;
        this.Init_Battle();

		SetEventListener();
        InitAttackCityRegistNet();
        
        // A death event starts the dead state; the end of the death animation moves the hero back
        // to the resurrection point.
        EventSys.Instance.AddHander(EEventType.GuildWar_AttackCityPlayerDie, (eventID, p1, p2) =>
        {
            HandleHeroDie();
        });
        EventSys.Instance.AddHander(EEventType.GuildWar_AttackCityPlayerDieAnimalEnd, (eventID, p1, p2) =>
        {
            HandleBackResurrectionPos();
        });

        EventSys.Instance.AddHander(EEventType.GuildWar_AttackCityGameEnd, (eventID, p1, p2) =>
        {
			// Acts only inside the siege game mode: pending damage is uploaded first, then the
			// player is sent back to the wait area.
			if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
            {
                SendAttackCitySyncBossHPReq();
                ReturnToWaitArea();
            }
        });

		//生成窗口
		SysWinInit();

        m_gmSeq = 0;
        m_deadSortSeq = 0;
        m_registerAttackCityFightTimer = false;
    }

    /// <summary>
    /// Used when the account changes. CancelInvoke stops Invoke-based timers such as the repeating
    /// RevieWaitTimer before state is rebuilt, and the damage ratio, scene, round and state go back
    /// to their starting values.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        base.CancelInvoke();

        InitStaticData();
        ResetAttackCityAllNetData();
        this.ClearBattleData();
        m_deadSortSeq = 0;

        //生成窗口
        SysWinInit();

        m_gmSeq = 0;
        m_deadSortSeq = 0;
        m_registerAttackCityFightTimer = false;
        m_isHandleGameEnd = false;
        AttackRatio = 1f;
        m_curFightScene = 1;
        m_curFightRound = 1;
        m_currentState = EnumState.ES_NotBegin;

        Init_Battle();
        InitAttackCityRegistNet();

        //切换账号
        m_lastGMStartTime = 0;
    }
    private void InitStaticData()
    {
        // data1 and data2 are minutes counted from the start of a week; the difference times 60
        // gives the fight length in seconds.
        int data1 = (int)ConstantsData.GetValue(EnumConstants.EC_LOGIC_SIEGE_WAR_START_TIME);
        int data2 = (int)ConstantsData.GetValue(EnumConstants.EC_LOGIC_SIEGE_WAR_END_TIME);
        // Minutes into the opening day. Example: data1 = 4110 gives 4110 - 2 * 1440 = 1230, so
        // hour 20 and minute 30, a start of 73800 seconds after midnight, and open day 2 + 1 = 3.
        int int_minus = data1 - (data1 / 1440) * 24 * 60;
        int int_hour = int_minus / 60;
        int int_min = int_minus % 60;
        m_attackCityFightTime = (data2 - data1) * 60;
        m_attackCityStartTime = int_hour * 3600 + int_min * 60;
        // For data1 below one week the result is 1 to 7, and 7 is mapped to 0, so the stored day
        // falls in 0 to 6.
        m_attackCityOpenDay = data1 / (24 * 60) + 1;
        if (m_attackCityOpenDay == 7)
        {
            m_attackCityOpenDay = 0;
        }
        m_reviveWaitTime = (int)ConstantsData.GetValue(EnumConstants.EC_LUANDOU_REBORN_TIME);

        m_inspireAddRatio = (int)ConstantsData.GetValue(EnumConstants.EC_GW_ATTACK_INSPIRE_EFFECT);
        m_maxInspireTime = (int)ConstantsData.GetValue(EnumConstants.EC_GW_ATTACK_MAX_INSPIRE);
        m_inspireDiamondCost = (int)ConstantsData.GetValue(EnumConstants.EC_GW_INSPIRE_DIAMONDS);
        
		m_bossID = (int)ConstantsData.GetValue(EnumConstants.EC_GW_ATTACK_BOSS_ID);
        m_bossQuailty = (int)ConstantsData.GetValue(EnumConstants.EC_GW_ATTACK_BOSS_QUALITY);
        m_bossLevel = (int)ConstantsData.GetValue(EnumConstants.EC_GW_ATTACK_BOSS_LEVEL);
        m_bossDiffcult = (int)ConstantsData.GetValue(EnumConstants.EC_GW_ATTACK_BOSS_DIFFCULT);
        m_bossKillAllManInterval = (int)ConstantsData.GetValue(EnumConstants.EC_GW_END_TIME);

		// Two sets of PK timings are loaded, one for each war variant (ogw and isgw prefixes): gap
		// between rounds, gap between turns, and turn length.
		_m_ogwPkWarARoundGapTime = (int) ConstantsData.GetValue(EnumConstants.EC_GW_OLD_PK_INTERVAL_ROUND);
		_m_ogwPkWarATurnGapTime = (int) ConstantsData.GetValue (EnumConstants.EC_GW_OLD_PK_INTERVAL_TURN);
		_m_ogwPkWarATurnTime = (int) ConstantsData.GetValue (EnumConstants.EC_GW_OLD_PK_TIME);

		_m_isgwPkWarARoundGapTime = (int) ConstantsData.GetValue (EnumConstants.EC_GW_NEW_PK_INTERVAL_ROUND);
		_m_isgwPkWarATurnGapTime = (int) ConstantsData.GetValue (EnumConstants.EC_GW_NEW_PK_INTERVAL_TURN);
		_m_isgwPkWarATurnTime = (int) ConstantsData.GetValue (EnumConstants.EC_GW_NEW_PK_TIME);

		m_PkWarATurnWaitServerTime = (int) ConstantsData.GetValue (EnumConstants.EC_GW_PK_WAIT_SERVER_TIME);


    }

    /// <summary>
    /// Clamps the configured level to at most 100.
    /// </summary>
    public int GetAttackCityBossLv()
    {
        if (m_bossLevel > 100)
            return 100;
        return m_bossLevel;
    }

    public int GetAttackCityBossDiffcult()
    {
        return m_bossDiffcult;
    }

    public int GetAttackCityBossID()
    {
        return m_bossID;
    }

	public int GetInspireDiamondCost(){
		return m_inspireDiamondCost;
	}

	public int GetReviveDiamondCost(){
		return m_reviveDiamondCost;
	}

    public int GetInspireOneRatio()
    {
        return m_inspireAddRatio;
    }
    public int GetMaxInspireTimes()
    {
        return m_maxInspireTime;
    }
    /// <summary>
    /// Both boss HP fields start at long.MaxValue, so before real values arrive the HP ratio reads
    /// 1 ("100%") and the own-damage ratio reads 0, with no division by zero. The player is marked
    /// as being in the wait area.
    /// </summary>
    private void ResetAttackCityAllNetData()
    {
        m_roomPeopleNum = 1;
        m_inspireTimes = 0;
        m_roomIndex = 0;
        m_deadTime = 0;
        m_reviveTimes = 0;

        m_attackCityDamageRankList.Clear();
        m_seleRank = 0;

        m_bossTotalHp = long.MaxValue;
        m_totalDamageSum = 0;
        m_bossCurrentHp = long.MaxValue;
        m_peopleInWaitArea = true;

        m_hasAddInpireAttr = false;

        m_timeOver = false;
        m_bossInit = false;

        m_killBossUseTime = 0;
    }
    public void SetFightType(SceneType type)
    {
        m_sceneType = type;
    }
    public SceneType GetFightType()
    {
        return m_sceneType;
    }
    public int GetRoomIndex()
    {
        return m_roomIndex;
    }
    public int GetRoomPeopleNum()
    {
        return m_roomPeopleNum;
    }
    /// <summary>
    /// Total bonus grows linearly; for example 3 inspires at 10 each give 30.
    /// </summary>
    public int GetInspireAddRatio()
    {
        return m_inspireTimes * m_inspireAddRatio;
    }
    public int GetReviveTime()
    {
        return m_reviveTimes;
    }
    public int GetInspireTimes()
    {
        return m_inspireTimes;
    }

    public int GetSelfRank()
    {
        return m_seleRank;
    }
    public List<WorldBossSys.CWbRank> GetAttackCityRankList()
    {
        return m_attackCityDamageRankList;
    }
    /// <summary>
    /// With the boss total still at long.MaxValue this is effectively 0.
    /// </summary>
    public float GetOwnDamageRatio()
    {
        return (m_totalDamageSum) * 1.0f / m_bossTotalHp;
    }
    public bool CheckBossHasInit()
    {
        return m_bossInit;
    }
    public long GetKillBossUseTime()
    {
        return m_killBossUseTime;
    }

    public long GetBossCurrentHP()
    {
        return m_bossCurrentHp;
    }
    
    public void InitDataBeforeEnter()
    {
        ResetAttackCityAllNetData();
    }

    #region NETWORK
    public string GetCurrentHPStr()
    {
        // Rounds to two decimals: ratio 0.123456 gives 1234.56 + 0.5, truncated to 1235, divided
        // by 100 to 12.35, so the result is "12.35%". The string is also cached in
        // m_worldBossHpStr.
        float ratio = (float)((m_bossCurrentHp) * 1.0 / m_bossTotalHp);
        m_worldBossHpStr = ((int)(ratio * 10000 + 0.5f) / 100f) + "%";
        return m_worldBossHpStr;
    }
    public string GetOwnGuildDamage()
    {
        // Complement of the remaining HP with the same rounding: 0.123456 left gives "87.65%"
        // dealt.
        float ratio = (float)((m_bossCurrentHp) * 1.0 / m_bossTotalHp);
        return ((int)((1 - ratio) * 10000 + 0.5f) / 100f) + "%";
    }
    
    /// <summary>
    /// Refreshes the cached percent string as a side effect but returns the unrounded ratio.
    /// </summary>
    public float GetCurrentHPRate()
    {
        float ratio = (float)((m_bossCurrentHp) * 1.0 / m_bossTotalHp);
        m_worldBossHpStr = ((int)(ratio * 10000 + 0.5f) / 100f) + "%";
        return (m_bossCurrentHp) * 1.0f / m_bossTotalHp;
    }

    /// <summary>
    /// The hero's position at this call becomes the resurrection point used after death, on
    /// fight-start failure and on return to the wait area.
    /// </summary>
    public void InitHeroGB(GameObject heroGB)
    {
        m_heroGB = heroGB;
        m_resurrectionPos = heroGB.transform.position;
    }
    #endregion

    public EnumState GetState()
    {
        return m_currentState;
    }
    public bool CheckHasReborn()
    {
        return true;
    }

    public void InitBossData(CMonster monster)
    {
        m_bossCmonster = monster;
    }
    /// <summary>
    /// Needs InitBossData first. It rebuilds the boss's data at the configured level and difficulty
    /// while keeping its ID, takes the total HP from the new max HP, and writes the server-known
    /// current HP back onto the creature.
    /// </summary>
    private void ResetBossData()
    {
        int iID = m_bossCmonster.m_monsterData.m_ID;
        m_bossCmonster.m_monsterData = new MonsterData(iID, m_bossLevel, m_bossDiffcult);
        m_bossCmonster.m_creatureData = m_bossCmonster.m_monsterData;

        m_bossTotalHp = (long)m_bossCmonster.m_creatureData.m_maxHP.m_totalValue;
        m_bossCmonster.m_creatureData.m_currentHP = m_bossCurrentHp;
    }

    /// <summary>
    /// Drops the scene object references so a later fight must call InitHeroGB, InitPortal and
    /// InitBossData again.
    /// </summary>
    public void ClearThisWarData()
    {
        m_heroGB = null;
        m_portal = null;
        m_bossCmonster = null;
    }
    public CMonster GetAttackCityBossMonster()
    {
        return m_bossCmonster;
    }
    
    /// <summary>
    /// Uses seconds since midnight. Example: start 73800 (20:30) and fight length 1800; at 20:40:00
    /// now is 74400, elapsed is 600 and 1200 is returned. Past the end it returns 0; before the
    /// start, elapsed is negative, so the result is larger than the fight length.
    /// </summary>
    public int GetGameEndLeftTime()
    {
        DateTime dtNow = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        int nowTime = dtNow.Hour * 3600 + dtNow.Minute * 60 + dtNow.Second;
        int attackCityLeftTime = nowTime - m_attackCityStartTime;
        if (attackCityLeftTime < m_attackCityFightTime)
            return m_attackCityFightTime - attackCityLeftTime;

        return 0;
    }

    /// <summary>
    /// When the fight is already in ES_Normal the portal opens at once with battle music; otherwise
    /// it stays shut until something calls OpenPortal.
    /// </summary>
    public void InitPortal(CPortal portal)
    {
        m_portal = portal;
        if (m_currentState == EnumState.ES_Normal)
        {
            OpenPortal();
            SoundManager.instance.PlayBGMusic(EnumSceneType.EST_BattleScene);
        }
    }
    public void OpenPortal()
    {
        if (m_portal != null)
        {
            // EnterGame runs on entering the portal and BeforeEnterGame runs before it; with no
            // portal set this does nothing.
            m_portal.Open(EnterGame, BeforeEnterGame);
        }
    }
    /// <summary>
    /// Puts the level into monster stand-by, strips buffs from the player's data, queues a buff
    /// re-init and fires the enter event at once.
    /// </summary>
    private void BeforeEnterGame()
    {
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy);
        PlayerData cf = CPlayer.GetSelf();
        CAttributeDataMgr.RemoveBuff(cf);
        EventSys.Instance.AddEvent(EEventType.BuffPlayerInit, 0, false);
        EventSys.Instance.AddEventNow(EEventType.GuildWar_EnterGame);
    }
    /// <summary>
    /// Hides the named effect under fx_root when it exists, then asks the server to start the
    /// fight; the wait-area state changes only if that request fails.
    /// </summary>
    private void EnterGame()
    {
        EventSys.Instance.AddEventNow(EEventType.ViewToWar);

        GameObject guObj = GameObject.Find("fx_root");
        Transform guTrans = guObj.transform.Find("fx_longmaibaozha_01");
        if (guTrans != null)
        {
            TortaDorUITools.SetActive(guTrans, false);
        }


        SendAttackCityFightStartReq();
    }

	/// <summary>
	/// If the player is dead, the death effect, revive countdown UI and RevieWaitTimer are stopped
	/// first. The portal then closes and the guild rank is requested: code 0 opens the result
	/// window, and any other code shows a tip and returns the player to the wait area.
	/// </summary>
	private void HandleGameEnd()
    {
        if (!m_isHandleGameEnd)
        {
            m_isHandleGameEnd = true;
            if (m_currentState == EnumState.ES_Dead)
            {
                EventSys.Instance.AddEventNow(EEventType.HidePlayerDieFx);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityReviveTime, 0);
                CancelInvoke("RevieWaitTimer");
            }
            m_currentState = EnumState.ES_NotBegin;

            if (m_portal != null)
            {
                m_portal.Close();
            }

            Action<int> callback = (reqCode) =>
            {
                if (reqCode == 0)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_attackcity_result_ui_window, RessType.RT_FightWindow, true, 0, "");
                }
                else
                {
                    ShowTips(TextData.GetText(400467));
                    ReturnToWaitArea();
                }
            };
            TryCityWarGuildRankReq(callback, 1);
        }
    }
    /// <summary>
    /// Does nothing outside the siege game mode. Passing false skips the camera correction meant
    /// for deaths.
    /// </summary>
    public void ReturnToWaitArea()
    {
        CDebug.LogError("ReturnToWaitArea");
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            CDebug.LogError("HandleBackResurrectionPos(false)");
            HandleBackResurrectionPos(false);
            GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
        }
    }
    private void HandleHeroDie()
    {
        // A repeated death event while already dead returns here, so the die request and revive
        // timer are not doubled.
        if (m_currentState == EnumState.ES_Dead)
            return;

        m_currentState = EnumState.ES_Dead;
        CPlayer.GetSelf().m_player.ClearCurrentBuff();
        CPlayer.GetSelf().m_player.m_fightLogic.ClearAttack(false);
        EventSys.Instance.AddEventNow(EEventType.ShowPlayerDieFx);
        SendAttackCityPlayDieReq();

        // The timer closure compares its captured sequence number, so only the most recent death
        // can trigger SendAttackCityRevive, and only while still dead.
        m_deadSortSeq++;
        int curSeq = m_deadSortSeq;
		TimerSys.Instance.AddTimerEventByLeftTime (() => 
		{
			if ( curSeq == m_deadSortSeq && m_currentState == EnumState.ES_Dead)
			{
				SendAttackCityRevive ( );
			}
		}, m_reviveWaitTime);


        // Uploads pending damage at the moment of death.
        SendAttackCitySyncBossHPReq();
    }

    private void HandleBackResurrectionPos(bool bPlayerDie = true)
    {
        // Runs only when neither the level state nor the flag says the player is in the wait area.
        // The flag is set first, so a second call right after is ignored. m_heroGB and
        // m_bossCmonster must be set.
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_InWaitArea &&!m_peopleInWaitArea)
        {
            m_peopleInWaitArea = true;

		    // The boss is set idle with its attacks cleared, so it does not keep acting on the
		    // player who left.
		    m_heroGB.transform.position = m_resurrectionPos;
		    m_bossCmonster.CreatureState = Creature.CreatureGameState.CGS_Idle;
		    m_bossCmonster.m_fightLogic.ClearAttack(false);

            PlayerController pc = CPlayer.GetSelf().m_player.GetComponent<PlayerController>();
            if( pc != null )
                pc.ClearAttack(false);
            if (bPlayerDie)
            {
                EventSys.Instance.AddEventNow(EEventType.MoveCamera, "", false);//玩家死亡后，要矫正镜头
            }
            CPlayer.GetSelf().m_player.CreatureState = Creature.CreatureGameState.CGS_Idle;
            EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCitySetCamera, true);
            CDebug.LogError("GuildWar_AttackCitySetCamera true");
            CPlayer.GetSelf().m_player.HandlePlayerResurrect(0f, false);
            EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans);
            // Re-enters the siege scene, swaps the fight windows back to the wait-area layout and
            // records the wait-area level state.
            SceneManager.Instance.Enter(SceneType.GuildWar_AttackCity);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_sec_ui_window, false, 0, "");
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 2, "", null);
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea);

            //宠物处理
            EventSys.Instance.AddEvent(EEventType.PetResetPos);

            EventSys.Instance.AddEvent(EEventType.MountStatusSelfChange, true);
        }

	}

    public int GetResurrectionPrice()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_WB_BUY_RESURRECTION_DIAMONDS_NUM);
    }

    private void InitAttackCityRegistNet()
    {

        // Routes server pushes to handlers. The three UI_ENTER commands all show the invite tip,
        // passing 1, 2 or 3 to tell siege, duel and PvP apart.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_VICTORY, (msg) =>
        {
            HanldeAttackCityVictoryPush(msg.body.gwarSiegeVictoryPush);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE_PUSH, (msg) =>
        {
            HanldeAttackCityInspritePush(msg.body.gwarSiegeInspirePush);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_GTOP, (msg) =>
        {
            HandleAttackCityRankPush(msg.body.gwarSiegeGTopPush);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_ROLE_NUM, (msg) =>
        {
            HandleAttackCitySyncPeopleNum(msg.body.gwarSiegeRoleNum);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_UI_ENTER, (msg) =>
        {
            ShowInviteTip( 1 );
        });
        
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_UI_ENTER, (msg) =>
		{
			ShowInviteTip( 2 );
		});
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_PVP_GWAR_UI_ENTER, (msg) =>
		{
			ShowInviteTip( 3 );
		});

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_HARM_TIMES, (msg) =>
        {
            SCGWarSiegeHarmTimes push = msg.body.gwarSiegeHarmTimes;
            if ( push != null )
            {
                // Each extra harm step adds 0.5, so add_harm_times 2 gives 2.0. Reason 1 picks
                // chat tip 99 and any other reason picks 100; the guild name fills the broadcast.
                AttackRatio = 1.0f + push.add_harm_times * 0.5f;
                int tipType = (push.reason == 1) ? 99 : 100;

                //系统广播
                List<string> paramList = new List<string>();
                paramList.Add(push.gname);
                CChatSys.Instance.AddSystemMsgItemSelf(1, tipType, paramList);
                EventSys.Instance.AddEvent(EEventType.GuildWar_UI_Msg_RefreshAttackCityHarmRatio, push.gname, push.reason);
            }
        });
    }

    public void SendAttackCityEnterReq()
	{
        // Counters are cleared before the request so the response handler writes onto fresh state.
        InitDataBeforeEnter();
        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_ENTER, null, (msg) =>
        {
            HandleAttackCityEnterReq(msg.body.gwarSiegeEnterRsp);
        }, null, true, false, null, true, false, null);
    }
    public void SendAttackCityLeaveReq()
    {
        // The response is ignored. The client leaves the scene, switches to the main city and
        // clears fight data straight away without waiting for the server.
        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_LEAVE, null, (msg) =>
        {
            //nothing to do
        }, null, true, false, null, true, false, null);

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene);
        GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);

        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();

        ResetAttackCityAllNetData();
        base.CancelInvoke();
    }
    public void SendAttackCityInspireReq(Action callBack)
    {
        // Checked on the client before sending; the count only goes up in the success callback.
        if (m_inspireTimes >= m_maxInspireTime)
        {
            ShowTips(TextData.GetText(160001));
            return;
        }

        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE, null, (msg) =>
        {
            ShowTips(TextData.GetText(160002));
            m_inspireTimes++;
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityInspire, null, null);
            if (callBack != null)
                callBack();
        }, null, true, false, null, false, true, null);
    }

    public void SendAttackCityFightStartReq()
    {
        // On failure the hero goes back to the resurrection point in the wait area and the portal
        // reopens, so the player can try to enter again.
        NetMsgFailCallBack onFail = () =>
        {
            m_heroGB.transform.position = m_resurrectionPos;
            m_peopleInWaitArea = true;
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea);
            OpenPortal();
        };
        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_START, null, (msg) =>
        {
            HandleAttackCityFightStartReq(msg.body.gwarSiegeStartRsp);
        }, onFail, true, false, null, false, true, onFail);
    }

    public void SendAttackCitySyncBossHPReq()
    {
        if (m_timeOver)
            return;

        // Packs the pending damage; CAttCheckSys.HandleBattleOver may change the request by ref
        // before it is sent.
        CSPackageBody request = new CSPackageBody();
        request.gwarSiegeSyncReq = new CSGWarSiegeSync();
        request.gwarSiegeSyncReq.harm = m_syncTotalDamage;

        CAttCheckSys.Instance.HandleBattleOver(ref request);

        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_SYNC, request, (msg) =>
        {
            HandleAttackCitySyncBossHPReq(msg.body.gwarSiegeSyncRsp);

        }, true, (msg) =>
        {
            // A damage error from the server shows a tip and makes the player leave the siege.
            if (msg.head.errno == CS_ERRNO.ERRNO_PLAYER_DAMAGE_ERROR)
            {
                ShowTips(TextData.GetText(61025));
                CGuildWarSys.Instance.SendAttackCityLeaveReq();
                m_syncTotalDamage = 0;
                return;
            }
        }, false, false, new CNetSendOption(-1, true, 8000), false, true, null);
        // Zeroed as soon as the request is sent, not when the reply arrives.
        m_syncTotalDamage = 0;
    }
    public void SendAttackCityPlayDieReq()
    {
        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_DEAD, null, (msg) => { }, null, false, false, null, true, true, null);
        // Records the death time and restarts RevieWaitTimer as a one-second repeating Invoke.
        // Cancelling first keeps only one copy running.
        m_deadTime = TimerSys.Instance.GetCurrentDateTime();

        CancelInvoke("RevieWaitTimer");
        InvokeRepeating("RevieWaitTimer", 0, 1);      
        
    }
    public void SendAttackCityRevive()
    {
        int curTime = TimerSys.Instance.GetCurrentDateTime();
        // If less than m_reviveWaitTime has passed since death, a relive request is sent and
        // HandleRerussection runs on success and on failure alike. Otherwise it runs locally with
        // no request.
        if (curTime - m_deadTime < m_reviveWaitTime)
        {
            SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_RELIVE, null, (msg) => {
                HandleRerussection();
            }, () => {
                HandleRerussection();
            }, false, false, null, false, true, null);
            return;            
        }     
        
        HandleRerussection();
    }

}
