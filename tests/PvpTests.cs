using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using tortador;
using UnityEngine;
using Xunit;

// The arena and the Juxian hall, from the main city of a new role, through the server stand-in.
public class PvpTests
{
    static string Label(string path)
    {
        return HostSession.Find(path).GetComponent<UILabel>().text;
    }

    // The duel's result window left for the main city, then the arena opened again with the data after the duel.
    static void ExitAndReopenArena(HostSession host, StringWriter output, SCArenaDataRsp before)
    {
        host.Run("click UIRoot/pvp_result_ui_window/Exit_btn", output);
        Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), "back");
        host.Run("click mainCity3D_ui_window/pvpRoot/pvpBtn", output);
        Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pvp_main_ui_window)
            && GameRoot.GetGameSystem<PVPSys>().m_data[0] != before), "reopen");
    }

    [Fact]
    public void ArenaShowsRankAndOpponentsTheirDetailsAndADuelRunsToItsResult()
    {
        HostTests.InMainCityWithSettings((host, output) => // the level 25 role with cards
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            host.Run("click mainCity3D_ui_window/pvpRoot/pvpBtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.pvp_main_ui_window)), output.ToString());
            SCArenaDataRsp data = GameRoot.GetGameSystem<PVPSys>().m_data[0];
            Assert.Equal(data.currRank.ToString(), Label("UIRoot/pvp_main_ui_window/self_info/cur_value"));
            Assert.Equal("5/5", Label("UIRoot/pvp_main_ui_window/self_info/times_value"));
            Assert.Equal(3, data.opponent.Count);
            Assert.Equal(data.opponent[2].name, Label("UIRoot/pvp_main_ui_window/hero_card_2/name"));
            Assert.True(data.opponent[2].rank < data.currRank);

            // An opponent's picture asks for its details and opens the arena's detail window.
            host.Run("click UIRoot/pvp_main_ui_window/hero_pic_2", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.jingji_sec_ui_window)), output.ToString());
            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.check_main_ui_window));
            mgr.SetWindowStatus(TortaDorWindowEnum.jingji_sec_ui_window, false);

            Thread.Sleep(400);
            host.Run("click UIRoot/pvp_main_ui_window/duel_btn_2", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.cardSelect_ui_window)), output.ToString());
            host.Run("click UIRoot/cardSelect_ui_window/btn_fight", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.error_ui_window)), output.ToString());
            host.Run("click UIRoot/error_ui_window/nobtn", output);
            Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState
                && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal), "duel " + GameState.GetLevelStateType());
            Assert.Equal(data.opponent[2].rid, GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo().base_data.rid);

            // The level 25 role fells the level 1 guard: a win takes the guard's place on the ladder.
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.pvp_result_ui_window)), "result");
            Assert.True(HostSession.Find("UIRoot/pvp_result_ui_window/rankChange").activeSelf, "win");
            Assert.Equal(data.opponent[2].rank.ToString(), Label("UIRoot/pvp_result_ui_window/win_rank"));
            Assert.Equal(50000 + 100, PackSys.Instance.GetMoney()); // the win's prize (ResArenaprize1List 21)
            // The win's slow motion (Creature.StartBoomTime) ends after 4 s.
            Assert.True(HostTests.Wait(host, () => Time.timeScale == 1), "slow motion");

            // The arena opened again shows the new rank, the try spent and the duel in the record.
            ExitAndReopenArena(host, output, data);
            Assert.Equal(data.opponent[2].rank.ToString(), Label("UIRoot/pvp_main_ui_window/self_info/cur_value"));
            Assert.Equal("4/5", Label("UIRoot/pvp_main_ui_window/self_info/times_value"));
            Assert.Equal(data.opponent[2].rank, GameRoot.GetGameSystem<PVPSys>().m_data[0].records[0].newrank);
        });
    }

    // A card chosen for a duel and summoned there (hero_1) leaves the field at the duel's end: its
    // place is marked on the role's own side of the duel window (left), where its cards are listed.
    [Fact]
    public void ArenaCardSummonedInADuelIsMarkedOnTheRolesSideWhenItLeaves()
    {
        HostTests.InMainCityWithSettings((host, output) => // the level 25 role with cards
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            host.Run("click mainCity3D_ui_window/pvpRoot/pvpBtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.pvp_main_ui_window)), output.ToString());
            Thread.Sleep(400);
            host.Run("click UIRoot/pvp_main_ui_window/duel_btn_2", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.cardSelect_ui_window)), output.ToString());
            host.Run("click UIRoot/cardSelect_ui_window/state1ScrollView/ItemParent/102_cardSelectItem", output);
            Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/cardSelect_ui_window/selectHeroRoot/0Hero/selectRoot").activeSelf), output.ToString());
            host.Run("click UIRoot/cardSelect_ui_window/btn_fight", output);
            host.Run("click UIRoot/error_ui_window/nobtn", output);
            Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState
                && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal), "duel " + GameState.GetLevelStateType());
            host.Run("click UIRoot/pvp_play_ui_window/card_root/hero_1", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.pvp_result_ui_window)), "result");
            host.Run("tree UIRoot/pvp_play_ui_window/fujiang", output);
            Assert.True(HostSession.Find("UIRoot/pvp_play_ui_window/fujiang/left/fujiang1/symbol").activeSelf, output.ToString());
        });
    }

    [Fact]
    public void ArenaOutOfTriesRefusesTheDuelAndATryIsBought()
    {
        HostTests.InMainCityWithSettings((host, output) => // the diamonds a try costs
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            // The day's five duels, started as the duel button starts them.
            int started = 0;
            for (int i = 0; i < 5; i++) CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_START, new CSPackageBody { arenaStartReq = new CSArenaStartReq { rid = 1, rank = 1 } }, msg => started++);
            Assert.True(HostTests.Wait(host, () => started == 5), output.ToString());
            host.Run("click mainCity3D_ui_window/pvpRoot/pvpBtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.pvp_main_ui_window)), output.ToString());
            Assert.Equal("0/5", Label("UIRoot/pvp_main_ui_window/self_info/times_value"));
            host.Run("click UIRoot/pvp_main_ui_window/duel_btn_2", output);
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.error_ui_window));
            Assert.Equal(TextData.GetText(EnumText.ET_PVPOutOfChance), HandleErrorWindow.m_contentStr);
            host.Run("click UIRoot/error_ui_window/okbtn", output);
            Thread.Sleep(400);
            host.Run("click UIRoot/pvp_main_ui_window/multi_btn", output);
            host.Run("click UIRoot/error_ui_window/okbtn", output);
            Assert.True(HostTests.Wait(host, () => Label("UIRoot/pvp_main_ui_window/self_info/times_value") == "1/5" && PackSys.Instance.GetDiamond() == 2000 - 20), output.ToString());
        });
    }

    // A duel's cooldown holds the next; multi_btn's reset (confirmed: ARENA_RESET_CD) takes 10 diamonds and the
    // duel button goes on to the card choice.
    [Fact]
    public void ArenaCooldownIsResetForDiamondsAndADuelFollows()
    {
        HostTests.InMainCityWithSettings((host, output) => // the diamonds the reset costs, the cards a duel chooses
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            bool started = false;
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_START, new CSPackageBody { arenaStartReq = new CSArenaStartReq { rid = 1, rank = 1 } }, msg => started = true);
            Assert.True(HostTests.Wait(host, () => started), output.ToString());
            host.Run("click mainCity3D_ui_window/pvpRoot/pvpBtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.pvp_main_ui_window)), output.ToString());
            Assert.True(GameRoot.GetGameSystem<PVPSys>().IsCD());
            host.Run("click UIRoot/pvp_main_ui_window/multi_btn", output);
            Assert.Equal(TextData.GetText(EnumText.ET_PVPResetCD), HandleErrorWindow.m_contentStr);
            host.Run("click UIRoot/error_ui_window/okbtn", output);
            Assert.True(HostTests.Wait(host, () => !GameRoot.GetGameSystem<PVPSys>().IsCD() && PackSys.Instance.GetDiamond() == 2000 - 10), output.ToString());
            Thread.Sleep(400);
            host.Run("click UIRoot/pvp_main_ui_window/duel_btn_2", output);
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.cardSelect_ui_window));
        });
    }

    [Fact]
    public void ArenaDuelLostToTheTopGuardPaysTheLosePrizeAndKeepsTheRank()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            // A win over guard 3, reported as the client reports one, brings the top guard (level 60) among the opponents.
            bool won = false;
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_FINISH, new CSPackageBody { arenaFinishReq = new CSArenaFinishReq { rid = 3, status = 1 } }, msg => won = true);
            Assert.True(HostTests.Wait(host, () => won), output.ToString());
            host.Run("click mainCity3D_ui_window/pvpRoot/pvpBtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.pvp_main_ui_window)), output.ToString());
            SCArenaDataRsp data = GameRoot.GetGameSystem<PVPSys>().m_data[0];
            Assert.Equal(1, data.opponent[0].rid);

            // The own fighter falls: the client reports the loss (status 0), the lose prize is paid, no place is swapped.
            Thread.Sleep(400);
            host.Run("click UIRoot/pvp_main_ui_window/duel_btn_0", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.pvp_result_ui_window)), output.ToString());
            Assert.True(HostSession.Find("UIRoot/pvp_result_ui_window/defeat").activeSelf, "defeat");
            Assert.Equal("50", Label("UIRoot/pvp_result_ui_window/lose_item_0"));
            Assert.Equal(100 + 50, PackSys.Instance.GetMoney()); // the win's and the loss's prizes (ResArenaprize1List 1)
            ExitAndReopenArena(host, output, data);
            Assert.Equal(data.currRank.ToString(), Label("UIRoot/pvp_main_ui_window/self_info/cur_value"));
            Assert.Equal(0, GameRoot.GetGameSystem<PVPSys>().m_data[0].records[0].status);
        }, "table " + Path.Combine(HostSession.FindAssets(), "TableData/ResItemsList.json")); // a level 1 role, the prizes' table
    }

    [Fact]
    public void JuxianHallShowsAnotherRoleEnteringMovingAndLeaving()
    {
        HostTests.InMainCity((host, output) =>
        {
            host.Run("click mainCity3D_ui_window/juxianzhuanRoot/juxianzhuanBtn", output);
            Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState
                && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.juxianzhuang_ui_window)), output.ToString());
            ulong uid = 99300 + (ulong)new System.Random().Next(99); // beside the other tests' roles (99001-99241)
            long rid = (long)uid * 1000 + 1;
            using (TcpClient other = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                Stream s = other.GetStream();
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "other", model = 1 } }, uid);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, new CSPackageBody { viewEnterReq = new CSActivityViewEnter { screen = (int)SceneType.JuXianZhuang } }, 0);
                Assert.True(HostTests.Wait(host, () => SceneManager.Instance.GetObjectByRid(rid) != null), output.ToString());
                host.Frames(5);
                Assert.Equal("other", Label("UIRoot/juxianzhuang_ui_window/nameroot/Player_" + rid + "/uname"));

                SceneObject player = SceneManager.Instance.GetObjectByRid(rid);
                Transform seen = player.transform;
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_MOVE, new CSPackageBody { viewMoveReq = new CSActivityViewMove { x = 300, y = 400 } }, 0);
                Assert.True(HostTests.Wait(host, () => Vector3.Distance(seen.position, new Vector3(3, seen.position.y, 4)) < 0.5f), "move " + seen.position);

                bool left = false;
                EventSys.Instance.AddHander(EEventType.PlayerLeaveScene, (e, p1, p2) => left |= ((SceneObjectID)p1).rid == rid);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, new CSPackageBody { viewLeaveReq = new CSActivityViewLeave() }, 0);
                // The left role's avatar goes from the hall.
                Assert.True(HostTests.Wait(host, () => left && SceneManager.Instance.GetObjectByRid(rid) == null && seen == null), "leave");
                // Its show/hide handler goes with it, not only when the setting is next toggled.
                var handlers = (System.Collections.Generic.Dictionary<EEventType, System.Collections.Generic.List<EventSysCallBack>>)typeof(EventSys)
                    .GetField("m_handlers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(EventSys.Instance);
                Assert.DoesNotContain(handlers[EEventType.UI_Msg_HideOrShowOtherPeople], h => h.Target == (object)player);
            }
        });
    }

    [Fact]
    public void TeamDungeonRoomOfAnotherRoleIsListedJoinedAndStartedIntoItsLevel()
    {
        HostTests.InMainCityWithSettings((host, output) => // the stand-in's tables: the floors' scores and the prizes
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            ulong uid = 97000 + (ulong)new System.Random().Next(999);
            long rid = (long)uid * 1000 + 1;
            using (TcpClient other = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                Stream s = other.GetStream();
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "other", model = 1 } }, uid);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TWORLD_CREATE, new CSPackageBody { tworldRoomCreateReq = new CSTWorldRoomCreate { world_id = 1, reward_times = 1 } }, 0);

                // The hall's team button walks the role into the team area, whose window lists the room.
                host.Run("click mainCity3D_ui_window/juxianzhuanRoot/juxianzhuanBtn", output);
                Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.juxianzhuang_ui_window)), output.ToString());
                host.Frames(30);
                host.Run("click UIRoot/juxianzhuang_ui_window/teamfuben_btn", output);
                Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.juxianzhuang_team_ui_window)
                    && CTeamFuBenSys.Instance.m_roomList.rooms.Exists(r => r.leader == rid)), "list");
                int row = CTeamFuBenSys.Instance.m_roomList.rooms.FindIndex(r => r.leader == rid);
                host.Frames(5);
                Assert.Equal("other-", Label("UIRoot/juxianzhuang_team_ui_window/scroll_view_root/TeamItem" + row + "/name"));

                // Joined, the room's window shows the other role as its captain; the leader's start reaches the
                // member, who enters the level, where the leader's load brings its looks.
                host.Run("click UIRoot/juxianzhuang_team_ui_window/scroll_view_root/TeamItem" + row + "/joinbtn", output);
                Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.myteam_ui_window)), "join");
                Assert.Equal("other-", Label("UIRoot/myteam_ui_window/captain/label"));
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TWORLD_START, new CSPackageBody(), 0);
                Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.GameState
                    && GameState.GetGameType() == GameType.TYPE_TeamFuBen && CTeamFuBenSys.Instance.m_netLoadSuccess), "start");
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TWORLD_LOADED, new CSPackageBody(), 0);
                Assert.True(HostTests.Wait(host, () => CTeamFuBenSys.Instance.m_friendRoleID == rid), "partner");

                // Both walk through their portals (the game's timers, TimerSys, run on the clock: these frames go at the
                // host's pace); the host's auto fight kills its copy of each floor's monster, the partner, killing its own,
                // syncs the same score: the two clear the floors, and after the tenth the host sees the victory and each
                // side gets the prize of its score.
                for (int i = 0; i < 600 && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal; i++)
                {
                    host.Frames(1);
                    Thread.Sleep(33);
                }
                host.Run("click UIRoot/play_ui_window/Autobtn", output);
                Func<bool> result = () => mgr.CheckWindowOpen(TortaDorWindowEnum.pvp_result_ui_window);
                for (int i = 0, synced = 0; i < 6000 && !result(); i++)
                {
                    host.Frames(1);
                    Thread.Sleep(20);
                    int own = CTeamFuBenSys.Instance.m_scoreData.m_ownScore;
                    if (own == synced) continue;
                    synced = own;
                    ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TWORLD_SYNC, new CSPackageBody { tworldSyncReq = new CSTWorldSync { hp = 100, score = own, kills = own / 10 } }, 0);
                }
                Assert.True(result(), "result " + CTeamFuBenSys.Instance.m_curPass);
                Assert.True(HostSession.Find("UIRoot/pvp_result_ui_window/teamfuben_root").activeSelf);
                other.ReceiveTimeout = HostTests.WaitSeconds * 1000;
                Assert.Equal(600001, GuildTests.Read(other, CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH).body.bagChangePush.items[0].id); // its prize
            }
        });
    }

    [Fact]
    public void ChallengeGoesToTheOtherRoleAndItsRefusalShowsOnTheChallengersSide()
    {
        HostTests.InMainCity((host, output) =>
        {
            Challenge(host, 98000 + (ulong)new System.Random().Next(999), 2, s =>
            {
                Assert.True(HostTests.Wait(host, () => Label("UIRoot/error_ui_window/content") == TextData.GetText(173003, "other")), "refused");
                // The refused challenger takes the other role's own challenge: its invite shows, no automatic refusal (3).
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REQ, new CSPackageBody { PVPChanllengeReq = new CSPVPChanllengeReq { rid = CAccMgr.Instance.RID } }, 0);
                Assert.True(HostTests.Wait(host, () => Label("UIRoot/error_ui_window/content") == TextData.GetText(173002, "other", "other", "1", "1", ((int)(ConstantsData.GetValue(805000) / 2)).ToString())), "invite " + HandleErrorWindow.m_contentStr);
            });
        });
    }

    // The host challenges a new role of another connection (uid), which answers (accept: 1 yes, 2 no); then
    // the test goes on with that connection's stream while it is open.
    static void Challenge(HostSession host, ulong uid, int accept, Action<Stream> then)
    {
        using (TcpClient other = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
        {
            Stream s = other.GetStream();
            ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "other", model = 1 } }, uid);
            Thread.Sleep(200);
            // The invite's reply (the server has it) gives the waiting window its cancel.
            HandleErrorWindow.m_noCallBack = null;
            CSoloPvpSys.Instance.ReqSingleChallengeInvite((long)uid * 1000 + 1, "other");
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.error_ui_window) && HandleErrorWindow.m_noCallBack != null), "sent");
            ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REPLY, new CSPackageBody { PVPChanllengeReply = new CSPVPChanllengeReply { rid = CAccMgr.Instance.RID, accept = accept } }, 0);
            then(s);
        }
    }

    // An accepted challenge: the acceptance takes the host to the battle port and the fight's level, where it
    // reports ready; the other side's battle connection reports ready too, and the test goes on with it.
    static void BothReady(HostSession host, StringWriter output, ulong uid, Action<TcpClient> then)
    {
        Challenge(host, uid, 1, _ =>
        {
            Assert.True(HostTests.Wait(host, () => RealTimePVPSys.Instance.CheckIsSolo() && RealTimePVPSys.Instance.m_player != null
                && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.rtpvp_ui_window)), output.ToString());
            using (TcpClient battle = new TcpClient("127.0.0.1", Replies.BattlePort))
            {
                ServerRecordTests.Send(battle.GetStream(), CS_CMD.CS_CHANLLENGE_READY, new CSPackageBody { chanllengeReady = new CSChanllengeReady { hp = 1000, pos = new Possition() } }, uid);
                Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/rtpvp_ui_window/count_root").activeSelf), "both ready");
                then(battle);
            }
        });
    }

    [Fact]
    public void AcceptedChallengeIsFoughtOnTheBattlePortUntilASideFalls()
    {
        HostTests.InMainCity((host, output) =>
        {
            ulong uid = 115000 + (ulong)new System.Random().Next(99);
            BothReady(host, output, uid, battle =>
            {
                // The other side's blow, reported with the host at 0 HP, reaches the host and ends the fight.
                CSChanllengeNormalAttackDamage hit = new CSChanllengeNormalAttackDamage { skill = new PvpSkillInfo() };
                hit.damages.Add(new DamageInfo { targetRid = CAccMgr.Instance.RID, hpChanged = 1000, curHP = 0 });
                ServerRecordTests.Send(battle.GetStream(), CS_CMD.CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE, new CSPackageBody { chanllengeNormalAttackDamage = hit }, 0);
                Assert.True(HostTests.Wait(host, () => !CSoloPvpSys.Instance.m_isInFight), "result");
                Assert.Equal(Creature.CreatureGameState.CGS_Death, RealTimePVPSys.Instance.m_player.CreatureState);
            });
        });
    }

    // The challenger gives up (the play window's TeamFuben_exitGameBtn, confirmed): CS_CHANLLENGE_QUIT reaches the
    // other side as its win (CHANLLENGE_QUIT_PUSH), and the challenger goes back to the main city.
    [Fact]
    public void ChallengerGivesUpAndTheOtherSideIsToldItWon()
    {
        HostTests.InMainCity((host, output) =>
        {
            ulong uid = 116000 + (ulong)new System.Random().Next(99);
            BothReady(host, output, uid, battle =>
            {
                host.Run("click UIRoot/play_ui_window/TeamFuben_exitGameBtn", output);
                host.Run("click UIRoot/error_ui_window/okbtn", output);
                battle.ReceiveTimeout = HostTests.WaitSeconds * 1000;
                Assert.Equal(CAccMgr.Instance.RID, GuildTests.Read(battle, CS_CMD.CS_CHANLLENGE_QUIT_PUSH).body.chanllengeQuitPush.rid);
                Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), "main city");
            });
        });
    }

    [Fact]
    public void ChallengerSeesTheOpponentOfAnotherGameClientMoveAndFallsToItsStrikes()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            // The opponent: a second game client (the host program), which makes its role, accepts the challenge and
            // strikes until the challenger falls; then it shows its level end.
            string name = "B" + Guid.NewGuid().ToString("N").Substring(0, 6), dir = Path.Combine(Path.GetTempPath(), "opponent" + name), file = dir + ".txt";
            StringWriter script = new StringWriter();
            script.WriteLine("frames 150\ntype UIRoot/login_ui_window/UserName " + name + "\nclick UIRoot/login_ui_window/loginBtn\nframes 90\nclick UIRoot/Logined_ui_window/btn_enter\nframes 200");
            script.WriteLine("click UIRoot/hero_creat_ui_window/head/item2\ntype UIRoot/hero_creat_ui_window/input_name " + name + "\nclick UIRoot/hero_creat_ui_window/chooseRoot/btn_enter\nframes 300");
            for (int i = 0; i < 30; i++) script.WriteLine("click UIRoot/error_ui_window/okbtn\nframes 30");
            for (int i = 0; i < 30; i++) script.WriteLine("click UIRoot/play_ui_window/attackBtn\nframes 30");
            File.WriteAllText(file, script + "frames 300\ntree UIRoot/LevelEnd_ui_window\nquit\n");
            string exe = Path.Combine(HostSession.FindAssets(), "../../Host/bin/Debug/net48/Host.exe");
            using (System.Diagnostics.Process other = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", exe + " --data " + dir + " --server " + CNetSys.Instance.getCurServer().loginPort + " " + file)
                { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                StringBuilder log = new StringBuilder();
                other.OutputDataReceived += (o, e) => { lock (log) log.AppendLine(e.Data); };
                other.BeginOutputReadLine();
                try
                {
                    // Its role, as the level rank list shows it once made.
                    RankInfo row = null;
                    for (int i = 0; i < 120 && row == null; i++)
                    {
                        bool answered = false;
                        RankSys.Instance.ReqRankData(RankEnum.TYPE_LEVEL, () => answered = true);
                        HostTests.Wait(host, () => answered);
                        row = RankSys.Instance.GetDataByType(RankEnum.TYPE_LEVEL).infos.Find(r => r.name == name);
                        for (int f = 0; f < 15 && row == null; f++) { host.Frames(1); Thread.Sleep(33); }
                    }
                    Assert.True(row != null, log.ToString());
                    // It takes a challenge once in its main city.
                    Func<bool> inCity = () => { lock (log) return log.ToString().Contains("Enter state MainCityState"); };
                    for (int i = 0; i < 3 && !inCity(); i++) HostTests.Wait(host, inCity);
                    CSoloPvpSys.Instance.ReqSingleChallengeInvite(row.rid, name);
                    Func<bool> fighting = () => RealTimePVPSys.Instance.m_player != null && RealTimePVPSys.Instance.m_data.GetCreatureByRid(row.rid) != null;
                    for (int i = 0; i < 3 && !fighting(); i++) HostTests.Wait(host, fighting);
                    Assert.True(fighting(), "the opponent's figure " + output + log);

                    // Its figure is its own (not the host's), and its strikes reach it as the other client sends them.
                    Creature seen = RealTimePVPSys.Instance.m_data.GetCreatureByRid(row.rid);
                    Assert.NotSame(RealTimePVPSys.Instance.m_player.gameObject, seen.gameObject);
                    Assert.IsType<RTPVPPlayerController>(RealTimePVPSys.Instance.m_data.GetPlayerCtrlByRid(row.rid));
                    System.Collections.Generic.List<Creature.CreatureGameState> states = new System.Collections.Generic.List<Creature.CreatureGameState>();
                    for (int i = 0; i < 6000 && !states.Contains(Creature.CreatureGameState.CGS_Fight); i++)
                    {
                        host.Frames(1);
                        Thread.Sleep(5);
                        if (!states.Contains(seen.CreatureState)) states.Add(seen.CreatureState);
                    }
                    Assert.True(states.Contains(Creature.CreatureGameState.CGS_Fight), string.Join(" ", states));
                    // Its strikes land (the points are within a strike's reach): the challenger falls, and sees it lost.
                    Func<bool> lost = () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.lose_ui_window);
                    for (int i = 0; i < 3 && !lost(); i++) HostTests.Wait(host, lost);
                    Assert.True(lost(), "fall " + log);
                }
                finally
                {
                    if (!other.WaitForExit(600000)) other.Kill(); // the rest of its script, its frames at a busy machine's pace
                }
                Assert.DoesNotContain("NullReferenceException", log.ToString());
                Assert.Contains("LevelEnd_ui_window" + Environment.NewLine, log.ToString());
            }
        });
    }

    [Fact]
    public void TigerVsDragonMatchesTheRoleFightsOnTheBattlePortAndAwardsTheWin()
    {
        HostTests.InMainCity((host, output) =>
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            host.Run("lua WrapSys.TigerVsDrgon_Enter()", output);
            // No one else waits: the role's side wins once ready, the result gives way to the award.
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.tiger_vs_dragon_award_ui_window)), output.ToString());
            Assert.True(CTigerVsDragonSys.Instance.m_BattleResult.m_win);
            Assert.Equal("1000", Label("UIRoot/tiger_vs_dragon_award_ui_window/itemNum"));
            host.Run("click UIRoot/tiger_vs_dragon_award_ui_window/btn_go", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.tiger_vs_dragon_end_ui_window)), "end");
        });
    }

    // The hall's fishing button walks the role into the fishing area, whose trigger asks for fishing (CS_CMD_FISH_GET).
    static void ToTheFishingPlace(HostSession host, StringWriter output)
    {
        TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
        host.Run("click mainCity3D_ui_window/juxianzhuanRoot/juxianzhuanBtn", output);
        Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.juxianzhuang_ui_window)), output.ToString());
        host.Frames(30);
        host.Run("click UIRoot/juxianzhuang_ui_window/fish_btn", output);
        Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.fishing_ui_window)), "fishing");
    }

    [Fact]
    public void FishingCastsWithoutAHitCatchNothingAndCountTheTriesDownToTheRefusal()
    {
        HostTests.InMainCity((host, output) =>
        {
            ToTheFishingPlace(host, output);
            GameObject tips = HostSession.Find("UIRoot/fishing_ui_window/fishing_tips_window");
            for (int left = 4; left >= 0; left--)
            {
                Thread.Sleep(350);
                host.Run("click UIRoot/fishing_ui_window/" + (left == 4 ? "play" : "reagain_btn"), output);
                // Each cast's pushed data counts the try; the fish all pass untapped and the cast ends empty.
                Assert.True(HostTests.Wait(host, () => SceneManager.Instance.GetFishData().surplus_times == left && !tips.activeSelf), "cast " + left);
                Assert.True(HostTests.Wait(host, () => tips.activeSelf), "result " + left);
                Assert.Contains("weed", Label("UIRoot/fishing_ui_window/fish/label"));
            }
            // Out of tries the result has no cast-again button; the main view's cast is refused.
            Assert.False(HostSession.Find("UIRoot/fishing_ui_window/reagain_btn").activeSelf);
            host.Run("click UIRoot/fishing_ui_window/last_btn", output);
            Thread.Sleep(350);
            host.Run("click UIRoot/fishing_ui_window/play", output);
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.err_tips_ui_window));
            Assert.Equal(TextData.GetText(69001), HandleErrTipsWindow.m_contentStr);
        });
    }

    [Fact]
    public void FishingButtonWalksTheRoleIntoTheFishingAreaWhereACastAndFiveTapsCatchTheCarp()
    {
        HostTests.InMainCityWithSettings((host, output) => // the role's gold, as the session's
        {
            ToTheFishingPlace(host, output);
            Assert.True(SceneManager.Instance.IsFish);
            Assert.Equal(5, SceneManager.Instance.GetFishData().surplus_times);
            long gold = PackSys.CreateInstance().GetMoney();
            host.Run("click UIRoot/fishing_ui_window/play", output);
            Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/fishing_ui_window/fishing_play_window").activeSelf), "cast");

            // Each fish is tapped on the first frame it is within 7 of the marker (the row moves 14.2 a frame;
            // perfect is within 15): a perfect, whose effect shows.
            Transform row = HostSession.Find("UIRoot/fishing_ui_window/btn_rod/row").transform;
            float marker = HostSession.Find("UIRoot/fishing_ui_window/fishico_point").transform.localPosition.x;
            for (int n = 1; n <= 5; n++)
            {
                Transform fish = row.Find("ico" + n);
                for (int i = 0; i < 300 && fish.localPosition.x + row.localPosition.x < marker - 7; i++) host.Frames(1);
                Thread.Sleep(350); // a finger's taps on one button more than WindowRoot's click interval apart
                host.Run("click UIRoot/fishing_ui_window/btn_pointing", output);
                Assert.False(fish.gameObject.activeSelf);
                Assert.True(HostSession.Find("UIRoot/fishing_ui_window/fx_diaoyu_wanmei_ui").activeSelf, "perfect " + n);
            }
            // The fifth ends the cast: FISH_FINISH gives the carp, its gold into the bag, shown in the tips.
            Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/fishing_ui_window/fishing_tips_window").activeSelf), "catch");
            Assert.Contains("carp", Label("UIRoot/fishing_ui_window/fish/label"));
            Assert.Equal(gold + 100, PackSys.CreateInstance().GetMoney());

            // The carp was the task's fish: its bonus (ResFishbonusList 1) is taken from the main view, and the task starts again.
            Assert.Single(SceneManager.Instance.GetFishData().items);
            Thread.Sleep(350);
            host.Run("click UIRoot/fishing_ui_window/last_btn", output);
            host.Run("click UIRoot/fishing_ui_window/getwindow/get_btn", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wancheng_ui_window)), "bonus");
            Assert.Equal(gold + 200, PackSys.CreateInstance().GetMoney());
            Assert.Equal(2010, PackSys.CreateInstance().GetDiamond());
            Assert.Empty(SceneManager.Instance.GetFishData().rewardItems);
            Assert.Empty(SceneManager.Instance.GetFishData().items);
        });
    }
}
