/*
 * Exposes the EnumAppName enum to Lua through LuaInterface. Register, given a live Lua state,
 * publishes a library table named EnumAppName with one named entry per listed member, plus an
 * IntToEnum function that turns a Lua number back into an enum value.
 */
using System;
using LuaInterface;

public class EnumAppNameWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "EnumAppName", enums);
		LuaScriptMgr.RegisterFunc(L, "EnumAppName", new LuaCSFunction(IntToEnum), "IntToEnum");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber reads argument 1 as a double and the cast truncates it, so 2.7 becomes 2;
		// the result is not checked against defined members.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		EnumAppName o = (EnumAppName)arg0;
		LuaScriptMgr.PushEnum(L, o);
		// Returning 1 tells Lua that one result, the pushed enum, is on the stack.
		return 1;
	}

	/// <summary>
	/// The string in each entry is the key Lua code uses to reach that member.
	/// </summary>
	private static LuaEnum[] enums = new LuaEnum[]
	{
		new LuaEnum("xgame", EnumAppName.xgame),
		new LuaEnum("xgame_yyb", EnumAppName.xgame_yyb),
		new LuaEnum("xgame_mix", EnumAppName.xgame_mix),
		new LuaEnum("xgame_appstore", EnumAppName.xgame_appstore),
		new LuaEnum("xgame_guild", EnumAppName.xgame_guild),
		new LuaEnum("xgame_yybws", EnumAppName.xgame_yybws),
		new LuaEnum("xgame_yn_android", EnumAppName.xgame_yn_android),
		new LuaEnum("xgame_yn_ios", EnumAppName.xgame_yn_ios),
		new LuaEnum("xgame_tw_android", EnumAppName.xgame_tw_android),
		new LuaEnum("xgame_tw_ios", EnumAppName.xgame_tw_ios),
		new LuaEnum("xgame_tw_android_mc", EnumAppName.xgame_tw_android_mc),
		new LuaEnum("xgame_kr_android", EnumAppName.xgame_kr_android),
		new LuaEnum("xgame_kr_ios", EnumAppName.xgame_kr_ios),
		new LuaEnum("xgame_oversea_ios", EnumAppName.xgame_oversea_ios),
		new LuaEnum("xgame_oversea_google", EnumAppName.xgame_oversea_google),
		new LuaEnum("xgame_oversea_cn", EnumAppName.xgame_oversea_cn),
		new LuaEnum("xgame_test", EnumAppName.xgame_test),
		new LuaEnum("xgame_papa", EnumAppName.xgame_papa),
	};
}
