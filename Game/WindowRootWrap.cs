/*
 * Exposes WindowRoot to Lua: every method but Register is a Lua C callback that reads its
 * arguments from the stack of state L, forwards them to WindowRoot, pushes any result and returns
 * how many values it pushed. Register ties the Lua name WindowRoot to these callbacks, with
 * TortaDorMonoBehaviour as the fallback for lookups. Field access comes in get_/set_ pairs;
 * instance pairs take the object at stack index 1 and raise a Lua error when no WindowRoot is
 * there, while static pairs ignore it. Method wrappers take the receiver at index 1, as a Lua
 * colon call passes it, except the two quality-colour helpers, which are static. Where one Lua
 * name maps to several C# overloads, the argument count and, for InitCard, the argument types pick
 * the overload.
 */
using System;
using LuaInterface;

public partial class WindowRootWrap
{
	/// <summary>
	/// Serves as the Lua constructor and always raises a Lua error, so Lua code cannot create a
	/// WindowRoot through this binding; the return 0 exists only because C# requires one, since
	/// luaL_error does not return to its caller.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateWindowRoot(IntPtr L)
	{
		LuaDLL.luaL_error(L, "WindowRoot class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of WindowRoot and reports one result, so Lua can get the class type
	/// without holding an instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(WindowRoot));
		return 1;
	}

	/// <summary>
	/// The callbacks in this class are private, so Lua reaches them only through the regs and
	/// fields tables handed over here; until this runs, none of them can be called from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The last argument names the base class, so members not found here are looked up on the
		// TortaDorMonoBehaviour binding. That binding must be registered for the lookup to work.
		LuaScriptMgr.RegisterLib(L, "WindowRoot", typeof(WindowRoot), regs, fields, "TortaDorMonoBehaviour");
	}

	/// <summary>
	/// Static field getter: it ignores whatever object and key Lua left on the stack and pushes the
	/// class-wide value, so every WindowRoot gives the same result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SYS_AUTO_CLOSE_STATE(IntPtr L)
	{
		LuaScriptMgr.Push(L, WindowRoot.SYS_AUTO_CLOSE_STATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CLOSE_STATE(IntPtr L)
	{
		LuaScriptMgr.Push(L, WindowRoot.CLOSE_STATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_needClickBtnName(IntPtr L)
	{
		LuaScriptMgr.Push(L, WindowRoot.m_needClickBtnName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_needClickWindow(IntPtr L)
	{
		// Enum-typed members go through PushEnum, as m_currentWindowEnum and m_ressType also do,
		// while strings, ints and bools use plain Push.
		LuaScriptMgr.PushEnum(L, WindowRoot.m_needClickWindow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_qualityColor(IntPtr L)
	{
		// PushArray hands the string array to Lua; writing it back goes through
		// set_m_qualityColor, which replaces the array reference as a whole.
		LuaScriptMgr.PushArray(L, WindowRoot.m_qualityColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_s_argc1(IntPtr L)
	{
		LuaScriptMgr.Push(L, WindowRoot.s_argc1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_currentWindowEnum(IntPtr L)
	{
		// For a field read Lua passes (object, key), so only the object at index 1 is needed; the
		// key is implied by which getter was called.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// A null result means index 1 holds no live WindowRoot. A table there gets the
		// unknown-member message, anything else, such as nil, gets the nil-index message;
		// luaL_error does not return, so the cast and field read below run only with a real
		// object.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_currentWindowEnum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_currentWindowEnum on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		LuaScriptMgr.PushEnum(L, self.m_currentWindowEnum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_luaWindowName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_luaWindowName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_luaWindowName on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		LuaScriptMgr.Push(L, self.m_luaWindowName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_ressType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_ressType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_ressType on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		LuaScriptMgr.PushEnum(L, self.m_ressType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_open(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_open");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_open on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		// m_open, m_handleMouseClick and m_hideSelfWing are bools and go through the plain Push
		// overload, so Lua receives true or false.
		LuaScriptMgr.Push(L, self.m_open);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_selfOpenState(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_selfOpenState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_selfOpenState on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		LuaScriptMgr.Push(L, self.m_selfOpenState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_handleMouseClick(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_handleMouseClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_handleMouseClick on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		LuaScriptMgr.Push(L, self.m_handleMouseClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_cameraStruct(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_cameraStruct");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_cameraStruct on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		// The camera struct is pushed as a general object with PushObject, the same way
		// GetCameraStruct pushes a value of this type.
		LuaScriptMgr.PushObject(L, self.m_cameraStruct);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_hasWaitCall(IntPtr L)
	{
		// m_hasWaitCall is static even though it sits among the instance members, so its getter
		// skips the receiver check and works even when called on nil.
		LuaScriptMgr.Push(L, WindowRoot.m_hasWaitCall);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_hideSelfWing(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_hideSelfWing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_hideSelfWing on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		LuaScriptMgr.Push(L, self.m_hideSelfWing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_petCameraTransDic(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_petCameraTransDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_petCameraTransDic on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		// The whole dictionary goes to Lua with PushObject as one object rather than as a Lua
		// table of entries.
		LuaScriptMgr.PushObject(L, self.m_petCameraTransDic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_needClickBtnName(IntPtr L)
	{
		// Setters read the new value from index 3, because a Lua assignment passes (object, key,
		// value); static setters like this one ignore indexes 1 and 2.
		WindowRoot.m_needClickBtnName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_needClickWindow(IntPtr L)
	{
		// The value at index 3 is fetched as a TortaDorWindowEnum object and then unboxed by the
		// cast.
		WindowRoot.m_needClickWindow = (TortaDorWindowEnum)LuaScriptMgr.GetNetObject(L, 3, typeof(TortaDorWindowEnum));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_qualityColor(IntPtr L)
	{
		WindowRoot.m_qualityColor = (string[])LuaScriptMgr.GetNetObject(L, 3, typeof(string[]));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_s_argc1(IntPtr L)
	{
		// The int cast truncates fractional Lua numbers toward zero, so assigning 2.9 stores 2 and
		// assigning -1.5 stores -1.
		WindowRoot.s_argc1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_currentWindowEnum(IntPtr L)
	{
		// Instance setters run the same receiver check as the getters before writing, so assigning
		// on nil or on a plain table raises a Lua error and changes no object.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_currentWindowEnum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_currentWindowEnum on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		self.m_currentWindowEnum = (TortaDorWindowEnum)LuaScriptMgr.GetNetObject(L, 3, typeof(TortaDorWindowEnum));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_luaWindowName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_luaWindowName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_luaWindowName on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		self.m_luaWindowName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_ressType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_ressType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_ressType on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		self.m_ressType = (RessType)LuaScriptMgr.GetNetObject(L, 3, typeof(RessType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_open(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_open");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_open on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		self.m_open = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_selfOpenState(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_selfOpenState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_selfOpenState on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		// Truncated like s_argc1, so a Lua value of 3.7 stores 3.
		self.m_selfOpenState = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_handleMouseClick(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_handleMouseClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_handleMouseClick on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		self.m_handleMouseClick = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_cameraStruct(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_cameraStruct");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_cameraStruct on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		self.m_cameraStruct = (TortaDorWindowMgr.UICameraStruct)LuaScriptMgr.GetNetObject(L, 3, typeof(TortaDorWindowMgr.UICameraStruct));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_hasWaitCall(IntPtr L)
	{
		// Static, so one write changes the value seen by every WindowRoot, and no receiver check
		// runs.
		WindowRoot.m_hasWaitCall = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_hideSelfWing(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_hideSelfWing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_hideSelfWing on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		self.m_hideSelfWing = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_petCameraTransDic(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_petCameraTransDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_petCameraTransDic on a nil value");
			}
		}

		WindowRoot self = (WindowRoot)obj;
		// The assignment replaces this window's dictionary reference; entries already held are not
		// merged with the new ones.
		self.m_petCameraTransDic = (System.Collections.Generic.Dictionary<UnityEngine.Transform, UnityEngine.Transform>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<UnityEngine.Transform, UnityEngine.Transform>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddUseRes(IntPtr L)
	{
		// Lua calls these methods with a colon, so index 1 is the receiver and real arguments
		// start at index 2; AddUseRes therefore expects 3 values for its two parameters, and the
		// count is checked before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		string filePath = LuaScriptMgr.GetLuaString(L, 2);
		RessType ressType = (RessType)LuaScriptMgr.GetNetObject(L, 3, typeof(RessType));
		obj.AddUseRes(filePath, ressType);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearUseRes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		obj.ClearUseRes();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		bool hideMainUI = LuaScriptMgr.GetBoolean(L, 2);
		// closeState arrives as a Lua number and is truncated to int before InitWindow sees it.
		int closeState = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.InitWindow(hideMainUI, closeState);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseWindowDelayProcess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		obj.CloseWindowDelayProcess();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitDic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		obj.InitDic();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// The int result is pushed and the callback returns 1, so Lua receives exactly one value.
		int o = obj.GetLayer();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearEventHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		obj.ClearEventHandler();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTempData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		obj.ClearTempData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddScrollView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// Both scroll-view adders expect the receiver plus one view, checked as an exact count of
		// 2.
		TortaDorScollView csv = (TortaDorScollView)LuaScriptMgr.GetNetObject(L, 2, typeof(TortaDorScollView));
		obj.AddScrollView(csv);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddLimitScrollView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		TortaDorLimitScrollView arg0 = (TortaDorLimitScrollView)LuaScriptMgr.GetNetObject(L, 2, typeof(TortaDorLimitScrollView));
		obj.AddLimitScrollView(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCamera(IntPtr L)
	{
		// The overload is chosen only by how many values are on the stack, receiver included: 5
		// selects the (bool, bool, int, bool) form and 6 the (bool, bool, bool, bool, int) form,
		// with no type check.
		int count = LuaDLL.lua_gettop(L);

		if (count == 5)
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			bool is3D = LuaScriptMgr.GetBoolean(L, 2);
			bool isOthorgonal = LuaScriptMgr.GetBoolean(L, 3);
			int gameObjectLayout = (int)LuaScriptMgr.GetNumber(L, 4);
			bool isOnlyTopCamera = LuaScriptMgr.GetBoolean(L, 5);
			obj.InitCamera(is3D, isOthorgonal, gameObjectLayout, isOnlyTopCamera);
			return 0;
		}
		else if (count == 6)
		{
			// In this form the layer number moves to the last slot and slot 4 becomes the
			// ignore-layer-order flag; obj:InitCamera(true, false, true, false, 5) passes 5 as
			// gameObjectLayout, whereas obj:InitCamera(true, false, 5, false) puts it in slot 4.
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			bool is3D = LuaScriptMgr.GetBoolean(L, 2);
			bool isOthorgonal = LuaScriptMgr.GetBoolean(L, 3);
			bool isIgnoreWindowLayerOrder = LuaScriptMgr.GetBoolean(L, 4);
			bool isOnlyTopCamera = LuaScriptMgr.GetBoolean(L, 5);
			int gameObjectLayout = (int)LuaScriptMgr.GetNumber(L, 6);
			obj.InitCamera(is3D, isOthorgonal, isIgnoreWindowLayerOrder, isOnlyTopCamera, gameObjectLayout);
			return 0;
		}
		else
		{
			// Any other count, such as a call with only the receiver, raises a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.InitCamera");
		}

		// luaL_error does not return, so this line is not reached in practice; C# still needs a
		// return on this path.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCameraStruct(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		TortaDorWindowMgr.UICameraStruct uICameraStruct = obj.GetCameraStruct();
		// The struct from GetCameraStruct is pushed with PushObject, the same way
		// get_m_cameraStruct pushes the field.
		LuaScriptMgr.PushObject(L, uICameraStruct);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetQulity(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// The Transform comes from index 2 and the quality number from index 3, truncated to int.
		UnityEngine.Transform titleBgTrans = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int qulity = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetQulity(titleBgTrans, qulity);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItemQulity(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform titleBgTrans = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// Takes a resource item object in slot 3 instead of a quality number; otherwise it reads
		// the stack like SetQulity.
		zenrelin.ResItem item = (zenrelin.ResItem)LuaScriptMgr.GetNetObject(L, 3, typeof(zenrelin.ResItem));
		obj.SetItemQulity(titleBgTrans, item);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCard(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both four-value overloads share a count, so CheckTypes compares types from index 1
		// onward and the first match wins; the CCard form is tried before the SCLadder1MatchPush
		// form.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(CCardSys.CCard), typeof(int) }, 1))
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			UnityEngine.Transform parent = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
			CCardSys.CCard card = (CCardSys.CCard)LuaScriptMgr.GetNetObject(L, 3, typeof(CCardSys.CCard));
			int state = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.InitCard(parent, card, state);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(tortador.SCLadder1MatchPush), typeof(int) }, 1))
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			UnityEngine.Transform parent = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
			tortador.SCLadder1MatchPush card = (tortador.SCLadder1MatchPush)LuaScriptMgr.GetNetObject(L, 3, typeof(tortador.SCLadder1MatchPush));
			int state = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.InitCard(parent, card, state);
			return 0;
		}
		else if (count == 5)
		{
			// The five-value form is chosen by count alone; career, level and state each arrive as
			// Lua numbers and are truncated to int.
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			UnityEngine.Transform parent = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
			int career = (int)LuaScriptMgr.GetNumber(L, 3);
			int level = (int)LuaScriptMgr.GetNumber(L, 4);
			int state = (int)LuaScriptMgr.GetNumber(L, 5);
			obj.InitCard(parent, career, level, state);
			return 0;
		}
		else
		{
			// Four values that match neither type list, or any count other than 4 or 5, end here
			// with a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.InitCard");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSelectCard(IntPtr L)
	{
		// Unlike InitCard, this method has a single signature, so an exact count of 5 is required:
		// the receiver plus four arguments.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform parent = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int career = (int)LuaScriptMgr.GetNumber(L, 3);
		int level = (int)LuaScriptMgr.GetNumber(L, 4);
		int state = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.InitSelectCard(parent, career, level, state);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetqulityColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetqulityColor is static, so index 1 is the quality number, not a receiver; Lua must
		// call WindowRoot.GetqulityColor(q) with a dot, since a colon call would put 2 values on
		// the stack instead of the 1 expected.
		int qulity = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = WindowRoot.GetqulityColor(qulity);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetqulityColorText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int qulity = (int)LuaScriptMgr.GetNumber(L, 1);
		// Called with a dot like GetqulityColor; only the C# method that builds the returned
		// string differs.
		string o = WindowRoot.GetqulityColorText(qulity);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckBtnCanClickForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.GameObject obj2 = (UnityEngine.GameObject)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.GameObject));
		bool isPlayEffe = LuaScriptMgr.GetBoolean(L, 3);
		// The object to check comes from slot 2 and the effect flag from slot 3; the bool result
		// is pushed back so Lua gets true or false.
		bool b = obj.CheckBtnCanClickForLua(obj2, isPlayEffe);
		LuaScriptMgr.Push(L, b);
		return 1;
	}
}
