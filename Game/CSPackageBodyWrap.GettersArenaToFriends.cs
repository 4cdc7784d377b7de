/*
 * Gives Lua scripts read access to members of tortador.CSPackageBody, with one static callback per
 * member and every callback following the same steps. Each callback maps the value at Lua stack
 * index 1 back to a C# object through LuaScriptMgr.GetLuaObject. When no object maps, it raises a
 * Lua error whose wording depends on whether that slot holds a table. Otherwise it casts the
 * object and pushes the named member's current value with LuaScriptMgr.PushObject. The callbacks
 * share no state and need no call order, and each returns 1 for its single pushed result.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// The attribute marks this static method as callable from native code through a LuaCSFunction
	/// delegate on ahead-of-time compiled Mono targets. The (IntPtr) to int signature must stay as
	/// it is to match that delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arenaFinishReq(IntPtr L)
	{
		// Stack index 1 holds the value being indexed; GetLuaObject maps it to the C# object it
		// stands for, and yields null when it stands for none.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// A null result leaves nothing to read from, so one of two Lua errors is raised before the
		// cast can run.
		if (o == null)
		{
			// A table in slot 1 gets the unknown-member message; every other Lua type, nil
			// included, gets the nil-index message.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error and does not return, so control leaves the
				// callback here instead of falling through to the cast.
				LuaDLL.luaL_error(L, "unknown member name arenaFinishReq");
			}
			else
			{
				// Any non-table value that maps to no object lands here, so the message says nil
				// even when slot 1 held some other type.
				LuaDLL.luaL_error(L, "attempt to index arenaFinishReq on a nil value");
			}
		}

		// The object in slot 1 must be an tortador.CSPackageBody; any other C# type fails this cast
		// with an InvalidCastException instead of a Lua error.
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The member is read on every call and never cached, so Lua always sees its value at the
		// moment of the access.
		LuaScriptMgr.PushObject(L, obj.arenaFinishReq);
		// Returning 1 tells Lua that exactly one result, the value just pushed, sits on top of the
		// stack for the caller.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RequestShakeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// The member name quoted in both messages matches the member pushed below, so a script
			// error names the field that was asked for.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RequestShakeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RequestShakeReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Same steps as get_arenaFinishReq; only the member read differs.
		LuaScriptMgr.PushObject(L, obj.RequestShakeReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_drawDo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// Null here covers both a plain Lua table and any value that maps to no C# object; the
		// branch below picks the message.
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name drawDo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index drawDo on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// drawDo is read straight off the object at call time, so a change made from C# shows up
		// on the next Lua read.
		LuaScriptMgr.PushObject(L, obj.drawDo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heartbeat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// A Lua table in slot 1 with no mapped object yields "unknown member name heartbeat";
			// a nil yields the nil-index message instead.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heartbeat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heartbeat on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.heartbeat);
		// One value is pushed and one is reported; if these counts disagreed, Lua would take the
		// wrong values off the stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activityDataReq(IntPtr L)
	{
		// Slot 1 is read with no prior type check; the null test below is the only guard before
		// the cast.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activityDataReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activityDataReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.activityDataReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activityStartReq(IntPtr L)
	{
		// The argument count is not checked: only slot 1 is read, so any further values on the
		// stack are ignored.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activityStartReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activityStartReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.activityStartReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activityFinishReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// Both error branches end in luaL_error, so the cast below runs only with a non-null
		// object.
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activityFinishReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activityFinishReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.activityFinishReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activitySweepReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activitySweepReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activitySweepReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// activitySweepReq is handed over unchanged; PushObject decides how the value is
		// represented on the Lua side.
		LuaScriptMgr.PushObject(L, obj.activitySweepReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_diamondBuyByPidReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// lua_type inspects the raw Lua value rather than the C# lookup result, which is why
			// it can still tell a table from nil after GetLuaObject has failed.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name diamondBuyByPidReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index diamondBuyByPidReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.diamondBuyByPidReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_diamondReBuyReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name diamondReBuyReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index diamondReBuyReq on a nil value");
			}
		}

		// The cast comes after the error checks, so it only ever sees objects that GetLuaObject
		// resolved.
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.diamondReBuyReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_diamondcheckReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name diamondcheckReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index diamondcheckReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Nothing is written back: the callback reads diamondcheckReq and leaves the object
		// unchanged.
		LuaScriptMgr.PushObject(L, obj.diamondcheckReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_diamondorderReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// The quoted name matches the member pushed below, so a failed read points the
				// script at diamondorderReq.
				LuaDLL.luaL_error(L, "unknown member name diamondorderReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index diamondorderReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.diamondorderReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MailReadedReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MailReadedReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MailReadedReq on a nil value");
			}
		}

		// The member name is used exactly as spelled, both in the error messages and in this
		// access.
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.MailReadedReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_taskCommit(IntPtr L)
	{
		// GetLuaObject is the only path from the Lua value to the C# instance; no fallback lookup
		// is tried when it yields null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name taskCommit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index taskCommit on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.taskCommit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_taskActiveReward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name taskActiveReward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index taskActiveReward on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// taskActiveReward is pushed as it is found; a value set just before the Lua access is
		// what the script receives.
		LuaScriptMgr.PushObject(L, obj.taskActiveReward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chatWorld(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// As elsewhere, a table and a non-table in slot 1 lead to different messages, but both
			// stop the callback.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chatWorld");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chatWorld on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.chatWorld);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chatSocial(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chatSocial");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chatSocial on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The same object can be read through several of these getters in turn, since none of them
		// changes it or keeps state.
		LuaScriptMgr.PushObject(L, obj.chatSocial);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chatTeam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chatTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chatTeam on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Pushes chatTeam from the instance at slot 1, not from any shared copy.
		LuaScriptMgr.PushObject(L, obj.chatTeam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chatPrivate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chatPrivate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chatPrivate on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Only one stack slot is added, so the return value of 1 stays correct.
		LuaScriptMgr.PushObject(L, obj.chatPrivate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShopBuyItemReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// A table reaching this point is treated as an unknown member lookup rather than a
				// nil index.
				LuaDLL.luaL_error(L, "unknown member name ShopBuyItemReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShopBuyItemReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.ShopBuyItemReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShopPayUpdateReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShopPayUpdateReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShopPayUpdateReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// ShopPayUpdateReq is read once per call and pushed immediately, with no conversion in
		// between.
		LuaScriptMgr.PushObject(L, obj.ShopPayUpdateReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_crashUpdateReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// The two messages differ only in wording; both carry the member name
				// crashUpdateReq so the failing read can be found from the Lua error.
				LuaDLL.luaL_error(L, "unknown member name crashUpdateReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index crashUpdateReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.crashUpdateReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loadUpdateReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loadUpdateReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loadUpdateReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The pushed value becomes the result of the Lua index expression that triggered this
		// callback.
		LuaScriptMgr.PushObject(L, obj.loadUpdateReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_expeditionDataReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// Slot 1 failing to map to an object is the only error this callback reports itself.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name expeditionDataReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index expeditionDataReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.expeditionDataReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_expeditionOpponentInfoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name expeditionOpponentInfoReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index expeditionOpponentInfoReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The single read and push follow the shared getter pattern; only the member name
		// expeditionOpponentInfoReq is specific to this callback.
		LuaScriptMgr.PushObject(L, obj.expeditionOpponentInfoReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_expeditionStartReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name expeditionStartReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index expeditionStartReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Reads expeditionStartReq off the cast object each time the getter runs.
		LuaScriptMgr.PushObject(L, obj.expeditionStartReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_expeditionFinishReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name expeditionFinishReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index expeditionFinishReq on a nil value");
			}
		}

		// By this point the object is known to be non-null, so the member access cannot fail on a
		// null reference.
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.expeditionFinishReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_expeditionGetRewardReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name expeditionGetRewardReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index expeditionGetRewardReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Returns the current expeditionGetRewardReq value; later changes to the C# field are not
		// reflected in a value already pushed.
		LuaScriptMgr.PushObject(L, obj.expeditionGetRewardReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_expeditionRefreshBuffReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name expeditionRefreshBuffReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index expeditionRefreshBuffReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Pushes expeditionRefreshBuffReq and reports one result, as every getter here does.
		LuaScriptMgr.PushObject(L, obj.expeditionRefreshBuffReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_expeditionSummonReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name expeditionSummonReq");
			}
			else
			{
				// Non-table values that map to no object fall into this branch, whatever their
				// actual Lua type.
				LuaDLL.luaL_error(L, "attempt to index expeditionSummonReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.expeditionSummonReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_avatarSetReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name avatarSetReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index avatarSetReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// avatarSetReq is only read here; this callback has no write counterpart in it.
		LuaScriptMgr.PushObject(L, obj.avatarSetReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_avatarBuyReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name avatarBuyReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index avatarBuyReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// As in the other getters, one value goes onto the stack and 1 is returned to match.
		LuaScriptMgr.PushObject(L, obj.avatarBuyReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_avatarStrengthReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name avatarStrengthReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index avatarStrengthReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// avatarStrengthReq is taken from the same instance that slot 1 resolved to.
		LuaScriptMgr.PushObject(L, obj.avatarStrengthReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_clientLuaReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name clientLuaReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index clientLuaReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// clientLuaReq is pushed without inspection; the callback does not test it for null before
		// pushing.
		LuaScriptMgr.PushObject(L, obj.clientLuaReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_viewEnterReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name viewEnterReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index viewEnterReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Every call re-reads viewEnterReq, so repeated Lua accesses track the field's changes.
		LuaScriptMgr.PushObject(L, obj.viewEnterReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_viewLeaveReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name viewLeaveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index viewLeaveReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Mirrors get_viewEnterReq, differing only in the member pushed.
		LuaScriptMgr.PushObject(L, obj.viewLeaveReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_viewMoveReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name viewMoveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index viewMoveReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The order matters: resolve, check, cast, push, return. Pushing before the checks would
		// leave a value on the stack when an error is raised.
		LuaScriptMgr.PushObject(L, obj.viewMoveReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_friendsAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name friendsAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index friendsAdd on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// friendsAdd is read off the resolved instance and returned to Lua as the single result.
		LuaScriptMgr.PushObject(L, obj.friendsAdd);
		return 1;
	}
}
