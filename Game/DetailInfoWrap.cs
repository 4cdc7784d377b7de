/*
 * Exposes the C# type tortador.DetailInfo to Lua scripts as a library whose members are C#
 * callbacks. Register hands the regs and fields tables to LuaScriptMgr.RegisterLib, which links
 * each Lua name to a static function here. A Lua read of a listed member calls its get_ function,
 * and a Lua write calls its set_ function. Both kinds take the DetailInfo instance from Lua stack
 * slot 1 and raise a Lua error when that slot does not hold one. Getters leave one value on the
 * stack and return 1, while setters read the new value from slot 3 and return 0.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state of its own; every callback works only on the Lua stack it is given and on the
/// DetailInfo instance found there.
/// </summary>
public class DetailInfoWrap
{
	/// <summary>
	/// The names in this table are what Lua scripts see on the tortador.DetailInfo library, so
	/// renaming an entry breaks every script that calls it. Only New and GetClassType are exposed
	/// as methods, and all member access goes through the fields table.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", new LuaCSFunction(_CreateDetailInfo)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType))
	};

	/// <summary>
	/// Each entry pairs a Lua member name with a getter and an optional setter. A null setter makes
	/// the member read-only from Lua, so cards, team, the four weapon skill lists, new_equips,
	/// shipin, allAvatars and fuwenInfo cannot be assigned from scripts, while the other twelve
	/// can. The name string here, the field read in the callback and the member name inside its
	/// error text must all match, so a rename has to change all three.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("cards", new LuaCSFunction(get_cards), null),
		new LuaField("team", new LuaCSFunction(get_team), null),
		new LuaField("mainweaponSkills", new LuaCSFunction(get_mainweaponSkills), null),
		new LuaField("secondaryweaponSkills", new LuaCSFunction(get_secondaryweaponSkills), null),
		new LuaField("defendweaponSkills", new LuaCSFunction(get_defendweaponSkills), null),
		new LuaField("defendsecondaryweaponSkills", new LuaCSFunction(get_defendsecondaryweaponSkills), null),
		new LuaField("artifactInfo", new LuaCSFunction(get_artifactInfo), new LuaCSFunction(set_artifactInfo)),
		new LuaField("gemInfo", new LuaCSFunction(get_gemInfo), new LuaCSFunction(set_gemInfo)),
		new LuaField("fetterInfo", new LuaCSFunction(get_fetterInfo), new LuaCSFunction(set_fetterInfo)),
		new LuaField("phalanxData", new LuaCSFunction(get_phalanxData), new LuaCSFunction(set_phalanxData)),
		new LuaField("ranks", new LuaCSFunction(get_ranks), new LuaCSFunction(set_ranks)),
		new LuaField("wing", new LuaCSFunction(get_wing), new LuaCSFunction(set_wing)),
		new LuaField("avatar", new LuaCSFunction(get_avatar), new LuaCSFunction(set_avatar)),
		new LuaField("new_equips", new LuaCSFunction(get_new_equips), null),
		new LuaField("shipin", new LuaCSFunction(get_shipin), null),
		new LuaField("allAvatars", new LuaCSFunction(get_allAvatars), null),
		new LuaField("pet", new LuaCSFunction(get_pet), new LuaCSFunction(set_pet)),
		new LuaField("fuwenInfo", new LuaCSFunction(get_fuwenInfo), null),
		new LuaField("titleInfo", new LuaCSFunction(get_titleInfo), new LuaCSFunction(set_titleInfo)),
		new LuaField("battleInfo", new LuaCSFunction(get_battleInfo), new LuaCSFunction(set_battleInfo)),
		new LuaField("horses", new LuaCSFunction(get_horses), new LuaCSFunction(set_horses)),
		new LuaField("fabao", new LuaCSFunction(get_fabao), new LuaCSFunction(set_fabao)),
	};

	/// <summary>
	/// The MonoPInvokeCallback attribute marks this static method as a native callback for Lua,
	/// which matters on ahead-of-time compiled Unity targets where a delegate handed to native code
	/// needs this marking.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDetailInfo(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, which lets the constructor reject
		// calls that pass arguments.
		int count = LuaDLL.lua_gettop(L);

		// Only the argument-free form is supported, so DetailInfo.New() creates an object and
		// DetailInfo.New(x) takes the error branch.
		if (count == 0)
		{
			tortador.DetailInfo obj = new tortador.DetailInfo();
			// The new instance goes onto the stack, and the return value of 1 tells Lua that one
			// result was produced.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message, so the script sees a failed
			// call instead of a nil result.
			LuaDLL.luaL_error(L, "invalid arguments to method: DetailInfo.New");
		}

		// C# needs every path to return a value, and 0 would mean no results pushed.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself, not an instance, so scripts can get the C# type
		// for reflection-style calls.
		LuaScriptMgr.Push(L, typeof(tortador.DetailInfo));
		return 1;
	}

	/// <summary>
	/// This must run on a Lua state before any script touches tortador.DetailInfo. The library is
	/// registered with System.Object as its base, so members not listed here are looked up through
	/// that base.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The string "tortador.DetailInfo" is the global path scripts use, and regs and fields
		// must already be filled in, which static initialisation ensures before this method runs.
		LuaScriptMgr.RegisterLib(L, "tortador.DetailInfo", typeof(tortador.DetailInfo), regs, fields, "System.Object");
	}

	/// <summary>
	/// Serves as the pattern for every getter below: read the instance from slot 1, check it, then
	/// push one field value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cards(IntPtr L)
	{
		// Slot 1 holds the object being indexed, so for info.cards in Lua, slot 1 is info.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A null o casts to null, but a non-null object of another C# type makes this cast throw
		// InvalidCastException.
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		// A null result means slot 1 did not map to a C# object, and the next check picks the
		// error message from what Lua actually passed.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means the lookup reached this wrapper through the library table
			// itself, not through an instance, so the member is reported as unknown.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cards");
			}
			else
			{
				// Any other non-object value, such as nil or a number, gets the nil-index message,
				// which matches Lua's usual wording.
				LuaDLL.luaL_error(L, "attempt to index cards on a nil value");
			}
		}

		// Pushes the current field value, so Lua sees whatever the field holds at the moment of
		// the read.
		LuaScriptMgr.PushObject(L, obj.cards);
		// Returning 1 tells Lua to take the top stack value as the result of the index expression.
		return 1;
	}

	/// <summary>
	/// Same pattern as get_cards, for the team field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_team(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name team");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index team on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.team);
		return 1;
	}

	/// <summary>
	/// Same pattern, for the main weapon skill list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mainweaponSkills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mainweaponSkills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mainweaponSkills on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mainweaponSkills);
		return 1;
	}

	/// <summary>
	/// Same pattern, for the secondary weapon skill list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_secondaryweaponSkills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name secondaryweaponSkills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index secondaryweaponSkills on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.secondaryweaponSkills);
		return 1;
	}

	/// <summary>
	/// Same pattern, for the defend weapon skill list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defendweaponSkills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name defendweaponSkills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index defendweaponSkills on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.defendweaponSkills);
		return 1;
	}

	/// <summary>
	/// Same pattern, for the defend secondary weapon skill list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defendsecondaryweaponSkills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name defendsecondaryweaponSkills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index defendsecondaryweaponSkills on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.defendsecondaryweaponSkills);
		return 1;
	}

	/// <summary>
	/// Read side of artifactInfo, which set_artifactInfo can also change from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_artifactInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name artifactInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index artifactInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.artifactInfo);
		return 1;
	}

	/// <summary>
	/// Read side of gemInfo, paired with set_gemInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gemInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gemInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gemInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.gemInfo);
		return 1;
	}

	/// <summary>
	/// Read side of fetterInfo, paired with set_fetterInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fetterInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fetterInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fetterInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.fetterInfo);
		return 1;
	}

	/// <summary>
	/// Read side of phalanxData, paired with set_phalanxData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_phalanxData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name phalanxData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index phalanxData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.phalanxData);
		return 1;
	}

	/// <summary>
	/// Read side of ranks, paired with set_ranks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ranks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ranks");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ranks on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ranks);
		return 1;
	}

	/// <summary>
	/// Read side of wing, paired with set_wing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_wing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name wing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index wing on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.wing);
		return 1;
	}

	/// <summary>
	/// Read side of avatar, paired with set_avatar.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_avatar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name avatar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index avatar on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.avatar);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua because its fields entry has no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_new_equips(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name new_equips");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index new_equips on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.new_equips);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua, same as new_equips.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shipin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shipin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shipin on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.shipin);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua, and it uses the same pattern as the other getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_allAvatars(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name allAvatars");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index allAvatars on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.allAvatars);
		return 1;
	}

	/// <summary>
	/// Read side of pet, paired with set_pet.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pet");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pet on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.pet);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua because fuwenInfo has no setter in the fields table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fuwenInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fuwenInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fuwenInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.fuwenInfo);
		return 1;
	}

	/// <summary>
	/// Read side of titleInfo, paired with set_titleInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titleInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name titleInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index titleInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.titleInfo);
		return 1;
	}

	/// <summary>
	/// Read side of battleInfo, paired with set_battleInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battleInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.battleInfo);
		return 1;
	}

	/// <summary>
	/// Read side of horses, paired with set_horses.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horses(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name horses");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index horses on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.horses);
		return 1;
	}

	/// <summary>
	/// Read side of fabao, the last getter, paired with set_fabao.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fabao(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fabao");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fabao on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.fabao);
		return 1;
	}

	/// <summary>
	/// Serves as the pattern for every setter: the assignment info.artifactInfo = v arrives with
	/// info in slot 1, the member name in slot 2 and v in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_artifactInfo(IntPtr L)
	{
		// The instance check matches the getters, so writing through the library table or through
		// nil gives the same messages as reading.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name artifactInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index artifactInfo on a nil value");
			}
		}

		// Slot 3 holds the assigned value, and GetNetObject converts it to the declared field type
		// tortador.ArtifactInfo before the store.
		obj.artifactInfo = LuaScriptMgr.GetNetObject<tortador.ArtifactInfo>(L, 3);
		// Returning 0 tells Lua the assignment produced no values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gemInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gemInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gemInfo on a nil value");
			}
		}

		// Same setter pattern, where the value must convert to tortador.SCGemInfoRsp.
		obj.gemInfo = LuaScriptMgr.GetNetObject<tortador.SCGemInfoRsp>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fetterInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fetterInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fetterInfo on a nil value");
			}
		}

		// The value must convert to tortador.SCFetterInfoRsp to be stored.
		obj.fetterInfo = LuaScriptMgr.GetNetObject<tortador.SCFetterInfoRsp>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_phalanxData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name phalanxData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index phalanxData on a nil value");
			}
		}

		// The value must convert to tortador.SCPhalanxDataRsp to be stored.
		obj.phalanxData = LuaScriptMgr.GetNetObject<tortador.SCPhalanxDataRsp>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ranks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ranks");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ranks on a nil value");
			}
		}

		// The value must convert to tortador.CheckRank to be stored.
		obj.ranks = LuaScriptMgr.GetNetObject<tortador.CheckRank>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_wing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name wing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index wing on a nil value");
			}
		}

		// The value must convert to tortador.WingInfo to be stored.
		obj.wing = LuaScriptMgr.GetNetObject<tortador.WingInfo>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_avatar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name avatar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index avatar on a nil value");
			}
		}

		// The value must convert to tortador.Avatar to be stored.
		obj.avatar = LuaScriptMgr.GetNetObject<tortador.Avatar>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pet");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pet on a nil value");
			}
		}

		// The value must convert to tortador.PetsInfo to be stored.
		obj.pet = LuaScriptMgr.GetNetObject<tortador.PetsInfo>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name titleInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index titleInfo on a nil value");
			}
		}

		// The value must convert to tortador.SCTitleInfoRsp to be stored.
		obj.titleInfo = LuaScriptMgr.GetNetObject<tortador.SCTitleInfoRsp>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battleInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleInfo on a nil value");
			}
		}

		// The value must convert to tortador.OpponentBattle to be stored.
		obj.battleInfo = LuaScriptMgr.GetNetObject<tortador.OpponentBattle>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horses(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name horses");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index horses on a nil value");
			}
		}

		// The value must convert to tortador.detailHorse to be stored.
		obj.horses = LuaScriptMgr.GetNetObject<tortador.detailHorse>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fabao(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tortador.DetailInfo obj = (tortador.DetailInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fabao");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fabao on a nil value");
			}
		}

		// The value must convert to tortador.FabaosInfo before it replaces the current fabao value
		// on the instance.
		obj.fabao = LuaScriptMgr.GetNetObject<tortador.FabaosInfo>(L, 3);
		return 0;
	}
}
