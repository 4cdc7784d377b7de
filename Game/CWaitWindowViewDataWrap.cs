/*
 * Exposes CWaitWindowViewData to Lua scripts through the LuaInterface binding: a constructor, a
 * type query and fourteen fields that Lua can read and write as if they were table entries.
 * Register hands the method table and the field table to LuaScriptMgr.RegisterLib, so it must run
 * on a Lua state before any script uses the name CWaitWindowViewData. Each field has a getter and
 * a setter pair. Both halves fetch the wrapped object from stack slot 1 and raise a Lua error if
 * there is none. Getters then push the field's current value, and setters read the new value from
 * slot 3 and store it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Static holder only; every member works on the Lua stack passed in as L and keeps no state of its
/// own between calls.
/// </summary>
public class CWaitWindowViewDataWrap
{
	/// <summary>
	/// Callable entries of the Lua class table: New builds an instance and GetClassType returns the
	/// System.Type. It is public, unlike the field table, so other code can read the same array
	/// that Register passes in.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateCWaitWindowViewData),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Maps each Lua-visible field name to its getter and setter. The name strings must match the
	/// C# field names for the error messages to make sense. Adding a field here needs both
	/// callbacks below, and the field must exist on CWaitWindowViewData.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("m_warBeginTime", get_m_warBeginTime, set_m_warBeginTime),
		new LuaField("m_warEndTime", get_m_warEndTime, set_m_warEndTime),
		new LuaField("m_joinTime", get_m_joinTime, set_m_joinTime),
		new LuaField("m_matchStartTime", get_m_matchStartTime, set_m_matchStartTime),
		new LuaField("m_curTurn", get_m_curTurn, set_m_curTurn),
		new LuaField("m_curLayer", get_m_curLayer, set_m_curLayer),
		new LuaField("m_hasReady", get_m_hasReady, set_m_hasReady),
		new LuaField("m_selfTeam", get_m_selfTeam, set_m_selfTeam),
		new LuaField("m_stat", get_m_stat, set_m_stat),
		new LuaField("m_overEndTime", get_m_overEndTime, set_m_overEndTime),
		new LuaField("m_win_num", get_m_win_num, set_m_win_num),
		new LuaField("m_lose_num", get_m_lose_num, set_m_lose_num),
		new LuaField("m_con_win_num", get_m_con_win_num, set_m_con_win_num),
		new LuaField("m_matchBeginTime", get_m_matchBeginTime, set_m_matchBeginTime),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCWaitWindowViewData(IntPtr L)
	{
		// The number of arguments on the Lua stack decides which constructor form applies; only
		// the argument-less form exists.
		int count = LuaDLL.lua_gettop(L);

		// Works only for a dot call with no arguments. With a colon call such as
		// CWaitWindowViewData:New(), Lua passes the class table as an argument, so count becomes 1
		// and the else branch raises the error.
		if (count == 0)
		{
			CWaitWindowViewData obj = new CWaitWindowViewData();
			// PushObject hands Lua a reference to the new C# object, so later field accesses from
			// Lua operate on this same instance.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error, which in Lua does not return to this method, so the
			// return 0 below only satisfies the C# compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: CWaitWindowViewData.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type itself, not an instance, which lets scripts compare or pass the
		// type to other bound C# calls.
		LuaScriptMgr.Push(L, typeof(CWaitWindowViewData));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The final argument names System.Object as the base type, so lookups that miss in regs
		// and fields fall back to what the binding registers for System.Object.
		LuaScriptMgr.RegisterLib(L, "CWaitWindowViewData", typeof(CWaitWindowViewData), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_warBeginTime(IntPtr L)
	{
		// Slot 1 holds the value Lua indexed, for example obj in obj.m_warBeginTime. GetLuaObject
		// maps it back to the C# object, or gives null when nothing is mapped.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The raw Lua type is read only to choose the error text below; it plays no part in the
		// success path.
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			// A plain Lua table that maps to no C# object most likely means the script used a
			// missing member on a non-wrapped table. Nil or any other unmapped value gets the
			// nil-index message instead.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_warBeginTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_warBeginTime on a nil value");
		}

		// This line is reached only with a non-null o, because both error branches above raise a
		// Lua error. The cast assumes the object in slot 1 is a CWaitWindowViewData; any other
		// mapped type would throw InvalidCastException here.
		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// The numeric field goes through the Push overload chosen by its C# type, so Lua receives
		// a number value rather than a wrapped object.
		LuaScriptMgr.Push(L, obj.m_warBeginTime);
		// One value was pushed, so Lua's field read yields exactly that value.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_warEndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_warEndTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_warEndTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// Same pattern as m_warBeginTime: validate slot 1, cast, then push the single field value.
		LuaScriptMgr.Push(L, obj.m_warEndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_joinTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_joinTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_joinTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		LuaScriptMgr.Push(L, obj.m_joinTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_matchStartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_matchStartTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_matchStartTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		LuaScriptMgr.Push(L, obj.m_matchStartTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_curTurn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_curTurn");
			else
				LuaDLL.luaL_error(L, "attempt to index m_curTurn on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// Reads the stored value as last written. The setter below truncates Lua numbers, so a
		// script that set 2.9 reads back 2.
		LuaScriptMgr.Push(L, obj.m_curTurn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_curLayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_curLayer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_curLayer on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		LuaScriptMgr.Push(L, obj.m_curLayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_hasReady(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_hasReady");
			else
				LuaDLL.luaL_error(L, "attempt to index m_hasReady on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// The setter converts the incoming value to a number, so m_hasReady reaches Lua as a
		// number and not a boolean; a script testing it with a plain if will treat 0 as true.
		LuaScriptMgr.Push(L, obj.m_hasReady);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_selfTeam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_selfTeam");
			else
				LuaDLL.luaL_error(L, "attempt to index m_selfTeam on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// Unlike the numeric getters, this uses PushObject, so Lua receives a wrapped reference to
		// the list held in the field. It does not receive a Lua table built from the list's
		// contents.
		LuaScriptMgr.PushObject(L, obj.m_selfTeam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_stat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_stat");
			else
				LuaDLL.luaL_error(L, "attempt to index m_stat on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// Pushes m_stat exactly as stored; the binding attaches no meaning to particular values.
		LuaScriptMgr.Push(L, obj.m_stat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_overEndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_overEndTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_overEndTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		LuaScriptMgr.Push(L, obj.m_overEndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_win_num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_win_num");
			else
				LuaDLL.luaL_error(L, "attempt to index m_win_num on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		LuaScriptMgr.Push(L, obj.m_win_num);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_lose_num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_lose_num");
			else
				LuaDLL.luaL_error(L, "attempt to index m_lose_num on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		LuaScriptMgr.Push(L, obj.m_lose_num);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_con_win_num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_con_win_num");
			else
				LuaDLL.luaL_error(L, "attempt to index m_con_win_num on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		LuaScriptMgr.Push(L, obj.m_con_win_num);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_matchBeginTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_matchBeginTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_matchBeginTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// Last getter in the table order; like the others it returns 1 to report one pushed
		// result.
		LuaScriptMgr.Push(L, obj.m_matchBeginTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_warBeginTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_warBeginTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_warBeginTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// On assignment Lua passes the object in slot 1, the key in slot 2 and the new value in
		// slot 3, hence index 3. The C# cast truncates toward zero: 12.7 becomes 12 and -3.5
		// becomes -3.
		obj.m_warBeginTime = (int)LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because an assignment produces no value for Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_warEndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_warEndTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_warEndTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		obj.m_warEndTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_joinTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_joinTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_joinTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// Same truncating conversion applies; a fractional time value from Lua loses its fraction
		// when stored.
		obj.m_joinTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_matchStartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_matchStartTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_matchStartTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		obj.m_matchStartTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_curTurn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_curTurn");
			else
				LuaDLL.luaL_error(L, "attempt to index m_curTurn on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// No range check is made: a negative or zero turn from Lua is stored as given.
		obj.m_curTurn = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_curLayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_curLayer");
			else
				LuaDLL.luaL_error(L, "attempt to index m_curLayer on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		obj.m_curLayer = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_hasReady(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_hasReady");
			else
				LuaDLL.luaL_error(L, "attempt to index m_hasReady on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// Takes the same numeric path as the time fields, so a Lua boolean in slot 3 is not
		// accepted as a flag here; the script must pass a number.
		obj.m_hasReady = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_selfTeam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_selfTeam");
			else
				LuaDLL.luaL_error(L, "attempt to index m_selfTeam on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// GetNetObject reads slot 3 as a List of tortador.TeamPvpMatchInfo, and the field is
		// replaced by whatever that call returns for slot 3. Lua-side code holding the old list
		// keeps that old reference.
		obj.m_selfTeam = LuaScriptMgr.GetNetObject<List<tortador.TeamPvpMatchInfo>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_stat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_stat");
			else
				LuaDLL.luaL_error(L, "attempt to index m_stat on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// m_stat is stored as the truncated number, with no check against any set of allowed
		// values.
		obj.m_stat = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_overEndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_overEndTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_overEndTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		obj.m_overEndTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_win_num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_win_num");
			else
				LuaDLL.luaL_error(L, "attempt to index m_win_num on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// The win and loss counters are written independently, so Lua must update each one itself;
		// no derived total is kept in step.
		obj.m_win_num = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_lose_num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_lose_num");
			else
				LuaDLL.luaL_error(L, "attempt to index m_lose_num on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		obj.m_lose_num = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_con_win_num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_con_win_num");
			else
				LuaDLL.luaL_error(L, "attempt to index m_con_win_num on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// As with the other counters, 5.9 from Lua is stored as 5.
		obj.m_con_win_num = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_matchBeginTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_matchBeginTime");
			else
				LuaDLL.luaL_error(L, "attempt to index m_matchBeginTime on a nil value");
		}

		CWaitWindowViewData obj = (CWaitWindowViewData)o;
		// Stored separately from m_matchStartTime; setting one leaves the other unchanged.
		obj.m_matchBeginTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
