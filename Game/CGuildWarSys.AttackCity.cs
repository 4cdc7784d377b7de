/*
 * Drives the client side of a timed guild siege against a boss, and also holds the scheduling
 * checks, network wrapper and round bookkeeping for the guild-versus-guild battle mode. Server
 * pushes for entering, start, boss HP sync, rank, inspire, player count and victory update shared
 * fields such as the boss HP, kill time, room and state. Those handlers raise UI events and start
 * repeating Unity invokes that poll the clock every second or every three seconds. Every time
 * window is computed as seconds since midnight plus a day of week, so the configured start, open
 * day and duration fields must be set before any check runs. Properties keyed on the inter-server
 * flag pick which battle schedule fields are read or written.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 1)提供摘星者，击败boss提供库存
/// 2)boss缩小
/// 3)使用旧系统的消息，保持接口一致
/// 4)倒计时在boss房间缩小的信息面板显示
/// 5)不同服务器？不同行会
/// 6)boss信息盖在地图上，死了boss才打开出口
/// </summary>
public partial class CGuildWarSys : ISystem
{
    /// <summary>
    /// Handles the server reply on entering the siege. Boss HP and kill time are taken only once
    /// the fight has started (passSecond &gt;= 0). Damage ratio example: add_harm_times = 2 gives 1
    /// + 2 * 0.5 = 2.0.
    /// </summary>
    private void HandleAttackCityEnterReq(tortador.SCGWarSiegeEnter msg)
    {
        // Seconds since local midnight, e.g. 20:30:15 gives 73815; passSecond is negative before
        // the configured start.
        DateTime date = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        int curTime = date.Hour * 3600 + date.Minute * 60 + date.Second;
        int passSecond = curTime - this.m_attackCityStartTime;
        if (passSecond >= 0)
        {
            m_bossCurrentHp = msg.boss_hp;
            if (msg.win_time > 0)
            {
                m_killBossUseTime = msg.win_time;
            }
            EventSys.Instance.AddEventNow(EEventType.GuildWar_UI_Msg_UpdateBossHP,null,null);
        }

        this.m_inspireTimes = msg.guild_inspire;
        this.m_deadTime = msg.dead_time;
        this.m_reviveTimes = msg.relive_times;
        this.m_roomIndex = msg.screen;
        this.AttackRatio = 1 + msg.add_harm_times * 0.5f;

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameState, EGameStateType.GameState, "guildwar_attackcity");
        GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_GuildWar);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();

        // CancelInvoke with no argument stops every pending invoke on this object, including
        // SyncTimer and KillAllTimer from an earlier entry, before the two pollers restart.
        this.CancelInvoke();

        this.InvokeRepeating("WaitFightStartTimer", 0.0f, 1.0f);
        this.InvokeRepeating("RevieWaitTimer", 0.0f, 1.0f);

        // The flag keeps the end-of-fight timer to one registration even when the player enters
        // again. The timer fires after the seconds still left, e.g. fight time 1800 and passSecond
        // 600 fire after 1200.
        if (!m_registerAttackCityFightTimer)
        {
            m_registerAttackCityFightTimer = true;
            if (passSecond < m_attackCityFightTime)
            {
                TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                {
                    // m_timeOver marks the timed end, and the null message tells the victory
                    // handler that no server kill time exists.
                    this.m_timeOver = true;
                    HanldeAttackCityVictoryPush(null);
                }, this.m_attackCityFightTime - passSecond);
            }
        }
    }

    /// <summary>
    /// Ends the siege for a server victory push (msg set) or for the fight timer running out (msg
    /// null). The result is applied only while the attack-city game state is active, but the state
    /// is reset to not begun in either case.
    /// </summary>
    private void HanldeAttackCityVictoryPush(tortador.SCGWarSiegeVictory msg)
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            SendAttackCitySyncBossHPReq();
            if (msg != null)
            {
                // Keeps the shortest kill time: a message is taken when no time is stored yet (<=
                // 0) or when its time beats the stored one, e.g. stored 300 and msg.time 250 gives
                // 250.
                if (m_killBossUseTime <= 0 || m_killBossUseTime > msg.time)
                {
                    m_killBossUseTime = msg.time;
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_RefreshAttackCityResultWindowFinishTime, null, null);
                }
            }
            else if (m_killBossUseTime <= 0)
            {
                // On timeout with no kill recorded, the whole fight duration counts as the result
                // time.
                m_killBossUseTime = m_attackCityFightTime;
            }

            HandleGameEnd();
        }

        this.m_currentState = EnumState.ES_NotBegin;
    }

    /// <summary>
    /// Inspire counts only rise; a push with an equal or lower count leaves the value and the UI
    /// unchanged.
    /// </summary>
    private void HanldeAttackCityInspritePush(tortador.SCGWarSiegeInspirePush inspriteData)
    {
        if (this.m_inspireTimes < inspriteData.inspire)
        {
            this.m_inspireTimes = inspriteData.inspire;
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityInspire, null, null);
        }
    }

    /// <summary>
    /// Rebuilds the damage ranking from a server push. The boss max HP is rebuilt from the monster
    /// data at the pushed level, and the current HP is capped at max minus total guild damage.
    /// Example: max 1,000,000 and damage 400,000 cap a stored 700,000 to 600,000.
    /// </summary>
    private void HandleAttackCityRankPush(tortador.SCGWarSiegeGTop rankData)
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity && rankData != null)
        {
            this.m_seleRank = rankData.my_rank;
            this.m_totalDamageSum = rankData.our_harm;
            // The list is cleared before refilling, so each push replaces the ranking rather than
            // appending to it.
            this.m_attackCityDamageRankList.Clear();

            this.m_bossLevel = rankData.boss_level;
            // The stored level is capped at 100.
            if (m_bossLevel > 100)
            {
                m_bossLevel = 100;
            }
            int monsterID = this.m_bossCmonster.m_monsterData.m_ID;
            MonsterData md = new MonsterData(monsterID, rankData.boss_level, m_bossDiffcult);
            this.m_bossTotalHp = (long)(md.m_maxHP.m_totalValue);
            long surplusHp = m_bossTotalHp - m_totalDamageSum;
            if (m_bossCurrentHp > surplusHp)
            {
                m_bossCurrentHp = surplusHp;
            }

            for (int i = 0; i < rankData.items.Count; i++)
            {
                // Rank numbers start at 1 in list order, and each entry gets the boss max HP.
                WorldBossSys.CWbRank pvd = new WorldBossSys.CWbRank(rankData.items[i], i + 1, md.m_maxHP.m_totalValue);
                this.m_attackCityDamageRankList.Add(pvd);
            }

            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GuildWar_UI_Msg_UpdateAttackCityRank, null, null);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GuildWar_UI_Msg_UpdateBossHP, null, null);
        }
    }

    /// <summary>
    /// Stores the room's player count and tells the UI.
    /// </summary>
    private void HandleAttackCitySyncPeopleNum(tortador.SCGWarSiegeRoleNum msg)
    {
        this.m_roomPeopleNum = msg.num;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityPeopleNum, null, null);
    }

    /// <summary>
    /// Applies a periodic boss HP sync from the server to both the stored HP and the boss creature,
    /// then refreshes the HP text and the result window time.
    /// </summary>
    private void HandleAttackCitySyncBossHPReq(tortador.SCGWarSiegeSync data)
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            CDebug.LogError("boss hp:" + data.boss_hp);
            this.m_bossCurrentHp = data.boss_hp;
            this.m_bossCmonster.m_creatureData.m_currentHP = data.boss_hp;

            // The HP fraction is computed in double to avoid integer division on the long HP
            // values.
            float ratio = (float)(m_bossCmonster.m_creatureData.m_currentHP * 1d / m_bossCmonster.m_creatureData.m_maxHP.m_totalValue);
            // Rounds to two decimals of a percent, e.g. ratio 0.123456 gives 1234.56 + 0.5,
            // truncated to 1235, then 12.35%.
            this.m_worldBossHpStr = ((int)((ratio * 10000) + 0.5f) / 100f + "%");
            EventSys.Instance.AddEventNow(EEventType.GuildWar_UI_Msg_UpdateBossHP, null, null);

            if (data.boss_hp <= 0)
            {
                //boss死
                this.m_bossCmonster.CreatureState = Creature.CreatureGameState.CGS_Death;
                // A zero time in the sync leaves the stored kill time untouched.
                if (data.time != 0)
                {
                    m_killBossUseTime = data.time;

                }
            }

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_RefreshAttackCityResultWindowFinishTime, null, null);


        }
    }


    /// <summary>
    /// 处理攻击城市战场开始数据
    /// 这个是gws模块保留下来的接口
    /// </summary>
    public void HandleAttackCityFightStartReq(tortador.SCGWarSiegeStart data)
    {
        // Applies the fight start data, switches the scene from waiting to fighting, and starts
        // the HP sync and kill-all timers. When the window has already closed it shows a tip,
        // sends the hero to the resurrection point and returns before any of the fighting setup
        // runs.
        CDebug.LogError("HandleAttackCityFightStartReq(false)");
        if (data != null)
        {
            this.m_bossCurrentHp = data.boss_hp;
            this.AttackRatio = 1 + data.add_harm_times * 0.5f;


            // Boss level and HP are applied only when the boss creature exists; ResetBossData runs
            // before the HP is written so the pushed value is kept.
            if (m_bossCmonster != null)
            {
                this.m_bossLevel = data.boss_level;
                if (m_bossLevel > 100)
                {
                    m_bossLevel = 100;
                }
                m_bossInit = true;
                ResetBossData();
                m_bossCmonster.m_creatureData.m_currentHP = data.boss_hp;
                m_bossCurrentHp = data.boss_hp;

            }
        }

        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.m_currentGameType == GameType.TYPE_GuildWarAttackCity)
        {
            SoundManager.instance.PlayBGMusic(EnumSceneType.EST_BattleScene);
        }
        this.m_currentState = EnumState.ES_Normal;

        DateTime date = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        int curTime = date.Hour * 3600 + date.Minute * 60 + date.Second;
        int passSecond = curTime - this.m_attackCityStartTime;
        // Example: start at 72000 with a 1800-second fight, so any time at or after 73800 counts
        // as finished.
        if (passSecond >= this.m_attackCityFightTime)
        {
            //已经过时了
            CGuildWarSys.ShowTips(TextData.GetText(160003));
            this.m_currentState = EnumState.ES_NotBegin;
            this.m_heroGB.transform.position = this.m_resurrectionPos;
            return;
        }

        // After this the level state is Level_Normal, which KillAllTimer requires before it counts
        // down.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
        this.m_portal.Close();

        //切换技能卡牌,这里可能比较晚
        CCardSys.Instance.UpdateGuildWarAttackCityCurrentFightCard();

        //有队长让手动走,这个走了
        EventSys.Instance.AddEvent(EEventType.SelfLeaveScene, false, null);
        EventSys.Instance.AddEventNow(EEventType.RecoveryExtraJostickTrans, null, null);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_attackcity_wait_ui_window, RessType.RT_FightWindow, false, 0, "");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, false, 0, "");

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "main_ui_window");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, false, 0, "");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_sec_ui_window, RessType.RT_FightWindow, true, 2, "");
        EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCitySetCamera, false,null);

        this.m_peopleInWaitArea = false;

        // The flag keeps the inspire bonus from being applied twice across repeated start
        // messages.
        if (!m_hasAddInpireAttr)
        {

            EnableGuildInspire(CPlayer.GetSelf().m_player);
            m_hasAddInpireAttr = true;
        }

        // Cancelling first keeps a single three-second sync running when start arrives more than
        // once.
        this.CancelInvoke("SyncTimer");
        this.InvokeRepeating("SyncTimer", 0.0f, 3.0f);

        this.CancelInvoke("KillAllTimer");

        // Resets the kill-all countdown to its full interval on each start.
        this.m_bossKillPeopleSaveTime = this.m_bossKillAllManInterval;
        this.InvokeRepeating("KillAllTimer", 0.0f, 1.0f);

        // Inspire bonus as a fraction, e.g. 3 inspires at a ratio of 10 give 30 / 100 = 0.3.
        CPlayer.GetSelf().m_physicalAttack.m_tempTotalScale = (m_inspireTimes * m_inspireAddRatio) / 100.0f;
    }

    /// <summary>
    /// On revive, the portal reopens only while the siege is active and not yet ended. The revive
    /// countdown is always zeroed, its poller stopped and the state set back to normal.
    /// </summary>
    private void HandleRerussection()
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity && !m_isHandleGameEnd)
        {
            this.OpenPortal();
            EventSys.Instance.AddEventNow(EEventType.HidePlayerDieFx, null, null);
        }

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityReviveTime, 0, null);
        this.CancelInvoke("RevieWaitTimer");
        this.m_currentState = EnumState.ES_Normal;
    }

    /// <summary>
    /// 判断是否进入攻城战时间
    /// </summary>
    public int CheckAttackCityRemainTime()
    {
        DateTime date = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        int curTime = date.Hour * 3600 + date.Minute * 60 + date.Second;
        int remainTime = this.GetRemainTime((int)date.DayOfWeek, curTime, m_attackCityOpenDay, this.m_attackCityStartTime, this.m_attackCityFightTime);
        return remainTime;
    }

    /// <summary>
    /// Adds local damage to the running total that is kept for syncing.
    /// </summary>
    public void AddSelfDamamge(long damage)
    {
        m_syncTotalDamage += damage;
    }

    /// <summary>
    /// Runs every second after entry. A remain value between -fightTime and 0 means the fight is
    /// on, and the UI gets the seconds left. Otherwise it gets the wait before start.
    /// </summary>
    private void WaitFightStartTimer()
    {
        int remainTime = this.CheckAttackCityRemainTime();

        if (remainTime <= 0 && remainTime >= -this.m_attackCityFightTime)
        {
            //开始了
            if (this.m_bossCurrentHp > 0 && this.m_currentState != EnumState.ES_Dead && !m_isHandleGameEnd)
            {
                this.OpenPortal();
            }
            else if (this.m_portal != null)
            {
                this.m_portal.Close();
            }

            //进入攻城倒计时
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCitWaitTime, 0, this.m_attackCityFightTime + remainTime);
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCitWaitTime, 1, remainTime);
        }
    }



    /// <summary>
    /// Runs every second and shows the revive countdown while the player is dead. It stops itself
    /// once the wait is over, the state is no longer dead, or the game has ended.
    /// </summary>
    private void RevieWaitTimer()
    {
        //复活等待
        int currentTime = TimerSys.Instance.GetCurrentDateTime();
        // Example: a wait of 10 and a death 4 seconds ago show 10 - 4 = 6.
        int refreshTime = currentTime - this.m_deadTime;

        if (refreshTime <= this.m_reviveWaitTime && this.m_currentState == EnumState.ES_Dead && !m_isHandleGameEnd)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityReviveTime, (this.m_reviveWaitTime - refreshTime), null);
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityReviveTime, 0, null);
            this.CancelInvoke("RevieWaitTimer");
        }
    }

    /// <summary>
    /// Every three seconds during the fight, asks the server for boss HP, but only while the
    /// attack-city game state is current.
    /// </summary>
    private void SyncTimer()
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            SendAttackCitySyncBossHPReq();
        }
    }

    /// <summary>
    /// Counts down one second per call during a normal level. When the count reaches zero while the
    /// player and the boss both live and the state is normal, it shows the blast effect and kills
    /// the player 1.5 seconds later.
    /// </summary>
    private void KillAllTimer()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal)
        {
            DateTime date = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
            int curTime = date.Hour * 3600 + date.Minute * 60 + date.Second;
            int passSecond = curTime - this.m_attackCityStartTime;
            if (passSecond < this.m_attackCityFightTime)
            {
                //未结束
                this.m_bossKillPeopleSaveTime--;
                if (this.m_bossKillPeopleSaveTime <= 0 && GameTargetManager.CreateInstance().GetPlayer().CreatureState != Creature.CreatureGameState.CGS_Death && this.m_bossCmonster.CreatureState != Creature.CreatureGameState.CGS_Death && this.m_currentState == EnumState.ES_Normal)
                {
                    GameObject fxRoot = GameObject.Find("fx_root");
                    Transform fxboomTrans = fxRoot.transform.Find("fx_longmaibaozha_01");
                    if (fxboomTrans != null)
                    {
                        TortaDorUITools.SetActive(fxboomTrans, true);
                    }


                    // Cancelling here makes the kill fire once per start;
                    // HandleAttackCityFightStartReq resets the count and restarts the timer.
                    this.CancelInvoke("KillAllTimer");
                    this.Invoke("DelayKillPlayer", 1.5f);
                }
            }
        }
    }

    /// <summary>
    /// Shows a damage popup equal to the player's remaining HP, sets HP to zero, marks the creature
    /// dead and switches the level to the player-died state.
    /// </summary>
    private void DelayKillPlayer()
    {
        DamagePopup newpop = new DamagePopup((int)GameTargetManager.CreateInstance().GetPlayer().m_creatureData.m_currentHP, false, false, false, false, 0, false, false, false, null, false, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, GameTargetManager.CreateInstance().GetPlayer(), newpop);
        CPlayer.GetSelf().m_currentHP = 0;
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true, null);

        GameTargetManager.CreateInstance().GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Death;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie, true);
    }

    public void EnableGuildInspire(CPlayer player)
    {

    }

    // 检查是否可以进入游戏主流程
    public bool CheckOrdinaryGuildWarStart()
    {
        var date = TimerSys.Instance.GetCurrentDate();
        int curTime = date.Hour * 3600 + date.Minute * 60 + date.Second;


        //在攻城战时期
        if (this.m_attackCityOpenDay == (int)date.DayOfWeek &&
            curTime >= this.m_attackCityStartTime &&
            curTime <= this.m_attackCityStartTime + this.m_attackCityFightTime)
        {
            return true;
        }
        else
        {
            UpdateGuildWar(false);

            if ((int)m_GuildWarStatus >= (int)GWClientStatus.E_GW_Battle)
            {
                return false;
            }

            //尝试看是否开启跨服pvp
            int battleEndtime = _m_ogwBattleStartTime + (OGW_MAX_SCENE - 1) * _m_ogwPkWarARoundGapTime + OGW_MAX_SCENE * 4 * (_m_ogwPkWarATurnGapTime + (_m_ogwPkWarATurnTime + this.m_PkWarATurnWaitServerTime));
            if (_m_ogwBattleOpenDay == (int)date.DayOfWeek && curTime >= _m_ogwBattleStartTime && curTime <= battleEndtime)
            {
                return true;
            }
        }

        return false;
    }

    // 检查是否可以进入游戏主流程
    public bool CheckInterServiceGuildWarStart()
    {
        var date = TimerSys.Instance.GetCurrentDate();
        int curTime = date.Hour * 3600 + date.Minute * 60 + date.Second;

        //战斗时期
        int battleEndtime = _m_isgwBattleStartTime + (ISGW_MAX_SCENE - 1) * _m_isgwPkWarARoundGapTime + ISGW_MAX_SCENE * 4 * (_m_isgwPkWarATurnGapTime + (_m_isgwPkWarATurnTime + this.m_PkWarATurnWaitServerTime));
        if (_m_isgwBattleOpenDay == (int)date.DayOfWeek && curTime >= _m_isgwBattleStartTime && curTime <= battleEndtime)
        {
            return true;
        }

        return false;
    }

    // 邀请确认: 帮会战的介绍在主界面里
    public void SendBattleIntroduceReq()
    {
        OpenGuildWarMainWindow();
    }

    public void SendAttackCityGetIntroduceReq()
    {
        OpenGuildWarMainWindow();
    }

    /// <summary>
    /// Shows the introduction only to guild members, from 1800 seconds before a siege or battle
    /// start until that event ends. The battle fields it reads depend on the inter-server flag.
    /// </summary>
    public bool CheckNeedShowIntroduce()
    {
        if (!GuildSys.Instance.CheckHasJoinGuild())
        {
            return false;
        }

        var date = TimerSys.Instance.GetCurrentDate();
        int curTime = date.Hour * 3600 + date.Minute * 60 + date.Second;

        //在攻城战时期
        if (this.m_attackCityOpenDay == (int)date.DayOfWeek &&
            curTime >= this.m_attackCityStartTime - 1800 &&
            curTime <= this.m_attackCityStartTime + this.m_attackCityFightTime)
        {
            return true;
        }

        //在战斗时期
        int battleEndtime = m_battleStartTime + (MAX_SCENE - 1) * m_PkWarARoundGapTime + MAX_SCENE * 4 * (m_PkWarATurnGapTime + (m_PkWarATurnTime + this.m_PkWarATurnWaitServerTime));
        if (m_battleOpenDay == (int)date.DayOfWeek && curTime >= m_battleStartTime - 1800 && curTime <= battleEndtime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// ordinary guild war
    /// </summary>
    public int GetOrdinaryGuildWarBeforeThirtyMins()
    {
        if (!GuildSys.Instance.CheckHasJoinGuild())
        {
            return 0;
        }

        var date = TimerSys.Instance.GetCurrentDate();
        int curTime = date.Hour * 3600 + date.Minute * 60 + date.Second;

        if (this.m_attackCityOpenDay == (int)date.DayOfWeek &&
            curTime > this.m_attackCityStartTime - 1800 &&
            curTime < this.m_attackCityStartTime)
        {
            return (this.m_attackCityStartTime - curTime);
        }
        else if (_m_ogwBattleOpenDay == (int)date.DayOfWeek &&
            curTime > _m_ogwBattleStartTime - 1800 &&
            curTime < _m_ogwBattleStartTime)
        {
            return _m_ogwBattleStartTime - curTime;
        }
        return 0;
    }

    /// <summary>
    /// inter-service guild war
    /// </summary>
    public int GetInterServiceGuildWarBeforeThirtyMins()
    {
        if (!GuildSys.Instance.CheckHasJoinGuild())
        {
            return 0;
        }

        var date = TimerSys.Instance.GetCurrentDate();
        int curTime = date.Hour * 3600 + date.Minute * 60 + date.Second;


        if (_m_isgwBattleOpenDay == (int)date.DayOfWeek &&
            curTime > _m_isgwBattleStartTime - 1800 &&
            curTime < _m_isgwBattleStartTime)
        {
            return _m_isgwBattleStartTime - curTime;
        }

        return 0;
    }

    /// <summary>
    /// False when guild info is missing or the guild level is below the required level.
    /// </summary>
    public bool CheckGuildLevelIsMeet()
    {
        tortador.SCGuildInfoRsp scData = GuildSys.Instance.getGuildInfo();
        if (scData == null)
        {
            return false;
        }

        if (scData.level < this.GuildWarNeedLevel)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Opens the invite popup only in the main city or the other listed state (not while fishing
    /// there), and only when no guild war or fight window is already open. The level, PvP room and
    /// team checks come first.
    /// </summary>
    public void ShowInviteTip(int type)
    {
        if (!CheckGuildLevelIsMeet())
        {
            return;
        }

        if (SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom") || !SystemBaseLua.GetLuaBoolStatic("newPvp1v1Sys.isShowInviteWindow"))
        {
            return;
        }

        //如果副本队伍已经开始就不提示了。
        if( PveTeamDataMgr.Instance.CheckHasBegin())
        {
            return;
        }

        if (GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState || GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
        {
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState && SceneManager.Instance.IsFish)
            {
                return;
            }

            if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guildwar_main_ui_window)
               && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guildwar_attackcity_wait_ui_window)
               && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guildwar_battle_wait_ui_window)
               && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.play_sec_ui_window))
            {
                SoundManager.instance.PlaySounds(EnumUISounds.UI_Worldboss_Victory_1);
                // Types 1 to 3 pick the text; any other type keeps whatever content ID was set
                // before.
                if (type == 1)
                {
                    HandleInviteWindow.contentID = 92107;
                }
                else if (type == 2)
                {
                    HandleInviteWindow.contentID = 92109;
                }
                else if (type == 3)
                {
                    HandleInviteWindow.contentID = 92112;
                }

                // The popup is set to close after 20 seconds.
                HandleInviteWindow.closeSec = 20;
                if (type == 3)
                {
                    HandleInviteWindow.m_SureCallBack = ()=>
                    {
                        GameRoot.GetGameSystem<CGuildWarSys>().SendAttackCityGetIntroduceReq();
                    };
                }
                else
                {
                    HandleInviteWindow.m_SureCallBack = ()=>
                    {
                        GameRoot.GetGameSystem<CGuildWarSys>().SendBattleIntroduceReq();
                    };
                }

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.invitefight_ui_window, true, 0, "");
            }
        }
    }

    /// <summary>
    /// Sets the text first because the error tips window reads it from a static field.
    /// </summary>
    public static void ShowTips(string tip)
    {
        HandleErrTipsWindow.m_contentStr = tip;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "");
    }

    /// <summary>
    /// 获取距离目标
    /// </summary>
    /// <param name="curWeekDay">当前周几</param>
    /// <param name="curTime">当前时间 秒</param>
    /// <param name="targetWeek">目标周几</param>
    /// <param name="startTime">目标时间 秒</param>
    /// <param name="contiueTime">持续时间</param>
    /// <returns>距离目标时间 赋值为已经过去时间</returns>
    public int GetRemainTime(int curWeekDay, int curTime, int targetWeek, int startTime, int contiueTime)
    {
        //假设当前周四,目标周五,剩余天数为1,开始前300秒,经过时间为-60 一天24小时,86400-300-1*3600*24 && 假设当前周六,目标周五剩余时间为 7-6+5 = 6
        //假设当前周五,目标周五,开始前300秒,经过时间为-60 否则减去24小时

        int curPassDay = 0;
        int curPassSecond = 0;

        if (curWeekDay > targetWeek)
        {
            curPassDay = 7 - curWeekDay + targetWeek;
        }
        else if (curWeekDay < targetWeek)
        {
            curPassDay = targetWeek - curWeekDay;
        }
        else if (curTime > startTime + contiueTime)
        {
            curPassDay = 7;
        }
        else
        {
            curPassDay = 0;
        }

        curPassSecond = curPassDay * 24 * 3600 + startTime - curTime;
        return curPassSecond;
    }

    //----------------- 同服战 --------------------
    private void SetISGuildWarContext(bool flag)
    {
        m_isISGuildWarFlag = flag;
    }
    /// <summary>
    /// The flag set here decides which schedule the MAX_SCENE, m_battleStartTime and
    /// m_battleOpenDay properties use, and whether outgoing messages get the PvP marker.
    /// </summary>
    public bool GetIsISGuildWar()
    {
        return m_isISGuildWarFlag;
    }
    /// <summary>
    /// In inter-server mode it creates a body when none is given and replaces any existing
    /// pvpGuildWarReq with a new one flagged 1 before passing everything to the network system.
    /// </summary>
    public void SendNetMsg(tortador.CS_CMD cmd, tortador.CSPackageBody body, NetMsgCallBack dCallBack, bool is_special_cbk, NetMsgSpecialFailCallBack failCallBack, bool canAbandon = true, bool is_cbk_after_error_window = false, CNetSendOption op = null, bool needPopErrWindow = true, bool needCheckNetConnect = false, NetMsgFailCallBack notConnectCB = null)
    {
        if (GetIsISGuildWar())
        {
            if (body == null)
            {
                body = new tortador.CSPackageBody();
            }
            body.pvpGuildWarReq = new tortador.PvpGuildWar();
            body.pvpGuildWarReq.pvp_flag = 1;
        }

        CNetSys.Instance.SendNetMsg(cmd, body, dCallBack, is_special_cbk, failCallBack, canAbandon, is_cbk_after_error_window, op, needPopErrWindow, needCheckNetConnect, notConnectCB);
    }

    /// <summary>
    /// Same marking as the overload above, for the call form that takes a plain fail callback.
    /// </summary>
    public void SendNetMsg(tortador.CS_CMD cmd, tortador.CSPackageBody body, NetMsgCallBack dCallBack, NetMsgFailCallBack failCallBack = null, bool canAbandon = true, bool is_cbk_after_error_window = false, CNetSendOption op = null, bool needPopErrWindow = true, bool needCheckNetConnect = false, NetMsgFailCallBack notConnectCB = null)
    {
        if (GetIsISGuildWar())
        {
            if (body == null)
            {
                body = new tortador.CSPackageBody();
            }
            body.pvpGuildWarReq = new tortador.PvpGuildWar();
            body.pvpGuildWarReq.pvp_flag = 1;
        }

        CNetSys.Instance.SendNetMsg(cmd, body, dCallBack, failCallBack, canAbandon, is_cbk_after_error_window, op, needPopErrWindow, needCheckNetConnect, notConnectCB);
    }

    /// <summary>
    /// Reads and writes go to the inter-server or ordinary scene count depending on the current
    /// flag, so switching the flag changes the value seen.
    /// </summary>
    private int MAX_SCENE
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return ISGW_MAX_SCENE;
            }
            else
            {
                return OGW_MAX_SCENE;
            }
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                ISGW_MAX_SCENE = value;
            }
            else
            {
                OGW_MAX_SCENE = value;
            }
        }
    }
    /// <summary>
    /// Routes to the inter-server or ordinary start time (seconds since midnight) by the current
    /// flag.
    /// </summary>
    private int m_battleStartTime
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwBattleStartTime;
            }
            else
            {
                return _m_ogwBattleStartTime;
            }
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwBattleStartTime = value;
            }
            else
            {
                _m_ogwBattleStartTime = value;
            }
        }
    }
    /// <summary>
    /// Routes to the inter-server or ordinary open day by the current flag, in the same numbering
    /// as DayOfWeek.
    /// </summary>
    private int m_battleOpenDay
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwBattleOpenDay;
            }
            else
            {
                return _m_ogwBattleOpenDay;
            }
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwBattleOpenDay = value;
            }
            else
            {
                _m_ogwBattleOpenDay = value;
            }
        }
    }

    //战斗场景切换轮数时的问题
    public int m_curFightRound
    {
        // Each assignment first saves the old round into m_preFightRound, so setting the same
        // value twice makes both equal.
        get
        {
            return _curFightRound;
        }
        set
        {
            m_preFightRound = _curFightRound;
            _curFightRound = value;
        }
    }

    /// <summary>
    /// 行会对抗1V1
    /// </summary>
    private void Init_Battle()
    {
        ClearBattleData();

        m_bCheckRegisterGameTimer = false;
        _m_ogwBattleStartTime = GetBattleStartTime(800750);
        // The constant is read as minutes from the start of the week; dividing by 1440 gives a day
        // index, and +1 maps index 0 to Monday (1) in DayOfWeek numbering.
        _m_ogwBattleOpenDay = (int)ConstantsData.GetValue(800750) / 1440 + 1;
        _m_isgwBattleStartTime = GetBattleStartTime(800815);
        _m_isgwBattleOpenDay = (int)ConstantsData.GetValue(800815) / 1440 + 1;

        //玩家死亡
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_BattleSingleTurnOver, delegate (EEventType eventId, object p1, object p2)
        {
            // Removes the current enemy from targeting, pets and auto focus, then destroys its
            // object.
            if (m_curEnemyCreature != null)
            {
                GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
                GameTargetManager.CreateInstance().RemovePet(m_curEnemyCreature);
                CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
                GameObject.Destroy(m_curEnemyCreature.gameObject);
            }

            // Fight over is handled only in the GoToFightToFight state; HandleBattleFightOver
            // moves the state on, so a repeat event does not end the round twice.
            if (m_curSyncGameStateChange == SynGameStateChange.GoToFightToFight)
            {
                this.HandleBattleFightOver((BattleSingleTurnFightResultType)p1, (bool)p2);
            }
        });

        InitBattleNetPush();
    }

    /// <summary>
    /// Keeps the minutes within the day and turns them into seconds since midnight, e.g. 8430 gives
    /// 8430 - 5 * 1440 = 1230, which is 20:30, so 73800.
    /// </summary>
    private int GetBattleStartTime(int constant_id)
    {
        int constant_val = (int)ConstantsData.GetValue(constant_id);
        int raw_hour = constant_val - constant_val / 1440 * 24 * 60;
        int hour = raw_hour / 60;
        int minute = raw_hour % 60;
        return hour * 3600 + minute * 60;
    }


    /// <summary>
    /// Ends one battle turn: the state moves to result, monsters stand by, the round-over request
    /// is sent, and the camera resets. The outcome is then chosen from the result type, and a draw
    /// uses isOwnWin.
    /// </summary>
    private void HandleBattleFightOver(BattleSingleTurnFightResultType type, bool isOwnWin = true)
    {
        ChangeSyncGameStateChange(SynGameStateChange.FightToResult);
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);

        HandleBattleOneRoundOverReq();

        bool isSuccess = true;
        m_eventSys.AddEventNow(EEventType.MoveCamera, "", false);
        switch (type)
        {
            case BattleSingleTurnFightResultType.Player_Die:
                isSuccess = false;
                break;
            case BattleSingleTurnFightResultType.Enemy_Die:
                isSuccess = true;
                break;
            case BattleSingleTurnFightResultType.NoOne_Die:
                {
                    isSuccess = isOwnWin;
                }
                break;
        }


        if (isSuccess)
        {
            this.ChangeSyncGameState(SyncGameState.Result_Success);
            if (m_curFightEnemyInfo != null && m_curFightEnemyInfo.basicInfo != null)
            {
                ShowFightRoundResultWindow(0, (TextData.GetText(400469) + m_curFightEnemyInfo.basicInfo.name), SHOW_ROUND_RESULT_DELAY_TIME,
                    () =>
                    {
                    });
                if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
                {
                    ShowFightRoundResultWindow(0, (m_curFightEnemyInfo.basicInfo.name + TextData.GetText(400469)), SHOW_ROUND_RESULT_DELAY_TIME,
                        () =>
                        {
                        });
                }
            }
        }
        else
        {
            // On a loss, the window's callback sends the round-over request again and then moves
            // the state on to leave for the main scene.
            this.ChangeSyncGameState(SyncGameState.Result_Fail);

            if (m_curFightEnemyInfo != null && m_curFightEnemyInfo.basicInfo != null)
            {
                ShowFightRoundResultWindow(1, (TextData.GetText(400470) + m_curFightEnemyInfo.basicInfo.name), SHOW_ROUND_RESULT_DELAY_TIME,
                    () =>
                    {
                        HandleBattleOneRoundOverReq();
                        ChangeSyncGameState(SyncGameState.Result_LeaveToMain);
                    });

                if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
                {
                    ShowFightRoundResultWindow(1, (m_curFightEnemyInfo.basicInfo.name + TextData.GetText(400470)), SHOW_ROUND_RESULT_DELAY_TIME,
                        () =>
                        {
                            HandleBattleOneRoundOverReq();
                            ChangeSyncGameState(SyncGameState.Result_LeaveToMain);
                        });
                }
            }


        }
        UnityEngine.Application.targetFrameRate = 30;
    }


    public SnatchPlayerInfo GetCurFightPlayerInfo()
    {
        return m_curFightEnemyInfo;
    }

    public GuildBattleInfo GetOwnGuildInfo()
    {
        return m_ownGuildEnterData;
    }

    public GuildBattleInfo GetEnemyGuildInfo()
    {
        return m_enemyGuildEnterData;
    }

    public BattleBornType GetOwnBornType()
    {
        return m_ownBornType;
    }

    public int GetBattleRoomIndex()
    {
        return m_battleRoomIndex;
    }

    /// <summary>
    /// Any born type other than our own counts as the enemy side; a missing guild entry is skipped.
    /// </summary>
    private void UpdateBattlePeopleNum(BattleBornType type, int num)
    {
        if (m_ownBornType == type)
        {
            if (m_ownGuildEnterData != null)
            {
                m_ownGuildEnterData.m_joinNum = num;
            }
        }
        else
        {
            if (m_enemyGuildEnterData != null)
            {
                m_enemyGuildEnterData.m_joinNum = num;
            }
        }
    }

    /// <summary>
    /// Updates the score the same way, then refreshes the guild info UI even when no entry was
    /// present.
    /// </summary>
    private void UpdateBattleFightScore(BattleBornType type, int score)
    {
        if (m_ownBornType == type)
        {
            if (m_ownGuildEnterData != null)
            {
                m_ownGuildEnterData.m_score = score;
            }
        }
        else
        {
            if (m_enemyGuildEnterData != null)
            {
                m_enemyGuildEnterData.m_score = score;
            }
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleGuildInfo, null, null);
    }

    public Dictionary<CReportID, FightReport> GetOneRoundFightReportDic()
    {
        return m_oneRoundFightReportDic;
    }


    /// <summary>
    /// The first position stored for a type is kept; later ones are ignored.
    /// </summary>
    public void AddBattleBornPos(CGuildWarSys.BattleBornType type, Vector3 pos)
    {
        if (!m_bornPosDic.ContainsKey(type))
        {
            m_bornPosDic.Add(type, pos);
        }
    }

    /// <summary>
    /// Falls back to the scene's default born point when no position is stored for our side.
    /// </summary>
    public Vector3 GetBattleOwnBornPosByType()
    {
        if (m_bornPosDic.ContainsKey(m_ownBornType))
        {
            return m_bornPosDic[m_ownBornType];
        }
        return SceneManager.Instance.SceneBornPoint;
    }

    public bool GetNeedSyncBornPos()
    {
        return m_bNeedSyncBornPos;
    }

    /// <summary>
    /// Turn length plus the server wait time.
    /// </summary>
    public int GetCurFightTime()
    {
        return m_PkWarATurnTime + m_PkWarATurnWaitServerTime;
    }

    public SynGameStateChange GetGameStateChange()
    {
        return m_curSyncGameStateChange;
    }

    public int GetCurFightRound()
    {
        return m_curFightRound;
    }
    public int GetPreFightRound()
    {
        return m_preFightRound;
    }
}
