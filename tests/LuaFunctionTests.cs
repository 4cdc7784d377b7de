using System.IO;
using Xunit;

// The Lua systems' functions that the C# code calls (Game/data/Lua), as a new role in the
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
                // Its tabs of the looks, the wings and the titles.
                foreach (string tab in new[] { "step2", "step3", "step5" })
                {
                    host.Run("click UIRoot/role_base_ui_window/tab/" + tab, output);
                }
                Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.title_enter_ui_window));
                // What the second skill screen and every battle's EnterCheck add up first.
                CAttributeDataMgr.AddSelfAttribute(false);
            }
            finally { System.Console.SetOut(stdout); }
            Assert.DoesNotMatch("Exception|Object reference|not exists", log.ToString());
        });
    }

    // The blade's card (its instantiated name) opens the skill screen on the third card; an arrow
    // lands the list on the card above, which becomes the chosen one.
    [Fact]
    public void WeaponCardOpensTheSkillScreenWhereTheArrowChoosesTheCardLandedOn()
    {
        HostTests.InMainCity((host, output) =>
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.first_skill_ui_window, true);
            host.Run("click UIRoot/first_skill_ui_window/scroll_view_root/ItemParent/weapon_card(Clone)", output);
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.second_skill_ui_window), output.ToString());
            string cards = "UIRoot/second_skill_ui_window/skillScrollRoot/ItemParent/skill_card_";
            Assert.True(HostSession.Find(cards + "3/hight_light").activeSelf);
            host.Run("click UIRoot/second_skill_ui_window/topBtn", output);
            Assert.True(HostSession.Find(cards + "2/hight_light").activeSelf);
            Assert.False(HostSession.Find(cards + "3/hight_light").activeSelf);
        });
    }

    // At level 40 pets, rides and magic weapons are open: the main city enters once their Lua
    // systems' requests are answered.
    [Fact]
    public void MainCityWaitsForThePetRideAndMagicWeaponRequestsAnswers()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            Assert.Equal(40, CAccMgr.Instance.Level);
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.mainCity2D_ui_window));
        }, "level 40\n");
    }
}
