/*
 * Exposes the static members of FacebookShare to Lua scripts under the name "FacebookShare"
 * through the LuaInterface binding layer. Register hands two tables to LuaScriptMgr.RegisterLib:
 * regs, which maps Lua method names to the static callbacks here, and fields, which pairs each
 * static field with a getter and a setter. Every callback follows the Lua C-function convention.
 * It reads its arguments from the Lua stack starting at index 1, calls the matching FacebookShare
 * member, pushes any result, and returns how many values it pushed. No state is kept here; all
 * reads and writes go straight to FacebookShare's static fields.
 */
using System;
using LuaInterface;

public class FacebookShareWrap
{
	/// <summary>
	/// Must run before any Lua code uses FacebookShare, since that name exists on the Lua side only
	/// after this call; the type is registered with System.Object as its base.
	/// </summary>
	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "FacebookShare", typeof(FacebookShare), regs, fields, "System.Object");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFacebookShare(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// Lua's New accepts no arguments; calling it with any argument, for example New(1), raises
		// a Lua error instead of creating an object.
		if (count == 0)
		{
			FacebookShare obj = new FacebookShare();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FacebookShare.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the Type object itself, not an instance, so Lua code can pass the class where a
		// System.Type is expected.
		LuaScriptMgr.Push(L, typeof(FacebookShare));
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shareCF(IntPtr L) {
		LuaScriptMgr.PushObject(L, FacebookShare.shareCF);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_inviteData(IntPtr L) {
		LuaScriptMgr.PushObject(L, FacebookShare.m_inviteData);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_facebookAppID(IntPtr L) {
		// The app ID is a string, so it uses Push rather than the PushObject used for the two
		// object-typed fields above.
		LuaScriptMgr.Push(L, FacebookShare.m_facebookAppID);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_shareCF(IntPtr L) {
		// The new value is taken from stack index 3, as it is in all three setters, because two
		// other stack slots come before it in a field assignment.
		FacebookShare.shareCF = LuaScriptMgr.GetNetObject<FBShareCF>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_inviteData(IntPtr L) {
		FacebookShare.m_inviteData = LuaScriptMgr.GetNetObject<AInviteData>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_facebookAppID(IntPtr L) {
		FacebookShare.m_facebookAppID = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadConfig(IntPtr L) {
		// CheckArgsCount needs an exact count; here any argument at all is rejected.
		LuaScriptMgr.CheckArgsCount(L, 0);
		FacebookShare.ReadConfig();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LikeCallBack(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool isLike = LuaScriptMgr.GetBoolean(L, 1);
		FacebookShare.LikeCallBack(isLike);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShareCallBack(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool isShare = LuaScriptMgr.GetBoolean(L, 1);
		FacebookShare.ShareCallBack(isShare);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AppInviteCallBack(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		string str = LuaScriptMgr.GetLuaString(L, 1);
		FacebookShare.AppInviteCallBack(str);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasFacebookSDK(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = FacebookShare.HasFacebookSDK();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FBAppInviteInfoReq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		string invite_friend_id = LuaScriptMgr.GetLuaString(L, 1);
		// The Lua caller must pass a .NET System.Action<string> object as the second argument,
		// because this converts an existing .NET object rather than wrapping a Lua function.
		System.Action<string> action = LuaScriptMgr.GetNetObject<System.Action<string>>(L, 2);
		FacebookShare.FBAppInviteInfoReq(invite_friend_id, action);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FBCSLikePage(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		string _passId = LuaScriptMgr.GetLuaString(L, 1);
		FacebookShare.FBCSLikePage(_passId);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FBCSShareImg(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		string shareImg = LuaScriptMgr.GetLuaString(L, 1);
		FacebookShare.FBCSShareImg(shareImg);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FBCSShare(IntPtr L) {
		// Needs exactly four strings, in the order pass ID, icon, title, description.
		LuaScriptMgr.CheckArgsCount(L, 4);
		string _passId = LuaScriptMgr.GetLuaString(L, 1);
		string _icon = LuaScriptMgr.GetLuaString(L, 2);
		string _title = LuaScriptMgr.GetLuaString(L, 3);
		string _desc = LuaScriptMgr.GetLuaString(L, 4);
		FacebookShare.FBCSShare(_passId, _icon, _title, _desc);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FBCSAppInvite(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		string _passId = LuaScriptMgr.GetLuaString(L, 1);
		string invite_friend_id = LuaScriptMgr.GetLuaString(L, 2);
		FacebookShare.FBCSAppInvite(_passId, invite_friend_id);
		return 0;
	}

	/// <summary>
	/// Each entry maps the name visible in Lua to its callback; "New" is the constructor entry,
	/// backed by _CreateFacebookShare.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("ReadConfig", ReadConfig),
		new LuaMethod("LikeCallBack", LikeCallBack),
		new LuaMethod("ShareCallBack", ShareCallBack),
		new LuaMethod("AppInviteCallBack", AppInviteCallBack),
		new LuaMethod("HasFacebookSDK", HasFacebookSDK),
		new LuaMethod("FBAppInviteInfoReq", FBAppInviteInfoReq),
		new LuaMethod("FBCSLikePage", FBCSLikePage),
		new LuaMethod("FBCSShareImg", FBCSShareImg),
		new LuaMethod("FBCSShare", FBCSShare),
		new LuaMethod("FBCSAppInvite", FBCSAppInvite),
		new LuaMethod("New", _CreateFacebookShare),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry gives Lua both read and write access to one static field of FacebookShare.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("shareCF", get_shareCF, set_shareCF),
		new LuaField("m_inviteData", get_m_inviteData, set_m_inviteData),
		new LuaField("m_facebookAppID", get_m_facebookAppID, set_m_facebookAppID),
	};
}
