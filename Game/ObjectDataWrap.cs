/*
 * Exposes the ObjectData component to Lua. Register installs a library named ObjectData, with
 * MonoBehaviour as its base type name. The library's static functions come from regs and its
 * instance fields int1, int2 and str come from fields. Each callback receives the Lua state
 * pointer and returns how many values it pushed. Getters read the object at stack slot 1 and push
 * one value, while setters read the new value from slot 3. Lua scripts cannot construct an
 * instance, so scripts obtain one through GetOrAddObjectData.
 */
using System;
using UnityEngine;
using LuaInterface;

public class ObjectDataWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateObjectData(IntPtr L)
    {
		// Calling New from Lua raises a script error, so no instance is ever built here; the
		// return value only satisfies the callback signature.
		LuaDLL.luaL_error(L, "ObjectData class does not have a constructor function");
		return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
    {
		LuaScriptMgr.Push(L, typeof(ObjectData));
		return 1;
    }

	public static void Register(IntPtr L)
    {
		LuaScriptMgr.RegisterLib(L, "ObjectData", typeof(ObjectData), regs, fields, "UnityEngine.MonoBehaviour");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_int1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes op = LuaDLL.lua_type(L, 1);

// A table in slot 1 that maps to no object means the member name is unknown; any other value is
// reported as indexing nil.
if (o == null)
{
if (op == LuaTypes.LUA_TTABLE)
{
LuaDLL.luaL_error(L, "unknown member name int1");
}
else
{
LuaDLL.luaL_error(L, "attempt to index int1 on a nil value");
}
}
		ObjectData op_obj = (ObjectData)o;
		LuaScriptMgr.Push(L, op_obj.int1);
		return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_int2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes op = LuaDLL.lua_type(L, 1);

if (o == null)
{
if (op == LuaTypes.LUA_TTABLE)
{
LuaDLL.luaL_error(L, "unknown member name int2");
}
else
{
LuaDLL.luaL_error(L, "attempt to index int2 on a nil value");
}
}
		ObjectData op_obj = (ObjectData)o;
		LuaScriptMgr.Push(L, op_obj.int2);
		return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_str(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes op = LuaDLL.lua_type(L, 1);

if (o == null)
{
if (op == LuaTypes.LUA_TTABLE)
{
LuaDLL.luaL_error(L, "unknown member name str");
}
else
{
LuaDLL.luaL_error(L, "attempt to index str on a nil value");
}
}
		ObjectData op_obj = (ObjectData)o;
		LuaScriptMgr.Push(L, op_obj.str);
		return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_int1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes op = LuaDLL.lua_type(L, 1);

if (o == null)
{
if (op == LuaTypes.LUA_TTABLE)
{
LuaDLL.luaL_error(L, "unknown member name int1");
}
else
{
LuaDLL.luaL_error(L, "attempt to index int1 on a nil value");
}
}
		ObjectData op_obj = (ObjectData)o;
		// Slot 3 holds the assigned value, following the object and key; the Int32 cast drops any
		// fraction, so 2.9 is stored as 2.
		op_obj.int1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_int2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes op = LuaDLL.lua_type(L, 1);

if (o == null)
{
if (op == LuaTypes.LUA_TTABLE)
{
LuaDLL.luaL_error(L, "unknown member name int2");
}
else
{
LuaDLL.luaL_error(L, "attempt to index int2 on a nil value");
}
}
		ObjectData op_obj = (ObjectData)o;
		op_obj.int2 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_str(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes op = LuaDLL.lua_type(L, 1);

if (o == null)
{
if (op == LuaTypes.LUA_TTABLE)
{
LuaDLL.luaL_error(L, "unknown member name str");
}
else
{
LuaDLL.luaL_error(L, "attempt to index str on a nil value");
}
}
		ObjectData op_obj = (ObjectData)o;
		op_obj.str = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
static int GetOrAddObjectData(IntPtr L)
{
    // Exactly one argument, the GameObject, is accepted.
    LuaScriptMgr.CheckArgsCount(L, 1);
    UnityEngine.GameObject gameObject = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 1);
    ObjectData obj = ObjectData.GetOrAddObjectData(gameObject);
    // The cast selects the Push overload for Unity objects.
    LuaScriptMgr.Push(L, (UnityEngine.Object)obj);
    return 1;
}

	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetOrAddObjectData", GetOrAddObjectData),
		new LuaMethod("New", _CreateObjectData),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry pairs a Lua-visible field name with its getter and setter.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("int1", get_int1, set_int1),
		new LuaField("int2", get_int2, set_int2),
		new LuaField("str", get_str, set_str),
	};
}
