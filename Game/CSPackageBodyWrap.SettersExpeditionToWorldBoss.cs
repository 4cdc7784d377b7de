/*
 * Lets Lua scripts assign request objects to the fields of a tortador.CSPackageBody. Each method
 * is a Lua C callback that fills one field and follows the same steps. It takes the C# instance
 * from stack slot 1. If that instance is missing, it raises a Lua error whose text depends on slot
 * 1's Lua type. Otherwise it converts slot 3 to that field's request type, stores it in the field
 * and returns no results to Lua. The methods share no state and have no required call order; each
 * call changes only the one field it names.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// The attribute lets ahead-of-time compiled runtimes hand this static method to native Lua as
	/// a LuaCSFunction callback. Every setter in this class carries the same attribute for that
	/// reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_expeditionSummonReq(IntPtr L)
	{
		// Following the Lua setter stack layout of object, key, value, slot 1 holds the object
		// being assigned to. GetLuaObject maps it back to the bound C# instance, and null means no
		// C# object is bound there.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			// The Lua type of slot 1 only decides which error text is raised; neither branch reads
			// or writes the target.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				// Any value in slot 1 that is not a table, nil included, gets the "nil value"
				// message. For example, assigning through a nil variable or a number lands here.
				LuaDLL.luaL_error(L, "attempt to index expeditionSummonReq on a nil value");
			}
			else
			{
				// A plain table in slot 1 has no C# object behind it, so this case is reported as
				// an unknown member name instead.
				LuaDLL.luaL_error(L, "unknown member name expeditionSummonReq");
			}
		}
		// The cast throws InvalidCastException when slot 1 is bound to a C# object of some other
		// type.
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		// Slot 2, the key, is never read. The value in slot 3 is converted to
		// CSExpeditionSummonReq and replaces whatever the field held before.
		cSPackageBody.expeditionSummonReq = LuaScriptMgr.GetNetObject<tortador.CSExpeditionSummonReq>(L, 3);
		// Returning zero tells Lua the setter pushes no results onto the stack.
		return 0;
	}

	/// <summary>
	/// Stores a CSAvatarSetReq in avatarSetReq. The guard, the cast and the slot use match the
	/// expedition setter step for step.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_avatarSetReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index avatarSetReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name avatarSetReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		// The old avatarSetReq reference is overwritten and is not released or inspected first.
		cSPackageBody.avatarSetReq = LuaScriptMgr.GetNetObject<tortador.CSAvatarSetReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSAvatarBuyReq in avatarBuyReq, taking the value from slot 3 after the same null
	/// guard on slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_avatarBuyReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index avatarBuyReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name avatarBuyReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.avatarBuyReq = LuaScriptMgr.GetNetObject<tortador.CSAvatarBuyReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSAvatarStrengthReq in avatarStrengthReq; a non-table, non-object slot 1 is
	/// reported as a nil index.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_avatarStrengthReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index avatarStrengthReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name avatarStrengthReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.avatarStrengthReq = LuaScriptMgr.GetNetObject<tortador.CSAvatarStrengthReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSClientLuaReq in clientLuaReq by the same path: bound object from slot 1,
	/// converted value from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_clientLuaReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index clientLuaReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name clientLuaReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.clientLuaReq = LuaScriptMgr.GetNetObject<tortador.CSClientLuaReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// The field name viewEnterReq does not match its value type. The setter converts slot 3 to
	/// CSActivityViewEnter, so Lua must pass that type, not one named after the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_viewEnterReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index viewEnterReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name viewEnterReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		// The field takes a CSActivityViewEnter here, which keeps the view setters in line with
		// the activity view message types.
		cSPackageBody.viewEnterReq = LuaScriptMgr.GetNetObject<tortador.CSActivityViewEnter>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSActivityViewLeave in viewLeaveReq, another field whose name differs from its
	/// type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_viewLeaveReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index viewLeaveReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name viewLeaveReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.viewLeaveReq = LuaScriptMgr.GetNetObject<tortador.CSActivityViewLeave>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSActivityViewMove in viewMoveReq, following the enter and leave setters above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_viewMoveReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index viewMoveReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name viewMoveReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.viewMoveReq = LuaScriptMgr.GetNetObject<tortador.CSActivityViewMove>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSFriendsAdd in friendsAdd. Its type carries no Req suffix, so it matches the field
	/// name exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_friendsAdd(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index friendsAdd on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name friendsAdd");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.friendsAdd = LuaScriptMgr.GetNetObject<tortador.CSFriendsAdd>(L, 3);
		return 0;
	}

	/// <summary>
	/// The field friendsRespond takes a CSFriendsInviteRespond, so the conversion at slot 3 uses
	/// that longer type name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_friendsRespond(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index friendsRespond on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name friendsRespond");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		// The value at slot 3 must convert to CSFriendsInviteRespond before it replaces the
		// current friendsRespond.
		cSPackageBody.friendsRespond = LuaScriptMgr.GetNetObject<tortador.CSFriendsInviteRespond>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSFriendsDel in friendsDel with the usual slot 1 guard and slot 3 conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_friendsDel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index friendsDel on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name friendsDel");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.friendsDel = LuaScriptMgr.GetNetObject<tortador.CSFriendsDel>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSFriendsSearch in friendsSearch; the field is set in place on the existing
	/// CSPackageBody.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_friendsSearch(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index friendsSearch on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name friendsSearch");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.friendsSearch = LuaScriptMgr.GetNetObject<tortador.CSFriendsSearch>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSFetterActiveReq in fetterActiveReq; the error texts name fetterActiveReq so
	/// Lua-side failures point at this field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fetterActiveReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index fetterActiveReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name fetterActiveReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.fetterActiveReq = LuaScriptMgr.GetNetObject<tortador.CSFetterActiveReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// The field is clientstoreSetReq in lower case, but its type is CSClientStoreSetReq with a
	/// capital S; the conversion uses the type spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_clientstoreSetReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index clientstoreSetReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name clientstoreSetReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.clientstoreSetReq = LuaScriptMgr.GetNetObject<tortador.CSClientStoreSetReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSClientStoreGetReq in clientstoreGetReq, with the same casing split between field
	/// and type as the set request.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_clientstoreGetReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index clientstoreGetReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name clientstoreGetReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.clientstoreGetReq = LuaScriptMgr.GetNetObject<tortador.CSClientStoreGetReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSClientPlayerStoreSetReq in clientPlayerStoreSetReq; this field name keeps the
	/// capitals its type has.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_clientPlayerStoreSetReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index clientPlayerStoreSetReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name clientPlayerStoreSetReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.clientPlayerStoreSetReq = LuaScriptMgr.GetNetObject<tortador.CSClientPlayerStoreSetReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildListReq in guildListReq and is the first of the guild setters, which share
	/// the steps shown in the first method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildListReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildListReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildListReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildListReq = LuaScriptMgr.GetNetObject<tortador.CSGuildListReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildCreateReq in guildCreateReq; only slots 1 and 3 of the Lua stack are
	/// consulted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildCreateReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildCreateReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildCreateReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildCreateReq = LuaScriptMgr.GetNetObject<tortador.CSGuildCreateReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildApplyReq in guildApplyReq, after raising a Lua error if slot 1 has no bound
	/// object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildApplyReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildApplyReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildApplyReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildApplyReq = LuaScriptMgr.GetNetObject<tortador.CSGuildApplyReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildPreviewReq in guildPreviewReq, with the same error wording pattern keyed to
	/// this field's name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildPreviewReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildPreviewReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildPreviewReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildPreviewReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPreviewReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildSearchReq in guildSearchReq through the same lookup, cast and conversion
	/// order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildSearchReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildSearchReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildSearchReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildSearchReq = LuaScriptMgr.GetNetObject<tortador.CSGuildSearchReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildAcceptReq in guildAcceptReq; the cast to CSPackageBody applies here as in
	/// every setter of this class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildAcceptReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildAcceptReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildAcceptReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildAcceptReq = LuaScriptMgr.GetNetObject<tortador.CSGuildAcceptReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildSetAddConditionReq in guildSetAddConditionReq, converting slot 3 to that
	/// type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildSetAddConditionReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildSetAddConditionReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildSetAddConditionReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildSetAddConditionReq = LuaScriptMgr.GetNetObject<tortador.CSGuildSetAddConditionReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildSetNoticeReq in guildSetNoticeReq; zero results go back to Lua once the
	/// field is set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildSetNoticeReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildSetNoticeReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildSetNoticeReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildSetNoticeReq = LuaScriptMgr.GetNetObject<tortador.CSGuildSetNoticeReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildKickMemberReq in guildKickMemberReq through the slot 1 lookup and slot 3
	/// conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildKickMemberReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildKickMemberReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildKickMemberReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildKickMemberReq = LuaScriptMgr.GetNetObject<tortador.CSGuildKickMemberReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildTransferReq in guildTransferReq, replacing any earlier value in that field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildTransferReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildTransferReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildTransferReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildTransferReq = LuaScriptMgr.GetNetObject<tortador.CSGuildTransferReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildPromoteReq in guildPromoteReq with the same guard on the target object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildPromoteReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildPromoteReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildPromoteReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildPromoteReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPromoteReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSGuildApplyInfoReq in guildApplyInfoReq and is the last of the guild setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_guildApplyInfoReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index guildApplyInfoReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name guildApplyInfoReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.guildApplyInfoReq = LuaScriptMgr.GetNetObject<tortador.CSGuildApplyInfoReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSFishStartReq in fishStartReq and begins the fishing group, which differs from the
	/// others only in field and type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fishStartReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index fishStartReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name fishStartReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.fishStartReq = LuaScriptMgr.GetNetObject<tortador.CSFishStartReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSFishFinishReq in fishFinishReq; no field other than this one is touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fishFinishReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index fishFinishReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name fishFinishReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.fishFinishReq = LuaScriptMgr.GetNetObject<tortador.CSFishFinishReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Field and type share the all-lower "Buyfishrod" spelling, so CSFishBuyfishrodReq is the
	/// exact type name Lua must supply.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fishBuyfishrodReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index fishBuyfishrodReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name fishBuyfishrodReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.fishBuyfishrodReq = LuaScriptMgr.GetNetObject<tortador.CSFishBuyfishrodReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSFishBuybaitReq in fishBuybaitReq, again with the lower-case "Buybait" spelling
	/// used by both field and type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fishBuybaitReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index fishBuybaitReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name fishBuybaitReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.fishBuybaitReq = LuaScriptMgr.GetNetObject<tortador.CSFishBuybaitReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSArtifactRefiningReq in artifactRefiningReq by the same object, key and value slot
	/// layout.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_artifactRefiningReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index artifactRefiningReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name artifactRefiningReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.artifactRefiningReq = LuaScriptMgr.GetNetObject<tortador.CSArtifactRefiningReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSWheelwarSetcardReq in wheelwarSetcardReq; the field and type share the "Setcard"
	/// casing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_wheelwarSetcardReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index wheelwarSetcardReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name wheelwarSetcardReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.wheelwarSetcardReq = LuaScriptMgr.GetNetObject<tortador.CSWheelwarSetcardReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores a CSWheelwarSaverecordReq in wheelwarSaverecordReq, with the matching "Saverecord"
	/// casing in field and type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_wheelwarSaverecordReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index wheelwarSaverecordReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name wheelwarSaverecordReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		cSPackageBody.wheelwarSaverecordReq = LuaScriptMgr.GetNetObject<tortador.CSWheelwarSaverecordReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// The field worldbossdamageReq is all lower case, while its type CSWorldBossDamageReq is
	/// capitalised per word. Lua indexes by the field spelling, and the conversion uses the type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_worldbossdamageReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index worldbossdamageReq on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name worldbossdamageReq");
			}
		}
		tortador.CSPackageBody cSPackageBody = (tortador.CSPackageBody)obj;
		// Slot 3 is converted to CSWorldBossDamageReq and stored. As in every setter above,
		// nothing is pushed back, so the method returns zero.
		cSPackageBody.worldbossdamageReq = LuaScriptMgr.GetNetObject<tortador.CSWorldBossDamageReq>(L, 3);
		return 0;
	}
}
