/*
 * Exposes WindowRoot's tooltip builders, label-text helpers and drag-rotation setup to Lua scripts
 * as raw Lua C functions. Each wrapper reads its arguments off the Lua stack by 1-based position,
 * converts them to the C# parameter types, calls the matching WindowRoot method and returns how
 * many values it pushed back. For instance wrappers, position 1 holds the WindowRoot receiver. The
 * return is 0 for calls that return nothing and 1 when a string or CDragRotate result is pushed.
 * All wrappers but two check a fixed argument count up front; InitToolShowItemForLua and
 * InitToolShowItemClick instead read the stack top and pick an overload by types or by count,
 * raising a Lua error when nothing fits. No state is kept between calls, since every input comes
 * from the stack of the current call.
 */
using System;
using LuaInterface;

public partial class WindowRootWrap
{
	/// <summary>
	/// The attribute lets this static method be handed to native Lua as a LuaCSFunction callback on
	/// ahead-of-time compiled platforms, which is why every wrapper in this class is static and
	/// takes only the raw state pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowItemForLua(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which is the argument count
		// including the receiver, so a Lua call such as root:InitToolShowItemForLua(t, item, flag,
		// view) yields 5.
		int num = LuaDLL.lua_gettop(L);
		// Each array lists the expected type for stack positions 1 to 5 in order, and CheckTypes
		// is started at position 1, so the WindowRoot receiver is checked as well as the four real
		// arguments.
		Type[] limitTypes = new Type[]
		{
			typeof(WindowRoot),
			typeof(UnityEngine.Transform),
			typeof(zenrelin.ResItem),
			typeof(bool),
			typeof(TortaDorLimitScrollView)
		};
		Type[] scrollTypes = new Type[]
		{
			typeof(WindowRoot),
			typeof(UnityEngine.Transform),
			typeof(zenrelin.ResItem),
			typeof(bool),
			typeof(TortaDorScollView)
		};

		// Both overloads take five arguments and differ only in the type of the fifth, so the type
		// check decides which one runs. The limit-scroll-view set is tested first. If an argument
		// list passes both checks, it always goes to the TortaDorLimitScrollView overload. Swapping
		// these two blocks changes which overload such a call reaches.
		if (num == 5 && LuaScriptMgr.CheckTypes(L, limitTypes, 1))
		{
			// Values are read strictly by stack position; the flag at position 4 is read with
			// GetBoolean rather than as an object.
			WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			zenrelin.ResItem netObject3 = LuaScriptMgr.GetNetObject<zenrelin.ResItem>(L, 3);
			bool boolean = LuaScriptMgr.GetBoolean(L, 4);
			TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 5);
			netObject.InitToolShowItemForLua(netObject2, netObject3, boolean, netObject4);
			// Returning 0 tells Lua that no results were pushed, matching a target method that
			// returns nothing.
			return 0;
		}

		if (num == 5 && LuaScriptMgr.CheckTypes(L, scrollTypes, 1))
		{
			WindowRoot netObject5 = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform netObject6 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			zenrelin.ResItem netObject7 = LuaScriptMgr.GetNetObject<zenrelin.ResItem>(L, 3);
			bool boolean2 = LuaScriptMgr.GetBoolean(L, 4);
			TortaDorScollView netObject8 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
			netObject5.InitToolShowItemForLua(netObject6, netObject7, boolean2, netObject8);
			return 0;
		}

		// Reached when the count is not 5 or when the fifth value is neither view type, for
		// example a call passing only four values. luaL_error raises a Lua error and does not
		// return normally, so the return below only satisfies the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.InitToolShowItemForLua");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowItemForLua1(IntPtr L)
	{
		// The count includes the receiver at position 1, so four here means the Lua caller
		// supplies three values after the WindowRoot.
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		zenrelin.ResItem netObject3 = LuaScriptMgr.GetNetObject<zenrelin.ResItem>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		netObject.InitToolShowItemForLua1(netObject2, netObject3, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowItemForLua2(IntPtr L)
	{
		// Same four leading values as InitToolShowItemForLua1 plus a TortaDorLimitScrollView at
		// position 5; no type test chooses the target here, unlike the overloaded entry point
		// above.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		zenrelin.ResItem netObject3 = LuaScriptMgr.GetNetObject<zenrelin.ResItem>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 5);
		netObject.InitToolShowItemForLua2(netObject2, netObject3, boolean, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowCardItem(IntPtr L)
	{
		// Both view kinds are taken, the plain scroll view at position 5 and the limit view at
		// position 6, and they must arrive in that order.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// Position 3 is a zenrelin.CardState here and in the three InitToolShowCardForLua wrappers
		// below, not a ResItem as in the item wrappers.
		zenrelin.CardState netObject3 = LuaScriptMgr.GetNetObject<zenrelin.CardState>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorScollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		TortaDorLimitScrollView netObject5 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 6);
		netObject.InitToolShowCardItem(netObject2, netObject3, boolean, netObject4, netObject5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowCardForLua(IntPtr L)
	{
		// The three InitToolShowCardForLua wrappers share positions 1 to 4 and differ only at 5:
		// this one takes the plain scroll view, the 1 form takes nothing and the 2 form takes the
		// limit view.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		zenrelin.CardState netObject3 = LuaScriptMgr.GetNetObject<zenrelin.CardState>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorScollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		netObject.InitToolShowCardForLua(netObject2, netObject3, boolean, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowCardForLua1(IntPtr L)
	{
		// With no view argument the count drops to four.
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		zenrelin.CardState netObject3 = LuaScriptMgr.GetNetObject<zenrelin.CardState>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		netObject.InitToolShowCardForLua1(netObject2, netObject3, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowCardForLua2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		zenrelin.CardState netObject3 = LuaScriptMgr.GetNetObject<zenrelin.CardState>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		// Position 5 is the limit view in this form, where InitToolShowCardForLua reads the plain
		// scroll view at the same position.
		TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 5);
		netObject.InitToolShowCardForLua2(netObject2, netObject3, boolean, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowCard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// Position 3 is read as a CCardSys.CCard object rather than the CardState used by the card
		// wrappers above.
		CCardSys.CCard netObject3 = LuaScriptMgr.GetNetObject<CCardSys.CCard>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorScollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		TortaDorLimitScrollView netObject5 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 6);
		netObject.InitToolShowCard(netObject2, netObject3, boolean, netObject4, netObject5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowCardSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// Position 3 is a zenrelin.CardSkill, and no view arguments follow the flag.
		zenrelin.CardSkill netObject3 = LuaScriptMgr.GetNetObject<zenrelin.CardSkill>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		netObject.InitToolShowCardSkill(netObject2, netObject3, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowPetSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// Lua numbers arrive as doubles and the cast truncates toward zero, so 12.7 becomes 12 and
		// -3.5 becomes -3 before reaching the target.
		int num = (int)LuaScriptMgr.GetNumber(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		netObject.InitToolShowPetSkill(netObject2, num, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowRideSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// Same truncating cast as in InitToolShowPetSkill: a fractional value from Lua loses its
		// fraction here.
		int num = (int)LuaScriptMgr.GetNumber(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		netObject.InitToolShowRideSkill(netObject2, num, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowPet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// GetVarObject hands position 3 over as a plain object, so no specific type is enforced by
		// this wrapper and the value goes to InitToolShowPet as is.
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorScollView netObject3 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 6);
		netObject.InitToolShowPet(netObject2, varObject, boolean, netObject3, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowItem(IntPtr L)
	{
		// Same layout as InitToolShowPet: untyped data at 3, flag at 4, plain scroll view at 5 and
		// limit view at 6.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorScollView netObject3 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 6);
		netObject.InitToolShowItem(netObject2, varObject, boolean, netObject3, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowPetEquip(IntPtr L)
	{
		// Eight positions: untyped data at 3, an int at 4 and an UpgradeMsg at 5 push the flag to
		// 6 and the two views to 7 and 8.
		LuaScriptMgr.CheckArgsCount(L, 8);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		// Truncated toward zero like every other number read in this class, so 4.9 arrives as 4.
		int num = (int)LuaScriptMgr.GetNumber(L, 4);
		tortador.UpgradeMsg netObject3 = LuaScriptMgr.GetNetObject<tortador.UpgradeMsg>(L, 5);
		bool boolean = LuaScriptMgr.GetBoolean(L, 6);
		TortaDorScollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 7);
		TortaDorLimitScrollView netObject5 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 8);
		netObject.InitToolShowPetEquip(netObject2, varObject, num, netObject3, boolean, netObject4, netObject5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolTipsEquip(IntPtr L)
	{
		// Two untyped values at positions 3 and 4 push the flag to 5 and the views to 6 and 7;
		// InitToolTipsFuWen and InitToolTipsOthersSign below use the same layout.
		LuaScriptMgr.CheckArgsCount(L, 7);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		object varObject2 = LuaScriptMgr.GetVarObject(L, 4);
		bool boolean = LuaScriptMgr.GetBoolean(L, 5);
		TortaDorScollView netObject3 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 6);
		TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 7);
		netObject.InitToolTipsEquip(netObject2, varObject, varObject2, boolean, netObject3, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowWing(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// Here the typed wing item comes before the untyped value, and the flag sits last at
		// position 5 with no view arguments.
		zenrelin.ResWingItem netObject3 = LuaScriptMgr.GetNetObject<zenrelin.ResWingItem>(L, 3);
		object varObject = LuaScriptMgr.GetVarObject(L, 4);
		bool boolean = LuaScriptMgr.GetBoolean(L, 5);
		netObject.InitToolShowWing(netObject2, netObject3, varObject, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowShipin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// Position 3 is read as a Weapon object, and the flag at 4 is the last argument.
		Weapon netObject3 = LuaScriptMgr.GetNetObject<Weapon>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		netObject.InitToolShowShipin(netObject2, netObject3, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitAvatarTipsItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// Untyped data at 3; InitAvatarSysTipsItem below has the same layout but requires a
		// CsysDataItem at that position.
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorScollView netObject3 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 6);
		netObject.InitAvatarTipsItem(netObject2, varObject, boolean, netObject3, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitAvatarSysTipsItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// A typed CsysDataItem replaces the untyped value used by InitAvatarTipsItem, and the rest
		// of the layout is the same.
		CsysDataItem netObject3 = LuaScriptMgr.GetNetObject<CsysDataItem>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorScollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		TortaDorLimitScrollView netObject5 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 6);
		netObject.InitAvatarSysTipsItem(netObject2, netObject3, boolean, netObject4, netObject5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowAvatarForLua(IntPtr L)
	{
		// The three avatar wrappers share positions 1 to 4 and differ only at 5: this one takes
		// the plain scroll view, the 2 form the limit view and the 1 form nothing.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorScollView netObject3 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		netObject.InitToolShowAvatarForLua(netObject2, varObject, boolean, netObject3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowAvatarForLua2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		// Position 5 is the limit view here, where InitToolShowAvatarForLua reads the plain scroll
		// view at the same position.
		TortaDorLimitScrollView netObject3 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 5);
		netObject.InitToolShowAvatarForLua2(netObject2, varObject, boolean, netObject3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowAvatarForLua1(IntPtr L)
	{
		// Without a view argument the count is four, receiver included.
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		netObject.InitToolShowAvatarForLua1(netObject2, varObject, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitFishRodsTipsItem(IntPtr L)
	{
		// Same six-value layout as InitAvatarTipsItem: untyped data at 3, flag at 4, plain view at
		// 5, limit view at 6.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorScollView netObject3 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 6);
		netObject.InitFishRodsTipsItem(netObject2, varObject, boolean, netObject3, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitFishTaskTipsItem(IntPtr L)
	{
		// Identical layout to InitFishRodsTipsItem; only the WindowRoot method called differs.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		TortaDorScollView netObject3 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
		TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 6);
		netObject.InitFishTaskTipsItem(netObject2, varObject, boolean, netObject3, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolShowItemClick(IntPtr L)
	{
		// The overload is picked by argument count alone, with no type test: 6 values reach the
		// five-parameter InitToolShowItemClick and 8 values reach the seven-parameter one.
		int num = LuaDLL.lua_gettop(L);
		if (num == 6)
		{
			WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			zenrelin.ResItem netObject3 = LuaScriptMgr.GetNetObject<zenrelin.ResItem>(L, 3);
			bool boolean = LuaScriptMgr.GetBoolean(L, 4);
			TortaDorScollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 5);
			TortaDorLimitScrollView netObject5 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 6);
			netObject.InitToolShowItemClick(netObject2, netObject3, boolean, netObject4, netObject5);
			return 0;
		}
		else
		{
			// In the 8-value form an EquipData sits at position 4, so the flag moves to 5, the
			// scroll view to 6, a TipsEnum takes 7 and the limit view is last at 8.
			if (num == 8)
			{
				WindowRoot netObject6 = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
				UnityEngine.Transform netObject7 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
				zenrelin.ResItem netObject8 = LuaScriptMgr.GetNetObject<zenrelin.ResItem>(L, 3);
				EquipData netObject9 = LuaScriptMgr.GetNetObject<EquipData>(L, 4);
				bool boolean2 = LuaScriptMgr.GetBoolean(L, 5);
				TortaDorScollView netObject10 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 6);
				TipsEnum netObject11 = LuaScriptMgr.GetNetObject<TipsEnum>(L, 7);
				TortaDorLimitScrollView netObject12 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 8);
				netObject6.InitToolShowItemClick(netObject7, netObject8, netObject9, boolean2, netObject10, netObject11, netObject12);
				return 0;
			}
		}

		// Any other count, for example 7, ends here with a Lua error, and the return below is not
		// reached in normal Lua error handling.
		LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.InitToolShowItemClick");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolTipsFuWen(IntPtr L)
	{
		// The count of seven includes the receiver; the layout matches InitToolTipsEquip, with two
		// untyped values before the flag.
		LuaScriptMgr.CheckArgsCount(L, 7);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		object varObject2 = LuaScriptMgr.GetVarObject(L, 4);
		bool boolean = LuaScriptMgr.GetBoolean(L, 5);
		TortaDorScollView netObject3 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 6);
		TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 7);
		netObject.InitToolTipsFuWen(netObject2, varObject, varObject2, boolean, netObject3, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolTipsOthersSign(IntPtr L)
	{
		// Same seven-value layout as InitToolTipsFuWen; only the WindowRoot method called differs.
		LuaScriptMgr.CheckArgsCount(L, 7);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		object varObject = LuaScriptMgr.GetVarObject(L, 3);
		object varObject2 = LuaScriptMgr.GetVarObject(L, 4);
		bool boolean = LuaScriptMgr.GetBoolean(L, 5);
		TortaDorScollView netObject3 = LuaScriptMgr.GetNetObject<TortaDorScollView>(L, 6);
		TortaDorLimitScrollView netObject4 = LuaScriptMgr.GetNetObject<TortaDorLimitScrollView>(L, 7);
		netObject.InitToolTipsOthersSign(netObject2, varObject, varObject2, boolean, netObject3, netObject4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitToolTipsMagicWeaponSkill(IntPtr L)
	{
		// Nine positions: receiver, transform and seven numbers, each truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 9);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The numbered local names are out of sequence, but each value is passed on in the order
		// it was read, so the first int parameter gets stack position 3 and the seventh gets
		// position 9.
		int num = (int)LuaScriptMgr.GetNumber(L, 3);
		int num5 = (int)LuaScriptMgr.GetNumber(L, 4);
		int num2 = (int)LuaScriptMgr.GetNumber(L, 5);
		int num6 = (int)LuaScriptMgr.GetNumber(L, 6);
		int num3 = (int)LuaScriptMgr.GetNumber(L, 7);
		int num7 = (int)LuaScriptMgr.GetNumber(L, 8);
		int num4 = (int)LuaScriptMgr.GetNumber(L, 9);
		netObject.InitToolTipsMagicWeaponSkill(netObject2, num, num5, num2, num6, num3, num7, num4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int timeNumberToChinese(IntPtr L)
	{
		// The receiver plus one string argument, so the count is two.
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		string s = netObject.timeNumberToChinese(luaString);
		// The string result is pushed, and returning 1 tells Lua to take that one value as the
		// call's result.
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItemPPLabel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		// No transform here: the ResItem is at position 2, followed by two numbers truncated to
		// int.
		zenrelin.ResItem netObject2 = LuaScriptMgr.GetNetObject<zenrelin.ResItem>(L, 2);
		int num = (int)LuaScriptMgr.GetNumber(L, 3);
		int num2 = (int)LuaScriptMgr.GetNumber(L, 4);
		string s = netObject.GetItemPPLabel(netObject2, num, num2);
		LuaScriptMgr.Push(L, s);
		// One pushed string, so the wrapper reports one result.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetWeaponPPLabel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		// EquipData at position 2 and one truncated number at 3; the label string is returned to
		// Lua as the single result.
		EquipData netObject2 = LuaScriptMgr.GetNetObject<EquipData>(L, 2);
		int num = (int)LuaScriptMgr.GetNumber(L, 3);
		string s = netObject.GetWeaponPPLabel(netObject2, num);
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEquipTypeText(IntPtr L)
	{
		// The target is static, so there is no receiver: position 1 is the first real argument and
		// the count of two covers only the two enum values.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipPos netObject = LuaScriptMgr.GetNetObject<EquipPos>(L, 1);
		EquipWeaponType netObject2 = LuaScriptMgr.GetNetObject<EquipWeaponType>(L, 2);
		string equipTypeText = WindowRoot.GetEquipTypeText(netObject, netObject2);
		LuaScriptMgr.Push(L, equipTypeText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItemTypeText(IntPtr L)
	{
		// Static target with one argument, so stack position 1 holds the ITEM_TYPE value itself
		// rather than a WindowRoot.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ITEM_TYPE netObject = LuaScriptMgr.GetNetObject<ITEM_TYPE>(L, 1);
		string s = WindowRoot.GetItemTypeText(netObject);
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddDragRotation(IntPtr L)
	{
		// Three flags sit at positions 3, 5 and 6 around the int at 4; because all three are bools
		// read only by position, swapping them in Lua still passes every read.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		bool boolean = LuaScriptMgr.GetBoolean(L, 3);
		int num = (int)LuaScriptMgr.GetNumber(L, 4);
		bool boolean2 = LuaScriptMgr.GetBoolean(L, 5);
		bool boolean3 = LuaScriptMgr.GetBoolean(L, 6);
		netObject.AddDragRotation(netObject2, boolean, num, boolean2, boolean3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddPetDragRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// Shorter than AddDragRotation: one truncated int at 3 and one flag at 4.
		int num = (int)LuaScriptMgr.GetNumber(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		netObject.AddPetDragRotation(netObject2, num, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCardDragRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot netObject = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform netObject2 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int num = (int)LuaScriptMgr.GetNumber(L, 3);
		// Unlike the other drag wrappers, the target returns a CDragRotate, which is pushed so the
		// Lua caller receives it as the single result; the return of 1 reports that value.
		CDragRotate o = netObject.AddCardDragRotation(netObject2, num);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
