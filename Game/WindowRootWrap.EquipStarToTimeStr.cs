/*
 * Exposes WindowRoot's instance and static members to Lua as native callbacks. Each wrapper reads
 * its arguments from the Lua stack by position, converts Lua numbers with C# casts, calls the
 * matching WindowRoot member, pushes any result and returns how many values it pushed (0 or 1).
 * Instance wrappers expect the WindowRoot object at stack index 1, so their real arguments start
 * at index 2, while static wrappers read from index 1. Most wrappers first check for an exact
 * argument count; InitPetPrefab and PlayDropItemAnim instead pick an overload from the stack size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using zenrelin;

public partial class WindowRootWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute marks this static method as one that native Lua code may
	/// call back into, which ahead-of-time compiled builds need. The same pattern repeats for every
	/// wrapper below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipStarText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers arrive as doubles, and the C# cast truncates toward zero, so 2.7 becomes 2
		// and -2.7 becomes -2.
		int lv = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = WindowRoot.GetEquipStarText(lv);
		LuaScriptMgr.Push(L, o);
		// Returning 1 tells Lua that one value, the string pushed above, is on the stack as the
		// call's result.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddFXForEquip(IntPtr L)
	{
		// Six slots are required: the WindowRoot itself plus the five arguments of AddFXForEquip.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		int order = (int)LuaScriptMgr.GetNumber(L, 3);
		int petID = (int)LuaScriptMgr.GetNumber(L, 4);
		// The double is narrowed to float, so very fine fractional precision from Lua is lost.
		float scaleAdd = (float)LuaScriptMgr.GetNumber(L, 5);
		int offset = (int)LuaScriptMgr.GetNumber(L, 6);
		self.AddFXForEquip(trans, order, petID, scaleAdd, offset);
		// Nothing is pushed, so Lua receives no return values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetChildTransQueue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		int queue = (int)LuaScriptMgr.GetNumber(L, 3);
		self.SetChildTransQueue(trans, queue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InstantiateAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The RessType argument is read with GetNetObject rather than GetNumber, unlike the
		// numeric arguments elsewhere in this file.
		RessType type = LuaScriptMgr.GetNetObject<RessType>(L, 1);
		string path = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform o = WindowRoot.InstantiateAsset(type, path);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAttLabelFlyForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform own = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		// The completion callback is read as a WindowRoot.FLYFINFUNC delegate object from the
		// stack.
		WindowRoot.FLYFINFUNC callBacks = LuaScriptMgr.GetNetObject<WindowRoot.FLYFINFUNC>(L, 3);
		self.ShowAttLabelFlyForLua(own, callBacks);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAttLabelFly(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform own = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		// The label texts are read as a C# List<string> object, not converted from a Lua table
		// here.
		List<string> data = LuaScriptMgr.GetNetObject<List<string>>(L, 3);
		WindowRoot.FLYFINFUNC callBacks = LuaScriptMgr.GetNetObject<WindowRoot.FLYFINFUNC>(L, 4);
		self.ShowAttLabelFly(own, data, callBacks);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform obj = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		bool bshow = LuaScriptMgr.GetBoolean(L, 3);
		self.SetRedPoint(obj, bshow);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleAddWood(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		self.HandleAddWood();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideOrShowName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		bool shouldShow = LuaScriptMgr.GetBoolean(L, 2);
		// The dictionary is read as a C# object reference from the stack, so Lua must pass that
		// object itself.
		Dictionary<SceneObjectID, SceneObjectLabel> objects = LuaScriptMgr.GetNetObject<Dictionary<SceneObjectID, SceneObjectLabel>>(L, 3);
		self.HideOrShowName(shouldShow, objects);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTransBoxColider(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		bool isEnable = LuaScriptMgr.GetBoolean(L, 3);
		self.SetTransBoxColider(trans, isEnable);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowActRewardWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		int ChanlType = (int)LuaScriptMgr.GetNumber(L, 2);
		int Colatend = (int)LuaScriptMgr.GetNumber(L, 3);
		self.ShowActRewardWindow(ChanlType, Colatend);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowRewardWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// ShowRewardWindow is static, so info and title sit at indexes 1 and 2 and no WindowRoot
		// is read.
		string info = LuaScriptMgr.GetLuaString(L, 1);
		string title = LuaScriptMgr.GetLuaString(L, 2);
		WindowRoot.ShowRewardWindow(info, title);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTransDelayTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		self.OpenTransDelayTime(trans, time);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearFXSizeDic(IntPtr L)
	{
		// The exact count of zero means the call fails if any argument is passed.
		LuaScriptMgr.CheckArgsCount(L, 0);
		WindowRoot.ClearFXSizeDic();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AutoSizeParticle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject fx = LuaScriptMgr.GetNetObject<GameObject>(L, 1);
		float rate = (float)LuaScriptMgr.GetNumber(L, 2);
		WindowRoot.AutoSizeParticle(fx, rate);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitPetPrefab(IntPtr L)
	{
		// lua_gettop returns how many arguments were passed, which decides the InitPetPrefab
		// overload.
		int count = LuaDLL.lua_gettop(L);

		if (count == 6)
		{
			// Six arguments map to path, parent, rate, delay and depth addition after the
			// WindowRoot.
			WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			string path = LuaScriptMgr.GetLuaString(L, 2);
			Transform parent = LuaScriptMgr.GetNetObject<Transform>(L, 3);
			float rate = (float)LuaScriptMgr.GetNumber(L, 4);
			int delay = (int)LuaScriptMgr.GetNumber(L, 5);
			float widgetDepthAddtion = (float)LuaScriptMgr.GetNumber(L, 6);
			self.InitPetPrefab(path, parent, rate, delay, widgetDepthAddtion);
			return 0;
		}
		else if (count == 7)
		{
			WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			string path = LuaScriptMgr.GetLuaString(L, 2);
			Transform parent = LuaScriptMgr.GetNetObject<Transform>(L, 3);
			// The seven-argument form inserts layerindex at index 4, shifting rate, delay and
			// depth addition one slot later. For example, rate is read from index 5 here but from
			// index 4 in the six-argument branch.
			int layerindex = (int)LuaScriptMgr.GetNumber(L, 4);
			float rate = (float)LuaScriptMgr.GetNumber(L, 5);
			int delay = (int)LuaScriptMgr.GetNumber(L, 6);
			float widgetDepthAddtion = (float)LuaScriptMgr.GetNumber(L, 7);
			self.InitPetPrefab(path, parent, layerindex, rate, delay, widgetDepthAddtion);
			return 0;
		}
		else
		{
			// Any other argument count raises a Lua error that names the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.InitPetPrefab");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTrueWindowWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		float o = self.GetTrueWindowWidth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPetStarLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		int level = (int)LuaScriptMgr.GetNumber(L, 2);
		Dictionary<int, WindowRoot.StarShow> o = self.GetPetStarLevel(level);
		// PushObject hands Lua the dictionary as a C# object reference, not as a Lua table.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableTween(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform obj = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		bool bset = LuaScriptMgr.GetBoolean(L, 3);
		self.EnableTween(obj, bset);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLableSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform obj = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		Vector2 val = self.GetLableSize(obj);
		// Vector2 is a value type, so it goes through PushValue, while the strings and floats in
		// other wrappers use Push.
		LuaScriptMgr.PushValue(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GenTipsIndependently(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string str = LuaScriptMgr.GetLuaString(L, 1);
		WindowRoot.GenTipsIndependently(str);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ViewPlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Transform win = LuaScriptMgr.GetNetObject<Transform>(L, 1);
		Transform own = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		int type = (int)LuaScriptMgr.GetNumber(L, 3);
		string name = LuaScriptMgr.GetLuaString(L, 4);
		int index = (int)LuaScriptMgr.GetNumber(L, 5);
		WindowRoot.ViewPlayer(win, own, type, name, index);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetServerName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = WindowRoot.GetServerName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		float r = (float)LuaScriptMgr.GetNumber(L, 2);
		float g = (float)LuaScriptMgr.GetNumber(L, 3);
		float b = (float)LuaScriptMgr.GetNumber(L, 4);
		Color o = self.GetColor(r, g, b);
		// The Color struct is pushed with PushValue, like the Vector2 in GetLableSize.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FloatInLimit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		float _val = (float)LuaScriptMgr.GetNumber(L, 2);
		float _minVal = (float)LuaScriptMgr.GetNumber(L, 3);
		float _maxVal = (float)LuaScriptMgr.GetNumber(L, 4);
		float o = self.FloatInLimit(_val, _minVal, _maxVal);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLabelGradient(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Transform label = LuaScriptMgr.GetNetObject<Transform>(L, 1);
		// Both colours are read with GetNetObject, so Lua passes Color objects rather than
		// separate r, g and b numbers.
		Color topColor = LuaScriptMgr.GetNetObject<Color>(L, 2);
		Color bottomColor = LuaScriptMgr.GetNetObject<Color>(L, 3);
		WindowRoot.SetLabelGradient(label, topColor, bottomColor);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFormatGuildNameStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		string o = self.GetFormatGuildNameStr();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckRoleBaseOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		bool notice = LuaScriptMgr.GetBoolean(L, 2);
		int t = (int)LuaScriptMgr.GetNumber(L, 3);
		self.CheckRoleBaseOpen(notice, t);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayDropItemAnim(IntPtr L)
	{
		// The argument count picks the overload: four arguments for the form without a callback,
		// five for the form that adds a finish callback.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
			ResItem itemInfo = LuaScriptMgr.GetNetObject<ResItem>(L, 3);
			int index = (int)LuaScriptMgr.GetNumber(L, 4);
			self.PlayDropItemAnim(trans, itemInfo, index);
			return 0;
		}
		else if (count == 5)
		{
			WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
			Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
			ResItem itemInfo = LuaScriptMgr.GetNetObject<ResItem>(L, 3);
			int index = (int)LuaScriptMgr.GetNumber(L, 4);
			// The fifth argument becomes the Action that is handed to PlayDropItemAnim as
			// finProcess.
			Action finProcess = LuaScriptMgr.GetNetObject<Action>(L, 5);
			self.PlayDropItemAnim(trans, itemInfo, index, finProcess);
			return 0;
		}
		else
		{
			// Any count other than four or five raises a Lua error that names the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot.PlayDropItemAnim");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayDropCardAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		// The card is read as a CardState object from index 3.
		CardState card = LuaScriptMgr.GetNetObject<CardState>(L, 3);
		int index = (int)LuaScriptMgr.GetNumber(L, 4);
		self.PlayDropCardAnim(trans, card, index);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayDropAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		Transform trans = LuaScriptMgr.GetNetObject<Transform>(L, 2);
		// combo is truncated to an int like the other numeric arguments.
		int combo = (int)LuaScriptMgr.GetNumber(L, 3);
		// seed is a delegate taking a Transform, read as an object from the stack.
		Action<Transform> seed = LuaScriptMgr.GetNetObject<Action<Transform>>(L, 4);
		Action finProcess = LuaScriptMgr.GetNetObject<Action>(L, 5);
		self.PlayDropAnim(trans, combo, seed, finProcess);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTimeStrByStamp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WindowRoot self = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
		// The timestamp comes in as a Lua number and is truncated to int before GetTimeStrByStamp
		// formats it according to type.
		int time = (int)LuaScriptMgr.GetNumber(L, 2);
		int type = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = self.GetTimeStrByStamp(time, type);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
