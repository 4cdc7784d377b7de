/*
 * Exposes the EnumConstants enum to Lua scripts. A static array pairs each Lua-visible name with
 * an enum member. Register passes that array to LuaScriptMgr under the library name EnumConstants,
 * then adds an IntToEnum function under the same name. IntToEnum runs the other way, turning a Lua
 * number back into an EnumConstants value. Register must be called with a live Lua state before
 * scripts can use any of this; the array is built by the static field initializer, so it is ready
 * by the time Register first reads it.
 */
using System;
using LuaInterface;

/// <summary>
/// Has no instance state; every member is static, so the class is used only through Register and
/// the callback that Register installs.
/// </summary>
public class EnumConstantsWrap {
    /// <summary>
    /// Each entry maps the string Lua code will use to an EnumConstants member; the string, not the
    /// C# identifier, is the name scripts see. Renaming a C# member means editing its reference
    /// here, while the Lua name stays whatever string is given. The strings match the member names
    /// exactly, including their spellings, so scripts must spell them the same way. A member left
    /// out of this array gets no Lua name, though IntToEnum can still produce it from its number.
    /// </summary>
    private static LuaEnum[] enums = {
		new LuaEnum("EC_GoldLotteryFreeNums", EnumConstants.EC_GoldLotteryFreeNums),
		new LuaEnum("EC_GoldLotteryCD", EnumConstants.EC_GoldLotteryCD),
		new LuaEnum("EC_GoldDrawTenSaleOff", EnumConstants.EC_GoldDrawTenSaleOff),
		new LuaEnum("EC_DiamondLotteryCD", EnumConstants.EC_DiamondLotteryCD),
		new LuaEnum("EC_DiamondTenSaleOff", EnumConstants.EC_DiamondTenSaleOff),
		new LuaEnum("EC_DrawCardInitRate", EnumConstants.EC_DrawCardInitRate),
		new LuaEnum("EC_DrawCardAddRate", EnumConstants.EC_DrawCardAddRate),
		new LuaEnum("EC_LotteryCardRateLow", EnumConstants.EC_LotteryCardRateLow),
		new LuaEnum("EC_LotteryCardRateHigh", EnumConstants.EC_LotteryCardRateHigh),
		new LuaEnum("EC_LotteryGoldPrice", EnumConstants.EC_LotteryGoldPrice),
		new LuaEnum("EC_LotteryDiamondPrice", EnumConstants.EC_LotteryDiamondPrice),
		new LuaEnum("EC_PlotProtectTime", EnumConstants.EC_PlotProtectTime),
		new LuaEnum("EC_GuideProtectTime", EnumConstants.EC_GuideProtectTime),
		new LuaEnum("EC_LotterySoulBoxPrice", EnumConstants.EC_LotterySoulBoxPrice),
		new LuaEnum("EC_OpenSoulBoxVIPLv", EnumConstants.EC_OpenSoulBoxVIPLv),
		new LuaEnum("EC_KnifeChargeMinDis", EnumConstants.EC_KnifeChargeMinDis),
		new LuaEnum("EC_KnifeChargeMaxDis", EnumConstants.EC_KnifeChargeMaxDis),
		new LuaEnum("EC_FanAttackDis", EnumConstants.EC_FanAttackDis),
		new LuaEnum("EC_DoubleKnifeMinDis", EnumConstants.EC_DoubleKnifeMinDis),
		new LuaEnum("EC_DoubleKnifeMaxDis", EnumConstants.EC_DoubleKnifeMaxDis),
		new LuaEnum("EC_ArcherMaxAttDis", EnumConstants.EC_ArcherMaxAttDis),
		new LuaEnum("EC_ChargeTimeCoef", EnumConstants.EC_ChargeTimeCoef),
		new LuaEnum("EC_GloveChargeMinDis", EnumConstants.EC_GloveChargeMinDis),
		new LuaEnum("EC_GloveChargeMaxDis", EnumConstants.EC_GloveChargeMaxDis),
		new LuaEnum("EC_ChatWorldFreeTime", EnumConstants.EC_ChatWorldFreeTime),
		new LuaEnum("EC_ChatWorldCost", EnumConstants.EC_ChatWorldCost),
		new LuaEnum("EC_ChatWorldTimeVal", EnumConstants.EC_ChatWorldTimeVal),
		new LuaEnum("EC_StoreLv1", EnumConstants.EC_StoreLv1),
		new LuaEnum("EC_StoreLv2", EnumConstants.EC_StoreLv2),
		new LuaEnum("EC_StoreLv3", EnumConstants.EC_StoreLv3),
		new LuaEnum("EC_StoreLv4", EnumConstants.EC_StoreLv4),
		new LuaEnum("EC_StoreArena", EnumConstants.EC_StoreArena),
		new LuaEnum("EC_StoreException", EnumConstants.EC_StoreException),
		new LuaEnum("EC_CardCreatureLifeTime", EnumConstants.EC_CardCreatureLifeTime),
		new LuaEnum("EC_CardCreatureFollowDis", EnumConstants.EC_CardCreatureFollowDis),
		new LuaEnum("EC_CardOpenTeamCount1Lv", EnumConstants.EC_CardOpenTeamCount1Lv),
		new LuaEnum("EC_CardOpenTeamCount2Lv", EnumConstants.EC_CardOpenTeamCount2Lv),
		new LuaEnum("EC_CardOpenTeamCount3Lv", EnumConstants.EC_CardOpenTeamCount3Lv),
		new LuaEnum("EC_CardOpenTeamCount4Lv", EnumConstants.EC_CardOpenTeamCount4Lv),
		new LuaEnum("EC_CardOpenTeamCount5Lv", EnumConstants.EC_CardOpenTeamCount5Lv),
		new LuaEnum("EC_CardAttackCoef", EnumConstants.EC_CardAttackCoef),
		new LuaEnum("EC_CardAttackCoef2", EnumConstants.EC_CardAttackCoef2),
		new LuaEnum("EC_CardShowTimeInPvP", EnumConstants.EC_CardShowTimeInPvP),
		new LuaEnum("EC_FuBenTimeChangColorValue", EnumConstants.EC_FuBenTimeChangColorValue),
		new LuaEnum("EG_ArrowDiatance", EnumConstants.EG_ArrowDiatance),
		new LuaEnum("EG_CardRandomVideoRate", EnumConstants.EG_CardRandomVideoRate),
		new LuaEnum("EC_CoinID", EnumConstants.EC_CoinID),
		new LuaEnum("EC_TiliID", EnumConstants.EC_TiliID),
		new LuaEnum("EC_DiamondID", EnumConstants.EC_DiamondID),
		new LuaEnum("EC_EXPID", EnumConstants.EC_EXPID),
		new LuaEnum("EC_VIPPointsID", EnumConstants.EC_VIPPointsID),
		new LuaEnum("EC_ArenaCoinID", EnumConstants.EC_ArenaCoinID),
		new LuaEnum("EC_ExpeditionCoinID", EnumConstants.EC_ExpeditionCoinID),
		new LuaEnum("EC_GuildMedalID", EnumConstants.EC_GuildMedalID),
		new LuaEnum("EC_RoleBasicCombatVaule", EnumConstants.EC_RoleBasicCombatVaule),
		new LuaEnum("EC_RoleEveryLvAddCombat", EnumConstants.EC_RoleEveryLvAddCombat),
		new LuaEnum("EC_RoleEveryCardLvAddCombat", EnumConstants.EC_RoleEveryCardLvAddCombat),
		new LuaEnum("EC_RoleEveryCardStarLvAddCombat", EnumConstants.EC_RoleEveryCardStarLvAddCombat),
		new LuaEnum("EC_RoleMaxLv", EnumConstants.EC_RoleMaxLv),
		new LuaEnum("EC_RoleAttackCoef1", EnumConstants.EC_RoleAttackCoef1),
		new LuaEnum("EC_RoleAttackCoef2", EnumConstants.EC_RoleAttackCoef2),
		new LuaEnum("ET_RoleHitCoef", EnumConstants.ET_RoleHitCoef),
		new LuaEnum("ET_ScoreGradeC", EnumConstants.ET_ScoreGradeC),
		new LuaEnum("ET_ScoreGradeB", EnumConstants.ET_ScoreGradeB),
		new LuaEnum("ET_ScoreGradeA", EnumConstants.ET_ScoreGradeA),
		new LuaEnum("ET_ScoreGradeS", EnumConstants.ET_ScoreGradeS),
		new LuaEnum("EC_PlayerMonsterHPRatio", EnumConstants.EC_PlayerMonsterHPRatio),
		new LuaEnum("EC_PlayerMonsterAttRatio", EnumConstants.EC_PlayerMonsterAttRatio),
		new LuaEnum("EC_ActivityGoldCustomRatio", EnumConstants.EC_ActivityGoldCustomRatio),
		new LuaEnum("EC_ActivityGoldAdvanceRatio", EnumConstants.EC_ActivityGoldAdvanceRatio),
		new LuaEnum("EC_ActivityGoldBossRatio", EnumConstants.EC_ActivityGoldBossRatio),
		new LuaEnum("EC_ActivityGoldMonsterDisappear", EnumConstants.EC_ActivityGoldMonsterDisappear),
		new LuaEnum("EC_ActivityGoldMonsterCustomDropNum", EnumConstants.EC_ActivityGoldMonsterCustomDropNum),
		new LuaEnum("EC_ActivityGoldMonsterAdvanceDropNum", EnumConstants.EC_ActivityGoldMonsterAdvanceDropNum),
		new LuaEnum("EC_ActivityGoldMonsterSuraDropNum", EnumConstants.EC_ActivityGoldMonsterSuraDropNum),
		new LuaEnum("EC_ExpedtionMonsetLv", EnumConstants.EC_ExpedtionMonsetLv),
		new LuaEnum("EC_ExpedtionMonsterDiff", EnumConstants.EC_ExpedtionMonsterDiff),
		new LuaEnum("EC_HideMonsterLifeTime", EnumConstants.EC_HideMonsterLifeTime),
		new LuaEnum("EC_PvpHeroColliderScale", EnumConstants.EC_PvpHeroColliderScale),
		new LuaEnum("EC_ChargeSkillMinDamagePercent", EnumConstants.EC_ChargeSkillMinDamagePercent),
		new LuaEnum("EC_MonsterRageRate", EnumConstants.EC_MonsterRageRate),
		new LuaEnum("EC_MonsterRageAttAdv", EnumConstants.EC_MonsterRageAttAdv),
		new LuaEnum("EC_JingYinRageRate", EnumConstants.EC_JingYinRageRate),
		new LuaEnum("EC_JingYinRageAttAdv", EnumConstants.EC_JingYinRageAttAdv),
		new LuaEnum("EC_BossRageRate", EnumConstants.EC_BossRageRate),
		new LuaEnum("EC_BossRageAttAdv1", EnumConstants.EC_BossRageAttAdv1),
		new LuaEnum("EC_BossRageAttAdv2", EnumConstants.EC_BossRageAttAdv2),
		new LuaEnum("EC_MonsterinvincibleTime", EnumConstants.EC_MonsterinvincibleTime),
		new LuaEnum("EC_PABodyValueRecoveryTime", EnumConstants.EC_PABodyValueRecoveryTime),
		new LuaEnum("EC_MaxRageValue", EnumConstants.EC_MaxRageValue),
		new LuaEnum("EC_MinSingleAttRageValue", EnumConstants.EC_MinSingleAttRageValue),
		new LuaEnum("EC_MAXSingleAttRageValue", EnumConstants.EC_MAXSingleAttRageValue),
		new LuaEnum("EC_QteExtraRageValue", EnumConstants.EC_QteExtraRageValue),
		new LuaEnum("EC_QteTrggerRate", EnumConstants.EC_QteTrggerRate),
		new LuaEnum("EC_PABodyValueRecovery", EnumConstants.EC_PABodyValueRecovery),
		new LuaEnum("EC_PVPHpMultiple", EnumConstants.EC_PVPHpMultiple),
		new LuaEnum("EC_PowerSupressNum", EnumConstants.EC_PowerSupressNum),
		new LuaEnum("EC_PowerSupressLow", EnumConstants.EC_PowerSupressLow),
		new LuaEnum("EC_PowerSupressHigh", EnumConstants.EC_PowerSupressHigh),
		new LuaEnum("EC_PowerStartRatio", EnumConstants.EC_PowerStartRatio),
		new LuaEnum("EC_PowerAttRatio", EnumConstants.EC_PowerAttRatio),
		new LuaEnum("EC_PauseOpebLv", EnumConstants.EC_PauseOpebLv),
		new LuaEnum("EC_QTEOpenLevel", EnumConstants.EC_QTEOpenLevel),
		new LuaEnum("EC_GuildRecruitInterval", EnumConstants.EC_GuildRecruitInterval),
		new LuaEnum("EC_CreateGuildGold", EnumConstants.EC_CreateGuildGold),
		new LuaEnum("EC_CreateGuildDiamond", EnumConstants.EC_CreateGuildDiamond),
		new LuaEnum("EC_GuildNameLength", EnumConstants.EC_GuildNameLength),
		new LuaEnum("EC_GuildAnnounceLength", EnumConstants.EC_GuildAnnounceLength),
		new LuaEnum("EC_GuildDiceTime", EnumConstants.EC_GuildDiceTime),
		new LuaEnum("EC_GuildDiceBuyTimes", EnumConstants.EC_GuildDiceBuyTimes),
		new LuaEnum("EC_GuildDiceBuyCost", EnumConstants.EC_GuildDiceBuyCost),
		new LuaEnum("EC_GuildBootyStartTime", EnumConstants.EC_GuildBootyStartTime),
		new LuaEnum("EC_GuildBootyEndTime", EnumConstants.EC_GuildBootyEndTime),
		new LuaEnum("EC_GuildTreasureTowerOpenLv", EnumConstants.EC_GuildTreasureTowerOpenLv),
		new LuaEnum("EC_GuildMineOpenLv", EnumConstants.EC_GuildMineOpenLv),
		new LuaEnum("EC_GuildRaidOpenLv", EnumConstants.EC_GuildRaidOpenLv),
		new LuaEnum("EC_GuildCangbaogeFloor1", EnumConstants.EC_GuildCangbaogeFloor1),
		new LuaEnum("EC_GuildCangbaogeFloor2", EnumConstants.EC_GuildCangbaogeFloor2),
		new LuaEnum("EC_GuildCangbaogeFloor3", EnumConstants.EC_GuildCangbaogeFloor3),
		new LuaEnum("EC_GuildCangbaogeFloor4", EnumConstants.EC_GuildCangbaogeFloor4),
		new LuaEnum("EC_GuildBootyOpenLv", EnumConstants.EC_GuildBootyOpenLv),
		new LuaEnum("EC_GuildCangbaogeJump", EnumConstants.EC_GuildCangbaogeJump),
		new LuaEnum("EC_WB_OpenLv", EnumConstants.EC_WB_OpenLv),
		new LuaEnum("EC_WB_BeginTime", EnumConstants.EC_WB_BeginTime),
		new LuaEnum("EC_WB_AC_TOTAL_TIME", EnumConstants.EC_WB_AC_TOTAL_TIME),
		new LuaEnum("EC_WB_First_BroadCast_TIME", EnumConstants.EC_WB_First_BroadCast_TIME),
		new LuaEnum("EC_WB_2ND_BROADCAST_TIME", EnumConstants.EC_WB_2ND_BROADCAST_TIME),
		new LuaEnum("EC_WB_3IRD_BROADCAST_TIME", EnumConstants.EC_WB_3IRD_BROADCAST_TIME),
		new LuaEnum("EC_WB_4TH_BROADCAST_TIME", EnumConstants.EC_WB_4TH_BROADCAST_TIME),
		new LuaEnum("EC_WB_5TH_BROADCAST_TIME", EnumConstants.EC_WB_5TH_BROADCAST_TIME),
		new LuaEnum("EC_WB_6TH_BROADCAST_TIME", EnumConstants.EC_WB_6TH_BROADCAST_TIME),
		new LuaEnum("EC_WB_RESURRECTION_TIME", EnumConstants.EC_WB_RESURRECTION_TIME),
		new LuaEnum("EC_WB_BUY_RESURRECTION_DIAMONDS_NUM", EnumConstants.EC_WB_BUY_RESURRECTION_DIAMONDS_NUM),
		new LuaEnum("EC_WB_KillerBoss_PRIZE_TIMES", EnumConstants.EC_WB_KillerBoss_PRIZE_TIMES),
		new LuaEnum("EC_WB_BOSS_HP_NUM", EnumConstants.EC_WB_BOSS_HP_NUM),
		new LuaEnum("EC_SNATCH_REFRESH_DIAMOND", EnumConstants.EC_SNATCH_REFRESH_DIAMOND),
		new LuaEnum("EC_SNATCH_FRERESH_CD", EnumConstants.EC_SNATCH_FRERESH_CD),
		new LuaEnum("EC_SNATCH_BUY_HOUR", EnumConstants.EC_SNATCH_BUY_HOUR),
		new LuaEnum("EC_SNATCH_MAX_AVOID", EnumConstants.EC_SNATCH_MAX_AVOID),
		new LuaEnum("EC_SNATCH_AFTER_SNATCHED", EnumConstants.EC_SNATCH_AFTER_SNATCHED),
		new LuaEnum("EC_SNATCH_OP_A", EnumConstants.EC_SNATCH_OP_A),
		new LuaEnum("EC_SNATCH_OP_K", EnumConstants.EC_SNATCH_OP_K),
		new LuaEnum("EC_SNATCH_HP_NUM", EnumConstants.EC_SNATCH_HP_NUM),
		new LuaEnum("EC_SNATCH_GAME_TIME", EnumConstants.EC_SNATCH_GAME_TIME),
	};

	/// <summary>
	/// Takes the Lua state the scripts run in and does two registrations in order: first the
	/// name/value table, then the conversion function, both under the same library name.
	/// </summary>
	public static void Register(IntPtr L) {
		// Hands the enums array above to LuaScriptMgr together with the library name
		// EnumConstants, so the names become reachable from Lua under that library.
		LuaScriptMgr.RegisterLib(L, "EnumConstants", enums);
        // Wraps IntToEnum in a LuaCSFunction delegate and registers it as IntToEnum in the same
        // EnumConstants library. This is the reverse path of the table: a script holding a plain
        // number uses it to get the enum value back.
        LuaScriptMgr.RegisterFunc(L, "EnumConstants", new LuaCSFunction(IntToEnum), "IntToEnum");
	}

    /// <summary>
    /// The attribute marks this static method as a native callback so the Lua runtime can call it
    /// under ahead-of-time compilation. It must keep the LuaCSFunction shape: it takes the state
    /// pointer and returns how many values it pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // Reads the first argument as a Lua number, which is a double, and the cast truncates it
        // toward zero, so 3.7 becomes 3 and -2.5 becomes -2. A missing or non-numeric argument
        // comes back from lua_tonumber as 0, so it yields the enum value 0 rather than an error.
        int intV = (int)LuaDLL.lua_tonumber(L, 1);
        // The cast does not check that intV names a defined member, so any integer goes through
        // and an undefined one is pushed as a bare numeric enum value. Traced example:
        // IntToEnum(5) reads 5.0, intV becomes 5, and the result is (EnumConstants)5.
        EnumConstants retVal = (EnumConstants)intV;
        // Leaves the converted value on top of the Lua stack, where the caller picks it up as the
        // function's return value.
        LuaScriptMgr.PushEnum(L, retVal);
        // Returning 1 tells Lua that exactly one value, the one just pushed, is the result; this
        // count has to match the number of pushes or the caller receives the wrong values.
        return 1;
    }
}
