using System.IO;
using System.Threading;
using Xunit;

// The dungeon from the main city: a chapter's level chosen, its stamina spent by PWORLD_START and its
// battle entered from the level's map file.
public class DungeonTests
{
    [Fact]
    public void LevelOneOfChapterOneSpendsStaminaAndEntersItsBattle()
    {
        Replies.ReadSettings(HostTests.NewRoleSettings);
        try
        {
            HostTests.InMainCity((host, output) =>
            {
                TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
                host.Run("click mainCity3D_ui_window/fubenRoot/fubenBtn", output);
                Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_ui_window)), output.ToString());
                host.Frames(5);
                host.Run("click UIRoot/fuben_ui_window/scroll_view_root/FuBenItem1/Level1/btn", output);
                Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_level_ui_window)), output.ToString());
                Assert.Equal(10101, CFuBenSys.Instance.getCurFightLevelId());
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
                Assert.Equal(2, GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster));
                Assert.True(CPlayer.GetSelf().m_currentHP > 0);
            });
        }
        finally
        {
            Replies.ReadSettings(null);
        }
    }
}
