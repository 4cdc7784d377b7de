using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using tortador;
using Xunit;

/// <summary>The PvE modes from the main city's buildings, on the server stand-in's record.</summary>
public class PveModesTests
{
    // A new role of newrole.txt in the main city; what the game logs during the test has no exception.
    static void InMainCity(Action<HostSession, StringWriter> test)
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            StringWriter log = new StringWriter();
            TextWriter stdout = Console.Out;
            Console.SetOut(log);
            try { test(host, output); } finally { Console.SetOut(stdout); }
            Assert.DoesNotMatch("Exception", log.ToString());
        });
    }

    // A role that owns cards chooses them first (cardSelect_ui_window): it fights with the empty places.
    // Without cards the fight is entered at once.
    static void FightWithoutCards(HostSession host, StringWriter output, Func<bool> fight)
    {
        if (!HostTests.Wait(host, () => fight() || TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.cardSelect_ui_window)) || fight()) return;
        Click(host, output, "UIRoot/cardSelect_ui_window/btn_fight");
        host.Run("click UIRoot/error_ui_window/nobtn", output);
    }

    // A tap, a person's time after the last (the window's click slot).
    internal static void Click(HostSession host, StringWriter output, string path)
    {
        Thread.Sleep(400);
        host.Run("click " + path, output);
    }

    // A tap and the window it opens.
    static void Tap(HostSession host, StringWriter output, string path, TortaDorWindowEnum window)
    {
        Click(host, output, path);
        Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(window)), window.ToString());
    }

    // A mode's fight button: its level loads (past the card choice, if any).
    static void EnterFight(HostSession host, StringWriter output, string button, GameType type)
    {
        bool fight = false;
        EventSys.Instance.AddHander(EEventType.EnterStateFinish, (e, p1, p2) => fight |= (EGameStateType)p1 == EGameStateType.GameState);
        Click(host, output, button);
        FightWithoutCards(host, output, () => fight);
        Assert.True(HostTests.Wait(host, () => fight), "fight");
        Assert.Equal(type, GameState.GetGameType());
    }

    // The fight's level loads and the auto fight walks the hero through the door of its wave.
    static void Fight(HostSession host, StringWriter output, string button, GameType type)
    {
        EnterFight(host, output, button, type);
        host.Frames(100);
        host.Run("click UIRoot/play_ui_window/Autobtn", output);
        Assert.True(HostTests.Wait(host, () => GameState.GetLevelStateType() != GameState.ELevelStateType.Level_MonsterStandBy), "door");
    }

    // The tower building opens the tower on the record's floor; its fight loads the floor's level, where
    // the auto fight walks the hero through the door and kills the floor's wave: the win window opens
    // with the next floor and the floor's reward in the bag, and its exit goes back to the main city;
    // there the tower's reset puts the floor back.
    [Fact]
    public void TowerFloorFromTheMainCityToItsWinWindow()
    {
        InMainCity((host, output) =>
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            host.Run("click mainCity3D_ui_window/tongtiantaBtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.tongtianta_ui_window)));
            Assert.Equal("1", HostSession.Find("UIRoot/tongtianta_ui_window/mid/value").GetComponent<UILabel>().text);
            Fight(host, output, "UIRoot/tongtianta_ui_window/btm_fight", GameType.TYPE_Tower);
            Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(600001).num == 6 && TowerSys.Instance.GetCurLevel() == 2), "floor won");
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.tongtianta_win_ui_window)), "win window");
            Click(host, output, "UIRoot/tongtianta_win_ui_window/Exit_btn");
            Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState));
            // The reset (its confirmation) puts the tier back to its first floor and spends a reset.
            Tap(host, output, "mainCity3D_ui_window/tongtiantaBtn", TortaDorWindowEnum.tongtianta_ui_window);
            Tap(host, output, "UIRoot/tongtianta_ui_window/btm_restart", TortaDorWindowEnum.error_ui_window);
            Click(host, output, "UIRoot/error_ui_window/okbtn");
            UILabel floor = HostSession.Find("UIRoot/tongtianta_ui_window/mid/value").GetComponent<UILabel>();
            Assert.True(HostTests.Wait(host, () => TowerSys.Instance.GetCurLevel() == 1 && floor.text == "1"), "reset");
        });
    }

    // The money and beauty buildings open their screens on the record's fights left (the cooldown
    // reply); a beauty level's fight loads its level, whose wave the auto fight kills: the level's reward
    // comes to the bag, the level's end window opens (the auto fight turned off) and its exit goes back.
    [Fact]
    public void ActivityScreensShowTheFightsLeftAndStartALevel()
    {
        InMainCity((host, output) =>
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            CMoneyActivitySys sys = CMoneyActivitySys.Instance;
            host.Run("click mainCity3D_ui_window/nanbeiBtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.money_main_ui_window) && sys.CheckIsRequstCDTimeFromNet()));
            Assert.Equal(2, sys.getActivityFightTimeByType(ActivityType.Activity_Gold));
            host.Run("click mainCity3D_ui_window/pataBtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.beauty_ui_window)));
            Assert.Equal(2, sys.getActivityFightTimeByType(ActivityType.Activity_ProectGirlOne));
            Tap(host, output, "UIRoot/beauty_ui_window/item1/btn_protect_girl1", TortaDorWindowEnum.beauty_second_ui_window);
            Tap(host, output, "UIRoot/beauty_second_ui_window/beauty_item0", TortaDorWindowEnum.beauty_third_ui_window);
            Fight(host, output, "UIRoot/beauty_third_ui_window/btn_fight", GameType.TYPE_BeautyGirl1);
            Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(600001).num == 6), "level won");
            Tap(host, output, "UIRoot/play_ui_window/Autobtn", TortaDorWindowEnum.LevelEnd_ui_window);
            // A beauty level's end shows the activity's exit in place of the level's exit and again.
            Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/LevelEnd_ui_window/ActivityExit_btn").activeSelf
                && !HostSession.Find("UIRoot/LevelEnd_ui_window/Exit_btn").activeSelf), "activity exit");
            Click(host, output, "UIRoot/LevelEnd_ui_window/ActivityExit_btn");
            Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), "main city");
            Assert.Equal("", output.ToString());
        });
    }

    // The snatch building lists the recipe's fragments; a fragment's search lists the other roles as
    // opponents (here a role made on a connection of its own). The fight against one loads its level,
    // where the auto fight walks the hero through the door to the opponent's copy and fells it: the
    // finish reply gives the fragment (in the bag), the victory window shows it got, a card is turned and
    // the window's background goes back to the main city, where the snatch building's peace token buys
    // the avoid time.
    [Fact]
    public void SnatchFromTheSearchToTheFragmentInTheBag()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient other = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "other", model = 1 } }, 99002);
                host.Run("click mainCity3D_ui_window/weaponStrongBtn", output);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.qiangduo_gem_ui_window)));
                Tap(host, output, "UIRoot/qiangduo_gem_ui_window/suipian1", TortaDorWindowEnum.qiangduo_sec_ui_window);
                Assert.Equal(26101, SnatchSys.Instance.SnatchItemId);
                Assert.Contains(SnatchSys.Instance.EnemysList, e => e.record.name == "other");
                Assert.DoesNotContain(SnatchSys.Instance.EnemysList, e => e.record.rid == CAccMgr.Instance.RID);
                Fight(host, output, "UIRoot/qiangduo_sec_ui_window/EnemysInfo/ItemParent/EnemyInfo_0/Info/fightgobtn", GameType.TYPE_Snatch);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.qiangduo_victory_ui_window)
                    && SnatchVictoryWindow.m_SnatchData.isGot && PackSys.Instance.GetItemByID(26101).num == 1), "victory");
                Click(host, output, "UIRoot/qiangduo_victory_ui_window/okbtn");
                Click(host, output, "UIRoot/qiangduo_victory_ui_window/card1");
                UILabel note = HostSession.Find("UIRoot/qiangduo_victory_ui_window/jiesuan2/note").GetComponent<UILabel>();
                Assert.True(HostTests.Wait(host, () => note.text == TextData.GetText(400293)), "cards turned");
                Click(host, output, "UIRoot/qiangduo_victory_ui_window/bg");
                Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), "main city");
                // The peace token bought with diamonds (ResConstantList 800109) gives the avoid time (800027 hours).
                int diamonds = PackSys.Instance.GetItemByID(100030).num;
                Tap(host, output, "mainCity3D_ui_window/weaponStrongBtn", TortaDorWindowEnum.qiangduo_gem_ui_window);
                Tap(host, output, "UIRoot/qiangduo_gem_ui_window/mianzhanbtn", TortaDorWindowEnum.qiangduo_tips_ui_window);
                Click(host, output, "UIRoot/qiangduo_tips_ui_window/okbtn");
                Assert.True(HostTests.Wait(host, () => SnatchSys.Instance.AvoidTime > 0 && PackSys.Instance.GetItemByID(100030).num == diamonds - 50), "peace");
            }
        });
    }

    // A role (on a connection of its own) snatches a fragment from the host's role: the record's line comes
    // with the snatch info's push; the snatch building's records list it, and its revenge asks the
    // snatcher's revenge info, whose fragment the revenge window shows; the revenge's fight (the snatch's
    // level) wins the fragment. The window locks the snatcher's empty card slots by each slot's level.
    [Fact]
    public void SnatchRevengeFromTheRecordsToTheFragment()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient other = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "robber", model = 1 } }, 116100);
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_SNATCH_START, new CSPackageBody { snatchStartReq = new CSSnatchStartReq { rid = CAccMgr.Instance.RID, isPlayer = true, id = 26101 } }, 0);
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_SNATCH_FINISH, new CSPackageBody { snatchFinishReq = new CSSnatchFinishReq { status = 1 } }, 0);
                Assert.True(HostTests.Wait(host, () => SnatchSys.Instance.HasRecord()), "record");
                Tap(host, output, "mainCity3D_ui_window/weaponStrongBtn", TortaDorWindowEnum.qiangduo_gem_ui_window);
                Tap(host, output, "UIRoot/qiangduo_gem_ui_window/recordbtn", TortaDorWindowEnum.qiangduo_sec_ui_window);
                Tap(host, output, "UIRoot/qiangduo_sec_ui_window/EnemysInfo/ItemParent/EnemyInfo_0/Record/revengebtn", TortaDorWindowEnum.qiangduo_revenge_ui_window);
                Assert.Equal("robber", HostSession.Find("UIRoot/qiangduo_revenge_ui_window/hero_name").GetComponent<UILabel>().text);
                Assert.Equal(new[] { 26101 }, SnatchSys.Instance.CurEnemy.items);
                Fight(host, output, "UIRoot/qiangduo_revenge_ui_window/playbtn", GameType.TYPE_Snatch);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.qiangduo_victory_ui_window)
                    && SnatchVictoryWindow.m_SnatchData.isGot && PackSys.Instance.GetItemByID(26101).num == 1), "victory");
                // Snatched again, the host's role loses the fragment (its bag pushed).
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_SNATCH_START, new CSPackageBody { snatchStartReq = new CSSnatchStartReq { rid = CAccMgr.Instance.RID, isPlayer = true, id = 26101 } }, 0);
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_SNATCH_FINISH, new CSPackageBody { snatchFinishReq = new CSSnatchFinishReq { status = 1 } }, 0);
                Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(26101).num == 0), "taken");
                // The revenge window locks an empty card slot below its own opening level (50003-50005):
                // here the third opens one level above the snatcher's.
                int level = SnatchSys.Instance.CurEnemy.record.level;
                SystemTests.Table("ResConstantList", "{'ID':50003,'value':" + level + "},{'ID':50004,'value':" + level + "},{'ID':50005,'value':" + (level + 1) + "}");
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_revenge_ui_window, true);
                Assert.False(HostSession.Find("UIRoot/qiangduo_revenge_ui_window/hero1/lockRoot").activeSelf);
                Assert.True(HostSession.Find("UIRoot/qiangduo_revenge_ui_window/hero3/lockRoot").activeSelf);
            }
        });
    }

    // The team dungeon's building enters its waiting scene on the stand-in's scene entry; its battle
    // button lists the server's teams, and a new team (ResPveList's difficulties) opens the team window.
    // The leader alone starts the run: the start push's tasks send the hero through the wait door into
    // the running map, where the quest giver's task is accepted; the hero walks to the war's portal,
    // the war is won (its reward in the bag, the stage's result window), the return walks the hero
    // back to the quest giver (the run's result window), whose leave goes back to the waiting scene
    // and its back button to the main city.
    [Fact]
    public void TeamDungeonTeamRunsToItsResult()
    {
        InMainCity((host, output) =>
        {
            InTeamDungeonWaitingScene(host, output);
            Assert.Equal((int)SceneType.PveTeamWait, SceneManager.Instance.m_curSceneType);
            RunAlone(host, output);
            Click(host, output, "UIRoot/pve_team_wait_ui_window/back_btn");
            Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), "main city");
        });
    }

    // From the team list, a new team (its stamina taken) whose leader alone runs it.
    static void RunAlone(HostSession host, StringWriter output)
    {
        // Each tap waits for the window it opens (the list and the new team wait on the server's reply).
        Tap(host, output, "UIRoot/pve_team_teammain_ui_window/btn_creat", TortaDorWindowEnum.pve_team_creatteam_ui_window);
        Tap(host, output, "UIRoot/pve_team_creatteam_ui_window/btn_sure", TortaDorWindowEnum.pve_team_myteam_ui_window);
        Assert.Equal(99, PhysicalPower.CreateInstance().getPhysical());
        Run(host, output);
    }

    // The leader's go runs its team: the war won, its reward in the bag, the run's result and the leave
    // to the waiting scene.
    static void Run(HostSession host, StringWriter output)
    {
        TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
        int stones = PackSys.Instance.GetItemByID(600001).num;
        Click(host, output, "UIRoot/pve_team_myteam_ui_window/btn_go");
        // The quest giver's task asks to be accepted (the message box with its callback).
        Assert.True(HostTests.Wait(host, () => CPveTeamRuningMap.Instance.CheckInRunningMap() && HandleErrorWindow.m_okCallBack != null), "quest giver");
        Tap(host, output, "UIRoot/error_ui_window/okbtn", TortaDorWindowEnum.pve_team_result_ui_window);
        Assert.Equal(PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Success, PveTeamTaskData.Instance.GetLastOverTask().m_status);
        Assert.Equal(stones + 1, PackSys.Instance.GetItemByID(600001).num);
        Click(host, output, "UIRoot/pve_team_result_ui_window/btn_return");
        Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.pve_team_result_ui_window)
            && HostSession.Find("UIRoot/pve_team_result_ui_window/btn_leave").activeSelf), "run's result");
        Click(host, output, "UIRoot/pve_team_result_ui_window/btn_leave");
        Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState
            && mgr.CheckWindowOpen(TortaDorWindowEnum.pve_team_wait_ui_window)), "waiting scene");
    }

    // Enters the team dungeon's waiting scene and lists its teams. PveTeamDataMgr hears the team pushes on
    // the game that made it, and the running map counts its updates in that game's time: both made anew
    // for this host's game.
    static void InTeamDungeonWaitingScene(HostSession host, StringWriter output)
    {
        typeof(PveTeamSys).Assembly.GetType("PveTeamDataMgr").GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(CPveTeamRuningMap).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        host.Run("click mainCity3D_ui_window/mijingxunbaoBtn", output);
        Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState
            && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_wait_ui_window)));
        Tap(host, output, "UIRoot/pve_team_wait_ui_window/war_btn", TortaDorWindowEnum.pve_team_teammain_ui_window);
    }

    // The host's team (PveTeamDataMgr.MyTeamInfo).
    static TeamPVETeamInfo MyPveTeam()
    {
        return (TeamPVETeamInfo)PveTeamData("MyTeamInfo");
    }

    // A property of PveTeamDataMgr's instance (the class is the game assembly's own).
    static object PveTeamData(string property)
    {
        Type mgr = typeof(PveTeamSys).Assembly.GetType("PveTeamDataMgr");
        return mgr.GetProperty(property).GetValue(mgr.GetProperty("Instance").GetValue(null));
    }

    // A role on a connection of its own leads a team; the host's matching (team 0) joins it and its
    // ready reaches the team (READY_NOTIFY). The leader's start takes the member through the wait door
    // into the running map (its scene the leader's view), the leader's messages accept the task and send
    // it through the war's portal, and the war won (the leader leaving the running map) shows the
    // member the stage's result with the reward in its bag. The leader puts it out; the host, matched
    // into the team after its run, is its leader once the leader quits (outside a run: no running map
    // wakes) and runs it again.
    [Fact]
    public void TeamDungeonMemberMatchedFollowsTheLeaderToTheWarsResultAndLeadsTheNextRun()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient leader = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                Stream s = leader.GetStream();
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "leader", model = 1 } }, 36001);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_CREATE, new CSPackageBody { teamPVECreate = new CSTeamPVECreate { difficul = 1 } }, 0);
                TeamPVETeamInfo team = MatchedIn(host, output);
                Assert.Equal(new[] { "leader", team.members[1].name }, team.members.Select(m => m.name));
                Click(host, output, "UIRoot/pve_team_myteam_ui_window/btn_go");
                Assert.True(HostTests.Wait(host, () => team.members[1].status == 1), "ready");
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_START, new CSPackageBody { teamPVEStart = new CSTeamPVEStart { teamID = team.teamID } }, 0);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC, new CSPackageBody { teamPVEMemberSync = new CSTeamPVEMemberSync { type = (int)PveTeamSys.EnumTeamMessage.ETM_EnterRunningMap } }, 0);
                Assert.True(HostTests.Wait(host, InRunningMap), "running map");
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC, new CSPackageBody { teamPVEMemberSync = new CSTeamPVEMemberSync { type = (int)PveTeamSys.EnumTeamMessage.ETM_AcceptTask } }, 0);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_TASK_START, new CSPackageBody { teamPVETaskStart = new CSTeamPVETaskStart { idx = 1 } }, 0);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC, new CSPackageBody { teamPVEMemberSync = new CSTeamPVEMemberSync { type = (int)PveTeamSys.EnumTeamMessage.ETM_EnterWar, text = "1" } }, 0);
                Assert.True(HostTests.Wait(host, () => CPveTeamRuningMap.Instance.CheckInWarMap()), "war");
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, new CSPackageBody { viewLeaveReq = new CSActivityViewLeave() }, 0);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_result_ui_window)
                    && PackSys.Instance.GetItemByID(600001).num == 6), "war's result");
                Assert.True(HostSession.Find("UIRoot/pve_team_result_ui_window/battle_win").activeSelf);
                PutOut(host, s);
                Tap(host, output, "UIRoot/pve_team_wait_ui_window/war_btn", TortaDorWindowEnum.pve_team_teammain_ui_window);
                Tap(host, output, "UIRoot/pve_team_teammain_ui_window/btn_matching", TortaDorWindowEnum.pve_team_myteam_ui_window);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_QUIT, new CSPackageBody(), 0);
                Assert.True(HostTests.Wait(host, () => MyPveTeam().leader == CAccMgr.Instance.RID), "leader");
                Run(host, output);
                Click(host, output, "UIRoot/pve_team_wait_ui_window/back_btn");
                Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), "main city");
            }
        });
    }

    // A role on a connection of its own leads a team and starts its run; the host, matched into the
    // begun team, has the way back on its go: TEAM_PVE_REBACK gives it the run (its tasks, the running
    // map's screen) and it goes into the running map at the run's current task, the quest giver. The
    // leader puts it out and leaves: the team is gone (the other tests match into none of it).
    [Fact]
    public void TeamDungeonMemberMatchedIntoABegunRunGoesBackIntoIt()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient leader = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                Stream s = LeadsABegunRun(leader, 36003);
                TeamPVETeamInfo team = MatchedIn(host, output);
                Assert.Equal(1, team.status);
                Click(host, output, "UIRoot/pve_team_myteam_ui_window/btn_go");
                Assert.True(HostTests.Wait(host, InRunningMap), "running map");
                Assert.Equal(1, PveTeamTaskData.Instance.m_taskNum);
                Assert.Equal(0, PveTeamTaskData.Instance.GetCurrentTask().m_taskID);
                Leave(host, s);
            }
        });
    }

    // A role on a connection of its own leads a begun run and starts its war without going through the
    // portal; the host, matched into the team, goes back into the run: the quest giver done, its running
    // map asks for the running war (TEAM_PVE_TASK_REBACK) and enters it, and the war won (the leader
    // leaving the running map) shows it the stage's result.
    [Fact]
    public void TeamDungeonMemberMatchedIntoARunningWarGoesBackIntoIt()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient leader = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                Stream s = LeadsABegunRun(leader, 36005);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_TASK_START, new CSPackageBody { teamPVETaskStart = new CSTeamPVETaskStart { idx = 1 } }, 0);
                MatchedIn(host, output);
                Click(host, output, "UIRoot/pve_team_myteam_ui_window/btn_go");
                Assert.True(HostTests.Wait(host, () => CPveTeamRuningMap.Instance.CheckInWarMap()), "war");
                Assert.True(CPveTeamRuningMap.Instance.m_currentWar.m_isRebackToWar);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, new CSPackageBody { viewLeaveReq = new CSActivityViewLeave() }, 0);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_result_ui_window)
                    && HostSession.Find("UIRoot/pve_team_result_ui_window/battle_win").activeSelf), "war's result");
                Leave(host, s);
            }
        });
    }

    // In the running map with the own figure, its entry (the view's answer, HandleSelfInRunningMap) done.
    static bool InRunningMap()
    {
        return CPveTeamRuningMap.Instance.CheckInRunningMap() && PveTeamSys.Instance.GetPlayer() != null
            && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_InWaitArea;
    }

    // A role on a connection of its own leads a new team and starts its run.
    static Stream LeadsABegunRun(TcpClient leader, ulong uid)
    {
        Stream s = leader.GetStream();
        ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "leader", model = 1 } }, uid);
        ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_CREATE, new CSPackageBody { teamPVECreate = new CSTeamPVECreate { difficul = 1 } }, 0);
        ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_START, new CSPackageBody { teamPVEStart = new CSTeamPVEStart() }, 0);
        return s;
    }

    // The host enters the waiting scene and matches into a team (TEAM_PVE_JOIN with team 0): its team.
    static TeamPVETeamInfo MatchedIn(HostSession host, StringWriter output)
    {
        InTeamDungeonWaitingScene(host, output);
        Tap(host, output, "UIRoot/pve_team_teammain_ui_window/btn_matching", TortaDorWindowEnum.pve_team_myteam_ui_window);
        return MyPveTeam();
    }

    // The leader on its own connection puts the host out of the team (the host back in the waiting
    // scene) and leaves it: the team is gone.
    static void Leave(HostSession host, Stream leader)
    {
        PutOut(host, leader);
        ServerRecordTests.Send(leader, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_QUIT, new CSPackageBody(), 0);
    }

    static void PutOut(HostSession host, Stream leader)
    {
        ServerRecordTests.Send(leader, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_KICKOFF, new CSPackageBody { teamPVEKickoff = new CSTeamPVEKickoff { rid = CAccMgr.Instance.RID } }, 0);
        Assert.True(HostTests.Wait(host, () => MyPveTeam().members.Count == 0 && GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState
            && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_wait_ui_window)), "put out");
    }

    // A team after its run: a role on a connection of its own leads a team through its war to the
    // result; the host, matched into the team then, gets the ready (the team not begun), and the
    // leader's start runs the team a second time, the host in it.
    [Fact]
    public void TeamDungeonMemberMatchedAfterTheRunIsReadyForTheNext()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient leader = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                Stream s = LeadsABegunRun(leader, 36004);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_TASK_START, new CSPackageBody { teamPVETaskStart = new CSTeamPVETaskStart { idx = 1 } }, 0);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, new CSPackageBody { viewLeaveReq = new CSActivityViewLeave() }, 0);
                TeamPVETeamInfo team = MatchedIn(host, output);
                Assert.Equal(0, team.status);
                Click(host, output, "UIRoot/pve_team_myteam_ui_window/btn_go");
                Assert.True(HostTests.Wait(host, () => team.members[1].status == 1), "ready");
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_START, new CSPackageBody { teamPVEStart = new CSTeamPVEStart() }, 0);
                Assert.True(HostTests.Wait(host, () => team.status == 1 && PveTeamTaskData.Instance.m_taskNum == 1), "second run");
                Leave(host, s);
            }
        });
    }

    // After a run of its team, back in the waiting scene, the host's team window's go can be pressed (the
    // scene is not the run's); the team hears a member matched into it from a connection of its own and
    // the member's ready; the kick-off on the member's row puts it out of the team, and the member
    // matched again quits it: the leader, who led already, is not made the leader again (the running map
    // would look for its finished run's task). The leader alone leaves the team.
    [Fact]
    public void TeamDungeonLeaderSeesAMemberReadyAndKicksIt()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient member = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                InTeamDungeonWaitingScene(host, output);
                RunAlone(host, output);
                Tap(host, output, "UIRoot/pve_team_wait_ui_window/war_btn", TortaDorWindowEnum.pve_team_myteam_ui_window);
                // The waiting scene is no longer the run: the team window's go can be pressed.
                Assert.True(HostSession.Find("UIRoot/pve_team_myteam_ui_window/btn_go").GetComponent<Collider>().enabled, "go");
                TeamPVETeamInfo team = MyPveTeam();
                Stream s = MatchesInReady(host, member, 36002);
                Click(host, output, "UIRoot/pve_team_myteam_ui_window/scroll_view_root/ItemParent/pve_team_myteam_member_item1/btn_kickoff");
                Assert.True(HostTests.Wait(host, () => team.members.Count == 1), "kicked");
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_JOIN, new CSPackageBody { teamPVEJoin = new CSTeamPVEJoin { difficul = 1 } }, 0);
                Assert.True(HostTests.Wait(host, () => team.members.Count == 2), "matched again");
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_QUIT, new CSPackageBody(), 0);
                Assert.True(HostTests.Wait(host, () => team.members.Count == 1), "quit");
                Assert.Equal(CAccMgr.Instance.RID, team.leader);
                // The leader alone leaves: the team is gone (the other tests match into none of it).
                Click(host, output, "UIRoot/pve_team_myteam_ui_window/btn_exit");
                Assert.True(HostTests.Wait(host, () => !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_myteam_ui_window)), "left");
            }
        });
    }

    // After a run alone, the leader's client still holds its team begun: its go asks to go back into the
    // run, which the server refuses, and the host is out of that team there too (the list holds no team
    // of its own). It makes a new team, which a role of a connection of its own matches into and is ready
    // in, and runs it to its result; the member and the host leave it.
    [Fact]
    public void TeamDungeonLeaderRefusedAfterItsRunLeadsANewTeam()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient member = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                InTeamDungeonWaitingScene(host, output);
                RunAlone(host, output);
                Tap(host, output, "UIRoot/pve_team_wait_ui_window/war_btn", TortaDorWindowEnum.pve_team_myteam_ui_window);
                Tap(host, output, "UIRoot/pve_team_myteam_ui_window/btn_go", TortaDorWindowEnum.error_ui_window);
                Click(host, output, "UIRoot/error_ui_window/okbtn");
                Tap(host, output, "UIRoot/pve_team_wait_ui_window/war_btn", TortaDorWindowEnum.pve_team_teammain_ui_window);
                Assert.DoesNotContain((System.Collections.Generic.List<TeamPVETeamAbsInfo>)PveTeamData("PveTeamList"), t => t.leader.rid == CAccMgr.Instance.RID);
                Tap(host, output, "UIRoot/pve_team_teammain_ui_window/btn_creat", TortaDorWindowEnum.pve_team_creatteam_ui_window);
                Tap(host, output, "UIRoot/pve_team_creatteam_ui_window/btn_sure", TortaDorWindowEnum.pve_team_myteam_ui_window);
                Stream s = MatchesInReady(host, member, 36006);
                Run(host, output);
                ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_QUIT, new CSPackageBody(), 0);
                Click(host, output, "UIRoot/pve_team_wait_ui_window/back_btn");
                Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), "main city");
            }
        });
    }

    // A new role on a connection of its own (uid) matches into the host's team and is ready in it: the
    // host's team hears both.
    static Stream MatchesInReady(HostSession host, TcpClient member, ulong uid)
    {
        TeamPVETeamInfo team = MyPveTeam();
        Stream s = member.GetStream();
        ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "member", model = 1 } }, uid);
        ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_JOIN, new CSPackageBody { teamPVEJoin = new CSTeamPVEJoin { difficul = 1 } }, 0);
        ServerRecordTests.Send(s, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_READY, new CSPackageBody { teamPVEReady = new CSTeamPVEReady { teamID = team.teamID, status = 1 } }, 0);
        Assert.True(HostTests.Wait(host, () => team.members.Count == 2 && team.members[1].status == 1), "ready");
        return s;
    }

    // A top-bar window's back button closes it; the tag match's buff of the day, asked from ten seconds
    // before the match's start second (ResConstantList 80018), is answered.
    [Fact]
    public void TopBarBackClosesItsWindowAndTheTagMatchBuffIsAnswered()
    {
        InMainCity((host, output) =>
        {
            Tap(host, output, "mainCity3D_ui_window/tongtiantaBtn", TortaDorWindowEnum.tongtianta_ui_window);
            Click(host, output, "UIRoot/tongtianta_ui_window/back_btn");
            Assert.True(HostTests.Wait(host, () => !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tongtianta_ui_window)), "closed");
            CTagMatchSys.Instance.sendTagMatchTodayBuffReq();
            Assert.True(HostTests.Wait(host, () => CTagMatchSys.Instance.m_isSendTodayBuffBeforeMatch), "buff");
            Assert.Null(CTagMatchSys.Instance.m_todayAddBuff);
        });
    }

    // The tag match's card team (chelunzhan_sec_ui_window, type 0, as the match's Lua window opens it): set with
    // nothing chosen, it leaves owned cards out and asks first (text 5007); the auto set sends the strongest cards
    // (WHEELWAR_SET_CARD), whose reply closes the window.
    [Fact]
    public void TagMatchCardTeamAsksBeforeAnEmptyTeamAndTheAutoSetIsSent()
    {
        InMainCity((host, output) =>
        {
            TagMatchSecWindow.m_type = 0;
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.chelunzhan_sec_ui_window, true, 0, \"\")", output);
            Click(host, output, "UIRoot/chelunzhan_sec_ui_window/btn_one_set");
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.error_ui_window), "asked");
            Assert.Equal(TextData.GetText(5007), HandleErrorWindow.m_contentStr);
            Click(host, output, "UIRoot/error_ui_window/nobtn");
            Click(host, output, "UIRoot/chelunzhan_sec_ui_window/btn_auto_set");
            Assert.True(HostTests.Wait(host, () => !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chelunzhan_sec_ui_window)), "sent");
            Assert.Equal(CCardSys.Instance.GetEnableCardList().Select(c => c.m_id).OrderBy(id => id), CTagMatchSys.Instance.getLastJoinMatchCardList().OrderBy(id => id));
        });
    }

    // The expedition building opens the stages on the record (the expedition store asked at the main
    // info); the current stage's window shows its opponent, and its fight loads the stage's level, where
    // the auto fight walks the hero through the door of its first pass and kills the wave and the stage's
    // boss: the stage is won, the result window's exit goes back to the main city, and the stage's box
    // brings its reward to the bag.
    [Fact]
    public void ExpeditionStageFromTheMainCityToItsBox()
    {
        InMainCity((host, output) =>
        {
            Tap(host, output, "mainCity3D_ui_window/guoguanBtn", TortaDorWindowEnum.guoguanzhanjiang_ui_window);
            Tap(host, output, "UIRoot/guoguanzhanjiang_ui_window/level_boss/Level1", TortaDorWindowEnum.guoguanzhanjiang_sec_ui_window);
            Fight(host, output, "UIRoot/guoguanzhanjiang_sec_ui_window/window2/btn_fight", GameType.TYPE_Expedition);
            Assert.True(HostTests.Wait(host, () => ExpeditionSys.Instance.GetCurrentMaps().maps.Exists(m => m.mapID == 1 && m.status == 1)), "stage won");
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pvp_result_ui_window)), "end window");
            Click(host, output, "UIRoot/pvp_result_ui_window/Exit_btn");
            Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), "main city");
            Tap(host, output, "mainCity3D_ui_window/guoguanBtn", TortaDorWindowEnum.guoguanzhanjiang_ui_window);
            Click(host, output, "UIRoot/guoguanzhanjiang_ui_window/level_pricebox/Level1");
            Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(600001).num == 6), "box");
        });
    }

    // The world boss building enters the boss's level with its boss (the map's quality 6 monster), the
    // fight being on (the main info's times), which opens the wait area's portal; the auto fight takes the
    // hero (tagged Player) through it to the boss, whose death ends the fight with the ranks and the reward
    // (worldBossVictory_ui_window); its return goes to the wait area, whose back button to the main city.
    [Fact]
    public void WorldBossLevelHoldsItsBossAndOpenPortal()
    {
        InMainCity((host, output) =>
        {
            EnterFight(host, output, "mainCity3D_ui_window/worldBossBtn", GameType.TYPE_WorldBoss);
            Assert.True(HostTests.Wait(host, () => WorldBossSys.Instance.GetWorldBossMonster() != null));
            Assert.Equal(WorldBossSys.EnumState.ES_Normal, WorldBossSys.Instance.GetState());
            // The boss's hp of each push (newrole.txt's worldboss 5000), falling over the hero's hits to 0.
            System.Collections.Generic.List<long> hps = new System.Collections.Generic.List<long>();
            EventSys.Instance.AddHander(EEventType.WorldBossUpdateHP, (e, p1, p2) =>
            {
                long hp = WorldBossSys.Instance.GetWorldBossMonster().m_creatureData.m_currentHP;
                if (!hps.Contains(hp)) hps.Add(hp);
            });
            host.Frames(100);
            host.Run("click UIRoot/play_ui_window/Autobtn", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.worldBossVictory_ui_window)
                && PackSys.Instance.GetItemByID(600001).num == 6), "end window");
            Assert.True(hps.Count > 3 && hps[0] == 5000 && hps[hps.Count - 1] == 0, string.Join(",", hps));
            Assert.Equal(hps, hps.OrderByDescending(h => h));
            Assert.True(WorldBossSys.Instance.GetResult().isSuccess);
            Assert.Equal(1, WorldBossSys.Instance.GetSelfRank().m_rank);
            Click(host, output, "UIRoot/worldBossVictory_ui_window/btn_return");
            Assert.True(HostTests.Wait(host, () => !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.worldBossVictory_ui_window)), "wait area");
            Click(host, output, "UIRoot/worldbossWait_ui_window/back_btn");
            Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), "main city");
        });
    }

    // The guild menu's escort (in a guild the role makes) opens the escort window on the role's record
    // (GUILD_ESCORT_DATA), with the server's guilds as its roads; a bought grab (GUILD_ESCORT_BUY_TIMES)
    // adds one to the grabs left that the window shows and takes its price (ResBuytimesList sys 13), and
    // so does a bought escort (GUILD_ESCORT_BUY_ESCORTTIMES).
    [Fact]
    public void EscortWindowFromTheGuildMenuBuysAGrab()
    {
        InMainCity((host, output) =>
        {
            Tap(host, output, "UIRoot/mainCity2D_ui_window/gonghui", TortaDorWindowEnum.guild_main_ui_window);
            Tap(host, output, "UIRoot/guild_main_ui_window/createBtn", TortaDorWindowEnum.guild_create_ui_window);
            host.Run("type UIRoot/guild_create_ui_window/body/content/input Carters", output);
            Tap(host, output, "UIRoot/guild_create_ui_window/gold/btn_gold", TortaDorWindowEnum.guild_menu_ui_window);
            Tap(host, output, "UIRoot/guild_menu_ui_window/menu_scroll_view_root/ItemParent/menu_0/item_2", TortaDorWindowEnum.yayun_main_ui_window);
            int road = YunBiaoSys.Instance.GetData().guildRankInfo.FindIndex(g => g.name == "Carters") + 3;
            Assert.Equal("<Carters>", HostSession.Find("UIRoot/yayun_main_ui_window/guandao_down/road" + road + "/guildname").GetComponent<UILabel>().text);
            int diamonds = PackSys.Instance.GetDiamond();
            Tap(host, output, "UIRoot/yayun_main_ui_window/addQiangJieTims", TortaDorWindowEnum.BuyDiamond_ui_window);
            Click(host, output, "UIRoot/BuyDiamond_ui_window/Buy/Btn");
            UILabel grabs = HostSession.Find("UIRoot/yayun_main_ui_window/my_rebot_time").GetComponent<UILabel>();
            Assert.True(HostTests.Wait(host, () => grabs.text == "4/3" && YunBiaoSys.Instance.MyRobBuyTime == 1 && PackSys.Instance.GetDiamond() == diamonds - 20), grabs.text);
            // A bought escort (GUILD_ESCORT_BUY_ESCORTTIMES, ResBuytimesList sys 16) after the confirmation.
            Click(host, output, "UIRoot/BuyDiamond_ui_window/cancel/Btn");
            Tap(host, output, "UIRoot/yayun_main_ui_window/addYaYunTimesBtn", TortaDorWindowEnum.error_ui_window);
            Click(host, output, "UIRoot/error_ui_window/okbtn");
            Assert.True(HostTests.Wait(host, () => YunBiaoSys.Instance.CurYaYunBuyTimes() == 1 && PackSys.Instance.GetDiamond() == diamonds - 40), "escort bought");
        });
    }

    // The tower's sweep (main_saodang_ui_window, HandleFirstSaoDangWindow) from floor 1 to the record's best
    // floor 5: TOWER_SWEEP takes the diamonds of the one fifth floor (ResConstantList 802025) and gives the
    // floors' rewards, the result window opens and the tower goes on at floor 6.
    [Fact]
    public void TowerSweepTakesItsDiamondsAndGoesOnPastTheBestFloor()
    {
        InMainCity((host, output) =>
        {
            host.Run("click mainCity3D_ui_window/tongtiantaBtn", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tongtianta_ui_window)));
            Tap(host, output, "UIRoot/tongtianta_ui_window/btn_saodang", TortaDorWindowEnum.main_saodang_ui_window);
            Assert.Equal("x20", HostSession.Find("UIRoot/main_saodang_ui_window/TYPE_Tower/cost_root/saodang_cost").GetComponent<UILabel>().text);
            Tap(host, output, "UIRoot/main_saodang_ui_window/BTN_TYPE_1/ok_type_1", TortaDorWindowEnum.show_saodang_ui_window);
            Assert.True(HostTests.Wait(host, () => TowerSys.Instance.GetCurLevel() == 6), "floor");
            Assert.Equal(1980, PackSys.Instance.GetDiamond());
            Assert.Equal(10, PackSys.Instance.GetItemByID(600001).num);
        });
    }

    // The gold activity's sweep (money_saodang_ui_window, HandleSaoDangMainWindow): ACTIVITY_SWEEP spends
    // the two fights left for their diamonds (ResConstantList 80048 each) and gives their rewards, shown in
    // the sweep's victory window.
    [Fact]
    public void GoldActivitySweepSpendsTheFightsLeftForDiamonds()
    {
        InMainCity((host, output) =>
        {
            CMoneyActivitySys sys = CMoneyActivitySys.Instance;
            host.Run("click mainCity3D_ui_window/nanbeiBtn", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.money_main_ui_window) && sys.CheckIsRequstCDTimeFromNet()));
            Tap(host, output, "UIRoot/money_main_ui_window/btn_gold/saoDang", TortaDorWindowEnum.money_saodang_ui_window);
            Assert.Equal("X20", HostSession.Find("UIRoot/money_saodang_ui_window/txt_saodang_cost").GetComponent<UILabel>().text);
            Tap(host, output, "UIRoot/money_saodang_ui_window/ok_btn", TortaDorWindowEnum.saodang_victory_ui_window);
            Assert.Equal(0, sys.getActivityFightTimeByType(ActivityType.Activity_Gold));
            Assert.Equal(1980, PackSys.Instance.GetDiamond());
            Assert.Equal(7, PackSys.Instance.GetItemByID(600001).num);
        });
    }

    // The fishing's sweep (main_saodang_ui_window of type fish, from the fishing window in the Juxian hall):
    // FISH_SWEEP spends the five tries left for their diamonds (ResConstantList 240017 each) and catches the
    // task's carp each try, its gold into the bag; the sweep's window lists the catches. Its fishing data,
    // pushed as a cast's, leaves no tries (a second sweep is refused by the fishing window's tip) and the
    // catches make the task's bonus wait.
    [Fact]
    public void FishingSweepSpendsTheTriesLeftForDiamondsAndCatchesACarpEach()
    {
        InMainCity((host, output) =>
        {
            host.Run("click mainCity3D_ui_window/juxianzhuanRoot/juxianzhuanBtn", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.juxianzhuang_ui_window)));
            Tap(host, output, "UIRoot/juxianzhuang_ui_window/fish_btn", TortaDorWindowEnum.fishing_ui_window);
            Tap(host, output, "UIRoot/fishing_ui_window/fish_saodang", TortaDorWindowEnum.main_saodang_ui_window);
            Assert.Equal("x50", HostSession.Find("UIRoot/main_saodang_ui_window/fish_cost_root/saodang_cost").GetComponent<UILabel>().text);
            Tap(host, output, "UIRoot/main_saodang_ui_window/BTN_TYPE_2/ok_type_2", TortaDorWindowEnum.show_saodang_ui_window);
            Assert.Equal(new[] { 10001, 10001, 10001, 10001, 10001 }, SceneManager.Instance.FishIDS);
            Assert.Equal(1950, PackSys.Instance.GetDiamond());
            Assert.Equal(50500, PackSys.Instance.GetMoney());
            Assert.True(HostTests.Wait(host, () => SceneManager.Instance.GetFishData().surplus_times == 0), "tries");
            Assert.NotEmpty(SceneManager.Instance.GetFishData().rewardItems);
            Click(host, output, "UIRoot/show_saodang_ui_window/btn_sure");
            Tap(host, output, "UIRoot/fishing_ui_window/fish_saodang", TortaDorWindowEnum.err_tips_ui_window);
            Assert.Equal(TextData.GetText(69001), HandleErrTipsWindow.m_contentStr);
            Assert.False(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.main_saodang_ui_window));
        });
    }
}
