using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// Cards, skills, formation, constellation and looks, driven through their windows in the main city of
// a new role that starts as newrole.txt says (level 25, cards 101, 102, 103 and 105, the items these tests spend).
public class CardsTests
{
    static void InMainCity(Action<HostSession, StringWriter> test)
    {
        HostTests.InMainCityWithSettings(test);
    }

    static string Label(string path)
    {
        return HostSession.Find(path).GetComponent<UILabel>().text;
    }

    // A card's soul button from the card list (the soul choice or, once chosen, the soul window), these taps, then
    // the confirmation's OK.
    static void FromSoul(HostSession host, StringWriter output, int card, params string[] taps)
    {
        host.Run("lua WrapSys.Instance:CCardSys_OpenCardSysWindow()", output);
        host.Run("click UIRoot/CardSys_ui_window/cardScrollView/ItemParent/" + card + "_cardSysItem", output);
        host.Run("click UIRoot/cardInfo_ui_window/btn_soul", output);
        foreach (string tap in taps) host.Run("click UIRoot/" + tap, output);
        host.Run("click UIRoot/error_ui_window/okbtn", output);
    }

    // The card list holds the owned cards; a star-up from the card's info spends its stone and shows two stars.
    [Fact]
    public void CardListShowsOwnedCardsAndStarUpRaisesOne()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:CCardSys_OpenCardSysWindow()", output);
            Assert.Equal(new[] { 101, 102, 103, 105 }, CCardSys.Instance.GetEnableCardList().ConvertAll(c => c.m_id).OrderBy(id => id));
            host.Run("click UIRoot/CardSys_ui_window/cardScrollView/ItemParent/101_cardSysItem", output);
            Assert.Equal("s", Label("UIRoot/cardInfo_ui_window/cardStar"));

            host.Run("click UIRoot/cardInfo_ui_window/enableRoot/sx/btn_sx", output);
            host.Run("click UIRoot/error_ui_window/okbtn", output);
            Assert.True(HostTests.Wait(host, () => CCardSys.Instance.GetEnableCardByID(101).m_starLevel == 2), output.ToString());
            Assert.Equal("ss", Label("UIRoot/cardInfo_ui_window/cardStar"));
            Assert.Equal(9, PackSys.Instance.GetItemByID(600005).num);
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.New_CardStarUpSuc_ui_window));
        });
    }

    // Card 104, not owned, is summoned from its info (cardGet_ui_window shows it); card 101's equipment is composed
    // from its pieces and worn by the auto-wear button, then the card advances (New_EquipAdvUp_ui_window).
    [Fact]
    public void SummonWearAndAdvanceCards()
    {
        InMainCity((host, output) =>
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            host.Run("lua WrapSys.Instance:CCardSys_OpenCardSysWindow()", output);
            host.Run("click UIRoot/CardSys_ui_window/cardScrollView/ItemParent/104_cardSysItem", output);
            host.Run("click UIRoot/cardInfo_ui_window/btn_zhaohun", output);
            host.Run("click UIRoot/error_ui_window/okbtn", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.cardGet_ui_window)), output.ToString());
            Assert.NotNull(CCardSys.Instance.GetEnableCardByID(104));

            host.Run("click UIRoot/CardSys_ui_window/cardScrollView/ItemParent/101_cardSysItem", output);
            Assert.NotNull(HostSession.Find("UIRoot/cardInfo_ui_window/cardEquipRoot/cardEquip0/700100_3_1_cardEquip"));
            host.Run("click UIRoot/cardInfo_ui_window/btn_AE", output);
            Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/cardInfo_ui_window/cardEquipRoot/cardEquip0/700100_0_1_cardEquip") != null && PackSys.Instance.GetItemByID(700101).num == 0), output.ToString());
            // The auto-wear takes clicks again once its last wear's pause is over.
            System.Reflection.FieldInfo autoEquip = typeof(HandleCardInfoWindow).GetField("m_autoEquip", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.True(HostTests.Wait(host, () => !(bool)autoEquip.GetValue(mgr.GetWindowRoot(TortaDorWindowEnum.cardInfo_ui_window))));
            host.Run("click UIRoot/cardInfo_ui_window/btn_jj", output);
            Assert.True(HostTests.Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.New_EquipAdvUp_ui_window)), output.ToString());
            Assert.Equal(1, CCardSys.Instance.GetEnableCardByID(101).m_advLevel);
        });
    }

    // The formation window's upgrade spends a formation stone and shows the next level with one more slot.
    [Fact]
    public void FormationUpgradeShowsNextLevel()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.phalanx_ui_window, true, 0, \"\")", output);
            Assert.Equal("formation 1", Label("UIRoot/phalanx_ui_window/title/label1"));
            host.Run("click UIRoot/phalanx_ui_window/upgradeBtn", output);
            Assert.True(HostTests.Wait(host, () => PhalanxSys.Instance.GetCurPhalanxLevel() == 2), output.ToString());
            Assert.Equal("formation 2", Label("UIRoot/phalanx_ui_window/title/label1"));
            Assert.Equal("3", Label("UIRoot/phalanx_ui_window/title/num"));
            Assert.Equal(9, PackSys.Instance.GetItemByID(600002).num);
        });
    }

    // At formation level 2 its slots are raised in turn (upgradeBtn1's window), each for a formation stone; with
    // all three at level 2 the window closes and the formation's own upgrade shows again.
    [Fact]
    public void FormationSlotRaiseSpendsAStone()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.phalanx_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/phalanx_ui_window/upgradeBtn", output);
            Assert.True(HostTests.Wait(host, () => PhalanxSys.Instance.GetCurPhalanxLevel() == 2), output.ToString());
            host.Run("click UIRoot/phalanx_ui_window/upgradeBtn1", output);
            Assert.Equal("[05d300]9/1", Label("UIRoot/phalanx_upgrade_ui_window/cost"));
            host.Run("click UIRoot/phalanx_upgrade_ui_window/upgradeBtn", output);
            // The formation window redraws on the raise's event: the slots' total level.
            Assert.True(HostTests.Wait(host, () => Label("UIRoot/phalanx_ui_window/title/num") == "4"), output.ToString());
            Assert.Equal("[05d300]8/1", Label("UIRoot/phalanx_upgrade_ui_window/cost"));
            for (int slot = 2; slot <= 3; slot++)
            {
                Thread.Sleep(400); // a second click on one button within 0.3 s is dropped as a double click
                host.Run("click UIRoot/phalanx_upgrade_ui_window/upgradeBtn", output);
                Assert.True(HostTests.Wait(host, () => PhalanxSys.Instance.GetPhalanxPos(slot).level == 2), output.ToString());
            }
            Assert.False(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.phalanx_upgrade_ui_window));
            Assert.Equal(6, PackSys.Instance.GetItemByID(600002).num);
            Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/phalanx_ui_window/upgradeBtn").activeSelf), output.ToString());
        });
    }

    // Refining the first beast of the constellation window spends a prestige and raises its level.
    [Fact]
    public void ConstellationRefineRaisesTheBeastsLevel()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.constellation_main_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/constellation_main_ui_window/scroll_view_grid/constellation_1", output);
            host.Frames(60);
            Assert.Equal(1, ConstellationSys.Instance.GetConstellationTotalLevel());
            host.Run("click UIRoot/constellation_main_ui_window/btn_once", output);
            Assert.True(HostTests.Wait(host, () => ConstellationSys.Instance.GetConstellationTotalLevel() == 2), output.ToString());
            Assert.Equal(9, PackSys.Instance.GetItemByID(100120).num);
            Assert.NotNull(HostSession.Find("UIRoot/constellation_main_ui_window/exp_tip_root/constellation_exp_tip(Clone)"));
        });
    }

    // Choosing owned clothes in the clothes window and wearing them shows them in the bottom frame; a strengthening
    // spends a clothes stone for the next level.
    [Fact]
    public void WearingClothesShowsThemWorn()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.clothes_main_ui_window, true, 0, \"\")", output);
            Assert.Equal("clothes 2101", Label("UIRoot/clothes_main_ui_window/bottom_frame/name"));
            host.Run("click UIRoot/clothes_main_ui_window/scroll_view_root/ItemParent/0_clothesShowItem", output);
            host.Run("click UIRoot/clothes_main_ui_window/btn_equip", output);
            Assert.True(HostTests.Wait(host, () => CClothesSys.Instance.getCurClothesItem().ID == 2103), output.ToString());
            Assert.Equal("clothes 2103", Label("UIRoot/clothes_main_ui_window/bottom_frame/name"));

            host.Run("click UIRoot/clothes_main_ui_window/btn_strong_index", output);
            // The third strengthening reads the fourth level's cost.
            for (int level = 2; level <= 4; level++)
            {
                host.Run("click UIRoot/clothes_main_ui_window/btn_strong", output);
                Assert.True(HostTests.Wait(host, () => Label("UIRoot/clothes_main_ui_window/bottom_frame/Label_lv") == "LV." + level && PackSys.Instance.GetItemByID(600003).num == 11 - level), output.ToString());
            }
        });
    }

    // Clothes 2103, owned and of the star-up kind (star 1), chosen, take a star from the star-up tab for a clothes stone;
    // their buffs then hold the buff of star-up row 2.
    [Fact]
    public void StarringUpClothes()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.clothes_main_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/clothes_main_ui_window/scroll_view_root/ItemParent/0_clothesShowItem", output);
            host.Run("click UIRoot/clothes_main_ui_window/btn_adv_index", output);
            Assert.Equal("[ffe1ad]clothes stone [05d300]10[ffe1ad]/1", Label("UIRoot/clothes_main_ui_window/adv_window/matRoot/mat1/num"));
            host.Run("click UIRoot/clothes_main_ui_window/btn_adv", output);
            Assert.True(HostTests.Wait(host, () => CClothesSys.Instance.GetClothesAdvLevelByID(2103) == 2), output.ToString());
            Assert.Equal("[ffe1ad]clothes stone [05d300]9[ffe1ad]/1", Label("UIRoot/clothes_main_ui_window/adv_window/matRoot/mat1/num"));
            SystemTests.Table("ResAvatarStarUpList", "{'ID':1,'addbuff':7001},{'ID':2,'addbuff':7002}");
            Assert.Contains(7002, CClothesSys.Instance.GetClothesAddBuffID(0, 2103));
        });
    }

    // Clothes 2105, owned but not active, are activated from the wear button: they join the activated ones.
    [Fact]
    public void ActivatingClothes()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.clothes_main_ui_window, true, 0, \"\")", output);
            Assert.False(CClothesSys.Instance.GetActivatedAvatarLs().Contains(2105));
            host.Run("click UIRoot/clothes_main_ui_window/scroll_view_root/ItemParent/" + CClothesSys.Instance.getClothesIdList().IndexOf(2105) + "_clothesShowItem", output);
            host.Run("click UIRoot/clothes_main_ui_window/btn_equip", output);
            Assert.True(HostTests.Wait(host, () => CClothesSys.Instance.GetActivatedAvatarLs().Contains(2105)), output.ToString());
        });
    }

    // The title window's active title is set from its tab: it is worn and its wear button goes; the hide button
    // hides the worn title (its tick shows). The second tab's title (level 25 reached) is activated: owned, its button goes.
    [Fact]
    public void SettingATitleWearsIt()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.title_main_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/title_main_ui_window/tab1", output);
            Assert.True(HostSession.Find("UIRoot/title_main_ui_window/actived_root/btn_equip").activeSelf);
            host.Run("click UIRoot/title_main_ui_window/actived_root/btn_equip", output);
            Assert.True(HostTests.Wait(host, () => CPlayerTitleSys.Instance.GetCurEquipTitle() != null && CPlayerTitleSys.Instance.GetCurEquipTitle().m_resData.ID == 1), output.ToString());
            Assert.False(HostSession.Find("UIRoot/title_main_ui_window/actived_root/btn_equip").activeSelf);

            Assert.False(HostSession.Find("UIRoot/title_main_ui_window/hide_select").activeSelf);
            host.Run("click UIRoot/title_main_ui_window/btn_hide", output);
            Assert.True(HostTests.Wait(host, () => CPlayerTitleSys.Instance.m_hideShowTitle), output.ToString());
            Assert.True(HostSession.Find("UIRoot/title_main_ui_window/hide_select").activeSelf);

            host.Run("click UIRoot/title_main_ui_window/tab2", output);
            Assert.True(HostSession.Find("UIRoot/title_main_ui_window/actived_root/btn_activate").activeSelf);
            host.Run("click UIRoot/title_main_ui_window/actived_root/btn_activate", output);
            Assert.True(HostTests.Wait(host, () => CPlayerTitleSys.Instance.GetTitleDataByID(2).m_isGet), output.ToString());
            Assert.False(HostSession.Find("UIRoot/title_main_ui_window/actived_root/btn_activate").activeSelf);
        });
    }

    // Card 101's gallery shows its first wake-up; card 102 (five stars) takes a wake-up step in its wake-up window, card 103 (woken, soul type 1) a soul step:
    // each spends its stone and the window shows the step's bonus as the current one; card 103's famous room lists
    // the role among those who woke it three times.
    [Fact]
    public void WakeUpAndSoulStepsShowTheirBonus()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:CCardSys_OpenCardSysWindow()", output);
            host.Run("click UIRoot/CardSys_ui_window/cardScrollView/ItemParent/101_cardSysItem", output);
            host.Run("click UIRoot/cardInfo_ui_window/btn_tujian", output);
            Assert.Equal("[ffffff]woken 1", Label("UIRoot/cardtujian_ui_window/cardName"));
            host.Run("click UIRoot/CardSys_ui_window/cardScrollView/ItemParent/102_cardSysItem", output);
            host.Run("click UIRoot/cardInfo_ui_window/btn_wakeup", output);
            host.Run("click UIRoot/cardwake_ui_window/btn_wake", output);
            Assert.True(HostTests.Wait(host, () => CCardSys.Instance.GetEnableCardByID(102).m_wakeUpInputTime == 1 && PackSys.Instance.GetItemByID(600006).num == 9), output.ToString());
            Assert.StartsWith("[ffe1ad][NO LABEL]2306101%", Label("UIRoot/cardwake_ui_window/left/attr_label/label0"));

            host.Run("click UIRoot/CardSys_ui_window/cardScrollView/ItemParent/103_cardSysItem", output);
            host.Run("click UIRoot/cardInfo_ui_window/btn_soul", output);
            Assert.Equal("1[NO LABEL]3234(0/10)", Label("UIRoot/lianhun_ui_window/right/jieduan1"));
            host.Run("click UIRoot/lianhun_ui_window/right/btn_soul", output);
            Assert.True(HostTests.Wait(host, () => CCardSys.Instance.GetEnableCardByID(103).m_soulTime == 1 && PackSys.Instance.GetItemByID(600007).num == 9), output.ToString());
            Assert.Equal("1[NO LABEL]3234(1/10)", Label("UIRoot/lianhun_ui_window/right/jieduan1"));

            host.Run("click UIRoot/cardInfo_ui_window/btn_mjt", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.cardmjt_ui_window)), output.ToString());
            Assert.Contains(CCardSys.Instance.GetCurShowFamoutCardRoom(3), t => t.name == CAccMgr.Instance.Name);
        });
    }

    // Card 105, woken three times with no soul type, opens the soul choice; the right side (type 2) is chosen and
    // its soul window follows.
    [Fact]
    public void ChoosingTheSoulOfAWokenCard()
    {
        InMainCity((host, output) =>
        {
            FromSoul(host, output, 105, "select_xianmo_ui_window/right", "select_xianmo_ui_window/btn");
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.lianhun_ui_window)), output.ToString());
            Assert.Equal(2, CCardSys.Instance.GetEnableCardByID(105).m_soulType);
            Assert.False(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.select_xianmo_ui_window));
        });
    }

    // Card 105's soul choice, opened from its card info and closed again and again: each time its card
    // camera and background camera draw layers of their own, as both windows give theirs back on close.
    [Fact]
    public void SoulChoiceReopenedKeepsItsCardAndBackgroundLayersApart()
    {
        InMainCity((host, output) =>
        {
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            System.Reflection.FieldInfo hero = typeof(HandleCardSoulChooseWindow).GetField("m_heroLayer", flags), bg = typeof(HandleCardSoulChooseWindow).GetField("m_uibgLayer", flags);
            for (int open = 1; open <= 6; open++)
            {
                host.Run("lua WrapSys.Instance:CCardSys_OpenCardSysWindow()", output);
                host.Run("click UIRoot/CardSys_ui_window/cardScrollView/ItemParent/105_cardSysItem", output);
                host.Run("click UIRoot/cardInfo_ui_window/btn_soul", output);
                WindowRoot win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.select_xianmo_ui_window);
                Assert.True(HostTests.Wait(host, () => (int)bg.GetValue(win) != -1), "open " + open + ": " + output);
                Assert.NotEqual((int)hero.GetValue(win), (int)bg.GetValue(win));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.select_xianmo_ui_window, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardInfo_ui_window, false);
            }
        });
    }

    // Card 103's soul (type 1) is turned to type 2 from its soul window's turn button; the card list reloads it so.
    [Fact]
    public void TransferringACardsSoul()
    {
        InMainCity((host, output) =>
        {
            FromSoul(host, output, 103, "lianhun_ui_window/btn_turn", "transfer_ui_window/btn");
            Assert.True(HostTests.Wait(host, () => !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.transfer_ui_window) && CCardSys.Instance.GetEnableCardByID(103).m_soulType == 2), output.ToString());
        });
    }

    // Card 103's soul window opened a second time, after closing it and the card info, shows the card's name again.
    [Fact]
    public void SoulWindowReopenedShowsItsCardName()
    {
        InMainCity((host, output) =>
        {
            for (int open = 1; open <= 2; open++)
            {
                host.Run("lua WrapSys.Instance:CCardSys_OpenCardSysWindow()", output);
                host.Run("click UIRoot/CardSys_ui_window/cardScrollView/ItemParent/103_cardSysItem", output);
                host.Run("click UIRoot/cardInfo_ui_window/btn_soul", output);
                Assert.True(HostTests.Wait(host, () => Label("UIRoot/lianhun_ui_window/center/cardName") == "[ffffff]soul 1"), "open " + open + ": " + output);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lianhun_ui_window, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardInfo_ui_window, false);
            }
        });
    }

    // The relation of cards 101 and 102, both owned, is made from its item: one star, one relation made.
    [Fact]
    public void MakingACardRelationGivesItsFirstStar()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.fujiang_bro_ui_window, true, 0, \"\")", output);
            Assert.Equal("[f6b202]0/1", Label("UIRoot/fujiang_bro_ui_window/txt_left_title_name/txt_num"));
            host.Run("click UIRoot/fujiang_bro_ui_window/scroll_view_root/ItemParent/fujiang_brother_item0/btn_active", output);
            Assert.True(HostTests.Wait(host, () => Label("UIRoot/fujiang_bro_ui_window/scroll_view_root/ItemParent/fujiang_brother_item0/star_root/txt_star_level") == "s"), output.ToString());
            Assert.Equal("[f6b202]1/1", Label("UIRoot/fujiang_bro_ui_window/txt_left_title_name/txt_num"));
        });
    }

    // The role screen's weapon-look tab lists the blade's two owned looks; wearing the chosen one shows it worn, and
    // taking it off shows none worn.
    [Fact]
    public void WearingAWeaponLookShowsItWorn()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/role_base_ui_window/tab/step6", output);
            Assert.Equal("[NO LABEL]2509", Label("UIRoot/huanhua_main_ui_window/common_window/Label"));
            host.Run("click UIRoot/huanhua_main_ui_window/right/btn_huanhua", output);
            Assert.True(HostTests.Wait(host, () => WeaponAvatarSys.Instance.GetWearIdByType(1) == 1002), output.ToString());
            Assert.Equal("1002", Label("UIRoot/huanhua_main_ui_window/common_window/Label"));
            Assert.True(HostSession.Find("UIRoot/huanhua_main_ui_window/scroll/waItem_0/weared").activeSelf);
            host.Run("click UIRoot/huanhua_main_ui_window/right/btn_unload", output);
            Assert.True(HostTests.Wait(host, () => WeaponAvatarSys.Instance.GetWearIdByType(1) == 0
                && Label("UIRoot/huanhua_main_ui_window/common_window/Label") == "[NO LABEL]2509"), output.ToString());
        });
    }

    // The blade's card opens the second skill screen on its chosen skill; a level-up spends a point and 100 gold
    // and shows the next level.
    [Fact]
    public void SkillLevelUpShowsTheNextLevel()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.first_skill_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/first_skill_ui_window/scroll_view_root/ItemParent/weapon_card(Clone)", output);
            Assert.Equal("[ffe1ad] [f6b202]Lv.1", Label("UIRoot/second_skill_ui_window/bg_title/label_title"));
            host.Run("click UIRoot/second_skill_ui_window/levelup_btn", output);
            Assert.True(HostTests.Wait(host, () => Label("UIRoot/second_skill_ui_window/bg_title/label_title") == "[ffe1ad] [f6b202]Lv.2" && PackSys.Instance.GetMoney() == 49900
                && Label("UIRoot/second_skill_ui_window/right_root/btn_root/remain_point_value").StartsWith("[711505]9/20(")), output.ToString());
        });
    }

    // After its level-up to Lv.2 (the advance's lock level) the blade's chosen skill advances: a point, 100 gold and a
    // stone spent, the advance shown; then a point is bought below the VIP cap of 20, for 20 diamonds.
    [Fact]
    public void SkillAdvanceAndBuyingAPoint()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.first_skill_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/first_skill_ui_window/scroll_view_root/ItemParent/weapon_card(Clone)", output);
            host.Run("click UIRoot/second_skill_ui_window/levelup_btn", output);
            Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/second_skill_ui_window/right_root/normal/advup_root").activeSelf), output.ToString());
            host.Run("click UIRoot/second_skill_ui_window/advup_btn", output);
            Assert.True(HostTests.Wait(host, () => PSkillSys.Instance.GetSkillById(910003).m_adv == 1 && PackSys.Instance.GetItemByID(600001).num == 4
                && PSkillSys.Instance.m_remainSkillPoint == 8), output.ToString());

            host.Run("click UIRoot/second_skill_ui_window/add_point_btn", output);
            host.Run("click UIRoot/error_ui_window/okbtn", output);
            Assert.True(HostTests.Wait(host, () => PSkillSys.Instance.m_buyTimes == 1), output.ToString());
            Assert.StartsWith("[711505]9/20(", Label("UIRoot/second_skill_ui_window/right_root/btn_root/remain_point_value"));
            Assert.Equal(1980, PackSys.Instance.GetDiamond());
        });
    }

    // A role with no diamonds (the stand-in's plain start) is refused a point: the resource guide opens with each
    // resource's ways (ResCurrencyguideList type 2); the diamonds' way, recharge, opens the charge page (GoAhead).
    [Fact]
    public void PointRefusedForDiamondsOpensTheResourceGuide()
    {
        Replies.ReadSettings(null);
        HostTests.InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.first_skill_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/first_skill_ui_window/scroll_view_root/ItemParent/weapon_card(Clone)", output);
            host.Run("click UIRoot/second_skill_ui_window/add_point_btn", output);
            host.Run("click UIRoot/error_ui_window/okbtn", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.ResourceGuide_ui_window)), output.ToString());
            host.Run("click UIRoot/ResourceGuide_ui_window/left/BtnScrollView/ItemParent/1_resource_btn", output);
            Assert.Equal("2", Label("UIRoot/ResourceGuide_ui_window/right/ItemScrollView/ItemParent/0_strongitem/tittle"));
            host.Run("click UIRoot/ResourceGuide_ui_window/right/ItemScrollView/ItemParent/0_strongitem/itembtn", output);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.charge__ui_window)), output.ToString());
        });
    }

    // The role screen's wings tab strengthens the wings: a feather gives a level's experience, one more star.
    [Fact]
    public void StrengtheningTheWingsRaisesTheirLevel()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/role_base_ui_window/tab/step3", output);
            Assert.Equal("fs", Label("UIRoot/swings_main_ui_window/detail_window/star_num"));
            host.Run("click UIRoot/swings_main_ui_window/btn_strong", output);
            Assert.True(HostTests.Wait(host, () => CClothesSys.Instance.m_curWearWingID.level == 2 && PackSys.Instance.GetItemByID(600004).num == 9), output.ToString());
            Assert.Equal("fsfs", Label("UIRoot/swings_main_ui_window/detail_window/star_num"));
        });
    }

    // The wings' sign tab engraves the bag's sign into the first hole from its tips and takes it off again with the
    // remove-all button, the sign bag's cell going and coming back at once (the bag's pushes); the bond window lists
    // the bond of the sign's relation (cards 101 and 102).
    [Fact]
    public void EngravingAndRemovingAWingSign()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/role_base_ui_window/tab/step3", output);
            host.Run("click UIRoot/swings_main_ui_window/btn_type_sign", output);
            UnityEngine.GameObject cell = HostSession.Find("UIRoot/swings_main_ui_window/bag_scroll_view_root/bagItem_0");
            host.Run("click UIRoot/swings_main_ui_window/bag_scroll_view_root/bagItem_0", output);
            host.Run("click UIRoot/equip_tips_ui_window/equipbtn", output);
            UnityEngine.GameObject hole = HostSession.Find("UIRoot/swings_main_ui_window/sign_window/wingSignRoot/equip_1/item_root");
            Assert.True(HostTests.Wait(host, () => hole.activeSelf && !cell.activeSelf && CWingSignSys.Instance.m_dataManager.m_bagDic.Count == 0), output.ToString());
            host.Run("click UIRoot/swings_main_ui_window/btn_xiexia", output);
            Assert.True(HostTests.Wait(host, () => !hole.activeSelf && cell.activeSelf && CWingSignSys.Instance.m_dataManager.m_bagDic.Count == 1), output.ToString());

            host.Run("click UIRoot/swings_main_ui_window/btn_jiban", output);
            Assert.Equal("bond 1", Label("UIRoot/jiban_ui_window/ScorllViewRoot/ItemParent/heroJiabanItem(Clone)/TitleLable"));
        });
    }

    // The formation's card choice (the tag match's card window) sets cards 101 and 102 in its two slots.
    [Fact]
    public void SettingCardsInTheFormation()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.phalanx_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/phalanx_ui_window/btn2", output);
            host.Run("click UIRoot/chelunzhan_sec_ui_window/state1ScrollView/ItemParent/101_cardSelectItem", output);
            host.Run("click UIRoot/chelunzhan_sec_ui_window/state1ScrollView/ItemParent/102_cardSelectItem", output);
            host.Run("click UIRoot/chelunzhan_sec_ui_window/btn_one_set", output);
            // The formation window redraws on the card change's event.
            Assert.True(HostTests.Wait(host, () => Label("UIRoot/phalanx_ui_window/item2/fujiang/star") == "*****"), output.ToString());
            Assert.False(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chelunzhan_sec_ui_window));
            Assert.Equal(101, PhalanxSys.Instance.GetPhalanxPos(1).card.id);
            Assert.Equal(102, PhalanxSys.Instance.GetPhalanxPos(2).card.id);
        });
    }

    // The formation's one-key set (btn1) fills both slots with the strongest owned cards (PHALANX_SET_CARD).
    [Fact]
    public void FormationOneKeySetFillsTheSlotsWithTheStrongestCards()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.phalanx_ui_window, true, 0, \"\")", output);
            host.Run("click UIRoot/phalanx_ui_window/btn1", output);
            int[] best = CCardSys.Instance.GetEnableCardList(0, true).Take(2).Select(c => c.m_id).ToArray();
            Func<int, int> slot = pos => PhalanxSys.Instance.GetPhalanxPos(pos).card == null ? 0 : PhalanxSys.Instance.GetPhalanxPos(pos).card.id;
            Assert.True(HostTests.Wait(host, () => slot(1) == best[0] && slot(2) == best[1]), output.ToString());
        });
    }

    // Choosing card 102 for the dungeon's fight team puts it in the first place and keeps the team.
    [Fact]
    public void ChosenCardJoinsTheFightTeam()
    {
        InMainCity((host, output) =>
        {
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 1, \"\")", output);
            host.Run("click UIRoot/cardSelect_ui_window/state0ScrollView/ItemParent/102_cardSelectItem", output);
            Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/cardSelect_ui_window/selectHeroRoot/0Hero/selectRoot").activeSelf), output.ToString());
            Assert.Equal(new[] { 102 }, CCardSys.Instance.m_cardTeamList[(int)CCardSys.CardTeamType.ECTT_Fuben]);
            Assert.True(HostSession.Find("UIRoot/cardSelect_ui_window/state0ScrollView/ItemParent/102_cardSelectItem/select_blk").activeSelf);
        });
    }
}
