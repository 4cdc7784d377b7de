/*
 * Publishes the EnumBtnGroup enum to Lua under the same library name, with a table of named
 * members and an IntToEnum converter from Lua numbers.
 */
using System;
using LuaInterface;

public class EnumBtnGroupWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "EnumBtnGroup", enums);
		LuaScriptMgr.RegisterFunc(L, "EnumBtnGroup", new LuaCSFunction(IntToEnum), "IntToEnum");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Non-integer numbers are truncated toward zero, so 3.9 becomes 3.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		EnumBtnGroup o = (EnumBtnGroup)arg0;
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}

	/// <summary>
	/// EGB_Num is listed beside the EBG_ entries, so Lua sees it as an ordinary member of the
	/// table.
	/// </summary>
	private static LuaEnum[] enums = new LuaEnum[]
	{
		new LuaEnum("EBG_CombatValue", EnumBtnGroup.EBG_CombatValue),
		new LuaEnum("EBG_PvPValue", EnumBtnGroup.EBG_PvPValue),
		new LuaEnum("EBG_LvValue", EnumBtnGroup.EBG_LvValue),
		new LuaEnum("EBG_CharmValue", EnumBtnGroup.EBG_CharmValue),
		new LuaEnum("EBG_TagMatchValue", EnumBtnGroup.EBG_TagMatchValue),
		new LuaEnum("EBG_EscortValue", EnumBtnGroup.EBG_EscortValue),
		new LuaEnum("EBG_TowerValue", EnumBtnGroup.EBG_TowerValue),
		new LuaEnum("EBG_RTPVPValue", EnumBtnGroup.EBG_RTPVPValue),
		new LuaEnum("EBG_RTPVP1v1Value", EnumBtnGroup.EBG_RTPVP1v1Value),
		new LuaEnum("EBG_GuildPVEValue", EnumBtnGroup.EBG_GuildPVEValue),
		new LuaEnum("EBG_GuildPVETeam", EnumBtnGroup.EBG_GuildPVETeam),
		new LuaEnum("EGB_Num", EnumBtnGroup.EGB_Num),
	};
}
