using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using tortador;
using Xunit;

/// <summary>The PvE modes from the main city's buildings, on the server stand-in's record.</summary>
public class PveModesTests
{
    // A new role of newrole.txt in the main city; what the game logs during the job has no exception.
    static void InMainCity(Action<HostSession, StringWriter> job)
    {
        Replies.ReadSettings(HostTests.NewRoleSettings);
        try
        {
            HostTests.InMainCity((host, output) =>
            {
                StringWriter log = new StringWriter();
                TextWriter stdout = Console.Out;
                Console.SetOut(log);
                try { job(host, output); } finally { Console.SetOut(stdout); }
                Assert.DoesNotMatch("Exception", log.ToString());
            });
        }
        finally
        {
            Replies.ReadSettings(null);
        }
    }

    // A role that owns cards chooses them first (cardSelect_ui_window): it fights with the empty places.
    static void FightWithoutCards(HostSession host, StringWriter output)
    {
        if (!HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.cardSelect_ui_window))) return;
        Thread.Sleep(400);
        host.Run("click UIRoot/cardSelect_ui_window/btn_fight", output);
        host.Run("click UIRoot/error_ui_window/nobtn", output);
    }

    // Taps each window's button in turn, once its window is open, a person's pace apart.
    static void ClickEach(HostSession host, StringWriter output, params string[] clicks)
    {
        foreach (string click in clicks)
        {
            TortaDorWindowEnum window = (TortaDorWindowEnum)Enum.Parse(typeof(TortaDorWindowEnum), click.Split('/')[0]);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(window)), click);
            Thread.Sleep(400);
            host.Run("click UIRoot/" + click, output);
            host.Frames(10);
        }
    }

    // A mode's fight button: its level loads (past the card choice), and the auto fight is turned on.
    static void Fight(HostSession host, StringWriter output, string button, GameType type)
    {
        bool fight = false;
        EventSys.Instance.AddHander(EEventType.EnterStateFinish, (e, p1, p2) => fight |= (EGameStateType)p1 == EGameStateType.GameState);
        host.Run("click " + button, output);
        FightWithoutCards(host, output);
        Assert.True(HostTests.Wait(host, () => fight), "fight");
        Assert.Equal(type, GameState.GetGameType());
        host.Frames(100);
        host.Run("click UIRoot/play_ui_window/Autobtn", output);
        Assert.True(HostTests.Wait(host, () => GameState.GetLevelStateType() != GameState.ELevelStateType.Level_MonsterStandBy), "door");
    }

    // The tower building opens the tower on the record's floor; its fight loads the floor's level, where
    // the auto fight walks the hero through the door and kills the floor's wave: the win window opens
    // with the next floor and the floor's reward in the bag, and its exit goes back to the main city.
    [Fact]
    public void TowerFloorFromTheMainCityToItsWinWindow()
    {
        InMainCity((host, output) =>
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            host.Run("click mainCity3D_ui_window/tongtiantaBtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.tongtianta_ui_window)));
            Assert.Equal("1", HostSession.Find("UIRoot/tongtianta_ui_window/mid/value").GetComponent<UILabel>().text);
            Thread.Sleep(400); // a person's next tap, after the window's click slot
            Fight(host, output, "UIRoot/tongtianta_ui_window/btm_fight", GameType.TYPE_Tower);
            Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(600001).num == 6 && TowerSys.Instance.GetCurLevel() == 2), "floor won");
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.tongtianta_win_ui_window)), "win window");
            Thread.Sleep(400);
            host.Run("click UIRoot/tongtianta_win_ui_window/Exit_btn", output);
            Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState));
        });
    }

    // The money and beauty buildings open their screens on the record's fights left (the cooldown
    // reply); a beauty level's fight loads its level, whose wave the auto fight kills: the level's reward
    // comes to the bag.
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
            ClickEach(host, output, "beauty_ui_window/item1/btn_protect_girl1", "beauty_second_ui_window/beauty_item0");
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.beauty_third_ui_window)));
            Thread.Sleep(400);
            Fight(host, output, "UIRoot/beauty_third_ui_window/btn_fight", GameType.TYPE_BeautyGirl1);
            Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(600001).num == 6), "level won");
            Assert.Equal("", output.ToString());
        });
    }

    // The snatch building lists the recipe's fragments; a fragment's search lists the other roles as
    // opponents (here a role made on a connection of its own).
    [Fact]
    public void SnatchSearchListsTheOtherRoles()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient other = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "other", model = 1 } }, 99002);
                host.Run("click mainCity3D_ui_window/weaponStrongBtn", output);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.qiangduo_gem_ui_window)));
                Thread.Sleep(400);
                host.Run("click UIRoot/qiangduo_gem_ui_window/suipian1", output);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.qiangduo_sec_ui_window)));
                Assert.Equal(26101, SnatchSys.Instance.SnatchItemId);
                Assert.Contains(SnatchSys.Instance.EnemysList, e => e.record.name == "other");
                Assert.DoesNotContain(SnatchSys.Instance.EnemysList, e => e.record.rid == CAccMgr.Instance.RID);
            }
        });
    }

    // The team dungeon's building enters its waiting scene on the stand-in's scene entry; its battle
    // button lists the server's teams, a new team (ResPveList's difficulties) opens the team window,
    // and a role of another connection matched into it (team 0, any difficulty) shows there.
    [Fact]
    public void TeamDungeonTeamIsCreatedAndJoined()
    {
        InMainCity((host, output) =>
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            host.Run("click mainCity3D_ui_window/mijingxunbaoBtn", output);
            Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState
                && mgr.CheckWindowOpen(TortaDorWindowEnum.pve_team_wait_ui_window)));
            Assert.Equal((int)SceneType.PveTeamWait, SceneManager.Instance.m_curSceneType);
            ClickEach(host, output, "pve_team_wait_ui_window/war_btn", "pve_team_teammain_ui_window/btn_creat", "pve_team_creatteam_ui_window/btn_sure");
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.pve_team_myteam_ui_window)));
            using (TcpClient other = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "member", model = 1 } }, 116000);
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_TEAM_PVE_JOIN, new CSPackageBody { teamPVEJoin = new CSTeamPVEJoin() }, 0);
                Assert.True(HostTests.Wait(host, () => Array.Exists(HostSession.Find("UIRoot/pve_team_myteam_ui_window/scroll_view_root/ItemParent").GetComponentsInChildren<UILabel>(),
                    l => l.text.Contains("member"))), "second member: " + string.Join("|", Array.ConvertAll(HostSession.Find("UIRoot/pve_team_myteam_ui_window/scroll_view_root/ItemParent").GetComponentsInChildren<UILabel>(), l => l.text)));
            }
        });
    }
}
