/*
 * Exposes tortador.BattleResultInfo to Lua scripts through a zero-argument constructor, a type
 * query, and a getter/setter pair for each of thirteen numeric fields. Register passes the regs
 * and fields tables to LuaScriptMgr.RegisterLib, which binds each callback under its Lua name.
 * Every field callback first resolves the object in stack slot 1. If it cannot, it picks an error
 * message from the Lua type found in that slot. Getters push one value and return 1, while setters
 * read the new value from slot 3, cast it to the field's type and return 0.
 */
using LuaInterface;
/// <summary>
/// Lua binding for tortador.BattleResultInfo. Every callback reads the target object from stack slot 1
/// and reports bad calls through luaL_error instead of throwing a managed exception, so each error
/// path needs its own message naming the member.
/// </summary>
public class BattleResultInfoWrap {
	/// <summary>
	/// Backs the Lua New call and accepts only an empty argument list. lua_gettop counts the values
	/// on the stack, so New() sees 0 and gets a fresh object, while New(5) sees 1 and falls through
	/// to the error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateBattleResultInfo(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the zero-argument form exists, so no argument is ever read from the stack here.
		if (count == 0)
		{
			tortador.BattleResultInfo obj = new tortador.BattleResultInfo();
			// The new object goes back to Lua through the object mapper. The return value of 1
			// tells Lua that exactly one result was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any nonzero argument count ends here. The 0 returned means no results were pushed on
		// this path.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: BattleResultInfo.New");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of BattleResultInfo rather than an instance, so Lua code can reach
	/// the managed type without constructing anything. Any arguments on the stack are ignored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(tortador.BattleResultInfo));
		return 1;
	}

	/// <summary>
	/// Registers the class under the Lua name "tortador.BattleResultInfo" with System.Object as its
	/// base. Both regs and fields must be initialised before this runs. As static field
	/// initialisers they are.
	/// </summary>
	public static void Register(System.IntPtr L)
	{

		// The last argument names the base class by its Lua-side string rather than by a Type.
		LuaScriptMgr.RegisterLib(L, "tortador.BattleResultInfo", typeof(tortador.BattleResultInfo), regs, fields, "System.Object");
	}

	/// <summary>
	/// Reads rid. The steps here repeat in every accessor below: slot 1 must map to a
	/// BattleResultInfo, and when GetLuaObject yields null, the error text depends on what slot 1
	/// really holds.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_rid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// lua_type separates a plain Lua table, reported as an unknown member, from every
			// other kind of value. All of those are reported as indexing nil, even when the slot
			// holds a number or a string.
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name rid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index rid on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// The value is read from the object at call time, so Lua sees any change made from C#
		// since the last read.
		LuaScriptMgr.Push(L, obj.rid);
		return 1;
	}

	/// <summary>
	/// Same lookup as get_rid. The member name inside both error strings matches the key registered
	/// for this accessor in fields, here assist.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_assist(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name assist");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index assist on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// One value is pushed and 1 is returned, so a Lua read such as info.assist yields a single
		// result.
		LuaScriptMgr.Push(L, obj.assist);
		return 1;
	}

	/// <summary>
	/// Reads dead. This accessor uses stack slot 1 alone and leaves any further stack values
	/// unread.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_dead(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name dead");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index dead on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.dead);
		return 1;
	}

	/// <summary>
	/// Reads kill. As in every getter, the table branch and the non-table branch produce different
	/// messages for the same failed lookup.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_kill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name kill");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index kill on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.kill);
		return 1;
	}

	/// <summary>
	/// Reads rank_score. This is a separate member from new_rank_score, and each has its own
	/// getter, setter and entry in fields.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_rank_score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name rank_score");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index rank_score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.rank_score);
		return 1;
	}

	/// <summary>
	/// Reads score. Its name is distinct from rank_score and fight_score, so each error message
	/// names exactly one field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name score");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.score);
		return 1;
	}

	/// <summary>
	/// Reads new_rank. The pattern matches get_rid with only the member name changed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_new_rank(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name new_rank");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index new_rank on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.new_rank);
		return 1;
	}

	/// <summary>
	/// Reads first_credit. The value comes straight from the object field with no conversion on the
	/// way out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_first_credit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name first_credit");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index first_credit on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.first_credit);
		return 1;
	}

	/// <summary>
	/// Reads vip with the same slot-1 lookup and the same two error texts as the other getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_vip(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name vip");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index vip on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.vip);
		return 1;
	}

	/// <summary>
	/// Reads add_credit. The object is resolved anew on every call, and nothing is cached between
	/// reads.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_add_credit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name add_credit");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index add_credit on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.add_credit);
		return 1;
	}

	/// <summary>
	/// Reads new_rank_score. The error strings carry the full name, so a failure names this field
	/// and not rank_score.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_new_rank_score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name new_rank_score");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index new_rank_score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.new_rank_score);
		return 1;
	}

	/// <summary>
	/// Reads fight_time. The value is pushed exactly as stored, with no unit conversion.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_fight_time(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name fight_time");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index fight_time on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.fight_time);
		return 1;
	}

	/// <summary>
	/// Reads fight_score, the last of the thirteen getters, which all follow the same pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_fight_score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name fight_score");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index fight_score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.fight_score);
		return 1;
	}

	/// <summary>
	/// Writes rid. Slot 1 is the target object and slot 3 the new value. Slot 2 is never read, so
	/// the value is taken by position alone.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_rid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name rid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index rid on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// rid is the only field written through a long cast. A Lua value of 12.9 would be stored
		// as 12, because the cast drops the fraction toward zero.
		obj.rid = (long)LuaScriptMgr.GetNumber(L, 3);
		// Returning 0 tells Lua the assignment produced no results.
		return 0;
	}

	/// <summary>
	/// Writes assist through the same object lookup that the getters use.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_assist(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name assist");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index assist on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// The int cast truncates toward zero, so -3.7 from Lua becomes -3 and not -4.
		obj.assist = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes dead. The lookup fails with the same messages as get_dead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dead(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name dead");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index dead on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.dead = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes kill. The value in slot 3 is converted whatever its sign, since no range check is
	/// made before assigning.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_kill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name kill");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index kill on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.kill = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes rank_score and leaves new_rank_score untouched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_rank_score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name rank_score");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index rank_score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// Whole numbers pass through unchanged: 250 from Lua is stored as 250.
		obj.rank_score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes score, which is independent of rank_score and fight_score.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name score");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes new_rank. Apart from the member name and field, it is the same as every other int
	/// setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_new_rank(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name new_rank");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index new_rank on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.new_rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes first_credit through the slot-3 int conversion.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_first_credit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name first_credit");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index first_credit on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.first_credit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes vip. As with every setter, nothing is pushed back to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_vip(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name vip");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index vip on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.vip = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes add_credit. The assignment replaces the stored value and does not add to it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_add_credit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name add_credit");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index add_credit on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.add_credit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes new_rank_score. It mirrors set_rank_score but targets its own field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_new_rank_score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name new_rank_score");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index new_rank_score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.new_rank_score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes fight_time. A fractional value such as 59.5 is stored as 59 by the int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_fight_time(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name fight_time");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index fight_time on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.fight_time = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes fight_score, the last setter, and pairs with get_fight_score in fields.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_fight_score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name fight_score");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index fight_score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.fight_score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Only these two names are callable as methods on the Lua class. Field access goes through the
	/// fields table instead.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateBattleResultInfo),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry binds one Lua-visible name to its getter and setter, so all thirteen fields can
	/// be both read and written from Lua. The names here match the member names used in the
	/// accessors' error messages.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("rid", get_rid, set_rid),
		new LuaField("assist", get_assist, set_assist),
		new LuaField("dead", get_dead, set_dead),
		new LuaField("kill", get_kill, set_kill),
		new LuaField("rank_score", get_rank_score, set_rank_score),
		new LuaField("score", get_score, set_score),
		new LuaField("new_rank", get_new_rank, set_new_rank),
		new LuaField("first_credit", get_first_credit, set_first_credit),
		new LuaField("vip", get_vip, set_vip),
		new LuaField("add_credit", get_add_credit, set_add_credit),
		new LuaField("new_rank_score", get_new_rank_score, set_new_rank_score),
		new LuaField("fight_time", get_fight_time, set_fight_time),
		new LuaField("fight_score", get_fight_score, set_fight_score),
	};
}
