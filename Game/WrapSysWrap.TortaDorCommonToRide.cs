/*
 * Exposes methods of a WrapSys instance to Lua scripts as native callbacks that read arguments
 * from the Lua stack and push results back. Apart from one static call, each function takes the
 * WrapSys object from stack slot 1 and the remaining arguments from slot 2 onward. It converts
 * them to C# types, calls the same-named WrapSys method, pushes any result and returns how many
 * values it pushed. Most functions first check the exact argument count, while the variadic ones
 * read the stack top and gather the trailing values into an array. LSharpCotent_Invoke picks
 * between two argument shapes by type checks and raises a Lua error if neither fits.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using zenrelin;
using UnityEngine;
public partial class WrapSysWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute marks each static function as a callback that native Lua
	/// code can invoke, which Unity needs when the code is compiled ahead of time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorCommon_FixLabelStyle(IntPtr L)
	{
		// Slot 1 holds the WrapSys instance, so a count of five means four real arguments: a
		// Transform and three integers.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// Lua numbers arrive as doubles and the cast truncates toward zero, so 2.9 becomes 2 and
		// -2.9 becomes -2. Every (int) argument in this class is converted the same way.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.TortaDorCommon_FixLabelStyle(arg0, arg1, arg2, arg3);
		// Returning 0 tells Lua that the call produces no results, even though the C# method ran.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RankSys_OpenRankWindow(IntPtr L)
	{
		// The count includes the instance, so Lua passes the object plus one integer.
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RankSys_OpenRankWindow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RankSys_ShowWatchPeopleWindow(IntPtr L)
	{
		// Ten slots hold the instance, an integer, a string, five integers, then Transforms in
		// slots 9 and 10. The positions must match the Lua caller's argument order one by one.
		LuaScriptMgr.CheckArgsCount(L, 10);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
		UnityEngine.Transform arg7 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 9);
		UnityEngine.Transform arg8 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 10);
		obj.RankSys_ShowWatchPeopleWindow(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CBattlePVPSys_ExitGame(IntPtr L)
	{
		// Only the instance is expected here, so any extra argument from Lua fails the count
		// check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.CBattlePVPSys_ExitGame();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CBattlePVPSys_GetBattlePriceItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The returned list is the single result pushed back, which is why the function returns 1.
		System.Collections.Generic.List<Item> o = obj.CBattlePVPSys_GetBattlePriceItem(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClientNotice_PVP3v3InviteReply(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The id is read as a Lua number, which is a double, so it is exact only up to 2^53.
		// Larger values are already rounded before the cast to long.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ClientNotice_PVP3v3InviteReply(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StoreSys_OpenStore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.StoreSys_OpenStore(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenPriceBagWindow(IntPtr L)
	{
		// After the instance come an integer, a string, a bool, an integer, a bool and an integer.
		// The bool slots are read with GetBoolean rather than converted from numbers.
		LuaScriptMgr.CheckArgsCount(L, 7);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		obj.OpenPriceBagWindow(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChunjieQianghongbao(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.ChunjieQianghongbao();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PVPSys_OpenPvpWin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.PVPSys_OpenPvpWin();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CPlayerTitleSys_ShowOrHideChengHaoTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The Transform in slot 2 is fetched as a .NET object and passed straight through.
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.CPlayerTitleSys_ShowOrHideChengHaoTitle(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CPlayerTitleSys_SetChengHaoTitleByDetailInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The DetailInfo in slot 3 is fetched with GetNetObject, the same way as the Transform.
		tortador.DetailInfo arg1 = LuaScriptMgr.GetNetObject<tortador.DetailInfo>(L, 3);
		obj.CPlayerTitleSys_SetChengHaoTitleByDetailInfo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleOtherInfoWindow_GetSuitByPlayerDetail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		tortador.DetailInfo arg0 = LuaScriptMgr.GetNetObject<tortador.DetailInfo>(L, 2);
		// The single ResEquipSuitBuff result is pushed as an object and counted as one return
		// value.
		ResEquipSuitBuff ret = obj.HandleOtherInfoWindow_GetSuitByPlayerDetail(arg0);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleOtherInfoWindow_GetPetSuitBaseAttrLs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// No arguments besides the instance; the list of doubles comes back as one pushed value.
		System.Collections.Generic.List<double> o = obj.HandleOtherInfoWindow_GetPetSuitBaseAttrLs();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleOtherInfoWindow_GetPetEquipIdLs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		System.Collections.Generic.List<int> o = obj.HandleOtherInfoWindow_GetPetEquipIdLs();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleOtherInfoWindow_GetOtherPetCurID(IntPtr L)
	{
		// The expected count is zero because this call goes to a static WrapSys method. Lua calls
		// it without an instance, and slot 1 is never read.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int ret = WrapSys.HandleOtherInfoWindow_GetOtherPetCurID();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RealTimePVPSys_CheckIsTianTi(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The bool result is pushed as the single return value.
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool ret = obj.RealTimePVPSys_CheckIsTianTi();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WrapSys_GetMonsterHead(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The integer in slot 2 is the lookup key; the string result is pushed back as one value.
		string ret = obj.WrapSys_GetMonsterHead(arg0);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GuildPVERewardDataAddUITempDataPool(IntPtr L)
	{
		// Four integer arguments follow the instance, each truncated from a Lua number.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.GuildPVERewardDataAddUITempDataPool(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenCharmeRewardTipsWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.OpenCharmeRewardTipsWindow(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAnimStop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The Animator is fetched as a .NET object, and the bool answer is pushed back.
		UnityEngine.Animator arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Animator>(L, 2);
		bool ret = obj.IsAnimStop(arg0);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TreasureboxPlayAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The callback object in slot 4 is fetched as a BaseLuaCallBack and handed on unchanged;
		// this wrapper never invokes it.
		BaseLuaCallBack arg2 = LuaScriptMgr.GetNetObject<BaseLuaCallBack>(L, 4);
		obj.TreasureboxPlayAnim(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// Slots 2 and 3 are both Transforms, so their order in the Lua call decides which one is
		// passed first.
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		UnityEngine.Transform arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		// The Transform returned by CopyGameObject is the single result pushed back to Lua.
		UnityEngine.Transform o = obj.CopyGameObject(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParticleColorByQuality(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The quality value is truncated to an integer before being passed on.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetParticleColorByQuality(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewAdaptTortaDorScrollView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		OBContainer arg1 = LuaScriptMgr.GetNetObject<OBContainer>(L, 3);
		// The Vector2 and the ScrollViewDirection in slots 4 and 5 are fetched through
		// GetNetObject like the Transform, not assembled from numbers.
		Vector2 arg2 = LuaScriptMgr.GetNetObject<Vector2>(L, 4);
		ScrollViewDirection arg3 = LuaScriptMgr.GetNetObject<ScrollViewDirection>(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		TortaDorScollView o = obj.NewAdaptTortaDorScrollView(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorScrollViewWithType(IntPtr L)
	{
		// The eight slots hold the instance, a Transform, a GameObject, two integers, a direction,
		// then two more integers.
		LuaScriptMgr.CheckArgsCount(L, 8);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		GameObject arg1 = LuaScriptMgr.GetNetObject<GameObject>(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		ScrollViewDirection arg4 = LuaScriptMgr.GetNetObject<ScrollViewDirection>(L, 6);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
		TortaDorScollView o = obj.TortaDorScrollViewWithType(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetWidgetHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The height is truncated toward zero, so a fractional height from Lua loses its fraction.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetWidgetHeight(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetWidgetAlpha(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The Lua double is narrowed to float for the alpha, keeping about seven significant
		// digits.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetWidgetAlpha(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleKeysNotEnough(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The single integer argument is truncated like the others.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.HandleKeysNotEnough(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayUISound(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The sound id is fetched as an EnumUISounds object rather than converted from a number.
		EnumUISounds arg0 = LuaScriptMgr.GetNetObject<EnumUISounds>(L, 2);
		obj.PlayUISound(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MonsterData_GetMonstHP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// Three integer arguments produce a double HP value, which is pushed as the single result.
		double ret = obj.MonsterData_GetMonstHP(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CPVESys_GetRoomData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The list of PVEEnterInfo entries is pushed as one object.
		System.Collections.Generic.List<tortador.PVEEnterInfo> o = obj.CPVESys_GetRoomData();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CPVESys_CheckIsCanShowResultWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool ret = obj.CPVESys_CheckIsCanShowResultWindow();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewPlayerGuide_GetCurrentModuleID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The integer module id is pushed as the single result.
		int ret = obj.NewPlayerGuide_GetCurrentModuleID();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewPlayerGuide_SetFirstChargeGuide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.NewPlayerGuide_SetFirstChargeGuide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewPlayerGuide_GetFirstChargeGuide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// This wrapper returns no values to Lua; it only runs the WrapSys method.
		obj.NewPlayerGuide_GetFirstChargeGuide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewPlayerGuideSys_IsExecutingGuide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The bool result is pushed as the single return value.
		bool ret = obj.NewPlayerGuideSys_IsExecutingGuide();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LSharpCotent_Get(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Slot 3 accepts any Lua value through GetVarObject. The result is returned through
		// PushVarObject, which takes a value of any type.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		object o = obj.LSharpCotent_Get(arg0, arg1, arg2);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LSharpCotent_Set(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		// Slots 2 and 4 are strings, while slots 3 and 5 may hold any value; slot 5 is the value
		// passed as the last argument.
		object arg3 = LuaScriptMgr.GetVarObject(L, 5);
		obj.LSharpCotent_Set(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LSharpCotent_InvokeOnlyLocal(IntPtr L)
	{
		// There is no fixed count check here. The stack top gives the total number of values, and
		// everything after the four fixed slots becomes the variadic array.
		int count = LuaDLL.lua_gettop(L);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		// Trailing values start at slot 5, so count - 4 of them are collected. With 7 values on
		// the stack, slots 5 to 7 give a three-element array; with exactly 4, the array is empty.
		object[] args1 = LuaScriptMgr.GetParamsObject(L, 5, count - 4);
		object o = obj.LSharpCotent_InvokeOnlyLocal(arg0, arg1, arg2, args1);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LSharpCotent_Invoke(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Two shapes are accepted: a base form of instance, string, object and string, and a
		// longer form with a bool in slot 5 before the variadic values.
		Type[] types0 = { typeof(WrapSys), typeof(string), typeof(object), typeof(string) };
		Type[] types1 = { typeof(WrapSys), typeof(string), typeof(object), typeof(string), typeof(bool) };

		// The base shape is tested first, starting at slot 1, with its variadic part beginning at
		// slot 5. The bool shape is tried only if this test fails, so a call that satisfies both
		// is handled here.
		if (LuaScriptMgr.CheckTypes(L, types0, 1) && LuaScriptMgr.CheckParamsType(L, typeof(object), 5, count - 4))
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			System.String arg0 = LuaScriptMgr.GetString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			System.String arg2 = LuaScriptMgr.GetString(L, 4);
			object[] args3 = LuaScriptMgr.GetParamsObject(L, 5, count - 4);
			object o = obj.LSharpCotent_Invoke(arg0, arg1, arg2, args3);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, types1, 1) && LuaScriptMgr.CheckParamsType(L, typeof(object), 6, count - 5))
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			System.String arg0 = LuaScriptMgr.GetString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			System.String arg2 = LuaScriptMgr.GetString(L, 4);
			// The bool read from slot 5 is passed as an out argument, so the callee cannot read it
			// and must assign it. The value pushed second is the one the method assigned.
			bool arg3 = LuaScriptMgr.GetNetObject<bool>(L, 5);
			object[] args4 = LuaScriptMgr.GetParamsObject(L, 6, count - 5);
			object o = obj.LSharpCotent_Invoke(arg0, arg1, arg2, out arg3, args4);
			LuaScriptMgr.PushVarObject(L, o);
			LuaScriptMgr.Push(L, arg3);
			// Two results reach Lua: the invoke result first, then the out bool.
			return 2;
		}

		// Neither shape matched, so a Lua error naming the method is raised.
		LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.LSharpCotent_Invoke");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LSharpContent_InvokeOnlyLocal(IntPtr L)
	{
		// Unlike LSharpCotent_InvokeOnlyLocal, this function expects a bool in slot 5 and returns
		// two values. It does no count or type check, so slots 2 to 5 are read as given.
		int count = LuaDLL.lua_gettop(L);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		bool arg3 = LuaScriptMgr.GetNetObject<bool>(L, 5);
		// The variadic values start at slot 6, giving count - 5 of them; with 6 values on the
		// stack there is one.
		object[] args4 = LuaScriptMgr.GetParamsObject(L, 6, count - 5);
		object o = obj.LSharpContent_InvokeOnlyLocal(arg0, arg1, arg2, out arg3, args4);
		LuaScriptMgr.PushVarObject(L, o);
		LuaScriptMgr.Push(L, arg3);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LSharpContent_ReportExeception(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The exception object is fetched from slot 2 and passed on to be reported.
		System.Exception arg0 = LuaScriptMgr.GetNetObject<System.Exception>(L, 2);
		obj.LSharpContent_ReportExeception(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CIAPSys_BuyIAP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The integer in slot 2 is passed to the purchase call, and nothing is returned to Lua.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CIAPSys_BuyIAP(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppsFlyerMgr_AFEvent(IntPtr L)
	{
		// Slot 2 holds the event number, and every value from slot 3 to the stack top is read as a
		// string. With 5 values on the stack, count - 2 gives three strings.
		int count = LuaDLL.lua_gettop(L);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string[] args1 = LuaScriptMgr.GetParamsString(L, 3, count - 2);
		obj.AppsFlyerMgr_AFEvent(arg0, args1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Chartboost_ShowLocationHomeScreen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// This is an instance-only call with no results, as are the two functions that follow.
		obj.Chartboost_ShowLocationHomeScreen();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Chartboost_ShowRewardedVideo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.Chartboost_ShowRewardedVideo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Chartboost_ResetCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.Chartboost_ResetCount();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetUpdateUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The URL string is pushed as the single result.
		string ret = obj.TortaDorTools_GetUpdateUrl();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetUpdateBakUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string ret = obj.TortaDorTools_GetUpdateBakUrl();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TortaDorTools_GetSteamPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		// The path string is pushed back as one value.
		string ret = obj.TortaDorTools_GetSteamPath();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RideSys_GetHorseEquip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The integer in slot 2 selects the entry, and the ResItem result is pushed as an object.
		ResItem ret = obj.RideSys_GetHorseEquip(arg0);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}
}
