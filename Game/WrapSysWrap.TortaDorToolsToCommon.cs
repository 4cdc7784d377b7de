/*
 * Exposes WrapSys members to Lua scripts. Each static function here matches the LuaCSFunction
 * delegate and works on the Lua state L. It reads its arguments off the stack, calls one WrapSys
 * member and pushes any result back. Most wrap instance members, so Lua must pass the WrapSys
 * object first; it sits at stack index 1, which moves the real arguments to index 2 and up. The
 * two wrappers for static members read from index 1 instead. Each function returns the number of
 * values it pushed, 0 or 1, and Lua takes that as the count of results. No function keeps state
 * between calls; data flows only through the stack and the WrapSys instance.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public partial class WrapSysWrap
{
	/// <summary>
	/// The attribute marks the static method as callable from native code when compiled ahead of
	/// time, since Lua reaches it through a function pointer; every function below carries it for
	/// that reason. The count given to CheckArgsCount includes the WrapSys object at index 1, so 2
	/// here means self plus one path string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GenMD5byPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.TortaDorTools_GenMD5byPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// This function takes a variable number of arguments and makes no CheckArgsCount call.
	/// lua_gettop gives the stack size including self, so GetParamsString reads count - 1 strings
	/// starting at index 2. For example, obj:TortaDorTools_AssembleStr("a", "b", "c") gives count 4
	/// and reads three strings from indices 2 to 4. A call with only self asks for zero strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_AssembleStr(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string[] args = LuaScriptMgr.GetParamsString(L, 2, count - 1);
		string o = obj.TortaDorTools_AssembleStr(args);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The Transform result is cast to UnityEngine.Object so the call picks the Push overload for
	/// engine objects. The same cast appears wherever a Transform or Camera is returned below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorUITools_GetTrans(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.Transform o = obj.TortaDorUITools_GetTrans(arg0, arg1);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	/// <summary>
	/// Returns 0 because the WrapSys call has no result, so the Lua caller receives nothing. This
	/// holds for every function here that ends in return 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorUITools_LoadIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.TortaDorUITools_LoadIcon(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// GetBoolean reads stack index 3 as the flag handed on to WrapSys unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorUITools_SetAcvie(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.TortaDorUITools_SetAcvie(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes nothing beyond self, hence the count of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetAvaliblePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.TortaDorTools_GetAvaliblePath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// GetArrayNumber&lt;byte&gt; reads the Lua value at index 2 as an array of numbers converted
	/// to byte. This wrapper does no range check against 0 to 255.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GenMD5ByByte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		string o = obj.TortaDorTools_GenMD5ByByte(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_SetBgBySMT(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 3);
		obj.TortaDorTools_SetBgBySMT(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// This wraps a static WrapSys member, so there is no self. The GameObject is at index 1 and
	/// the string at index 2. A Lua call that passes a WrapSys object first would shift every
	/// argument by one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetParTransName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string o = WrapSys.TortaDorTools_GetParTransName(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_ResetLocalAtlas(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.TortaDorTools_ResetLocalAtlas(arg0);
		return 0;
	}

	/// <summary>
	/// The result's static type is object, so it goes through PushVarObject rather than a typed
	/// Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_GetClassType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.PortingForLua_GetClassType();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_GetOrAddCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		UnityEngine.Camera o = obj.PortingForLua_GetOrAddCamera(arg0);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_GetOrAddUICamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		UICamera o = obj.PortingForLua_GetOrAddUICamera(arg0);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	/// <summary>
	/// Both operands come from Lua numbers cast to int, which truncates toward zero: 3.7 becomes 3
	/// and -3.7 becomes -3. In C#'s default unchecked context, a value outside the int range gives
	/// an unspecified int, not an error. The shift itself happens in WrapSys.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_BinaryMoveLeft(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.PortingForLua_BinaryMoveLeft(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both operands are truncated to int exactly as in the left-shift wrapper above, so fractional
	/// or out-of-range numbers reach WrapSys already altered.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_BinaryMoveRight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.PortingForLua_BinaryMoveRight(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Index 2 holds the Transform and index 3 the name, both passed through unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_PlayAnimInAnimator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.PortingForLua_PlayAnimInAnimator(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_PlayAnimEndPlayIdle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.PortingForLua_PlayAnimEndPlayIdle(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_PlayTweensInChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.PortingForLua_PlayTweensInChildren(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PortingForLua_PlayAnimationByName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.PortingForLua_PlayAnimationByName(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Both strings are forwarded in stack order; their meaning is decided in WrapSys.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCardSelectWindowLuaCB(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetCardSelectWindowLuaCB(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// This wraps a static member, so the arguments start at index 1: an int truncated from the Lua
	/// number, then two strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleCardSelectWindow_Open(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		WrapSys.HandleCardSelectWindow_Open(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// The EnumLocalLanguage result goes through PushEnum, not the numeric Push overloads.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_Language(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EnumLocalLanguage o = obj.LocalSys_Language();
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_MainUIBottomWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.LocalSys_MainUIBottomWidth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The double result is pushed without any cast, unlike the int and float arguments read
	/// elsewhere in this class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_LocalChargeRate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		double o = obj.LocalSys_LocalChargeRate();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsChinaChannel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsChinaChannel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsMIRALIO(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsMIRALIO();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reads six stack values: self, a Transform, then four numbers, each truncated to int in stack
	/// order. The Lua argument order must therefore match the WrapSys parameter order one for one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_SetLabelStyle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.LocalSys_SetLabelStyle(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	/// <summary>
	/// Reads self, a Transform and two numbers truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_SetLabelSpace(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.LocalSys_SetLabelSpace(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// The three coordinates are narrowed from Lua numbers to float, so any precision beyond float
	/// is dropped; 0.1, for example, becomes the nearest float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_SetTransPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.LocalSys_SetTransPos(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// This function and every wrapper down to LocalSys_IsTw share one shape: self is the only
	/// argument and one bool is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsOverSea(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsOverSea();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsArab(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsArab();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsRuss(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsRuss();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsTukey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsTukey();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsSMT(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsSMT();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsOverSeaEN(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsOverSeaEN();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsNotZN(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsNotZN();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_CheckIsSmallPrePublish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_CheckIsSmallPrePublish();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsPrePublish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsPrePublish();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalSys_IsTw(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.LocalSys_IsTw();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The clothes wrappers that follow read any id as an int truncated from the Lua number and
	/// push back an int, a string or an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getCurClothesId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CClothesSys_getCurClothesId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getWingLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CClothesSys_getWingLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getCurClothesModelName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.CClothesSys_getCurClothesModelName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getClothesModelName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.CClothesSys_getClothesModelName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The ResAvatar result goes to PushObject rather than a typed Push. The AwardItem and
	/// List&lt;string&gt; results further down are pushed the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CClothesSys_getClothesItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		zenrelin.ResAvatar o = obj.CClothesSys_getClothesItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MultilingualSys_GetLang(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.MultilingualSys_GetLang();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The key string at index 2 is forwarded, and the returned string is pushed as is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MultilingualSys_GetLangContent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.MultilingualSys_GetLangContent(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MultilingualSys_GetLangStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.MultilingualSys_GetLangStr();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no arguments and pushes no result; only the effect inside WrapSys matters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowGVFAQ(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.ShowGVFAQ();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConstellationSys_GetConstellationTotalLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.ConstellationSys_GetConstellationTotalLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The index is truncated to int before WrapSys looks up the name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConstellationSys_GetConstellationName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.ConstellationSys_GetConstellationName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConstellationSys_CheckRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.ConstellationSys_CheckRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The callbacks at indices 4 and 5 are read with GetNetObject, the same getter used for the
	/// WrapSys and Transform arguments, rather than a getter specific to functions. The two strings
	/// at indices 2 and 3 are forwarded in order ahead of them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSystemRoot_SendSVipAndQQInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		NetMsgCallBack arg2 = LuaScriptMgr.GetNetObject<NetMsgCallBack>(L, 4);
		NetMsgFailCallBack arg3 = LuaScriptMgr.GetNetObject<NetMsgFailCallBack>(L, 5);
		obj.LuaSystemRoot_SendSVipAndQQInfo(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// Handles the callbacks the same way as the wrapper above, but with one string instead of two,
	/// hence four stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSystemRoot_SendSVipVerify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		NetMsgCallBack arg1 = LuaScriptMgr.GetNetObject<NetMsgCallBack>(L, 3);
		NetMsgFailCallBack arg2 = LuaScriptMgr.GetNetObject<NetMsgFailCallBack>(L, 4);
		obj.LuaSystemRoot_SendSVipVerify(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSystemRoot_GetSuperVipAwardItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		zenrelin.AwardItem o = obj.LuaSystemRoot_GetSuperVipAwardItem();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The id is truncated from the Lua number to int, and the int result is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Buff_GetBuffEffectmiscValue1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.Buff_GetBuffEffectmiscValue1(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSystemRoot_GetAwardItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		zenrelin.AwardItem o = obj.LuaSystemRoot_GetAwardItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Both strings are forwarded in stack order, and the int result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorCommon_GetStringNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		int o = obj.TortaDorCommon_GetStringNum(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Two Transforms are read from indices 2 and 3 in the order WrapSys expects. The returned
	/// Transform goes back through the UnityEngine.Object cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorCommon_CloneTrans(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		UnityEngine.Transform arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 3);
		UnityEngine.Transform o = obj.TortaDorCommon_CloneTrans(arg0, arg1);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	/// <summary>
	/// Pushes nothing, so the Lua caller gets no result from which to tell what the call did.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorCommon_DestroyTransImmediate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.TortaDorCommon_DestroyTransImmediate(arg0);
		return 0;
	}

	/// <summary>
	/// The List&lt;string&gt; from WrapSys is passed whole to PushObject; this wrapper does no
	/// conversion element by element.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorCommon_SplitString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		List<string> o = obj.TortaDorCommon_SplitString(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
