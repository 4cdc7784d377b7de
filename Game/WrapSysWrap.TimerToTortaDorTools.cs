/*
 * Lets Lua scripts call instance methods of WrapSys: each static callback here serves as the
 * Lua-side entry for the WrapSys method of the same name. Every callback follows the same path:
 * read the WrapSys object from Lua stack slot 1, convert any further slots to C# types in order,
 * call the method, and push its result back onto the Lua stack. The int it returns is the number
 * of values left for the Lua caller, 1 when a result was pushed and 0 for void methods. Argument
 * counts include the self slot, so Lua calls these with one more stack value than the C# method
 * has parameters. The callbacks keep no state of their own; each call stands alone.
 */
using System;
using LuaInterface;

public partial class WrapSysWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute with the LuaCSFunction delegate type lets Mono's
	/// ahead-of-time compilation build a native entry point for this static method, which is needed
	/// when Lua calls back into C# on AOT platforms; every callback below carries it for the same
	/// reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetCurrentDateTimeLong(IntPtr L)
	{
		// A count of 1 means only the self slot: the Lua caller passes the WrapSys object and
		// nothing else.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		long o = obj.TimerSys_GetCurrentDateTimeLong();
		LuaScriptMgr.Push(L, o);
		// Returning 1 tells Lua that exactly one value, the one just pushed, is the call's result.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetCurDateTimeLocalLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		long o = obj.TimerSys_GetCurDateTimeLocalLong();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.TimerSys_GetInstance();
		// The method's static return type is object, so PushVarObject is used to choose the Lua
		// representation from the value's runtime type rather than from a fixed overload.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetCurrentTimeStrMin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.TimerSys_GetCurrentTimeStrMin();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetLocalTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		double o = obj.TimerSys_GetLocalTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_UtcNeedSeconds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The int result is pushed as a Lua number, the same way as the other int-returning
		// callbacks.
		int o = obj.TimerSys_UtcNeedSeconds();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Time_DeltaTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		float o = obj.Time_DeltaTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimerSys_GetCurrentTimeSec(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.TimerSys_GetCurrentTimeSec();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AwardItemSys_GetAwardItemLeftTime(IntPtr L)
	{
		// A count of 2 is the self slot plus one numeric argument at slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The Lua number is cast to int, which drops the fractional part toward zero: 4.9 becomes
		// 4 and -1.5 becomes -1. The same truncation applies at every (int) cast in this class.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.AwardItemSys_GetAwardItemLeftTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AwardItemSys_GetAwardItemCDTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.AwardItemSys_GetAwardItemCDTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AwardItemSys_SendOpenPackage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AwardItemSys_SendOpenPackage(arg0);
		// The WrapSys method returns nothing, so nothing is pushed and the Lua call yields no
		// values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CFuWenSys_CheckRedPointTotal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CFuWenSys_CheckRedPointTotal();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GameRoot_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.GameRoot_GetInstance();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GameRoot_GetCurStateType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EGameStateType o = obj.GameRoot_GetCurStateType();
		// The result is an EGameStateType enum, so it goes through PushEnum rather than the number
		// or object push paths.
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TextData_GetText(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack for this call, including the self
		// slot. That total picks the overload and gives the length of any trailing string list.
		int count = LuaDLL.lua_gettop(L);

		// Each type list pairs WrapSys at slot 1 with the type expected at slot 2. CheckTypes
		// compares them starting from slot 1, which sorts calls by whether the key is a string or
		// an int.
		Type[] types0 = { typeof(WrapSys), typeof(string) };
		Type[] types1 = { typeof(WrapSys), typeof(int) };
		Type[] types2 = { typeof(WrapSys), typeof(string) };
		Type[] types3 = { typeof(WrapSys), typeof(int) };

		// The first branch covers exactly one argument after self, given as a string key. It is
		// tested before the int form, so the order of these branches decides which overload wins
		// when more than one check could pass.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, types0, 1))
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string o = obj.TextData_GetText(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types1, 1))
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string o = obj.TextData_GetText(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, types2, 1) && LuaScriptMgr.CheckParamsType(L, typeof(System.String), 3, count - 2))
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string[] objs1 = LuaScriptMgr.GetParamsString(L, 3, count - 2);
			string o = obj.TextData_GetText(arg0, objs1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, types3, 1) && LuaScriptMgr.CheckParamsType(L, typeof(System.String), 3, count - 2))
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string[] objs1 = LuaScriptMgr.GetParamsString(L, 3, count - 2);
			string o = obj.TextData_GetText(arg0, objs1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// If no branch matched, luaL_error raises a Lua error with this message. The return 0
		// after it is there because C# requires every code path to return a value.
		LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.TextData_GetText");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConstantsData_GetValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 is the key passed to ConstantsData_GetValue, truncated to int. The float result
		// is pushed back as a Lua number.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float o = obj.ConstantsData_GetValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNull(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.GetNull();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Util_Log(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The log callbacks read their message with GetLuaString from slot 2 and push nothing
		// back.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Util_Log(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Util_LogError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Util_LogError(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Util_LogWarning(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Util_LogWarning(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_IsSmall(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.Version_IsSmall();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_CheckIsPrePublish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.Version_CheckIsPrePublish();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_GetQuestionnaireBegineTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.Version_GetQuestionnaireBegineTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_SetQuestionnaireBegineTime(IntPtr L)
	{
		// Although the method name starts with Set, only the self slot is taken. No value comes
		// from Lua, so whatever is stored is decided inside WrapSys.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.Version_SetQuestionnaireBegineTime();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_GetQuestionnaireClicked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.Version_GetQuestionnaireClicked();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_SetQuestionnaireClicked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 is read as a Lua boolean and passed on as the value to store.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Version_SetQuestionnaireClicked(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_GetCurrentPlat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.Version_GetCurrentPlat();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Version_GetAppNameEnum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The EnumAppName result goes back through PushEnum, the same way as
		// GameRoot_GetCurStateType.
		EnumAppName o = obj.Version_GetAppNameEnum();
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WindowBaseLua_LoadLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 is read as a string and handed to WindowBaseLua_LoadLua. Nothing is pushed back,
		// so Lua receives no result.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.WindowBaseLua_LoadLua(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CombatValue_GetCurrentTotalAttackCombat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CombatValue_GetCurrentTotalAttackCombat();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CombatValue_GetCurrentTotalRTPvpCombat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.CombatValue_GetCurrentTotalRTPvpCombat(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CLevelLeftSys_GetTotalTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CLevelLeftSys_GetTotalTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CDragRotate_RandomAnim(IntPtr L)
	{
		// A count of 4 is self plus three arguments, and the Lua caller must give them in this
		// order: a Transform, a bool, then an int.
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.CDragRotate_RandomAnim(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CDragRotate_PlayPetSoundByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 must hold a Transform object and slot 3 a number, which is truncated to int.
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CDragRotate_PlayPetSoundByIndex(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DiamondChargeWindow_OpenDiamondChargeWindow(IntPtr L)
	{
		// Only the self slot is taken, and the call returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.DiamondChargeWindow_OpenDiamondChargeWindow();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipDescribWindow_OpenDiamondChargeWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The EquipType argument is read from slot 2 as an object with GetNetObject and then cast
		// to the enum. The int arguments, by contrast, are read as numbers and truncated.
		EquipType arg0 = (EquipType)LuaScriptMgr.GetNetObject<EquipType>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.EquipDescribWindow_OpenDiamondChargeWindow(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleErrorWindow_GetClassType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The GetClassType callbacks here all push their object result with PushVarObject. Its Lua
		// form therefore depends on the runtime type that WrapSys returns.
		object o = obj.HandleErrorWindow_GetClassType();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleTaskResultWindow_GetClassType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.HandleTaskResultWindow_GetClassType();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SntachBuyTipsWindow_GetClassType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.SntachBuyTipsWindow_GetClassType();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleCommonShowWindow_GetClassType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		object o = obj.HandleCommonShowWindow_GetClassType();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleCommonShowWindow_SetLabelType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 is a number truncated to int before it reaches
		// HandleCommonShowWindow_SetLabelType. SetBtnType below works the same way.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.HandleCommonShowWindow_SetLabelType(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleCommonShowWindow_SetBtnType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.HandleCommonShowWindow_SetBtnType(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleCommonShowWindow_AddShowInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 is read as a string and passed unchanged to HandleCommonShowWindow_AddShowInfo.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.HandleCommonShowWindow_AddShowInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackInfoWindow_InitWithId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.PackInfoWindow_InitWithId(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PackInfoWindow_InitWithIdAndOwn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Two numeric arguments at slots 2 and 3 are each truncated to int and passed in that
		// order.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.PackInfoWindow_InitWithIdAndOwn(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NGUITools_SetLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 must be a GameObject and slot 3 a number. The number is truncated to int and
		// passed as the second parameter of NGUITools_SetLayer.
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.NGUITools_SetLayer(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_ReadLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 is the string argument, and the string result of TortaDorTools_ReadLua is pushed
		// back as the single return value.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.TortaDorTools_ReadLua(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetSecToStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.TortaDorTools_GetSecToStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetTimeStrDayHourMin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The Lua number is cast to long here rather than int, which allows values beyond the int
		// range. Any fractional part is still dropped.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.TortaDorTools_GetTimeStrDayHourMin(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetTimeStrByType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		// The second argument is a TortaDorTimeStrEnum read as an object from slot 3 and cast,
		// like the EquipType argument above. Slot 2 is a number converted to long.
		TortaDorTimeStrEnum arg1 = (TortaDorTimeStrEnum)LuaScriptMgr.GetNetObject<TortaDorTimeStrEnum>(L, 3);
		string o = obj.TortaDorTools_GetTimeStrByType(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_LuaDecryptDES(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Reads a Lua array of numbers into a byte[]. The input is expected to be the array
		// returned by TortaDorTools_LuaEncryptDES, so the two calls form a round trip for a double
		// value.
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		// The double result is pushed back as a Lua number.
		double o = obj.TortaDorTools_LuaDecryptDES(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_LuaEncryptDES(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 is read as a number and passed as a double.
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 2);
		byte[] o = obj.TortaDorTools_LuaEncryptDES(arg0);
		// PushArray hands the byte[] to Lua as an array. That value is what
		// TortaDorTools_LuaDecryptDES reads back at argument 2.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetCharacterCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 is read as a string, and the int result of TortaDorTools_GetCharacterCount is
		// returned to Lua as a number.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.TortaDorTools_GetCharacterCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_SetCameraDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Camera arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Camera>(L, 2);
		// The depth is narrowed to float, so it keeps only float precision before it reaches
		// TortaDorTools_SetCameraDepth.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.TortaDorTools_SetCameraDepth(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetLeftTimeStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The seconds value at slot 2 is truncated to int before it is formatted.
		// TortaDorTools_GetSecToMSStr below reads its argument the same way.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.TortaDorTools_GetLeftTimeStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetSecToMSStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.TortaDorTools_GetSecToMSStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_SetParticleSimulationSpace(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slot 2 is a Transform and slot 3 a number truncated to int, passed to
		// TortaDorTools_SetParticleSimulationSpace in that order.
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.TortaDorTools_SetParticleSimulationSpace(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorUITools_AddPetEquipFx(IntPtr L)
	{
		// A count of 6 is self plus five arguments, in this order: a Transform, a string, an int,
		// a string and a float. Swapping the two string positions in Lua would not be caught by
		// type checks, because both are read as strings.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		obj.TortaDorUITools_AddPetEquipFx(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorUITools_SetParent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Both slots 2 and 3 are read as Transform objects and passed on in the same order, so the
		// order of the Lua arguments decides the order of the parameters.
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		UnityEngine.Transform arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 3);
		obj.TortaDorUITools_SetParent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetWoLongJiJinTimeStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Only the self slot is taken, and the formatted string is returned as the single result.
		string o = obj.TortaDorTools_GetWoLongJiJinTimeStr();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
