// Stand-in for uLua's LuaBase, LuaFunction and LuaTable (not uLua): C# handles on Lua values kept in the registry.
using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;

namespace LuaInterface
{
    public class LuaBase : IDisposable
    {
        protected IntPtr L;
        protected int m_ref;

        protected LuaBase(IntPtr L, int idx)
        {
            this.L = L;
            LuaDLL.lua_pushvalue(L, idx);
            m_ref = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        public void Push() { LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, m_ref); }

        public void Dispose()
        {
            if (m_ref != 0) LuaDLL.luaL_unref(L, LuaDLL.LUA_REGISTRYINDEX, m_ref);
            m_ref = 0;
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(IntPtr L, int idx) : base(L, idx) { }

        public object[] Call(params object[] args)
        {
            int top = LuaDLL.lua_gettop(L);
            Push();
            if (args == null) args = new object[0];
            foreach (object a in args) LuaScriptMgr.PushVarObject(L, a);
            if (LuaDLL.lua_pcall(L, args.Length, LuaDLL.LUA_MULTRET, 0) != 0)
            {
                string err = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_settop(L, top);
                throw new LuaException(err);
            }
            object[] ret = new object[LuaDLL.lua_gettop(L) - top];
            for (int i = 0; i < ret.Length; i++) ret[i] = LuaScriptMgr.GetVarObject(L, top + 1 + i);
            LuaDLL.lua_settop(L, top);
            return ret;
        }

        // A delegate of type t that calls this function: how a Lua callback reaches C# callers.
        public Delegate ToDelegate(Type t)
        {
            var inv = t.GetMethod("Invoke");
            var ps = inv.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Call(Expression.Constant(this), typeof(LuaFunction).GetMethod("Call"),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            if (inv.ReturnType != typeof(void))
                body = Expression.Call(typeof(LuaFunction).GetMethod("First").MakeGenericMethod(inv.ReturnType), body);
            return Expression.Lambda(t, body, ps).Compile();
        }

        public static T First<T>(object[] r)
        {
            return r.Length > 0 ? (T)LuaScriptMgr.ChangeType(r[0], typeof(T)) : default(T);
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(IntPtr L, int idx) : base(L, idx) { }

        // The table's pairs, as read now.
        public IDictionaryEnumerator GetEnumerator()
        {
            Hashtable h = new Hashtable();
            int top = LuaDLL.lua_gettop(L);
            Push();
            LuaDLL.lua_pushnil(L);
            while (LuaDLL.lua_next(L, top + 1) != 0)
            {
                h[LuaScriptMgr.GetVarObject(L, -2)] = LuaScriptMgr.GetVarObject(L, -1);
                LuaDLL.lua_pop(L, 1);
            }
            LuaDLL.lua_settop(L, top);
            return h.GetEnumerator();
        }
    }
}
