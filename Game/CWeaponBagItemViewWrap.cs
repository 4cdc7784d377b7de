/*
 * Exposes CWeaponBagItemView to Lua scripts under that same name. Register installs a Lua library
 * built from the regs method table and the fields accessor table, with System.Object named as its
 * base. Each callback reads its arguments from the Lua stack at L, converts them through
 * LuaScriptMgr, calls the matching C# member, pushes any result and returns how many values it
 * pushed. Instance calls take the object in stack slot 1. Register has to run before Lua code can
 * call New or any of these members.
 */
using System;
using LuaInterface;

public class CWeaponBagItemViewWrap
{
	/// <summary>
	/// Backs Lua's New: it needs exactly a WindowRoot in slot 1 and a Transform in slot 2, and
	/// leaves one new view on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCWeaponBagItemView(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			WindowRoot arg0 = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
			CWeaponBagItemView obj = new CWeaponBagItemView(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not come back here, so a wrong count such as
			// one or three arguments never reaches the return below.
			LuaDLL.luaL_error(L, "invalid arguments to method: CWeaponBagItemView.New");
		}

		// Keeps every C# path returning a value; zero means no results were pushed.
		return 0;
	}

	/// <summary>
	/// Lets Lua code get the System.Type of CWeaponBagItemView, for example to pass it to other
	/// bound calls that expect a type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(CWeaponBagItemView));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "CWeaponBagItemView", typeof(CWeaponBagItemView), regs, fields, "System.Object");
	}

	/// <summary>
	/// Field getter: slot 1 holds the instance, and the list reference itself is pushed rather than
	/// a Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_bagItems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CWeaponBagItemView obj = (CWeaponBagItemView)o;

		// A null instance gets one of two error texts: a Lua table in slot 1 means the member is
		// unknown on that table, while anything else, such as nil, is reported as indexing a nil
		// value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_bagItems");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_bagItems on a nil value");
			}
		}

		// Only reached when obj is non-null, because both branches above raise a Lua error.
		LuaScriptMgr.PushObject(L, obj.m_bagItems);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_btnChooseIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CWeaponBagItemView obj = (CWeaponBagItemView)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_btnChooseIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_btnChooseIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_btnChooseIndex);
		return 1;
	}

	/// <summary>
	/// Field setter: the instance is in slot 1 and the new value is read from slot 3, so slot 2 is
	/// not read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_bagItems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CWeaponBagItemView obj = (CWeaponBagItemView)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_bagItems");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_bagItems on a nil value");
			}
		}

		// Whatever GetNetObject returns for slot 3 replaces the stored list.
		obj.m_bagItems = (System.Collections.Generic.List<WeaponBagItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<WeaponBagItem>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_btnChooseIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CWeaponBagItemView obj = (CWeaponBagItemView)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_btnChooseIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_btnChooseIndex on a nil value");
			}
		}

		// The Lua number is cast to int, which truncates toward zero: 2.7 becomes 2 and -1.5
		// becomes -1.
		obj.m_btnChooseIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Picks the C# overload by argument count: two means (instance, bool), three means (instance,
	/// list of WeaponBagItem, bool), and any other count is an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitScrollView(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CWeaponBagItemView obj = (CWeaponBagItemView)LuaScriptMgr.GetNetObject(L, 1, typeof(CWeaponBagItemView));
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.InitScrollView(arg0);
			return 0;
		}
		else if (count == 3)
		{
			CWeaponBagItemView obj = (CWeaponBagItemView)LuaScriptMgr.GetNetObject(L, 1, typeof(CWeaponBagItemView));
			System.Collections.Generic.List<WeaponBagItem> arg0 = (System.Collections.Generic.List<WeaponBagItem>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<WeaponBagItem>));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.InitScrollView(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CWeaponBagItemView.InitScrollView");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearBag(IntPtr L)
	{
		// Requires exactly one argument, the instance itself; a different count stops the call
		// before the instance is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CWeaponBagItemView obj = (CWeaponBagItemView)LuaScriptMgr.GetNetObject(L, 1, typeof(CWeaponBagItemView));
		obj.ClearBag();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Sort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CWeaponBagItemView obj = (CWeaponBagItemView)LuaScriptMgr.GetNetObject(L, 1, typeof(CWeaponBagItemView));
		obj.Sort();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBagItems(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CWeaponBagItemView obj = (CWeaponBagItemView)LuaScriptMgr.GetNetObject(L, 1, typeof(CWeaponBagItemView));
		System.Collections.Generic.List<Item> arg0 = (System.Collections.Generic.List<Item>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<Item>));
		obj.AddBagItems(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPetEquip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CWeaponBagItemView obj = (CWeaponBagItemView)LuaScriptMgr.GetNetObject(L, 1, typeof(CWeaponBagItemView));
		obj.AddPetEquip();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCanDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CWeaponBagItemView obj = (CWeaponBagItemView)LuaScriptMgr.GetNetObject(L, 1, typeof(CWeaponBagItemView));
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetCanDrag(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the bool result, so Lua receives one value and this returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsClickBagItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CWeaponBagItemView obj = (CWeaponBagItemView)LuaScriptMgr.GetNetObject(L, 1, typeof(CWeaponBagItemView));
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.GameObject));
		bool o = obj.IsClickBagItem(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshBtnGroup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CWeaponBagItemView obj = (CWeaponBagItemView)LuaScriptMgr.GetNetObject(L, 1, typeof(CWeaponBagItemView));
		obj.RefreshBtnGroup();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsClickBtnGroup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CWeaponBagItemView obj = (CWeaponBagItemView)LuaScriptMgr.GetNetObject(L, 1, typeof(CWeaponBagItemView));
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.GameObject));
		bool o = obj.IsClickBtnGroup(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Maps each Lua-visible method name to its callback; New and GetClassType share this table
	/// with the instance methods.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[] {
		new LuaMethod("InitScrollView", InitScrollView),
		new LuaMethod("ClearBag", ClearBag),
		new LuaMethod("Sort", Sort),
		new LuaMethod("AddBagItems", AddBagItems),
		new LuaMethod("AddPetEquip", AddPetEquip),
		new LuaMethod("SetCanDrag", SetCanDrag),
		new LuaMethod("IsClickBagItem", IsClickBagItem),
		new LuaMethod("RefreshBtnGroup", RefreshBtnGroup),
		new LuaMethod("IsClickBtnGroup", IsClickBtnGroup),
		new LuaMethod("New", _CreateCWeaponBagItemView),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Pairs each exposed field name with its getter and setter, so Lua reads and assignments of
	/// m_bagItems and m_btnChooseIndex go through the functions above.
	/// </summary>
	static LuaField[] fields = new LuaField[] {
		new LuaField("m_bagItems", get_m_bagItems, set_m_bagItems),
		new LuaField("m_btnChooseIndex", get_m_btnChooseIndex, set_m_btnChooseIndex),
	};
}
