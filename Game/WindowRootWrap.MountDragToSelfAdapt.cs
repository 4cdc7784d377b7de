/*
 * Lets Lua scripts call WindowRoot methods through a set of static LuaCSFunction callbacks, all in
 * this part of the WindowRootWrap class. Each callback reads its arguments from fixed Lua stack
 * slots, converts them to C# types, calls the matching WindowRoot method and pushes any result
 * back. In most callbacks, slot 1 holds the WindowRoot receiver. CheckHasOpen and CheckHasOpenID
 * call static methods and read their only argument from slot 1. Where WindowRoot has overloads,
 * the callback picks one by stack count or by the runtime types in the slots, and raises a Lua
 * error if nothing matches. The callbacks keep no state between calls, so each one stands alone.
 */
using System;
using LuaInterface;

public partial class WindowRootWrap
{
	/// <summary>
	/// The attribute lets native Lua code call this static method through a LuaCSFunction pointer.
	/// AOT runtimes such as IL2CPP need it on every callback, so any wrapper added to this class
	/// should carry it too.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddMountDragRotation(IntPtr L)
	{
		// The stack count includes the WindowRoot receiver in slot 1. So 5 means four real
		// arguments and 7 means six.
		int count = LuaDLL.lua_gettop(L);

		// Five slots select the overload taking two transforms, an int and a bool. A call with six
		// slots matches neither branch and falls through to the error.
		if (count == 5)
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
			// Lua numbers arrive as doubles, and the cast truncates toward zero: 2.9 becomes 2 and
			// -1.5 becomes -1.
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			obj.AddMountDragRotation(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 7)
		{
			// Seven slots select the longer overload. It puts a Camera in slot 5 and moves the int
			// and bool to slots 6 and 7, so the reads must follow the Lua call order exactly.
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Camera arg3 = (UnityEngine.Camera)LuaScriptMgr.GetNetObject(L, 5, typeof(UnityEngine.Camera));
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
			bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
			obj.AddMountDragRotation(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		else
		{
			// Any count other than 5 or 7 is reported to the Lua caller as an error that names the
			// method.
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.AddMountDragRotation");
			// The returned integer is the number of results handed back to Lua. Every branch here
			// returns zero because nothing is pushed.
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddMoiuntDragRotationMagicWeapon(IntPtr L)
	{
		// The count check comes before any slot is read. Three means the receiver plus a transform
		// and an int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The call passes the transform and the truncated int straight through, with the method
		// name as it stands.
		obj.AddMoiuntDragRotationMagicWeapon(arg0, arg1);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragRoatationObject(IntPtr L)
	{
		// Two slots: the receiver and the single transform passed on.
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		obj.AddDragRoatationObject(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitMagicWeaponUIModel(IntPtr L)
	{
		// Six slots: the receiver, a transform, an int, and three floats read from slots 4 to 6 in
		// that order.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Narrowing the Lua double to float can lose precision. For example, 0.1 is stored as the
		// nearest float rather than the nearest double.
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		obj.InitMagicWeaponUIModel(arg0, arg1, arg2, arg3, arg4);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCardStar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetCardStar(arg0);
		// The string result is pushed onto the Lua stack, and the method returns 1 so Lua sees
		// exactly one return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldToScreenPos(IntPtr L)
	{
		// Two slots take the WorldToScreenPos overload without a camera. Three slots add a Camera
		// in slot 3.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			// The Vector3 is fetched as an object and unboxed by the cast, so slot 2 must hold a
			// value that converts to Vector3.
			UnityEngine.Vector3 arg0 = (UnityEngine.Vector3)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Vector3));
			UnityEngine.Vector3 o = obj.WorldToScreenPos(arg0);
			// The converted screen position is the single value returned to Lua.
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else if (count == 3)
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			UnityEngine.Vector3 arg0 = (UnityEngine.Vector3)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Vector3));
			UnityEngine.Camera arg1 = (UnityEngine.Camera)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Camera));
			// Same as the two-slot path, except the Camera from slot 3 is passed along with the
			// world position.
			UnityEngine.Vector3 o = obj.WorldToScreenPos(arg0, arg1);
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else
		{
			// Any count other than 2 or 3 raises a Lua error, and nothing is pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.WorldToScreenPos");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItemOwnLable(IntPtr L)
	{
		// Three slots: the receiver, a transform and an int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetItemOwnLable(arg0, arg1);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShowNumberDetail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// The number is truncated to int. A value such as 3000000000 does not fit in an int, and
		// GetShowNumberByLong below reads the same kind of slot as a long instead.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetShowNumberDetail(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShowNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetShowNumber(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShowNumberByLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// The long cast keeps whole numbers past the int range, so 3000000000 arrives intact.
		// Doubles hold every integer up to 2^53 exactly, so larger values may already be rounded
		// before they reach this cast.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetShowNumberByLong(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTeachRoot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// The TeachType in slot 2 is fetched as an object and cast, so the Lua side must pass the
		// enum value rather than a bare number.
		TeachType arg0 = (TeachType)LuaScriptMgr.GetNetObject(L, 2, typeof(TeachType));
		obj.ShowTeachRoot(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveColorStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// The text in slot 2 is read with GetLuaString, and the string returned by RemoveColorStr
		// is pushed as the single result.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.RemoveColorStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveColorStr_New(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// The same read and push pattern as RemoveColorStr, but routed to RemoveColorStr_New.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.RemoveColorStr_New(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckHasOpen(IntPtr L)
	{
		// CheckHasOpen is static on WindowRoot, so there is no receiver. Slot 1 holds the
		// EnumFunctionID itself, and the expected count is 1, not 2.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EnumFunctionID arg0 = (EnumFunctionID)LuaScriptMgr.GetNetObject(L, 1, typeof(EnumFunctionID));
		bool o = WindowRoot.CheckHasOpen(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckHasOpenID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// This follows the same static pattern, but the id comes in as a plain Lua number
		// truncated to int. The bool result is the one value returned.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool o = WindowRoot.CheckHasOpenID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayUISound(IntPtr L)
	{
		// PlayUISound has three one-argument overloads that differ only by enum type. The count
		// alone can't choose, so the runtime type of slot 2 decides.
		int count = LuaDLL.lua_gettop(L);

		// Each array lists the expected types starting from slot 1. CheckTypes is given start
		// index 1, so the receiver's type is part of each check.
		Type[] types0 = { typeof(WindowRoot), typeof(EnumCommonSounds) };
		Type[] types1 = { typeof(WindowRoot), typeof(EnumFightCommonSounds) };
		Type[] types2 = { typeof(WindowRoot), typeof(EnumUISounds) };

		// The branches are tried in order: common sounds, then fight sounds, then UI sounds. The
		// first one whose types match handles the call.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, types0, 1))
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			EnumCommonSounds arg0 = (EnumCommonSounds)LuaScriptMgr.GetNetObject(L, 2, typeof(EnumCommonSounds));
			obj.PlayUISound(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types1, 1))
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			EnumFightCommonSounds arg0 = (EnumFightCommonSounds)LuaScriptMgr.GetNetObject(L, 2, typeof(EnumFightCommonSounds));
			obj.PlayUISound(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types2, 1))
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			EnumUISounds arg0 = (EnumUISounds)LuaScriptMgr.GetNetObject(L, 2, typeof(EnumUISounds));
			obj.PlayUISound(arg0);
			return 0;
		}
		else
		{
			// A count other than 2, or a slot-2 value of none of the three enum types, ends here
			// with a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.PlayUISound");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerDelayUISound(IntPtr L)
	{
		// Only the EnumUISounds form is accepted here. The count is checked, and slot 2 is cast
		// straight to that enum.
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		EnumUISounds arg0 = (EnumUISounds)LuaScriptMgr.GetNetObject(L, 2, typeof(EnumUISounds));
		obj.PlayerDelayUISound(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLayer(IntPtr L)
	{
		// Three slots: the receiver, the transform to change and the int passed as the layer
		// argument.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetLayer(arg0, arg1);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParentAndReset(IntPtr L)
	{
		// Both transforms are passed in slot order, slot 2 first and slot 3 second. Swapping the
		// Lua arguments swaps their roles.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
		obj.SetParentAndReset(arg0, arg1);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowChild(IntPtr L)
	{
		// ShowChild's two overloads both take four slots, so the type of slot 3 decides. A
		// List<string> goes to the first branch, and a string goes to the second.
		int count = LuaDLL.lua_gettop(L);

		// types0 is checked before types1, so a list in slot 3 never reaches the string branch.
		Type[] types0 = { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(System.Collections.Generic.List<string>), typeof(bool) };
		Type[] types1 = { typeof(WindowRoot), typeof(UnityEngine.Transform), typeof(string), typeof(bool) };

		if (count == 4 && LuaScriptMgr.CheckTypes(L, types0, 1))
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
			// The list is fetched as a .NET object and cast, so Lua must pass a List<string>
			// instance rather than a Lua table.
			System.Collections.Generic.List<string> arg1 = (System.Collections.Generic.List<string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<string>));
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.ShowChild(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, types1, 1))
		{
			WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
			// The string overload reads slot 3 with GetString, while the other string-taking
			// callbacks here use GetLuaString.
			string arg1 = LuaScriptMgr.GetString(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.ShowChild(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Four slots whose third value is neither a List<string> nor a string, or any other
			// count, raise this error.
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.ShowChild");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasIcon1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int is truncated from the Lua number, and the bool from HasIcon1 is pushed as the
		// single result.
		bool o = obj.HasIcon1(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMiddle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// The Vector2 in slot 3 is fetched as an object and unboxed by the cast. The int that
		// follows comes from slot 4.
		UnityEngine.Vector2 arg1 = (UnityEngine.Vector2)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Vector2));
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetMiddle(arg0, arg1, arg2);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAndStopTweens(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// The bool in slot 3 is passed on unchanged along with the transform.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.PlayAndStopTweens(arg0, arg1);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayTweensInChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.PlayTweensInChildren(arg0, arg1);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDesAndPlayTweenRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// The Vector3 for the rotation call is unboxed from slot 3, like the other vector
		// arguments in this class.
		UnityEngine.Vector3 arg1 = (UnityEngine.Vector3)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Vector3));
		obj.SetDesAndPlayTweenRotation(arg0, arg1);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtomActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetButtomActive(arg0, arg1);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayTweensSelf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.PlayTweensSelf(arg0, arg1);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddInputChangeSetLable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Two slots: the receiver and the transform handed to AddInputChangeSetLable.
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		obj.AddInputChangeSetLable(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayTweenAlpha(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		// The last PlayTweenAlpha argument stays a double, unlike the two floats before it, so it
		// keeps the full precision of the Lua number.
		double arg3 = (double)LuaScriptMgr.GetNumber(L, 5);
		obj.PlayTweenAlpha(arg0, arg1, arg2, arg3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AdaptChildPosition(IntPtr L)
	{
		// Five slots: the receiver, a transform and three ints from slots 3 to 5, each truncated
		// toward zero.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.AdaptChildPosition(arg0, arg1, arg2, arg3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AdaptChildPositionLimitMaxNum(IntPtr L)
	{
		// Seven slots: the receiver, a transform and five ints from slots 3 to 7, passed in the
		// same order they were read.
		LuaScriptMgr.CheckArgsCount(L, 7);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		obj.AdaptChildPositionLimitMaxNum(arg0, arg1, arg2, arg3, arg4, arg5);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScrollViewCanDrag(IntPtr L)
	{
		// Two slots: the receiver and the bool passed to SetScrollViewCanDrag.
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetScrollViewCanDrag(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowWing(IntPtr L)
	{
		// ShowWing mixes types: a ResWingItem object in slot 3, a float, a bool and an int. Each
		// slot is read with the getter for its position, so any change to the C# signature needs
		// matching changes to these reads.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		zenrelin.ResWingItem arg1 = (zenrelin.ResWingItem)LuaScriptMgr.GetNetObject(L, 3, typeof(zenrelin.ResWingItem));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.ShowWing(arg0, arg1, arg2, arg3, arg4);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowClothesFX(IntPtr L)
	{
		// Four slots: the receiver, a transform, an int, and a float narrowed from the Lua double.
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.ShowClothesFX(arg0, arg1, arg2);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowWingFX(IntPtr L)
	{
		// Five slots: the receiver, a transform, two ints and a float, read from slots 2 to 5 in
		// order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.ShowWingFX(arg0, arg1, arg2, arg3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowWingByDetailInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// The DetailInfo in slot 3 is fetched as a .NET object and cast, so Lua must pass an
		// instance of that class.
		tortador.DetailInfo arg1 = (tortador.DetailInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(tortador.DetailInfo));
		obj.ShowWingByDetailInfo(arg0, arg1);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowMyWing(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		obj.ShowMyWing(arg0);
        return 0;
	}


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowPeople(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// The name in slot 2 is read with GetLuaString and passed to ShowPeople, which returns
		// nothing to Lua.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);

        obj.ShowPeople(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideWing(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		obj.HideWing(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GoAhead(IntPtr L)
	{
		// GoAhead takes no transform: three ints from slots 2 to 4, then a bool from slot 5.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.GoAhead(arg0, arg1, arg2, arg3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckResIsLack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Both ints are truncated from Lua numbers, and the bool from CheckResIsLack is the single
		// value returned.
		bool o = obj.CheckResIsLack(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchPlayerItemWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// The PlayerWindowSwitchType in slot 2 is fetched as an object and cast, so the Lua side
		// must pass the enum value.
		PlayerWindowSwitchType arg0 = (PlayerWindowSwitchType)LuaScriptMgr.GetNetObject(L, 2, typeof(PlayerWindowSwitchType));
		obj.SwitchPlayerItemWindow(arg0);
        return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerWindowTabRedPoint(IntPtr L)
	{
		// Exactly one slot is expected, the receiver, because SetPlayerWindowTabRedPoint takes no
		// arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		obj.SetPlayerWindowTabRedPoint();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowResGuideWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		// The int from slot 2 is truncated from the Lua number before ShowResGuideWindow gets it.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ShowResGuideWindow(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TransformScreenSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The two ints come from slots 2 and 3 in that order. The Vector2 result is the single
		// value returned.
		UnityEngine.Vector2 o = obj.TransformScreenSize(arg0, arg1);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoardDistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		// The Vector4 built by GetBoardDistance for the transform is pushed as the one result.
		UnityEngine.Vector4 o = obj.GetBoardDistance(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelfAdaptScale(IntPtr L)
	{
		// SelfAdaptScale reads four AdaptType values from slots 3 to 6, each cast from a fetched
		// object and passed in slot order. The Vector3 result is the one value returned.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		AdaptType arg1 = (AdaptType)LuaScriptMgr.GetNetObject(L, 3, typeof(AdaptType));
		AdaptType arg2 = (AdaptType)LuaScriptMgr.GetNetObject(L, 4, typeof(AdaptType));
		AdaptType arg3 = (AdaptType)LuaScriptMgr.GetNetObject(L, 5, typeof(AdaptType));
		AdaptType arg4 = (AdaptType)LuaScriptMgr.GetNetObject(L, 6, typeof(AdaptType));
		UnityEngine.Vector3 o = obj.SelfAdaptScale(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelfAdaptItem(IntPtr L)
	{
		// Three slots: the receiver, a transform and an int truncated from the Lua number.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot obj = (WindowRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(WindowRoot));
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SelfAdaptItem(arg0, arg1);
        return 0;
	}
}
