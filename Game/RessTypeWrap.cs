/*
 * Exposes the RessType enum to Lua scripts. Register builds a Lua table named RessType that holds
 * each listed member under its C# name, and adds an IntToEnum function that turns a Lua number
 * back into a RessType value.
 */
using LuaInterface;
public class RessTypeWrap {
	/// <summary>
	/// Both calls use the same table name, so IntToEnum sits beside the enum constants in that
	/// table.
	/// </summary>
	public static void Register(System.IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "RessType", enums);
		LuaScriptMgr.RegisterFunc(L, "RessType", new LuaInterface.LuaCSFunction(IntToEnum), "IntToEnum");
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L) {
		// Reads the first Lua argument as a double and truncates it toward zero, so 3.7 becomes 3;
		// the cast to RessType accepts any int, including one with no named member.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		RessType o = (RessType)arg0;
		LuaScriptMgr.PushEnum(L, o);
		// The return value tells Lua how many results were pushed: here one, the enum value.
		return 1;
	}

	/// <summary>
	/// Each entry pairs the name Lua sees with its enum value, so a script reads
	/// RessType.RT_Window.
	/// </summary>
	static LuaEnum[] enums = new LuaEnum[] {
		new LuaEnum("RT_Window", RessType.RT_Window),
		new LuaEnum("RT_UIItem", RessType.RT_UIItem),
		new LuaEnum("RT_UICamera", RessType.RT_UICamera),
		new LuaEnum("RT_MonsterPrefab", RessType.RT_MonsterPrefab),
		new LuaEnum("RT_SkillItem", RessType.RT_SkillItem),
		new LuaEnum("RT_MapElement", RessType.RT_MapElement),
		new LuaEnum("RT_Weanpon", RessType.RT_Weanpon),
		new LuaEnum("RT_WeanponController", RessType.RT_WeanponController),
		new LuaEnum("RT_WeaponAnimController", RessType.RT_WeaponAnimController),
		new LuaEnum("RT_SkillSounds", RessType.RT_SkillSounds),
		new LuaEnum("RT_CommonSounds", RessType.RT_CommonSounds),
		new LuaEnum("RT_Hero", RessType.RT_Hero),
		new LuaEnum("RT_GuideWindow", RessType.RT_GuideWindow),
		new LuaEnum("RT_FightWindow", RessType.RT_FightWindow),
		new LuaEnum("RT_CommonWindow", RessType.RT_CommonWindow),
		new LuaEnum("RT_ActivityWindow", RessType.RT_ActivityWindow),
		new LuaEnum("RT_GuideUIItem", RessType.RT_GuideUIItem),
		new LuaEnum("RT_FightUIItem", RessType.RT_FightUIItem),
		new LuaEnum("RT_CommonUItem", RessType.RT_CommonUItem),
		new LuaEnum("RT_UISounds", RessType.RT_UISounds),
		new LuaEnum("RT_BGSounds", RessType.RT_BGSounds),
		new LuaEnum("RT_UICardSound", RessType.RT_UICardSound),
		new LuaEnum("RT_LoadingUI", RessType.RT_LoadingUI),
		new LuaEnum("RT_CutSceneSound", RessType.RT_CutSceneSound),
		new LuaEnum("RT_Banner", RessType.RT_Banner),
		new LuaEnum("RT_ActivityItem", RessType.RT_ActivityItem),
	};
}
