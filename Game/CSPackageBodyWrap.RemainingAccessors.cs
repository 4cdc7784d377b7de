/*
 * Lua-callable property accessors for tortador.CSPackageBody. Each one takes the Lua state: slot 1
 * holds the body, and for a setter slot 3 holds the new value. Getters push one value and return
 * 1; setters push nothing and return 0. Every accessor goes through Self first, so a missing body
 * raises a Lua error that names the field. Setters convert slot 3 with Value, which takes its
 * target type from the field being assigned.
 */
using System;
using LuaInterface;

/// <summary>
/// The accessors that the fields table of CSPackageBodyWrap lists and the other pieces lack. They
/// check slot 1 and report errors as the other accessors do. Fields that CSPackageBody no longer
/// has (weaponSwap, phalanxAutoSpaceUpReq, ...) read nil and ignore writes, as their other
/// accessors do.
/// </summary>
public partial class CSPackageBodyWrap
{
	/// <summary>
	/// Shared by every accessor, so all of them report a bad slot 1 with the same two messages. The
	/// name is used only in those messages.
	/// </summary>
	static tortador.CSPackageBody Self(IntPtr L, string name)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			// A plain Lua table in slot 1 means a member name was looked up that no object backs;
			// anything else is reported as indexing nil.
			LuaDLL.luaL_error(L, LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE ? "unknown member name " + name : "attempt to index " + name + " on a nil value");
		}
		// A slot 1 object of another type makes this cast throw an InvalidCastException rather
		// than a Lua error.
		return (tortador.CSPackageBody)o;
	}

	/// <summary>
	/// Slot 3, the assigned value, as the type of the field it goes to.
	/// </summary>
	static T Value<T>(IntPtr L, T field)
	{
		// The field argument only fixes T through type inference; its value is never read.
		// Example: Value(L, o.heartbeat) reads slot 3 as the heartbeat field's type.
		return LuaScriptMgr.GetNetObject<T>(L, 3);
	}

	/// <summary>
	/// These four setters only validate slot 1 and ignore slot 3. Assigning to these names from Lua
	/// is accepted but has no effect, while assigning on nil still raises the usual error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_weaponCompose(IntPtr L) { Self(L, "weaponCompose"); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_weaponSwap(IntPtr L) { Self(L, "weaponSwap"); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_equipStrengthen(IntPtr L) { Self(L, "equipStrengthen"); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_weaponActiveReq(IntPtr L) { Self(L, "weaponActiveReq"); return 0; }
	/// <summary>
	/// The body is validated before slot 3 is read, so a nil body is reported before any conversion
	/// of the value. The field then holds whatever GetNetObject returned for slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_RankShowInfoReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "RankShowInfoReq"); o.RankShowInfoReq = Value(L, o.RankShowInfoReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_RankRoleInfoReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "RankRoleInfoReq"); o.RankRoleInfoReq = Value(L, o.RankRoleInfoReq); return 0; }
	/// <summary>
	/// Example: a Lua assignment body.arenaOpponentInfoReq = req arrives with body in slot 1 and
	/// req in slot 3. Value converts req to the field's declared type, and the old field value is
	/// replaced.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_arenaOpponentInfoReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "arenaOpponentInfoReq"); o.arenaOpponentInfoReq = Value(L, o.arenaOpponentInfoReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_arenaStartReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "arenaStartReq"); o.arenaStartReq = Value(L, o.arenaStartReq); return 0; }
	/// <summary>
	/// Like the other arena setters, this returns 0, so the Lua assignment yields no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_arenaFinishReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "arenaFinishReq"); o.arenaFinishReq = Value(L, o.arenaFinishReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_RequestShakeReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "RequestShakeReq"); o.RequestShakeReq = Value(L, o.RequestShakeReq); return 0; }
	/// <summary>
	/// The same conversion path serves any field type, since T comes from the field rather than
	/// being written out per setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_drawDo(IntPtr L) { tortador.CSPackageBody o = Self(L, "drawDo"); o.drawDo = Value(L, o.drawDo); return 0; }
	/// <summary>
	/// A nil body errors with the heartbeat name before any conversion runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_heartbeat(IntPtr L) { tortador.CSPackageBody o = Self(L, "heartbeat"); o.heartbeat = Value(L, o.heartbeat); return 0; }
	/// <summary>
	/// The activity request fields (data, start, finish, sweep) share one pattern: validate the
	/// body, convert slot 3 to the field type, assign.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_activityDataReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "activityDataReq"); o.activityDataReq = Value(L, o.activityDataReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_activityStartReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "activityStartReq"); o.activityStartReq = Value(L, o.activityStartReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_activityFinishReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "activityFinishReq"); o.activityFinishReq = Value(L, o.activityFinishReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_activitySweepReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "activitySweepReq"); o.activitySweepReq = Value(L, o.activitySweepReq); return 0; }
	/// <summary>
	/// The diamond purchase request fields are assigned only after the body check, so a nil body
	/// leaves no partial write.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_diamondBuyByPidReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "diamondBuyByPidReq"); o.diamondBuyByPidReq = Value(L, o.diamondBuyByPidReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_diamondReBuyReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "diamondReBuyReq"); o.diamondReBuyReq = Value(L, o.diamondReBuyReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_diamondcheckReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "diamondcheckReq"); o.diamondcheckReq = Value(L, o.diamondcheckReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_diamondorderReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "diamondorderReq"); o.diamondorderReq = Value(L, o.diamondorderReq); return 0; }
	/// <summary>
	/// Slot 2 is never read by any setter; the value always comes from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_MailReadedReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "MailReadedReq"); o.MailReadedReq = Value(L, o.MailReadedReq); return 0; }
	/// <summary>
	/// Task commit and active-reward setters differ only in the field they assign and the name they
	/// report.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_taskCommit(IntPtr L) { tortador.CSPackageBody o = Self(L, "taskCommit"); o.taskCommit = Value(L, o.taskCommit); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_taskActiveReward(IntPtr L) { tortador.CSPackageBody o = Self(L, "taskActiveReward"); o.taskActiveReward = Value(L, o.taskActiveReward); return 0; }
	/// <summary>
	/// Each chat channel has its own field and setter; assigning one channel leaves the other chat
	/// fields untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_chatWorld(IntPtr L) { tortador.CSPackageBody o = Self(L, "chatWorld"); o.chatWorld = Value(L, o.chatWorld); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_chatSocial(IntPtr L) { tortador.CSPackageBody o = Self(L, "chatSocial"); o.chatSocial = Value(L, o.chatSocial); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_chatTeam(IntPtr L) { tortador.CSPackageBody o = Self(L, "chatTeam"); o.chatTeam = Value(L, o.chatTeam); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_chatPrivate(IntPtr L) { tortador.CSPackageBody o = Self(L, "chatPrivate"); o.chatPrivate = Value(L, o.chatPrivate); return 0; }
	/// <summary>
	/// The shop setters replace the whole request object; no member of the old value is merged in.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_ShopBuyItemReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "ShopBuyItemReq"); o.ShopBuyItemReq = Value(L, o.ShopBuyItemReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_ShopPayUpdateReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "ShopPayUpdateReq"); o.ShopPayUpdateReq = Value(L, o.ShopPayUpdateReq); return 0; }
	/// <summary>
	/// The crash and load update request setters keep the same order: validation, conversion, then
	/// assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_crashUpdateReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "crashUpdateReq"); o.crashUpdateReq = Value(L, o.crashUpdateReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_loadUpdateReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "loadUpdateReq"); o.loadUpdateReq = Value(L, o.loadUpdateReq); return 0; }
	/// <summary>
	/// The expedition request setters run from here to the end of the setters; after them, only
	/// getters follow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_expeditionDataReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "expeditionDataReq"); o.expeditionDataReq = Value(L, o.expeditionDataReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_expeditionOpponentInfoReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "expeditionOpponentInfoReq"); o.expeditionOpponentInfoReq = Value(L, o.expeditionOpponentInfoReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_expeditionStartReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "expeditionStartReq"); o.expeditionStartReq = Value(L, o.expeditionStartReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_expeditionFinishReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "expeditionFinishReq"); o.expeditionFinishReq = Value(L, o.expeditionFinishReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_expeditionGetRewardReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "expeditionGetRewardReq"); o.expeditionGetRewardReq = Value(L, o.expeditionGetRewardReq); return 0; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int set_expeditionRefreshBuffReq(IntPtr L) { tortador.CSPackageBody o = Self(L, "expeditionRefreshBuffReq"); o.expeditionRefreshBuffReq = Value(L, o.expeditionRefreshBuffReq); return 0; }
	/// <summary>
	/// The getters start here. Each one pushes the field's current value as the single Lua result;
	/// unlike the setters, they read no slot beyond 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_friendsRespond(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "friendsRespond").friendsRespond); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_friendsDel(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "friendsDel").friendsDel); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_friendsSearch(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "friendsSearch").friendsSearch); return 1; }
	/// <summary>
	/// The getter validates the body before the field is read, so a nil body errors with the
	/// fetterActiveReq name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_fetterActiveReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "fetterActiveReq").fetterActiveReq); return 1; }
	/// <summary>
	/// The client store getters return the stored field object itself, as PushObject receives it;
	/// they build nothing new.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_clientstoreSetReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "clientstoreSetReq").clientstoreSetReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_clientstoreGetReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "clientstoreGetReq").clientstoreGetReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_clientPlayerStoreSetReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "clientPlayerStoreSetReq").clientPlayerStoreSetReq); return 1; }
	/// <summary>
	/// The guild request getters from here to get_guildApplyInfoReq each read one field of the body
	/// in slot 1 and push it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildListReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildListReq").guildListReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildCreateReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildCreateReq").guildCreateReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildApplyReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildApplyReq").guildApplyReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildPreviewReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildPreviewReq").guildPreviewReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildSearchReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildSearchReq").guildSearchReq); return 1; }
	/// <summary>
	/// Each getter reports the name of the field it reads, so the Lua error says which guild field
	/// was indexed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildAcceptReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildAcceptReq").guildAcceptReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildSetAddConditionReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildSetAddConditionReq").guildSetAddConditionReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildSetNoticeReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildSetNoticeReq").guildSetNoticeReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildKickMemberReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildKickMemberReq").guildKickMemberReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildTransferReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildTransferReq").guildTransferReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildPromoteReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildPromoteReq").guildPromoteReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildApplyInfoReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildApplyInfoReq").guildApplyInfoReq); return 1; }
	/// <summary>
	/// The fishing getters read their fields only after the body check; none of them reads slot 2
	/// or 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_fishStartReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "fishStartReq").fishStartReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_fishFinishReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "fishFinishReq").fishFinishReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_fishBuyfishrodReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "fishBuyfishrodReq").fishBuyfishrodReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_fishBuybaitReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "fishBuybaitReq").fishBuybaitReq); return 1; }
	/// <summary>
	/// Returns 1 whether or not the field holds an object, so the Lua side always gets one result
	/// back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_artifactRefiningReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "artifactRefiningReq").artifactRefiningReq); return 1; }
	/// <summary>
	/// Both wheelwar getters follow the same pattern: check slot 1, push the field, return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_wheelwarSetcardReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "wheelwarSetcardReq").wheelwarSetcardReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_wheelwarSaverecordReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "wheelwarSaverecordReq").wheelwarSaverecordReq); return 1; }
	/// <summary>
	/// The world boss getters include a response field (worldbossenterOrLeaveRsp); it is pushed the
	/// same way as the request fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_worldbossdamageReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "worldbossdamageReq").worldbossdamageReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_worldbossFuhuoReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "worldbossFuhuoReq").worldbossFuhuoReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_worldbossenterOrLeaveRsp(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "worldbossenterOrLeaveRsp").worldbossenterOrLeaveRsp); return 1; }
	/// <summary>
	/// The guild dice getters push their fields unchanged; any conversion to Lua happens inside
	/// PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildDicegetrewardReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildDicegetrewardReq").guildDicegetrewardReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildDicebuytimesReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildDicebuytimesReq").guildDicebuytimesReq); return 1; }
	/// <summary>
	/// The guild pworld getters cover the city, start, finish, buy-times and rank fields, each read
	/// from the body in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildPworldOpencityReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildPworldOpencityReq").guildPworldOpencityReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildPworldStartReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildPworldStartReq").guildPworldStartReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildPworldFinishReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildPworldFinishReq").guildPworldFinishReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildPworldBuytimesReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildPworldBuytimesReq").guildPworldBuytimesReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildPworldRankReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildPworldRankReq").guildPworldRankReq); return 1; }
	/// <summary>
	/// Both guildZlp getters differ only in the field read and the name given to Self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildZlpSqReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildZlpSqReq").guildZlpSqReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildZlpFenReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildZlpFenReq").guildZlpFenReq); return 1; }
	/// <summary>
	/// Validation comes before the field read here as in every getter, so a nil body never reaches
	/// the guildMineStartReq access.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guildMineStartReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guildMineStartReq").guildMineStartReq); return 1; }
	/// <summary>
	/// The gem getters (compound, hole compound, equip, unequip) each push one field of the
	/// validated body.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gemCompundReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gemCompundReq").gemCompundReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gemCompundHoleReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gemCompundHoleReq").gemCompundHoleReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gemEquipReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gemEquipReq").gemEquipReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gemUnEquipReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gemUnEquipReq").gemUnEquipReq); return 1; }
	/// <summary>
	/// The snatch getters run through get_snatchBuyAoidReq with the same single-result shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_snatchSearchReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "snatchSearchReq").snatchSearchReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_snatchStartReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "snatchStartReq").snatchStartReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_snatchFinishReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "snatchFinishReq").snatchFinishReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_snatchDelRecordReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "snatchDelRecordReq").snatchDelRecordReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_snatchRevengeInfoReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "snatchRevengeInfoReq").snatchRevengeInfoReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_snatchBuyAoidReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "snatchBuyAoidReq").snatchBuyAoidReq); return 1; }
	/// <summary>
	/// The guide reward getter shares the pattern of the others: body check, field push, one
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_guideRewardReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "guideRewardReq").guideRewardReq); return 1; }
	/// <summary>
	/// The send-flowers getters read two separate fields of the body; neither changes the body.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_sendflowersSendReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "sendflowersSendReq").sendflowersSendReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_sendflowersOppreceiveReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "sendflowersOppreceiveReq").sendflowersOppreceiveReq); return 1; }
	/// <summary>
	/// The phalanx getters here read real fields; get_phalanxAutoSpaceUpReq below does not.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_phalanxSetCardReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "phalanxSetCardReq").phalanxSetCardReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_phalanxLevelUpReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "phalanxLevelUpReq").phalanxLevelUpReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_phalanxSpaceUpReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "phalanxSpaceUpReq").phalanxSpaceUpReq); return 1; }
	/// <summary>
	/// The body is still checked, so indexing on nil raises the usual error; otherwise Lua always
	/// gets nil back, whatever the body holds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_phalanxAutoSpaceUpReq(IntPtr L) { Self(L, "phalanxAutoSpaceUpReq"); LuaDLL.lua_pushnil(L); return 1; }
	/// <summary>
	/// The tworld room getters run through get_tworldRoomChatReq, each pushing one room request
	/// field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldRoomListReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldRoomListReq").tworldRoomListReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldRoomCreateReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldRoomCreateReq").tworldRoomCreateReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldRoomJoinReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldRoomJoinReq").tworldRoomJoinReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldRoomKickReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldRoomKickReq").tworldRoomKickReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldRoomInviteReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldRoomInviteReq").tworldRoomInviteReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldRoomReplyReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldRoomReplyReq").tworldRoomReplyReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldRoomReadyReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldRoomReadyReq").tworldRoomReadyReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldRoomChatReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldRoomChatReq").tworldRoomChatReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldAddRewardReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldAddRewardReq").tworldAddRewardReq); return 1; }
	/// <summary>
	/// The tworld sync, relive and quit getters follow the room getters with the same single-result
	/// pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldSyncReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldSyncReq").tworldSyncReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldReliveReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldReliveReq").tworldReliveReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_tworldQuitReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "tworldQuitReq").tworldQuitReq); return 1; }
	/// <summary>
	/// The guild war siege getters from here to the end each push one field of the body in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gwarSiegeLeaveReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gwarSiegeLeaveReq").gwarSiegeLeaveReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gwarSiegeInspireReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gwarSiegeInspireReq").gwarSiegeInspireReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gwarSiegeStartReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gwarSiegeStartReq").gwarSiegeStartReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gwarSiegeSyncReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gwarSiegeSyncReq").gwarSiegeSyncReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gwarSiegeDeadReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gwarSiegeDeadReq").gwarSiegeDeadReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gwarSiegeReliveReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gwarSiegeReliveReq").gwarSiegeReliveReq); return 1; }
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gwarSiegeRankReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gwarSiegeRankReq").gwarSiegeRankReq); return 1; }
	/// <summary>
	/// The last accessor keeps the shared rule: Self validates slot 1 and names the field, then
	/// exactly one value is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))] static int get_gwarSiegeGRankReq(IntPtr L) { LuaScriptMgr.PushObject(L, Self(L, "gwarSiegeGRankReq").gwarSiegeGRankReq); return 1; }
}
