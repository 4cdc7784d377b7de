// Stand-in for uLua's LuaScriptMgr (not uLua): C# objects as Lua userdata, class tables for the *Wrap registrations, calls both ways.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LuaInterface;

public class LuaScriptMgr
{
    // Lua side of the binding: class tables chained by base name, and the gate that turns a
    // failed C# call (first result false) into a Lua error.
    const string BOOT = @"
local reg, info = {}, {}
__reg = reg
debug.getregistry().__objs = setmetatable({}, {__mode = 'v'})
local function chk(ok, ...) if not ok then error((...), 0) end return ... end
function __cswrap(f) return function(...) return chk(f(...)) end end
function __lib(name)
  local t = _G
  for p in string.gmatch(name, '[^%.]+') do
local n = rawget(t, p)
if n == nil then n = {} rawset(t, p, n) end
t = n
  end
  return t
end
function __reglib(name, T, G, S, b)
  reg[name] = T
  info[T] = {g = G, s = S, b = b}
  T.__index = function(o, k)
local c = T
while c do
  local v = rawget(c, k)
  if v ~= nil then return v end
  local i = info[c]
  if i.g[k] then return i.g[k](o, k) end
  c = reg[i.b]
end
  end
  T.__newindex = function(o, k, v)
local c = T
while c do
  local i = info[c]
  if i.s[k] then return i.s[k](o, k, v) end
  c = reg[i.b]
end
if type(o) == 'table' then rawset(o, k, v) else error('field or property ' .. tostring(k) .. ' does not exist', 2) end
  end
  T.__tostring = __tostr
  T.__gc = __gc
  setmetatable(T, {__index = T.__index, __newindex = T.__newindex})
end";

    class ObjComparer : IEqualityComparer<object>
    {
        public new bool Equals(object a, object b) { return a is Enum ? a.Equals(b) : ReferenceEquals(a, b); }
        public int GetHashCode(object o) { return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
    }

    static readonly List<LuaCSFunction> s_funcs = new List<LuaCSFunction>();
    static readonly LuaCSFunction s_gate = Gate;
    static readonly Dictionary<int, object> s_objs = new Dictionary<int, object>();
    static readonly Dictionary<object, int> s_ids = new Dictionary<object, int>(new ObjComparer());
    static readonly Dictionary<Type, string> s_classes = new Dictionary<Type, string>();
    static int s_nextId = 1;

    LuaState lua;
    IntPtr L { get { return lua.L; } }

    public LuaScriptMgr()
    {
        lua = new LuaState();
        DoString(BOOT);
        PushFunction(L, ToStringFunc);
        LuaDLL.lua_setfield(L, LuaDLL.LUA_GLOBALSINDEX, "__tostr");
        PushFunction(L, Collect);
        LuaDLL.lua_setfield(L, LuaDLL.LUA_GLOBALSINDEX, "__gc");
        DoString("__reglib('System.Object', {}, {}, {})");
        // The game's generated LuaBinder (in Game.dll, which this assembly cannot reference) registers every wrap.
        foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type binder = asm.GetType("LuaBinder");
            if (binder != null)
            {
                binder.GetMethod("Bind").Invoke(null, new object[] { L });
                break;
            }
        }
    }

    public object[] DoString(string chunk)
    {
        if (LuaDLL.luaL_loadbuffer(L, chunk, "chunk") != 0)
        {
            string err = LuaDLL.lua_tostring(L, -1);
            LuaDLL.lua_pop(L, 1);
            throw new LuaException(err);
        }
        LuaFunction f = new LuaFunction(L, -1);
        LuaDLL.lua_pop(L, 1);
        try { return f.Call(); } finally { f.Dispose(); }
    }

    // "Table.func" looked up from the globals without metamethods; null when absent.
    public LuaFunction GetLuaFunction(string name)
    {
        int top = LuaDLL.lua_gettop(L);
        LuaDLL.lua_pushvalue(L, LuaDLL.LUA_GLOBALSINDEX);
        foreach (string part in name.Split('.'))
        {
            if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE) { LuaDLL.lua_settop(L, top); return null; }
            LuaDLL.lua_pushstring(L, part);
            LuaDLL.lua_rawget(L, -2);
            LuaDLL.lua_remove(L, -2);
        }
        LuaFunction f = LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TFUNCTION ? new LuaFunction(L, -1) : null;
        LuaDLL.lua_settop(L, top);
        return f;
    }

    public object[] CallLuaFunction(string name, params object[] args)
    {
        LuaFunction f = GetLuaFunction(name);
        if (f == null)
        {
            Console.WriteLine("Lua function " + name + " not exists");
            return new object[0];
        }
        try { return f.Call(args); } finally { f.Dispose(); }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Gate(IntPtr L)
    {
        int n;
        try
        {
            n = s_funcs[(int)LuaDLL.lua_tonumber(L, LuaDLL.lua_upvalueindex(1))](L);
        }
        catch (Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            LuaDLL.lua_settop(L, 0);
            LuaDLL.lua_pushboolean(L, 0);
            LuaDLL.lua_pushstring(L, e is LuaException ? e.Message : e.ToString());
            return 2;
        }
        LuaDLL.lua_pushboolean(L, 1);
        LuaDLL.lua_insert(L, -n - 1);
        return n + 1;
    }

    static void PushFunction(IntPtr L, LuaCSFunction f)
    {
        s_funcs.Add(f);
        LuaDLL.lua_getglobal(L, "__cswrap");
        LuaDLL.lua_pushnumber(L, s_funcs.Count - 1);
        LuaDLL.lua_pushcclosure(L, s_gate, 1);
        LuaDLL.lua_pcall(L, 1, 1, 0);
    }

    static int ToStringFunc(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, Convert.ToString(GetLuaObject(L, 1)));
        return 1;
    }

    static int Collect(IntPtr L)
    {
        int id = Marshal.ReadInt32(LuaDLL.lua_touserdata(L, 1));
        object o;
        if (s_objs.TryGetValue(id, out o))
        {
            s_objs.Remove(id);
            int cur;
            if (s_ids.TryGetValue(o, out cur) && cur == id) s_ids.Remove(o);
        }
        return 0;
    }

    // Leaves the table named libName (created as needed, dots make nested tables) on the stack.
    static void PushLib(IntPtr L, string libName)
    {
        LuaDLL.lua_getglobal(L, "__lib");
        LuaDLL.lua_pushstring(L, libName);
        LuaDLL.lua_pcall(L, 1, 1, 0);
    }

    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, string baseType)
    {
        s_classes[t] = libName;
        LuaDLL.lua_getglobal(L, "__reglib");
        LuaDLL.lua_pushstring(L, libName);
        PushLib(L, libName);
        foreach (LuaMethod m in regs)
        {
            PushFunction(L, m.func);
            LuaDLL.lua_setfield(L, -2, m.name);
        }
        for (int pass = 0; pass < 2; pass++)
        {
            LuaDLL.lua_createtable(L, 0, fields.Length);
            foreach (LuaField f in fields)
            {
                LuaCSFunction fn = pass == 0 ? f.getter : f.setter;
                if (fn == null) continue;
                PushFunction(L, fn);
                LuaDLL.lua_setfield(L, -2, f.name);
            }
        }
        LuaDLL.lua_pushstring(L, baseType);
        LuaDLL.lua_pcall(L, 5, 0, 0);
    }

    public static void RegisterLib(IntPtr L, string libName, LuaEnum[] enums)
    {
        PushLib(L, libName);
        foreach (LuaEnum e in enums)
        {
            PushEnum(L, e.val);
            LuaDLL.lua_setfield(L, -2, e.name);
        }
        LuaDLL.lua_pop(L, 1);
    }

    public static void RegisterFunc(IntPtr L, string libName, LuaCSFunction func, string funcName)
    {
        PushLib(L, libName);
        PushFunction(L, func);
        LuaDLL.lua_setfield(L, -2, funcName);
        LuaDLL.lua_pop(L, 1);
    }

    // ---- Lua to C# ----

    public static object GetLuaObject(IntPtr L, int idx)
    {
        object o = null;
        if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TUSERDATA && (int)LuaDLL.lua_objlen(L, idx) == 4)
            s_objs.TryGetValue(Marshal.ReadInt32(LuaDLL.lua_touserdata(L, idx)), out o);
        return o;
    }

    public static object GetVarObject(IntPtr L, int idx)
    {
        switch (LuaDLL.lua_type(L, idx))
        {
            case LuaTypes.LUA_TNUMBER: return LuaDLL.lua_tonumber(L, idx);
            case LuaTypes.LUA_TSTRING: return LuaDLL.lua_tostring(L, idx);
            case LuaTypes.LUA_TBOOLEAN: return LuaDLL.lua_toboolean(L, idx) != 0;
            case LuaTypes.LUA_TTABLE: return new LuaTable(L, idx);
            case LuaTypes.LUA_TFUNCTION: return new LuaFunction(L, idx);
            case LuaTypes.LUA_TUSERDATA: return GetLuaObject(L, idx);
        }
        return null;
    }

    public static object ChangeType(object o, Type t)
    {
        if (o == null || t.IsInstanceOfType(o)) return o;
        if (o is LuaFunction && typeof(Delegate).IsAssignableFrom(t)) return ((LuaFunction)o).ToDelegate(t);
        Type u = Nullable.GetUnderlyingType(t) ?? t;
        if (u.IsEnum && o is double) return Enum.ToObject(u, (long)(double)o);
        if (o is IConvertible && typeof(IConvertible).IsAssignableFrom(u)) return Convert.ChangeType(o, u);
        return o;
    }

    public static object GetNetObject(IntPtr L, int idx, Type t)
    {
        return ChangeType(GetVarObject(L, idx), t);
    }

    public static T GetNetObject<T>(IntPtr L, int idx)
    {
        object o = GetNetObject(L, idx, typeof(T));
        return o == null ? default(T) : (T)o;
    }

    public static void CheckArgsCount(IntPtr L, int count)
    {
        int n = LuaDLL.lua_gettop(L);
        if (n != count) throw new LuaException(string.Format("expected {0} arguments, got {1}", count, n));
    }

    public static double GetNumber(IntPtr L, int idx)
    {
        if (LuaDLL.lua_isnumber(L, idx) == 0) throw new LuaException("bad argument #" + idx + " (number expected, got " + LuaDLL.lua_type(L, idx) + ")");
        return LuaDLL.lua_tonumber(L, idx);
    }

    public static bool GetBoolean(IntPtr L, int idx)
    {
        return LuaDLL.lua_toboolean(L, idx) != 0;
    }

    public static string GetString(IntPtr L, int idx)
    {
        LuaTypes t = LuaDLL.lua_type(L, idx);
        if (t == LuaTypes.LUA_TNIL) return null;
        if (t != LuaTypes.LUA_TSTRING && t != LuaTypes.LUA_TNUMBER) throw new LuaException("bad argument #" + idx + " (string expected, got " + t + ")");
        return LuaDLL.lua_tostring(L, idx);
    }

    // Any value as text, as Lua's tostring would give it for strings and numbers.
    public static string GetLuaString(IntPtr L, int idx)
    {
        LuaTypes t = LuaDLL.lua_type(L, idx);
        if (t == LuaTypes.LUA_TSTRING || t == LuaTypes.LUA_TNUMBER) return LuaDLL.lua_tostring(L, idx);
        object o = GetVarObject(L, idx);
        return o == null ? null : o.ToString();
    }

    public static string[] GetParamsString(IntPtr L, int begin, int count)
    {
        string[] r = new string[Math.Max(count, 0)];
        for (int i = 0; i < r.Length; i++) r[i] = GetLuaString(L, begin + i);
        return r;
    }

    public static object[] GetParamsObject(IntPtr L, int begin, int count)
    {
        object[] r = new object[Math.Max(count, 0)];
        for (int i = 0; i < r.Length; i++) r[i] = GetVarObject(L, begin + i);
        return r;
    }

    public static T[] GetArrayNumber<T>(IntPtr L, int idx)
    {
        if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TTABLE) return GetNetObject<T[]>(L, idx);
        T[] r = new T[(int)LuaDLL.lua_objlen(L, idx)];
        for (int i = 0; i < r.Length; i++)
        {
            LuaDLL.lua_rawgeti(L, idx, i + 1);
            r[i] = (T)Convert.ChangeType(LuaDLL.lua_tonumber(L, -1), typeof(T));
            LuaDLL.lua_pop(L, 1);
        }
        return r;
    }

    public static bool CheckTypes(IntPtr L, Type[] types, int begin)
    {
        for (int i = 0; i < types.Length; i++)
            if (!CheckType(L, types[i], begin + i)) return false;
        return true;
    }

    public static bool CheckParamsType(IntPtr L, Type t, int begin, int count)
    {
        for (int i = 0; i < count; i++)
            if (!CheckType(L, t, begin + i)) return false;
        return true;
    }

    static bool CheckType(IntPtr L, Type t, int idx)
    {
        if (t == typeof(object)) return true;
        switch (LuaDLL.lua_type(L, idx))
        {
            case LuaTypes.LUA_TNIL: return !t.IsValueType;
            case LuaTypes.LUA_TNUMBER: return t == typeof(string) || t.IsEnum || (t.IsPrimitive && t != typeof(bool));
            case LuaTypes.LUA_TSTRING: return t == typeof(string);
            case LuaTypes.LUA_TBOOLEAN: return t == typeof(bool);
            case LuaTypes.LUA_TTABLE: return t == typeof(LuaTable) || t.IsArray;
            case LuaTypes.LUA_TFUNCTION: return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
            case LuaTypes.LUA_TUSERDATA: return t.IsInstanceOfType(GetLuaObject(L, idx));
        }
        return false;
    }

    // ---- C# to Lua ----

    public static void Push(IntPtr L, bool b) { LuaDLL.lua_pushboolean(L, b ? 1 : 0); }
    public static void Push(IntPtr L, double d) { LuaDLL.lua_pushnumber(L, d); }
    public static void Push(IntPtr L, string s) { LuaDLL.lua_pushstring(L, s); }
    public static void Push(IntPtr L, object o) { PushVarObject(L, o); }
    // A destroyed engine object reads as nil, as it compares equal to null in C#.
    public static void Push(IntPtr L, UnityEngine.Object o) { if (o == null) LuaDLL.lua_pushnil(L); else PushObject(L, o); }

    public static void PushVarObject(IntPtr L, object o)
    {
        if (o == null) LuaDLL.lua_pushnil(L);
        else if (o is string) LuaDLL.lua_pushstring(L, (string)o);
        else if (o is bool) LuaDLL.lua_pushboolean(L, (bool)o ? 1 : 0);
        else if (o is LuaBase) ((LuaBase)o).Push();
        else if ((o.GetType().IsPrimitive && !(o is char) && !(o is IntPtr) && !(o is UIntPtr)) || o is decimal) LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
        else PushObject(L, o);
    }

    public static void PushEnum(IntPtr L, object e) { PushObject(L, e); }
    public static void PushValue(IntPtr L, object o) { PushObject(L, o); }

    // An array goes to Lua as a table indexed from 1.
    public static void PushArray(IntPtr L, Array a)
    {
        if (a == null) { LuaDLL.lua_pushnil(L); return; }
        LuaDLL.lua_createtable(L, a.Length, 0);
        for (int i = 0; i < a.Length; i++)
        {
            PushVarObject(L, a.GetValue(i));
            LuaDLL.lua_rawseti(L, -2, i + 1);
        }
    }

    // The object as userdata (one per object and state) whose metatable is its class table.
    public static void PushObject(IntPtr L, object o)
    {
        if (o == null) { LuaDLL.lua_pushnil(L); return; }
        LuaDLL.lua_getfield(L, LuaDLL.LUA_REGISTRYINDEX, "__objs");
        int id;
        if (s_ids.TryGetValue(o, out id))
        {
            LuaDLL.lua_rawgeti(L, -1, id);
            if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TUSERDATA) { LuaDLL.lua_remove(L, -2); return; }
            LuaDLL.lua_pop(L, 1);
        }
        id = s_nextId++;
        s_objs[id] = o;
        s_ids[o] = id;
        Marshal.WriteInt32(LuaDLL.lua_newuserdata(L, (UIntPtr)4), id);
        string cls = "System.Object";
        for (Type t = o.GetType(); t != null; t = t.BaseType)
            if (s_classes.TryGetValue(t, out cls)) break;
        LuaDLL.lua_getglobal(L, "__reg");
        LuaDLL.lua_getfield(L, -1, cls ?? "System.Object");
        LuaDLL.lua_remove(L, -2);
        LuaDLL.lua_setmetatable(L, -2);
        LuaDLL.lua_pushvalue(L, -1);
        LuaDLL.lua_rawseti(L, -3, id);
        LuaDLL.lua_remove(L, -2);
    }
}
