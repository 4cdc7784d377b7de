/*
 * Lets Lua scripts create a tortador.CSClientLuaReq and read or write its cmd, body, compress and
 * err_inside members. Register hands the regs method table and the fields accessor table to
 * LuaScriptMgr.RegisterLib, which ties these static callbacks to the Lua-side type. Each accessor
 * finds its target object in stack slot 1 and checks it before touching it. Getters push one value
 * and return 1. Setters take the new value from slot 3 and return 0.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds tortador.CSClientLuaReq to Lua. Every callback reports misuse through luaL_error rather than
/// a C# exception.
/// </summary>
public class CSClientLuaReqWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCSClientLuaReq(IntPtr L)
	{
		// The argument count decides the overload: only a call with no arguments builds an object,
		// so New(x) reaches the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			var obj = new tortador.CSClientLuaReq();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error and does not return normally, so the return 0 only
		// satisfies the C# signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: CSClientLuaReq.New");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type itself rather than an instance, so Lua code can pass it where a
		// type is expected.
		LuaScriptMgr.Push(L, typeof(tortador.CSClientLuaReq));
		return 1;
	}
	
	/// <summary>
	/// Only these two names are callable as methods on the Lua type; member access goes through
	/// fields instead.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateCSClientLuaReq),
		new LuaMethod("GetClassType", GetClassType),
	};
	
	/// <summary>
	/// Each entry pairs a Lua member name with its getter and setter below, so a new member needs
	/// both callbacks and an entry here.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("cmd", get_cmd, set_cmd),
		new LuaField("body", get_body, set_body),
		new LuaField("compress", get_compress, set_compress),
		new LuaField("err_inside", get_err_inside, set_err_inside),
	};

	public static void Register(IntPtr L)
	{
		// Registers the type under "tortador.CSClientLuaReq" with System.Object as its base type.
		LuaScriptMgr.RegisterLib(L, "tortador.CSClientLuaReq", typeof(tortador.CSClientLuaReq), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cmd(IntPtr L)
	{
		// Slot 1 holds the object being indexed; GetLuaObject yields null when no wrapped C#
		// object is there.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means the member was looked up on a Lua table rather than on a
			// wrapped object, so the message names an unknown member instead of a nil value.
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cmd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cmd on a nil value");
			}
		}

		// Reached only with a non-null obj, because both error branches above raise a Lua error
		// first.
		LuaScriptMgr.Push(L, obj.cmd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_body(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name body");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index body on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.body);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_compress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name compress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index compress on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.compress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_err_inside(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name err_inside");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index err_inside on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.err_inside);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cmd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cmd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cmd on a nil value");
			}
		}

        // cmd takes the string read from slot 3, so obj.cmd = "x" in Lua stores "x".
        obj.cmd = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_body(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name body");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index body on a nil value");
			}
		}

        // body is read as a string from slot 3, the same way as cmd.
        obj.body = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_compress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name compress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index compress on a nil value");
			}
		}

        // compress and err_inside are read from slot 3 as booleans, while cmd and body are read as
        // strings.
        obj.compress = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_err_inside(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name err_inside");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index err_inside on a nil value");
			}
		}

        // Returns 0 because an assignment gives nothing back to Lua.
        obj.err_inside = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
}
