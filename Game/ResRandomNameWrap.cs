/*
 * Exposes zenrelin.ResRandomName to Lua with New, GetClassType, an int ID that scripts can read
 * and write, and an element member that only has a getter. It uses the same slot-1 lookup and
 * error split as ResOpenNewFunctionAdvanceWrap.
 */
using LuaInterface;
using System;
using UnityEngine;
	public class ResRandomNameWrap
	{
		/// <summary>
		/// Like the other New, it succeeds only with zero arguments; any argument raises the
		/// invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int _CreateResRandomName(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				zenrelin.ResRandomName obj = new zenrelin.ResRandomName();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: ResRandomName.New");
			}

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, typeof(zenrelin.ResRandomName));
			return 1;
		}

		public static LuaMethod[] regs =
		{
			new LuaMethod("New", _CreateResRandomName),
			new LuaMethod("GetClassType", GetClassType),		
		};

		/// <summary>
		/// element is registered with a null setter, so this wrap gives it no write path; only ID
		/// can be assigned.
		/// </summary>
		static LuaField[] fields =
		{
			new LuaField("ID", get_ID, set_ID),
			new LuaField("element", get_element, null),
		};

		public static void Register(IntPtr L)
		{
			LuaScriptMgr.RegisterLib(L, "zenrelin.ResRandomName", typeof(zenrelin.ResRandomName), regs, fields, "System.Object");
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_ID(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ID");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
				}
			}

			zenrelin.ResRandomName o=(zenrelin.ResRandomName)obj;
			LuaScriptMgr.Push(L, o.ID);
			return 1;
		}

		/// <summary>
		/// Guard matches get_ID; a non-table, non-object slot 1 gets the attempt-to-index error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_element(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name element");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index element on a nil value");
				}
			}

			zenrelin.ResRandomName o=(zenrelin.ResRandomName)obj;
			// Uses PushObject, the call New uses for fresh instances, rather than the Push
			// overloads used for scalar fields.
			LuaScriptMgr.PushObject(L, o.element);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_ID(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ID");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
				}
			}

			zenrelin.ResRandomName o=(zenrelin.ResRandomName)obj;
			// Same truncating int conversion as the other ID setter: 4.6 becomes 4.
			o.ID=(int)LuaScriptMgr.GetNumber(L,3);
			return 0;
		}
	}
