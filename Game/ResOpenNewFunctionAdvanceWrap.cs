/*
 * Exposes zenrelin.ResOpenNewFunctionAdvance to Lua scripts as a class with a New constructor, a
 * GetClassType query and ten fields that scripts can read and write. Register hands the regs and
 * fields tables to LuaScriptMgr.RegisterLib, and after that Lua calls land in the static callbacks
 * below with the state pointer L. Each field accessor first looks up the C# object in stack slot 1
 * and raises a Lua error if none is found. Getters then push one value and return 1. Setters read
 * the new value from slot 3 and return 0, converting it to int for four fields (ID,
 * ConditionLevel, ConditionStage, openadvance) and reading it as a string for the other six.
 */
using LuaInterface;
using System;
using UnityEngine;
	public class ResOpenNewFunctionAdvanceWrap
	{
		/// <summary>
		/// Backs New and accepts only a call with no arguments: X.New() sees count 0, pushes one
		/// fresh object and returns 1 result, while X.New(5) sees count 1 and raises the
		/// invalid-arguments Lua error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int _CreateResOpenNewFunctionAdvance(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				zenrelin.ResOpenNewFunctionAdvance obj = new zenrelin.ResOpenNewFunctionAdvance();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: ResOpenNewFunctionAdvance.New");
			}

			// Reports zero results if execution continues past the error call.
			return 0;
		}

		/// <summary>
		/// Ignores any arguments and pushes the System.Type of the wrapped class, not an instance,
		/// as its single result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, typeof(zenrelin.ResOpenNewFunctionAdvance));
			return 1;
		}

		/// <summary>
		/// Static methods placed on the Lua class table; each string is the name scripts call, so
		/// renaming one breaks existing Lua callers.
		/// </summary>
		public static LuaMethod[] regs =
		{
			new LuaMethod("New", _CreateResOpenNewFunctionAdvance),
			new LuaMethod("GetClassType", GetClassType),		
		};

		/// <summary>
		/// Pairs each Lua-visible field name with its getter and setter. The names are
		/// case-sensitive and must match what scripts write, for example lowercase text and
		/// openadvance next to capitalised ConditionLevel.
		/// </summary>
		static LuaField[] fields =
		{
			new LuaField("ID", get_ID, set_ID),
			new LuaField("ConditionLevel", get_ConditionLevel, set_ConditionLevel),
			new LuaField("Function", get_Function, set_Function),
			new LuaField("ConditionStage", get_ConditionStage, set_ConditionStage),
			new LuaField("SmallIcon", get_SmallIcon, set_SmallIcon),
			new LuaField("text", get_text, set_text),
			new LuaField("openadvance", get_openadvance, set_openadvance),
			new LuaField("destination", get_destination, set_destination),
			new LuaField("window", get_window, set_window),
			new LuaField("luawindow", get_luawindow, set_luawindow),
		};

		/// <summary>
		/// Must run against a Lua state before scripts can use New, GetClassType or any field; the
		/// last argument names System.Object as the base type.
		/// </summary>
		public static void Register(IntPtr L)
		{
			LuaScriptMgr.RegisterLib(L, "zenrelin.ResOpenNewFunctionAdvance", typeof(zenrelin.ResOpenNewFunctionAdvance), regs, fields, "System.Object");
		}

		/// <summary>
		/// GetLuaObject returns null when slot 1 is not a registered C# object. A plain Lua table
		/// then gets the unknown-member error, and anything else, such as nil, gets the
		/// attempt-to-index error. Every accessor below repeats this guard with its own member name
		/// in the message.
		/// </summary>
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

			// Only the C# cast checks the type here; an object of another type in slot 1 would
			// throw InvalidCastException.
			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// Push picks its overload from the C# type of the member, here the int ID.
			LuaScriptMgr.Push(L, o.ID);
			return 1;
		}

		/// <summary>
		/// Same guard and single-result read as get_ID, for ConditionLevel.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_ConditionLevel(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ConditionLevel");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ConditionLevel on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			LuaScriptMgr.Push(L, o.ConditionLevel);
			return 1;
		}

		/// <summary>
		/// Reads the string member Function; only the member name in the error text differs from
		/// get_ID.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_Function(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Function");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Function on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			LuaScriptMgr.Push(L, o.Function);
			return 1;
		}

		/// <summary>
		/// Int getter for ConditionStage with the shared guard.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_ConditionStage(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ConditionStage");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ConditionStage on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			LuaScriptMgr.Push(L, o.ConditionStage);
			return 1;
		}

		/// <summary>
		/// String getter for SmallIcon with the shared guard.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_SmallIcon(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name SmallIcon");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index SmallIcon on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			LuaScriptMgr.Push(L, o.SmallIcon);
			return 1;
		}

		/// <summary>
		/// Getter for the lowercase member text; the Lua key is text, not Text.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_text(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name text");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index text on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			LuaScriptMgr.Push(L, o.text);
			return 1;
		}

		/// <summary>
		/// Int getter for openadvance.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_openadvance(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name openadvance");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index openadvance on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			LuaScriptMgr.Push(L, o.openadvance);
			return 1;
		}

		/// <summary>
		/// String getter for destination.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_destination(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name destination");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index destination on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			LuaScriptMgr.Push(L, o.destination);
			return 1;
		}

		/// <summary>
		/// String getter for window.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_window(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name window");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index window on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			LuaScriptMgr.Push(L, o.window);
			return 1;
		}

		/// <summary>
		/// String getter for luawindow, the last entry of the fields table.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_luawindow(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name luawindow");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index luawindow on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			LuaScriptMgr.Push(L, o.luawindow);
			return 1;
		}

		/// <summary>
		/// Uses the same slot-1 guard as the getters. The assigned value comes from slot 3, and
		/// slot 2, the key, is never read.
		/// </summary>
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

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// The (int) cast truncates toward zero, so Lua 7.9 stores 7 and -2.5 stores -2.
			o.ID=(int)LuaScriptMgr.GetNumber(L,3);
			// An assignment gives no values back to Lua, hence 0.
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_ConditionLevel(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ConditionLevel");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ConditionLevel on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// Same truncating conversion as set_ID: 12.99 becomes 12.
			o.ConditionLevel=(int)LuaScriptMgr.GetNumber(L,3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_Function(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Function");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Function on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// Function is a string, so the value goes through GetString with no numeric
			// conversion.
			o.Function=LuaScriptMgr.GetString(L,3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_ConditionStage(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ConditionStage");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ConditionStage on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// Truncating int conversion, as in set_ID.
			o.ConditionStage=(int)LuaScriptMgr.GetNumber(L,3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_SmallIcon(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name SmallIcon");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index SmallIcon on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// String assignment for SmallIcon.
			o.SmallIcon=LuaScriptMgr.GetString(L,3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_text(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name text");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index text on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// String assignment for the lowercase text member.
			o.text=LuaScriptMgr.GetString(L,3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_openadvance(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name openadvance");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index openadvance on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// Truncating int conversion: 3.5 stores 3.
			o.openadvance=(int)LuaScriptMgr.GetNumber(L,3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_destination(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name destination");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index destination on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// String assignment for destination.
			o.destination=LuaScriptMgr.GetString(L,3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_window(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name window");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index window on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// String assignment for window.
			o.window=LuaScriptMgr.GetString(L,3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_luawindow(IntPtr L)
		{
			object obj = LuaScriptMgr.GetLuaObject(L, 1);

			if (obj == null)
			{
				LuaTypes t=LuaDLL.lua_type(L,1);

				if(t==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name luawindow");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index luawindow on a nil value");
				}
			}

			zenrelin.ResOpenNewFunctionAdvance o=(zenrelin.ResOpenNewFunctionAdvance)obj;
			// String assignment for luawindow; returns no values, like every setter.
			o.luawindow=LuaScriptMgr.GetString(L,3);
			return 0;
		}
	}
