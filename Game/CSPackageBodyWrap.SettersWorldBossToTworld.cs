/*
 * Lets Lua scripts assign request and response messages on a tortador.CSPackageBody. Each static
 * setter receives the Lua state, takes the target body from stack slot 1, and looks up a value
 * from slot 3. Most of the setters convert that value to the field's message type and store it in
 * the matching field. When slot 1 yields no C# object, the setter raises a Lua error whose text
 * names the member and tells a table apart from any other value. The setters keep no state of
 * their own and read only the stack they are handed, so calls are independent and may come in any
 * order.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// The attribute marks this static method as a native callback, so ahead-of-time compiled
	/// builds can hand it to the Lua runtime as a LuaCSFunction. Instance methods or lambdas could
	/// not be registered this way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_worldbossFuhuoReq(IntPtr L)
	{
		// Slot 1 holds the value being assigned through, which should be a CSPackageBody. Slot 2
		// is left unread. Slot 3 carries the new value, matching the object, key, value order of a
		// Lua field assignment.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// A null here means slot 1 did not map to any C# object, for example a plain Lua table or
		// nil. The branch below reports that back to the script as a Lua error instead of a C#
		// exception.
		if (o == null)
		{
			// The Lua type of slot 1 is read only to pick the error text. No further use is made
			// of it.
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			// A table at slot 1 gives "unknown member name worldbossFuhuoReq". Nil, a number or
			// any other non-table value gives "attempt to index worldbossFuhuoReq on a nil value".
			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name worldbossFuhuoReq");
			else
				LuaDLL.luaL_error(L, "attempt to index worldbossFuhuoReq on a nil value");
		}

		// The cast is unchecked. If slot 1 maps to a C# object of some other type, it throws
		// InvalidCastException rather than raising a Lua error.
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The generic argument decides which message type the Lua value is converted to. It must
		// be assignable to the field, or the file stops compiling.
		obj.worldbossFuhuoReq = LuaScriptMgr.GetNetObject<tortador.CSWorldBossFuhuoReq>(L, 3);
		// The returned count is the number of results pushed for Lua. A setter pushes none, so a
		// Lua assignment expression gets nothing back.
		return 0;
	}

	/// <summary>
	/// Follows the same stack layout as the other setters: target in slot 1, value in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_worldbossenterOrLeaveRsp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			// Both message strings embed the member name as a literal. If the field is renamed,
			// the text must be edited by hand to stay in step.
			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name worldbossenterOrLeaveRsp");
			else
				LuaDLL.luaL_error(L, "attempt to index worldbossenterOrLeaveRsp on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Here the field is a response type rather than a request, yet it is written from Lua the
		// same way. The value in slot 3 must convert to CSWorldBossEnterOrLeaveRsp.
		obj.worldbossenterOrLeaveRsp = LuaScriptMgr.GetNetObject<tortador.CSWorldBossEnterOrLeaveRsp>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildDicegetrewardReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			// With a table at slot 1 this raises "unknown member name guildDicegetrewardReq". Any
			// other unmapped value raises the nil-index message.
			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guildDicegetrewardReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guildDicegetrewardReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The converted value replaces whatever the field held before. The old field value is
		// neither read nor merged.
		obj.guildDicegetrewardReq = LuaScriptMgr.GetNetObject<tortador.CSGuildDicegetrewardReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildDicebuytimesReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guildDicebuytimesReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guildDicebuytimesReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSGuildDicebuytimesReq. The field name and the type name differ only
		// in the leading CS prefix.
		obj.guildDicebuytimesReq = LuaScriptMgr.GetNetObject<tortador.CSGuildDicebuytimesReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldOpencityReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			// Choosing between the two messages depends only on whether slot 1 is a table.
			// Userdata that fails to map also gets the nil-value wording.
			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guildPworldOpencityReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guildPworldOpencityReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Slot 3 is converted to CSGuildPworldOpencityReq before being stored on the body taken
		// from slot 1.
		obj.guildPworldOpencityReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldOpencityReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldStartReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guildPworldStartReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guildPworldStartReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Only slot 3 feeds the field. Extra values beyond slot 3 on the stack are ignored.
		obj.guildPworldStartReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldStartReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldFinishReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guildPworldFinishReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guildPworldFinishReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Stores the finish request on the body. No other field of CSPackageBody is touched by
		// this setter.
		obj.guildPworldFinishReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldFinishReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldBuytimesReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guildPworldBuytimesReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guildPworldBuytimesReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The target type CSGuildPworldBuytimesReq must match the field's declared type in
		// tortador for this assignment to compile.
		obj.guildPworldBuytimesReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldBuytimesReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldRankReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			// For a table at slot 1 the error reads "unknown member name guildPworldRankReq".
			// Otherwise it reads "attempt to index guildPworldRankReq on a nil value".
			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guildPworldRankReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guildPworldRankReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSGuildPworldRankReq and writes it to guildPworldRankReq.
		obj.guildPworldRankReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldRankReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildZlpSqReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guildZlpSqReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guildZlpSqReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Stores the converted CSGuildZlpSqReq in the guildZlpSqReq field of the body from slot 1.
		obj.guildZlpSqReq = LuaScriptMgr.GetNetObject<tortador.CSGuildZlpSqReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildZlpFenReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guildZlpFenReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guildZlpFenReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The field name and the message type name differ in spelling here. Both must match the
		// declarations in tortador exactly, so keep them as written when regenerating.
		obj.guildZlpFenReq = LuaScriptMgr.GetNetObject<tortador.CSGuilZlpFenReq>(L, 3);
		// Returns no Lua results, like every other setter here.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildMineStartReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guildMineStartReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guildMineStartReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSGuildMineStartReq and assigns it to guildMineStartReq.
		obj.guildMineStartReq = LuaScriptMgr.GetNetObject<tortador.CSGuildMineStartReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gemCompundReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name gemCompundReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gemCompundReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The generic argument is spelled CSGemCompunndReq while the field is gemCompundReq. Both
		// must match the tortador declarations exactly, so keep each spelling as written.
		obj.gemCompundReq = LuaScriptMgr.GetNetObject<tortador.CSGemCompunndReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gemCompundHoleReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name gemCompundHoleReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gemCompundHoleReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The same spelling split applies here: the field is gemCompundHoleReq, the type is
		// CSGemCompunndHoleReq.
		obj.gemCompundHoleReq = LuaScriptMgr.GetNetObject<tortador.CSGemCompunndHoleReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gemEquipReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name gemEquipReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gemEquipReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSGemEquipReq and writes it to gemEquipReq.
		obj.gemEquipReq = LuaScriptMgr.GetNetObject<tortador.CSGemEquipReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gemUnEquipReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name gemUnEquipReq");
			else
				LuaDLL.luaL_error(L, "attempt to index gemUnEquipReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The casing differs between the field gemUnEquipReq and the type CSGemUnequipReq. Neither
		// may be normalised without changing tortador to match.
		obj.gemUnEquipReq = LuaScriptMgr.GetNetObject<tortador.CSGemUnequipReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_snatchSearchReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name snatchSearchReq");
			else
				LuaDLL.luaL_error(L, "attempt to index snatchSearchReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSSnatchSearchReq and stores it in snatchSearchReq.
		obj.snatchSearchReq = LuaScriptMgr.GetNetObject<tortador.CSSnatchSearchReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_snatchStartReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name snatchStartReq");
			else
				LuaDLL.luaL_error(L, "attempt to index snatchStartReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSSnatchStartReq and stores it in snatchStartReq.
		obj.snatchStartReq = LuaScriptMgr.GetNetObject<tortador.CSSnatchStartReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_snatchFinishReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name snatchFinishReq");
			else
				LuaDLL.luaL_error(L, "attempt to index snatchFinishReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSSnatchFinishReq and stores it in snatchFinishReq.
		obj.snatchFinishReq = LuaScriptMgr.GetNetObject<tortador.CSSnatchFinishReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_snatchDelRecordReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name snatchDelRecordReq");
			else
				LuaDLL.luaL_error(L, "attempt to index snatchDelRecordReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSSnatchDelRecordReq and stores it in snatchDelRecordReq.
		obj.snatchDelRecordReq = LuaScriptMgr.GetNetObject<tortador.CSSnatchDelRecordReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_snatchRevengeInfoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name snatchRevengeInfoReq");
			else
				LuaDLL.luaL_error(L, "attempt to index snatchRevengeInfoReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSSnatchRevengeInfoReq and stores it in snatchRevengeInfoReq.
		obj.snatchRevengeInfoReq = LuaScriptMgr.GetNetObject<tortador.CSSnatchRevengeInfoReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_snatchBuyAoidReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name snatchBuyAoidReq");
			else
				LuaDLL.luaL_error(L, "attempt to index snatchBuyAoidReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The field name snatchBuyAoidReq and the type CSSnatchBuyAoidReq share the same spelling.
		// They are used as declared.
		obj.snatchBuyAoidReq = LuaScriptMgr.GetNetObject<tortador.CSSnatchBuyAoidReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guideRewardReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name guideRewardReq");
			else
				LuaDLL.luaL_error(L, "attempt to index guideRewardReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSGuideRewardReq and stores it in guideRewardReq.
		obj.guideRewardReq = LuaScriptMgr.GetNetObject<tortador.CSGuideRewardReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sendflowersSendReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sendflowersSendReq");
			else
				LuaDLL.luaL_error(L, "attempt to index sendflowersSendReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSSendflowersSendReq and stores it in sendflowersSendReq.
		obj.sendflowersSendReq = LuaScriptMgr.GetNetObject<tortador.CSSendflowersSendReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sendflowersOppreceiveReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sendflowersOppreceiveReq");
			else
				LuaDLL.luaL_error(L, "attempt to index sendflowersOppreceiveReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSSendflowersOppreceiveReq and stores it in sendflowersOppreceiveReq.
		obj.sendflowersOppreceiveReq = LuaScriptMgr.GetNetObject<tortador.CSSendflowersOppreceiveReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_phalanxSetCardReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name phalanxSetCardReq");
			else
				LuaDLL.luaL_error(L, "attempt to index phalanxSetCardReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSPhalanxSetCardReq and stores it in phalanxSetCardReq.
		obj.phalanxSetCardReq = LuaScriptMgr.GetNetObject<tortador.CSPhalanxSetCardReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_phalanxLevelUpReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name phalanxLevelUpReq");
			else
				LuaDLL.luaL_error(L, "attempt to index phalanxLevelUpReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSPhalanxLevelUpReq and stores it in phalanxLevelUpReq.
		obj.phalanxLevelUpReq = LuaScriptMgr.GetNetObject<tortador.CSPhalanxLevelUpReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_phalanxSpaceUpReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name phalanxSpaceUpReq");
			else
				LuaDLL.luaL_error(L, "attempt to index phalanxSpaceUpReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSPhalanxSpaceUpReq and stores it in phalanxSpaceUpReq.
		obj.phalanxSpaceUpReq = LuaScriptMgr.GetNetObject<tortador.CSPhalanxSpaceUpReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_phalanxAutoSpaceUpReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name phalanxAutoSpaceUpReq");
			else
				LuaDLL.luaL_error(L, "attempt to index phalanxAutoSpaceUpReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomListReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tworldRoomListReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldRoomListReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The field keeps the Req suffix but its message type, CSTWorldRoomList, has none. The
		// generic argument must use the type name exactly.
		obj.tworldRoomListReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomList>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomCreateReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tworldRoomCreateReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldRoomCreateReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The Req suffix is again dropped from the type: slot 3 becomes a CSTWorldRoomCreate.
		obj.tworldRoomCreateReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomCreate>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomJoinReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tworldRoomJoinReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldRoomJoinReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSTWorldRoomJoin and stores it in tworldRoomJoinReq.
		obj.tworldRoomJoinReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomJoin>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomKickReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tworldRoomKickReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldRoomKickReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSTWorldRoomKick and stores it in tworldRoomKickReq.
		obj.tworldRoomKickReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomKick>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomInviteReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tworldRoomInviteReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldRoomInviteReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSTWorldRoomInvite and stores it in tworldRoomInviteReq.
		obj.tworldRoomInviteReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomInvite>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomReplyReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			// A table at slot 1 yields "unknown member name tworldRoomReplyReq". Anything else
			// unmapped yields the nil-index message.
			if (lt == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tworldRoomReplyReq");
			else
				LuaDLL.luaL_error(L, "attempt to index tworldRoomReplyReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Converts slot 3 to CSTWorldRoomReply and stores it in tworldRoomReplyReq on the body
		// from slot 1.
		obj.tworldRoomReplyReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomReply>(L, 3);
		return 0;
	}
}
