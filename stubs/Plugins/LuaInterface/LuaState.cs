// Stand-in for uLua's LuaState (not uLua): owns one native Lua 5.1 state with the standard libraries.
using System;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        public IntPtr L;

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            LuaDLL.luaL_openlibs(L);
        }

        public void Dispose()
        {
            if (L != IntPtr.Zero) LuaDLL.lua_close(L);
            L = IntPtr.Zero;
        }
    }
}
