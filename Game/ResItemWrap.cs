/*
 * Exposes zenrelin.ResItem to Lua scripts through static callbacks. Register hands the class-level
 * table regs and the per-field table fields to LuaScriptMgr.RegisterLib. After that, ResItem.New()
 * builds an item, and each read or write of a listed field runs the matching get_ or set_ method.
 * Every field callback takes the receiver from stack slot 1, raises a Lua error when that slot
 * holds no C# object, and casts it to ResItem. Getters push the field and return 1; setters
 * convert slot 3 (a cast to int, a float for costc, or a string for six text fields) and return 0.
 * The two static arrays are the only shared state, and their initializers run before Register can
 * execute.
 */
using LuaInterface;
/// <summary>
/// This class exposes zenrelin.ResItem to Lua. Scripts get a constructor, the class type, and
/// one getter per listed field, plus a setter where the field table gives one. Each callback
/// receives the raw Lua state and returns how many values it pushed.
/// </summary>
public class ResItemWrap
{
	/// <summary>
	/// These are functions on the class table itself, not on instances. New builds an empty item
	/// and GetClassType returns the C# type.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateResItem)),
		new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
	};

	/// <summary>
	/// This maps each script-visible field name to its getter and optional setter. The string is
	/// the exact name Lua code uses, so renaming an entry breaks every script that reads or writes
	/// that field. A null setter leaves the field read-only from scripts. That applies to CopyId,
	/// attr, equip, buff, model, rateDis and discountWeight, and these are also the getters that
	/// use PushObject.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("ID", new LuaInterface.LuaCSFunction(get_ID), new LuaInterface.LuaCSFunction(set_ID)),
		new LuaField("value", new LuaInterface.LuaCSFunction(get_value), new LuaInterface.LuaCSFunction(set_value)),
		new LuaField("CopyId", new LuaInterface.LuaCSFunction(get_CopyId), null),
		new LuaField("beginCost", new LuaInterface.LuaCSFunction(get_beginCost), new LuaInterface.LuaCSFunction(set_beginCost)),
		new LuaField("name", new LuaInterface.LuaCSFunction(get_name), new LuaInterface.LuaCSFunction(set_name)),
		new LuaField("type", new LuaInterface.LuaCSFunction(get_type), new LuaInterface.LuaCSFunction(set_type)),
		new LuaField("attr", new LuaInterface.LuaCSFunction(get_attr), null),
		new LuaField("price", new LuaInterface.LuaCSFunction(get_price), new LuaInterface.LuaCSFunction(set_price)),
		new LuaField("describe", new LuaInterface.LuaCSFunction(get_describe), new LuaInterface.LuaCSFunction(set_describe)),
		new LuaField("icon", new LuaInterface.LuaCSFunction(get_icon), new LuaInterface.LuaCSFunction(set_icon)),
		new LuaField("maxHP", new LuaInterface.LuaCSFunction(get_maxHP), new LuaInterface.LuaCSFunction(set_maxHP)),
		new LuaField("attack", new LuaInterface.LuaCSFunction(get_attack), new LuaInterface.LuaCSFunction(set_attack)),
		new LuaField("defense", new LuaInterface.LuaCSFunction(get_defense), new LuaInterface.LuaCSFunction(set_defense)),
		new LuaField("magicDefense", new LuaInterface.LuaCSFunction(get_magicDefense), new LuaInterface.LuaCSFunction(set_magicDefense)),
		new LuaField("hit", new LuaInterface.LuaCSFunction(get_hit), new LuaInterface.LuaCSFunction(set_hit)),
		new LuaField("dodge", new LuaInterface.LuaCSFunction(get_dodge), new LuaInterface.LuaCSFunction(set_dodge)),
		new LuaField("crit", new LuaInterface.LuaCSFunction(get_crit), new LuaInterface.LuaCSFunction(set_crit)),
		new LuaField("angerMul", new LuaInterface.LuaCSFunction(get_angerMul), new LuaInterface.LuaCSFunction(set_angerMul)),
		new LuaField("maxHPMul", new LuaInterface.LuaCSFunction(get_maxHPMul), new LuaInterface.LuaCSFunction(set_maxHPMul)),
		new LuaField("atkMul", new LuaInterface.LuaCSFunction(get_atkMul), new LuaInterface.LuaCSFunction(set_atkMul)),
		new LuaField("magicMul", new LuaInterface.LuaCSFunction(get_magicMul), new LuaInterface.LuaCSFunction(set_magicMul)),
		new LuaField("defMul", new LuaInterface.LuaCSFunction(get_defMul), new LuaInterface.LuaCSFunction(set_defMul)),
		new LuaField("magicDefMul", new LuaInterface.LuaCSFunction(get_magicDefMul), new LuaInterface.LuaCSFunction(set_magicDefMul)),
		new LuaField("hitMul", new LuaInterface.LuaCSFunction(get_hitMul), new LuaInterface.LuaCSFunction(set_hitMul)),
		new LuaField("dodgeMul", new LuaInterface.LuaCSFunction(get_dodgeMul), new LuaInterface.LuaCSFunction(set_dodgeMul)),
		new LuaField("critMul", new LuaInterface.LuaCSFunction(get_critMul), new LuaInterface.LuaCSFunction(set_critMul)),
		new LuaField("parry", new LuaInterface.LuaCSFunction(get_parry), new LuaInterface.LuaCSFunction(set_parry)),
		new LuaField("parryMul", new LuaInterface.LuaCSFunction(get_parryMul), new LuaInterface.LuaCSFunction(set_parryMul)),
		new LuaField("equiplevel", new LuaInterface.LuaCSFunction(get_equiplevel), new LuaInterface.LuaCSFunction(set_equiplevel)),
		new LuaField("quality", new LuaInterface.LuaCSFunction(get_quality), new LuaInterface.LuaCSFunction(set_quality)),
		new LuaField("score", new LuaInterface.LuaCSFunction(get_score), new LuaInterface.LuaCSFunction(set_score)),
		new LuaField("salecoin", new LuaInterface.LuaCSFunction(get_salecoin), new LuaInterface.LuaCSFunction(set_salecoin)),
		new LuaField("icon1", new LuaInterface.LuaCSFunction(get_icon1), new LuaInterface.LuaCSFunction(set_icon1)),
		new LuaField("information", new LuaInterface.LuaCSFunction(get_information), new LuaInterface.LuaCSFunction(set_information)),
		new LuaField("color", new LuaInterface.LuaCSFunction(get_color), new LuaInterface.LuaCSFunction(set_color)),
		new LuaField("gemlevel", new LuaInterface.LuaCSFunction(get_gemlevel), new LuaInterface.LuaCSFunction(set_gemlevel)),
		new LuaField("discount", new LuaInterface.LuaCSFunction(get_discount), new LuaInterface.LuaCSFunction(set_discount)),
		new LuaField("pos", new LuaInterface.LuaCSFunction(get_pos), new LuaInterface.LuaCSFunction(set_pos)),
		new LuaField("set", new LuaInterface.LuaCSFunction(get_set), new LuaInterface.LuaCSFunction(set_set)),
		new LuaField("esdescrib", new LuaInterface.LuaCSFunction(get_esdescrib), new LuaInterface.LuaCSFunction(set_esdescrib)),
		new LuaField("star", new LuaInterface.LuaCSFunction(get_star), new LuaInterface.LuaCSFunction(set_star)),
		new LuaField("getequip", new LuaInterface.LuaCSFunction(get_getequip), new LuaInterface.LuaCSFunction(set_getequip)),
		new LuaField("equip", new LuaInterface.LuaCSFunction(get_equip), null),
		new LuaField("buff", new LuaInterface.LuaCSFunction(get_buff), null),
		new LuaField("model", new LuaInterface.LuaCSFunction(get_model), null),
		new LuaField("costc", new LuaInterface.LuaCSFunction(get_costc), new LuaInterface.LuaCSFunction(set_costc)),
		new LuaField("exp", new LuaInterface.LuaCSFunction(get_exp), new LuaInterface.LuaCSFunction(set_exp)),
		new LuaField("damtype", new LuaInterface.LuaCSFunction(get_damtype), new LuaInterface.LuaCSFunction(set_damtype)),
		new LuaField("femaleModelScale", new LuaInterface.LuaCSFunction(get_femaleModelScale), new LuaInterface.LuaCSFunction(set_femaleModelScale)),
		new LuaField("extrascore", new LuaInterface.LuaCSFunction(get_extrascore), new LuaInterface.LuaCSFunction(set_extrascore)),
		new LuaField("deequipid", new LuaInterface.LuaCSFunction(get_deequipid), new LuaInterface.LuaCSFunction(set_deequipid)),
		new LuaField("deequipnum", new LuaInterface.LuaCSFunction(get_deequipnum), new LuaInterface.LuaCSFunction(set_deequipnum)),
		new LuaField("rateDis", new LuaInterface.LuaCSFunction(get_rateDis), null),
		new LuaField("discountWeight", new LuaInterface.LuaCSFunction(get_discountWeight), null),
		new LuaField("sysinfo", new LuaInterface.LuaCSFunction(get_sysinfo), new LuaInterface.LuaCSFunction(set_sysinfo)),
		new LuaField("iconColor", new LuaInterface.LuaCSFunction(get_iconColor), new LuaInterface.LuaCSFunction(set_iconColor)),
		new LuaField("deequipid1", new LuaInterface.LuaCSFunction(get_deequipid1), new LuaInterface.LuaCSFunction(set_deequipid1)),
		new LuaField("deequipnum1", new LuaInterface.LuaCSFunction(get_deequipnum1), new LuaInterface.LuaCSFunction(set_deequipnum1)),
	};

	/// <summary>
	/// Native Lua calls this method through a function pointer. The attribute and the static
	/// modifier let the delegate be marshalled as a native callback when the runtime compiles ahead
	/// of time, so every callback here keeps both.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateResItem(System.IntPtr L)
	{
		// This counts the arguments passed to New.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted, and the new item has whatever defaults
		// ResItem's parameterless constructor gives it.
		if (count == 0)
		{
			zenrelin.ResItem obj = new zenrelin.ResItem();
			// PushObject hands the new item to Lua and leaves it as the one result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Scripts must call ResItem.New() with a dot. A colon call passes the class table as
			// an argument, so count becomes 1 and this error is raised. luaL_error raises a Lua
			// error and does not return normally; the return only satisfies the int signature.
			return LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: ResItem.New");
		}
	}
	
	/// <summary>
	/// GetClassType never looks at its arguments, so unlike New it works whether a script calls it
	/// with a dot or a colon.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// This pushes the System.Type of ResItem, not an instance, for scripts that need the type
		// object.
		LuaScriptMgr.Push(L, typeof(zenrelin.ResItem));
		return 1;
	}

	/// <summary>
	/// Register must run once against the state before any script names zenrelin.ResItem, because
	/// until then these callbacks cannot be reached through this registration. The static
	/// initializers for regs and fields have already run when this static method executes, so both
	/// arrays are complete at that point.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// The class is registered under the Lua name "zenrelin.ResItem" with "System.Object"
		// as its base. Both regs and fields are handed over here, so an entry missing from either
		// array is never visible to scripts.
		LuaScriptMgr.RegisterLib(L, "zenrelin.ResItem", typeof(zenrelin.ResItem), regs, fields, "System.Object");
	}


	/// <summary>
	/// ID is the first entry in fields, and it uses the same error texts as set_ID, so a message
	/// such as "unknown member name ID" does not by itself tell a read from a write.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ID(System.IntPtr L)
	{
		// Getters run on field reads (item.ID). Slot 1 holds the receiver, and every getter and
		// setter below starts with this same check.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			// GetLuaObject gives null when slot 1 is not a live C# object. The Lua type of that
			// slot then decides which message the script sees.
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			// A table in slot 1 gets the "unknown member" message. Anything else, including nil,
			// gets the "nil value" message.
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}
		// The cast assumes slot 1 holds a ResItem. Any other object type throws
		// InvalidCastException here instead of raising a Lua error.
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// The Push overload is chosen at compile time from the declared type of obj.ID. If that
		// field's type changes in ResItem, a different Push overload runs here without any edit to
		// this line.
		LuaScriptMgr.Push(L, obj.ID);
		// This returns 1 because exactly one value, the field, was pushed.
		return 1;
	}
	
	/// <summary>
	/// After a script writes 7.9 through set_value, this returns 7, because the setter truncates
	/// before it stores the value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_value(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.value);
		return 1;
	}
	
	/// <summary>
	/// The object pushed is whatever obj.CopyId holds when the read happens. This wrapper never
	/// writes the field, so any change must come from C# code.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CopyId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name CopyId");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index CopyId on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// PushObject hands Lua the object held in the field rather than a plain Lua value. With no
		// setter registered, scripts can read CopyId but cannot assign a new one.
		LuaScriptMgr.PushObject(L, obj.CopyId);
		return 1;
	}
	
	/// <summary>
	/// A beginCost of 150.75 written through set_beginCost reads back here as 150.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_beginCost(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name beginCost");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index beginCost on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.beginCost);
		return 1;
	}
	
	/// <summary>
	/// name is one of the six string fields. This method applies no trimming or formatting, so Push
	/// returns the string that set_name last stored from slot 3, or whatever C# code has assigned
	/// since.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}
	
	/// <summary>
	/// The Lua key is the plain string "type", so item.type reaches this getter. It has no link to
	/// Lua's global type function, which scripts still call as type(x).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name type");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.type);
		return 1;
	}
	
	/// <summary>
	/// attr is one of the seven fields whose getter uses PushObject. It is the only one of them
	/// that sits among the numeric stat entries near the top of fields.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attr(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name attr");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index attr on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// This is read-only from Lua, like CopyId, and is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.attr);
		return 1;
	}
	
	/// <summary>
	/// This reads the stored price as it stands. After item.price = 19.99 from Lua it returns 19,
	/// because set_price dropped the fraction before storing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_price(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name price");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index price on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.price);
		return 1;
	}
	
	/// <summary>
	/// describe is written by set_describe through GetString, so the text read here is what that
	/// call produced from slot 3, unless C# code has stored something since.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_describe(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name describe");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index describe on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.describe);
		return 1;
	}
	
	/// <summary>
	/// icon and icon1 are separate fields with separate getters. Reading one never touches the
	/// other, so a script must update both if it wants them to match.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_icon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name icon");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.icon);
		return 1;
	}
	
	/// <summary>
	/// This pairs by name with maxHPMul, but it pushes only the base field and does no combining.
	/// Any effective value built from the two must be computed by the caller.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_maxHP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name maxHP");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index maxHP on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.maxHP);
		return 1;
	}
	
	/// <summary>
	/// Like the other stat getters, this one reports only the stored number. A script that wrote
	/// attack = -12.6 reads back -12, because the setter truncates toward zero.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attack(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name attack");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index attack on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.attack);
		return 1;
	}
	
	/// <summary>
	/// Neither this getter nor set_defense clamps the value, so a negative defense written from Lua
	/// is stored and read back here, changed only by truncation.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_defense(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name defense");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index defense on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.defense);
		return 1;
	}
	
	/// <summary>
	/// magicDefense and magicDefMul each have their own getter. This one pushes only the base field
	/// and applies no multiplier.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_magicDefense(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name magicDefense");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index magicDefense on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.magicDefense);
		return 1;
	}
	
	/// <summary>
	/// hit written as 95.5 from a script comes back here as 95.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name hit");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index hit on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.hit);
		return 1;
	}
	
	/// <summary>
	/// This wrapper enforces no upper or lower bound on dodge. A value of 250 or -5 set from Lua is
	/// returned as written.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_dodge(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name dodge");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index dodge on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.dodge);
		return 1;
	}
	
	/// <summary>
	/// A script that runs item.crit = item.crit + 0.9 starting from 10 reads 10 again here, because
	/// set_crit truncates the sum 10.9 before storing it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_crit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name crit");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index crit on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.crit);
		return 1;
	}
	
	/// <summary>
	/// angerMul is the one multiplier in fields with no matching base stat, so scripts read it on
	/// its own.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_angerMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name angerMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index angerMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.angerMul);
		return 1;
	}
	
	/// <summary>
	/// Values written from a script arrive here as whole numbers, because set_maxHPMul truncates
	/// them. A value stored directly by C# code is pushed as it is.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_maxHPMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name maxHPMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index maxHPMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.maxHPMul);
		return 1;
	}
	
	/// <summary>
	/// A script that stores 2.75 through set_atkMul reads 2 here, so fractional multipliers written
	/// from Lua lose their fraction.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_atkMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name atkMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index atkMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.atkMul);
		return 1;
	}
	
	/// <summary>
	/// Like the other Mul getters, this one pushes only the stored multiplier. Nothing here
	/// multiplies it into another stat.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_magicMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name magicMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index magicMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.magicMul);
		return 1;
	}
	
	/// <summary>
	/// defMul pairs with defense by name, but neither getter reads the other. Each value is set and
	/// read on its own.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_defMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name defMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index defMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.defMul);
		return 1;
	}
	
	/// <summary>
	/// A value of 3 written from Lua stays 3, and 3.9 becomes 3, because the setter truncates
	/// before this getter ever sees the value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_magicDefMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name magicDefMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index magicDefMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.magicDefMul);
		return 1;
	}
	
	/// <summary>
	/// hitMul is read straight from the item with no range check, so zero or a negative number set
	/// by a script comes back unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hitMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name hitMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index hitMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.hitMul);
		return 1;
	}
	
	/// <summary>
	/// After item.dodgeMul = -0.5 from Lua this returns 0, because truncation toward zero turns
	/// -0.5 into 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_dodgeMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name dodgeMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index dodgeMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.dodgeMul);
		return 1;
	}
	
	/// <summary>
	/// critMul and crit are independent entries in fields. Changing one through its setter leaves
	/// the other's getter result as it was.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_critMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name critMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index critMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.critMul);
		return 1;
	}
	
	/// <summary>
	/// Writing parry = 40.2 from Lua reads back here as 40.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_parry(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name parry");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index parry on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.parry);
		return 1;
	}
	
	/// <summary>
	/// parryMul directly follows parry in fields. Like every Mul field it has both a getter and a
	/// setter, and because the setter truncates, 1.2 reads back as 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_parryMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name parryMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index parryMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.parryMul);
		return 1;
	}
	
	/// <summary>
	/// A level set as 30.6 from a script is read back as 30.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_equiplevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name equiplevel");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index equiplevel on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.equiplevel);
		return 1;
	}
	
	/// <summary>
	/// quality is returned as stored. This wrapper does no lookup from the number to any label, so
	/// scripts interpret the value themselves.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_quality(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name quality");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index quality on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.quality);
		return 1;
	}
	
	/// <summary>
	/// score and extrascore are separate fields with their own getters. This one does not add
	/// extrascore, so any total must be computed by the caller.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name score");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index score on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.score);
		return 1;
	}
	
	/// <summary>
	/// salecoin is read independently of price and discount, and no sale value is derived here from
	/// those fields.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_salecoin(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name salecoin");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index salecoin on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.salecoin);
		return 1;
	}
	
	/// <summary>
	/// icon1 is a string field that set_icon1 fills through GetString. This getter returns it
	/// without consulting icon.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_icon1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name icon1");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index icon1 on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.icon1);
		return 1;
	}
	
	/// <summary>
	/// information, describe, esdescrib and sysinfo are distinct entries. Only the first three take
	/// strings on the setter side, because set_sysinfo casts its value to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_information(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name information");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index information on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.information);
		return 1;
	}
	
	/// <summary>
	/// set_color reads slot 3 with GetNumber, not GetString, so color is numeric on both sides.
	/// iconColor is a separate numeric field with its own getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_color(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name color");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index color on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.color);
		return 1;
	}
	
	/// <summary>
	/// A gemlevel of 4.99 written from a script reads back here as 4, because the setter truncates
	/// instead of rounding.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_gemlevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name gemlevel");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index gemlevel on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.gemlevel);
		return 1;
	}
	
	/// <summary>
	/// discount and discountWeight are handled differently. discount has a numeric setter, while
	/// discountWeight is read-only and pushed with PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_discount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name discount");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index discount on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.discount);
		return 1;
	}
	
	/// <summary>
	/// pos is pushed as stored. Because the setter truncates, a position of 2.5 written from Lua
	/// reads back as 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_pos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name pos");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index pos on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.pos);
		return 1;
	}
	
	/// <summary>
	/// The Lua key is the plain string "set". It works as an ordinary field name in item.set
	/// because set is not a Lua keyword.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_set(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name set");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index set on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.set);
		return 1;
	}
	
	/// <summary>
	/// esdescrib is a string field distinct from describe. Each has its own getter and setter, and
	/// neither copies into the other.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_esdescrib(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name esdescrib");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index esdescrib on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.esdescrib);
		return 1;
	}
	
	/// <summary>
	/// A star count of 5 written from Lua reads back as 5, and 5.8 also reads back as 5 because
	/// set_star truncates.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_star(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name star");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index star on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.star);
		return 1;
	}
	
	/// <summary>
	/// getequip is a numeric field with a setter. equip, which follows it in fields, is read-only
	/// and pushed with PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_getequip(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name getequip");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index getequip on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.getequip);
		return 1;
	}
	
	/// <summary>
	/// equip, buff and model sit next to each other in fields, and each is paired with a null
	/// setter. Their getters differ from the numeric ones only in the push call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_equip(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name equip");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index equip on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// This is read-only from Lua and is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.equip);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_buff(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name buff");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index buff on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// This is read-only from Lua and is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.buff);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_model(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name model");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index model on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// This is read-only from Lua and is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.model);
		return 1;
	}
	
	/// <summary>
	/// costc is the one field whose setter keeps fractions. A script that writes 2.5 reads 2.5 back
	/// here, whereas the same write to price reads back as 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_costc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name costc");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index costc on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.costc);
		return 1;
	}
	
	/// <summary>
	/// exp is stored through an int cast, so experience written as 1234.9 from a script reads back
	/// as 1234.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_exp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name exp");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index exp on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.exp);
		return 1;
	}
	
	/// <summary>
	/// damtype is pushed as a plain number. Any meaning of that number is left to the caller, and
	/// no lookup happens here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_damtype(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name damtype");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index damtype on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.damtype);
		return 1;
	}
	
	/// <summary>
	/// A script that writes 1.5 through set_femaleModelScale reads back 1 here. Among all the
	/// setters in this class, only costc keeps a fractional part.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_femaleModelScale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name femaleModelScale");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index femaleModelScale on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.femaleModelScale);
		return 1;
	}
	
	/// <summary>
	/// A script that adds 0.5 to extrascore each time sees no change here, because set_extrascore
	/// truncates 10.5 back to 10.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_extrascore(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name extrascore");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index extrascore on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.extrascore);
		return 1;
	}
	
	/// <summary>
	/// deequipid and deequipnum form one pair, and deequipid1 and deequipnum1 form a second. Each
	/// of the four has its own getter and setter, and none of them reads another.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_deequipid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name deequipid");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index deequipid on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.deequipid);
		return 1;
	}
	
	/// <summary>
	/// A count of 3.7 written from Lua reads back as 3 here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_deequipnum(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name deequipnum");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index deequipnum on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.deequipnum);
		return 1;
	}
	
	/// <summary>
	/// rateDis and discountWeight are the last two read-only entries in fields. This wrapper offers
	/// scripts no way to assign either of them.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_rateDis(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name rateDis");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index rateDis on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// This is read-only from Lua and is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.rateDis);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_discountWeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name discountWeight");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index discountWeight on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// This is read-only from Lua and is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.discountWeight);
		return 1;
	}
	
	/// <summary>
	/// set_sysinfo writes sysinfo through an int cast, so after item.sysinfo = 8.2 from Lua this
	/// returns 8.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_sysinfo(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name sysinfo");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index sysinfo on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.sysinfo);
		return 1;
	}
	
	/// <summary>
	/// iconColor is separate from color. Both are numeric and are truncated on write, so 2.9 stored
	/// into either one reads back as 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_iconColor(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name iconColor");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index iconColor on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.iconColor);
		return 1;
	}
	
	/// <summary>
	/// This reads deequipid1 only and shares nothing with deequipid, so updating the first pair
	/// leaves this value unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_deequipid1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name deequipid1");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index deequipid1 on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.deequipid1);
		return 1;
	}
	
	/// <summary>
	/// This is the last getter in fields. A value of 0.99 written through set_deequipnum1 reads
	/// back here as 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_deequipnum1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name deequipnum1");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index deequipnum1 on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		LuaScriptMgr.Push(L, obj.deequipnum1);
		return 1;
	}
	
	/// <summary>
	/// set_ID is the first of 51 setters. Each of them runs the same receiver check as the getters
	/// before it touches slot 3, so a bad receiver is reported before the new value is read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				// set_ID uses the same text as get_ID, so the "attempt to index" wording appears
				// for writes as well as for reads.
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// Setters run on assignment (item.ID = v). By then slot 1 holds the item, slot 2 the field
		// name and slot 3 the new value, so the value is always read from slot 3. The Lua number
		// is a double and the cast truncates toward zero: 3.7 is stored as 3 and -3.7 as -3. Under
		// C#'s default unchecked conversion, a number outside the int range gives an unspecified
		// int.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		// This returns 0 because an assignment leaves no result on the stack.
		return 0;
	}
	
	/// <summary>
	/// item.value = 42 stores 42. item.value = 42.9 also stores 42, and -42.9 stores -42.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_value(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.value = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// A beginCost of 99.99 from a script becomes 99 here. A script that wants rounding must round
	/// before assigning; for example, math.floor(x + 0.5) turns 99.99 into 100.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_beginCost(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name beginCost");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index beginCost on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.beginCost = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// Assigning item.name replaces the whole string, and this setter applies no length or content
	/// check of its own to slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// String fields use GetString on slot 3 instead of GetNumber. The same applies to
		// describe, icon, icon1, information and esdescrib.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	/// <summary>
	/// A script assigning type = 2.5 stores 2. This setter and get_type share the key "type" in
	/// fields.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name type");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// price = 0.5 is stored as 0, so small fractional prices set from Lua become zero.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_price(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name price");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index price on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.price = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// describe is replaced as a whole by the string from slot 3. Nothing is merged with the
	/// previous text.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_describe(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name describe");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index describe on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.describe = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	/// <summary>
	/// The new icon string is stored at once, and nothing here checks it. Writing icon does not
	/// change what get_icon1 returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_icon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name icon");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	/// <summary>
	/// maxHP = 250.6 stores 250. This setter does not change maxHPMul or any other stat.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxHP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name maxHP");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index maxHP on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.maxHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// A script doing item.attack = item.attack * 1.5 on an attack of 15 stores 22, because 22.5 is
	/// truncated.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attack(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name attack");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index attack on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.attack = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// defense = -0.7 stores 0, because truncation toward zero moves negative fractions up to zero.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_defense(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name defense");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index defense on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.defense = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// magicDefense = 64.99 stores 64. The value crosses into C# only through the int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_magicDefense(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name magicDefense");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index magicDefense on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.magicDefense = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// Repeating hit = hit + 0.4 from Lua never changes the stored value of 80, because 80.4
	/// truncates back to 80 on every write.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name hit");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index hit on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.hit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// A script assigning item.dodge = 12.999 ends up with 12 stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dodge(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name dodge");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index dodge on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.dodge = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// crit = 7.5 stores 7.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_crit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name crit");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index crit on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.crit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// angerMul = 2 stores 2 exactly; only the fractional part of a value is lost.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_angerMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name angerMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index angerMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// The multiplier setters truncate like the stat setters: 1.5 is stored as 1 and 0.5 as 0.
		obj.angerMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// maxHPMul = 1.99 stores 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxHPMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name maxHPMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index maxHPMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.maxHPMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// A script halving an atkMul of 3 stores 1, because 1.5 truncates.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_atkMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name atkMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index atkMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.atkMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// magicMul = 0.75 stores 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_magicMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name magicMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index magicMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.magicMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// defMul = -1.5 stores -1, because truncation goes toward zero rather than down.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_defMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name defMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index defMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.defMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// magicDefMul = 4 stores 4 unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_magicDefMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name magicDefMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index magicDefMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.magicDefMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// hitMul = 1.01 stores 1, and the extra hundredth is dropped.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hitMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name hitMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index hitMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.hitMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// dodgeMul = 2.2 stores 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dodgeMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name dodgeMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index dodgeMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.dodgeMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// critMul = 1.5 stores 1, the same truncation that the other Mul setters apply.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_critMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name critMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index critMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.critMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// parry = 33.3 stores 33.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_parry(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name parry");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index parry on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.parry = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// parryMul = 0.9 stores 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_parryMul(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name parryMul");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index parryMul on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.parryMul = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// equiplevel = 60 stores 60, and 59.99 stores 59.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_equiplevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name equiplevel");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index equiplevel on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.equiplevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// quality = 3.5 stores 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_quality(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name quality");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index quality on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// score = 1500.5 stores 1500, and extrascore is left untouched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name score");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index score on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// salecoin = 12.9 stores 12. price is neither read nor changed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_salecoin(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name salecoin");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index salecoin on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.salecoin = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// icon1 takes the slot 3 string through GetString, the same way set_icon does, and the two
	/// fields stay independent.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_icon1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name icon1");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index icon1 on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.icon1 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	/// <summary>
	/// information is replaced by the string in slot 3. Like the other text setters, it applies no
	/// numeric conversion.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_information(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name information");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index information on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.information = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	/// <summary>
	/// color = 6.4 stores 6. iconColor is a separate field with its own setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_color(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name color");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index color on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.color = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// gemlevel = 9.9 stores 9.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_gemlevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name gemlevel");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index gemlevel on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.gemlevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// discount = 85.5 stores 85. discountWeight cannot be set from Lua through this wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_discount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name discount");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index discount on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.discount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// pos = -1.2 stores -1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_pos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name pos");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index pos on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.pos = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// item.set = 4.4 stores 4.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_set(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name set");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index set on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.set = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// esdescrib takes slot 3 through GetString. describe is a separate field and keeps its own
	/// text.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_esdescrib(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name esdescrib");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index esdescrib on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.esdescrib = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	/// <summary>
	/// star = 3.99 stores 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_star(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name star");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index star on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// getequip = 1.5 stores 1. This field is independent of equip, which has no setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_getequip(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name getequip");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index getequip on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.getequip = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_costc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name costc");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index costc on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// This is the only setter that stores a float. Converting the Lua double keeps about seven
		// significant digits, so 16777217 is stored as 16777216 and 0.1 comes back slightly off
		// when read again.
		obj.costc = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// exp = 999.99 stores 999.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_exp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name exp");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index exp on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.exp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// damtype = 2.8 stores 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_damtype(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name damtype");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index damtype on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.damtype = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_femaleModelScale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name femaleModelScale");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index femaleModelScale on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		// The number is truncated to an int before it is stored, so 1.5 arrives as 1 and 0.9 as 0.
		obj.femaleModelScale = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// extrascore = 10.5 stores 10.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_extrascore(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name extrascore");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index extrascore on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.extrascore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// deequipid = 20001.9 stores 20001, and deequipnum is set separately.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_deequipid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name deequipid");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index deequipid on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.deequipid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// deequipnum = 2.5 stores 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_deequipnum(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name deequipnum");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index deequipnum on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.deequipnum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// sysinfo is numeric on this side, so sysinfo = 8.2 stores 8.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_sysinfo(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name sysinfo");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index sysinfo on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.sysinfo = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// iconColor = 0.5 stores 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_iconColor(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name iconColor");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index iconColor on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.iconColor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// deequipid1 = 7.7 stores 7. The first pair, deequipid and deequipnum, is not touched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_deequipid1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name deequipid1");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index deequipid1 on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.deequipid1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// This is the last setter; deequipnum1 = 1.9 stores 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_deequipnum1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				return LuaInterface.LuaDLL.luaL_error(L, "unknown member name deequipnum1");
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_error(L, "attempt to index deequipnum1 on a nil value");
			}
		}
		zenrelin.ResItem obj = (zenrelin.ResItem)o;
		obj.deequipnum1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
