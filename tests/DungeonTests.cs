using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The dungeon from the main city: a chapter's level chosen, its stamina spent by PWORLD_START, its
// battle entered from the level's map file and won by the auto fight, PWORLD_FINISH's level end, and
// back in the main city the next level open.
public class DungeonTests
{
    [Fact]
    public void LevelOneOfChapterOneIsWonByAutoFightAndOpensLevelTwo()
    {
        HostTests.InMainCityWithSettings(WinLevelOne);
    }

    // The dungeon's chapter from the main city and its level 1's window.
    static void OpenLevelOne(HostSession host, StringWriter output)
    {
        TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
        host.Run("click mainCity3D_ui_window/fubenRoot/fubenBtn", output);
        Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_ui_window)), output.ToString());
        host.Frames(5);
        host.Run("click UIRoot/fuben_ui_window/scroll_view_root/FuBenItem1/Level1/btn", output);
        Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_level_ui_window)), output.ToString());
    }

    static void WinLevelOne(HostSession host, StringWriter output)
    {
        TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
        OpenLevelOne(host, output);
        Assert.Equal(10101, CFuBenSys.Instance.getCurFightLevelId());
        Assert.False(CFuBenSys.Instance.checkLevelCanFightByLevelId(10102));
        Thread.Sleep(400);

        host.Run("click UIRoot/fuben_level_ui_window/btn_level_up", output);
        Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.cardSelect_ui_window)), output.ToString());
        host.Run("click UIRoot/cardSelect_ui_window/btn_fight", output);
        Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.error_ui_window)), output.ToString());
        host.Run("click UIRoot/error_ui_window/nobtn", output);
        Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.GameState
            && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy), output.ToString());
        Assert.Equal(94, PhysicalPower.CreateInstance().getPhysical());
        Assert.Equal(GameType.TYPE_FuBen, GameState.GetGameType());
        Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.play_ui_window));
        Assert.Equal(3, GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster));
        Vector3 start = GameTargetManager.CreateInstance().GetPlayer().transform.position;

        // The hero walks through the pass's door (which wakes the wave), kills the two
        // monsters and their chief, and the victory sends PWORLD_FINISH.
        host.Run("click UIRoot/play_ui_window/Autobtn", output);
        Assert.True(HostTests.Wait(host, () => GameState.GetLevelStateType() != GameState.ELevelStateType.Level_MonsterStandBy), output.ToString());
        Assert.True(GameTargetManager.CreateInstance().GetPlayer().transform.position.z > start.z + 2f);
        Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.LevelEnd_ui_window)
            && HostSession.Find("UIRoot/LevelEnd_ui_window/3star").activeSelf), output.ToString());
        Assert.Equal(GameState.ELevelStateType.Level_Complete, GameState.GetLevelStateType());
        Assert.Equal(0, GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster));
        Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/LevelEnd_ui_window/Gain_exp/txt_exp_value").GetComponent<UILabel>().text == "100"), output.ToString());

        host.Run("click UIRoot/LevelEnd_ui_window/Exit_btn", output);
        Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), output.ToString());
        Assert.True(CFuBenSys.Instance.getLevelDataById(10101).m_isOpen);
        Assert.True(CFuBenSys.Instance.checkLevelCanFightByLevelId(10102));
        Assert.Equal(94, PhysicalPower.CreateInstance().getPhysical());
    }

    // The won level's sweep ten with 6 tickets: the notice (notice_tips_ui_window, FuBenSaoDangSecWindow)
    // asks for the 4 runs no ticket covers, and its yes sends PWORLD_SWEEP, which takes the tickets, 40
    // diamonds (ResConstantList 10024 each) and 60 stamina; the sweep's window lists the runs.
    [Fact]
    public void SweepTenWithTooFewTicketsTakesDiamondsForTheRest()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            WinLevelOne(host, output);
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            OpenLevelOne(host, output);
            Assert.Equal(6, PackSys.Instance.GetItemByID(100080).num);
            Thread.Sleep(400);
            host.Run("click UIRoot/fuben_level_ui_window/btn_saodang_ten", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.notice_tips_ui_window)), output.ToString());
            Thread.Sleep(400);
            host.Run("click UIRoot/notice_tips_ui_window/YesBtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_saodang_ui_window)), output.ToString());
            Assert.Equal(1960, PackSys.Instance.GetDiamond());
            Assert.Equal(34, PhysicalPower.CreateInstance().getPhysical());
        });
    }

    // A chapter's star box not yet reached shows its reward (tips_fuben_ui_window, HandleRewardTipsWindow,
    // from the chapter's ResChapterList reward) instead of taking it.
    [Fact]
    public void AStarBoxNotReachedShowsItsReward()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            host.Run("click mainCity3D_ui_window/fubenRoot/fubenBtn", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.fuben_ui_window)), output.ToString());
            Thread.Sleep(400);
            host.Run("click UIRoot/fuben_ui_window/icon_box1", output);
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tips_fuben_ui_window));
            Assert.Equal("gold×100", HostSession.Find("UIRoot/tips_fuben_ui_window/item_root/tips_fuben_item0/label2").GetComponent<UILabel>().text);
        });
    }
}
