/*
 * Exposes fields of tortador.CSPackageBody to Lua through static callbacks. The get_ functions
 * read the wrapped object from Lua stack slot 1 and push one of its fields back; the set_
 * functions read the same object and store a message object taken from slot 3 into a field. Each
 * callback resolves slot 1 through LuaScriptMgr.GetLuaObject first. When that gives null, it
 * raises a Lua error whose text depends on whether slot 1 holds a table. The callbacks keep no
 * state of their own and work only on the Lua stack they are handed.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// Lua getter for equipStrengthReq. MonoPInvokeCallback marks the static method so it can be
	/// passed to native Lua as a LuaCSFunction pointer when code is compiled ahead of time. The int
	/// result is the number of values left on the stack for the caller: here exactly one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equipStrengthReq(IntPtr L)
	{
		// GetLuaObject maps the Lua value in slot 1 back to the C# object it wraps. The cast on
		// the next line then treats that object as a CSPackageBody.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		// Null means slot 1 had no C# object behind it. The branch below tells two cases apart. A
		// plain Lua table used as the receiver is reported as an unknown member. Nil or any other
		// non-table value is reported as indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error instead of returning normally. That is what keeps
				// the PushObject call below from ever running with a null obj.
				LuaDLL.luaL_error(L, "unknown member name equipStrengthReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipStrengthReq on a nil value");
			}
		}

		// PushObject converts the field value into its Lua form and pushes it. That single push is
		// why the method returns 1.
		LuaScriptMgr.PushObject(L, obj.equipStrengthReq);
		return 1;
	}

	/// <summary>
	/// Getter for equipEquipsReq, built the same way as get_equipStrengthReq. Only the member name
	/// in both error texts and the field read differ. A copy made for a new field must change all
	/// three together, or the error messages will name the wrong member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equipEquipsReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipEquipsReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipEquipsReq on a nil value");
			}
		}

		// Pushes the current reference held in equipEquipsReq; nothing is copied or created here.
		LuaScriptMgr.PushObject(L, obj.equipEquipsReq);
		return 1;
	}

	/// <summary>
	/// Getter for equipAwakeReq. It uses the same slot 1 lookup, the same table-versus-nil error
	/// choice, and a single pushed result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equipAwakeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipAwakeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipAwakeReq on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.equipAwakeReq);
		return 1;
	}

	/// <summary>
	/// Getter for equipComposeReq. Slot 1 must wrap a CSPackageBody; any other wrapped value fails
	/// at the cast before the null check is reached.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equipComposeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipComposeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipComposeReq on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.equipComposeReq);
		return 1;
	}

	/// <summary>
	/// Getter for equipWeaponActiveReq. It returns 1, so a Lua expression such as
	/// body.equipWeaponActiveReq receives exactly one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equipWeaponActiveReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipWeaponActiveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipWeaponActiveReq on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.equipWeaponActiveReq);
		return 1;
	}

	/// <summary>
	/// Getter for equipSellReq, following the same lookup, error and push sequence as the getters
	/// above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equipSellReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipSellReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipSellReq on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.equipSellReq);
		return 1;
	}

	/// <summary>
	/// Getter for equipDownReq. It is the last getter here; every set_ function below writes a
	/// field instead of reading one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equipDownReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipDownReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipDownReq on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.equipDownReq);
		return 1;
	}

	/// <summary>
	/// Lua setter for newUserReq. The value is read from slot 3, which is where the assigned value
	/// sits in a Lua __newindex call whose arguments are object, key, value. Slot 2 is never read.
	/// The method returns 0 because it pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_newUserReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				// Raising the error stops the assignment below from running against a null target.
				LuaDLL.luaL_error(L, "unknown member name newUserReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index newUserReq on a nil value");
			}
		}

		// GetNetObject<T> fetches the C# object wrapped by slot 3 as the requested type, and the
		// explicit cast repeats that type. The returned reference replaces whatever the field held
		// before.
		obj.newUserReq = (tortador.CSLogicNewUserReq)LuaScriptMgr.GetNetObject<tortador.CSLogicNewUserReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for dataeyeinfoReq. It takes a CSDataEyeInfoReq from slot 3 and has the same
	/// null-target handling as set_newUserReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dataeyeinfoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dataeyeinfoReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dataeyeinfoReq on a nil value");
			}
		}

		obj.dataeyeinfoReq = (tortador.CSDataEyeInfoReq)LuaScriptMgr.GetNetObject<tortador.CSDataEyeInfoReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for ConnectServerReq, which stores a CSConnectServerReq. Lua scripts must use this
	/// exact capitalised member name for the assignment to reach this callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ConnectServerReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ConnectServerReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ConnectServerReq on a nil value");
			}
		}

		obj.ConnectServerReq = (tortador.CSConnectServerReq)LuaScriptMgr.GetNetObject<tortador.CSConnectServerReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for RouterGetReq, which stores a CSRouterGetReq read from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RouterGetReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RouterGetReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RouterGetReq on a nil value");
			}
		}

		obj.RouterGetReq = (tortador.CSRouterGetReq)LuaScriptMgr.GetNetObject<tortador.CSRouterGetReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for ClientLogReq. It overwrites the field with the CSClientLogReq from slot 3 and
	/// pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClientLogReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ClientLogReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ClientLogReq on a nil value");
			}
		}

		obj.ClientLogReq = (tortador.CSClientLogReq)LuaScriptMgr.GetNetObject<tortador.CSClientLogReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for ClientInfoReq, which takes its value from slot 3 as a CSClientInfoReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClientInfoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ClientInfoReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ClientInfoReq on a nil value");
			}
		}

		obj.ClientInfoReq = (tortador.CSClientInfoReq)LuaScriptMgr.GetNetObject<tortador.CSClientInfoReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for RenameReq, whose value type is CSRenameReq. This is a separate field from
	/// roleRename further down, even though both names mention renaming.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RenameReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RenameReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RenameReq on a nil value");
			}
		}

		obj.RenameReq = (tortador.CSRenameReq)LuaScriptMgr.GetNetObject<tortador.CSRenameReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for ChangeCodeReq, which assigns a CSChangeCodeReq after the usual check of slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChangeCodeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChangeCodeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChangeCodeReq on a nil value");
			}
		}

		obj.ChangeCodeReq = (tortador.CSChangeCodeReq)LuaScriptMgr.GetNetObject<tortador.CSChangeCodeReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for roleRename. Its value type is CSRoleRename, not CSRenameReq, so it cannot be
	/// swapped with RenameReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleRename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleRename");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleRename on a nil value");
			}
		}

		obj.roleRename = (tortador.CSRoleRename)LuaScriptMgr.GetNetObject<tortador.CSRoleRename>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for bagSellReq, which stores a CSBagSellReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagSellReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagSellReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagSellReq on a nil value");
			}
		}

		obj.bagSellReq = (tortador.CSBagSellReq)LuaScriptMgr.GetNetObject<tortador.CSBagSellReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for bagBatchSellReq. It uses the separate CSBagBatchSellReq type rather than the
	/// single-sale CSBagSellReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagBatchSellReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagBatchSellReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagBatchSellReq on a nil value");
			}
		}

		obj.bagBatchSellReq = (tortador.CSBagBatchSellReq)LuaScriptMgr.GetNetObject<tortador.CSBagBatchSellReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for bagComposeReq, which assigns the CSBagComposeReq found in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagComposeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagComposeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagComposeReq on a nil value");
			}
		}

		obj.bagComposeReq = (tortador.CSBagComposeReq)LuaScriptMgr.GetNetObject<tortador.CSBagComposeReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for bagSendItemReq, which stores a CSBagSendItemReq with the same return of 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagSendItemReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagSendItemReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagSendItemReq on a nil value");
			}
		}

		obj.bagSendItemReq = (tortador.CSBagSendItemReq)LuaScriptMgr.GetNetObject<tortador.CSBagSendItemReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for bagGiftUseReq, which takes a CSBagGiftUseReq from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagGiftUseReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagGiftUseReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagGiftUseReq on a nil value");
			}
		}

		obj.bagGiftUseReq = (tortador.CSBagGiftUseReq)LuaScriptMgr.GetNetObject<tortador.CSBagGiftUseReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for the cardSummon field. Its name has no Req suffix, but the stored type is
	/// CSCardSummonReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardSummon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardSummon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardSummon on a nil value");
			}
		}

		obj.cardSummon = (tortador.CSCardSummonReq)LuaScriptMgr.GetNetObject<tortador.CSCardSummonReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for cardWear, which stores a CSCardWearReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardWear(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardWear");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardWear on a nil value");
			}
		}

		obj.cardWear = (tortador.CSCardWearReq)LuaScriptMgr.GetNetObject<tortador.CSCardWearReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for cardAdv, which stores a CSCardAdvReq. The null check on slot 1 comes first, as in
	/// every callback here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardAdv(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardAdv");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardAdv on a nil value");
			}
		}

		obj.cardAdv = (tortador.CSCardAdvReq)LuaScriptMgr.GetNetObject<tortador.CSCardAdvReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for cardStarUp, which stores a CSCardStarUpReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardStarUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardStarUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardStarUp on a nil value");
			}
		}

		obj.cardStarUp = (tortador.CSCardStarUpReq)LuaScriptMgr.GetNetObject<tortador.CSCardStarUpReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for CardChangeTeamMember. The field and its type, CSCardChangeTeamMember, share the
	/// same name, and the Lua member name is capitalised.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CardChangeTeamMember(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CardChangeTeamMember");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CardChangeTeamMember on a nil value");
			}
		}

		obj.CardChangeTeamMember = (tortador.CSCardChangeTeamMember)LuaScriptMgr.GetNetObject<tortador.CSCardChangeTeamMember>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gmExecute, which takes its value from slot 3 as a CSGMExecute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gmExecute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gmExecute");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gmExecute on a nil value");
			}
		}

		obj.gmExecute = (tortador.CSGMExecute)LuaScriptMgr.GetNetObject<tortador.CSGMExecute>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for pworldStartReq, the first of the pworld group. Each setter in that group stores
	/// its own CSPworld type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldStartReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldStartReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldStartReq on a nil value");
			}
		}

		obj.pworldStartReq = (tortador.CSPworldStartReq)LuaScriptMgr.GetNetObject<tortador.CSPworldStartReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for pworldFinishReq, which stores a CSPworldFinishReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldFinishReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldFinishReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldFinishReq on a nil value");
			}
		}

		obj.pworldFinishReq = (tortador.CSPworldFinishReq)LuaScriptMgr.GetNetObject<tortador.CSPworldFinishReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for pworldGetrewardReq, which stores a CSPworldGetrewardReq. The lower-case r in the
	/// name must match exactly from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldGetrewardReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldGetrewardReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldGetrewardReq on a nil value");
			}
		}

		obj.pworldGetrewardReq = (tortador.CSPworldGetrewardReq)LuaScriptMgr.GetNetObject<tortador.CSPworldGetrewardReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for pworldSweepReq, which assigns a CSPworldSweepReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldSweepReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldSweepReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldSweepReq on a nil value");
			}
		}

		obj.pworldSweepReq = (tortador.CSPworldSweepReq)LuaScriptMgr.GetNetObject<tortador.CSPworldSweepReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for pworldPauseReq, which assigns a CSPworldPauseReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldPauseReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldPauseReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldPauseReq on a nil value");
			}
		}

		obj.pworldPauseReq = (tortador.CSPworldPauseReq)LuaScriptMgr.GetNetObject<tortador.CSPworldPauseReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for pworldQuitReq, which assigns a CSPworldQuitReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldQuitReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldQuitReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldQuitReq on a nil value");
			}
		}

		obj.pworldQuitReq = (tortador.CSPworldQuitReq)LuaScriptMgr.GetNetObject<tortador.CSPworldQuitReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for pworldBuySweeptimesReq, which stores a CSPworldBuySweeptimesReq read from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldBuySweeptimesReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldBuySweeptimesReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldBuySweeptimesReq on a nil value");
			}
		}

		obj.pworldBuySweeptimesReq = (tortador.CSPworldBuySweeptimesReq)LuaScriptMgr.GetNetObject<tortador.CSPworldBuySweeptimesReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for LevUpSkillRep. The member name ends in Rep, but the field type read from slot 3
	/// is CSLevupSkillReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LevUpSkillRep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevUpSkillRep");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevUpSkillRep on a nil value");
			}
		}

		obj.LevUpSkillRep = (tortador.CSLevupSkillReq)LuaScriptMgr.GetNetObject<tortador.CSLevupSkillReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for AdvSkillRep. Like LevUpSkillRep, its name ends in Rep while the stored type is
	/// CSAdvSkillReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AdvSkillRep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AdvSkillRep");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AdvSkillRep on a nil value");
			}
		}

		obj.AdvSkillRep = (tortador.CSAdvSkillReq)LuaScriptMgr.GetNetObject<tortador.CSAdvSkillReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Callback registered under weaponStrengthen. It resolves slot 1 and raises the same
	/// table-or-nil errors as the setters above when no object is found.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_weaponStrengthen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name weaponStrengthen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index weaponStrengthen on a nil value");
			}
		}
		// Returns 0, so no value is left on the Lua stack for the caller.
		return 0;
	}
}
