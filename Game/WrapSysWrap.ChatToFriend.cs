using LuaInterface;
using System;
#if UNITY_EDITOR
using UnityEditor;
#endif
public partial class WrapSysWrap
{
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CChatSys_AddSystemGMMsgItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		string[] arg4 = LuaScriptMgr.GetParamsString(L, 6, count-5);
		obj.CChatSys_AddSystemGMMsgItem(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CChatSys_AddRTPVPRoomNewPlayInOrOut(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.CChatSys_AddRTPVPRoomNewPlayInOrOut(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CChatSys_AddSystemMsgItemSelf(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string[] arg2 = LuaScriptMgr.GetParamsString(L, 4, count-3);
		obj.CChatSys_AddSystemMsgItemSelf(arg0, arg1, arg2);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CEmailSys_ChecRedPoinit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CEmailSys_ChecRedPoinit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CFuBenSys_checkLevelCanFightByLevelId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CFuBenSys_checkLevelCanFightByLevelId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CFuBenSys_didBeyondSuggestedFightValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CFuBenSys_didBeyondSuggestedFightValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CGemstoneSys_checkLevelCanFightByLevelId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CGemstoneSys_checkLevelCanFightByLevelId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CGuildWarSys_SendGmStartGuildTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.CGuildWarSys_SendGmStartGuildTime();
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CGuildWarSys_SendGmStartISGuildTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.CGuildWarSys_SendGmStartISGuildTime();
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CGuildWarSys_GetOrdinaryGuildWarBeforeThirtyMins(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CGuildWarSys_GetOrdinaryGuildWarBeforeThirtyMins();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CGuildWarSys_GetInterServiceGuildWarBeforeThirtyMins(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.CGuildWarSys_GetInterServiceGuildWarBeforeThirtyMins();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CGuildWarSys_CheckGuildLevelIsMeet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CGuildWarSys_CheckGuildLevelIsMeet();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CGuildWarSys_CheckOrdinaryGuildWarStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CGuildWarSys_CheckOrdinaryGuildWarStart();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CGuildWarSys_CheckInterServiceGuildWarStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CGuildWarSys_CheckInterServiceGuildWarStart();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuildSys_ShowGuildUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.GuildSys_ShowGuildUI();
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuildSys_GetGuildName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.GuildSys_GetGuildName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuildSys_GetGuildLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.GuildSys_GetGuildLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuildSys_GetGuildMaxLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.GuildSys_GetGuildMaxLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuildSys_IsLeaderInGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.GuildSys_IsLeaderInGuild();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuildSys_IsGeneralInGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.GuildSys_IsGeneralInGuild();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuildSys_GetGuildBossRoomNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.GuildSys_GetGuildBossRoomNum();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuildSys_GetOpenGuildBossRoomLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GuildSys_GetOpenGuildBossRoomLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CNetSys_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		var o = obj.CNetSys_GetInstance();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CNetSys_GetServerName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.CNetSys_GetServerName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CTagMatch_LeftBeginDoubleTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		double o = obj.CTagMatch_LeftBeginDoubleTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckShowTagMainIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.CheckShowTagMainIcon();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DataEyeSys_DataEyeActivityComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.DataEyeSys_DataEyeActivityComplete(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DataEyeSys_PetSys(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.DataEyeSys_PetSys(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DataEyeSys_SendNumEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.DataEyeSys_SendNumEvent(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_CheckRoleRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.EquipSys_CheckRoleRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_GetMainWeapon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipData o = obj.EquipSys_GetMainWeapon(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_GetSecondaryWeapon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipData o = obj.EquipSys_GetSecondaryWeapon(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_CheckCanWearSecondaryWeapon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.EquipSys_CheckCanWearSecondaryWeapon();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_CheckEquipAvailable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EquipData arg0 = LuaScriptMgr.GetNetObject<EquipData>(L, 2);
		bool o = obj.EquipSys_CheckEquipAvailable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_DefaultWeapon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EquipData o = obj.EquipSys_DefaultWeapon();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_GetSelfEquipSuitBuffItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		zenrelin.ResEquipSuitBuff o = obj.EquipSys_GetSelfEquipSuitBuffItem();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_EquipData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		EquipData o = obj.EquipSys_EquipData(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_GetEquipFromDetailInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		tortador.DetailInfo arg1 = LuaScriptMgr.GetNetObject<tortador.DetailInfo>(L, 3);
		EquipData o = obj.EquipSys_GetEquipFromDetailInfo(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_CompareToBoydEquipScore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.EquipSys_CompareToBoydEquipScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_GetEquipedOrangeEquipNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.EquipSys_GetEquipedOrangeEquipNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_BeginWash(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.EquipSys_BeginWash(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_CheckHasCanUseItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		obj.EquipSys_CheckHasCanUseItem();
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EquipSys_UpdateCurPetEquip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.EquipSys_UpdateCurPetEquip(arg0, arg1, arg2);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EventSys_AddEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EEventType arg0 = LuaScriptMgr.GetNetObject<EEventType>(L, 2);
		var arg1 = LuaScriptMgr.GetVarObject(L, 3);
		var arg2 = LuaScriptMgr.GetVarObject(L, 4);
		obj.EventSys_AddEvent(arg0, arg1, arg2);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EventSys_AddEventNow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		EEventType arg0 = LuaScriptMgr.GetNetObject<EEventType>(L, 2);
		var arg1 = LuaScriptMgr.GetVarObject(L, 3);
		var arg2 = LuaScriptMgr.GetVarObject(L, 4);
		obj.EventSys_AddEventNow(arg0, arg1, arg2);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EventSys_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		var o = obj.EventSys_GetInstance();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CSvrConfigSys_GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		var o = obj.CSvrConfigSys_GetInstance();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_SetWindowStatusForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
		RessType arg1 = LuaScriptMgr.GetNetObject<RessType>(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		obj.TortaDorWindowMgr_SetWindowStatusForLua(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_SetWindowStatus(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 5)
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			obj.TortaDorWindowMgr_SetWindowStatus(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 7)
		{
			WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
			TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
			RessType arg1 = LuaScriptMgr.GetNetObject<RessType>(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			string arg4 = LuaScriptMgr.GetLuaString(L, 6);
			Action arg5 = LuaScriptMgr.GetNetObject<Action>(L, 7);
			obj.TortaDorWindowMgr_SetWindowStatus(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: WrapSys.TortaDorWindowMgr_SetWindowStatus");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_GetScreenWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.TortaDorWindowMgr_GetScreenWidth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_GetScreenUIMaxWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = WrapSys.TortaDorWindowMgr_GetScreenUIMaxWidth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_GetScreenHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int o = obj.TortaDorWindowMgr_GetScreenHeight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_getUnusedLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Transform arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 3);
		int o = obj.TortaDorWindowMgr_getUnusedLayer(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_CheckWindowOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		bool o = obj.TortaDorWindowMgr_CheckWindowOpen(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_InitWindowDic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
		RessType arg1 = LuaScriptMgr.GetNetObject<RessType>(L, 3);
		RessStorgeType arg2 = LuaScriptMgr.GetNetObject<RessStorgeType>(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		bool o = obj.TortaDorWindowMgr_InitWindowDic(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_CheckCurrWindowRoot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.TortaDorWindowMgr_CheckCurrWindowRoot(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TortaDorWindowMgr_GetWindowRoot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		TortaDorWindowEnum arg0 = LuaScriptMgr.GetNetObject<TortaDorWindowEnum>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		WindowRoot o = obj.TortaDorWindowMgr_GetWindowRoot(arg0, arg1);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FriendSys_CheckRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		bool o = obj.FriendSys_CheckRedPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FriendSys_GetFriendListLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WrapSys obj = LuaScriptMgr.GetNetObject<WrapSys>(L, 1);
		string o = obj.FriendSys_GetFriendListLua();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
