/*
 * Exposes the WrapSys class to Lua through static callbacks that Register hands to
 * LuaScriptMgr.RegisterLib under the Lua name WrapSys. Each callback reads its arguments from the
 * Lua stack L, converts them to C# values, calls the matching WrapSys member, pushes any result
 * back and returns how many values it pushed. Property getters find the target object in stack
 * slot 1 and setters read the new value from slot 3, which follows the (table, key) and (table,
 * key, value) argument order of Lua's __index and __newindex. Instance methods first check their
 * exact argument count and take the WrapSys object as argument 1.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public partial class WrapSysWrap
{
	/// <summary>
	/// Builds a new WrapSys only when Lua calls WrapSys.New with no arguments, and leaves it on the
	/// stack as the single result. lua_gettop gives the argument count, so WrapSys.New(x) with one
	/// argument takes the error branch and constructs nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateWrapSys(IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		int result;
		if (num == 0)
		{
			WrapSys o = new WrapSys();
			LuaScriptMgr.Push(L, o);
			result = 1;
		}
		else
		{
			// luaL_error raises a Lua error and unwinds out of this callback, so the zero stored
			// below does not reach Lua as a result count.
			LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.New");
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the System.Type of WrapSys rather than an instance, so Lua can get the class type
	/// without holding an object. It reads no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(WrapSys));
		return 1;
	}

	/// <summary>
	/// Installs the WrapSys library in the Lua state. The class Type, the regs and fields members
	/// of this partial class and the name ISystem are all passed to RegisterLib, which binds Lua
	/// names to the callbacks defined here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "WrapSys", typeof(WrapSys), WrapSysWrap.regs, WrapSysWrap.fields, "ISystem");
	}

	/// <summary>
	/// Static getter: it ignores the stack and pushes WrapSys.Instance as it stands at call time,
	/// which is whatever set_Instance or other C# code last stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, WrapSys.Instance);
		return 1;
	}

	/// <summary>
	/// Getter pattern repeated by every instance property below. GetLuaObject returns the C# object
	/// behind slot 1, the value being indexed. When that is null, the Lua type separates two
	/// failures: a table means the name is not a known member, and anything else means Lua indexed
	/// a nil value. Only after a successful lookup is the object cast and the property pushed as
	/// one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CAccMgr_Level(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CAccMgr_Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CAccMgr_Level on a nil value");
			}
		}
		// Reached only with a non-null luaObject, because both luaL_error calls above raise a Lua
		// error instead of returning.
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CAccMgr_Level);
		return 1;
	}

	/// <summary>
	/// Same lookup-then-push steps as get_CAccMgr_Level. The pushed value comes from the
	/// CAccMgr_Sex property, and the Push overload is chosen by that property's C# type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CAccMgr_Sex(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CAccMgr_Sex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CAccMgr_Sex on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CAccMgr_Sex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CAccMgr_Name(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CAccMgr_Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CAccMgr_Name on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CAccMgr_Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CAccMgr_RID(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CAccMgr_RID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CAccMgr_RID on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CAccMgr_RID);
		return 1;
	}

	/// <summary>
	/// The two error strings here name CAccMgr_IsFall by hand. Nothing ties them to the property,
	/// so renaming the member means editing these messages as well.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CAccMgr_IsFall(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CAccMgr_IsFall");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CAccMgr_IsFall on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CAccMgr_IsFall);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CAccMgr_ISSVIP(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CAccMgr_ISSVIP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CAccMgr_ISSVIP on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CAccMgr_ISSVIP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CAccMgr_Model(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CAccMgr_Model");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CAccMgr_Model on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CAccMgr_Model);
		return 1;
	}

	/// <summary>
	/// CAccMgr_TotalOnlineTime is the only instance property in this class with both a getter and a
	/// setter. Every other instance getter here is read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CAccMgr_TotalOnlineTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CAccMgr_TotalOnlineTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CAccMgr_TotalOnlineTime on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CAccMgr_TotalOnlineTime);
		return 1;
	}

	/// <summary>
	/// Like the other getters, this wrapper reads only slot 1. The key in slot 2 is not checked,
	/// because the registration already routes this member name to this callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CTagMatch_Register(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CTagMatch_Register");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CTagMatch_Register on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CTagMatch_Register);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CTagMatch_Rank(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CTagMatch_Rank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CTagMatch_Rank on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CTagMatch_Rank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CTeamFuBenSys_Times(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CTeamFuBenSys_Times");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CTeamFuBenSys_Times on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CTeamFuBenSys_Times);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_YunBiaoSys_YaYunUsedTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name YunBiaoSys_YaYunUsedTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index YunBiaoSys_YaYunUsedTime on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.YunBiaoSys_YaYunUsedTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_YunBiaoSys_MyRobUsedTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name YunBiaoSys_MyRobUsedTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index YunBiaoSys_MyRobUsedTime on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.YunBiaoSys_MyRobUsedTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_YunBiaoSys_MyRobBuyTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name YunBiaoSys_MyRobBuyTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index YunBiaoSys_MyRobBuyTime on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.YunBiaoSys_MyRobBuyTime);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua: this class defines no setter for GameRoot_GameTime, so Lua can read the
	/// value but cannot assign it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GameRoot_GameTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GameRoot_GameTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GameRoot_GameTime on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.GameRoot_GameTime);
		return 1;
	}

	/// <summary>
	/// Pushes the value of the Constants_RELEASE property on the object in slot 1. It is read per
	/// instance, not from a static, so it needs a valid WrapSys object like every other getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Constants_RELEASE(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Constants_RELEASE");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Constants_RELEASE on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.Constants_RELEASE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CLevelLeftSys_BuyTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CLevelLeftSys_BuyTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CLevelLeftSys_BuyTime on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.CLevelLeftSys_BuyTime);
		return 1;
	}

	/// <summary>
	/// The lower-case width in the name must match the WrapSys property exactly, and Lua code must
	/// use the same spelling, because Lua table keys are case-sensitive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UnityScreen_width(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnityScreen_width");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnityScreen_width on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.UnityScreen_width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UnityScreen_height(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnityScreen_height");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnityScreen_height on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		LuaScriptMgr.Push(L, wrapSys.UnityScreen_height);
		return 1;
	}

	/// <summary>
	/// Static setter: the assigned value is taken from slot 3 following the __newindex order, and
	/// slot 1 is not read at all. The new object replaces WrapSys.Instance for all later
	/// get_Instance calls.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Instance(IntPtr L)
	{
		WrapSys.Instance = LuaScriptMgr.GetNetObject<WrapSys>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter pattern for instance properties: slot 1 is resolved and checked exactly as in the
	/// getters, then slot 3, the assigned value, is converted and stored. Nothing is pushed, so it
	/// returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CAccMgr_TotalOnlineTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CAccMgr_TotalOnlineTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CAccMgr_TotalOnlineTime on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		// GetNumber yields a double and the cast truncates toward zero. For example, assigning
		// 90.9 stores 90, and assigning -1.5 stores -1.
		wrapSys.CAccMgr_TotalOnlineTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Write-only from Lua: this class has no getter for PackSys_IsNeedDelayRefresh, so Lua can set
	/// the flag but cannot read it back through this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PackSys_IsNeedDelayRefresh(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PackSys_IsNeedDelayRefresh");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PackSys_IsNeedDelayRefresh on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		wrapSys.PackSys_IsNeedDelayRefresh = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// This and the three string setters after it are write-only from Lua, with no matching getters
	/// here. Each reads the assigned value from slot 3 with GetString and stores it on the resolved
	/// object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HandleErrorWindow_ContentSt(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HandleErrorWindow_ContentSt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HandleErrorWindow_ContentSt on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		wrapSys.HandleErrorWindow_ContentSt = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores into HandleErrTipsWindow_ContentStr, a different member from
	/// HandleErrorWindow_ContentSt above. The names differ in more than the prefix, so Lua must use
	/// each spelling exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HandleErrTipsWindow_ContentStr(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HandleErrTipsWindow_ContentStr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HandleErrTipsWindow_ContentStr on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		wrapSys.HandleErrTipsWindow_ContentStr = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets the title string. The content string is written separately by
	/// set_HandleHelpInfoWindow_Content, so each value needs its own assignment from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HandleHelpInfoWindow_Title(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HandleHelpInfoWindow_Title");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HandleHelpInfoWindow_Title on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		wrapSys.HandleHelpInfoWindow_Title = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HandleHelpInfoWindow_Content(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes luaTypes;
		if (luaObject == null)
		{
			luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HandleHelpInfoWindow_Content");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HandleHelpInfoWindow_Content on a nil value");
			}
		}
		WrapSys wrapSys = (WrapSys)luaObject;
		wrapSys.HandleHelpInfoWindow_Content = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Method pattern from here on: CheckArgsCount demands an exact number of Lua arguments, with
	/// self counted as the first. So obj:Init() passes one argument and succeeds, while obj:Init(x)
	/// fails the check. GetNetObject then takes the WrapSys from slot 1 and the call is forwarded
	/// with no value pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		wrapSys.Init();
		return 0;
	}

	/// <summary>
	/// Forwards to WrapSys.Reset with self as the only argument and returns no values to Lua. This
	/// wrapper does not change WrapSys.Instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		wrapSys.Reset();
		return 0;
	}

	/// <summary>
	/// Slot 2 is a Lua number truncated to int before the call, so passing 7.8 forwards 7. The
	/// returned string is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CAccMgr_GetActivityDateString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int num = (int)LuaScriptMgr.GetNumber(L, 2);
		string str = wrapSys.CAccMgr_GetActivityDateString(num);
		LuaScriptMgr.Push(L, str);
		return 1;
	}

	/// <summary>
	/// Uses the same argument handling as CAccMgr_GetActivityDateString: self plus one integer, two
	/// arguments in all. It forwards to the Rigist variant and pushes that string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CAccMgr_GetActivityDateStringFromRigist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int num = (int)LuaScriptMgr.GetNumber(L, 2);
		string str = wrapSys.CAccMgr_GetActivityDateStringFromRigist(num);
		LuaScriptMgr.Push(L, str);
		return 1;
	}

	/// <summary>
	/// Takes self and one boolean from slot 2, forwards the boolean and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CAccMgr_SetSign(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool value = LuaScriptMgr.GetBoolean(L, 2);
		wrapSys.CAccMgr_SetSign(value);
		return 0;
	}

	/// <summary>
	/// Only self is passed. The float result is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CAccMgr_GetExpSliderValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		float num = wrapSys.CAccMgr_GetExpSliderValue();
		LuaScriptMgr.Push(L, num);
		return 1;
	}

	/// <summary>
	/// The id in slot 2 is truncated to int. The CardState result is pushed with PushObject, the
	/// general object path, instead of the typed Push overloads used for strings, numbers and
	/// booleans elsewhere in this class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CCardSys_GetCardStateById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int num = (int)LuaScriptMgr.GetNumber(L, 2);
		zenrelin.CardState obj = wrapSys.CCardSys_GetCardStateById(num);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	/// <summary>
	/// Takes self only and pushes the boolean answer as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CCardSys_CheckHasQuest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool value = wrapSys.CCardSys_CheckHasQuest();
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	/// <summary>
	/// Forwards to CCardSys_OpenCardSysWindow for its effects only and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CCardSys_OpenCardSysWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		wrapSys.CCardSys_OpenCardSysWindow();
		return 0;
	}

	/// <summary>
	/// Takes self and an integer in slot 2, truncated as in the other id arguments, and pushes the
	/// string the WrapSys method builds from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CCardSys_GetSelectCardsInfoForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int num = (int)LuaScriptMgr.GetNumber(L, 2);
		string str = wrapSys.CCardSys_GetSelectCardsInfoForLua(num);
		LuaScriptMgr.Push(L, str);
		return 1;
	}

	/// <summary>
	/// Takes self only and pushes the boolean result of CCardSys_CheckCanSelectCard.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CCardSys_CheckCanSelectCard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool value = wrapSys.CCardSys_CheckCanSelectCard();
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	/// <summary>
	/// Pushes the integer count as one result. It reads only self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CCardSys_GetEnableCardListCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int num = wrapSys.CCardSys_GetEnableCardListCount();
		LuaScriptMgr.Push(L, num);
		return 1;
	}

	/// <summary>
	/// Calls a static WrapSys member, so no instance is read and the count check requires zero
	/// arguments. Lua must call it with the dot form and nothing else. The List&lt;int&gt; is
	/// pushed as an object with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CCardSys_GetEnableCardList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		List<int> obj = WrapSys.CCardSys_GetEnableCardList();
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	/// <summary>
	/// Slot 2 must hold a tortador.DetailInfo that already exists as a .NET object. It is fetched
	/// with GetNetObject rather than converted from a plain Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CCardSys_GetSelectCardsInfoByDetailInfoForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		tortador.DetailInfo detailInfo = LuaScriptMgr.GetNetObject<tortador.DetailInfo>(L, 2);
		string str = wrapSys.CCardSys_GetSelectCardsInfoByDetailInfoForLua(detailInfo);
		LuaScriptMgr.Push(L, str);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read with GetLuaString and passed as the role name. The boolean the check returns
	/// is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CChatSys_NameHaveBannedWord(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string roleName = LuaScriptMgr.GetLuaString(L, 2);
		bool value = wrapSys.CChatSys_NameHaveBannedWord(roleName);
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	/// <summary>
	/// Requires exactly nine Lua arguments: self, a numeric weight kept as a double, a
	/// BaseLuaCallBack object in slot 3 and six strings from slots 4 to 9. All are forwarded in
	/// stack order, and nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CChatSys_AddWorldOtherSysMsgItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 9);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		double weight = LuaScriptMgr.GetNumber(L, 2);
		BaseLuaCallBack callBack = LuaScriptMgr.GetNetObject<BaseLuaCallBack>(L, 3);
		string luaString = LuaScriptMgr.GetLuaString(L, 4);
		string luaString2 = LuaScriptMgr.GetLuaString(L, 5);
		string luaString3 = LuaScriptMgr.GetLuaString(L, 6);
		string luaString4 = LuaScriptMgr.GetLuaString(L, 7);
		string luaString5 = LuaScriptMgr.GetLuaString(L, 8);
		string luaString6 = LuaScriptMgr.GetLuaString(L, 9);
		wrapSys.CChatSys_AddWorldOtherSysMsgItem(weight, callBack, luaString, luaString2, luaString3, luaString4, luaString5, luaString6);
		return 0;
	}

	/// <summary>
	/// Uses the same nine-slot layout as CChatSys_AddWorldOtherSysMsgItem. Only slot 3 differs: it
	/// is read as a LuaCallBackObject and passed to the Ex method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CChatSys_AddWorldOtherSysMsgItemEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 9);
		WrapSys wrapSys = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		double weight = LuaScriptMgr.GetNumber(L, 2);
		LuaCallBackObject callBackObject = LuaScriptMgr.GetNetObject<LuaCallBackObject>(L, 3);
		string luaString = LuaScriptMgr.GetLuaString(L, 4);
		string luaString2 = LuaScriptMgr.GetLuaString(L, 5);
		string luaString3 = LuaScriptMgr.GetLuaString(L, 6);
		string luaString4 = LuaScriptMgr.GetLuaString(L, 7);
		string luaString5 = LuaScriptMgr.GetLuaString(L, 8);
		string luaString6 = LuaScriptMgr.GetLuaString(L, 9);
		wrapSys.CChatSys_AddWorldOtherSysMsgItemEx(weight, callBackObject, luaString, luaString2, luaString3, luaString4, luaString5, luaString6);
		return 0;
	}
}
