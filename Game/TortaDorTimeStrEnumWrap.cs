/*
 * Exposes the TortaDorTimeStrEnum enum to Lua: Register publishes its named values under that
 * table name and adds IntToEnum, which turns a Lua number into the enum.
 */
using LuaInterface;
public class TortaDorTimeStrEnumWrap
{
	public static void Register(nint L)
	{
		LuaScriptMgr.RegisterLib(L, "TortaDorTimeStrEnum", enums);
		LuaScriptMgr.RegisterFunc(L, "TortaDorTimeStrEnum", new LuaInterface.LuaCSFunction(IntToEnum), "IntToEnum");
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(nint L)
	{
		// The int cast truncates the Lua number toward zero, so 2.7 becomes 2.
		int num = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		TortaDorTimeStrEnum value = (TortaDorTimeStrEnum)num;
		LuaScriptMgr.PushEnum(L, value);
		// Tells Lua that one result, the pushed enum, is on the stack.
		return 1;
	}
	/// <summary>
	/// Only TimerStr_DHMS is published by name to Lua.
	/// </summary>
	private static LuaEnum[] enums = new LuaEnum[1]
	{
		new LuaEnum("TimerStr_DHMS", TortaDorTimeStrEnum.TimerStr_DHMS)
	};
}
