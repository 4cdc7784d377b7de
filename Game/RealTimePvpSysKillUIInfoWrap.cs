/*
 * Exposes RealTimePvpSysKillUIInfo to Lua scripts under the same name, with System.Object as its
 * base. Register hands the method table and the field table to LuaScriptMgr.RegisterLib. Scripts
 * can then construct instances from a SCBattleKillPush through New and read four members through
 * getter callbacks. Every callback receives the Lua state pointer, reads its arguments from the
 * Lua stack and returns the number of values it pushed.
 */
using tortador;
using LuaInterface;
using System;
public class RealTimePvpSysKillUIInfoWrap
{
	/// <summary>
	/// Scripts call these entries as functions on the library table, such as
	/// RealTimePvpSysKillUIInfo.New(msg).
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", new LuaCSFunction(RealTimePvpSysKillUIInfoWrap._CreateRealTimePvpSysKillUIInfo)),
		new LuaMethod("GetClassType", new LuaCSFunction(RealTimePvpSysKillUIInfoWrap.GetClassType))
	};
	/// <summary>
	/// Every setter slot is null, so these four members have getters but no setters on the Lua
	/// side.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("m_killer", new LuaCSFunction(RealTimePvpSysKillUIInfoWrap.get_m_killer), null),
		new LuaField("m_beKill", new LuaCSFunction(RealTimePvpSysKillUIInfoWrap.get_m_beKill), null),
		new LuaField("m_combo_kill", new LuaCSFunction(RealTimePvpSysKillUIInfoWrap.get_m_combo_kill), null),
		new LuaField("m_time", new LuaCSFunction(RealTimePvpSysKillUIInfoWrap.get_m_time), null)
	};
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateRealTimePvpSysKillUIInfo(IntPtr L)
	{
		// The argument count decides the case: exactly one argument builds an instance, and any
		// other count raises a Lua error and reports zero results.
		int num = LuaDLL.lua_gettop(L);
		int result;
		if (num == 1)
		{
			// Stack slot 1 must hold the battle kill push message that the constructor is given.
			SCBattleKillPush netObject = LuaScriptMgr.GetNetObject<SCBattleKillPush>(L, 1);
			RealTimePvpSysKillUIInfo o = new RealTimePvpSysKillUIInfo(netObject);
			LuaScriptMgr.PushObject(L, o);
			// One value, the new wrapped object, is left on the Lua stack.
			result = 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: RealTimePvpSysKillUIInfo.New");
			result = 0;
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the CLR Type object, not an instance.
		LuaScriptMgr.Push(L, typeof(RealTimePvpSysKillUIInfo));
		return 1;
	}
	public static void Register(IntPtr L)
	{
		// Must run before any script touches the RealTimePvpSysKillUIInfo name.
		LuaScriptMgr.RegisterLib(L, "RealTimePvpSysKillUIInfo", typeof(RealTimePvpSysKillUIInfo), RealTimePvpSysKillUIInfoWrap.regs, RealTimePvpSysKillUIInfoWrap.fields, "System.Object");
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_killer(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// A null result means slot 1 is not a wrapped object: a Lua table gets the unknown-member
		// error, and any other value gets the nil-index error.
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_killer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_killer on a nil value");
			}
		}
		RealTimePvpSysKillUIInfo realTimePvpSysKillUIInfo = (RealTimePvpSysKillUIInfo)luaObject;
		LuaScriptMgr.Push(L, realTimePvpSysKillUIInfo.m_killer);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_beKill(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_beKill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_beKill on a nil value");
			}
		}
		RealTimePvpSysKillUIInfo realTimePvpSysKillUIInfo = (RealTimePvpSysKillUIInfo)luaObject;
		// Same checks as get_m_killer, but pushes m_beKill.
		LuaScriptMgr.Push(L, realTimePvpSysKillUIInfo.m_beKill);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_combo_kill(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_combo_kill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_combo_kill on a nil value");
			}
		}
		RealTimePvpSysKillUIInfo realTimePvpSysKillUIInfo = (RealTimePvpSysKillUIInfo)luaObject;
		// Same checks as get_m_killer, but pushes m_combo_kill.
		LuaScriptMgr.Push(L, realTimePvpSysKillUIInfo.m_combo_kill);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_time(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_time on a nil value");
			}
		}
		RealTimePvpSysKillUIInfo realTimePvpSysKillUIInfo = (RealTimePvpSysKillUIInfo)luaObject;
		// Same checks as get_m_killer, but pushes m_time.
		LuaScriptMgr.Push(L, realTimePvpSysKillUIInfo.m_time);
		return 1;
	}
}
