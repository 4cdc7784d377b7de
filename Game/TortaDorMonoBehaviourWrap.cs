/*
 * Registers TortaDorMonoBehaviour with Lua as a library whose base is UnityEngine.MonoBehaviour,
 * exposing only New, which raises an error, and GetClassType.
 */
using System;
using LuaInterface;
using UnityEngine;

public class TortaDorMonoBehaviourWrap 
{
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTortaDorMonoBehaviour(IntPtr L)
	{
		// Lua scripts calling New get an error, so no instance can be created from Lua.
		LuaDLL.luaL_error(L, "TortaDorMonoBehaviour class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(TortaDorMonoBehaviour));
		// Returning 1 tells Lua that one result, the pushed type, is on the stack.
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TortaDorMonoBehaviour", typeof(TortaDorMonoBehaviour), regs, fields, "UnityEngine.MonoBehaviour");
	}

	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateTortaDorMonoBehaviour),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};
}
