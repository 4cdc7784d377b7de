/*
 * Makes the C# enum TortaDorWindowEnum usable from Lua scripts in two directions. Register builds
 * a Lua table named TortaDorWindowEnum from the static enums array, which pairs each
 * script-visible name with its enum member, and then adds the C# function IntToEnum to that same
 * table. At run time a script calls IntToEnum with a number: the function reads the first argument
 * off the Lua stack, casts it to the enum and pushes the result back as its single return value.
 * The only shared state is the static array, which is filled once by its initializer and is not
 * changed anywhere in this class. Register must run on a Lua state before scripts there can use
 * either the named values or IntToEnum.
 */
using System;
using LuaInterface;

/// <summary>
/// Every member is static, so the class is only used through its name and holds no per-instance
/// data. It keeps a single static array that describes the enum for Lua, plus one static callback
/// that Lua invokes directly. It does not track which Lua states have already been registered, so
/// anything about calling Register more than once depends on LuaScriptMgr rather than on this
/// class.
/// </summary>
public class TortaDorWindowEnumWrap
{
	/// <summary>
	/// Register has to run against the given Lua state before any script names a screen through
	/// TortaDorWindowEnum; until then the name is not defined in that state. Calling it once per
	/// state is enough, because both the table and the function are created from the static array
	/// and method below.
	/// </summary>
	public static void Register(IntPtr L)
	{
        // The table is registered under the name TortaDorWindowEnum first, so that the IntToEnum
        // function added next is attached to that same table and scripts call it as
        // TortaDorWindowEnum.IntToEnum.
        LuaScriptMgr.RegisterLib(L, "TortaDorWindowEnum", enums);
		// Passes IntToEnum to LuaScriptMgr.RegisterFunc as a callback and stores it under the key
		// "IntToEnum" in the table created on the line above, so Lua reaches the C# method through
		// that key. The key string and the method are separate, so renaming the C# method does not
		// change the name scripts use. Only the string passed here decides how scripts call it,
		// and every Lua script that calls the function depends on that spelling.
		LuaScriptMgr.RegisterFunc(L, "TortaDorWindowEnum", IntToEnum, "IntToEnum");
	}

	/// <summary>
	/// Lists every name a script can read from the TortaDorWindowEnum table. Each entry ties a
	/// Lua-side string to a compiled enum member. Register reads this array, so the static field
	/// initializer must fill it before Register first uses it, and the C# rules for static fields
	/// guarantee that order. A member added to TortaDorWindowEnum stays invisible to Lua until an
	/// entry for it is added here. Removing a member from the enum breaks compilation at its entry.
	/// The string is not checked against the member's identifier, so a mistyped string exposes the
	/// value under that wrong name.
	/// </summary>
	static LuaEnum[] enums= new LuaEnum[]{		
        new LuaEnum("None", TortaDorWindowEnum.None),
        new LuaEnum("yaoqianshu_ui_window", TortaDorWindowEnum.yaoqianshu_ui_window),
        new LuaEnum("CardSys_ui_window", TortaDorWindowEnum.CardSys_ui_window),
        new LuaEnum("cardInfo_ui_window", TortaDorWindowEnum.cardInfo_ui_window),
        new LuaEnum("pack_ui_window", TortaDorWindowEnum.pack_ui_window),
        new LuaEnum("fuben_ui_window", TortaDorWindowEnum.fuben_ui_window),
        new LuaEnum("first_skill_ui_window", TortaDorWindowEnum.first_skill_ui_window),
        new LuaEnum("cardSelect_ui_window", TortaDorWindowEnum.cardSelect_ui_window),
        new LuaEnum("Weapon_ui_window", TortaDorWindowEnum.Weapon_ui_window),
        new LuaEnum("StrongWeapon_ui_window", TortaDorWindowEnum.StrongWeapon_ui_window),
        new LuaEnum("SwitchWeapon_ui_window", TortaDorWindowEnum.SwitchWeapon_ui_window),
        new LuaEnum("pvp_main_ui_window", TortaDorWindowEnum.pvp_main_ui_window),
        new LuaEnum("pvp_info_ui_window", TortaDorWindowEnum.pvp_info_ui_window),
        new LuaEnum("money_main_ui_window", TortaDorWindowEnum.money_main_ui_window),
        new LuaEnum("rank_ui_window", TortaDorWindowEnum.rank_ui_window),
        new LuaEnum("lottery_ui_window", TortaDorWindowEnum.lottery_ui_window),
        new LuaEnum("vip_ui_window", TortaDorWindowEnum.vip_ui_window),
        new LuaEnum("store_ui_window", TortaDorWindowEnum.store_ui_window),
        new LuaEnum("beauty_ui_window", TortaDorWindowEnum.beauty_ui_window),
        new LuaEnum("guoguanzhanjiang_ui_window", TortaDorWindowEnum.guoguanzhanjiang_ui_window),
        new LuaEnum("New_CardStarUpSuc_ui_window", TortaDorWindowEnum.New_CardStarUpSuc_ui_window),
        new LuaEnum("guild_main_ui_window", TortaDorWindowEnum.guild_main_ui_window),
        new LuaEnum("guild_fuben_main_ui_window", TortaDorWindowEnum.guild_fuben_main_ui_window),
        new LuaEnum("gem_main_ui_window", TortaDorWindowEnum.gem_main_ui_window),
        new LuaEnum("constellation_main_ui_window", TortaDorWindowEnum.constellation_main_ui_window),
        new LuaEnum("guild_menu_ui_window", TortaDorWindowEnum.guild_menu_ui_window),
        new LuaEnum("guild_treasuretower_ui_window", TortaDorWindowEnum.guild_treasuretower_ui_window),
        new LuaEnum("guild_booty_ui_window", TortaDorWindowEnum.guild_booty_ui_window),
        new LuaEnum("guild_mine_ui_window", TortaDorWindowEnum.guild_mine_ui_window),
        new LuaEnum("qiangduo_gem_ui_window", TortaDorWindowEnum.qiangduo_gem_ui_window),
        new LuaEnum("soulbox_ui_window", TortaDorWindowEnum.soulbox_ui_window),
        new LuaEnum("second_skill_ui_window", TortaDorWindowEnum.second_skill_ui_window),
        new LuaEnum("chelunzhan_ui_window", TortaDorWindowEnum.chelunzhan_ui_window),
        new LuaEnum("vipcharge_sec_ui_window", TortaDorWindowEnum.vipcharge_sec_ui_window),
        new LuaEnum("task_ui_window", TortaDorWindowEnum.task_ui_window),
        new LuaEnum("juxianzhuang_team_ui_window", TortaDorWindowEnum.juxianzhuang_team_ui_window),
        new LuaEnum("charge__ui_window", TortaDorWindowEnum.charge__ui_window),
        new LuaEnum("phalanx_ui_window", TortaDorWindowEnum.phalanx_ui_window),
        new LuaEnum("qianghua_new_ui_window", TortaDorWindowEnum.qianghua_new_ui_window),
        new LuaEnum("weapon_main_ui_window", TortaDorWindowEnum.weapon_main_ui_window),
        new LuaEnum("swings_main_ui_window", TortaDorWindowEnum.swings_main_ui_window),
        new LuaEnum("clothes_main_ui_window", TortaDorWindowEnum.clothes_main_ui_window),
        new LuaEnum("ornament_main_ui_window", TortaDorWindowEnum.ornament_main_ui_window),
        new LuaEnum("title_enter_ui_window", TortaDorWindowEnum.title_enter_ui_window),
        new LuaEnum("guildwar_main_ui_window", TortaDorWindowEnum.guildwar_main_ui_window),
        new LuaEnum("yayun_main_ui_window", TortaDorWindowEnum.yayun_main_ui_window),
        new LuaEnum("tongtianta_ui_window", TortaDorWindowEnum.tongtianta_ui_window),
        new LuaEnum("guildwar_lastweek_rank_ui_window", TortaDorWindowEnum.guildwar_lastweek_rank_ui_window),
        new LuaEnum("cardwake_ui_window", TortaDorWindowEnum.cardwake_ui_window),
        new LuaEnum("cardWakeUpSuc_ui_window", TortaDorWindowEnum.cardWakeUpSuc_ui_window),
        new LuaEnum("rune_main_ui_window", TortaDorWindowEnum.rune_main_ui_window),
        new LuaEnum("rune_levelup_ui_window", TortaDorWindowEnum.rune_levelup_ui_window),
        new LuaEnum("ronglianlu_ui_window", TortaDorWindowEnum.ronglianlu_ui_window),
        new LuaEnum("pettujian_ui_window", TortaDorWindowEnum.pettujian_ui_window),
        new LuaEnum("FULL_WINDOW_SPLIT", TortaDorWindowEnum.FULL_WINDOW_SPLIT),
        new LuaEnum("role_base_ui_window", TortaDorWindowEnum.role_base_ui_window),
        new LuaEnum("tongtianta_win_ui_window", TortaDorWindowEnum.tongtianta_win_ui_window),
        new LuaEnum("tip_unlock_ui_window", TortaDorWindowEnum.tip_unlock_ui_window),
        new LuaEnum("tip_lvlup_ui_window", TortaDorWindowEnum.tip_lvlup_ui_window),
        new LuaEnum("loading_ui_window", TortaDorWindowEnum.loading_ui_window),
        new LuaEnum("cardGet_ui_window", TortaDorWindowEnum.cardGet_ui_window),
        new LuaEnum("equipGet_ui_window", TortaDorWindowEnum.equipGet_ui_window),
        new LuaEnum("lotteryResult_ui_window", TortaDorWindowEnum.lotteryResult_ui_window),
        new LuaEnum("play_ui_window", TortaDorWindowEnum.play_ui_window),
        new LuaEnum("LevelEnd_ui_window", TortaDorWindowEnum.LevelEnd_ui_window),
        new LuaEnum("pause_ui_window", TortaDorWindowEnum.pause_ui_window),
        new LuaEnum("Combain_ui_window", TortaDorWindowEnum.Combain_ui_window),
        new LuaEnum("EquipDescrib_ui_window", TortaDorWindowEnum.EquipDescrib_ui_window),
        new LuaEnum("New_EquipAdvUp_ui_window", TortaDorWindowEnum.New_EquipAdvUp_ui_window),
        new LuaEnum("suipian_ui_window", TortaDorWindowEnum.suipian_ui_window),
        new LuaEnum("wait_ui_window", TortaDorWindowEnum.wait_ui_window),
        new LuaEnum("error_ui_window", TortaDorWindowEnum.error_ui_window),
        new LuaEnum("error_sec_ui_window", TortaDorWindowEnum.error_sec_ui_window),
        new LuaEnum("fuben_level_ui_window", TortaDorWindowEnum.fuben_level_ui_window),
        new LuaEnum("gm_ui_window", TortaDorWindowEnum.gm_ui_window),
        new LuaEnum("WeaponInfo_ui_window", TortaDorWindowEnum.WeaponInfo_ui_window),
        new LuaEnum("WeaponCombain_ui_window", TortaDorWindowEnum.WeaponCombain_ui_window),
        new LuaEnum("WeaponChose_ui_window", TortaDorWindowEnum.WeaponChose_ui_window),
        new LuaEnum("StrongDetail_ui_window", TortaDorWindowEnum.StrongDetail_ui_window),
        new LuaEnum("login_ui_window", TortaDorWindowEnum.login_ui_window),
        new LuaEnum("fuben_saodang_ui_window", TortaDorWindowEnum.fuben_saodang_ui_window),
        new LuaEnum("BuyDiamond_ui_window", TortaDorWindowEnum.BuyDiamond_ui_window),
        new LuaEnum("pvp_play_ui_window", TortaDorWindowEnum.pvp_play_ui_window),
        new LuaEnum("pvp_result_ui_window", TortaDorWindowEnum.pvp_result_ui_window),
        new LuaEnum("pvp_rule_ui_window", TortaDorWindowEnum.pvp_rule_ui_window),
        new LuaEnum("pvp_record_ui_window", TortaDorWindowEnum.pvp_record_ui_window),
        new LuaEnum("combatVauleTips_ui_window", TortaDorWindowEnum.combatVauleTips_ui_window),
        new LuaEnum("yaoqianshu_sec_ui_window", TortaDorWindowEnum.yaoqianshu_sec_ui_window),
        new LuaEnum("money_second_ui_window", TortaDorWindowEnum.money_second_ui_window),
        new LuaEnum("money_third_ui_window", TortaDorWindowEnum.money_third_ui_window),
        new LuaEnum("money_victory_ui_window", TortaDorWindowEnum.money_victory_ui_window),
        new LuaEnum("lose_ui_window", TortaDorWindowEnum.lose_ui_window),
        new LuaEnum("tips_ui_window", TortaDorWindowEnum.tips_ui_window),
        new LuaEnum("Email_ui_window", TortaDorWindowEnum.Email_ui_window),
        new LuaEnum("Email_notice_ui_window", TortaDorWindowEnum.Email_notice_ui_window),
        new LuaEnum("SaleItem__ui_window", TortaDorWindowEnum.SaleItem__ui_window),
        new LuaEnum("pack_information_ui_window", TortaDorWindowEnum.pack_information_ui_window),
        new LuaEnum("Logined_ui_window", TortaDorWindowEnum.Logined_ui_window),
        new LuaEnum("SelectServer_ui_window", TortaDorWindowEnum.SelectServer_ui_window),
        new LuaEnum("ChooseCharacter_ui_window", TortaDorWindowEnum.ChooseCharacter_ui_window),
        new LuaEnum("chat_ui_window", TortaDorWindowEnum.chat_ui_window),
        new LuaEnum("chat_record_ui_window", TortaDorWindowEnum.chat_record_ui_window),
        new LuaEnum("chat_emotion_ui_window", TortaDorWindowEnum.chat_emotion_ui_window),
        new LuaEnum("wancheng_ui_window", TortaDorWindowEnum.wancheng_ui_window),
        new LuaEnum("itemBuy_ui_window", TortaDorWindowEnum.itemBuy_ui_window),
        new LuaEnum("beauty_second_ui_window", TortaDorWindowEnum.beauty_second_ui_window),
        new LuaEnum("beauty_third_ui_window", TortaDorWindowEnum.beauty_third_ui_window),
        new LuaEnum("err_tips_ui_window", TortaDorWindowEnum.err_tips_ui_window),
        new LuaEnum("ToolTips_ui_window", TortaDorWindowEnum.ToolTips_ui_window),
        new LuaEnum("guoguanzhanjiang_sec_ui_window", TortaDorWindowEnum.guoguanzhanjiang_sec_ui_window),
        new LuaEnum("luaWindow", TortaDorWindowEnum.luaWindow),
        new LuaEnum("notice_ui_window", TortaDorWindowEnum.notice_ui_window),
        new LuaEnum("helpInfo_ui_window", TortaDorWindowEnum.helpInfo_ui_window),
        new LuaEnum("watch_people_ui_window", TortaDorWindowEnum.watch_people_ui_window),
        new LuaEnum("cutscene_ui_window", TortaDorWindowEnum.cutscene_ui_window),
        new LuaEnum("juxianzhuang_ui_window", TortaDorWindowEnum.juxianzhuang_ui_window),
        new LuaEnum("Friend_ui_window", TortaDorWindowEnum.Friend_ui_window),
        new LuaEnum("FriendAdd_ui_window", TortaDorWindowEnum.FriendAdd_ui_window),
        new LuaEnum("fujiang_bro_ui_window", TortaDorWindowEnum.fujiang_bro_ui_window),
        new LuaEnum("update_ui_window", TortaDorWindowEnum.update_ui_window),
        new LuaEnum("hero_creat_ui_window", TortaDorWindowEnum.hero_creat_ui_window),
        new LuaEnum("plot_ui_window", TortaDorWindowEnum.plot_ui_window),
        new LuaEnum("tips_fuben_ui_window", TortaDorWindowEnum.tips_fuben_ui_window),
        new LuaEnum("mainCity2D_ui_window", TortaDorWindowEnum.mainCity2D_ui_window),
        new LuaEnum("bonus_ui_window", TortaDorWindowEnum.bonus_ui_window),
        new LuaEnum("guide_ui_window", TortaDorWindowEnum.guide_ui_window),
        new LuaEnum("cardAdvUp_ui_window", TortaDorWindowEnum.cardAdvUp_ui_window),
        new LuaEnum("blackstore_ui_window", TortaDorWindowEnum.blackstore_ui_window),
        new LuaEnum("pre_tip_ui_window", TortaDorWindowEnum.pre_tip_ui_window),
        new LuaEnum("fishing_ui_window", TortaDorWindowEnum.fishing_ui_window),
        new LuaEnum("guild_create_ui_window", TortaDorWindowEnum.guild_create_ui_window),
        new LuaEnum("guild_join_ui_window", TortaDorWindowEnum.guild_join_ui_window),
        new LuaEnum("guild_lookup_ui_window", TortaDorWindowEnum.guild_lookup_ui_window),
        new LuaEnum("guild_recruit_ui_window", TortaDorWindowEnum.guild_recruit_ui_window),
        new LuaEnum("chelunzhan_sec_ui_window", TortaDorWindowEnum.chelunzhan_sec_ui_window),
        new LuaEnum("guild_tips_ui_window", TortaDorWindowEnum.guild_tips_ui_window),
        new LuaEnum("guild_announce_ui_window", TortaDorWindowEnum.guild_announce_ui_window),
        new LuaEnum("guild_member_manage_ui_window", TortaDorWindowEnum.guild_member_manage_ui_window),
        new LuaEnum("guild_tips2_ui_window", TortaDorWindowEnum.guild_tips2_ui_window),
        new LuaEnum("guild_member_ui_window", TortaDorWindowEnum.guild_member_ui_window),
        new LuaEnum("guild_rank_ui_window", TortaDorWindowEnum.guild_rank_ui_window),
        new LuaEnum("guild_log_ui_window", TortaDorWindowEnum.guild_log_ui_window),
        new LuaEnum("guild_fuben_sec_ui_window", TortaDorWindowEnum.guild_fuben_sec_ui_window),
        new LuaEnum("guild_fuben_third_ui_window", TortaDorWindowEnum.guild_fuben_third_ui_window),
        new LuaEnum("guild_fuben_tips_ui_window", TortaDorWindowEnum.guild_fuben_tips_ui_window),
        new LuaEnum("guild_fuben_rank_ui_window", TortaDorWindowEnum.guild_fuben_rank_ui_window),
        new LuaEnum("guild_fuben_result_ui_window", TortaDorWindowEnum.guild_fuben_result_ui_window),
        new LuaEnum("worldbossWait_ui_window", TortaDorWindowEnum.worldbossWait_ui_window),
        new LuaEnum("yun_ui_window", TortaDorWindowEnum.yun_ui_window),
        new LuaEnum("worldBossVictory_ui_window", TortaDorWindowEnum.worldBossVictory_ui_window),
        new LuaEnum("guild_booty_apply_ui_window", TortaDorWindowEnum.guild_booty_apply_ui_window),
        new LuaEnum("fujiangbro_tips_ui_window", TortaDorWindowEnum.fujiangbro_tips_ui_window),
        new LuaEnum("myid_ui_window", TortaDorWindowEnum.myid_ui_window),
        new LuaEnum("rename_ui_window", TortaDorWindowEnum.rename_ui_window),
        new LuaEnum("set_ui_window", TortaDorWindowEnum.set_ui_window),
        new LuaEnum("gem_sec_ui_window", TortaDorWindowEnum.gem_sec_ui_window),
        new LuaEnum("code_tips_ui_window", TortaDorWindowEnum.code_tips_ui_window),
        new LuaEnum("ChargeInquiry_ui_window", TortaDorWindowEnum.ChargeInquiry_ui_window),
        new LuaEnum("qiangduo_sec_ui_window", TortaDorWindowEnum.qiangduo_sec_ui_window),
        new LuaEnum("qiangduo_victory_ui_window", TortaDorWindowEnum.qiangduo_victory_ui_window),
        new LuaEnum("qiangduo_revenge_ui_window", TortaDorWindowEnum.qiangduo_revenge_ui_window),
        new LuaEnum("qiangduo_tips_ui_window", TortaDorWindowEnum.qiangduo_tips_ui_window),
        new LuaEnum("register_ui_window", TortaDorWindowEnum.register_ui_window),
        new LuaEnum("cover_ui_window", TortaDorWindowEnum.cover_ui_window),
        new LuaEnum("message_ui_window", TortaDorWindowEnum.message_ui_window),
        new LuaEnum("guild_rename_ui_window", TortaDorWindowEnum.guild_rename_ui_window),
        new LuaEnum("myteam_ui_window", TortaDorWindowEnum.myteam_ui_window),
        new LuaEnum("invite_ui_window", TortaDorWindowEnum.invite_ui_window),
        new LuaEnum("pricebag_ui_window", TortaDorWindowEnum.pricebag_ui_window),
        new LuaEnum("sendflowers_ui_window", TortaDorWindowEnum.sendflowers_ui_window),
        new LuaEnum("sendflowers_record_ui_window", TortaDorWindowEnum.sendflowers_record_ui_window),
        new LuaEnum("sendflowers_sec_ui_window", TortaDorWindowEnum.sendflowers_sec_ui_window),
        new LuaEnum("sendflowers_fx_ui_window", TortaDorWindowEnum.sendflowers_fx_ui_window),
        new LuaEnum("charm_reward_ui_window", TortaDorWindowEnum.charm_reward_ui_window),
        new LuaEnum("charm_reward_tips_ui_window", TortaDorWindowEnum.charm_reward_tips_ui_window),
        new LuaEnum("phalanx_information_ui_window", TortaDorWindowEnum.phalanx_information_ui_window),
        new LuaEnum("phalanx_upgrade_ui_window", TortaDorWindowEnum.phalanx_upgrade_ui_window),
        new LuaEnum("team_tips_ui_window", TortaDorWindowEnum.team_tips_ui_window),
        new LuaEnum("vipcharge_third_ui_window", TortaDorWindowEnum.vipcharge_third_ui_window),
        new LuaEnum("charge_succese_ui_window", TortaDorWindowEnum.charge_succese_ui_window),
        new LuaEnum("main_chat_ui_window", TortaDorWindowEnum.main_chat_ui_window),
        new LuaEnum("juxianzhuang_chat_ui_window", TortaDorWindowEnum.juxianzhuang_chat_ui_window),
        new LuaEnum("notice_tips_ui_window", TortaDorWindowEnum.notice_tips_ui_window),
        new LuaEnum("physicPower_ui_window", TortaDorWindowEnum.physicPower_ui_window),
        new LuaEnum("lottery_sec_ui_window", TortaDorWindowEnum.lottery_sec_ui_window),
        new LuaEnum("friend_sec_ui_window", TortaDorWindowEnum.friend_sec_ui_window),
        new LuaEnum("money_saodang_ui_window", TortaDorWindowEnum.money_saodang_ui_window),
        new LuaEnum("saodang_victory_ui_window", TortaDorWindowEnum.saodang_victory_ui_window),
        new LuaEnum("guoguan_saodang_ui_window", TortaDorWindowEnum.guoguan_saodang_ui_window),
        new LuaEnum("money_notenough_ui_window", TortaDorWindowEnum.money_notenough_ui_window),
        new LuaEnum("msgeverywhere_ui_window", TortaDorWindowEnum.msgeverywhere_ui_window),
        new LuaEnum("cardtujian_ui_window", TortaDorWindowEnum.cardtujian_ui_window),
        new LuaEnum("cardmjt_ui_window", TortaDorWindowEnum.cardmjt_ui_window),
        new LuaEnum("rune_sec_ui_window", TortaDorWindowEnum.rune_sec_ui_window),
        new LuaEnum("title_main_ui_window", TortaDorWindowEnum.title_main_ui_window),
        new LuaEnum("guildwar_reward_ui_window", TortaDorWindowEnum.guildwar_reward_ui_window),
        new LuaEnum("guildwar_rank_ui_window", TortaDorWindowEnum.guildwar_rank_ui_window),
        new LuaEnum("guildwar_attackcity_wait_ui_window", TortaDorWindowEnum.guildwar_attackcity_wait_ui_window),
        new LuaEnum("guildwar_battle_wait_ui_window", TortaDorWindowEnum.guildwar_battle_wait_ui_window),
        new LuaEnum("guildwar_battle_result_ui_window", TortaDorWindowEnum.guildwar_battle_result_ui_window),
        new LuaEnum("guildwar_battle_round_result_ui_window", TortaDorWindowEnum.guildwar_battle_round_result_ui_window),
        new LuaEnum("guildwar_attackcity_result_ui_window", TortaDorWindowEnum.guildwar_attackcity_result_ui_window),
        new LuaEnum("guildwar_battle_report_ui_window", TortaDorWindowEnum.guildwar_battle_report_ui_window),
        new LuaEnum("guildwar_lastweek_ui_window", TortaDorWindowEnum.guildwar_lastweek_ui_window),
        new LuaEnum("guildwar_guess_ui_window", TortaDorWindowEnum.guildwar_guess_ui_window),
        new LuaEnum("guildwar_guess_result_ui_window", TortaDorWindowEnum.guildwar_guess_result_ui_window),
        new LuaEnum("equip_tips_ui_window", TortaDorWindowEnum.equip_tips_ui_window),
        new LuaEnum("weapon_unlock_ui_window", TortaDorWindowEnum.weapon_unlock_ui_window),
        new LuaEnum("sale_quality_tips_ui_window", TortaDorWindowEnum.sale_quality_tips_ui_window),
        new LuaEnum("check_main_ui_window", TortaDorWindowEnum.check_main_ui_window),
        new LuaEnum("jingji_sec_ui_window", TortaDorWindowEnum.jingji_sec_ui_window),
        new LuaEnum("attr_tips_ui_window", TortaDorWindowEnum.attr_tips_ui_window),
        new LuaEnum("new_weapon_get_ui_window", TortaDorWindowEnum.new_weapon_get_ui_window),
        new LuaEnum("price_select_ui_window", TortaDorWindowEnum.price_select_ui_window),
        new LuaEnum("secret_case_get_ui_window", TortaDorWindowEnum.secret_case_get_ui_window),
        new LuaEnum("secret_case_ui_window", TortaDorWindowEnum.secret_case_ui_window),
        new LuaEnum("chunjie_hongbao_ui_window", TortaDorWindowEnum.chunjie_hongbao_ui_window),
        new LuaEnum("reconnect_ui_window", TortaDorWindowEnum.reconnect_ui_window),
        new LuaEnum("login_sec_ui_window", TortaDorWindowEnum.login_sec_ui_window),
        new LuaEnum("login_notice_ui_window", TortaDorWindowEnum.login_notice_ui_window),
        new LuaEnum("yayun_begin_ui_window", TortaDorWindowEnum.yayun_begin_ui_window),
        new LuaEnum("yayun_detail_ui_window", TortaDorWindowEnum.yayun_detail_ui_window),
        new LuaEnum("yayun_horseinfo_ui_window", TortaDorWindowEnum.yayun_horseinfo_ui_window),
        new LuaEnum("yayun_qiangduo_ui_window", TortaDorWindowEnum.yayun_qiangduo_ui_window),
        new LuaEnum("yayun_record_guild_ui_window", TortaDorWindowEnum.yayun_record_guild_ui_window),
        new LuaEnum("yayun_record_my_ui_window", TortaDorWindowEnum.yayun_record_my_ui_window),
        new LuaEnum("yayun_result_ui_window", TortaDorWindowEnum.yayun_result_ui_window),
        new LuaEnum("newzdl_ui_window", TortaDorWindowEnum.newzdl_ui_window),
        new LuaEnum("ResourceGuide_ui_window", TortaDorWindowEnum.ResourceGuide_ui_window),
        new LuaEnum("invitefight_ui_window", TortaDorWindowEnum.invitefight_ui_window),
        new LuaEnum("act_pop_ui_window", TortaDorWindowEnum.act_pop_ui_window),
        new LuaEnum("rtpvp_ui_window", TortaDorWindowEnum.rtpvp_ui_window),
        new LuaEnum("physical_quick_ui_window", TortaDorWindowEnum.physical_quick_ui_window),
        new LuaEnum("main_saodang_ui_window", TortaDorWindowEnum.main_saodang_ui_window),
        new LuaEnum("show_saodang_ui_window", TortaDorWindowEnum.show_saodang_ui_window),
        new LuaEnum("play_sec_ui_window", TortaDorWindowEnum.play_sec_ui_window),
        new LuaEnum("pve_wait_ui_window", TortaDorWindowEnum.pve_wait_ui_window),
        new LuaEnum("gem_newpage_ui_window", TortaDorWindowEnum.gem_newpage_ui_window),
        new LuaEnum("lsharp_ui_window", TortaDorWindowEnum.lsharp_ui_window),
        new LuaEnum("common_ui_window", TortaDorWindowEnum.common_ui_window),
        new LuaEnum("user_agreement_ui_window", TortaDorWindowEnum.user_agreement_ui_window),
        new LuaEnum("wingsign_suit_ui_window", TortaDorWindowEnum.wingsign_suit_ui_window),
        new LuaEnum("refine_ui_window", TortaDorWindowEnum.refine_ui_window),
        new LuaEnum("tip_refine_ui_window", TortaDorWindowEnum.tip_refine_ui_window),
        new LuaEnum("pop_info_ui_window", TortaDorWindowEnum.pop_info_ui_window),
        new LuaEnum("lottery_weekhot_ui_window", TortaDorWindowEnum.lottery_weekhot_ui_window),
        new LuaEnum("victory_jumptips_ui_window", TortaDorWindowEnum.victory_jumptips_ui_window),
        new LuaEnum("bindaccount_ui_window", TortaDorWindowEnum.bindaccount_ui_window),
        new LuaEnum("equip_wash_ui_window", TortaDorWindowEnum.equip_wash_ui_window),
        new LuaEnum("equip_wash_achievement_ui_window", TortaDorWindowEnum.equip_wash_achievement_ui_window),
        new LuaEnum("jinjiechenggong_ui_window", TortaDorWindowEnum.jinjiechenggong_ui_window),
        new LuaEnum("pve_team_creatteam_ui_window", TortaDorWindowEnum.pve_team_creatteam_ui_window),
        new LuaEnum("pve_team_myteam_ui_window", TortaDorWindowEnum.pve_team_myteam_ui_window),
        new LuaEnum("pve_team_teammain_ui_window", TortaDorWindowEnum.pve_team_teammain_ui_window),
        new LuaEnum("pve_team_wait_ui_window", TortaDorWindowEnum.pve_team_wait_ui_window),
        new LuaEnum("pve_team_result_ui_window", TortaDorWindowEnum.pve_team_result_ui_window),
        new LuaEnum("pve_team_fuben_ui_window", TortaDorWindowEnum.pve_team_fuben_ui_window),
        new LuaEnum("pve_team_revive_ui_window", TortaDorWindowEnum.pve_team_revive_ui_window),
        new LuaEnum("tiger_vs_dragon_wait_ui_window", TortaDorWindowEnum.tiger_vs_dragon_wait_ui_window),
        new LuaEnum("tiger_vs_dragon_play_ui_window", TortaDorWindowEnum.tiger_vs_dragon_play_ui_window),
        new LuaEnum("tiger_vs_dragon_rusult_ui_window", TortaDorWindowEnum.tiger_vs_dragon_rusult_ui_window),
        new LuaEnum("tiger_vs_dragon_match_success_ui_window", TortaDorWindowEnum.tiger_vs_dragon_match_success_ui_window),
        new LuaEnum("tiger_vs_dragon_death_ui_window", TortaDorWindowEnum.tiger_vs_dragon_death_ui_window),
        new LuaEnum("tiger_vs_dragon_award_ui_window", TortaDorWindowEnum.tiger_vs_dragon_award_ui_window),
        new LuaEnum("tiger_vs_dragon_end_ui_window", TortaDorWindowEnum.tiger_vs_dragon_end_ui_window),
        new LuaEnum("multiLang_select_ui_window", TortaDorWindowEnum.multiLang_select_ui_window),
        new LuaEnum("mainCity3D_ui_window", TortaDorWindowEnum.mainCity3D_ui_window),
	};

	/// <summary>
	/// The Mono attribute names LuaCSFunction as the delegate type through which native Lua code
	/// calls this method. Ahead-of-time compiled Mono builds need this attribute for native code to
	/// call back into managed code, and they only allow such callbacks to static methods, which is
	/// why IntToEnum is static. Deleting the attribute or making the method an instance method can
	/// compile without errors and still fail on those platforms when Lua calls
	/// TortaDorWindowEnum.IntToEnum.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Stack index 1 holds the first argument of the Lua call. By Lua C API rules, lua_tonumber
		// returns 0 when that slot holds something that is neither a number nor a numeric string.
		// The 0 then goes through the same cast as any other value. With colon syntax,
		// TortaDorWindowEnum:IntToEnum(3), slot 1 holds the table itself, so the call is read as 0
		// and the 3 is ignored. The double-to-int cast drops the fraction toward zero: 5.9 becomes
		// 5, and -1.5 becomes -1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// Casting an int to an enum in C# never checks that the value is declared, so a number
		// with no matching member still produces a TortaDorWindowEnum and is pushed back to Lua
		// unchanged rather than raising an error. Callers that need to know whether the number
		// names a real screen must compare the result against the members in the table themselves.
		TortaDorWindowEnum o = (TortaDorWindowEnum)arg0;
		// Hands the converted value to LuaScriptMgr.PushEnum, which puts it on the Lua stack so
		// the script gets an enum value back instead of the plain number it passed in. Any
		// conversion rules for the value pushed to Lua belong to PushEnum. This method only
		// decides which member or raw number gets pushed.
		LuaScriptMgr.PushEnum(L, o);
		// Under the Lua C function convention, the returned count tells Lua how many values on top
		// of the stack are results. Here that is the single value pushed on the line above, so a
		// script writing local w = TortaDorWindowEnum.IntToEnum(n) receives it in w. If this count
		// did not match the number of values pushed, the script would get nothing or get the wrong
		// stack values.
		return 1;
	}
}
