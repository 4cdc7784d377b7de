/*
 * Exposes CSvrConfigSys to Lua scripts through the LuaInterface binding layer. Register passes the
 * regs method table and the fields property table to LuaScriptMgr.RegisterLib under the name
 * "CSvrConfigSys", with "ISystem" as its base. Each entry points at a static callback that reads
 * arguments off the Lua stack L, calls the matching C# member, pushes any result, and returns how
 * many values it pushed. Instance callbacks expect the CSvrConfigSys object in stack slot 1, so
 * Lua calls them with colon syntax.
 */
using System;
using LuaInterface;

public class CSvrConfigSysWrap
{
	/// <summary>
	/// Each string here is the name Lua sees; "New" maps to the constructor callback rather than to
	/// a method of that name.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetCurrentMainCityType", GetCurrentMainCityType),
		new LuaMethod("Init", Init),
		new LuaMethod("Reset", Reset),
		new LuaMethod("InitData", InitData),
		new LuaMethod("SetSvrData", SetSvrData),
		new LuaMethod("GetSvrData", GetSvrData),
		new LuaMethod("SetSvrValueSimple", SetSvrValueSimple),
		new LuaMethod("GetSvrValueSimple", GetSvrValueSimple),
		new LuaMethod("New", _CreateCSvrConfigSys),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// A null setter leaves the field read-only from Lua, so only Instance can be assigned from
	/// scripts.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Instance", get_Instance, set_Instance),
		new LuaField("m_canPay", get_m_canPay, null),
		new LuaField("CallBackUrl", get_CallBackUrl, null),
		new LuaField("m_lastLoginTime", get_m_lastLoginTime, null),
		new LuaField("m_svrDes", get_m_svrDes, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCSvrConfigSys(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Construction takes no arguments; any other argument count reaches the luaL_error below.
		if (count == 0)
		{
			CSvrConfigSys obj = new CSvrConfigSys();
			// The cast selects the UnityEngine.Object overload of Push, which requires
			// CSvrConfigSys to derive from UnityEngine.Object.
			LuaScriptMgr.Push(L, (UnityEngine.Object)obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CSvrConfigSys.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(CSvrConfigSys));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "CSvrConfigSys", typeof(CSvrConfigSys), regs, fields, "ISystem");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so nothing is read from the stack before pushing it.
		LuaScriptMgr.Push(L, (UnityEngine.Object)CSvrConfigSys.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_canPay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes t;
		// When slot 1 holds no bound object, the message depends on what is there: a plain Lua
		// table gets "unknown member", and nil or any other value gets "index on a nil value".
		if (o == null)
		{
			t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_canPay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_canPay on a nil value");
			}
		}
		CSvrConfigSys obj = (CSvrConfigSys)o;
		LuaScriptMgr.Push(L, obj.m_canPay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CallBackUrl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes t;
		if (o == null)
		{
			t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CallBackUrl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CallBackUrl on a nil value");
			}
		}
		CSvrConfigSys obj = (CSvrConfigSys)o;
		LuaScriptMgr.Push(L, obj.CallBackUrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_lastLoginTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes t;
		if (o == null)
		{
			t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_lastLoginTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_lastLoginTime on a nil value");
			}
		}
		CSvrConfigSys obj = (CSvrConfigSys)o;
		LuaScriptMgr.Push(L, obj.m_lastLoginTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_svrDes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes t;
		if (o == null)
		{
			t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_svrDes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_svrDes on a nil value");
			}
		}
		CSvrConfigSys obj = (CSvrConfigSys)o;
		LuaScriptMgr.Push(L, obj.m_svrDes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		// A field setter receives the table, the key and the new value on the stack, so the value
		// comes from slot 3.
		CSvrConfigSys.Instance = LuaScriptMgr.GetNetObject<CSvrConfigSys>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentMainCityType(IntPtr L)
	{
		// The expected count includes the object itself, so one means no further arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CSvrConfigSys obj = LuaScriptMgr.GetNetObject<CSvrConfigSys>(L, 1);
		CSvrConfigSys.EnumMaincityType o = obj.GetCurrentMainCityType();
		// The enum result goes through PushEnum, not Push, so Lua receives it as an enum value.
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CSvrConfigSys obj = LuaScriptMgr.GetNetObject<CSvrConfigSys>(L, 1);
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CSvrConfigSys obj = LuaScriptMgr.GetNetObject<CSvrConfigSys>(L, 1);
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CSvrConfigSys obj = LuaScriptMgr.GetNetObject<CSvrConfigSys>(L, 1);
		// The package comes from slot 2 as a .NET object.
		tortador.SCPackage arg0 = LuaScriptMgr.GetNetObject<tortador.SCPackage>(L, 2);
		obj.InitData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSvrData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// SetSvrData dispatches on the stack size. A count of 1 (self only) calls the
		// parameterless overload. A count of 12 means self plus 11 arguments in this order: store
		// type, string, success callback, bool, special-fail callback, two bools, send option, two
		// bools, fail callback.
		if (count == 1)
		{
			CSvrConfigSys obj = LuaScriptMgr.GetNetObject<CSvrConfigSys>(L, 1);
			obj.SetSvrData();
			return 0;
		}
		else if (count == 12)
		{
			CSvrConfigSys obj = LuaScriptMgr.GetNetObject<CSvrConfigSys>(L, 1);
			CSvrConfigSys.EnumClientStoreType arg0 = LuaScriptMgr.GetNetObject<CSvrConfigSys.EnumClientStoreType>(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			NetMsgCallBack arg2 = LuaScriptMgr.GetNetObject<NetMsgCallBack>(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			NetMsgSpecialFailCallBack arg4 = LuaScriptMgr.GetNetObject<NetMsgSpecialFailCallBack>(L, 6);
			bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
			bool arg6 = LuaScriptMgr.GetBoolean(L, 8);
			CNetSendOption arg7 = LuaScriptMgr.GetNetObject<CNetSendOption>(L, 9);
			bool arg8 = LuaScriptMgr.GetBoolean(L, 10);
			bool arg9 = LuaScriptMgr.GetBoolean(L, 11);
			NetMsgFailCallBack arg10 = LuaScriptMgr.GetNetObject<NetMsgFailCallBack>(L, 12);
			obj.SetSvrData(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CSvrConfigSys.SetSvrData");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSvrData(IntPtr L)
	{
		// Eleven slots hold self plus ten arguments. The order matches the long SetSvrData form
		// without its string, so the success callback is at slot 3 here rather than slot 4.
		LuaScriptMgr.CheckArgsCount(L, 11);
		CSvrConfigSys obj = LuaScriptMgr.GetNetObject<CSvrConfigSys>(L, 1);
		CSvrConfigSys.EnumClientStoreType arg0 = LuaScriptMgr.GetNetObject<CSvrConfigSys.EnumClientStoreType>(L, 2);
		NetMsgCallBack arg1 = LuaScriptMgr.GetNetObject<NetMsgCallBack>(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		NetMsgSpecialFailCallBack arg3 = LuaScriptMgr.GetNetObject<NetMsgSpecialFailCallBack>(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
		CNetSendOption arg6 = LuaScriptMgr.GetNetObject<CNetSendOption>(L, 8);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 9);
		bool arg8 = LuaScriptMgr.GetBoolean(L, 10);
		NetMsgFailCallBack arg9 = LuaScriptMgr.GetNetObject<NetMsgFailCallBack>(L, 11);
		obj.GetSvrData(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSvrValueSimple(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CSvrConfigSys obj = LuaScriptMgr.GetNetObject<CSvrConfigSys>(L, 1);
		// Lua numbers arrive as doubles, and the int cast truncates toward zero, so 3.9 becomes 3
		// and -2.5 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetSvrValueSimple(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSvrValueSimple(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CSvrConfigSys obj = LuaScriptMgr.GetNetObject<CSvrConfigSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The callback is read as a .NET delegate object. Any value is handed to it rather than
		// pushed, so this callback returns 0.
		CSvrConfigSys.CallBack arg1 = LuaScriptMgr.GetNetObject<CSvrConfigSys.CallBack>(L, 3);
		obj.GetSvrValueSimple(arg0, arg1);
		return 0;
	}
}
