/*
 * Makes the tortador.CSPackageBody type usable from Lua scripts through the LuaInterface bridge:
 * Register installs it as a library under its full name, _CreateCSPackageBody builds an instance
 * for a zero-argument New call, and each get_ method reads one member of an instance for Lua. Each
 * callback follows the Lua C-function convention: it reads its arguments from the Lua stack L,
 * pushes its results onto that stack and returns how many it pushed. Every getter has the same
 * shape. It fetches the object at stack index 1, raises a Lua error with a member-specific message
 * when no object is found there, and otherwise casts it and pushes the member. Five getters, for
 * the weapon and equip members, push nil in place of a member value.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap{
    /// <summary>
    /// The MonoPInvokeCallback attribute, typed to LuaCSFunction, lets native Lua call this static
    /// method as a C function. Each callback in the class carries it, and a new one needs it too.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateCSPackageBody(IntPtr L) {
        // lua_gettop returns how many values sit on the stack, which for a freshly called C
        // function is the number of arguments. For example, a script calling CSPackageBody.New()
        // gives a count of 0 and gets an object, while New(5) gives a count of 1 and lands in the
        // error branch.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            // The constructor takes no arguments, so zero is the only count this method accepts.
            tortador.CSPackageBody obj = new tortador.CSPackageBody();
            // PushObject wraps the new managed object as a Lua value so the script receives a
            // usable CSPackageBody reference.
            LuaScriptMgr.PushObject(L, obj);
            // Returning 1 tells Lua that exactly one value on the stack, the pushed object, is the
            // call's result.
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error that carries this text. Scripts see it as a failed New
            // call, not as a returned value.
            LuaDLL.luaL_error(L, "invalid arguments to method: CSPackageBody.New");
        }

        // Zero results are reported for the error branch, because nothing was pushed there.
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        // This pushes the System.Type of CSPackageBody, not an instance, so Lua code can pass the
        // type itself to calls that take a Type.
        LuaScriptMgr.Push(L, typeof(tortador.CSPackageBody));
        // There is one result: the Type value pushed just above.
        return 1;
    }

    /// <summary>
    /// Register must run against a live Lua state before any script uses tortador.CSPackageBody. Until
    /// then the name resolves to nothing on the Lua side.
    /// </summary>
    public static void Register(IntPtr L) {
        // The type is registered under its full dotted name with System.Object as the base-type
        // name, and the regs and fields tables supply the Lua-visible functions and members.
        // Renaming the string changes the name scripts must use.
        LuaScriptMgr.RegisterLib(L, "tortador.CSPackageBody", typeof(tortador.CSPackageBody), regs, fields, "System.Object");
    }

    /// <summary>
    /// This getter and every get_ method below share one contract. Lua passes the indexed object at
    /// stack index 1, and the method pushes one value for the member being read.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_newUserReq(IntPtr L) {
        // GetLuaObject resolves stack slot 1 to the managed object it wraps. A null result means
        // the slot holds something that does not map back to a managed object, such as nil or a
        // plain table.
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        // A null object cannot be cast and read. This branch turns that case into a Lua-side error
        // instead of reading the member.
        if (o == null)
        {
            // The Lua type of the slot is checked so the two error messages can tell a plain table
            // apart from a nil or other value.
            LuaTypes t = LuaDLL.lua_type(L, 1);

            // A table at index 1 means the script indexed a Lua table that is not a wrapped
            // CSPackageBody. The error therefore reports the member name as unknown.
            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name newUserReq");
            }
            else 
            {
                // For any other type, most often nil from an unset variable, the message mirrors
                // Lua's own wording for indexing nil.
                LuaDLL.luaL_error(L, "attempt to index newUserReq on a nil value");
            }
        }

        // The cast assumes the object at index 1 is a CSPackageBody. If GetLuaObject returned some
        // other managed type, the C# cast throws InvalidCastException instead of raising a Lua
        // error.
        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // PushObject hands Lua the current value of newUserReq as a wrapped object. The read
        // happens on each access, so a script sees later changes made on the C# side.
        LuaScriptMgr.PushObject(L, obj.newUserReq);
        // There is one result, the member value. Index-style reads in Lua expect a single value
        // back.
        return 1;
    }

    /// <summary>
    /// This getter repeats the same pattern for dataeyeinfoReq. Only the member read and the member
    /// name inside the error texts differ.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_dataeyeinfoReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                // Each getter embeds its own member name in its messages. When a member is
                // renamed, both strings need updating to match the pushed field.
                LuaDLL.luaL_error(L, "unknown member name dataeyeinfoReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index dataeyeinfoReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // The member value is pushed as it currently stands on the object found at stack index 1.
        LuaScriptMgr.PushObject(L, obj.dataeyeinfoReq);
        return 1;
    }

    /// <summary>
    /// This is the same access pattern for ConnectServerReq. The error branches and the
    /// single-result return work as in get_newUserReq.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ConnectServerReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ConnectServerReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index ConnectServerReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // Reads ConnectServerReq from the cast object and pushes it as the one result.
        LuaScriptMgr.PushObject(L, obj.ConnectServerReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_RouterGetReq(IntPtr L) {
        // Index 1 again holds the receiver. A script writing body.RouterGetReq places body there
        // before this callback runs.
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name RouterGetReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index RouterGetReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // RouterGetReq is read and wrapped by PushObject in the same way as the members above.
        LuaScriptMgr.PushObject(L, obj.RouterGetReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ClientLogReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ClientLogReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index ClientLogReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // ClientLogReq is pushed directly from the object. No copy or conversion happens in this
        // method.
        LuaScriptMgr.PushObject(L, obj.ClientLogReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ClientInfoReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ClientInfoReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index ClientInfoReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // ClientInfoReq is pushed with the same single-value result.
        LuaScriptMgr.PushObject(L, obj.ClientInfoReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_RenameReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name RenameReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index RenameReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // RenameReq is read through the cast CSPackageBody reference resolved at stack index 1.
        LuaScriptMgr.PushObject(L, obj.RenameReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ChangeCodeReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ChangeCodeReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index ChangeCodeReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // ChangeCodeReq is pushed. The return value of 1 matches the single push.
        LuaScriptMgr.PushObject(L, obj.ChangeCodeReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_roleRename(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name roleRename");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index roleRename on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // roleRename is pushed with the same one-result contract as every other getter here.
        LuaScriptMgr.PushObject(L, obj.roleRename);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_bagSellReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name bagSellReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index bagSellReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // bagSellReq is read from the object and pushed.
        LuaScriptMgr.PushObject(L, obj.bagSellReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_bagBatchSellReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name bagBatchSellReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index bagBatchSellReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // bagBatchSellReq is pushed as-is. The object at index 1 was verified only for non-null
        // before the cast.
        LuaScriptMgr.PushObject(L, obj.bagBatchSellReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_bagComposeReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name bagComposeReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index bagComposeReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // bagComposeReq is read from the cast object and pushed.
        LuaScriptMgr.PushObject(L, obj.bagComposeReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_bagSendItemReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name bagSendItemReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index bagSendItemReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // bagSendItemReq is pushed with the same single-result return.
        LuaScriptMgr.PushObject(L, obj.bagSendItemReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_bagGiftUseReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name bagGiftUseReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index bagGiftUseReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // bagGiftUseReq is pushed from the resolved object.
        LuaScriptMgr.PushObject(L, obj.bagGiftUseReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_cardSummon(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name cardSummon");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index cardSummon on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // cardSummon is wrapped and pushed as the one value Lua receives for this member read.
        LuaScriptMgr.PushObject(L, obj.cardSummon);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_cardWear(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name cardWear");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index cardWear on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // cardWear is pushed the same way.
        LuaScriptMgr.PushObject(L, obj.cardWear);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_cardAdv(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name cardAdv");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index cardAdv on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // cardAdv is read from the object at index 1 and pushed.
        LuaScriptMgr.PushObject(L, obj.cardAdv);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_cardStarUp(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name cardStarUp");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index cardStarUp on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // cardStarUp is pushed. The error strings above name the same member so scripts can locate
        // the failing access.
        LuaScriptMgr.PushObject(L, obj.cardStarUp);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_CardChangeTeamMember(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CardChangeTeamMember");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index CardChangeTeamMember on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // CardChangeTeamMember is pushed using the exact member name as written, including its
        // capitalisation.
        LuaScriptMgr.PushObject(L, obj.CardChangeTeamMember);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_gmExecute(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name gmExecute");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index gmExecute on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // gmExecute is pushed from the object like the others.
        LuaScriptMgr.PushObject(L, obj.gmExecute);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_pworldStartReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name pworldStartReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index pworldStartReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // pworldStartReq is read and pushed as the single result.
        LuaScriptMgr.PushObject(L, obj.pworldStartReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_pworldFinishReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name pworldFinishReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index pworldFinishReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // pworldFinishReq is pushed the same way.
        LuaScriptMgr.PushObject(L, obj.pworldFinishReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_pworldGetrewardReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name pworldGetrewardReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index pworldGetrewardReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // pworldGetrewardReq is read from the cast object and pushed.
        LuaScriptMgr.PushObject(L, obj.pworldGetrewardReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_pworldSweepReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name pworldSweepReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index pworldSweepReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // pworldSweepReq is pushed with a result count of 1.
        LuaScriptMgr.PushObject(L, obj.pworldSweepReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_pworldPauseReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name pworldPauseReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index pworldPauseReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // pworldPauseReq is pushed from the resolved receiver.
        LuaScriptMgr.PushObject(L, obj.pworldPauseReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_pworldQuitReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name pworldQuitReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index pworldQuitReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // pworldQuitReq is pushed the same way.
        LuaScriptMgr.PushObject(L, obj.pworldQuitReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_pworldBuySweeptimesReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name pworldBuySweeptimesReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index pworldBuySweeptimesReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // pworldBuySweeptimesReq is pushed as the one returned value.
        LuaScriptMgr.PushObject(L, obj.pworldBuySweeptimesReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_LevUpSkillRep(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name LevUpSkillRep");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index LevUpSkillRep on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // LevUpSkillRep is read and pushed like the request members above.
        LuaScriptMgr.PushObject(L, obj.LevUpSkillRep);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_AdvSkillRep(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name AdvSkillRep");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index AdvSkillRep on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // AdvSkillRep is pushed from the cast object.
        LuaScriptMgr.PushObject(L, obj.AdvSkillRep);
        return 1;
    }

    /// <summary>
    /// This getter keeps the same null and table checks as the others, so indexing weaponStrengthen
    /// on nil or on a plain table still raises the matching error.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_weaponStrengthen(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name weaponStrengthen");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index weaponStrengthen on a nil value");
            }
        }

        // The cast still runs here, so a non-CSPackageBody managed object at index 1 throws even
        // though no member is read afterward.
        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // Lua receives nil for weaponStrengthen no matter what the object holds. A script testing
        // this member always sees a falsy value.
        LuaDLL.lua_pushnil(L);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_weaponCompose(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name weaponCompose");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index weaponCompose on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // weaponCompose also yields nil after the same checks and cast.
        LuaDLL.lua_pushnil(L);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_weaponSwap(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name weaponSwap");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index weaponSwap on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // weaponSwap yields nil in the same way. One value is still reported, so the script gets
        // nil rather than no result.
        LuaDLL.lua_pushnil(L);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_equipStrengthen(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name equipStrengthen");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index equipStrengthen on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // equipStrengthen yields nil after the receiver checks.
        LuaDLL.lua_pushnil(L);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_weaponActiveReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name weaponActiveReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index weaponActiveReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // weaponActiveReq yields nil. This is the last of the five getters that push nil in place
        // of a field.
        LuaDLL.lua_pushnil(L);
        return 1;
    }

    /// <summary>
    /// The pattern of reading a real member resumes here, with RankShowInfoReq pushed from the
    /// object.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_RankShowInfoReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name RankShowInfoReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index RankShowInfoReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // RankShowInfoReq is wrapped by PushObject and returned as one value.
        LuaScriptMgr.PushObject(L, obj.RankShowInfoReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_RankRoleInfoReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name RankRoleInfoReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index RankRoleInfoReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // RankRoleInfoReq is pushed the same way.
        LuaScriptMgr.PushObject(L, obj.RankRoleInfoReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_arenaOpponentInfoReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name arenaOpponentInfoReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index arenaOpponentInfoReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // arenaOpponentInfoReq is read from the object at stack index 1 and pushed.
        LuaScriptMgr.PushObject(L, obj.arenaOpponentInfoReq);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_arenaStartReq(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name arenaStartReq");
            }
            else 
            {
                LuaDLL.luaL_error(L, "attempt to index arenaStartReq on a nil value");
            }
        }

        tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
        // arenaStartReq is pushed as the final getter's single result. Its error texts above
        // follow the same unknown-member and nil-index wording.
        LuaScriptMgr.PushObject(L, obj.arenaStartReq);
        return 1;
    }
}
