/*
 * Exposes the global TaskStatus type to Lua under the name "TaskStatus", through Register and
 * LuaScriptMgr.RegisterLib. Scripts can construct it with New, fetch its Type with GetClassType,
 * and read or write m_task, m_finished and m_has. Getters find the object in stack slot 1 and push
 * the field's value. Setters read the new value from slot 3.
 */
using System;
using LuaInterface;

public class TaskStatusWrap {
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTaskStatus(IntPtr L) {
		// The argument count picks the constructor: 0 calls the parameterless one and 2 calls the
		// (int, bool) one. A count of 1, or more than 2, raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			global::TaskStatus obj = new global::TaskStatus();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else if (count == 2) {
			// The Lua number is cast to int, which truncates toward zero, so 3.7 becomes 3 and
			// -2.5 becomes -2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			global::TaskStatus obj = new global::TaskStatus(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskStatus.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, typeof(TaskStatus));
		return 1;
	}

	public static void Register(IntPtr L) { 
	LuaScriptMgr.RegisterLib(L, "TaskStatus", typeof(global::TaskStatus), regs, fields, "System.Object");
	}

 	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_task(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// Null means slot 1 holds no TaskStatus. A table gives the "unknown member" message, and
		// nil or any other value gives the nil-index message.
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_task");
			else 
				LuaDLL.luaL_error(L, "attempt to index m_task on a nil value");
		}

		global::TaskStatus obj = (global::TaskStatus)o;
		// m_task goes through PushObject as an object, while the two flags below use Push so Lua
		// receives plain booleans.
		LuaScriptMgr.PushObject(L, obj.m_task);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_finished(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_finished");
			else 
				LuaDLL.luaL_error(L, "attempt to index m_finished on a nil value");
		}

		global::TaskStatus obj = (global::TaskStatus)o;
		LuaScriptMgr.Push(L, obj.m_finished);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_has(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_has");
			else 
				LuaDLL.luaL_error(L, "attempt to index m_has on a nil value");
		}

		global::TaskStatus obj = (global::TaskStatus)o;
		LuaScriptMgr.Push(L, obj.m_has);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_task(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_task");
			else 
				LuaDLL.luaL_error(L, "attempt to index m_task on a nil value");
		}

		global::TaskStatus obj = (global::TaskStatus)o;
		// The value is read from stack index 3, after the object and the key, and converted to
		// zenrelin.Task.
		obj.m_task = LuaScriptMgr.GetNetObject<global::zenrelin.Task>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_finished(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_finished");
			else 
				LuaDLL.luaL_error(L, "attempt to index m_finished on a nil value");
		}

		global::TaskStatus obj = (global::TaskStatus)o;
		// GetBoolean converts the assigned value in slot 3 to a C# bool before storing it.
		obj.m_finished = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_has(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name m_has");
			else 
				LuaDLL.luaL_error(L, "attempt to index m_has on a nil value");
		}

		global::TaskStatus obj = (global::TaskStatus)o;
		obj.m_has = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Only New and GetClassType are callable on the TaskStatus table. No GetHashCode or Equals
	/// entry is registered here.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[] {
		new LuaMethod("New", _CreateTaskStatus),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// All three fields have both a getter and a setter, so each is readable and writable from Lua.
	/// </summary>
	static LuaField[] fields = new LuaField[] {
		new LuaField("m_task", get_m_task, set_m_task),
		new LuaField("m_finished", get_m_finished, set_m_finished),
		new LuaField("m_has", get_m_has, set_m_has),
	};
}
