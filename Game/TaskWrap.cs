/*
 * Exposes zenrelin.Task to Lua scripts. Register hands LuaScriptMgr a library named zenrelin.Task:
 * its functions are New and GetClassType, and each of its properties maps to a getter and setter
 * callback below. Every callback receives the raw Lua state pointer, reads its arguments from the
 * Lua stack, pushes any results back, and returns how many values it pushed. The property
 * callbacks share one pattern: fetch the Task in stack slot 1, raise a Lua error if there is none,
 * then either push one field's value or overwrite that field from stack slot 3.
 */
using System;
using LuaInterface;

public class TaskWrap
{
	/// <summary>
	/// The attribute lets AOT-compiled Mono builds pass this static method to native Lua as a
	/// function pointer. Every callback in the class carries it and keeps the LuaCSFunction shape:
	/// one IntPtr in, an int result count out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTask(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed to this call.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds a Task. A call that passes anything, including a
		// receiver supplied by colon syntax such as Task:New(), has a count of 1 or more and falls
		// through to the error.
		if (count == 0)
		{
			zenrelin.Task obj = new zenrelin.Task();
			// The fresh Task is pushed as the single result, which the returned 1 reports to Lua.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error and does not come back to this frame, so the return 0
		// after it only satisfies the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: Task.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Arguments are not inspected; this always pushes exactly one value, the System.Type of
		// zenrelin.Task.
		LuaScriptMgr.Push(L, typeof(zenrelin.Task));
		return 1;
	}

	/// <summary>
	/// Library-level functions. This array is public, unlike fields, and both are handed to
	/// RegisterLib together.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateTask),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Nineteen Lua property names, each bound to a getter and a setter. Only reward has a null
	/// setter, so scripts can read it but this table gives it no write path. Exposing another Task
	/// field needs a new entry here plus its two callbacks.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("ID", get_ID, set_ID),
		new LuaField("taskName", get_taskName, set_taskName),
		new LuaField("taskInformation", get_taskInformation, set_taskInformation),
		new LuaField("type", get_type, set_type),
		new LuaField("dtype", get_dtype, set_dtype),
		new LuaField("pretask", get_pretask, set_pretask),
		new LuaField("appearLevel", get_appearLevel, set_appearLevel),
		new LuaField("completeType", get_completeType, set_completeType),
		new LuaField("completeTimes", get_completeTimes, set_completeTimes),
		new LuaField("param_1", get_param_1, set_param_1),
		new LuaField("param_2", get_param_2, set_param_2),
		new LuaField("reward", get_reward, null),
		new LuaField("skip", get_skip, set_skip),
		new LuaField("taskicon", get_taskicon, set_taskicon),
		new LuaField("active", get_active, set_active),
		new LuaField("tasktitle", get_tasktitle, set_tasktitle),
		new LuaField("priority", get_priority, set_priority),
		new LuaField("levelid", get_levelid, set_levelid),
		new LuaField("levelcolor", get_levelcolor, set_levelcolor),
	};

	static public void Register(IntPtr L)
	{
		// Registers under the dotted name zenrelin.Task with System.Object as the base name. The
		// static regs and fields arrays are initialized before this method can run, so neither is
		// null here.
		LuaScriptMgr.RegisterLib(L, "zenrelin.Task", typeof(zenrelin.Task), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// Slot 1 holds the value being indexed. GetLuaObject maps it back to a CLR object, and the
		// cast expects that object to be a Task.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		// A null here means slot 1 did not resolve to a Task. The two messages tell apart a plain
		// Lua table, reported as lacking this member, from any other value, reported as indexing
		// nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ID");
			else
				return LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
		}

		// Push chooses the Lua representation from the C# type of ID. One value goes on the stack,
		// hence the return of 1.
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_taskName(IntPtr L)
	{
		// Same steps as get_ID; only the member name in the error text and the field pushed
		// differ.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name taskName");
			else
				return LuaDLL.luaL_error(L, "attempt to index taskName on a nil value");
		}

		// taskName is one of four string-typed properties, along with taskInformation, taskicon
		// and tasktitle, that the setters fill through GetString.
		LuaScriptMgr.Push(L, obj.taskName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_taskInformation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name taskInformation");
			else
				return LuaDLL.luaL_error(L, "attempt to index taskInformation on a nil value");
		}

		LuaScriptMgr.Push(L, obj.taskInformation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name type");
			else
				return LuaDLL.luaL_error(L, "attempt to index type on a nil value");
		}

		// The field named type is pushed like any other int property. Its Lua name is just a key
		// in fields and does not clash with any Lua keyword.
		LuaScriptMgr.Push(L, obj.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dtype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name dtype");
			else
				return LuaDLL.luaL_error(L, "attempt to index dtype on a nil value");
		}

		LuaScriptMgr.Push(L, obj.dtype);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pretask(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name pretask");
			else
				return LuaDLL.luaL_error(L, "attempt to index pretask on a nil value");
		}

		// pretask is written through an (int) cast in set_pretask, so it reads back as a whole
		// number.
		LuaScriptMgr.Push(L, obj.pretask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_appearLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name appearLevel");
			else
				return LuaDLL.luaL_error(L, "attempt to index appearLevel on a nil value");
		}

		// Reads appearLevel straight from the Task instance, so any change a setter made earlier
		// on the same object shows up here.
		LuaScriptMgr.Push(L, obj.appearLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_completeType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name completeType");
			else
				return LuaDLL.luaL_error(L, "attempt to index completeType on a nil value");
		}

		LuaScriptMgr.Push(L, obj.completeType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_completeTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name completeTimes");
			else
				return LuaDLL.luaL_error(L, "attempt to index completeTimes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.completeTimes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_param_1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name param_1");
			else
				return LuaDLL.luaL_error(L, "attempt to index param_1 on a nil value");
		}

		// param_1 and param_2 are two separate fields, each with its own getter and setter pair;
		// nothing ties their values together here.
		LuaScriptMgr.Push(L, obj.param_1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_param_2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name param_2");
			else
				return LuaDLL.luaL_error(L, "attempt to index param_2 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.param_2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name reward");
			else
				return LuaDLL.luaL_error(L, "attempt to index reward on a nil value");
		}

		// reward uses PushObject, the same call _CreateTask uses for a whole Task, instead of the
		// typed Push the other getters use. fields gives reward no setter.
		LuaScriptMgr.PushObject(L, obj.reward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name skip");
			else
				return LuaDLL.luaL_error(L, "attempt to index skip on a nil value");
		}

		// Returns whatever skip holds. If it was last set from Lua, that is the truncated integer
		// set_skip stored.
		LuaScriptMgr.Push(L, obj.skip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_taskicon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name taskicon");
			else
				return LuaDLL.luaL_error(L, "attempt to index taskicon on a nil value");
		}

		LuaScriptMgr.Push(L, obj.taskicon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_active(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name active");
			else
				return LuaDLL.luaL_error(L, "attempt to index active on a nil value");
		}

		// A value written from Lua comes back truncated. For example, active = 1.9 is stored as 1
		// by set_active, so this getter then pushes 1.
		LuaScriptMgr.Push(L, obj.active);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tasktitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name tasktitle");
			else
				return LuaDLL.luaL_error(L, "attempt to index tasktitle on a nil value");
		}

		LuaScriptMgr.Push(L, obj.tasktitle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_priority(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name priority");
			else
				return LuaDLL.luaL_error(L, "attempt to index priority on a nil value");
		}

		// priority follows the same slot-1 lookup; calling it on a nil value raises the nil-index
		// message, not a C# exception.
		LuaScriptMgr.Push(L, obj.priority);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_levelid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name levelid");
			else
				return LuaDLL.luaL_error(L, "attempt to index levelid on a nil value");
		}

		LuaScriptMgr.Push(L, obj.levelid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_levelcolor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name levelcolor");
			else
				return LuaDLL.luaL_error(L, "attempt to index levelcolor on a nil value");
		}

		// levelcolor is the last entry in fields. The setters below follow the same order as the
		// getters above.
		LuaScriptMgr.Push(L, obj.levelcolor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		// Setters run the same null check as the getters, so writing to a value that is not a Task
		// fails before slot 3 is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name ID");
			else
				return LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
		}

		// Each setter reads the new value from stack slot 3, leaves slot 2 unread, and returns 0
		// because it pushes nothing. The (int) cast truncates toward zero: 7.9 becomes 7 and -7.9
		// becomes -7. A number outside int range gives an unspecified result in an unchecked
		// context.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_taskName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name taskName");
			else
				return LuaDLL.luaL_error(L, "attempt to index taskName on a nil value");
		}

		// GetString reads slot 3 for a string field with no (int) cast. How a nil or a number in
		// that slot becomes a string is decided by GetString.
		obj.taskName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_taskInformation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name taskInformation");
			else
				return LuaDLL.luaL_error(L, "attempt to index taskInformation on a nil value");
		}

		obj.taskInformation = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name type");
			else
				return LuaDLL.luaL_error(L, "attempt to index type on a nil value");
		}

		// Assigns the Task's type field; the same truncating cast as set_ID applies, so 2.5 stores
		// 2.
		obj.type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dtype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name dtype");
			else
				return LuaDLL.luaL_error(L, "attempt to index dtype on a nil value");
		}

		// dtype is stored independently of type; setting one leaves the other unchanged.
		obj.dtype = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pretask(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name pretask");
			else
				return LuaDLL.luaL_error(L, "attempt to index pretask on a nil value");
		}

		// The stored pretask is only a number here; no check is made that a Task with that value
		// exists.
		obj.pretask = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_appearLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name appearLevel");
			else
				return LuaDLL.luaL_error(L, "attempt to index appearLevel on a nil value");
		}

		obj.appearLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_completeType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name completeType");
			else
				return LuaDLL.luaL_error(L, "attempt to index completeType on a nil value");
		}

		// completeType accepts any number that fits the cast, since this setter applies no range
		// check.
		obj.completeType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_completeTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name completeTimes");
			else
				return LuaDLL.luaL_error(L, "attempt to index completeTimes on a nil value");
		}

		// Negative counts such as -3.2 are kept as -3, because nothing here clamps completeTimes
		// to zero or above.
		obj.completeTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_param_1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name param_1");
			else
				return LuaDLL.luaL_error(L, "attempt to index param_1 on a nil value");
		}

		// Writes param_1 alone; param_2 keeps its previous value.
		obj.param_1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_param_2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name param_2");
			else
				return LuaDLL.luaL_error(L, "attempt to index param_2 on a nil value");
		}

		obj.param_2 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name skip");
			else
				return LuaDLL.luaL_error(L, "attempt to index skip on a nil value");
		}

		// skip is set from slot 3 exactly like the other int fields, with the same truncation.
		obj.skip = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_taskicon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name taskicon");
			else
				return LuaDLL.luaL_error(L, "attempt to index taskicon on a nil value");
		}

		// The second string setter in file order after taskName and taskInformation. It replaces
		// taskicon with whatever GetString returns for slot 3.
		obj.taskicon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_active(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name active");
			else
				return LuaDLL.luaL_error(L, "attempt to index active on a nil value");
		}

		// active takes any integer after truncation; nothing here limits it to 0 or 1.
		obj.active = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tasktitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name tasktitle");
			else
				return LuaDLL.luaL_error(L, "attempt to index tasktitle on a nil value");
		}

		// tasktitle is stored separately from taskName, and each has its own getter and setter.
		obj.tasktitle = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_priority(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name priority");
			else
				return LuaDLL.luaL_error(L, "attempt to index priority on a nil value");
		}

		// Two Tasks may be given the same priority; this setter only stores the value.
		obj.priority = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_levelid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name levelid");
			else
				return LuaDLL.luaL_error(L, "attempt to index levelid on a nil value");
		}

		// levelid is truncated like the other numeric fields; for example, 12.99 stores 12.
		obj.levelid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_levelcolor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.Task obj = (zenrelin.Task)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name levelcolor");
			else
				return LuaDLL.luaL_error(L, "attempt to index levelcolor on a nil value");
		}

		// The last setter. Like the others, it changes only this one field on the Task found in
		// slot 1.
		obj.levelcolor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
