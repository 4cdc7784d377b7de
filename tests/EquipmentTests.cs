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
    const int Shoes = 808001;
    const int Blade = 809001;
    const int Fan = 809002;
    const int StrongStone = 700010;
    const int WashStone = 700020;
    const int AwakeStone = 700030;
    const int RefineStone = 70040;
    const int RefineOre = 70041;
    const int Gem = 90000;
    const int GemFragment = 90001;

    static void InMainCity(Action<HostSession, StringWriter> test)
    {
        // The refine page's button locks are static: false at a player's start, as in a new process.
        HandleRefineWindow.m_disableOtherAutoBtn = false;
        QiangHuaNewUIWindow.m_disableAllBtn = false;
        HostTests.InMainCityWithSettings(test);
    }

    // A tap, then the time a person takes before the next: the frames after it run past its 0.5 s press
    // timer (on some screens a press held that long repeats), as they do at the host's pace.
    static void Tap(HostSession host, string path, StringWriter output)
    {
        host.Run("click " + path, output);
        host.Frames(10);
        Thread.Sleep(600);
        host.Frames(10);
    }

    // The role screen's equipment tab: the piece's bag cell, its tips, and the wear button for the slot.
    internal static void Wear(HostSession host, StringWriter output, int id, string button, EquipPos pos)
    {
        host.Run(Role, output);
        host.Frames(5);
        int cell = CWeaponBagItemViewMgr.m_currentView.m_bagItems.FindIndex(w => w.m_equip != null && w.m_equip.m_equipID.equip_id == id);
        Tap(host, "UIRoot/weapon_main_ui_window/packRoot/ScrollView_big/packItem_" + cell, output);
        Tap(host, "UIRoot/equip_tips_ui_window/" + button, output);
        Assert.True(HostTests.Wait(host, () => EquipSys.Instance.GetEquipedEquip((int)pos).m_equipID.equip_id == id), output.ToString());
    }

    static void WearHat(HostSession host, StringWriter output)
    {
        Wear(host, output, Hat, "equipbtn", EquipPos.Hat);
    }

    // The worn hat's slot, then a button of its tips.
    static void WornHatTips(HostSession host, StringWriter output, string button)
    {
        WearHat(host, output);
        Tap(host, "UIRoot/weapon_main_ui_window/equip1", output);
        Tap(host, "UIRoot/equip_tips_ui_window/" + button, output);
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
    public void SwappingWeaponsTradesTheMainAndSecondWeapon()
    {
        InMainCity((host, output) =>
        {
            Wear(host, output, Blade, "equip1btn", EquipPos.MainWeapon);
            Wear(host, output, Fan, "equip2btn", EquipPos.SecondaryWeapon);
            host.Run("click UIRoot/weapon_main_ui_window/switchWeaponBtn", output);
            Assert.True(HostTests.Wait(host, () => EquipSys.Instance.GetEquipedEquip((int)EquipPos.MainWeapon).m_equipID.equip_id == Fan), output.ToString());
            Assert.Equal(Blade, EquipSys.Instance.GetEquipedEquip((int)EquipPos.SecondaryWeapon).m_equipID.equip_id);
            Assert.Equal("", output.ToString());
        });
    }

    // The strengthen window's stone (or the bag piece of that id) chosen and its button, until the worn hat is at the level
    // or past it (a stone gives a level; the press timer of a slow frame may choose one more).
    static void Strengthen(HostSession host, StringWriter output, int level, int material = StrongStone)
    {
        System.Collections.Generic.List<WeaponBagItemSelect> materials = (System.Collections.Generic.List<WeaponBagItemSelect>)typeof(QiangHuaNewUIWindow).GetField("m_bagItems", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .GetValue(TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.qianghua_new_ui_window));
        Tap(host, "UIRoot/qianghua_new_ui_window/qianghua/ScrollView/item_" + materials.FindIndex(m => m.m_equip != null ? m.m_equip.m_equipID.equip_id == material : m.m_item != null && m.m_item.ID == material), output);
        host.Run("click UIRoot/qianghua_new_ui_window/qianghua/btn_qianghua", output);
        Assert.True(HostTests.Wait(host, () => EquipSys.Instance.GetEquipedEquip((int)EquipPos.Hat).m_strengthLv >= level), output.ToString());
    }

    [Fact]
    public void StrengtheningWornGearRaisesItsLevelAndSpendsTheStone()
    {
        InMainCity((host, output) =>
        {
            WornHatTips(host, output, "upgradebtn");
            Strengthen(host, output, 1);
            // The chosen stones are gone (a tap chooses one; the press timer of a slow frame may add one more).
            Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(StrongStone).num < 5));
            host.Frames(2);
            Assert.Equal("+" + EquipSys.Instance.GetEquipedEquip((int)EquipPos.Hat).m_strengthLv, HostSession.Find("UIRoot/weapon_main_ui_window/equip1/num").GetComponent<UILabel>().text);
            Assert.Equal("", output.ToString());
        });
    }

    // Past +1 each level has its row (ResEquipUpgradeList), which the piece's attributes read: at +5, the last row,
    // the blade fed to it (a level's exp) leaves it there, and its tips' awake still shows the advance.
    [Fact]
    public void StrengtheningWornGearToTheLastRowKeepsItsAwakeWorking()
    {
        InMainCity((host, output) =>
        {
            WornHatTips(host, output, "upgradebtn");
            for (int level = 1; level <= 5; level = EquipSys.Instance.GetEquipedEquip((int)EquipPos.Hat).m_strengthLv + 1)
            {
                Strengthen(host, output, level);
                Thread.Sleep(600);
            }
            Strengthen(host, output, 5, Blade);
            Assert.True(HostTests.Wait(host, () => !EquipSys.Instance.GetEquipDatas()[(int)EquipPos.None].Exists(e => e.m_equipID.equip_id == Blade)), output.ToString());
            host.Frames(2);
            Assert.Equal("+5", HostSession.Find("UIRoot/weapon_main_ui_window/equip1/num").GetComponent<UILabel>().text);
            Tap(host, "UIRoot/weapon_main_ui_window/equip1", output);
            Tap(host, "UIRoot/equip_tips_ui_window/awakebtn", output);
            host.Run("click UIRoot/qianghua_new_ui_window/juexing/content_right/btn_awake", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.New_EquipAdvUp_ui_window)), output.ToString());
            Assert.Equal("", output.ToString());
        });
    }

    // A window the main menu's Lua opens, as its button would.
    static void Open(HostSession host, StringWriter output, string window, int state)
    {
        host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum." + window + ", true, " + state + ", \"\")", output);
        host.Frames(5);
    }

    static string Label(string path)
    {
        return HostSession.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void AwakeningWornGearTurnsItIntoItsNextPieceAndShowsTheAdvance()
    {
        InMainCity((host, output) =>
        {
            WornHatTips(host, output, "awakebtn");
            host.Run("click UIRoot/qianghua_new_ui_window/juexing/content_right/btn_awake", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.New_EquipAdvUp_ui_window)), output.ToString());
            Assert.Equal(801001, EquipSys.Instance.GetEquipedEquip((int)EquipPos.Hat).m_equipID.equip_id);
            Assert.Equal(0, PackSys.Instance.GetItemByID(AwakeStone).num);
            Assert.Equal("[3fd93f]awoken hat", Label("UIRoot/New_EquipAdvUp_ui_window/upIcon/EquipName"));
            Assert.Equal("", output.ToString());
        });
    }

    [Fact]
    public void WashingWornGearSavesItsNewLinesAndSpendsTheStones()
    {
        InMainCity((host, output) =>
        {
            WornHatTips(host, output, "washbtn");
            Tap(host, "UIRoot/equip_wash_ui_window/btn_normal", output);
            // The stones' bag push comes first; the save button saves only after the wash reply's lines.
            Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(WashStone).num == 18 && EquipWashSys.Instance.m_selectItem.m_bWashNeedSave), output.ToString());
            Tap(host, "UIRoot/equip_wash_ui_window/btn_auto", output);
            Assert.True(HostTests.Wait(host, () => EquipSys.Instance.GetEquipedEquip((int)EquipPos.Hat).m_WashAttr["maxHP"].m_nValue == 10));
            Assert.Equal("10", Label("UIRoot/equip_wash_ui_window/attrroot1/value"));
            Assert.Equal("", output.ToString());
        });
    }

    [Fact]
    public void RefiningWornGearRaisesItsRefineLevel()
    {
        InMainCity((host, output) =>
        {
            WornHatTips(host, output, "refinebtn");
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.refine_ui_window), "the tips' refine button opens the refine page");
            host.Run("click UIRoot/refine_ui_window/refineBtn", output);
            Assert.True(HostTests.Wait(host, () => LSharpRefineSys.m_selectItem.m_refine_level == 1), output.ToString());
            Assert.Equal(9, PackSys.Instance.GetItemByID(RefineStone).num);
            Assert.Equal("[ffffff]+1", Label("UIRoot/refine_ui_window/equ_refine"));
        });
    }

    [Fact]
    public void ComposingTheBagsFragmentsGivesTheirProduct()
    {
        InMainCity((host, output) =>
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true);
            host.Frames(5);
            System.Collections.Generic.List<zenrelin.ResItem> shown = (System.Collections.Generic.List<zenrelin.ResItem>)typeof(PackWindow).GetField("fillList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window));
            Tap(host, "UIRoot/pack_ui_window/ScrollView/packItem_" + shown.FindIndex(item => item.ID == GemFragment), output);
            Tap(host, "UIRoot/pack_ui_window/btn_more", output);
            host.Run("click UIRoot/Combain_ui_window/Btn", output);
            Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(Gem).num == 2), output.ToString());
            Assert.Equal(5, PackSys.Instance.GetItemByID(GemFragment).num);
            Assert.Equal("", output.ToString());
        });
    }

    [Fact]
    public void InlayingAGemFillsTheOpenHole()
    {
        InMainCity((host, output) =>
        {
            Open(host, output, "gem_main_ui_window", 0);
            host.Run("click UIRoot/gem_main_ui_window/btn_equip", output);
            Assert.True(HostTests.Wait(host, () => CGemstoneSys.Instance.getGemHoleDataByIndex(1, 1).m_equipGemID == Gem), output.ToString());
            Assert.Equal(0, PackSys.Instance.GetItemByID(Gem).num);
            Assert.True(HostSession.Find("UIRoot/gem_main_ui_window/hole_root/1_item/ico").activeSelf);
        });
    }

    // The rune screen opens on its last slot, the shoes (the scroll list stand-in reports each slot as shown in turn).
    [Fact]
    public void SettingARuneFromTheRuneBagFillsTheSlotsHole()
    {
        InMainCity((host, output) =>
        {
            Wear(host, output, Shoes, "equipbtn", EquipPos.Shoe);
            Open(host, output, "rune_main_ui_window", 0);
            // The window opens on its fourth slot (the cloak); the shoes' slot is the last.
            Tap(host, "UIRoot/rune_main_ui_window/top_root/top_scroll_view_root/ItemParent/topItem_9/icoTop", output);
            Tap(host, "UIRoot/rune_main_ui_window/right_root/right_scroll_view_root/bagItem_3", output);
            host.Run("click UIRoot/equip_tips_ui_window/equipbtn", output);
            Assert.True(HostTests.Wait(host, () => CFuWenSys.Instance.GetEquipedHoleNumByPos(EquipPos.Shoe) == 1), output.ToString());
            host.Frames(2);
            Assert.Equal("[ffffff]life rune", Label("UIRoot/rune_main_ui_window/left_root/rune1/txt_name"));
            Assert.Equal("", output.ToString());
        });
    }

    // The rune bag lists the three attack runes (quality 20) first; their tips' compose opens the compose window.
    [Fact]
    public void ComposingThreeAttackRunesGivesTheGreatRune()
    {
        InMainCity((host, output) =>
        {
            Open(host, output, "rune_main_ui_window", 0);
            Tap(host, "UIRoot/rune_main_ui_window/right_root/right_scroll_view_root/bagItem_0", output);
            Tap(host, "UIRoot/equip_tips_ui_window/composebtn", output);
            host.Run("click UIRoot/rune_sec_ui_window/btn_compose", output);
            Assert.True(HostTests.Wait(host, () => CFuWenSys.Instance.GetSameIDListFromBag(200003).Count == 1), output.ToString());
            Assert.Empty(CFuWenSys.Instance.GetSameIDListFromBag(200002));
            Assert.Equal("", output.ToString());
        });
    }

    // The smelting screen's second tab (the refine stone's), its picks filled, smelted after the confirmation.
    [Fact]
    public void SmeltingTheChosenOresGivesTheirRefineStones()
    {
        InMainCity((host, output) =>
        {
            Open(host, output, "ronglianlu_ui_window", 1);
            Tap(host, "UIRoot/ronglianlu_ui_window/btn_auto", output);
            Tap(host, "UIRoot/ronglianlu_ui_window/btn_fenjie", output);
            Assert.Equal("[ffe1ad]refine stone x 6", Label("UIRoot/error_ui_window/content"));
            host.Run("click UIRoot/error_ui_window/okbtn", output);
            Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetItemByID(RefineStone).num == 16), output.ToString());
            Assert.Equal(0, PackSys.Instance.GetItemByID(RefineOre).num);
            Assert.True(HostTests.Wait(host, () => Label("UIRoot/ronglianlu_ui_window/root/left_root/got/num") == "16"));
            Assert.Equal("", output.ToString());
        });
    }

    // The ornament screen opens on its first ornament; strengthening it takes its level's gold.
    [Fact]
    public void StrengtheningAnOrnamentRaisesItsLevelForItsGold()
    {
        InMainCity((host, output) =>
        {
            Open(host, output, "ornament_main_ui_window", 0);
            host.Run("click UIRoot/ornament_main_ui_window/btn_final", output);
            Assert.True(HostTests.Wait(host, () => WeaponSys.CreateInstance().GetWeaponByID(1001).equiplevel == 1 && PackSys.Instance.GetMoney() == 49900), output.ToString());
            Assert.True(HostTests.Wait(host, () => Label("UIRoot/ornament_main_ui_window/equip1/num") == "+1"));
            Assert.Equal("[ffffff]necklace+1", Label("UIRoot/ornament_main_ui_window/weapon_name"));
            Assert.Equal("", output.ToString());
        });
    }

    // The equipment tab's detail button: the role's attribute totals in attr_tips_ui_window
    // (HandleAttributeWindow), under the title its opener sets.
    [Fact]
    public void DetailButtonShowsTheRolesAttributeTotals()
    {
        InMainCity((host, output) =>
        {
            host.Run(Role, output);
            host.Frames(5);
            Tap(host, "UIRoot/weapon_main_ui_window/btn", output);
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.attr_tips_ui_window));
            Assert.EndsWith("103049", Label("UIRoot/attr_tips_ui_window/title_label"));
            Assert.Contains("103041:", Label("UIRoot/attr_tips_ui_window/scroll_view_root/ItemParent/DescItem(Clone)"));
        });
    }
}
