/*
 * Exposes TopBarRoot to Lua as a library named "TopBarRoot", with "WindowRoot" passed as its base
 * type name. Register hands the static method table regs and field table fields to
 * LuaScriptMgr.RegisterLib. Every callback reads its inputs from the Lua stack L, acts on a
 * TopBarRoot, pushes any results and returns how many values it pushed. The field getters and
 * setters share one guard: stack slot 1 must hold a TopBarRoot instance. Setters then read the new
 * value from slot 3.
 */
using System;
using LuaInterface;

public class TopBarRootWrap 
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTopBarRoot(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			TopBarRoot obj = new TopBarRoot();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else 
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TopBarRoot.New");
		}

		return 0;
	}	
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type itself rather than an instance, so it returns one value.
		LuaScriptMgr.Push(L, typeof(TopBarRoot));
		return 1;
	}
	
	public static void Register(IntPtr L)
	{
		// Reads the static regs and fields arrays, so these arrays must already hold their entries
		// when this runs.
		LuaScriptMgr.RegisterLib(L, "TopBarRoot", typeof(TopBarRoot), regs, fields, "WindowRoot");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_isShowSystemMsg(IntPtr L)
	{
		// Slot 1 is the value being indexed. The cast on the next line happens before the null
		// check, and casting null to a class type yields null rather than throwing.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TopBarRoot obj = (TopBarRoot)o;

		if (o == null)
		{
			// Tells two failure cases apart: a Lua table in slot 1 means the member name is
			// unknown, and anything else is reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
			{
			   LuaDLL.luaL_error(L, "unknown member name m_isShowSystemMsg");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_isShowSystemMsg on a nil value");
			}
		}

		// Pushes the current field value and reports one result.
		LuaScriptMgr.Push(L, obj.m_isShowSystemMsg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_noticeTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TopBarRoot obj = (TopBarRoot)o;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
			{
			   LuaDLL.luaL_error(L, "unknown member name m_noticeTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_noticeTrans on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_noticeTrans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TopBarRoot obj = (TopBarRoot)o;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
			{
			   LuaDLL.luaL_error(L, "unknown member name time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index time on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TopType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TopBarRoot obj = (TopBarRoot)o;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
			{
			   LuaDLL.luaL_error(L, "unknown member name TopType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TopType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TopType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_m_isShowSystemMsg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TopBarRoot obj = (TopBarRoot)o;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
			{
			   LuaDLL.luaL_error(L, "unknown member name m_isShowSystemMsg");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_isShowSystemMsg on a nil value");
			}
		}

		// A Lua assignment passes the object, the key and the value, so the value sits in slot 3.
		// A setter returns 0 because it pushes nothing.
		obj.m_isShowSystemMsg = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_m_noticeTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TopBarRoot obj = (TopBarRoot)o;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
			{
			   LuaDLL.luaL_error(L, "unknown member name m_noticeTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_noticeTrans on a nil value");
			}
		}

		// Converts slot 3 to a UnityEngine.Transform through GetNetObject before storing it.
		obj.m_noticeTrans = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TopBarRoot obj = (TopBarRoot)o;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
			{
			   LuaDLL.luaL_error(L, "unknown member name time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index time on a nil value");
			}
		}

		// Lua numbers arrive as doubles, so narrowing to float can lose precision. For example,
		// 0.1 is stored as the nearest float value.
		obj.time = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TopType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TopBarRoot obj = (TopBarRoot)o;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
            
			if (types == LuaTypes.LUA_TTABLE)
			{
			   LuaDLL.luaL_error(L, "unknown member name TopType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TopType on a nil value");
			}
		}

		// The int cast truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
		obj.TopType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitWindow(IntPtr L)
    {
		// Needs exactly three stack values: the instance from a colon call, then a boolean, then a
		// number that is truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		TopBarRoot obj = LuaScriptMgr.GetNetObject<TopBarRoot>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.InitWindow(arg0,arg1);
		return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int BaseCreateWindow(IntPtr L)
    {
		// The only expected value is the instance, so Lua must call this as
		// obj:BaseCreateWindow().
		LuaScriptMgr.CheckArgsCount(L, 1);
		TopBarRoot obj = LuaScriptMgr.GetNetObject<TopBarRoot>(L, 1);
		obj.BaseCreateWindow();
		return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitTopBar(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
		TopBarRoot obj = LuaScriptMgr.GetNetObject<TopBarRoot>(L, 1);
		obj.InitTopBar();
		return 0;
    }
    
	/// <summary>
	/// Maps the names Lua scripts call to their callbacks. "New" points to the constructor wrapper.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("InitWindow", InitWindow),
		new LuaMethod("BaseCreateWindow", BaseCreateWindow),
		new LuaMethod("InitTopBar", InitTopBar),
		new LuaMethod("New", _CreateTopBarRoot),
		new LuaMethod("GetClassType", GetClassType),
	};
	
	/// <summary>
	/// Each entry pairs a Lua-visible field name with its getter and setter callbacks.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("m_isShowSystemMsg", get_m_isShowSystemMsg, set_m_isShowSystemMsg),
		new LuaField("m_noticeTrans", get_m_noticeTrans, set_m_noticeTrans),
		new LuaField("time", get_time, set_time),
		new LuaField("TopType", get_TopType, set_TopType),
	};
}
