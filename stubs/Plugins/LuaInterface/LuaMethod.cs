// Stand-in for uLua's registration records LuaMethod, LuaField and LuaEnum (not uLua).
namespace LuaInterface
{
    public struct LuaMethod
    {
        public string name;
        public LuaCSFunction func;
        public LuaMethod(string name, LuaCSFunction func) { this.name = name; this.func = func; }
    }

    public struct LuaField
    {
        public string name;
        public LuaCSFunction getter, setter;
        public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter) { this.name = name; this.getter = getter; this.setter = setter; }
    }

    public struct LuaEnum
    {
        public string name;
        public object val;
        public LuaEnum(string name, object val) { this.name = name; this.val = val; }
    }
}
