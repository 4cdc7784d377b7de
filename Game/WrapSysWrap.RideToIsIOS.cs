/*
 * Exposes WrapSys methods to Lua scripts, with one static callback per method. Each callback reads
 * its arguments off the Lua stack of state L, calls the matching C# method and pushes any result
 * back. Every callback first checks the argument count, then reads stack slots strictly by
 * position. Callbacks for instance methods expect the WrapSys object in slot 1, so their real
 * arguments start at slot 2; callbacks for static WrapSys methods start their arguments at slot 1.
 * The int each callback returns tells Lua how many values it left on the stack: 0 for calls with
 * no result, 1 when a result was pushed.
 */
using System;
using LuaInterface;

public partial class WrapSysWrap
{
	/// <summary>
	/// The attribute lets an ahead-of-time compiled runtime hand this static method to native Lua
	/// as a function pointer; every callback here carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_InitEquipTips(IntPtr L)
	{
		// The count of 3 includes the WrapSys receiver, so a Lua call of the form
		// obj:RideSys_InitEquipTips(a, b) supplies exactly these three slots.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		// This cast is an unboxing, so slot 2 must yield a boxed EquipType; a null result throws
		// NullReferenceException before the method runs.
		EquipType arg0 = (EquipType)LuaScriptMgr.GetNetObject(L, 2, typeof(EquipType));
		// Lua numbers arrive as floating-point values, and the int cast truncates toward zero: a
		// Lua 2.9 becomes 2 and -2.9 becomes -2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RideSys_InitEquipTips(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_CanCombain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.RideSys_CanCombain(arg0);
		// The bool is pushed and the callback returns 1 so Lua sees it as the call's single
		// result; returning 0 would leave the value unseen.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_GetCombainNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Same shape as RideSys_CanCombain, but an int result is pushed instead of a bool.
		int o = obj.RideSys_GetCombainNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_GetBuff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		zenrelin.ResBuff o = obj.RideSys_GetBuff(arg0);
		// The buff goes through PushObject, unlike the bool and int results above, which use typed
		// Push overloads.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_RequestEquipCombine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		// A single int id is taken here; the multi variant below takes one string instead.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RideSys_RequestEquipCombine(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_RequestMultiEquipCombine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		// Several items travel as one Lua string rather than a table, and the string is passed
		// through unchanged for RideSys_RequestMultiEquipCombine to interpret.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RideSys_RequestMultiEquipCombine(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_SetModel(IntPtr L)
	{
		// Nine slots: the receiver plus eight arguments. All are read by position, so the Lua call
		// must pass them in exactly this order. For example, slot 5 is read as a float and slot 9
		// as a bool.
		LuaScriptMgr.CheckArgsCount(L, 9);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		WindowRoot arg1 = (WindowRoot)LuaScriptMgr.GetNetObject(L, 3, typeof(WindowRoot));
		UnityEngine.Transform arg2 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.Transform));
		// Narrowing to float can lose precision: a Lua 0.1 becomes the nearest float, about
		// 0.100000001.
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		UnityEngine.Camera arg4 = (UnityEngine.Camera)LuaScriptMgr.GetNetObject(L, 6, typeof(UnityEngine.Camera));
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 9);
		obj.RideSys_SetModel(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_PlayRideAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		// The Transform in slot 2 is passed straight to the C# method; no null check happens here.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		obj.RideSys_PlayRideAnim(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_CreateHeadScrollView(IntPtr L)
	{
		// Five slots: the receiver, a Transform, a GameObject, a Vector2 and a
		// ScrollViewDirection.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GameObject));
		// Vector2 is a struct, so this too is an unboxing. Slot 4 must yield a boxed
		// UnityEngine.Vector2, or the cast throws before the scroll view is created.
		UnityEngine.Vector2 arg2 = (UnityEngine.Vector2)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.Vector2));
		ScrollViewDirection arg3 = (ScrollViewDirection)LuaScriptMgr.GetNetObject(L, 5, typeof(ScrollViewDirection));
		TortaDorScollView o = obj.RideSys_CreateHeadScrollView(arg0, arg1, arg2, arg3);
		// The scroll view returns to Lua, where a script can keep it and later pass it to
		// RideSys_JumpToHorse, which reads the same type from slot 2.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_JumpToHorse(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		// This expects the object type that RideSys_CreateHeadScrollView returns.
		TortaDorScollView arg0 = (TortaDorScollView)LuaScriptMgr.GetNetObject(L, 2, typeof(TortaDorScollView));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
		obj.RideSys_JumpToHorse(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_ShowEquipLevelUpSuccese(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RideSys_ShowEquipLevelUpSuccese(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_ShowExpEffect(IntPtr L)
	{
		// Eight slots: the receiver, one Transform, three ints, a string, a double and a float.
		// Slots 7 and 8 differ only in how far the number is narrowed.
		LuaScriptMgr.CheckArgsCount(L, 8);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		// The double cast keeps the full value GetNumber returns. Slot 8, by contrast, is narrowed
		// to float.
		double arg5 = (double)LuaScriptMgr.GetNumber(L, 7);
		float arg6 = (float)LuaScriptMgr.GetNumber(L, 8);
		obj.RideSys_ShowExpEffect(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_ShowProcessEffect(IntPtr L)
	{
		// Ten slots. The four Transforms share one type, so swapping two of them in the Lua call
		// still passes every type check and silently changes which object each parameter receives.
		LuaScriptMgr.CheckArgsCount(L, 10);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg2 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg3 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 5, typeof(UnityEngine.Transform));
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 7);
		float arg6 = (float)LuaScriptMgr.GetNumber(L, 8);
		// Only slot 9 is kept as a double; slots 6 to 8 and 10 are narrowed to float.
		double arg7 = (double)LuaScriptMgr.GetNumber(L, 9);
		float arg8 = (float)LuaScriptMgr.GetNumber(L, 10);
		obj.RideSys_ShowProcessEffect(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_ShowLTextAuto(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// A bool flag sits between the Transform and the float, so the argument order in Lua must
		// match exactly.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.RideSys_ShowLTextAuto(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_SetBgCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		WindowRoot arg0 = (WindowRoot)LuaScriptMgr.GetNetObject(L, 2, typeof(WindowRoot));
		// The bool in slot 3 is passed on together with the WindowRoot in slot 2.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.RideSys_SetBgCamera(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_IsFeedEffectBusy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// The busy state is checked per Transform and returned to Lua as a boolean.
		bool o = obj.RideSys_IsFeedEffectBusy(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_SetCamDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Camera));
		// The depth value is truncated to int before it reaches RideSys_SetCamDepth; for example,
		// a Lua 1.5 arrives as 1.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RideSys_SetCamDepth(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_ShowCombatChange(IntPtr L)
	{
		// Only the receiver is expected; RideSys_ShowCombatChange takes no further arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		obj.RideSys_ShowCombatChange();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_ShowRollInfo(IntPtr L)
	{
		// Five slots: the receiver, a Transform, a string, a float and a second string.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		obj.RideSys_ShowRollInfo(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_PauseShowRollInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// This takes the same Transform type that RideSys_ShowRollInfo receives in slot 2.
		obj.RideSys_PauseShowRollInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_BeginEquipTween(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// The int in slot 3 and the string in slot 4 are passed on in that order.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.RideSys_BeginEquipTween(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_PlayAnime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// The animation argument travels as a plain Lua string.
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.RideSys_PlayAnime(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_CanClickButton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		WindowRoot arg0 = (WindowRoot)LuaScriptMgr.GetNetObject(L, 2, typeof(WindowRoot));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
		// Both the WindowRoot and the Transform feed a single bool result that is returned to Lua.
		bool o = obj.RideSys_CanClickButton(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CIAPSys_GetLevelSpecialGiftBagCostByLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The level is truncated to int, and the int cost is pushed as the one result.
		int o = obj.CIAPSys_GetLevelSpecialGiftBagCostByLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CIAPSys_CheckDiamondItemCanBuy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Nothing is pushed and 0 is returned, so Lua receives no return value from this call.
		obj.CIAPSys_CheckDiamondItemCanBuy(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CIAPSys_SendBuyDiamond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// This is a reference cast. A null slot comes through as a null Action, while any other
		// delegate or object type throws InvalidCastException.
		Action arg1 = (Action)LuaScriptMgr.GetNetObject(L, 3, typeof(Action));
		obj.CIAPSys_SendBuyDiamond(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CABLoadSys_CheckMD5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Two strings are passed in slot order, and Lua gets no result back.
		obj.CABLoadSys_CheckMD5(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Decompress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The string from slot 2 goes in, and the returned string is pushed as the single result.
		string o = obj.Decompress(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Mono_GetComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.Component o = obj.Mono_GetComponent(arg0, arg1);
		// Casting to UnityEngine.Object selects the Push overload for Unity objects. Component
		// derives from UnityEngine.Object, so the cast itself cannot fail for a non-null value.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tween_SetTweenType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		UITweener arg0 = (UITweener)LuaScriptMgr.GetNetObject(L, 2, typeof(UITweener));
		// The tween type is read as a Lua number and truncated to int.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.Tween_SetTweenType(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDynamicStr(IntPtr L)
	{
		// Only the receiver is checked; GetDynamicStr takes no arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		string o = obj.GetDynamicStr();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StringToType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The Type looked up from the string is pushed through the Push overload for Type.
		Type o = obj.StringToType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTips(IntPtr L)
	{
		// ShowTips is static, so there is no receiver: slot 1 holds the first real argument, and
		// the count of 3 covers only the string and two ints.
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		WrapSys.ShowTips(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CardGetWIndow_InitData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// This is a static call whose two ints are read from slots 1 and 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		WrapSys.CardGetWIndow_InitData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowEquipTipsUIwindow_MWPart(IntPtr L)
	{
		// Four ints with no receiver; all are truncated toward zero.
		LuaScriptMgr.CheckArgsCount(L, 4);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		WrapSys.ShowEquipTipsUIwindow_MWPart(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowEquipTipsUIwindow_PetEquip(IntPtr L)
	{
		// The pet equip variant takes one more int than the MWPart one above.
		LuaScriptMgr.CheckArgsCount(L, 5);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
		WrapSys.ShowEquipTipsUIwindow_PetEquip(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowPetTaozhuangWindow_PetSuit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		// Because the call is static, the EquipType unboxing reads from slot 1 here instead of
		// slot 2.
		EquipType arg0 = (EquipType)LuaScriptMgr.GetNetObject(L, 1, typeof(EquipType));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		WrapSys.ShowPetTaozhuangWindow_PetSuit(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CABLoadSys_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		CABLoadSys o = obj.CABLoadSys_GetInstance();
		// The cast selects the Unity object overload of Push, as in Mono_GetComponent.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CABLoadSys_Test(IntPtr L)
	{
		// Only the receiver is expected, and nothing is returned.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		obj.CABLoadSys_Test();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isFunctionOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int id yields a bool pushed back to Lua.
		bool o = obj.isFunctionOpen(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TigerVsDrgon_Enter(IntPtr L)
	{
		// A count of 0 means the call takes nothing from the stack, not even a receiver.
		LuaScriptMgr.CheckArgsCount(L, 0);
		WrapSys.TigerVsDrgon_Enter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TigerVsDrgon_CheckShowRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The static result is pushed as a Lua boolean.
		bool o = WrapSys.TigerVsDrgon_CheckShowRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TigerVsDrgon_GetWaitWindowData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CWaitWindowViewData o = WrapSys.TigerVsDrgon_GetWaitWindowData();
		// The view data object goes through PushObject, like the other non-Unity object results.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TigerVsDragon_GetEvtJoinBeginTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The begin time comes back as an int pushed to Lua.
		int o = WrapSys.TigerVsDragon_GetEvtJoinBeginTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TigerVsDragon_GetEvtEndTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = WrapSys.TigerVsDragon_GetEvtEndTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScreenLog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The receiver is in slot 1 and the text is in slot 2.
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ScreenLog(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PveTeamSys_InviteFriend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Read as a double, not truncated to int, so whole values beyond int range stay exact;
		// 5000000000 fits a double exactly but not an int.
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		WrapSys.PveTeamSys_InviteFriend(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSystemRoot_GetLuaCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = (WrapSys)LuaScriptMgr.GetNetObject(L, 1, typeof(WrapSys));
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The string key selects the object returned, which is pushed to Lua through PushObject.
		CLuaCallBackMgr o = obj.LuaSystemRoot_GetLuaCallBack(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownloadTextures(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// This is static, so the string is read from slot 1.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		WrapSys.DownloadTextures(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitRMBStoreBG(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The Transform comes from slot 1 since there is no receiver, and the string comes from
		// slot 2.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		WrapSys.InitRMBStoreBG(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadRMBStoreLocalRecord(IntPtr L)
	{
		// No arguments and no result.
		LuaScriptMgr.CheckArgsCount(L, 0);
		WrapSys.LoadRMBStoreLocalRecord();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddRMBStoreBuyID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The int id is truncated from the Lua number.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		WrapSys.AddRMBStoreBuyID(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CIAPSys_SendBuyRMBGiftPackage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Two ints are read from slots 1 and 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		WrapSys.CIAPSys_SendBuyRMBGiftPackage(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDiamondPriceByID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The price is pushed as a double, so Lua receives it without narrowing.
		double o = WrapSys.GetDiamondPriceByID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowRMBStoreRewardWidow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Two strings and an int are read from slots 1 to 3.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		WrapSys.ShowRMBStoreRewardWidow(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestoreIOS(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// No arguments and no result.
		WrapSys.RestoreIOS();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAndroid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The static bool is pushed as the only result.
		bool o = WrapSys.IsAndroid();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isIOS(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This is the same shape as IsAndroid: no arguments and one bool result.
		bool o = WrapSys.isIOS();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
