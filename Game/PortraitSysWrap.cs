using System;
using LuaInterface;

/// <summary>
/// The Lua binding of PortraitSys, which the main window's Lua script calls when the head icon is
/// tapped (PortraitSys.Instance:ShowPortraitInfoWindow(true)).
/// </summary>
public class PortraitSysWrap
{
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(PortraitSys));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "PortraitSys", typeof(PortraitSys), regs, fields, "ISystem");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, PortraitSys.Instance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowPortraitInfoWindow(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		PortraitSys obj = LuaScriptMgr.GetNetObject<PortraitSys>(L, 1);
		// Without the flag the window opens, as the C# default.
		obj.ShowPortraitInfoWindow(count < 2 || LuaScriptMgr.GetBoolean(L, 2));
		return 0;
	}

	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("ShowPortraitInfoWindow", ShowPortraitInfoWindow),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Instance", get_Instance, null),
	};
}
