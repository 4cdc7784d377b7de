/*
 * Exposes the EquipType enum to Lua under the name "EquipType", with a name/value table and an
 * IntToEnum function, following the same pattern as EnumUISoundsWrap.
 */
using System;
using LuaInterface;

public class EquipTypeWrap
{
	public static void Register(IntPtr L)
	{
        LuaScriptMgr.RegisterLib(L, "EquipType", enums);
		LuaScriptMgr.RegisterFunc(L, "EquipType", IntToEnum, "IntToEnum");
	}

	private static LuaEnum[] enums = new LuaEnum[]{
 new LuaEnum("Weared", EquipType.Weared),
 new LuaEnum("Nolevel", EquipType.Nolevel),
 new LuaEnum("Canweared", EquipType.Canweared),
 new LuaEnum("CanCombain", EquipType.CanCombain),
 new LuaEnum("Nowear", EquipType.Nowear),
 new LuaEnum("Jinjie", EquipType.Jinjie),
 new LuaEnum("JustShow", EquipType.JustShow),
 };

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The Lua number is truncated, and the unchecked cast passes values outside the seven
		// listed members through unchanged.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		EquipType o = (EquipType)arg0;
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}
}
