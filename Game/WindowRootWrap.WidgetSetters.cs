/*
 * Exposes WindowRoot's widget lookup and setter methods to Lua. Each static function follows the
 * Lua C-function contract: it reads arguments from the Lua stack, calls the matching WindowRoot
 * method and pushes any result. It then returns how many values it pushed. Slot 1 holds the
 * WindowRoot instance in every function except ClickPointInCollider. Overloads are chosen by the
 * count from lua_gettop and, where counts collide, by CheckTypes tests tried in order, so the
 * first matching signature wins. The functions share no state, and a call that matches no branch
 * ends in luaL_error naming the method.
 */
using System;
using LuaInterface;

public partial class WindowRootWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks the method so native Lua code can call back into it, which
	/// ahead-of-time compiled players need, and every function here carries it. GetTrans pushes one
	/// Transform and has three overloads, told apart by the argument count and by the types in
	/// slots 2 and 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTrans(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the one-string overload takes two arguments, so the count alone selects it and no
		// type test runs before slot 2 is read as a string.
		if (count == 2)
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.Transform o = obj.GetTrans(arg0);
			// Returning 1 tells Lua that exactly one value, the Transform just pushed, is the
			// result of the call.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(string) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			UnityEngine.Transform o = obj.GetTrans(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(string), typeof(bool) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			UnityEngine.Transform o = obj.GetTrans(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this text, so a call with the wrong count or
			// types fails in the calling script. The return statement only gives the C# method a
			// value on every path.
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.GetTrans");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTransByContainName(IntPtr L)
	{
		// The count must be exactly three: the WindowRoot, a string in slot 2 and a Transform in
		// slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 3);
		System.Collections.Generic.List<UnityEngine.Transform> o = obj.GetTransByContainName(arg0, arg1);
		// PushObject pushes the List itself as one value, so Lua receives the whole collection in
		// a single return slot rather than each Transform separately.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLabel(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// SetLabel has seven overloads. The five fixed three-argument forms come first and are
		// tried in order. When a value could pass more than one type test, the earlier branch
		// decides which SetLabel runs: string-string before UILabel-string, and Transform-int
		// before Transform-string.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(string), typeof(string) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			obj.SetLabel(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UILabel), typeof(string) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UILabel arg0 = LuaScriptMgr.GetNetObject<UILabel>(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			obj.SetLabel(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(int) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			// The Lua number is cast to int, which truncates toward zero: 7.9 becomes 7 and -2.5
			// becomes -2.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.SetLabel(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(string) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			obj.SetLabel(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(string), typeof(int) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.SetLabel(arg0, arg1);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(string) }, 1) && LuaScriptMgr.CheckParamsType(L, typeof(string), 4, count - 3))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			string[] objs2 = LuaScriptMgr.GetParamsString(L, 4, count - 3);
			obj.SetLabel(arg0, arg1, objs2);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(string), typeof(int) }, 1) && LuaScriptMgr.CheckParamsType(L, typeof(string), 4, count - 3))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			string[] objs2 = LuaScriptMgr.GetParamsString(L, 4, count - 3);
			obj.SetLabel(arg0, arg1, objs2);
			return 0;
		}
		else
		{
			// The error names SetLabel, so the script sees which bound method rejected its
			// arguments.
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.SetLabel");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTweenLabel(IntPtr L)
	{
		// The count must be exactly five: a Transform, a string and two bools, passed on to
		// SetTweenLabel in stack order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.SetTweenLabel(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetArabicLabel(IntPtr L)
	{
		// The count must be exactly three: the Transform and a bool go straight to
		// WindowRoot.SetArabicLabel.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetArabicLabel(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLabelForce(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// SetLabelForce has no fixed-count branch. Both of its overloads have four fixed slots,
		// and everything from slot 5 on is read as the string params array, so count - 4 is the
		// number of extras. With 6 arguments that is 2, taken from slots 5 and 6. With exactly 4
		// arguments it is 0, and there are no extra slots to read.
		if (LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(string), typeof(bool) }, 1) && LuaScriptMgr.CheckParamsType(L, typeof(string), 5, count - 4))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			string[] objs3 = LuaScriptMgr.GetParamsString(L, 5, count - 4);
			obj.SetLabelForce(arg0, arg1, arg2, objs3);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(string), typeof(int), typeof(bool) }, 1) && LuaScriptMgr.CheckParamsType(L, typeof(string), 5, count - 4))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			string[] objs3 = LuaScriptMgr.GetParamsString(L, 5, count - 4);
			obj.SetLabelForce(arg0, arg1, arg2, objs3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.SetLabelForce");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLabelVN(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// SetLabelVN has three overloads, all with four fixed slots and string extras from slot 5.
		// They differ only in slots 2 and 3 (Transform-string, Transform-int, string-int), and the
		// first whose types match is the one called.
		if (LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(string), typeof(bool) }, 1) && LuaScriptMgr.CheckParamsType(L, typeof(string), 5, count - 4))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			string[] objs3 = LuaScriptMgr.GetParamsString(L, 5, count - 4);
			obj.SetLabelVN(arg0, arg1, arg2, objs3);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(int), typeof(bool) }, 1) && LuaScriptMgr.CheckParamsType(L, typeof(string), 5, count - 4))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			// The value in slot 3 is truncated to int as in SetLabel, so 3.6 arrives as 3.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			string[] objs3 = LuaScriptMgr.GetParamsString(L, 5, count - 4);
			obj.SetLabelVN(arg0, arg1, arg2, objs3);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(string), typeof(int), typeof(bool) }, 1) && LuaScriptMgr.CheckParamsType(L, typeof(string), 5, count - 4))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			string[] objs3 = LuaScriptMgr.GetParamsString(L, 5, count - 4);
			obj.SetLabelVN(arg0, arg1, arg2, objs3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.SetLabelVN");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLabelSelfActive(IntPtr L)
	{
		// The count must be exactly three: a Transform and a string for
		// WindowRoot.SetLabelSelfActive.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetLabelSelfActive(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSlider(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The cast narrows the Lua number, a double, to single precision, so a value such as 0.1
		// is passed as the nearest float.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetSlider(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFillSprite(IntPtr L)
	{
		// SetFillSprite has the same argument shape as SetSlider: a Transform and a float narrowed
		// from the Lua number.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetFillSprite(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both SetActive overloads take three arguments, so the type in slot 2, Transform or
		// string, decides which one runs.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(bool) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.SetActive(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(string), typeof(bool) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.SetActive(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.SetActive");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVisible(IntPtr L)
	{
		// The count must be exactly three: a Transform and a bool for WindowRoot.SetVisible.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetVisible(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSprite(IntPtr L)
	{
		// The count must be exactly three: a Transform and a string in slot 3 for
		// WindowRoot.SetSprite.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetSprite(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setSmallIcon(IntPtr L)
	{
		// setSmallIcon reads the same Transform and string arguments as SetSprite but calls
		// WindowRoot.setSmallIcon.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.setSmallIcon(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetSpriteSize(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The int and Vector2 overloads share count three, so the type in slot 3 picks the
		// overload, and the int test runs first.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(int) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.ResetSpriteSize(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, new Type[] { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(UnityEngine.Vector2) }, 1))
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Vector2>(L, 3);
			obj.ResetSpriteSize(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.ResetSpriteSize");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpriteFromSelfAtlas(IntPtr L)
	{
		// The count must be exactly three: a Transform and a string for
		// WindowRoot.SetSpriteFromSelfAtlas.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetSpriteFromSelfAtlas(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTexture(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// SetTexture dispatches on the count alone, so no types are tested before the reads. Three
		// arguments mean a string in slot 3. Four mean a Texture object in slot 3 and a bool in
		// slot 4.
		if (count == 3)
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.SetTexture(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			UnityEngine.Texture arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Texture>(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.SetTexture(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.SetTexture");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAllActive(IntPtr L)
	{
		// Only the WindowRoot and one Transform are read, and nothing is pushed, so the call
		// returns no values to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.SetAllActive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClickPointInCollider(IntPtr L)
	{
		// ClickPointInCollider is static on WindowRoot, so no instance sits in slot 1. The single
		// argument is the string, and the bool result is pushed as the one return value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = WindowRoot.ClickPointInCollider(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadIcon(IntPtr L)
	{
		// The count must be exactly three: a Transform and a string in slot 3 for
		// WindowRoot.LoadIcon.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.LoadIcon(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIconColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The int is truncated from the Lua number before WindowRoot.SetIconColor receives it.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetIconColor(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStar(IntPtr L)
	{
		// SetStar takes two Transforms, in slots 2 and 3, and an int in slot 4 that is truncated
		// from the Lua number.
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		UnityEngine.Transform arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetStar(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int sortTransChildsByName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The List returned by WindowRoot.sortTransChildsByName is pushed with PushObject as a
		// single value, as in GetTransByContainName.
		System.Collections.Generic.List<UnityEngine.Transform> o = obj.sortTransChildsByName(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The Color in slot 3 is fetched as a .NET object with GetNetObject rather than built from
		// separate Lua numbers.
		UnityEngine.Color arg1 = LuaScriptMgr.GetNetObject<UnityEngine.Color>(L, 3);
		obj.SetColor(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFxColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The int is truncated from the Lua number; for example, 2.99 becomes 2.
		obj.SetFxColor(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBlack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// The count must be exactly three: a Transform and a bool for WindowRoot.SetBlack.
		obj.SetBlack(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGray(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// SetGray chooses its overload by the count alone, with no type tests. Three arguments
		// mean a UIWidget in slot 2 and one bool. Four mean a Transform and two bools, and five a
		// Transform and three bools.
		if (count == 3)
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UIWidget arg0 = LuaScriptMgr.GetNetObject<UIWidget>(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.SetGray(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.SetGray(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 5)
		{
			WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			obj.SetGray(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.SetGray");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMWPartColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The int passed to SetMWPartColor is truncated from the Lua number.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetMWPartColor(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMWPartIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The count must be exactly three: a Transform and a string for WindowRoot.SetMWPartIcon.
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetMWPartIcon(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetMWPartIcon(IntPtr L)
	{
		// Only the WindowRoot and one Transform are read for ResetMWPartIcon, and no value is
		// returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.ResetMWPartIcon(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGemColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot obj = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Slot 4 carries a zenrelin.ResItem read as a .NET object. Slots 2 and 3 hold the
		// Transform and an int truncated from the Lua number.
		zenrelin.ResItem arg2 = LuaScriptMgr.GetNetObject<zenrelin.ResItem>(L, 4);
		obj.SetGemColor(arg0, arg1, arg2);
		return 0;
	}
}
