/*
 * Exposes zenrelin.CardState to Lua scripts through a constructor, a type query and a getter and
 * setter for each data field, all gathered into the static regs and fields tables that Register
 * passes to LuaScriptMgr.RegisterLib. Each field accessor resolves stack slot 1 to a CardState and
 * raises a Lua error naming the field when GetLuaObject yields null. Otherwise it either pushes
 * the field value and returns 1, or stores slot 3 into the field and returns 0. Setters narrow Lua
 * numbers with explicit casts before storing. Three fields, exchangeTo, cardrelation and
 * cardaudio, are read through PushObject and have no setter.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds zenrelin.CardState to Lua through uLua. Every callback here is static and reads
/// its arguments from the Lua stack L. Each one returns how many values it pushed back to Lua.
/// </summary>
public class CardStateWrap
{
    /// <summary>
    /// Backs CardState.New in Lua. lua_gettop gives the number of arguments on the stack, and only
    /// a call with none builds an object. zenrelin.CardState.New() yields a new instance. New(5)
    /// makes count 1 and falls through to the error, and so does a colon call
    /// zenrelin.CardState:New(), which passes the class table as an implicit first argument.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateCardState(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            // Built with the parameterless constructor, so scripts fill its fields afterwards
            // through the setters listed in fields.
            zenrelin.CardState obj = new zenrelin.CardState();
            // Exactly one value, the wrapped instance, is left for Lua, matching the return of 1.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error and does not return normally; writing it as a return
            // keeps the int result the LuaCSFunction signature requires.
            return LuaDLL.luaL_error(L, "invalid arguments to method: CardState.New");
        }
    }

    /// <summary>
    /// Lets a script obtain the System.Type of CardState. It never reads the stack, so any
    /// arguments given are ignored rather than rejected, unlike New.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(zenrelin.CardState));
        return 1;
    }

    /// <summary>
    /// Must run on a state before any script uses CardState. It exposes the regs methods and the
    /// fields accessors under the name zenrelin.CardState, with System.Object as the base.
    /// Both tables are static initializers, so they are already filled when this runs.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Field names seen by Lua come from the strings in fields, not from the C# member names,
        // so exposing another CardState member means writing its callbacks and adding a LuaField
        // entry.
        LuaScriptMgr.RegisterLib(L, "zenrelin.CardState", typeof(zenrelin.CardState), regs, fields, "System.Object");
    }

    /// <summary>
    /// Reads ID from the object in slot 1 and pushes it as the single result. Every getter and
    /// setter below repeats this resolve, check and act pattern with the field name written into
    /// its error strings, so renaming or adding a field means editing those strings as well as the
    /// member access.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        // The cast is unconditional. A null o stays null and is handled below, but a non-null
        // object of another type throws InvalidCastException in C# before any of the Lua error
        // messages is produced.
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            // The Lua type of slot 1 picks the message. A table there gives the unknown-member
            // message, and any other type, nil included, gives the nil-index message; both name
            // the field, here ID.
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name ID");
            else
                return LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
        }

        // The Push overload is chosen at compile time from the declared type of ID, so changing
        // that type in CardState changes how the value reaches Lua.
        LuaScriptMgr.Push(L, obj.ID);
        return 1;
    }

    /// <summary>
    /// Same resolve-and-check steps as get_ID; only the pushed member and the two error strings
    /// differ.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name name");
            else
                return LuaDLL.luaL_error(L, "attempt to index name on a nil value");
        }

        LuaScriptMgr.Push(L, obj.name);
        return 1;
    }

    /// <summary>
    /// Pushes describ unchanged; any conversion depends on the Push overload selected by the
    /// field's declared type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_describ(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name describ");
            else
                return LuaDLL.luaL_error(L, "attempt to index describ on a nil value");
        }

        LuaScriptMgr.Push(L, obj.describ);
        return 1;
    }

    /// <summary>
    /// Pairs with set_cardType, which stores an int cast of whatever number the script assigns.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cardType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name cardType");
            else
                return LuaDLL.luaL_error(L, "attempt to index cardType on a nil value");
        }

        LuaScriptMgr.Push(L, obj.cardType);
        return 1;
    }

    /// <summary>
    /// icon is pushed as stored; set_icon fills it from GetString on slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_icon(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name icon");
            else
                return LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
        }

        LuaScriptMgr.Push(L, obj.icon);
        return 1;
    }

    /// <summary>
    /// initStarLevel round-trips through set_initStarLevel's int cast, so assigning 4.7 from Lua
    /// and reading it back here gives 4.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_initStarLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name initStarLevel");
            else
                return LuaDLL.luaL_error(L, "attempt to index initStarLevel on a nil value");
        }

        LuaScriptMgr.Push(L, obj.initStarLevel);
        return 1;
    }

    /// <summary>
    /// As with initStarLevel, a value assigned through set_initAdvLevel comes back here without its
    /// fractional part, since the setter casts to int before storing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_initAdvLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name initAdvLevel");
            else
                return LuaDLL.luaL_error(L, "attempt to index initAdvLevel on a nil value");
        }

        LuaScriptMgr.Push(L, obj.initAdvLevel);
        return 1;
    }

    /// <summary>
    /// Pushes monsterID; a Lua assignment of -1.5 comes back as -1 because the setter's int cast
    /// truncates toward zero.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_monsterID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name monsterID");
            else
                return LuaDLL.luaL_error(L, "attempt to index monsterID on a nil value");
        }

        LuaScriptMgr.Push(L, obj.monsterID);
        return 1;
    }

    /// <summary>
    /// Pushes skillID as the single return value; no range check is made on what was stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_skillID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name skillID");
            else
                return LuaDLL.luaL_error(L, "attempt to index skillID on a nil value");
        }

        LuaScriptMgr.Push(L, obj.skillID);
        return 1;
    }

    /// <summary>
    /// Pushes country; the check on slot 1 runs before obj is touched, so a null receiver never
    /// reaches the field access.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_country(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name country");
            else
                return LuaDLL.luaL_error(L, "attempt to index country on a nil value");
        }

        LuaScriptMgr.Push(L, obj.country);
        return 1;
    }

    /// <summary>
    /// exchangeTo is pushed with PushObject rather than a typed Push, and its LuaField entry has a
    /// null setter, so no callback here handles a script assignment to it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_exchangeTo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name exchangeTo");
            else
                return LuaDLL.luaL_error(L, "attempt to index exchangeTo on a nil value");
        }

        LuaScriptMgr.PushObject(L, obj.exchangeTo);
        return 1;
    }

    /// <summary>
    /// Pushes itermid; Lua code reaches it under the same spelling, as given in fields.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_itermid(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name itermid");
            else
                return LuaDLL.luaL_error(L, "attempt to index itermid on a nil value");
        }

        LuaScriptMgr.Push(L, obj.itermid);
        return 1;
    }

    /// <summary>
    /// Pushes itermnum as stored; set_itermnum truncates incoming numbers to int before they land
    /// here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_itermnum(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name itermnum");
            else
                return LuaDLL.luaL_error(L, "attempt to index itermnum on a nil value");
        }

        LuaScriptMgr.Push(L, obj.itermnum);
        return 1;
    }

    /// <summary>
    /// modlesize is the only field whose setter narrows to float, so a value read here carries
    /// float precision: assigning 0.1 from Lua returns the nearest float, about 0.100000001.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_modlesize(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name modlesize");
            else
                return LuaDLL.luaL_error(L, "attempt to index modlesize on a nil value");
        }

        LuaScriptMgr.Push(L, obj.modlesize);
        return 1;
    }

    /// <summary>
    /// As with exchangeTo, cardrelation goes through PushObject and has a null setter in fields.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cardrelation(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name cardrelation");
            else
                return LuaDLL.luaL_error(L, "attempt to index cardrelation on a nil value");
        }

        LuaScriptMgr.PushObject(L, obj.cardrelation);
        return 1;
    }

    /// <summary>
    /// Pushes sex as stored; the paired setter applies the same int truncation as the other numeric
    /// fields.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_sex(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name sex");
            else
                return LuaDLL.luaL_error(L, "attempt to index sex on a nil value");
        }

        LuaScriptMgr.Push(L, obj.sex);
        return 1;
    }

    /// <summary>
    /// cardaudio is the third member pushed with PushObject and registered without a setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cardaudio(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name cardaudio");
            else
                return LuaDLL.luaL_error(L, "attempt to index cardaudio on a nil value");
        }

        LuaScriptMgr.PushObject(L, obj.cardaudio);
        return 1;
    }

    /// <summary>
    /// Pushes quality; no clamping is applied here or in set_quality.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_quality(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name quality");
            else
                return LuaDLL.luaL_error(L, "attempt to index quality on a nil value");
        }

        LuaScriptMgr.Push(L, obj.quality);
        return 1;
    }

    /// <summary>
    /// Last getter in fields order; pushes robID as the single result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_robID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name robID");
            else
                return LuaDLL.luaL_error(L, "attempt to index robID on a nil value");
        }

        LuaScriptMgr.Push(L, obj.robID);
        return 1;
    }

    /// <summary>
    /// Stores slot 3 into ID. Slot 1 holds the target object and slot 2 is never read, so the field
    /// written is fixed by this callback's pairing in fields, not by any key on the stack. Returns
    /// 0 because nothing is pushed back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name ID");
            else
                return LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
        }

        // GetNumber yields a double and the cast truncates toward zero: 7.9 stores 7 and -7.9
        // stores -7. A number outside the int range gives an unspecified result under C#'s default
        // unchecked conversion.
        obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name name");
            else
                return LuaDLL.luaL_error(L, "attempt to index name on a nil value");
        }

        // Strings are taken from slot 3 through GetString with no length or content checks here.
        obj.name = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_describ(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name describ");
            else
                return LuaDLL.luaL_error(L, "attempt to index describ on a nil value");
        }

        // describ is written the same way as name, straight from GetString.
        obj.describ = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_cardType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name cardType");
            else
                return LuaDLL.luaL_error(L, "attempt to index cardType on a nil value");
        }

        // cardType gets the same truncating int cast as ID, so 2.5 stores 2.
        obj.cardType = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_icon(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name icon");
            else
                return LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
        }

        // icon is stored as the string read from slot 3; no conversion is applied here.
        obj.icon = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_initStarLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name initStarLevel");
            else
                return LuaDLL.luaL_error(L, "attempt to index initStarLevel on a nil value");
        }

        // initStarLevel is truncated to int before storing; 5.99 becomes 5, not 6.
        obj.initStarLevel = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_initAdvLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name initAdvLevel");
            else
                return LuaDLL.luaL_error(L, "attempt to index initAdvLevel on a nil value");
        }

        // initAdvLevel uses the same truncating cast, so 1.5 stores 1.
        obj.initAdvLevel = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_monsterID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name monsterID");
            else
                return LuaDLL.luaL_error(L, "attempt to index monsterID on a nil value");
        }

        // monsterID is truncated toward zero, so -0.5 stores 0.
        obj.monsterID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_skillID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name skillID");
            else
                return LuaDLL.luaL_error(L, "attempt to index skillID on a nil value");
        }

        // skillID accepts any number after truncation; 12.0 and 12.9 both store 12.
        obj.skillID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_country(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name country");
            else
                return LuaDLL.luaL_error(L, "attempt to index country on a nil value");
        }

        // country is cast to int like the other numeric setters.
        obj.country = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_itermid(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name itermid");
            else
                return LuaDLL.luaL_error(L, "attempt to index itermid on a nil value");
        }

        // itermid stores the truncated number.
        obj.itermid = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_itermnum(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name itermnum");
            else
                return LuaDLL.luaL_error(L, "attempt to index itermnum on a nil value");
        }

        // itermnum stores the truncated number; 3.2 becomes 3.
        obj.itermnum = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_modlesize(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name modlesize");
            else
                return LuaDLL.luaL_error(L, "attempt to index modlesize on a nil value");
        }

        // Unlike the other numeric setters this one narrows to float and keeps fractions: 1.25
        // stores exactly 1.25, while 0.1 stores the nearest float value.
        obj.modlesize = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_sex(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name sex");
            else
                return LuaDLL.luaL_error(L, "attempt to index sex on a nil value");
        }

        // sex is truncated to int like the other numeric fields.
        obj.sex = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_quality(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name quality");
            else
                return LuaDLL.luaL_error(L, "attempt to index quality on a nil value");
        }

        // quality is stored after the same int cast, so 3.7 stores 3.
        obj.quality = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_robID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        zenrelin.CardState obj = (zenrelin.CardState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name robID");
            else
                return LuaDLL.luaL_error(L, "attempt to index robID on a nil value");
        }

        // robID is stored after the int cast, and the setter returns 0 since it pushes no result.
        obj.robID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Class-level functions, called on zenrelin.CardState rather than on an instance: New maps to
    /// _CreateCardState and GetClassType to GetClassType. This table is public, while fields is
    /// private and read only by Register in this class.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("New", _CreateCardState),
        new LuaMethod("GetClassType", GetClassType),
    };

    /// <summary>
    /// Each entry binds a Lua field name to its getter and setter; the string is what scripts
    /// write, so it must match the member the two callbacks touch. There are 19 entries, and the
    /// three with a null setter, exchangeTo, cardrelation and cardaudio, are exactly the ones whose
    /// getters use PushObject.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("ID", get_ID, set_ID),
        new LuaField("name", get_name, set_name),
        new LuaField("describ", get_describ, set_describ),
        new LuaField("cardType", get_cardType, set_cardType),
        new LuaField("icon", get_icon, set_icon),
        new LuaField("initStarLevel", get_initStarLevel, set_initStarLevel),
        new LuaField("initAdvLevel", get_initAdvLevel, set_initAdvLevel),
        new LuaField("monsterID", get_monsterID, set_monsterID),
        new LuaField("skillID", get_skillID, set_skillID),
        new LuaField("country", get_country, set_country),
        new LuaField("exchangeTo", get_exchangeTo, null),
        new LuaField("itermid", get_itermid, set_itermid),
        new LuaField("itermnum", get_itermnum, set_itermnum),
        new LuaField("modlesize", get_modlesize, set_modlesize),
        new LuaField("cardrelation", get_cardrelation, null),
        new LuaField("sex", get_sex, set_sex),
        new LuaField("cardaudio", get_cardaudio, null),
        new LuaField("quality", get_quality, set_quality),
        new LuaField("robID", get_robID, set_robID),
    };
}
