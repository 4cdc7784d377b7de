using System;
using System.IO;
using System.Threading;
using Xunit;

// The role screen, the bag and the equipment through the host and the server stand-in, a new role
// starting with the settings file's gear and materials.
public class EquipmentTests
{
    const string Role = "lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, true, 0, \"\")";
    const int Hat = 801000;
    const int StrongStone = 700010;

    static void InMainCity(Action<HostSession, StringWriter> job)
    {
        Replies.ReadSettings(Path.Combine(HostSession.FindAssets(), "../../stubs/GameServer/newrole.txt"));
        try
        {
            HostTests.InMainCity(job);
        }
        finally
        {
            Replies.ReadSettings(null);
        }
    }

    // A tap, then the time a person takes before the next (a press held 0.5 s repeats on some screens).
    static void Tap(HostSession host, string path, StringWriter output)
    {
        host.Run("click " + path, output);
        host.Frames(20);
        Thread.Sleep(400);
    }

    // The role screen's equipment tab: the hat's bag cell, its tips, and the wear button.
    static void WearHat(HostSession host, StringWriter output)
    {
        host.Run(Role, output);
        host.Frames(5);
        int cell = CWeaponBagItemViewMgr.m_currentView.m_bagItems.FindIndex(w => w.m_equip != null && w.m_equip.m_equipID.equip_id == Hat);
        Tap(host, "UIRoot/weapon_main_ui_window/packRoot/ScrollView_big/packItem_" + cell, output);
        Tap(host, "UIRoot/equip_tips_ui_window/equipbtn", output);
        Assert.True(HostTests.Wait(host, () => EquipSys.Instance.GetEquipedEquip((int)EquipPos.Hat).m_equipID.equip_id == Hat), output.ToString());
    }

    [Fact]
    public void WearingGearFromTheRoleScreenFillsItsSlot()
    {
        InMainCity((host, output) =>
        {
            WearHat(host, output);
            Assert.Equal(-1, CWeaponBagItemViewMgr.m_currentView.m_bagItems.FindIndex(w => w.m_equip != null && w.m_equip.m_equipID.equip_id == Hat));
            Assert.True(HostSession.Find("UIRoot/weapon_main_ui_window/equip1/ico").activeSelf);
            Assert.Equal("", output.ToString());
        });
    }

    [Fact]
    public void StrengtheningWornGearRaisesItsLevelAndSpendsTheStone()
    {
        InMainCity((host, output) =>
        {
            WearHat(host, output);
            Tap(host, "UIRoot/weapon_main_ui_window/equip1", output);
            Tap(host, "UIRoot/equip_tips_ui_window/upgradebtn", output);
            Tap(host, "UIRoot/qianghua_new_ui_window/qianghua/ScrollView/item_0", output);
            host.Run("click UIRoot/qianghua_new_ui_window/qianghua/btn_qianghua", output);
            Assert.True(HostTests.Wait(host, () => EquipSys.Instance.GetEquipedEquip((int)EquipPos.Hat).m_strengthLv == 1), output.ToString());
            Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(StrongStone).num == 4));
            host.Frames(2);
            Assert.Equal("+1", HostSession.Find("UIRoot/weapon_main_ui_window/equip1/num").GetComponent<UILabel>().text);
            Assert.Equal("", output.ToString());
        });
    }
}
