/*
 * Exposes tortador.SCPackage to Lua scripts. Register hands the regs method table and the fields
 * accessor table to LuaScriptMgr.RegisterLib. Scripts then build instances with New, read and
 * write head and body through paired get and set callbacks, and call GetHashCode and Equals, which
 * forward to the .NET object. Each callback reads its arguments from the Lua stack and returns the
 * number of results it pushed.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for tortador.SCPackage. It is registered as the library "tortador.SCPackage" with
/// "System.Object" as its base, so scripts reach it by that qualified name.
/// </summary>
public class SCPackageWrap {
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSCPackage(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			global::tortador.SCPackage obj = new global::tortador.SCPackage();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			LuaDLL.luaL_error(L, "invalid arguments to method: SCPackage.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the Type object itself, not an instance.
		LuaScriptMgr.Push(L, typeof(tortador.SCPackage));
		return 1;
	}

	public static void Register(IntPtr L) { 
	// Must run on a Lua state before scripts use this name. C# guarantees that regs and fields are
	// initialized before this static method runs.
	LuaScriptMgr.RegisterLib(L, "tortador.SCPackage", typeof(global::tortador.SCPackage), regs, fields, "System.Object");
	}

 	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_head(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// Null means slot 1 holds no SCPackage. A table there gets the "unknown member" error, and
		// anything else, such as nil, gets the nil-index error.
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name head");
			else 
				LuaDLL.luaL_error(L, "attempt to index head on a nil value");
		}

		global::tortador.SCPackage obj = (global::tortador.SCPackage)o;
		LuaScriptMgr.PushObject(L, obj.head);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_body(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name body");
			else 
				LuaDLL.luaL_error(L, "attempt to index body on a nil value");
		}

		global::tortador.SCPackage obj = (global::tortador.SCPackage)o;
		LuaScriptMgr.PushObject(L, obj.body);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_head(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name head");
			else 
				LuaDLL.luaL_error(L, "attempt to index head on a nil value");
		}

		global::tortador.SCPackage obj = (global::tortador.SCPackage)o;
		// For a field assignment the stack holds the object, the key and then the new value, so
		// the value is taken from index 3 and converted to SCPackageHead.
		obj.head = LuaScriptMgr.GetNetObject<global::tortador.SCPackageHead>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_body(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name body");
			else 
				LuaDLL.luaL_error(L, "attempt to index body on a nil value");
		}

		global::tortador.SCPackage obj = (global::tortador.SCPackage)o;
		obj.body = LuaScriptMgr.GetNetObject<global::tortador.SCPackageBody>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		// Exactly one argument, the object itself, is required.
		LuaScriptMgr.CheckArgsCount(L, 1);
		tortador.SCPackage obj = LuaScriptMgr.GetNetObject<tortador.SCPackage>(L, 1);
		int o = obj.GetHashCode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The typed pair is tested before the object fallback, so a second SCPackage argument
		// takes this branch. Any other value is read through GetVarObject in the next branch.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(tortador.SCPackage), typeof(tortador.SCPackage) }, 1))
		{
			tortador.SCPackage obj = LuaScriptMgr.GetNetObject<tortador.SCPackage>(L, 1);
			tortador.SCPackage arg0 = LuaScriptMgr.GetNetObject<tortador.SCPackage>(L, 2);
			bool o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(tortador.SCPackage), typeof(object) }, 1))
		{
			tortador.SCPackage obj = LuaScriptMgr.GetNetObject<tortador.SCPackage>(L, 1);
			object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			bool o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Reached when the count is not 2 or neither type check passes.
		LuaDLL.luaL_error(L, "invalid arguments to method: SCPackage.Equals");
		return 0;
	}

	public static LuaMethod[] regs = new LuaMethod[] {
		new LuaMethod("GetHashCode", GetHashCode),
		new LuaMethod("Equals", Equals),
		new LuaMethod("New", _CreateSCPackage),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry pairs a getter with a setter, so head and body are both readable and writable
	/// from Lua.
	/// </summary>
	static LuaField[] fields = new LuaField[] {
		new LuaField("head", get_head, set_head),
		new LuaField("body", get_body, set_body),
	};
}
