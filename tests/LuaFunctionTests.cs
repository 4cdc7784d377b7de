using System.IO;
using Xunit;

// The Lua systems' functions that the C# code calls (002_zenrelin/data/Lua), as a new role in the
// main city meets them.
public class LuaFunctionTests
{
    [Fact]
    public void MagicWeaponChosenForTheCardSystemSetBeforeIt()
    {
        HostTests.InMainCity((host, output) =>
        {
            tortador.DetailInfo data = new tortador.DetailInfo { fabao = new tortador.FabaosInfo { cur_dress = 5 } };
            data.fabao.sys_info.Add(new tortador.FabaoSysFollows { sys_id = (int)CCardSys.CardTeamType.ECTT_Arena, fabao_id = 9 });
            Assert.Equal(5, GameStateTool.ChooseUseMagicWeapon(data));
            // The arena team is chosen: its magic weapon is the one used from then on.
            CCardSys.Instance.UpdateCurrentFightCard(CCardSys.CardTeamType.ECTT_Arena);
            Assert.Equal(9, GameStateTool.ChooseUseMagicWeapon(data));
        });
    }

    [Fact]
    public void WeaponAndRoleScreensOpenAndAttributesAddUpWithoutMissingLuaFunctions()
    {
        HostTests.InMainCity((host, output) =>
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            StringWriter log = new StringWriter();
            TextWriter stdout = System.Console.Out;
            System.Console.SetOut(log);
            try
            {
                mgr.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true);
                host.Frames(5);
                Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.weapon_main_ui_window));
                mgr.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, false);
                mgr.SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, true);
                host.Frames(5);
                Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.role_base_ui_window));
                // What the second skill screen and every battle's EnterCheck add up first.
                CAttributeDataMgr.AddSelfAttribute(false);
            }
            finally { System.Console.SetOut(stdout); }
            Assert.DoesNotMatch("Exception|Object reference|not exists", log.ToString());
        });
    }
}
