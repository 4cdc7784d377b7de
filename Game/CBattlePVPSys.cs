/*
 * Runs the client side of a real-time PVP battlefield match. Game events raised through EventSys
 * drive it: battle begin opens the PVP server connection, and once connected it sends the enter
 * request and registers push handlers for results, the end countdown, rage and chat. Each kill
 * push flows through a chain that rebuilds the scoreboard list, queues kill announcements and
 * their sounds, tracks dead players in a dictionary and pops honor gains. SysUpdate drains that
 * shared state every frame, timing out dead players and playing queued kill sounds at most one per
 * second. m_GameOver is set when the result push arrives and then blocks the revive window and the
 * leave request on exit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;

/// <summary>
/// 负责localpvp的battle
/// </summary>
public class CBattlePVPSys : ISystem
{
    /// <summary>
    /// Assigned in Init, so it is null until this system has been initialised.
    /// </summary>
    public static CBattlePVPSys Instance { get; private set; }
    /// <summary>
    /// Dead players keyed by rid, each with its own countdown. An entry leaves when its timer
    /// expires, when a revive push arrives, or when a new kill of the same rid replaces it.
    /// </summary>
    private Dictionary<long, CDeathPeople> m_deathPeopleDic = new Dictionary<long, CDeathPeople>();

    //打击音效播放相关
    private const float M_KILL_SOUNDS_PLAY_OFFSET_TIME = 1.0f;
    /// <summary>
    /// Grows by the frame delta every frame in UpdateKillSouds and is reset to zero only when a
    /// sound plays. This spaces the sounds at least M_KILL_SOUNDS_PLAY_OFFSET_TIME apart.
    /// </summary>
    private float m_killSoudsPlayDeltaTime = 0.0f; //计算播放打击音效的时间差
    /// <summary>
    /// Queue filled by HandleKillNotice and played from the front, one entry at a time.
    /// </summary>
    private List<EnumFightCommonSounds> m_needPlayKillSoundsLs = new List<EnumFightCommonSounds>();

    /// <summary>
    /// Created lazily by the first UpdateBattleData call, so it stays null until then. It is then
    /// reused by being cleared and refilled, so UI code holding the reference sees the new
    /// contents.
    /// </summary>
    public List<RealTimePvpSysPlayerUIInfo> m_battleScoreDataLs
    {
        get;
        private set;
    }
    /// <summary>
    /// Shown code never assigns this; Clear empties it only when it has been set.
    /// </summary>
    public List<RealTimePvpSysKillUIInfo> m_killLs
    {
        get;
        private set;
    }
    /// <summary>
    /// Scratch list reused each frame so that expired keys are collected during the dictionary
    /// enumeration and removed only afterwards. Removing from a Dictionary while enumerating it
    /// throws.
    /// </summary>
    private List<long> m_needRemoveDeathPeopleKeyLs = new List<long>();

    /// <summary>
    /// Holds a result push that arrived outside the game state or the battlefield mode, so it can
    /// be used later. EnterBattle and Clear reset it to null.
    /// </summary>
    public tortador.SCBattleResultPush m_BattleResult;
    /// <summary>
    /// Set by SetFreeRevive when the local player dies. It is read and then reset by
    /// ShowPVPAliveWindow.
    /// </summary>
    private bool m_getFreeRelive;
    public bool m_GameOver;

    /// <summary>
    /// Instance is set before the listeners are registered, so handlers that run later can rely on
    /// it.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;
        SetEvtListener();
    }

    /// <summary>
    /// Death timers are advanced before the sound queue each frame.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();
        UpdateDeathPeople();
        UpdateKillSouds();
    }

    /* 事件监听 */
    private void SetEvtListener()
    {
        // Each handler casts the event payloads directly, so raisers must pass the exact types: an
        // SCPackage here, a string ip with a double port for battle begin, a double revive type,
        // and a long rid.
        EventSys.Instance.AddHander(EEventType.RTPVP_PlayerLeave, (e, p1, p2) =>
        {
            HandlePlayerLeave((tortador.SCPackage)p1);
        });

        EventSys.Instance.AddHander(EEventType.RTBattle_Begin, (e, p1, p2) =>
        {
            TortaDorTools.PvpDebug(p1, p1.GetType(), p2, p2.GetType());
            StartBattle((string)p1, (double)p2);
        });

        EventSys.Instance.AddHander(EEventType.RTBattle_ApplyRelive, (e, p1, p2) =>
        {
            HandleSelfRevive((double)p1);
        });

        EventSys.Instance.AddHander(EEventType.RTBattle_AddDeathPeople, (eventid, p1, p2) =>
        {
            AddDeathPeople((long)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_ExitGame, (eventID, p1, p2) =>
        {
            HandleExitGame();
        });

        EventSys.Instance.AddHander(EEventType.RTBattle_OtherRevive, (eventID, p1, p2) =>
        {
            HandlePlayerRevive((tortador.SCPackage)p1);
        });

        EventSys.Instance.AddHander(EEventType.RTBattle_OtherKilled, (eventID, p1, p2) =>
        {
            HandleKill((tortador.SCPackage)p1);
        });
    }   
    //开始
    private void StartBattle(string ip, double port)
    {
        TortaDorTools.PvpDebug("ip", ip, "port", port);
        // CreateConnect takes two callbacks. The first receives the connect result and enters the
        // battle only on success. The second registers the push handlers.
        RealTimePVPSys.Instance.CreateConnect(ip, (int)port, (isConnected) =>
        {
            //连接服务器成功
            if (isConnected)
            {
                EnterBattle();
            }

        }, () =>
        {
            //PVP监听公共信息
            RegPvpNetMsg();
        });
    }

    /// <summary>
    /// Binds server push commands to their handlers. Rage and chat pushes are forwarded straight to
    /// their own systems.
    /// </summary>
    private void RegPvpNetMsg()
    {
        //结果返回
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_PVP_CMD_BATTLE_RESULT_PUSH, HandleResult);

        //活动强制结束倒计时
        RealTimePVPSys.Instance.RegPvpPush(tortador.CS_CMD.SC_PVP_CMD_BATTLE_COUNT_DOWN, HandlePvpEndTimeOut);

        //怒气数据同步
        RealTimePVPSys.Instance.RegPvpPush(tortador.CS_CMD.SC_PVP_CMD_BATTLE_PLAYER_RAGE_PUSH, (msg) =>
        {
            PlayerRageSys.Instance.RecvPlayerRage(msg);
        });

        //组队聊天
        RealTimePVPSys.Instance.RegPvpPush(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_3V3_TEAM_PUSH, CChatSys.Instance.AddRTPVPBattleTeamChatItem);
        //靠近聊天
        RealTimePVPSys.Instance.RegPvpPush(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_3V3_WAR_PUSH, CChatSys.Instance.AddRTPVPBattleAreaChatItem);
    }

    //清除战场数据
    public void Clear()
    {
        // The scoreboard and kill lists may still be null here, hence the checks. The death
        // dictionary and the sound queue always exist.
        m_needPlayKillSoundsLs.Clear();
        m_deathPeopleDic.Clear();
        if (m_battleScoreDataLs != null)
        {
            m_battleScoreDataLs.Clear();
        }
        if (m_killLs != null)
        {
            m_killLs.Clear();
        }
        m_BattleResult = null;
    }
    /************************CS**********************/
    //加入房间 创建角色
    private void EnterBattle()
    {
        // Drops any result kept from an earlier match before the enter request goes out.
        m_BattleResult = null;
        RealTimePVPSys.Instance.SendMsgToPVPSrv(tortador.CS_CMD.CS_BATTLE_ENTER, null, (msg) =>
        {
            if (msg.body != null && msg.body.battleEnter != null)
            {
                // Both callbacks rescale HP. The first runs with each creature's data, the second
                // with the local player.
                RealTimePVPSys.Instance.StartNewPVP(RealTimePVPSys.EnumRTPVPType.ERPT_BattleField, (cdata) =>
                {
                    //调整角色的血量数据
                    HandleHPScale((CreatureData)cdata);
                }, () =>
                {
                    //调整角色的血量数据
                    HandleHPScale(CPlayer.GetSelf());
                });
                // Player units come from the enter response, and the game state switch below loads
                // the battlefield map by name.
                RealTimePVPSys.Instance.m_data.AddPlayer(msg.body.battleEnter.units);

                CCardSys.Instance.UpdateCurrentFightCard(CCardSys.CardTeamType.ECCT_RTPVP);
                SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);

                //设置战场进入
                LoadingState.IsNeedStopBg = true;
                EventSys.Instance.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, RealTimePVPSys.Instance.m_data.GetMapNameByType(RealTimePVPSys.EnumRTPVPType.ERPT_BattleField));

                DataEyeSys.Instance.DataEyeLevelComplete(LevelType.Battle_PVP, 10601);

                CChatSys.Instance.SetCurAreaChatType(CChatSys.AreaChatType.RealTime_3V3);
                CChatSys.Instance.SetCurTeamChatType(CChatSys.TeamChatType.RTPVP_3v3);
            }
            // Runs whether or not the enter response carried a body, so the war info is always
            // requested.
            RealTimePVPSys.Instance.ReqSingleChallengeWarInfo(true, null);
        }, null, null);
    }
    //由于角色现在用的是公共属性，所以需要调整各自的血量
    private void HandleHPScale(CreatureData cdata)
    {
        // Multiplies the max-HP total scale by a configured factor. Current HP is then set from
        // m_totalValue, truncated to long, so the creature starts at the new maximum.
        cdata.m_maxHP.m_totalScale *= ConstantsData.GetValue(806026);
        cdata.m_currentHP = (long)cdata.m_maxHP.m_totalValue;
    }
    //玩家离开
    private void HandlePlayerLeave(tortador.SCPackage msg)
    {
        // Ignored unless the current real-time mode is the battlefield. The leaving rid is
        // forwarded as a new event.
        if ((RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_BattleField) &&
            msg != null && msg.body != null && msg.body.chanllengeQuitPush != null)
        {
            EventSys.Instance.AddEventNow(EEventType.RTBattle_PeopleLeave, msg.body.chanllengeQuitPush.rid);

        }
    }

    //判断是否获取免费复活
    private void SetFreeRevive(tortador.SCBattleKillPush data)
    {
        // A missing push, missing scores, or the local player absent from the scores all mean no
        // free revive.
        if (data == null || data.new_scores == null)
        {
            m_getFreeRelive = false;
            return;
        }

        var playerData = data.new_scores.Find((findvalue) =>
        {
            return findvalue.rid == CAccMgr.Instance.RID;
        });

        if (playerData == null)
        {
            m_getFreeRelive = false;
            return;
        }

        // Free revive is granted when the local player's accumulated deaths are a multiple of a
        // configured value. With a value of 3, deaths 3 and 6 qualify, while 4 does not.
        m_getFreeRelive = playerData.acc_dead % (int)ConstantsData.GetValue(806007) == 0;
    }

    private void HandleKill(tortador.SCPackage msg)
    {
        // Order matters: the death is applied first, the death tracking is then updated, and the
        // scoreboard, notice and honor follow from the same push.
        if ((RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_BattleField) &&
            msg != null && msg.body != null && msg.body.battleKillPush != null)
        {
            RealTimePVPSys.Instance.HandlePlayerDeath(msg.body.battleKillPush.be_kill);

            if (msg.body.battleKillPush.be_kill == CAccMgr.Instance.RID)
            {
                // The free-revive flag is computed only once the local player is marked ready.
                if (RealTimePVPSys.Instance.m_seftReady)
                {
                    SetFreeRevive(msg.body.battleKillPush);
                }
            }
            else
            {
                // An existing entry is removed first so that AddDeathPeople adds a fresh one. This
                // restarts the countdown and runs HandleDeath again.
                if (m_deathPeopleDic.ContainsKey(msg.body.battleKillPush.be_kill))
                {
                    m_deathPeopleDic.Remove(msg.body.battleKillPush.be_kill);
                }
                AddDeathPeople(msg.body.battleKillPush.be_kill);
            }

            UpdateBattleData(msg.body.battleKillPush);
            HandleKillNotice(msg.body.battleKillPush);
            HandleHonor(msg.body.battleKillPush);
        }
    }

    public void ShowPVPAliveWindow()
    {
        // After the result, no revive window opens.
        if(m_GameOver)
            return;

        // The number passed to the window is 0 for a free revive and 1 otherwise. The flag is
        // consumed afterwards, so each death decides it anew.
        if (m_getFreeRelive)
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true, 0, "new_pvp_alive_ui_window");
        else
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true, 1, "new_pvp_alive_ui_window");

        m_getFreeRelive = false;
    }

    //获取战场结果Lua字符串
    private string GetResultLuaString(tortador.SCBattleResultPush push)
    {
        // Builds the text of a Lua table literal by concatenation. Values use their default
        // ToString, and fight_time is written under the key timeRate. The output starts like
        // "{\nmvp = 123,\nwinner = 1,\nmembers = {\n".
        string text = "";
        text += "{\n";
        text += "mvp = " + push.mvp + ",\n";
        text += "winner = " + push.winner + ",\n";

        text += "members = {\n";
        for (int i = 0; i < push.members.Count; i++)
        {
            var member = push.members[i];
            text += "{\n";
            text += " rid = " + member.rid + ",\n";
            text += " assist = " + member.assist + ",\n";
            text += " dead = " + member.dead + ",\n";
            text += " kill = " + member.kill + ",\n";
            text += " rank_score = " + member.rank_score + ",\n";
            text += " new_rank_score = " + member.new_rank_score + ",\n";
            text += " score = " + member.score + ",\n";
            text += " new_rank = " + member.new_rank + ",\n";
            text += " first_credit = " + member.first_credit + ",\n";
            text += " vip = " + member.vip + ",\n";
            text += " add_credit = " + member.add_credit + ",\n";
            text += " timeRate = " + member.fight_time + ",\n";
            text += " fight_score = " + member.fight_score + ".\n";
            text += "},\n";
        }
        text += "},\n";
        text += "}";
        return text;
    }
    private void HandleResult(tortador.SCPackage msg)
    {
        // Set before any check, so every result push ends the match on the client, whichever
        // branch runs.
        m_GameOver = true;
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState
            && RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_BattleField)
        {
            if (msg != null && msg.body != null && msg.body.battleResultPush != null)
            {
                // Inside the battlefield game state, the result goes to the UI as the Lua string
                // and the PVP connection is closed.
                EventSys.Instance.AddEventNow(EEventType.RTBattle_Result, GetResultLuaString(msg.body.battleResultPush));

                RealTimePVPSys.Instance.CloseConnect();
            }
        }
        else
        {
            // Otherwise the push is kept in m_BattleResult for later use.
            m_BattleResult = msg.body.battleResultPush;
        }
    }

    //玩家复活
    private void HandlePlayerRevive(tortador.SCPackage msg)
    {
        if ((RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_BattleField) &&
            msg != null && msg.body != null && msg.body.battleRelivePush != null)
        {
            // Removing the entry here means its timeout callback never runs, so a revived player
            // is not moved to the origin.
            if (m_deathPeopleDic.ContainsKey(msg.body.battleRelivePush.rid))
            {
                m_deathPeopleDic.Remove(msg.body.battleRelivePush.rid);
            }
        }
    }

    //发送复活请求
    private void HandleSelfRevive(double type)
    {
         // The revive type comes from the event as a double and is sent to the server as an int.
         var reqPackageBody = new tortador.CSPackageBody();
        reqPackageBody.battleRelive = new tortador.CSBattleRelive();
        reqPackageBody.battleRelive.type = (int)type;

        RealTimePVPSys.Instance.SendMsgToPVPSrv(tortador.CS_CMD.CS_PVP_CMD_BATTLE_RELIVE, reqPackageBody,
        (svrec) =>
        {
            //去除buff
            CAttributeDataMgr.RemoveBuff(CPlayer.GetSelf());
            // Everything in this callback runs only after the server replies. Buffs are cleared,
            // the level state is reset, the play UI is reopened and the revive window is closed.
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);

            RealTimePVPSys.Instance.m_canEffectMaxHpEffect = true;
            RealTimePVPSys.Instance.m_data.HandleRevive(CAccMgr.Instance.RID, (int)type);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true);

            EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);

            // Types 1 to 3 add a configured buff range, and types 2 and 3 also log a click event.
            // Type 4 raises the return-to-safe-area event. Any other type adds nothing, but the
            // rest of the callback still runs.
            switch ((int)type)
            {
                case 1: //免费复活
                    AddBuffLs(806042, 806051);
                    break;
                case 2: //金币复活
                    AddBuffLs(806062, 806071);
                    DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_BattleFileGoldRelive);
                    break;
                case 3: //钻石复活
                    DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_BattleFileDiamondRelive);
                    AddBuffLs(806052, 806061);
                    break;
                case 4://安全区复活
                    EventSys.Instance.AddEventNow(EEventType.RTBattle_ReliveBackToSafeArea, null);
                    break;
            }

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, false, 0, "new_pvp_alive_ui_window");

            // The local state is synced as transferring after the revive has been applied.
            RealTimePVPSys.Instance.SyncSelfState(Creature.CreatureGameState.CGS_Transfering);
        }, null, null);
    }

    //添加一系列buff
    public void AddBuffLs(int begin, int end)
    {
        // Both ends of the key range are inclusive, so 806042 to 806051 reads ten entries. Each
        // value, cast to int, is a buff ID. Zero entries are skipped, so unused slots can hold 0.
        for (int i = begin; i <= end; i++)
        {
            var curID = (int)ConstantsData.GetValue(i);
            if (curID != 0)
            {
                // Buffs are applied to the local player's creature, looked up by rid.
                CBuffSys.Instance.AddBuffToBuffSys(curID, RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID));
            }
        }
    }

    //[场景载入后]生成其他玩家的Creature
    public void InitOtherPlayer()
    {
        // Other players are spawned only in battlefield mode.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_BattleField)
        {
            RealTimePVPSys.Instance.InitOtherPlayers(false);
        }
    }

    /************************公共**********************/
    //获取玩家的名称
    private string GetPlayerName(long rid)
    {
        // Returns an empty string when the rid has no player data. For the local player the
        // account name is used instead of the stored basic info.
        string pname = "";
        CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
        if (data != null)
        {
            if (rid == CAccMgr.Instance.RID)
            {
                pname = CAccMgr.Instance.Name;
            }
            else
            {
                pname = data.m_basicInfo.name;
            }
        }
        return pname;
    }

    //处理击杀数据和Notice
    private void HandleKillNotice(tortador.SCBattleKillPush data)
    {
        string pnameColor = "";
        // The team-coloured killer name is looked up here. Without it, or without the killer in
        // new_scores, no notice or sound is produced.
        CRTPVPPlayerData pdata = RealTimePVPSys.Instance.m_data.GetPlayerByRid(data.killer);
        if (pdata != null)
        {
            pnameColor = pdata.GetColorNameByTeam();
        }
        var curKiller = data.new_scores.Find((findValue) =>
        {
            return findValue.rid == data.killer;
        });

        if (curKiller == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(pnameColor))//判断是谁
        {
            //判断是几连击
            switch (curKiller.combo_kill)//被杀的人判断几连击，杀人的人判断杀死的人数
            {
                case 2:
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182065, pnameColor));//你缔造了双杀
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_2sha);
                    break;
                case 3:
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182066, pnameColor));//三重杀
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_3sha);//三重杀
                    break;
                case 4:
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182067, pnameColor));//四重杀
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_4ha);//四重杀
                    break;
                case 5:
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182068, pnameColor));//五重杀
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_5sha);//五重杀
                    break;
                default:
                    break;
            }
            if (curKiller.acc_kill == 1)
            {
                //判断是不是本场战斗的第一次一血
                int totalKillNum = 0;
                // Sums kill_num over every score and stops once the sum passes 1. Only an exact
                // total of 1 means this is the match's first kill. For example, [1,0,0,...] gives
                // first blood, while [1,1,...] stops at 2.
                for (int i = 0; i < data.new_scores.Count; i++)
                {
                    totalKillNum += data.new_scores[i].kill_num;
                    if (totalKillNum > 1)
                    {
                        break;
                    }
                }
                if (totalKillNum == 1)//全队第一次一血
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182064, pnameColor));//你成为了一血
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_1xue);//你成为了一血
                    // The return skips nothing further here. A first kill that is not the match's
                    // first blood falls through with no streak notice.
                    return;
                }
            }
            else
            {
                //不是第一次一血
                if (curKiller.acc_kill >= 10)
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182123, pnameColor));//你以变态之神的姿态让人顶礼膜拜
                    m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_10lian);//十连击
                    return;
                }
                switch (curKiller.acc_kill)//杀人的人判断谁的连杀
                {
                    case 3:
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182069, pnameColor));//你已成为3连杀
                        m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_3lian);//三连击
                        break;
                    case 4:
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182070, pnameColor));//你已成为4连杀
                        m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_4lian);//四连击
                        break;
                    case 5:
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182071, pnameColor));//你已成为5连杀
                        m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_5lian);//五连击
                        break;
                    case 6:
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182119, pnameColor));//你已成为6连杀
                        m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_6lian);//六连击
                        break;
                    case 7:
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182120, pnameColor));//你已成为7连杀
                        m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_7lian);//七连击
                        break;
                    case 8:
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182121, pnameColor));//你已成为8连杀
                        m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_8lian);//八连击
                        break;
                    case 9:
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_SetFloatLMessage, TextData.GetText(182122, pnameColor));//你已成为9连杀
                        m_needPlayKillSoundsLs.Add(EnumFightCommonSounds.EBPS_9lian);//九连击
                        break;
                    default:
                        break;
                }
            }
        }
    }

    //更新战场数据
    private void UpdateBattleData(tortador.SCBattleKillPush data)
    {
        // Rebuilds the scoreboard from the kill push's new_scores. The kill details go out as the
        // second event argument.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_BattleField)
        {
            if (data == null)
            {
                return;
            }

            if (m_battleScoreDataLs == null)
            {
                m_battleScoreDataLs = new List<RealTimePvpSysPlayerUIInfo>();
            }
            else
            {
                m_battleScoreDataLs.Clear();
            }

            for (int i = 0; i < data.new_scores.Count; i++)
            {
                m_battleScoreDataLs.Add(new RealTimePvpSysPlayerUIInfo(data.new_scores[i]));
            }

            RealTimePvpSysKillUIInfo evtParam2 = new RealTimePvpSysKillUIInfo(data);


            //触发事件
            EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayerEnter, m_battleScoreDataLs, evtParam2);
        }
    }

    //更新战场数据
    public void UpdateBattleData(tortador.SCChanllengeWarInfo data)
    {
        // Public variant fed by war info. It rebuilds the scoreboard from data.objects and passes
        // null where a kill push would pass kill details.
        if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_BattleField)
        {
            if (data == null)
            {
                return;
            }

            if (m_battleScoreDataLs == null)
            {
                m_battleScoreDataLs = new List<RealTimePvpSysPlayerUIInfo>();
            }
            else
            {
                m_battleScoreDataLs.Clear();
            }

            for (int i = 0; i < data.objects.Count; i++)
            {
                m_battleScoreDataLs.Add(new RealTimePvpSysPlayerUIInfo(data.objects[i]));
            }

            //触发事件
            EventSys.Instance.AddEventNow(EEventType.RTBattle_PlayerEnter, m_battleScoreDataLs, null);
        }
    }

    //更新死亡消失的人
    private void UpdateDeathPeople()
    {
        if (RealTimePVPSys.Instance != null)
        {
            // Timers advance only while in the real-time PVP state, so death countdowns pause
            // outside it.
            if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                m_needRemoveDeathPeopleKeyLs.Clear();
                foreach (var pl in m_deathPeopleDic)
                {
                    // Each entry is advanced by this frame's delta. An entry that reports true is
                    // collected for removal below.
                    if (pl.Value.CheckNeedDispear(Time.deltaTime))
                    {
                        m_needRemoveDeathPeopleKeyLs.Add(pl.Key);
                    }
                }

                for (int i = 0; i < m_needRemoveDeathPeopleKeyLs.Count; i++)
                {
                    m_deathPeopleDic.Remove(m_needRemoveDeathPeopleKeyLs[i]);
                }
            }
        }
    }

    /// <summary>
    /// Countdown for one dead player. The time comes from a configured value, and an optional
    /// callback runs when the time runs out.
    /// </summary>
    public class CDeathPeople
    {
        public CRTPVPPlayerData m_rtpd { get; private set; }
        public float m_leftTime { get; private set; }
        public Action<CRTPVPPlayerData> m_cb;
        /// <summary>
        /// The cb argument is stored in m_cb, so the position-reset callback passed by
        /// AddDeathPeople runs on timeout.
        /// </summary>
        public CDeathPeople(long rid, Action<CRTPVPPlayerData> cb = null)
        {
            // m_rtpd may be null if the rid is unknown. CheckNeedDispear ends tracking at once in
            // that case.
            m_rtpd = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
            m_cb = cb;
            m_leftTime = ConstantsData.GetValue(806022);
        }

        public bool CheckNeedDispear(float time)
        {
            // A missing player record or game object ends tracking at once, without calling the
            // callback.
            if (m_rtpd == null || m_rtpd.m_gb == null)//已经被摧毁了
            {
                return true;
            }

            m_leftTime -= time;
            // Strictly below zero, so with a 3.0 second start and 0.02 second frames the callback
            // fires after about 150 frames, and only once, since true removes the entry.
            if (m_leftTime < 0)
            {
                if (m_cb != null)
                {
                    m_cb(m_rtpd);
                }
                return true;
            }
            return false;
        }
    }

    private void AddDeathPeople(long rid)
    {
        // A rid that is already tracked is left untouched, so repeated death events do not restart
        // its timer.
        if (!m_deathPeopleDic.ContainsKey(rid))
        {
            //hide death people
            m_deathPeopleDic.Add(rid, new CDeathPeople(rid, (rtpd) =>
            {
                // On timeout the dead player's object is moved to the world origin.
                rtpd.m_gb.transform.position = Vector3.zero;
            }));
            Creature cr = RealTimePVPSys.Instance.m_data.GetCreatureByRid(rid);
            if(cr != null)
            {
               // The creature's death handling runs once, when tracking starts, if the creature
               // exists.
               cr.HandleDeath();
            }
        }
        
    }

    //===============打击音效播放===============
    //更新打击音效播放
    private void UpdateKillSouds()
    {
        // While the queue is empty the delta keeps growing, so the first sound queued after a
        // quiet second plays on the next frame.
        m_killSoudsPlayDeltaTime += Time.deltaTime;
        for (int i = 0; i < m_needPlayKillSoundsLs.Count; )
        {
            // The loop body runs at most once because of the break. Three sounds queued together
            // play about one second apart.
            if (m_killSoudsPlayDeltaTime >= M_KILL_SOUNDS_PLAY_OFFSET_TIME)
            {
                SoundManager.instance.PlaySound(m_needPlayKillSoundsLs[i]);
                m_needPlayKillSoundsLs.RemoveAt(i);
                m_killSoudsPlayDeltaTime = 0.0f;
            }
            break;
        }
    }
    //===============打击音效播放===============


    //获取战斗结束战场奖励
    public List<Item> GetBattlePriceItem(int rank, int rid)
    {
        // The prize entry is looked up by rank with type fixed at 2. If the lookup is null, an
        // empty list is returned.
        BattlePrizeID id = new BattlePrizeID();
        id.rank = rank;
        id.type = 2;
        List<Item> itemls = new List<Item>();
        ResBattlePrize resB = (ResBattlePrize)ResourceSys.Instance.GetEntry<ResBattlePrizeList>(id);

        if (!resB.IsNull())
        {
            for (int i = 0; i < resB.prizeitem.Count; i++)
            {
                //根据修正值计算出实际物品数量
                int playerlevel = CAccMgr.Instance.Level;
                // The local player's level comes from the account. Other players' levels come from
                // the PVP player data.
                if (rid != CAccMgr.Instance.RID)
                {
                    CRTPVPPlayerData player = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
                    playerlevel = player.m_basicInfo.level;
                }
                ResItem resItem = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(resB.prizeitem[i].id);
                // Count is the base number plus a per-level amount times the level. For example,
                // num 5, efficient 2 and level 30 give 65.
                int itemCount = resB.prizeitem[i].num + resB.prizeitem[i].efficient * playerlevel;

                Item prizeItem = new Item(itemCount, resItem);
                itemls.Add(prizeItem);
            }
        }
        return itemls;
    }
    private void HandleExitGame()
    {
        // Acts only inside a battle war. Chat is reset and the chat window closed before anything
        // is sent.
        if (!RealTimePVPSys.Instance.CheckIsBattleWar())
        {
            return;
        }

        CChatSys.Instance.ReSetTeamChatType();
        CChatSys.Instance.ClearAreaChatDatByType(CChatSys.AreaChatType.RealTime_3V3);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, false);
        //先向服务器发送离开
        if (!m_GameOver)
        {
            var reqBody = new tortador.CSPackageBody();
            RealTimePVPSys.Instance.SendMsgToPVPSrv(tortador.CS_CMD.CS_BATTLE_LEAVE, reqBody, (msg) =>
            {
                RealTimePVPSys.Instance.CloseConnect();
            }, null, null, false, false);
        }

    }

    private void HandlePvpEndTimeOut(tortador.SCPackage msg)
    {
        if (RealTimePVPSys.Instance.CheckIsBattleWar() && msg != null && msg.body != null && msg.body.battleCountDown != null)
        {
            if (msg.body.battleCountDown.time > 0)
            {
                // The push time is an absolute end time, so the current time is subtracted from
                // it. Adding 0.5 before the int cast rounds to the nearest second: an end of
                // 1000.0 at 992.7 gives 7.3, then 7.8, then 7.
                float leftTime = (float)(msg.body.battleCountDown.time - TimerSys.Instance.GetCurrentDoubleTime());
                int text_id = (int)(leftTime + 0.5f);
                // The result is clamped to at least 1 and at most a configured cap. A past end
                // time therefore still shows 1.
                text_id = Mathf.Max(1, text_id);
                text_id = Mathf.Min(text_id, (int)ConstantsData.GetValue(806101));
                EventSys.Instance.AddEventNow(EEventType.RTBattle_WarEnd, text_id.ToString());
            }
        }
    }

    public float GetCoef(int attackerFight, int defenserFight)
    {
        // Forwards to the shared damage calculator with four battlefield constants.
        return CAttackDamageCaculate.Instance.GetCoef(attackerFight, defenserFight,
                     ConstantsData.GetValue(806027),
                    ConstantsData.GetValue(806092),
                    ConstantsData.GetValue(806029),
                    ConstantsData.GetValue(806028));
    }
    private void HandleHonor(tortador.SCBattleKillPush data)
    {
        if (data == null) return;

        int credit = 0;
        // The killer check comes first, so a killer who is also listed as an assister gets the
        // full credit.
        if (data.killer == CAccMgr.Instance.RID)
        {
            credit = data.add_credit;
        }
        else if (data.assister.Contains(CAccMgr.Instance.RID))
        {
            // An assister gets the kill credit scaled by a configured factor and truncated. For
            // example, 10 credits with a factor of 0.5 give 5.
            credit = (int)(data.add_credit * ConstantsData.GetValue(806080));
        }
        // The popup shows only for a positive gain. Players who neither killed nor assisted see
        // nothing.
        if (credit > 0)
        {
            DropItem item = new DropItem(EnumItemSysType.EIST_Honor, credit);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePickupPopup, item);
        }
    }
}
