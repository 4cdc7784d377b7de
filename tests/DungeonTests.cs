using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The dungeon from the main city: a chapter's level chosen, its stamina spent by PWORLD_START, its
// battle entered from the level's map file and won by the auto fight, PWORLD_FINISH's level end, and
// back in the main city the next level open; the sweep, the pause's quit, the fight again, the
// chapter's star box, a fall with its revive and the lose window, and a hurt win's stars.
public class DungeonTests
{
    static TortaDorWindowMgr Mgr
    {
        get { return TortaDorWindowMgr.Instance; }
    }

    // The chapter window from the main city, then level N's window.
    static void OpenLevel(HostSession host, StringWriter output, int level)
    {
        host.Run("click mainCity3D_ui_window/fubenRoot/fubenBtn", output);
        Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_ui_window)), output.ToString());
        host.Frames(5);
        host.Run("click UIRoot/fuben_ui_window/scroll_view_root/FuBenItem1/Level" + level + "/btn", output);
        Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_level_ui_window)), output.ToString());
        Thread.Sleep(400);
    }

    // Level N's fight entered with empty card places, standing by before its door.
    static void EnterLevel(HostSession host, StringWriter output, int level)
    {
        OpenLevel(host, output, level);
        host.Run("click UIRoot/fuben_level_ui_window/btn_level_up", output);
        Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.cardSelect_ui_window)), output.ToString());
        host.Run("click UIRoot/cardSelect_ui_window/btn_fight", output);
        Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.error_ui_window)), output.ToString());
        host.Run("click UIRoot/error_ui_window/nobtn", output);
        Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.GameState
            && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy), output.ToString());
    }

    // The auto fight (on from an earlier level, or switched on) to the won level's end (its exp
    // shown), then the exit back to the main city.
    static void WinAndExit(HostSession host, StringWriter output)
    {
        AutoFight(host, output);
        Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.LevelEnd_ui_window)
            && HostSession.Find("UIRoot/LevelEnd_ui_window/Gain_exp/txt_exp_value").GetComponent<UILabel>().text == "100"), output.ToString());
        host.Run("click UIRoot/LevelEnd_ui_window/Exit_btn", output);
        BackInCity(host, output);
    }

    // The auto fight switched on, unless it is still on from an earlier level.
    static void AutoFight(HostSession host, StringWriter output)
    {
        if (AutoAttackSys.instance.m_currentAAT == AutoAttackSys.AutoAttackType.AAT_None) host.Run("click UIRoot/play_ui_window/Autobtn", output);
    }

    // The auto fight walks through the door, which wakes the wave, and is switched off there.
    static void WakeWaveWithoutAutoFight(HostSession host, StringWriter output)
    {
        AutoFight(host, output);
        Assert.True(HostTests.Wait(host, () => GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal), output.ToString());
        Thread.Sleep(400);
        host.Run("click UIRoot/play_ui_window/Autobtn", output);
    }

    static void BackInCity(HostSession host, StringWriter output)
    {
        Assert.True(HostTests.Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState), output.ToString());
    }

    static int Diamonds()
    {
        return PackSys.Instance.GetItemByID(100030).num;
    }

    [Fact]
    public void LevelOneOfChapterOneIsWonByAutoFightAndOpensLevelTwo()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            EnterLevel(host, output, 1);
            Assert.Equal(10101, CFuBenSys.Instance.getCurFightLevelId());
            Assert.False(CFuBenSys.Instance.checkLevelCanFightByLevelId(10102));
            Assert.Equal(94, PhysicalPower.CreateInstance().getPhysical());
            Assert.Equal(GameType.TYPE_FuBen, GameState.GetGameType());
            Assert.True(Mgr.CheckWindowOpen(TortaDorWindowEnum.play_ui_window));
            Assert.Equal(3, GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster));
            Vector3 start = GameTargetManager.CreateInstance().GetPlayer().transform.position;

            // The hero walks through the pass's door (which wakes the wave), kills the two
            // monsters and their chief, and the victory sends PWORLD_FINISH.
            AutoFight(host, output);
            Assert.True(HostTests.Wait(host, () => GameState.GetLevelStateType() != GameState.ELevelStateType.Level_MonsterStandBy), output.ToString());
            Assert.True(GameTargetManager.CreateInstance().GetPlayer().transform.position.z > start.z + 2f);
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.LevelEnd_ui_window)
                && HostSession.Find("UIRoot/LevelEnd_ui_window/3star").activeSelf), output.ToString());
            Assert.Equal(GameState.ELevelStateType.Level_Complete, GameState.GetLevelStateType());
            Assert.Equal(0, GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster));
            Assert.True(HostTests.Wait(host, () => HostSession.Find("UIRoot/LevelEnd_ui_window/Gain_exp/txt_exp_value").GetComponent<UILabel>().text == "100"), output.ToString());

            host.Run("click UIRoot/LevelEnd_ui_window/Exit_btn", output);
            BackInCity(host, output);
            Assert.True(CFuBenSys.Instance.getLevelDataById(10101).m_isOpen);
            Assert.True(CFuBenSys.Instance.checkLevelCanFightByLevelId(10102));
            Assert.Equal(94, PhysicalPower.CreateInstance().getPhysical());
        });
    }

    // The level-up scan of the normal map while the sura difficulty (4, which stage 1-1 has not) is the
    // selected one: the scan's stage is checked at the difficulty it matched, fightable, so nothing is queued.
    [Fact]
    public void TheLevelUpScanChecksItsStageAtTheDifficultyItMatched()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            CFuBenSys.Instance.setSelectedFBType(1);
            CFuBenSys.Instance.setSelectDiffcult(4);
            CFuBenSys.Instance.addOpenLockAnimaChapterStageByLevelUp();
            Assert.Empty(CFuBenSys.Instance.getOpenLockAnimalChapterStageList());
        });
    }

    [Fact]
    public void SweepingAWonLevelTakesATicketAndItsStamina()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            EnterLevel(host, output, 1);
            WinAndExit(host, output);
            OpenLevel(host, output, 1);
            int tickets = PackSys.Instance.GetItemByID(100080).num;
            host.Run("click UIRoot/fuben_level_ui_window/btn_saodang", output);
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_saodang_ui_window)
                && PhysicalPower.CreateInstance().getPhysical() == 88), output.ToString());
            // The ticket goes and the level's drop (a ticket) comes.
            Assert.Equal(tickets, PackSys.Instance.GetItemByID(100080).num);
        });
    }

    [Fact]
    public void PausingALevelAndQuittingGoesBackToTheCityUncleared()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            EnterLevel(host, output, 1);
            host.Run("click UIRoot/play_ui_window/pauseBtn", output);
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.pause_ui_window)), output.ToString());
            host.Run("click UIRoot/pause_ui_window/ExitButton", output);
            BackInCity(host, output);
            Assert.False(CFuBenSys.Instance.checkLevelCanFightByLevelId(10102));
            Assert.Equal(94, PhysicalPower.CreateInstance().getPhysical());
        });
    }

    [Fact]
    public void AgainFromTheLevelEndFightsTheLevelAnewForItsStamina()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            EnterLevel(host, output, 1);
            AutoFight(host, output);
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.LevelEnd_ui_window)
                && HostSession.Find("UIRoot/LevelEnd_ui_window/btn_below").activeSelf), output.ToString());
            host.Run("click UIRoot/LevelEnd_ui_window/Again_btn", output);
            Assert.True(HostTests.Wait(host, () => PhysicalPower.CreateInstance().getPhysical() == 88
                && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy), output.ToString());
            Assert.Equal(3, GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster));
        });
    }

    // The first box asks every level of chapter 1 won with its three stars.
    [Fact]
    public void TheChaptersFirstStarBoxOpensOnceItsLevelsHaveAllTheirStars()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            for (int level = 1; level <= 3; level++)
            {
                EnterLevel(host, output, level);
                WinAndExit(host, output);
            }
            host.Run("click mainCity3D_ui_window/fubenRoot/fubenBtn", output);
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_ui_window)), output.ToString());
            host.Run("click UIRoot/fuben_ui_window/icon_box1", output);
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.wancheng_ui_window)), output.ToString());
            // 2: taken.
            Assert.Equal(2, CFuBenSys.Instance.getChapterDataById(1).m_starCanreward[0]);
        });
    }

    // Level 1's bandits (1003) fell a hero who does not fight back: the defeat's window revives for 20
    // diamonds, then 40; the third fall has no revive left and its lose window goes back to the city.
    [Fact]
    public void AFallRevivesForTwentyThenFortyDiamondsAndTheThirdLoses()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            EnterLevel(host, output, 1);
            WakeWaveWithoutAutoFight(host, output);
            int diamonds = Diamonds();
            foreach (int cost in new[] { 20, 40 })
            {
                Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.LevelEnd_ui_window)
                    && HostSession.Find("UIRoot/LevelEnd_ui_window/btn_revive").activeSelf), output.ToString());
                Assert.Equal(GameState.ELevelStateType.Level_PlayerDie, GameState.GetLevelStateType());
                host.Run("click UIRoot/LevelEnd_ui_window/Resurrection_btn", output);
                diamonds -= cost;
                Assert.True(HostTests.Wait(host, () => GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal), output.ToString());
                Assert.Equal(diamonds, Diamonds());
            }
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.lose_ui_window)), output.ToString());
            host.Run("click UIRoot/lose_ui_window/btn_return", output);
            BackInCity(host, output);
            Assert.False(CFuBenSys.Instance.checkLevelCanFightByLevelId(10102));
        });
    }

    // A fall given up (the level end's GiveUp_btn) goes back to the main city: no diamonds taken, the level uncleared.
    [Fact]
    public void AFallGivenUpGoesBackToTheCityUncleared()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            EnterLevel(host, output, 1);
            WakeWaveWithoutAutoFight(host, output);
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.LevelEnd_ui_window)
                && HostSession.Find("UIRoot/LevelEnd_ui_window/btn_revive").activeSelf), output.ToString());
            host.Run("click UIRoot/LevelEnd_ui_window/GiveUp_btn", output);
            BackInCity(host, output);
            Assert.False(CFuBenSys.Instance.checkLevelCanFightByLevelId(10102));
            Assert.Equal(2000, Diamonds());
        });
    }

    // A win with the hero under half its life misses the level's first star (hp 50). The level's
    // timers run on the clock: its frames go at the host's pace, as a player's do.
    [Fact]
    public void AHurtWinShowsTwoStars()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            host.RealTime = true;
            EnterLevel(host, output, 1);
            WakeWaveWithoutAutoFight(host, output);
            PlayerData hero = CPlayer.GetSelf();
            Assert.True(HostTests.Wait(host, () => hero.m_currentHP < hero.m_maxHP.m_totalValue / 2), output.ToString());
            AutoFight(host, output);
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.LevelEnd_ui_window)
                && HostSession.Find("UIRoot/LevelEnd_ui_window/2star").activeSelf), output.ToString());
            Assert.False(HostSession.Find("UIRoot/LevelEnd_ui_window/3star").activeSelf);
        });
    }

    // The won level's sweep ten with 6 tickets: the notice (notice_tips_ui_window, FuBenSaoDangSecWindow)
    // asks for the 4 runs no ticket covers, and its yes sends PWORLD_SWEEP, which takes the tickets, 40
    // diamonds (ResConstantList 10024 each) and 60 stamina; the sweep's window lists the runs.
    [Fact]
    public void SweepTenWithTooFewTicketsTakesDiamondsForTheRest()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            EnterLevel(host, output, 1);
            WinAndExit(host, output);
            OpenLevel(host, output, 1);
            Assert.Equal(6, PackSys.Instance.GetItemByID(100080).num);
            host.Run("click UIRoot/fuben_level_ui_window/btn_saodang_ten", output);
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.notice_tips_ui_window)), output.ToString());
            Thread.Sleep(400);
            host.Run("click UIRoot/notice_tips_ui_window/YesBtn", output);
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_saodang_ui_window)), output.ToString());
            Assert.Equal(1960, Diamonds());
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
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.fuben_ui_window)), output.ToString());
            Thread.Sleep(400);
            host.Run("click UIRoot/fuben_ui_window/icon_box1", output);
            Assert.True(Mgr.CheckWindowOpen(TortaDorWindowEnum.tips_fuben_ui_window));
            Assert.Equal("gold×100", HostSession.Find("UIRoot/tips_fuben_ui_window/item_root/tips_fuben_item0/label2").GetComponent<UILabel>().text);
        });
    }

    // With the fan (809002, weapon set 2) as main weapon, the auto fight strikes with the fan's combo
    // (ResComBoList's row of NeedWeapon 2, its skill 2001) and wins the level with its three stars.
    [Fact]
    public void LevelOneIsWonWithTheFanAsMainWeapon()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            EquipmentTests.Wear(host, output, 809002, "equip1btn", EquipPos.MainWeapon);
            host.Run("lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, false, 0, \"\")", output);
            EnterLevel(host, output, 1);
            Assert.Equal(2, EquipSys.Instance.GetCurMainWeaponSet());
            AutoFight(host, output);
            // victory_window: a fall's level end has it too, hidden.
            Assert.True(HostTests.Wait(host, () => Mgr.CheckWindowOpen(TortaDorWindowEnum.LevelEnd_ui_window)
                && HostSession.Find("UIRoot/LevelEnd_ui_window/victory_window").activeSelf
                && HostSession.Find("UIRoot/LevelEnd_ui_window/3star").activeSelf), output.ToString());
        });
    }
}
