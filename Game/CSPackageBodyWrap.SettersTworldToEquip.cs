/*
 * Lets Lua scripts assign request objects to fields of a tortador.CSPackageBody, with one static
 * callback per field. Every callback follows the same path. It fetches the C# object behind stack
 * slot 1. If none is found, it raises a Lua error whose message depends on that slot's Lua type.
 * Otherwise it converts stack slot 3 to the field's request type with LuaScriptMgr.GetNetObject,
 * stores it, and returns 0. The callbacks keep no state of their own beyond the Lua stack they are
 * handed, and each writes exactly one field, so they can run in any order.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// The attribute marks this static method as a LuaCSFunction that native Lua code calls through
	/// a function pointer. Ahead-of-time compiled runtimes need this marker to generate a native
	/// entry point, so removing it can break the call on those platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomReadyReq(IntPtr L)
	{
		// Slot 1 holds the receiver. The cast sits before the null test, which is harmless for
		// null because casting null to a reference type yields null. A non-null object of another
		// type would instead throw InvalidCastException here and never reach the Lua error below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		// A missing receiver is reported as a Lua error through luaL_error, not as a C# exception.
		// The wording depends on what slot 1 actually holds.
		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			// A table in slot 1 with no backing C# object is reported as an unknown member named
			// after this field. Any other value, such as nil, is reported as an attempt to index
			// nil.
			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name tworldRoomReadyReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldRoomReadyReq on a nil value");
		}
		
		// The new value comes from slot 3. Slot 2 is never read, because which field gets written
		// is fixed by which setter runs. GetNetObject converts the Lua value to CSTWorldRoomReady,
		// and the outer cast restates that type.
		tortador.CSTWorldRoomReady arg0 = (tortador.CSTWorldRoomReady)LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomReady>(L, 3);
        // The field takes the converted object and replaces whatever it referenced before.
        self.tworldRoomReadyReq = arg0;
		// Zero tells Lua that no results were pushed onto the stack, so the assignment yields
		// nothing back to the script.
		return 0;
	}
	
	/// <summary>
	/// Same sequence as above, targeting tworldRoomChatReq. Example: with the body in slot 1, a key
	/// in slot 2 and a chat request in slot 3, self becomes the body, the request lands in the
	/// field, and 0 is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomChatReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name tworldRoomChatReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldRoomChatReq on a nil value");
		}
		
		tortador.CSTWorldRoomChat arg0 = (tortador.CSTWorldRoomChat)LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomChat>(L, 3);
        self.tworldRoomChatReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes tworldAddRewardReq. Nothing here inspects slot 3 before conversion, so how a value of
	/// the wrong type is handled rests entirely on GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldAddRewardReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name tworldAddRewardReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldAddRewardReq on a nil value");
		}
		
		tortador.CSTWorldAddReward arg0 = (tortador.CSTWorldAddReward)LuaScriptMgr.GetNetObject<tortador.CSTWorldAddReward>(L, 3);
        self.tworldAddRewardReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes tworldSyncReq. The error text embeds this field name, so a failing script assignment
	/// names the exact member it tried to set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldSyncReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name tworldSyncReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldSyncReq on a nil value");
		}
		
		tortador.CSTWorldSync arg0 = (tortador.CSTWorldSync)LuaScriptMgr.GetNetObject<tortador.CSTWorldSync>(L, 3);
        self.tworldSyncReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes tworldReliveReq, with CSTWorldRelive as the conversion target for slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldReliveReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name tworldReliveReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldReliveReq on a nil value");
		}
		
		tortador.CSTWorldRelive arg0 = (tortador.CSTWorldRelive)LuaScriptMgr.GetNetObject<tortador.CSTWorldRelive>(L, 3);
        self.tworldReliveReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes tworldQuitReq. As in every setter here, the receiver check runs before the value in
	/// slot 3 is converted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldQuitReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name tworldQuitReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldQuitReq on a nil value");
		}
		
		tortador.CSTWorldQuit arg0 = (tortador.CSTWorldQuit)LuaScriptMgr.GetNetObject<tortador.CSTWorldQuit>(L, 3);
        self.tworldQuitReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// The setters from here target the gwarSiege request fields, with the same receiver check,
	/// slot layout and return value. This one writes gwarSiegeLeaveReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeLeaveReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name gwarSiegeLeaveReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeLeaveReq on a nil value");
		}
		
		tortador.CSGWarSiegeLeave arg0 = (tortador.CSGWarSiegeLeave)LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeLeave>(L, 3);
        self.gwarSiegeLeaveReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes gwarSiegeInspireReq from a CSGWarSiegeInspire in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeInspireReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name gwarSiegeInspireReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeInspireReq on a nil value");
		}
		
		tortador.CSGWarSiegeInspire arg0 = (tortador.CSGWarSiegeInspire)LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeInspire>(L, 3);
        self.gwarSiegeInspireReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes gwarSiegeStartReq. Only the field, the request type and the message text differ from
	/// the neighbouring setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeStartReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name gwarSiegeStartReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeStartReq on a nil value");
		}
		
		tortador.CSGWarSiegeStart arg0 = (tortador.CSGWarSiegeStart)LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeStart>(L, 3);
        self.gwarSiegeStartReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes gwarSiegeSyncReq, a separate field from tworldSyncReq even though both types end in
	/// Sync.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeSyncReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name gwarSiegeSyncReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeSyncReq on a nil value");
		}
		
		tortador.CSGWarSiegeSync arg0 = (tortador.CSGWarSiegeSync)LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeSync>(L, 3);
        self.gwarSiegeSyncReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes gwarSiegeDeadReq. The receiver in slot 1 must resolve to a CSPackageBody, or the
	/// assignment ends in a Lua error or a cast exception.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeDeadReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name gwarSiegeDeadReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeDeadReq on a nil value");
		}
		
		tortador.CSGWarSiegeDead arg0 = (tortador.CSGWarSiegeDead)LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeDead>(L, 3);
        self.gwarSiegeDeadReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes gwarSiegeReliveReq, separate from tworldReliveReq above, with CSGWarSiegeRelive as
	/// the target type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeReliveReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name gwarSiegeReliveReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeReliveReq on a nil value");
		}
		
		tortador.CSGWarSiegeRelive arg0 = (tortador.CSGWarSiegeRelive)LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeRelive>(L, 3);
        self.gwarSiegeReliveReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes gwarSiegeRankReq from a CSGWarSiegeRank in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeRankReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name gwarSiegeRankReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeRankReq on a nil value");
		}
		
		tortador.CSGWarSiegeRank arg0 = (tortador.CSGWarSiegeRank)LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeRank>(L, 3);
        self.gwarSiegeRankReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes gwarSiegeGRankReq, a field distinct from gwarSiegeRankReq. The two setters differ
	/// only in field name, request type and error text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeGRankReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name gwarSiegeGRankReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeGRankReq on a nil value");
		}
		
		tortador.CSGWarSiegeGRank arg0 = (tortador.CSGWarSiegeGRank)LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeGRank>(L, 3);
        self.gwarSiegeGRankReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Equip setters start here. Their request type names are "CS" plus the field name with its
	/// first letter capitalized, for example equipStrengthReq takes CSEquipStrengthReq. The tworld
	/// and gwar types above drop the Req suffix.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equipStrengthReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name equipStrengthReq");
			else
				LuaDLL.luaL_error(L, "attempt to index equipStrengthReq on a nil value");
		}
		
		tortador.CSEquipStrengthReq arg0 = (tortador.CSEquipStrengthReq)LuaScriptMgr.GetNetObject<tortador.CSEquipStrengthReq>(L, 3);
        self.equipStrengthReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes equipEquipsReq from a CSEquipEquipsReq in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equipEquipsReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name equipEquipsReq");
			else
				LuaDLL.luaL_error(L, "attempt to index equipEquipsReq on a nil value");
		}
		
		tortador.CSEquipEquipsReq arg0 = (tortador.CSEquipEquipsReq)LuaScriptMgr.GetNetObject<tortador.CSEquipEquipsReq>(L, 3);
        self.equipEquipsReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes equipAwakeReq. If the receiver lookup in slot 1 fails, the message names
	/// equipAwakeReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equipAwakeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name equipAwakeReq");
			else
				LuaDLL.luaL_error(L, "attempt to index equipAwakeReq on a nil value");
		}
		
		tortador.CSEquipAwakeReq arg0 = (tortador.CSEquipAwakeReq)LuaScriptMgr.GetNetObject<tortador.CSEquipAwakeReq>(L, 3);
        self.equipAwakeReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes equipComposeReq. The converted object replaces the previous value of the field
	/// outright, with no merging.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equipComposeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name equipComposeReq");
			else
				LuaDLL.luaL_error(L, "attempt to index equipComposeReq on a nil value");
		}
		
		tortador.CSEquipComposeReq arg0 = (tortador.CSEquipComposeReq)LuaScriptMgr.GetNetObject<tortador.CSEquipComposeReq>(L, 3);
        self.equipComposeReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes equipWeaponActiveReq, with CSEquipWeaponActiveReq as the conversion target.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equipWeaponActiveReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name equipWeaponActiveReq");
			else
				LuaDLL.luaL_error(L, "attempt to index equipWeaponActiveReq on a nil value");
		}
		
		tortador.CSEquipWeaponActiveReq arg0 = (tortador.CSEquipWeaponActiveReq)LuaScriptMgr.GetNetObject<tortador.CSEquipWeaponActiveReq>(L, 3);
        self.equipWeaponActiveReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Writes equipSellReq. Like its neighbours, it reads only slots 1 and 3 and pushes no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equipSellReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name equipSellReq");
			else
				LuaDLL.luaL_error(L, "attempt to index equipSellReq on a nil value");
		}
		
		tortador.CSEquipSellReq arg0 = (tortador.CSEquipSellReq)LuaScriptMgr.GetNetObject<tortador.CSEquipSellReq>(L, 3);
        self.equipSellReq = arg0;
		return 0;
	}
	
	/// <summary>
	/// Last setter here, writing equipDownReq from a CSEquipDownReq in slot 3 and returning 0 like
	/// the rest.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equipDownReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        tortador.CSPackageBody self = (tortador.CSPackageBody)o;

		if (o == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);	

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name equipDownReq");
			else
				LuaDLL.luaL_error(L, "attempt to index equipDownReq on a nil value");
		}
		
		tortador.CSEquipDownReq arg0 = (tortador.CSEquipDownReq)LuaScriptMgr.GetNetObject<tortador.CSEquipDownReq>(L, 3);
        self.equipDownReq = arg0;
		return 0;
	}
}
