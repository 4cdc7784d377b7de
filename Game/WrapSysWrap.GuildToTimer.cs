/*
 * Exposes methods of a WrapSys object to Lua scripts. Each static function is a Lua-callable entry
 * point: it reads its inputs from the Lua stack L, calls the matching WrapSys method, and pushes
 * any result back. Apart from the flower-friend red-point check, which calls a static method, the
 * first stack slot holds the WrapSys receiver and the later slots hold the method's arguments in
 * order. Most entry points first check the total value count, then convert each slot to its C#
 * parameter type, call the method, and return how many values they pushed: 1 for a result, 0 for a
 * void method. The sign-in window wrapper instead chooses between two overloads by the number of
 * values on the stack.
 */
using UnityEngine;
using System;
using tortador;
using LuaInterface;
using System.Collections.Generic;

public partial class WrapSysWrap {
	/// <summary>
	/// MonoPInvokeCallback marks the static method as a callback that native Lua code invokes
	/// through a function pointer. Ahead-of-time compiled Unity builds need this to call back into
	/// managed code, and every entry point below carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GuildSys_getGuildInfo(IntPtr L) {
		// The count includes the receiver, so this zero-parameter method expects exactly 1 value
		// on the stack.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Stack index 1 is the object Lua calls the method on, as with
		// obj:GuildSys_getGuildInfo(), because Lua's colon syntax passes the object as the first
		// argument and Lua stack indices start at 1, not 0.
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		tortador.SCGuildInfoRsp o = obj.GuildSys_getGuildInfo();
		// PushObject hands the response object to Lua as a single value, and the return of 1 tells
		// Lua how many results were pushed.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GuildSys_GetMyGuildMemberListLua(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.GuildSys_GetMyGuildMemberListLua();
		// The string result is pushed with Push, so Lua receives a string value rather than a
		// wrapped object.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFunctionAdvanceSys_GetConditionLevelByID(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// A Lua number arrives as a floating value, and the cast to int truncates toward zero: an
		// ID of 12.8 becomes 12 and -1.5 becomes -1. The other int arguments in this file are read
		// the same way.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.OpenFunctionAdvanceSys_GetConditionLevelByID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFunctionAdvanceSys_GetConditionLevelByFunction(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The enum argument is read as a wrapped object through GetNetObject, like the receiver,
		// instead of being converted from a Lua number with GetNumber.
		EnumFunctionID arg0 = LuaScriptMgr.GetNetObject<EnumFunctionID>(L, 2);
		int o = obj.OpenFunctionAdvanceSys_GetConditionLevelByFunction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFunctionAdvanceSys_GetNextOpenFunciton(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		zenrelin.ResOpenNewFunctionAdvance o = obj.OpenFunctionAdvanceSys_GetNextOpenFunciton();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FunctionSwitchSys_GetFunctionSwitch(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.FunctionSwitchSys_GetFunctionSwitch(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetItem(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Item o = obj.PackSys_GetItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetDiamond(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.PackSys_GetDiamond();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetMoney(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.PackSys_GetMoney();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_SubDiamond(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.PackSys_SubDiamond(arg0);
		// SubDiamond returns nothing, so the wrapper pushes nothing and returns 0, which gives the
		// Lua caller no results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_showDelayBagChangeData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.PackSys_showDelayBagChangeData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetCardState(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		zenrelin.CardState o = obj.PackSys_GetCardState(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetAvatar(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		zenrelin.ResAvatar o = obj.PackSys_GetAvatar(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetSPItemCountByID(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.PackSys_GetSPItemCountByID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetItemTypeByID(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.PackSys_GetItemTypeByID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetItemPackage(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		zenrelin.AwardItem o = obj.PackSys_GetItemPackage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetItemPPByID(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The list is pushed whole, as a single value through PushObject, rather than element by
		// element.
		System.Collections.Generic.List<System.Object> o = obj.PackSys_GetItemPPByID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetItemLsByType(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<Item> o = obj.PackSys_GetItemLsByType(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_CheckHasPetEquipCanCompose(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.PackSys_CheckHasPetEquipCanCompose();
		// A C# bool pushed with Push reaches Lua as a boolean, so Lua code can test it directly
		// instead of comparing it with 0.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackSys_GetItemDiamondCost(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.PackSys_GetItemDiamondCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnlineReward_GetItemPackage(IntPtr L) {
		// Three values: the receiver plus two numbers, read from slots 2 and 3 in the order the
		// WrapSys method takes them.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		zenrelin.ResOnlineReward o = obj.OnlineReward_GetItemPackage(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnlineReward_GetDesc(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = obj.OnlineReward_GetDesc(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PSkillSys_shouldShowMainCitySkillRedPoint(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.PSkillSys_shouldShowMainCitySkillRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PhalanxSys_CheckRedPoint(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.PhalanxSys_CheckRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PhalanxSys_GetCurAllPosLevel(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.PhalanxSys_GetCurAllPosLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceMgr_InitAssetWith2Param(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		RessType arg0 = LuaScriptMgr.GetNetObject<RessType>(L, 2);
		// GetLuaString reads slot 3 as the second argument of the call, after the enum value taken
		// from slot 2.
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		OBContainer o = obj.ResourceMgr_InitAssetWith2Param(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceMgr_GetInstantiateAsset(IntPtr L) {
		// Five values: the receiver and four arguments of mixed kinds. These are an enum object, a
		// string, a second enum object and a Lua boolean in slot 5.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		RessType arg0 = LuaScriptMgr.GetNetObject<RessType>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		RessStorgeType arg2 = LuaScriptMgr.GetNetObject<RessStorgeType>(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		UnityEngine.Object o = obj.ResourceMgr_GetInstantiateAsset(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceMgr_InitAssetGameObject(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		RessType arg0 = LuaScriptMgr.GetNetObject<RessType>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		GameObject o = obj.ResourceMgr_InitAssetGameObject(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetIfActivityNeedRequest(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.TaskSys_GetIfActivityNeedRequest();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_SetActivityNeedRequest(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// GetBoolean reads slot 2 as the new flag value. This setter pushes nothing back and
		// returns 0.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.TaskSys_SetActivityNeedRequest(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetIfActivityNeedRefreshWindow(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.TaskSys_GetIfActivityNeedRefreshWindow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowResultWindowForLua(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.TaskSys_ShowResultWindowForLua(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowResultWindowForLua2(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The second argument stays a double, so a fractional value such as 1.5 reaches the method
		// unchanged, unlike the int argument above it.
		double arg1 = (double)LuaScriptMgr.GetNumber(L, 3);
		obj.TaskSys_ShowResultWindowForLua2(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowPackageWindow(IntPtr L) {
		// Six values: the receiver, four ints in slots 2 to 5, and a double in slot 6 that is not
		// truncated.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		double arg4 = (double)LuaScriptMgr.GetNumber(L, 6);
		obj.TaskSys_ShowPackageWindow(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowPackageWindow2(IntPtr L) {
		// Seven values: the same six that TaskSys_ShowPackageWindow reads, plus a callback in slot
		// 7.
		LuaScriptMgr.CheckArgsCount(L, 7);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		double arg4 = (double)LuaScriptMgr.GetNumber(L, 6);
		// The callback is read as a managed System.Action object through GetNetObject, not as a
		// Lua function value, and is handed to the method after the five other arguments.
		System.Action arg5 = LuaScriptMgr.GetNetObject<System.Action>(L, 7);
		obj.TaskSys_ShowPackageWindow2(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_CheckHasNewTask(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.TaskSys_CheckHasNewTask();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetMainLine(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		TaskStatus o = obj.TaskSys_GetMainLine();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetDailyLine(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		TaskStatus o = obj.TaskSys_GetDailyLine();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetTaskState(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.TaskSys_GetTaskState(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_ShowSignInResultWindow(IntPtr L) {
		// lua_gettop gives the number of values on the stack, receiver included. This wrapper uses
		// it to pick an overload instead of calling CheckArgsCount with one fixed count.
		int count = LuaDLL.lua_gettop(L);

		// Two values, the receiver and one boolean, select the single-flag overload.
		if (count == 2) {
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.TaskSys_ShowSignInResultWindow(arg0);
			return 0;
		}
		else if (count == 5) {
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			obj.TaskSys_ShowSignInResultWindow(arg0, arg1, arg2, arg3);
			return 0;
		}

		// Any other count, such as 3 or 4 values, matches neither overload and raises a Lua error
		// that names this method.
		LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.TaskSys_ShowSignInResultWindow");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_GetCurLevelTask(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		zenrelin.Task o = obj.TaskSys_GetCurLevelTask();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_SendReceiveTaskRewardForLua(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 holds the callback as a managed System.Action object. It is passed to the method
		// together with the ID read from slot 2.
		System.Action arg1 = LuaScriptMgr.GetNetObject<System.Action>(L, 3);
		obj.TaskSys_SendReceiveTaskRewardForLua(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskSys_CheckTaskFinish(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.TaskSys_CheckTaskFinish(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_CheckHasTargetPriceBag(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.VipSys_CheckHasTargetPriceBag(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_GetVipLv(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.VipSys_GetVipLv();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_HandlePriceBagBtnTransform(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 is read as a Unity Transform object through GetNetObject, rather than as a number
		// or string.
		Transform arg0 = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		obj.VipSys_HandlePriceBagBtnTransform(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_HandleMainVipGiftBtnClick(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.VipSys_HandleMainVipGiftBtnClick();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_CheckOpenSpecialOffStore(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.VipSys_CheckOpenSpecialOffStore();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VipSys_IsFirstCharge(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.VipSys_IsFirstCharge();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldBossSys_GetSelfRank(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The method's result is typed only as object, so it goes through PushVarObject instead of
		// a typed Push overload.
		object o = obj.WorldBossSys_GetSelfRank();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldBossSys_LeftBeginDoubleTime(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.WorldBossSys_LeftBeginDoubleTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldBossSys_GoWorldBossScene(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.WorldBossSys_GoWorldBossScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int YunBiaoSys_OpenMainWindow(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.YunBiaoSys_OpenMainWindow();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int YunBiaoSys_LeftBeginDoubleTime(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.YunBiaoSys_LeftBeginDoubleTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int YunBiaoSys_CheckNeedRedPoint(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.YunBiaoSys_CheckNeedRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendFlowerFriendSys_checkNeedRedPoint(IntPtr L) {
		// This entry point checks for 0 values because it calls a static method and reads no
		// receiver. A call that also passes the object, as the other wrappers expect, gives a
		// count of 1 and does not match.
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = WrapSys.SendFlowerFriendSys_checkNeedRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int YunBiaoSys_GetShowId(IntPtr L) {
		// Three values: the receiver and two ints in slots 2 and 3, passed to the method in that
		// order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.YunBiaoSys_GetShowId(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int YunBiaoSys_GetShowNum(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.YunBiaoSys_GetShowNum(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetCurrentDateTime(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The int result is pushed with Push, so Lua receives a plain number.
		int o = obj.TimerSys_GetCurrentDateTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetCurrentMonth(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.TimerSys_GetCurrentMonth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetMonthAddSecends(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The single numeric argument is truncated to int before the call, and the int result is
		// pushed back as one Lua number.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.TimerSys_GetMonthAddSecends(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
