/*
 * Exposes ChatBaseScrollView to Lua scripts. Each static callback reads its arguments from the Lua
 * stack by position, converts them to C# values, calls the matching constructor, instance member
 * or static field, and pushes any result back. It returns the number of values it pushed. Register
 * hands the regs and fields tables to LuaScriptMgr.RegisterLib, so it must run before any script
 * calls New or a method. Overloaded entries (New, ChangeChatType, GetTrans) choose a branch by
 * argument count and CheckTypes, and raise a Lua error when no branch matches.
 */
using System;
using UnityEngine;
using LuaInterface;

public class ChatBaseScrollViewWrap
{
	/// <summary>
	/// The string in each entry is the name Lua scripts call. The constructor is exposed as "New",
	/// not under the C# class name.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("SetPrivateRoleInfo", SetPrivateRoleInfo),
		new LuaMethod("GetMsgHighByRow", GetMsgHighByRow),
		new LuaMethod("InitDetail", InitDetail),
		new LuaMethod("ChangeChatType", ChangeChatType),
		new LuaMethod("HandleObjectClick", HandleObjectClick),
		new LuaMethod("HandleWidgetPressed", HandleWidgetPressed),
		new LuaMethod("HandleWidgetRelease", HandleWidgetRelease),
		new LuaMethod("OnWindowClose", OnWindowClose),
		new LuaMethod("OnWindowDestroy", OnWindowDestroy),
		new LuaMethod("GetChatItemInfo", GetChatItemInfo),
		new LuaMethod("Update", Update),
		new LuaMethod("SetLabel", SetLabel),
		new LuaMethod("GetTrans", GetTrans),
		new LuaMethod("New", _CreateChatBaseScrollView),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Exposes the static m_select_privateChat_roleID to Lua as a readable and writable field
	/// through the paired getter and setter below.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("m_select_privateChat_roleID", get_m_select_privateChat_roleID, set_m_select_privateChat_roleID),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateChatBaseScrollView(IntPtr L)
	{
		// The argument count on the Lua stack is the first test in both constructor branches.
		int count = LuaDLL.lua_gettop(L);
		// The two signatures differ only in the sixth argument. types0 is tried first, so an enum
		// value builds the view with a ChatMessageType, and a plain number falls through to
		// types1.
		Type[] types0 = new Type[] { typeof(WindowRoot), typeof(Transform), typeof(Transform), typeof(Transform), typeof(GameObject), typeof(ChatMessageType) };
		Type[] types1 = new Type[] { typeof(WindowRoot), typeof(Transform), typeof(Transform), typeof(Transform), typeof(GameObject), typeof(System.Int32) };

        if (count == 6 && LuaScriptMgr.CheckTypes(L, types0, 1))
        {
            WindowRoot _ownerUI = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
            Transform _viewTransform = LuaScriptMgr.GetNetObject<Transform>(L, 2);
            Transform _scrollTransform = LuaScriptMgr.GetNetObject<Transform>(L, 3);
            Transform _viewObjRoot = LuaScriptMgr.GetNetObject<Transform>(L, 4);
            GameObject _chatMessageItemPrb = LuaScriptMgr.GetNetObject<GameObject>(L, 5);
            ChatMessageType _messageType = LuaScriptMgr.GetNetObject<ChatMessageType>(L, 6);
            ChatBaseScrollView obj = new ChatBaseScrollView(_ownerUI, _viewTransform, _scrollTransform, _viewObjRoot, _chatMessageItemPrb, _messageType);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 6 && LuaScriptMgr.CheckTypes(L, types1, 1))
        {
            WindowRoot _ownerUI = LuaScriptMgr.GetNetObject<WindowRoot>(L, 1);
            Transform _viewTransform = LuaScriptMgr.GetNetObject<Transform>(L, 2);
            Transform _scrollTransform = LuaScriptMgr.GetNetObject<Transform>(L, 3);
            Transform _viewObjRoot = LuaScriptMgr.GetNetObject<Transform>(L, 4);
            GameObject _chatMessageItemPrb = LuaScriptMgr.GetNetObject<GameObject>(L, 5);
            // The Lua number is cast to int, which drops any fraction: 50.7 becomes a maximum of
            // 50 messages.
            int _maxChatMessageCount = (int)LuaScriptMgr.GetNumber(L, 6);
            ChatBaseScrollView obj = new ChatBaseScrollView(_ownerUI, _viewTransform, _scrollTransform, _viewObjRoot, _chatMessageItemPrb, _maxChatMessageCount);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        // This is reached when the count is not 6 or the sixth argument matches neither signature.
        // The return after luaL_error is only there to satisfy the compiler.
        LuaDLL.luaL_error(L, "invalid arguments to method: ChatBaseScrollView.New");
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the C# Type object itself, not an instance, so Lua can refer to the class type.
		LuaScriptMgr.Push(L, typeof(ChatBaseScrollView));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Registers under the global name "ChatBaseScrollView" with "System.Object" as the base
		// type name.
		LuaScriptMgr.RegisterLib(L, "ChatBaseScrollView", typeof(ChatBaseScrollView), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_select_privateChat_roleID(IntPtr L)
	{
		// The field is static, so no object is read from the stack before pushing its value.
		LuaScriptMgr.Push(L, ChatBaseScrollView.m_select_privateChat_roleID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_select_privateChat_roleID(IntPtr L)
	{
		// The new value is read from stack slot 3. It is truncated to int before it is stored in
		// the static field shared by all views.
		ChatBaseScrollView.m_select_privateChat_roleID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPrivateRoleInfo(IntPtr L)
	{
		// Expects exactly the view at index 1 and the role info at index 2, and is checked before
		// either is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		CRoleInfo _info = LuaScriptMgr.GetNetObject<CRoleInfo>(L, 2);
		obj.SetPrivateRoleInfo(_info);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMsgHighByRow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		// The row index arrives as a Lua number and is truncated to int. The returned float height
		// is pushed as a Lua number.
		int row = (int)LuaScriptMgr.GetNumber(L, 2);
		float o = obj.GetMsgHighByRow(row);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitDetail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		// startIndex and num are both truncated to int and passed through unchanged, with no range
		// check here.
		int startIndex = (int)LuaScriptMgr.GetNumber(L, 2);
		int num = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.InitDetail(startIndex, num);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeChatType(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// As with New, the enum signature is tested before the Int32 one, so enum values reach the
		// ChatMessageType overload.
		Type[] types0 = new Type[] { typeof(ChatBaseScrollView), typeof(ChatMessageType) };
		Type[] types1 = new Type[] { typeof(ChatBaseScrollView), typeof(Int32) };

        if (count == 2 && LuaScriptMgr.CheckTypes(L, types0, 1))
        {
            ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
            ChatMessageType _type = LuaScriptMgr.GetNetObject<ChatMessageType>(L, 2);
            obj.ChangeChatType(_type);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, types1, 1))
        {
            // A numeric type code reaches the int overload of ChangeChatType.
            ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
            int _type = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.ChangeChatType(_type);
            return 0;
        }
        LuaDLL.luaL_error(L, "invalid arguments to method: ChatBaseScrollView.ChangeChatType");
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleObjectClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		GameObject _obj = LuaScriptMgr.GetNetObject<GameObject>(L, 2);
		// The bool from the view is pushed back so the Lua caller can act on whether the click was
		// handled.
		bool o = obj.HandleObjectClick(_obj);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleWidgetPressed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		// Pressed and release both take the widget's Transform at index 2 and return nothing to
		// Lua.
		UnityEngine.Transform _trans = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.HandleWidgetPressed(_trans);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleWidgetRelease(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		UnityEngine.Transform _trans = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.HandleWidgetRelease(_trans);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnWindowClose(IntPtr L)
	{
		// Close and destroy take only the view itself, so any extra argument fails the count
		// check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		obj.OnWindowClose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnWindowDestroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		obj.OnWindowDestroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChatItemInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		GameObject _item = LuaScriptMgr.GetNetObject<GameObject>(L, 2);
		// The message item is pushed with PushObject as a general object, rather than through the
		// Unity-object overload used by GetTrans.
		CChatSys.ChatMessageItem o = obj.GetChatItemInfo(_item);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		obj.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLabel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
		UnityEngine.Transform _trans = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		// The label text at index 3 is read with GetLuaString before SetLabel is called.
		string _info = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetLabel(_trans, _info);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTrans(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Three-argument calls are told apart by the second argument: a Transform selects the
		// parent-relative lookup, a string selects the lookup with the interaction flag.
		Type[] types0 = new Type[] { typeof(ChatBaseScrollView), typeof(UnityEngine.Transform), typeof(System.String) };
		Type[] types1 = new Type[] { typeof(ChatBaseScrollView), typeof(System.String), typeof(System.Boolean) };

        // The two-argument form checks no types and treats index 2 as the name to find.
        if (count == 2)
        {
            ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
            string _strName = LuaScriptMgr.GetLuaString(L, 2);
            UnityEngine.Transform o = obj.GetTrans(_strName);
            // Casting to UnityEngine.Object selects the Push overload for Unity objects.
            LuaScriptMgr.Push(L, (UnityEngine.Object)o);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, types0, 1))
        {
            ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
            UnityEngine.Transform _parentTr = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
            string _strName = LuaScriptMgr.GetString(L, 3);
            UnityEngine.Transform o = obj.GetTrans(_parentTr, _strName);
            LuaScriptMgr.Push(L, (UnityEngine.Object)o);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, types1, 1))
        {
            ChatBaseScrollView obj = LuaScriptMgr.GetNetObject<ChatBaseScrollView>(L, 1);
            string _strName = LuaScriptMgr.GetString(L, 2);
            // The Lua boolean at index 3 is passed straight through as the needFindInteraction
            // flag.
            bool _needFindInteraction = LuaScriptMgr.GetBoolean(L, 3);
            UnityEngine.Transform o = obj.GetTrans(_strName, _needFindInteraction);
            LuaScriptMgr.Push(L, (UnityEngine.Object)o);
            return 1;
        }
        // This is reached for any count other than 2 or 3, or for three arguments whose types
        // match neither signature.
        LuaDLL.luaL_error(L, "invalid arguments to method: ChatBaseScrollView.GetTrans");
        return 0;
	}
}
