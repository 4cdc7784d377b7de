/*
 * Binds the EquipDescribWindow class to Lua. Register publishes the regs method table and the
 * empty fields table under the name "EquipDescribWindow", passing "WindowRoot" as the base name.
 * Each callback reads its arguments from the Lua stack, calls the matching C# member, pushes any
 * result and returns the count of values it pushed. Instance methods expect the window object at
 * stack index 1, while the static ones start their own arguments there.
 */
using System;
using LuaInterface;
using zenrelin;

public class EquipDescribWindowWrap
{
	/// <summary>
	/// Maps Lua names to callbacks. "New" is the constructor entry, so Lua scripts create windows
	/// with EquipDescribWindow.New().
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("InitWindow", InitWindow),
		new LuaMethod("ClearTempData", ClearTempData),
		new LuaMethod("InitWindowByEquip", InitWindowByEquip),
		new LuaMethod("InitWindowItemForLua", InitWindowItemForLua),
		new LuaMethod("GetCanFightTrans", GetCanFightTrans),
		new LuaMethod("New", _CreateEquipDescribWindow),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Empty, so no fields or properties of the window are readable from Lua through this wrapper.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateEquipDescribWindow(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless constructor is exposed; any argument count other than zero raises
		// a Lua error.
		if (count == 0)
		{
			EquipDescribWindow obj = new EquipDescribWindow();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: EquipDescribWindow.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself rather than an instance.
		LuaScriptMgr.Push(L, typeof(EquipDescribWindow));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "EquipDescribWindow", typeof(EquipDescribWindow), regs, fields, "WindowRoot");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitWindow(IntPtr L)
	{
		// The three slots are the window itself (from a colon call), then the bool, then the int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDescribWindow obj = LuaScriptMgr.GetNetObject<EquipDescribWindow>(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.InitWindow(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearTempData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDescribWindow obj = LuaScriptMgr.GetNetObject<EquipDescribWindow>(L, 1);
		obj.ClearTempData();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitWindowByEquip(IntPtr L)
	{
		// InitWindowByEquip is static, so all four slots are arguments and no window object is
		// read.
		LuaScriptMgr.CheckArgsCount(L, 4);
		EquipType arg0 = (EquipType)LuaScriptMgr.GetNetObject<EquipType>(L, 1);
		ResItem arg1 = (ResItem)LuaScriptMgr.GetNetObject<ResItem>(L, 2);
		CCardSys.CCard arg2 = (CCardSys.CCard)LuaScriptMgr.GetNetObject<CCardSys.CCard>(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		EquipDescribWindow.InitWindowByEquip(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitWindowItemForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// This method is static too, so the EquipType comes from slot 1.
		EquipType arg0 = (EquipType)LuaScriptMgr.GetNetObject<EquipType>(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		EquipDescribWindow.InitWindowItemForLua(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCanFightTrans(IntPtr L)
	{
		// The argument count picks the overload. One slot holds just the window, and two add an
		// int; for example, win:GetCanFightTrans(2) gives a count of 2.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			EquipDescribWindow obj = LuaScriptMgr.GetNetObject<EquipDescribWindow>(L, 1);
			UnityEngine.Transform o = obj.GetCanFightTrans();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			EquipDescribWindow obj = LuaScriptMgr.GetNetObject<EquipDescribWindow>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.Transform o = obj.GetCanFightTrans(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: EquipDescribWindow.GetCanFightTrans");
		}

		return 0;
	}
}
