/*
 * Routes Lua calls for the WindowRoot methods listed here to the matching WindowRoot method
 * through reflection. Every callback passes the Lua state and a method name to CallMethod.
 * CallMethod reads the stack height and picks the first WindowRoot method of that name whose
 * parameter count fits. It then converts the stack slots to the parameter types, invokes the
 * method and pushes any return value back. No state is kept between calls: the method list is
 * fetched and filtered again on every call.
 */
using System;
using System.Linq;
using System.Reflection;
using LuaInterface;

/// <summary>
/// The WindowRoot methods that the regs table of WindowRootWrap lists and the other pieces lack.
/// Each goes through CallMethod, which binds the Lua arguments to the WindowRoot method of that
/// name when called.
/// </summary>
public partial class WindowRootWrap
{
	/// <summary>
	/// Calls the WindowRoot method named name whose parameters fit the Lua arguments: an instance
	/// method takes the window from slot 1 and its arguments after it, a static one from slot 1.
	/// Missing trailing arguments take the parameter defaults.
	/// </summary>
	static int CallMethod(IntPtr L, string name)
	{
		// The stack height is the number of Lua arguments, counting the window itself for instance
		// methods; a window plus two arguments gives 3.
		int count = LuaDLL.lua_gettop(L);
		// Public and non-public, instance and static methods are all candidates. The first one
		// whose name and argument count fit is called, so overloads taking the same number of
		// arguments are not told apart by their types.
		foreach (MethodInfo m in typeof(WindowRoot).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
		{
			ParameterInfo[] ps = m.GetParameters();
			// Instance methods read the window from slot 1, so their own arguments begin at slot
			// 2; static methods read their arguments from slot 1.
			int first = m.IsStatic ? 1 : 2;
			// An instance call with the window and two arguments has count 3 and first 2, so given
			// is 2; the same two arguments to a static method give count 2, first 1, given 2. On
			// an empty stack an instance method gets given -1, which fails the lower bound below.
			int given = count - first + 1;
			// A candidate fits only when its name matches exactly, case included, and the argument
			// count lies between its number of required parameters and its total number of
			// parameters.
			if (m.Name != name || given > ps.Length || given < ps.Count(p => !p.IsOptional))
			{
				continue;
			}
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				// The first given parameters come from consecutive stack slots converted to each
				// parameter type, and the rest take their declared defaults; two arguments to a
				// method with two required parameters and one optional parameter leave the third
				// at its default.
				args[i] = i < given ? LuaScriptMgr.GetNetObject(L, first + i, ps[i].ParameterType) : ps[i].DefaultValue;
			}
			// Only instance methods read a target from slot 1; static methods are invoked with a
			// null target. An exception thrown inside the method comes out of Invoke wrapped in a
			// TargetInvocationException.
			object ret = m.Invoke(m.IsStatic ? null : LuaScriptMgr.GetLuaObject(L, 1), args);
			// The returned count tells Lua how many results were pushed: none for a void method,
			// one otherwise.
			if (m.ReturnType == typeof(void))
			{
				return 0;
			}
			LuaScriptMgr.PushVarObject(L, ret);
			return 1;
		}
		// This is reached only when no method of this name fits the argument count; luaL_error
		// raises a Lua error that names the method.
		return LuaDLL.luaL_error(L, "invalid arguments to method: WindowRoot." + name);
	}

	/// <summary>
	/// Each callback forwards to CallMethod with the WindowRoot method name written as a string,
	/// and the attribute marks it for use as a native Lua C function. If a WindowRoot method is
	/// renamed without changing its string here, the call fails at run time with the error above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int ShowGemFxByLevel(IntPtr L) { return CallMethod(L, "ShowGemFxByLevel"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int CheckGemIsCanShow(IntPtr L) { return CallMethod(L, "CheckGemIsCanShow"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SetGemHide(IntPtr L) { return CallMethod(L, "SetGemHide"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int showResultItemBornFx(IntPtr L) { return CallMethod(L, "showResultItemBornFx"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SetClickable(IntPtr L) { return CallMethod(L, "SetClickable"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int NetRequest(IntPtr L) { return CallMethod(L, "NetRequest"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SendNetRequest(IntPtr L) { return CallMethod(L, "SendNetRequest"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SendNetRequest_op(IntPtr L) { return CallMethod(L, "SendNetRequest_op"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SendNetRequest_GetCode(IntPtr L) { return CallMethod(L, "SendNetRequest_GetCode"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int registerNetMsgDeal(IntPtr L) { return CallMethod(L, "registerNetMsgDeal"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int InitPlayerPrefab(IntPtr L) { return CallMethod(L, "InitPlayerPrefab"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int InitHeroModel(IntPtr L) { return CallMethod(L, "InitHeroModel"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int InitHeroLayerAndDepth(IntPtr L) { return CallMethod(L, "InitHeroLayerAndDepth"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SetCameraTransCameraDepth(IntPtr L) { return CallMethod(L, "SetCameraTransCameraDepth"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int InitBg(IntPtr L) { return CallMethod(L, "InitBg"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int InitNewPvp1v1HeroModel(IntPtr L) { return CallMethod(L, "InitNewPvp1v1HeroModel"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SetHeroTable(IntPtr L) { return CallMethod(L, "SetHeroTable"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int InitPlayerPrefabForAct(IntPtr L) { return CallMethod(L, "InitPlayerPrefabForAct"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SetUIObjectLayer(IntPtr L) { return CallMethod(L, "SetUIObjectLayer"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int InitWeaponObject(IntPtr L) { return CallMethod(L, "InitWeaponObject"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int InitAnimatorController(IntPtr L) { return CallMethod(L, "InitAnimatorController"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int InitMonsterPrefab(IntPtr L) { return CallMethod(L, "InitMonsterPrefab"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int InitCardPrefab(IntPtr L) { return CallMethod(L, "InitCardPrefab"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int GetQualityColorByQuality(IntPtr L) { return CallMethod(L, "GetQualityColorByQuality"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int GetQualityByAdvLevel(IntPtr L) { return CallMethod(L, "GetQualityByAdvLevel"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int GetStarString(IntPtr L) { return CallMethod(L, "GetStarString"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int GetHeadByAvatar(IntPtr L) { return CallMethod(L, "GetHeadByAvatar"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int GetIconByAvatar(IntPtr L) { return CallMethod(L, "GetIconByAvatar"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SetVipLevelUI(IntPtr L) { return CallMethod(L, "SetVipLevelUI"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SetPrice(IntPtr L) { return CallMethod(L, "SetPrice"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int ScaleParticle(IntPtr L) { return CallMethod(L, "ScaleParticle"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandleCoinNotEngough(IntPtr L) { return CallMethod(L, "HandleCoinNotEngough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandleDiamondNotEngough(IntPtr L) { return CallMethod(L, "HandleDiamondNotEngough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandleArenaCoinNotEnough(IntPtr L) { return CallMethod(L, "HandleArenaCoinNotEnough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandleExceptionCoinNotEnough(IntPtr L) { return CallMethod(L, "HandleExceptionCoinNotEnough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandleGuildMedalNotEnough(IntPtr L) { return CallMethod(L, "HandleGuildMedalNotEnough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandlePetalNotEnough(IntPtr L) { return CallMethod(L, "HandlePetalNotEnough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandleZhuanpanJifenNotEnough(IntPtr L) { return CallMethod(L, "HandleZhuanpanJifenNotEnough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandleRTPvpRongYuNotEnough(IntPtr L) { return CallMethod(L, "HandleRTPvpRongYuNotEnough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandleRTPvp1V1LadderNotEnough(IntPtr L) { return CallMethod(L, "HandleRTPvp1V1LadderNotEnough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandleCardMeterialCurrencyNotEnough(IntPtr L) { return CallMethod(L, "HandleCardMeterialCurrencyNotEnough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int HandleDuoBaoJifenNotEnough(IntPtr L) { return CallMethod(L, "HandleDuoBaoJifenNotEnough"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int GetWidgetVec(IntPtr L) { return CallMethod(L, "GetWidgetVec"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int AutoSetBgScale(IntPtr L) { return CallMethod(L, "AutoSetBgScale"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int GetWidgetBounds(IntPtr L) { return CallMethod(L, "GetWidgetBounds"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int SetUntouched(IntPtr L) { return CallMethod(L, "SetUntouched"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int Settouched(IntPtr L) { return CallMethod(L, "Settouched"); }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int ShowTips(IntPtr L) { return CallMethod(L, "ShowTips"); }
}
