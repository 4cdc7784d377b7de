/*
 * Handles guild-war timing and display. It builds a seeded robot opponent, rescales both fighters'
 * max HP from combat power, runs a once-per-second countdown that posts the remaining seconds to
 * the UI through EventSys based on m_curSyncGameState, builds title and timer strings, and works
 * out when each phase and PK turn begins. The schedule properties route reads and writes to one of
 * two backing-field sets chosen by m_isISGuildWarFlag, so the flag must be settled before any of
 * them is touched. SysWinInit computes this week's phase times and then calls
 * ResetStatusChangeTimeEvent to schedule status-change events tagged with a fresh m_nowReq.
 * HandleGuildWarStatusChange reacts when those events fire.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public partial class CGuildWarSys : ISystem
{
    /// <summary>
    /// Builds a non-player opponent from the Arenarobot entry with ID 1 and Type 2. Every random
    /// choice (level, avatar, name, rid and detail) is drawn in sequence from one EZRandom built on
    /// a seed of three PREPARE_WAIT_TIME values, not on the clock.
    /// </summary>
    public SnatchPlayerInfo CreateRobot()
    {
        RandomSeed seed = new RandomSeed();

        seed.seed.Add(PREPARE_WAIT_TIME);
        seed.seed.Add(PREPARE_WAIT_TIME);
        seed.seed.Add(PREPARE_WAIT_TIME);

        ArenarobotID id = new ArenarobotID();
        id.ID = 1;
        id.Type = 2;

        Arenarobot arenarobot = (Arenarobot)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResArenarobotList>(id);
        SnatchPlayerInfo playerInfo = new SnatchPlayerInfo();
        EZRandom rand = new EZRandom(seed);
        playerInfo.isPlayer = false;
        playerInfo.record = new tortador.SnatchRecord();
        playerInfo.record.id = 0;
        playerInfo.record.isRevenge = false;
        // Offsets the random draw by leveldown so the level starts at the bottom of the robot's
        // range; with leveldown 10 and leveltop 20, a draw of 3 gives level 13.
        playerInfo.record.level = rand.random(arenarobot.leveltop - arenarobot.leveldown) + arenarobot.leveldown;
        // The avatar is picked by a random index into the robot's avatar list, so that list must
        // not be empty.
        playerInfo.record.avatar = arenarobot.avtar[rand.random(arenarobot.avtar.Count)];
        playerInfo.record.fight = 1000;

        // The avatar entry is looked up only so its sex value can be passed to the name generator
        // on the next line.
        ResAvatar avatarIt = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(playerInfo.record.avatar);

        playerInfo.record.name = EzRandomRobot.RandomName(rand, avatarIt.sex + 6);
        // Negating a non-negative draw makes the robot's rid zero or negative.
        playerInfo.record.rid = -rand.random(int.MaxValue);
        // The detail is generated from the robot's level bounds together with the level and avatar
        // already chosen, so those two must be set before this call.
        playerInfo.detailInfo = EzRandomRobot.RandomRobotDetail(rand,
                                                                arenarobot,
                                                                arenarobot.leveldown,
                                                                arenarobot.leveltop,
                                                                playerInfo.record.level,
                                                                playerInfo.record.avatar);

        // Recomputes fight from the finished playerInfo, which replaces the 1000 set earlier; this
        // has to run after detailInfo is assigned.
        playerInfo.record.fight = EzRandomRobot.CaculateCombatValue(playerInfo);
        playerInfo.record.gid = 0;
        playerInfo.record.gname = "";
        playerInfo.record.vip = 1;

        return playerInfo;
    }

    /// <summary>
    /// Rescales both fighters' max HP from their combat-power ratio and a level-based coefficient,
    /// then refills both to full. Own power is total attack combat with the in-use card team's
    /// attack combat swapped out for the fight card team's combat.
    /// </summary>
    void HandleGuildWarHPScale(int enemyCP,int lv, ref CreatureData enemyData)
    {
        int selfCP = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat) + CombatValue.GetCurrentFightCardTeamCombat();
        // Forces float division. With selfCP 12000 and enemyCP 10000 the factor is 1.2. With
        // enemyCP 0 and a positive selfCP it becomes infinity, which the upper clamp two lines
        // down caps.
        float factor = selfCP * 1.0f / enemyCP;
        // The factor is first floored at constant 800702, then capped at constant 800701, and the
        // clamped value is then raised to the power of constant 50024.
        factor = Mathf.Max(ConstantsData.GetValue(800702), factor);
        factor = Mathf.Min(ConstantsData.GetValue(800701), factor);
        factor = Mathf.Pow(factor, ConstantsData.GetValue(50024));

        float HPcoef = 1.0f;
        // Uses the higher of the passed level and the account level, capped at 100, to pick the
        // suppression row.
        int level = Mathf.Min(Mathf.Max(lv, CAccMgr.Instance.Level), 100);
        var suppressData = ResourceSys.Instance.GetEntry<ResScoreSuppressList>(level) as ResScoreSuppress;
        HPcoef = suppressData.Hpcoef;
        // The scaling is applied in opposite directions: own HP scale is Hpcoef × factor and the
        // enemy's is Hpcoef ÷ factor. With Hpcoef 2 and factor 1.2 that gives 2.4 for self and
        // about 1.67 for the enemy.
        CPlayer.GetSelf().m_maxHP.m_totalScale = HPcoef * factor;
        // Current HP is read from the max total after the new scale is assigned, so each side
        // starts this battle at full.
        CPlayer.GetSelf().m_currentHP = (long)CPlayer.GetSelf().m_maxHP.m_totalValue;
        enemyData.m_maxHP.m_totalScale = HPcoef / factor;
        enemyData.m_currentHP = (long)enemyData.m_maxHP.m_totalValue;
    }

    /// <summary>
    /// Returns an empty list when detail is null. Otherwise it builds a wing key from the wing's
    /// level and adv values and lets CClothesSys resolve the buff IDs from it, the avatar position
    /// level and all avatars.
    /// </summary>
    public List<int> GetWingAndClothesAddBuffID(tortador.DetailInfo detail)
    {
        List<int> buffIDList = new List<int>();
        if(detail != null)
        {
            ResWingID tmpID = new ResWingID(detail.wing.lev, detail.wing.adv);

            buffIDList = CClothesSys.Instance.GetWingAndClothesAddBuffID(detail.avatar.pos_lev, detail.allAvatars, tmpID);
        }
        return buffIDList;
    }

    /// <summary>
    /// Passes four constants straight to the damage calculator. The last two IDs are given out of
    /// numeric order (800804 before 800803), so keep that argument order when editing.
    /// </summary>
    public float GetCoef(int attackerFight, int defenserFight)
    {
        return CAttackDamageCaculate.Instance.GetCoef(attackerFight,
    defenserFight,
    ConstantsData.GetValue(800801),
    ConstantsData.GetValue(800802),
    ConstantsData.GetValue(800804),
    ConstantsData.GetValue(800803));
    }

    /// <summary>
    /// Dispatches the one-second tick by sync state. Both result states reuse the fight countdown,
    /// GoToFight does nothing, and values outside the listed states are ignored.
    /// </summary>
    void RefreshTimer_OneSec()
    {
        CDebug.LogError(m_curSyncGameState.ToString());
        switch (m_curSyncGameState)
        {
            case SyncGameState.Idle:
                UpdateIdleStatus_OneSec();
                break;
            case SyncGameState.Prepare:
                UpdatePrepareStatus_OneSec();
                break;
            case SyncGameState.Match:
                UpdateMatchStatus_OneSec();
                break;
            case SyncGameState.Wait:
                UpdateWaitStatus_OneSec();
                break;
            case SyncGameState.GoToFight:
                UpdateGoToFightStatus_OneSec();
                break;
            case SyncGameState.Fight:
                UpdateFightStatus_OneSec();
                break;
            case SyncGameState.Result_Success:
                UpdateFightStatus_OneSec();
                break;
            case SyncGameState.Result_Fail:
                UpdateFightStatus_OneSec();
                break;
            case SyncGameState.None:
                UpdateNoneStatus_OneSec();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Countdown pattern shared by the tick handlers: while a target time is set, post its
    /// remaining seconds to the title UI. Once the target has passed, clear it so later ticks skip
    /// it. With a target of 1000, a tick at 995 posts 5, and a tick at 1001 gives -1 and zeroes the
    /// target.
    /// </summary>
    void UpdateIdleStatus_OneSec()
    {
        //准备时间
        CDebug.LogError("m_beforePrepareTime:" + m_beforePrepareTime);
        if (m_beforePrepareTime > 0)
        {
            int lastTime = m_beforePrepareTime - TimerSys.Instance.GetCurrentDateTime();
            if (lastTime >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, lastTime, null);
                return;
            }

            m_beforePrepareTime = 0;
        }
    }

    /// <summary>
    /// Same countdown shape as the idle tick, but it tracks m_prepareStateTime.
    /// </summary>
    void UpdatePrepareStatus_OneSec()
    {
        if (m_prepareStateTime > 0)
        {
            int lastTime = m_prepareStateTime - TimerSys.Instance.GetCurrentDateTime();
            if (lastTime >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, lastTime, null);
                return;
            }

            m_prepareStateTime = 0;
        }

    }

    /// <summary>
    /// Match, Wait, Fight, both result states and None all count down the same m_fightStateTime, so
    /// clearing it in one state clears it for the others.
    /// </summary>
    void UpdateMatchStatus_OneSec()
    {
        if (m_fightStateTime > 0)
        {
            int lastTime = m_fightStateTime - TimerSys.Instance.GetCurrentDateTime();
            if (lastTime >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, lastTime, null);
                return;
            }

            m_fightStateTime = 0;
        }
    }

    /// <summary>
    /// GoToFight posts no countdown, so the title time is not updated while in this state.
    /// </summary>
    void UpdateGoToFightStatus_OneSec()
    { }


    void UpdateWaitStatus_OneSec()
    {
        if (m_fightStateTime > 0)
        {
            int lastTime = m_fightStateTime - TimerSys.Instance.GetCurrentDateTime();
            if (lastTime >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, lastTime, null);
                return;
            }

            m_fightStateTime = 0;
        }
    }

    void UpdateFightStatus_OneSec()
    {

        if (m_fightStateTime > 0)
        {
            int lastTime = m_fightStateTime - TimerSys.Instance.GetCurrentDateTime();
            if (lastTime >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, lastTime, null);
                return;
            }
            m_fightStateTime = 0;
        }
    }

    void UpdateNoneStatus_OneSec()
    {
        if (m_fightStateTime > 0)
        {
            int lastTime = m_fightStateTime - TimerSys.Instance.GetCurrentDateTime();
            if (lastTime >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, lastTime, null);
                return;
            }
            m_fightStateTime = 0;
        }
    }

    /// <summary>
    /// Chooses a scene-specific title. Inter-server mode covers scenes 1 to 6 and the other mode
    /// covers 1 to 3. Scene 1 while Idle uses a text without the round number, and other scenes
    /// format m_curFightRound into their text. An unknown scene leaves the title empty, so only the
    /// status text is returned.
    /// </summary>
    public string GetTitleStr()
    {
        string titleStr = "";
        if (Instance.GetIsISGuildWar())
        {
            switch (m_curFightScene)
            {
                case 1:
                    if (m_curSyncGameState == SyncGameState.Idle)
                    {
                        titleStr = TextData.GetText(190071);
                        break;
                    }
                    else
                    {
                        titleStr = TextData.GetText(190014, m_curFightRound.ToString());
                        break;
                    }
                case 2:
                    titleStr = TextData.GetText(190015, m_curFightRound.ToString());
                    break;
                case 3:
                    titleStr = TextData.GetText(190016, m_curFightRound.ToString()); ;
                    break;
                case 4:
                    titleStr = TextData.GetText(190017, m_curFightRound.ToString()); ;
                    break;
                case 5:
                    titleStr = TextData.GetText(190018, m_curFightRound.ToString()); ;
                    break;
                case 6:
                    titleStr = TextData.GetText(190019, m_curFightRound.ToString()); ;
                    break;
                default: break;
            }
        }
        else
        {
            switch (m_curFightScene)
            {
                case 1:
                    if (m_curSyncGameState == SyncGameState.Idle)
                    {
                        titleStr = TextData.GetText(160069);
                    }
                    else
                    {
                        titleStr = TextData.GetText(160021, m_curFightRound.ToString());
                    }
                    break;
                case 2:
                    titleStr = TextData.GetText(160022, m_curFightRound.ToString());
                    break;
                case 3:
                    titleStr = TextData.GetText(160023, m_curFightRound.ToString());
                    break;
                default: break;
            }
        }
        // The status suffix is appended in every branch, including when no scene title matched.
        titleStr += GetStatusString();
        return titleStr;
    }

    /// <summary>
    /// Idle and Prepare share one status text, and Wait, Fight and both result states share
    /// another. Match, GoToFight and None add nothing.
    /// </summary>
    string GetStatusString()
    {
        string statusStr = "";
        switch (m_curSyncGameState)
        {
            case SyncGameState.Idle:
                statusStr = TextData.GetText(400490);
                break;
            case SyncGameState.Prepare:
                statusStr = TextData.GetText(400490);
                break;
            case SyncGameState.Wait:
            case SyncGameState.Fight:
            case SyncGameState.Result_Success:
            case SyncGameState.Result_Fail:
                statusStr = TextData.GetText(400491);
                break;
            default: break;
        }
        return statusStr;
    }

    /// <summary>
    /// Builds the round heading shown above the timer. Round 1 while Idle has no heading, rounds 1
    /// to 3 share one text, round 4 uses another, and rounds 2 to 4 add a suffix while in Wait. Any
    /// other round number gives an empty string.
    /// </summary>
    string GetRoundTitleStr(int round)
    {
        string roundTitleStr = "";
        switch (round)
        {
            case 1:
                {
                    if (m_curSyncGameState == SyncGameState.Idle)
                    {
                        roundTitleStr = "";
                        break;
                    }
                    else
                    {
                        roundTitleStr = TextData.GetText(160042);
                        break;
                    }
                }
            case 2:
                roundTitleStr = TextData.GetText(160042);
                if (m_curSyncGameState == SyncGameState.Wait)
                {
                    roundTitleStr += TextData.GetText(400492);
                }
                break;
            case 3:
                roundTitleStr = TextData.GetText(160042);
                if (m_curSyncGameState == SyncGameState.Wait)
                {
                    roundTitleStr += TextData.GetText(400492);
                }
                break;
            case 4:
                roundTitleStr = TextData.GetText(160043);
                if (m_curSyncGameState == SyncGameState.Wait)
                {
                    roundTitleStr += TextData.GetText(400492);
                }
                break;
            default: break;
        }
        return roundTitleStr;
    }

    /// <summary>
    /// Formats the seconds with GetSecToStr and wraps them in one of two texts. None, Wait, Fight
    /// and both result states use 160068, and every other state falls to 160047.
    /// </summary>
    public string GetTimerString(int time, int round)
    {
        string roundTitle = GetRoundTitleStr(round);

        string timeStr = TortaDorTools.GetSecToStr(time);
        string timerStr = "";
        switch (m_curSyncGameState)
        {
            case SyncGameState.None:
            case SyncGameState.Wait:
            case SyncGameState.Fight:
            case SyncGameState.Result_Success:
            case SyncGameState.Result_Fail:
                timerStr = TextData.GetText(160068, timeStr);
                break;
            default:
                timerStr = TextData.GetText(160047, timeStr);
                break;
        }

        // When there is no round heading the timer is returned alone; otherwise the heading goes
        // on its own line above it.
        if (roundTitle.Equals(""))
        {
            return timerStr;
        }

        return roundTitle + "\n" + timerStr;
    }

    /// <summary>
    /// Does nothing unless the game is in GameState running a guild-war battle, in which case
    /// okFunc is neither stored nor called. The window's static fields are written before the
    /// window is opened.
    /// </summary>
    public void ShowFightResultWindow(int winState, string contentStr, int closeSec, System.Action okFunc, int delayCloseSec = 0)
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            HandleGuildWarBattleResultWindow.m_closeSec = closeSec;
            HandleGuildWarBattleResultWindow.m_contentStr = contentStr;
            HandleGuildWarBattleResultWindow.m_okFunc = okFunc;
            HandleGuildWarBattleResultWindow.m_delayCloseSec = delayCloseSec;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_result_ui_window, RessType.RT_FightWindow, true, winState, "");
        }
    }

    /// <summary>
    /// Same gate and static-field handoff as the result window, but for the per-round window, which
    /// has no delayed close.
    /// </summary>
    public void ShowFightRoundResultWindow(int winState, string contentStr, int closeSec, System.Action okFunc)
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            HandleGuildWarBattleRoundResultWindow.m_closeSec = closeSec;
            HandleGuildWarBattleRoundResultWindow.m_contentStr = contentStr;
            HandleGuildWarBattleRoundResultWindow.m_okFunc = okFunc;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_round_result_ui_window, RessType.RT_FightWindow, true, winState, "");
        }
    }

    /// <summary>
    /// On entering the scene, works out from the clock where the current scene stands across its
    /// four turns and sets the sync state and matching target time. If all four turns have already
    /// ended, no state or target is changed.
    /// </summary>
    public void HandleFirstEnterScene()
    {
        //总战斗时长
        int guildWarTotalTime = m_PkWarARoundGapTime + (4 * (m_PkWarATurnGapTime + m_PkWarATurnTime + m_PkWarATurnWaitServerTime));

        System.DateTime tmpNow = TimerSys.Instance.GetCurrentDate();
        //战斗开始时间  HH:mm
        int startHour = m_battleStartTime / 3600;
        // m_battleStartTime is seconds past midnight; for example, 73800 splits into 20 hours and
        // 30 minutes.
        int startMin = (m_battleStartTime - (startHour * 3600)) / 60;
        // Today's start time, measured in seconds from the server UTC start, so it can be compared
        // directly with GetCurrentDateTime.
        int dayStartSecond = (int)(new System.DateTime(tmpNow.Year, tmpNow.Month, tmpNow.Day, startHour, startMin, 0, 0) - TimerSys.Instance.GetaServerUtcStart()).TotalSeconds;

        m_bFirstEnterSet = false;

        for (int i = 1; i <= 4; i++)
        {
            // Turn i starts one scene length per earlier scene plus one turn length per earlier
            // turn after the day's start.
            int startTime = dayStartSecond + (m_curFightScene - 1) * guildWarTotalTime + (i - 1) * (m_PkWarATurnGapTime + m_PkWarATurnTime + m_PkWarATurnWaitServerTime);
            int lastTime = startTime - TimerSys.Instance.GetCurrentDateTime();

            if (!m_bFirstEnterSet)
            {
                //未开始
                if (lastTime > 0)
                {
                    m_bFirstEnterSet = true;
                    // Before any turn has started, the idle countdown targets the start of the
                    // whole scene, not the start of this turn.
                    m_beforePrepareTime = dayStartSecond + (m_curFightScene - 1) * guildWarTotalTime;
                    m_curSyncGameState = SyncGameState.Idle;
                    break;
                }
                //轮次备战中
                else if (lastTime + m_PkWarATurnGapTime > 0)
                {
                    m_bFirstEnterSet = true;
                    // Equals the turn start plus the gap: the prepare window is the first gap
                    // seconds after startTime. With gap 60, entering 20 seconds after the turn
                    // starts gives lastTime -20 and a prepare countdown of 40.
                    m_prepareStateTime = TimerSys.Instance.GetCurrentDateTime() + lastTime + m_PkWarATurnGapTime;
                    m_curSyncGameState = SyncGameState.Prepare;
                    CDebug.LogError("HandleFirstEnterScene m_prepareStateTime:" + m_prepareStateTime);
                    break;
                }
                //轮次战斗中
                else if (lastTime + (m_PkWarATurnTime + m_PkWarATurnWaitServerTime) + m_PkWarATurnGapTime > 0)
                {
                    m_bFirstEnterSet = true;
                    // The fight window follows the gap and lasts fight time plus server wait; the
                    // target is the turn start plus all three.
                    m_fightStateTime = TimerSys.Instance.GetCurrentDateTime() + lastTime + m_PkWarATurnGapTime + (m_PkWarATurnTime + m_PkWarATurnWaitServerTime);
                    CDebug.LogError("HandleFirstEnterScene m_prepareStateTime:" + m_fightStateTime);
                    m_curSyncGameState = SyncGameState.Fight;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the end of the given turn as seconds past midnight: battle start, plus one scene
    /// length per earlier scene, plus round × turn length. With the figures above, scene 2 round 1
    /// adds 1380 + 270 = 1650.
    /// </summary>
    public int GetOneRoundEndTime(int round)
    {
        //总战斗时长
        int guildWarTotalTime = m_PkWarARoundGapTime + (4 * (m_PkWarATurnGapTime + m_PkWarATurnTime + m_PkWarATurnWaitServerTime));

        int startTime = (m_curFightScene - 1) * guildWarTotalTime + round * (m_PkWarATurnGapTime + m_PkWarATurnTime + m_PkWarATurnWaitServerTime);
        return m_battleStartTime + startTime;
    }
    /// <summary>
    /// Each schedule property here reads and writes the inter-server backing field when
    /// m_isISGuildWarFlag is set, and the other set otherwise, so flipping the flag switches every
    /// one of them at once.
    /// </summary>
    GuildWarStatus m_GuildWarStatus
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwGuildWarStatus;
            }
            return _m_ogwGuildWarStatus;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwGuildWarStatus = value;
                return;
            }
            _m_ogwGuildWarStatus = value;
        }
    }

    DateTime m_GuildCityWarTime
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwGuildCityWarTime;
            }
            return _m_ogwGuildCityWarTime;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwGuildCityWarTime = value;
                return;
            }

            _m_ogwGuildCityWarTime = value;
        }
    }

    DateTime m_GuildCityWarEndTime
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwGuildCityWarEndTime;
            }
            return _m_ogwGuildCityWarEndTime;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwGuildCityWarEndTime = value;
                return;
            }
            _m_ogwGuildCityWarEndTime = value;
        }
    }

    DateTime m_GuildPKWarTime
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwGuildPKWarTime;
            }
            return _m_ogwGuildPKWarTime;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwGuildPKWarTime = value;
                return;
            }
            _m_ogwGuildPKWarTime = value;
        }
    }

    DateTime m_GuildWarResetTime
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwGuildWarResetTime;
            }
            return _m_ogwGuildWarResetTime;
        }
        set
        {

            if (m_isISGuildWarFlag)
            {
                _m_isgwGuildWarResetTime = value;
                return;
            }
            _m_ogwGuildWarResetTime = value;
        }
    }


    int m_PkPrepareTime
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwPkPrepareTime;
            }
            return _m_ogwPkPrepareTime;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwPkPrepareTime = value;
                return;
            }
            _m_ogwPkPrepareTime = value;
        }
    }

    int m_CityWarEndTime
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwCityWarEndTime;
            }
            return _m_ogwCityWarEndTime;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwCityWarEndTime = value;
                return;
            }
            _m_ogwCityWarEndTime = value;
        }
    }
    /// <summary>
    /// The three public turn-timing properties feed the scene and turn arithmetic in this class, so
    /// they change with the mode flag as well.
    /// </summary>
    public int m_PkWarATurnGapTime
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwPkWarATurnGapTime;
            }
            return _m_ogwPkWarATurnGapTime;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwPkWarATurnGapTime = value;
                return;
            }
            _m_ogwPkWarATurnGapTime = value;
        }
    }
    public int m_PkWarARoundGapTime
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwPkWarARoundGapTime;
            }
            return _m_ogwPkWarARoundGapTime;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwPkWarARoundGapTime = value;
                return;
            }
            _m_ogwPkWarARoundGapTime = value;
        }
    }
    public int m_PkWarATurnTime
    {
        get
        {
            if (m_isISGuildWarFlag)
            {
                return _m_isgwPkWarATurnTime;
            }
            return _m_ogwPkWarATurnTime;
        }
        set
        {
            if (m_isISGuildWarFlag)
            {
                _m_isgwPkWarATurnTime = value;
                return;
            }
            _m_ogwPkWarATurnTime = value;
        }
    }

    /// <summary>
    /// Reads the inter-server turn time directly, whatever the mode flag currently is.
    /// </summary>
    public int GetISGWPkWarATurnTime()
    {
        return _m_isgwPkWarATurnTime;
             
    }

    public override void SysLateUpdate()
    {
        base.SysLateUpdate();
    }

    /// <summary>
    /// Resets request flags and computes this week's schedule from the week's start. Every phase
    /// time is that start plus a number of minutes read from constants.
    /// </summary>
    void SysWinInit()
    {
        m_isGMStartTime = false;
        needReqNet = true;
        winReset();
        System.DateTime tmp = TimerSys.Instance.GetCurrentDate();
        tmp = new DateTime(tmp.Year, tmp.Month, tmp.Day);

        // Sunday's DayOfWeek is 0 and is treated as 7, so stepping back that many days and then
        // forward one always lands on Monday. Wednesday (3) goes back to Sunday and then to
        // Monday; Sunday goes back 7 days and then forward to the previous Monday.
        double hour = (int)tmp.DayOfWeek;
        if((int)tmp.DayOfWeek == 0)
        {
            hour = 7;
        }
        tmp = tmp.AddDays(-hour);
        tmp = tmp.AddDays(1);
        m_thisWeekStartTime = tmp;

        // The city-war times are written through the flag-routed properties, so they land in
        // whichever set the mode selects. Both reset times and both PK times are written directly
        // to their own fields.
        m_GuildCityWarTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800710));
        _m_ogwGuildWarResetTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800763));
        _m_isgwGuildWarResetTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800816));
        m_GuildCityWarEndTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800711));

        // m_cityWarDurTime is in minutes, unlike the second-based offsets used elsewhere.
        m_cityWarDurTime = (int)(m_GuildCityWarEndTime - m_GuildCityWarTime).TotalMinutes;

        _m_ogwGuildPKWarTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800750)); 
        _m_isgwGuildPKWarTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800815));

        m_beginGuessTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800827));

        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        m_netSys = GameRoot.GetGameSystem<CNetSys>();

        // Must run after the phase times above are assigned, because it schedules events from
        // them.
        ResetStatusChangeTimeEvent();
         
        // m_bFirstInit keeps the status-change handler from being added again on later calls. A
        // null old or new status falls back to GuildWar_None.
        if (!m_bFirstInit)
        {
            m_bFirstInit = true;
            m_eventSys.AddHander(EEventType.GuildWar_StatusChange_Notice,
                (eventid, p1, p2) =>
                {
                    GuildWarStatus oldstatus = GuildWarStatus.GuildWar_None;
                    GuildWarStatus newstatus = GuildWarStatus.GuildWar_None;
                    if (p1 != null)
                        oldstatus = (GuildWarStatus)p1;

                    if (p2 != null)
                        newstatus = (GuildWarStatus)p2;

                    HandleGuildWarStatusChange(oldstatus, newstatus);
                });
        }
    }

    /// <summary>
    /// Increments m_nowReq and tags every event scheduled in this pass with the new value.
    /// </summary>
    void ResetStatusChangeTimeEvent()
    {
        m_nowReq++;

        // Reset events are scheduled only when the start time was not set by GM. A reset time that
        // has already passed this week is pushed to the same time next week. A reset time exactly
        // equal to now matches neither branch and is not scheduled.
        if (!m_isGMStartTime)
        {
            if (_m_ogwGuildWarResetTime < TimerSys.Instance.GetCurrentDate())
            {
                AddDestEventChangeStatus(_m_ogwGuildWarResetTime.AddDays(7),
                               GuildWarStatus.GuildWar_WaitCityWar,
                               m_nowReq);
            }
            else if (_m_ogwGuildWarResetTime > TimerSys.Instance.GetCurrentDate())
            {
                AddDestEventChangeStatus(_m_ogwGuildWarResetTime,
                               GuildWarStatus.GuildWar_WaitCityWar,
                               m_nowReq);
            }

            if (_m_isgwGuildWarResetTime < TimerSys.Instance.GetCurrentDate())
            {
                AddDestEventChangeStatus(_m_isgwGuildWarResetTime.AddDays(7),
                               GuildWarStatus.GuildWar_WaitPKWar,
                               m_nowReq);
            }
            else if (_m_isgwGuildWarResetTime > TimerSys.Instance.GetCurrentDate())
            {
                AddDestEventChangeStatus(_m_isgwGuildWarResetTime,
                               GuildWarStatus.GuildWar_WaitPKWar,
                               m_nowReq);
            }
        }

        // Inter-server mode schedules wait and prepare before its own PK start and then six PK
        // turns. The other mode schedules city-war prepare, start and end, a wait, PK prepare and
        // three PK turns.
        if (Instance.GetIsISGuildWar())
        {
            // This wait event uses the other mode's PK time plus m_CityWarEndTime seconds, not the
            // inter-server PK time.
            AddDestEventChangeStatus(_m_ogwGuildPKWarTime.AddSeconds(m_CityWarEndTime),
                           GuildWarStatus.GuildWar_WaitPKWar,
                           m_nowReq);
            AddDestEventChangeStatus(_m_isgwGuildPKWarTime.AddSeconds(-m_PkPrepareTime),          
                           GuildWarStatus.GuildWar_PreparePkWar,
                           m_nowReq);
            AddDestEventChangeStatus(_m_isgwGuildPKWarTime,                                                                  
                           GuildWarStatus.GuildWar_PKWar1,
                           m_nowReq);
            AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar2),
                           GuildWarStatus.GuildWar_PKWar2,
                           m_nowReq);
            AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar3),
                           GuildWarStatus.GuildWar_PKWar3,
                           m_nowReq);
            AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar4),
                           GuildWarStatus.GuildWar_PKWar4,
                           m_nowReq);
            AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar5),
                           GuildWarStatus.GuildWar_PKWar5,
                           m_nowReq);
            AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar6),
                           GuildWarStatus.GuildWar_PKWar6,
                           m_nowReq);
        }
        else
        {
            AddDestEventChangeStatus(m_GuildCityWarTime.AddSeconds(-m_CityPrepareTime),
                           GuildWarStatus.GuildWar_PrepareCityWar,
                           m_nowReq);

            AddDestEventChangeStatus(m_GuildCityWarTime,
                           GuildWarStatus.GuildWar_CityWar,
                           m_nowReq);
            AddDestEventChangeStatus(m_GuildCityWarEndTime,
                           GuildWarStatus.GuildWar_CityWarEnd,
                           m_nowReq);
            AddDestEventChangeStatus(m_GuildCityWarEndTime.AddSeconds(m_CityWarEndTime),
                           GuildWarStatus.GuildWar_WaitPKWar,
                           m_nowReq);
            AddDestEventChangeStatus(_m_ogwGuildPKWarTime.AddSeconds(-m_PkPrepareTime),
                           GuildWarStatus.GuildWar_PreparePkWar,
                           m_nowReq);
            AddDestEventChangeStatus(_m_ogwGuildPKWarTime,
                           GuildWarStatus.GuildWar_PKWar1,
                           m_nowReq);
            AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar2),
                           GuildWarStatus.GuildWar_PKWar2,
                           m_nowReq);
            AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar3),
                           GuildWarStatus.GuildWar_PKWar3,
                           m_nowReq);
        }          

        // The all-end event is scheduled in both modes, at the offset GetPKWarStarTime gives for
        // the current mode.
        AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_AllEnd),
                           GuildWarStatus.GuildWar_AllEnd,
                           m_nowReq);
    }

    /// <summary>
    /// Re-requests UI data for the new status and refreshes the main UI if the player is in the war
    /// or the main window is open. When the main window is closed, it instead updates red-point
    /// hints and resends the time left.
    /// </summary>
    void HandleGuildWarStatusChange(GuildWarStatus sta1, GuildWarStatus sta2)
    {
        CDebug.LogError("GuildWarStatus_Change m_isInGuildWarState = " + m_isInGuildWarState);
        if (m_isInGuildWarState || (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guildwar_main_ui_window, "")))
        {
            Instance.ReUINetDataReq((code) =>
                {
                    m_eventSys.AddEventNow(EEventType.GuildWarStatus_RefreshMainUI, null, null);
                }
                , sta2);
        }

        if(!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guildwar_main_ui_window, ""))
        {
            //设置红点提示
            m_eventSys.AddEventNow(EEventType.UI_Msg_handleRedPointOfGongHui, null, null);
            SendGuildWarLeftTime();

            m_eventSys.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, GuildSys.Instance.CheckGuildRedPoint());
        }
    }



    /// <summary>
    /// Skipped when the start time was set by GM. UpdateGuildWar runs first so the status
    /// comparisons below use the current status.
    /// </summary>
    public void SendGuildWarLeftTime()
    {
        if (m_isGMStartTime) return;

        UpdateGuildWar(false);
        DateTime serverUtcStart = TimerSys.Instance.GetaServerUtcStart();
        long leftTime = 0;
        //在城战状态之前.需要同步
        if(m_GuildWarStatus < GuildWarStatus.GuildWar_CityWar)
        {
            DateTime tmp = m_GuildCityWarTime;
            TimeSpan tmpspan = (tmp.AddSeconds(-m_CityPrepareTime) - serverUtcStart);
              
            leftTime =(long)tmpspan.TotalSeconds;

            m_eventSys.AddEventNow(EEventType.GuildWar_OpenTime, 1, leftTime);
        }
        else  if(m_GuildWarStatus < GuildWarStatus.GuildWar_AllEnd)
        {
            // Uses the other mode's PK time directly, whatever the mode flag is.
            leftTime = (long)(_m_ogwGuildPKWarTime.AddSeconds(-m_PkPrepareTime) - serverUtcStart).TotalSeconds;
            m_eventSys.AddEventNow(EEventType.GuildWar_OpenTime, 2, leftTime);
        }
    }

    /// <summary>
    /// One PK war is four turns of gap, fight and server wait, without the round gap. With gap 60,
    /// fight 180 and wait 30 that gives 4 × 270 = 1080.
    /// </summary>
    int GetAPkWarTotalTime()
    {
        return m_PkWarATurnGapTime * 4 + 4 * (m_PkWarATurnTime + m_PkWarATurnWaitServerTime);
    }

    /// <summary>
    /// Returns when turn n starts: PK1 time plus (n − 2) round gaps and (n − 1) PK war lengths for
    /// n ≥ 2, with all-end counted as the turn after the last. With a round gap of 300 and a war
    /// length of 1080, PK3 starts 300 + 2160 = 2460 seconds after PK1.
    /// </summary>
    public DateTime GetPKWarStarTime(GuildWarStatus turn)
    {
        if (GuildWarStatus.GuildWar_PKWar1 == turn)
        {
            return m_GuildPKWarTime;
        }
        int tmptime = GetAPkWarTotalTime();
        int offset = 0;
        if(GuildWarStatus.GuildWar_PKWar2 == turn)
        {
            offset += tmptime;
        }
        else if(GuildWarStatus.GuildWar_PKWar3 == turn)
        {
            offset += m_PkWarARoundGapTime + tmptime * 2;
        }
        else if(Instance.GetIsISGuildWar())
        {
            if (GuildWarStatus.GuildWar_PKWar4 == turn)
            {
                offset += m_PkWarARoundGapTime*2 + tmptime * 3;
            }
            else if (GuildWarStatus.GuildWar_PKWar5 == turn)
            {
                offset += m_PkWarARoundGapTime * 3 + tmptime * 4;
            }
            else if (GuildWarStatus.GuildWar_PKWar6 == turn)
            {
                offset += m_PkWarARoundGapTime * 4 + tmptime * 5;
            }
            else if (GuildWarStatus.GuildWar_AllEnd == turn)
            {
                offset += m_PkWarARoundGapTime * 5 + tmptime * 6;
            }
        }
        else if(GuildWarStatus.GuildWar_AllEnd == turn)
        {
            // In the other mode, all-end follows PK3 as a fourth slot. Any status not matched here
            // gets offset 0 and returns the PK1 time, including PK4 to PK6 outside inter-server
            // mode.
            offset += m_PkWarARoundGapTime * 2 + tmptime * 3;
        }
        return m_GuildPKWarTime.AddSeconds(offset);
    }
}
