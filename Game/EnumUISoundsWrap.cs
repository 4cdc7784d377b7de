/*
 * Exposes the EnumUISounds enum to Lua scripts. Register publishes the name/value table held in
 * enums under the library name "EnumUISounds" and adds an IntToEnum function to that same library.
 * Lua code can then refer to sound identifiers by name, or turn a plain number back into the enum
 * value. Register reads the static enums array, which the runtime fills in before the first static
 * method of the class runs.
 */
using System;
using LuaInterface;

public class EnumUISoundsWrap
{
	/// <summary>
	/// Both calls use the same library name, so IntToEnum sits alongside the enum constants in one
	/// Lua table.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "EnumUISounds", enums);
		LuaScriptMgr.RegisterFunc(L, "EnumUISounds", IntToEnum, "IntToEnum");
	}

	/// <summary>
	/// Each entry pairs the name Lua sees with an enum member. The string and the member are
	/// written separately, so renaming a member without changing its string leaves Lua with the old
	/// name. A member added to EnumUISounds is not exposed through this wrapper until an entry for
	/// it is added to this array.
	/// </summary>
	private static LuaEnum[] enums = new LuaEnum[]{
 new LuaEnum("ES_NormalClick", EnumUISounds.ES_NormalClick),
 new LuaEnum("ES_Starup", EnumUISounds.ES_Starup),
 new LuaEnum("ES_Wear", EnumUISounds.ES_Wear),
 new LuaEnum("ES_Summon", EnumUISounds.ES_Summon),
 new LuaEnum("ES_SkillUp", EnumUISounds.ES_SkillUp),
 new LuaEnum("ES_Sell", EnumUISounds.ES_Sell),
 new LuaEnum("ES_Read", EnumUISounds.ES_Read),
 new LuaEnum("ES_Cat", EnumUISounds.ES_Cat),
 new LuaEnum("ES_Buy", EnumUISounds.ES_Buy),
 new LuaEnum("ES_GeneralsArise", EnumUISounds.ES_GeneralsArise),
 new LuaEnum("ES_WeaponStrong", EnumUISounds.ES_WeaponStrong),
 new LuaEnum("ES_Lottery", EnumUISounds.ES_Lottery),
 new LuaEnum("ES_SkillsUp", EnumUISounds.ES_SkillsUp),
 new LuaEnum("ES_UI_Turn_Page_1", EnumUISounds.ES_UI_Turn_Page_1),
 new LuaEnum("UI_Receive_Reward_1", EnumUISounds.UI_Receive_Reward_1),
 new LuaEnum("UI_Fashion_Buy_1", EnumUISounds.UI_Fashion_Buy_1),
 new LuaEnum("UI_Equipment_Strengthen_1", EnumUISounds.UI_Equipment_Strengthen_1),
 new LuaEnum("UI_Weapons_Strengthen_1", EnumUISounds.UI_Weapons_Strengthen_1),
 new LuaEnum("UI_Equipment_Advanced_1", EnumUISounds.UI_Equipment_Advanced_1),
 new LuaEnum("UI_Pavilion_Flash_1", EnumUISounds.UI_Pavilion_Flash_1),
 new LuaEnum("UI_Pavilion_Goods_1", EnumUISounds.UI_Pavilion_Goods_1),
 new LuaEnum("UI_Weapons_Unlock_1", EnumUISounds.UI_Weapons_Unlock_1),
 new LuaEnum("UI_Skill_Upgrade_1", EnumUISounds.UI_Skill_Upgrade_1),
 new LuaEnum("UI_Checkpoint_Unlock_1", EnumUISounds.UI_Checkpoint_Unlock_1),
 new LuaEnum("UI_Equipment_Weapons_1", EnumUISounds.UI_Equipment_Weapons_1),
 new LuaEnum("UI_Arena_Reset_1", EnumUISounds.UI_Arena_Reset_1),
 new LuaEnum("UI_Refresh_Addition_1", EnumUISounds.UI_Refresh_Addition_1),
 new LuaEnum("UI_Receive_Chest_1", EnumUISounds.UI_Receive_Chest_1),
 new LuaEnum("UI_Physical_Buy_1", EnumUISounds.UI_Physical_Buy_1),
 new LuaEnum("UI_Skill_Points_1", EnumUISounds.UI_Skill_Points_1),
 new LuaEnum("UI_Annex_Extraction_1", EnumUISounds.UI_Annex_Extraction_1),
 new LuaEnum("UI_Equipment_Unlock_1", EnumUISounds.UI_Equipment_Unlock_1),
 new LuaEnum("UI_Pavilion_Fall_1", EnumUISounds.UI_Pavilion_Fall_1),
 new LuaEnum("General_Fish_Failure_1", EnumUISounds.General_Fish_Failure_1),
 new LuaEnum("General_Fish_Great_1", EnumUISounds.General_Fish_Great_1),
 new LuaEnum("General_Fish_Perfect_1", EnumUISounds.General_Fish_Perfect_1),
 new LuaEnum("General_Fish_Success_1", EnumUISounds.General_Fish_Success_1),
 new LuaEnum("General_Fish_Swing_1", EnumUISounds.General_Fish_Swing_1),
 new LuaEnum("General_Fish_Wait_1", EnumUISounds.General_Fish_Wait_1),
 new LuaEnum("General_Fish_Catch_1", EnumUISounds.General_Fish_Catch_1),
 new LuaEnum("UI_Weapons_Switch_1", EnumUISounds.UI_Weapons_Switch_1),
 new LuaEnum("UI_Login_Interface_1", EnumUISounds.UI_Login_Interface_1),
 new LuaEnum("UI_Synthesis_Weapon", EnumUISounds.UI_Synthesis_Weapon),
 new LuaEnum("UI_Synthesis_Equipment", EnumUISounds.UI_Synthesis_Equipment),
 new LuaEnum("UI_Equipment_Gem_1", EnumUISounds.UI_Equipment_Gem_1),
 new LuaEnum("UI_UnEquipment_Gem_1", EnumUISounds.UI_UnEquipment_Gem_1),
 new LuaEnum("UI_Synthesis_Gem_1", EnumUISounds.UI_Synthesis_Gem_1),
 new LuaEnum("UI_Synthesis_Fragment_1", EnumUISounds.UI_Synthesis_Fragment_1),
 new LuaEnum("UI_Task_Complete_1", EnumUISounds.UI_Task_Complete_1),
 new LuaEnum("UI_Wear_Equipment_1", EnumUISounds.UI_Wear_Equipment_1),
 new LuaEnum("UI_yinxian", EnumUISounds.UI_yinxian),
 new LuaEnum("UI_baozha", EnumUISounds.UI_baozha),
 new LuaEnum("UI_zhenfa_shangzhen", EnumUISounds.UI_zhenfa_shangzhen),
 new LuaEnum("UI_zhenfa_shengji", EnumUISounds.UI_zhenfa_shengji),
 new LuaEnum("UI_cangbaoge_xuanze", EnumUISounds.UI_cangbaoge_xuanze),
 new LuaEnum("UI_xiayiceng", EnumUISounds.UI_xiayiceng),
 new LuaEnum("UI_cangbaoge_shaizi", EnumUISounds.UI_cangbaoge_shaizi),
 new LuaEnum("UI_shengshou_unlock", EnumUISounds.UI_shengshou_unlock),
 new LuaEnum("UI_zhenfa_qianghua", EnumUISounds.UI_zhenfa_qianghua),
 new LuaEnum("UI_Lieutenant_Rising_Star_1", EnumUISounds.UI_Lieutenant_Rising_Star_1),
 new LuaEnum("UI_Sell_1", EnumUISounds.UI_Sell_1),
 new LuaEnum("UI_Worldboss_Victory_1", EnumUISounds.UI_Worldboss_Victory_1),
 new LuaEnum("UI_Treasurebox_Open", EnumUISounds.UI_Treasurebox_Open),
 new LuaEnum("UI_Treasurebox_Put", EnumUISounds.UI_Treasurebox_Put),
 new LuaEnum("UI_Treasurebox_Turn", EnumUISounds.UI_Treasurebox_Turn),
 new LuaEnum("UI_Sounds_Carnival_Broken", EnumUISounds.UI_Sounds_Carnival_Broken),
 new LuaEnum("UI_BAK1", EnumUISounds.UI_BAK1),
 new LuaEnum("UI_BAK2", EnumUISounds.UI_BAK2),
 new LuaEnum("UI_BAK3", EnumUISounds.UI_BAK3),
 new LuaEnum("UI_BAK4", EnumUISounds.UI_BAK4),
 new LuaEnum("UI_BAK5", EnumUISounds.UI_BAK5),
 new LuaEnum("ES_Num", EnumUISounds.ES_Num),
 };

	/// <summary>
	/// The attribute marks the static method as a LuaCSFunction callback that native Lua code
	/// invokes. Ahead-of-time compiled Mono builds need this mark for such callbacks.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, and the cast truncates toward zero, so 3.7 from Lua
		// becomes 3 and -1.5 becomes -1. Under the Lua C API, an argument that cannot be converted
		// comes back as 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// C# enum casts do not check the range, so a number with no matching member still produces
		// an EnumUISounds value holding that raw number.
		EnumUISounds o = (EnumUISounds)arg0;
		LuaScriptMgr.PushEnum(L, o);
		// Returning 1 tells Lua that one value, the pushed enum, is the call's result.
		return 1;
	}
}
