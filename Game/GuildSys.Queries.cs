/*
 * Guild feature logic: member operations confirmed through a tips dialog, sorting of member lists,
 * unlock checks against guild level, red-point aggregation, window wiring for the announcement,
 * booty-apply and create-guild windows, and the chapter and city state of the guild map (FuBen).
 * Most methods read the shared m_data store. Each network send takes a reply callback, and that
 * callback updates m_data and then refreshes windows or raises EventSys events. The FuBen update
 * methods only act on the chapters and levels that InitFuBenStaticData loads into _chapterList and
 * _levelList, and the push handlers it registers feed them.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public partial class GuildSys : ISystem {

	/// <summary>
	/// Looks up the member and opens a confirm dialog for the operation type. Confirm sends the
	/// request, and only the reply callback changes local data, refreshes the list, hides the
	/// dialog and shows a success tip. Cancel only hides the dialog, and an unlisted type does
	/// nothing.
	/// </summary>
	void OpMember(int rid, GuildOperatorType type) {
		var member = GetGuildMember(rid);
		if (NullUtil.IsNull(member)) {
			CDebug.LogError("no this member " + rid);
			return;
		}
		// Transfer changes no local member data on reply; it only hides the dialog and shows the
		// tip.
		if (type == GuildOperatorType.Transfer) {
			ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild353)
				, TextData.GetText((EnumText)100317, TextData.GetText(EnumText.ET_Guild318), member.name), ()=>{ SendTransfer(rid, (msg2)=>{ ShowGuildTipsWindow(isShow:false);
				WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild366)); }); }, ()=>ShowGuildTipsWindow(isShow:false));
		}
		else if (type == GuildOperatorType.Promotion) {
		    // Promotion sends job - 1, in line with this class treating job 1 as leader. For
		    // example, a member at job 3 is requested at job 2, and the same value is written
		    // locally once the server replies.
		    ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild352)
		                      , TextData.GetText((EnumText)100316, member.name, TextData.GetText(EnumText.ET_Guild319)), ()=>{
					SendPromot(rid, member.job - 1, (msg)=>{ChangeMemberTitle(member.job - 1, rid); ShowMemberList(); 
						ShowGuildTipsWindow(isShow: false); WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild364)); });}, ()=>ShowGuildTipsWindow(isShow:false));
		}
		else if (type == GuildOperatorType.Demoted) {
			// Demotion is the mirror case, using job + 1 (job 2 becomes 3).
			ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild351)
					, TextData.GetText((EnumText)100356, member.name), ()=>{
					SendPromot(rid, member.job + 1, (msg)=>{ChangeMemberTitle(member.job + 1, rid); ShowMemberList();
						ShowGuildTipsWindow(isShow: false); WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild365)); });}, ()=>ShowGuildTipsWindow(isShow:false));
		}
		else if (type == GuildOperatorType.Kick) {
			ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild314)
					, TextData.GetText((EnumText)100315, member.name), ()=>{
				// The member is removed from local data only after the server accepts the kick.
				SendKickOut(rid, (msg)=>{DelGuildMember(rid); ShowMemberList(); ShowGuildTipsWindow(isShow:false); 
						WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild367)); });} 
			, ()=>ShowGuildTipsWindow(isShow:false));
		}
	}

	/// <summary>
	/// Orders members by job ascending, so job 1 comes first, then by millgold, wingold and level,
	/// each descending. A null list is left alone. For example, with equal jobs, millgold 500 sorts
	/// before 300.
	/// </summary>
	void SortGuildMember() {
		if (NullUtil.IsNull(m_data.m_guildMembers)) {
			return;
		}
		m_data.m_guildMembers.Sort((a, b)=>
			{
			if (a.job != b.job) {
				return a.job - b.job;
			}
			if (a.millgold != b.millgold) {
				// Subtracting a from b gives descending order for these keys.
				return (int)(b.millgold - a.millgold);
			}
			if (a.wingold != b.wingold) {
				return (int)(b.wingold - a.wingold);
			}
				return (int)(b.level - a.level);
			});
	}

	/// <summary>
	/// Sorts preview members by level, then power, both descending. Ties return 0, and List.Sort is
	/// not stable, so tied members may swap places.
	/// </summary>
	void SortGuildPreviewMember() {
		m_curPreviewGuild.members.Sort((a, b)=>
			{
				if (a.level != b.level) {
					return (int)(b.level - a.level);
				}
				if (a.power != b.power) {
					return (int)(b.power - a.power);
				}
				return 0;
			});
	}

	/// <summary>
	/// Remaining purchasable rolls are the buy limit plus the daily dice count plus gift_times,
	/// minus used times and unused surplus_times. For example, 5 + 3 + 1 - 2 - 4 = 3.
	/// </summary>
	public void BuyRollByDiamondALL(){
		int dBuyTimes = ((int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceBuyTimes)
			+ (int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceTime)+m_data.m_diceData.gift_times
			- m_data.m_diceData.times - m_data.m_diceData.surplus_times);
		BuyTimes(dBuyTimes);
	}

	/// <summary>
	/// Maps a menu type to its open-level constant. With no guild info loaded, every type returns
	/// false, even Info. Info, Yayun and ISGuildWar are otherwise always open, and types not listed
	/// return false.
	/// </summary>
	public bool CheckGuildFunctionLevel(GuildMenuType type, bool needTip = true) {
		if (m_data.m_guildInfo == null) {
			return false;
		}
		if (type == GuildMenuType.Info) {
			return true;
		}
		if (type == GuildMenuType.TreasureTower) {
			return CheckGuildFunctionLevel(EnumConstants.EC_GuildTreasureTowerOpenLv, needTip);
		}
		if (type == GuildMenuType.Raid) {
			return CheckGuildFunctionLevel(EnumConstants.EC_GuildRaidOpenLv, needTip);
		}
		if (type == GuildMenuType.Shop) {
			return CheckGuildFunctionLevel(EnumConstants.EC_GuildShopOpenLv, needTip);
		}
		if (type == GuildMenuType.Mine) {
			return CheckGuildFunctionLevel(EnumConstants.EC_GuildMineOpenLv, needTip);
		}
		if (type == GuildMenuType.Booty) {
			return CheckGuildFunctionLevel(EnumConstants.EC_GuildBootyOpenLv, needTip);
		}
		if (type == GuildMenuType.Yayun) {
			return true;
		}
		if (type == GuildMenuType.Boss) {
			return CheckGuildFunctionLevel(EnumConstants.EC_GuildBossOpenLv, needTip);
		}
		if (type == GuildMenuType.ISGuildWar) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Compares the guild level with the configured open level, and can show a tip naming the
	/// required level. For example, open level 5 with guild level 3 returns false and the tip shows
	/// "5".
	/// </summary>
	public bool CheckGuildFunctionLevel(EnumConstants constID, bool needTip = true) {
		int openLevel = (int)ConstantsData.GetValue(constID);
		if (m_data == null || m_data.m_guildInfo == null) {
			return false;
		}
		if (m_data.m_guildInfo.level >= openLevel) {
			return true;
		}
		if (needTip) {
			WindowRoot.ShowTips(TextData.GetText((EnumText)100469, ((int)openLevel).ToString()));
		}
		return false;
	}

	/// <summary>
	/// Merges a page of guild entries into m_guilds while skipping ids already held. For each
	/// existing guild, the first incoming entry with the same id is removed. This edits the list
	/// passed in, so the caller's list shrinks too.
	/// </summary>
	void AddGuilds(List<GuildListItem> guilds) {
		if (NullUtil.IsNull(m_guilds)) {
			m_guilds = new List<GuildListItem>();
		}
		for (int i = 0; i < m_guilds.Count; ++i) {
			for (int j = 0; j < guilds.Count; ++j) {
				if (guilds[j].id == m_guilds[i].id) {
					guilds.RemoveAt(j);
					break;
				}
			}
		}
		m_guilds.AddRange(guilds);
	}

	/// <summary>
	/// Stops at the first source that reports a red point. The YunBiaoSys and CGuildWarSys checks
	/// are consulted only once the player is in a guild, and the eligibility check only counts
	/// while the player is not in one.
	/// </summary>
	public bool CheckGuildRedPoint() {

		if (CheckApplyRedPoint () || CanBootyRedPoint () || checkHasTimes ()
			|| CanMineRedPoint () || CanTreasureRedPoint () || (IsEligible () && !CheckHasJoinGuild ()) || (Instance.CheckHasJoinGuild () && YunBiaoSys.Instance.CheckNeedRedPoint ())
			|| (Instance.CheckHasJoinGuild() && CGuildWarSys.Instance.CheckNeedRedPoint())
			|| ( Instance.CheckHasJoinGuild() && CGuildWarSys.Instance.CheckISGWNeedRedPoint())) {
			return true;
		}
		return false;
	}

	void CheckCanApplyRedPoint() {
        // Publishes the aggregate result to the main-city red point for GongHuiSystem, then asks
        // the guild UI to refresh its own red points. CheckBootyRedPoint raises the same pair of
        // events.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, CheckGuildRedPoint());

        EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui);
	}

	/// <summary>
	/// Only jobs 1 and 2 see the applicant red point, and only when at least one applicant is
	/// pending.
	/// </summary>
	public bool CheckApplyRedPoint() {
		if (m_data != null && m_data.m_selfInfo != null) {
			if (m_data.m_selfInfo.job == 1 || m_data.m_selfInfo.job == 2) {
				if (m_data.m_guildApplicants != null && m_data.m_guildApplicants.Count > 0) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns -1 when dice data is not loaded yet, so callers can tell that apart from a real
	/// layer.
	/// </summary>
	public int GetCurTreasureTowerFloor() {
		if (m_data == null || m_data.m_diceData == null) {
			return -1;
		}
		return m_data.m_diceData.layer;
	}

	public void JumpToGuild(GuildMenuType windowtype) {
		if (Instance.CheckHasJoinGuild()) {
			Instance.ShowGuildMenuItemWindow(windowtype);
		} 
		else {
			Instance.ShowMainGuildWindow(true, true);
		}
	}

	/// <summary>
	/// Membership means a guild id greater than 0, so 0 or a negative id counts as no guild.
	/// </summary>
	public bool CheckHasJoinGuild() {
		if (m_data == null) {
			return false;
		}
		return m_data.m_guildID > 0;
	}

	public string GetGuildName() {
		if (m_data == null || m_data.m_guildInfo == null) {
			return "";
		}
		return m_data.m_guildInfo.name;
	}

	/// <summary>
	/// Falls back to level 1 when guild info is missing, while the member and room counts below
	/// fall back to 0.
	/// </summary>
	public int GetGuildLevel() {
		if (m_data == null || m_data.m_guildInfo == null) {
			return 1;
		}
		return m_data.m_guildInfo.level;
	}

	/// <summary>
	/// Members who can still gain exp equal the member cap minus the count recorded for this
	/// activity. For example, a cap of 30 with num 12 gives 18. Without a record, the full cap is
	/// returned.
	/// </summary>
	public int GetCanGainExpMemberNum(GuildActivity type) {
		if (m_data == null || m_data.m_addExpValid == null) {
			return GetMaxGuildMemberNum();
		}
		AddExpValid val = null;
		if (m_data.m_addExpValid.TryGetValue((int)type, out val)) {
			return GetMaxGuildMemberNum() - val.num;
		}
		return GetMaxGuildMemberNum();
	}

	public int GetMaxGuildMemberNum() {
		if (m_data == null || m_data.m_guildInfo == null) {
			return 0;
		}
		// The guild resource table is keyed by guild level, and a missing row yields 0.
		var resGuild = ResourceSys.Instance.GetEntry<ResGuildList>(m_data.m_guildInfo.level) as ResGuild;
		if (resGuild == null) {
			return 0;
		}
		return resGuild.memberNum;
	}

	public int GetGuildBossRoomNum() {
		if (m_data == null || m_data.m_guildInfo == null) {
			return 0;
		}
		var resGuild = ResourceSys.Instance.GetEntry<ResGuildList>(m_data.m_guildInfo.level) as ResGuild;
		if (resGuild == null) {
			return 0;
		}
		return resGuild.roomNumber;
	}

	/// <summary>
	/// Scans the guild table for the first row whose roomNumber equals roomID and returns that
	/// row's ID. Returns 0 if no row matches.
	/// </summary>
	public int GetOpenGuildBossRoomLevel(int roomID) {
		var dic = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResGuildList>();
		foreach (var _v in dic) {
			var value = (_v.Value as ResGuild);
			if (value.roomNumber == roomID) {
				return value.ID;
			}
		}
		return 0;
	}

	/// <summary>
	/// Requires both a joined guild and job 1; IsLeaderInGuild below checks only the job.
	/// </summary>
	public bool CheckIsLeader() {
		if (!CheckHasJoinGuild()) {
			return false;
		}
		if (m_data == null || m_data.m_selfInfo == null) {
			return false;
		}
		return m_data.m_selfInfo.job == 1;
	}
		
	//多个系统获得公会信息，锦卷封装公会数据
	public SCGuildInfoRsp getGuildInfo(){
		return m_data.m_guildInfo;
	}

	public GuildMineInfo getGuildMineInfo(){
		return m_data.m_selfInfo;
	}

	/// <summary>
	/// Push handler for a rename: stores the new name, then raises Guild_RenameGuild with it.
	/// </summary>
	void UpdateGuildName(SCPackage msg) {
		m_data.m_guildInfo.name = msg.body.guildRenamePushRsp.newname;
		EventSys.Instance.AddEvent(EEventType.Guild_RenameGuild, m_data.m_guildInfo.name);
	}
	#region  公會地圖
	/// <summary>
	/// Treats the number of rows in the guild table as the highest guild level.
	/// </summary>
	public int GetGuildMaxLevel() {
		return ResourceSys.Instance.GetTable<ResGuildList>().Count;
	}
	#endregion


	#region 公告

	public bool IsLeaderInGuild() {
		if (m_data == null || m_data.m_selfInfo == null) {
			return false;
		}
		return m_data.m_selfInfo.job == 1;
	}
	public bool IsGeneralInGuild() {
		if (m_data == null || m_data.m_selfInfo == null) {
			return false;
		}
		return m_data.m_selfInfo.job == 2;
	}
	/// <summary>
	/// When shown, wires SetAnnounce as the confirm handler and fills in the current notice. When
	/// hidden, clears the window's delegates so no stale handler fires.
	/// </summary>
	void ShowGuildAnnounceWindow(bool show = true) {
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_announce_ui_window, RessType.RT_Window, show, 0, "", 
			() => {
				var win = GetGuildAnnounceWindow();
				if (NullUtil.IsNull(win)) {
					CDebug.LogError("open guild window error");
					return;
				}
				if (show) {
					win.m_onConfirmClicked = SetAnnounce;
					if (m_data != null && m_data.m_guildInfo != null) {
						win.RefreshWindow(m_data.m_guildInfo.notice);
					}
				}
				else {
					win.ClearDelegate();
				}
			});
	}

	/// <summary>
	/// An ineligible text shows a tip and sends nothing. On the reply, the notice is stored
	/// locally, then the menu window is refreshed and the announce window closed.
	/// </summary>
	void SetAnnounce(string announce) {
		if (!CheckGuildAnnounceIsEligible(announce)) {
			WindowRoot.ShowTips(TextData.GetText(100474));
		   	return;
		}
		SendGuildAnnounce(announce, 
			(msg) => {
				m_data.m_guildInfo.notice = announce;
				var win = GetGuildMenuWindow();
				if (NullUtil.IsNull(win)) {
					CDebug.LogError("get guild manage window error");
					return;
				}
				win.RefreshAnnounce(m_data.m_guildInfo.notice);
				ShowGuildAnnounceWindow(false);
			});
	}

	HandleGuildAnnounceWindow GetGuildAnnounceWindow() {
		var winRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_announce_ui_window);
		if (NullUtil.IsNull(winRoot)) {
			CDebug.LogError("open guild window error");
			return null;
		}
		var createWin = winRoot as HandleGuildAnnounceWindow;
		if (NullUtil.IsNull(createWin)) {
			CDebug.LogError("open guild window error");
			return null;
		}
		return createWin;
	}
	#endregion

	#region booty

	/// <summary>
	/// m_bootyIndex is set before opening, because the window callback and the alloc, apply, icon
	/// and refresh handlers all read it.
	/// </summary>
	public void ShowBootyApplyWindow(int index, bool show = true) {
		m_bootyIndex = index;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_booty_apply_ui_window, RessType.RT_Window, show, 0, "", 
			() => {
				var win = GetBootyApplyWindow();
				if (NullUtil.IsNull(win)) {
					CDebug.LogError("open booty apply window error");
					return;
				}
				if (show) {
					win.m_onAllocClicked = OnAllocClicked;
					win.m_onApplyClicked = OnApplyClicked;
					win.m_onIcoClicked = OnIcoClicked;
					win.RefreshBootyApplyWindow(m_data.m_bootyData[m_bootyIndex]);
				}
				else {
					win.ClearDelegate();
				}
			});
	}

	void RefreshBootyApplyWindow() {
		var win = GetBootyApplyWindow();
		if (NullUtil.IsNull(win)) {
			CDebug.LogError("open booty apply window error");
			return;
		}
		// The bounds check keeps a stale index from throwing after the booty list has shrunk.
		if (m_data.m_bootyData.Count > 0 && m_bootyIndex >= 0 && m_bootyIndex < m_data.m_bootyData.Count) {
			win.RefreshBootyApplyWindow(m_data.m_bootyData[m_bootyIndex]);
		}
	}

	/// <summary>
	/// Unlike the other window getters, a missing root returns null without logging.
	/// </summary>
	HandleGuildBootyApplyWindow GetBootyApplyWindow() {
		var winRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_booty_apply_ui_window);
		if (NullUtil.IsNull(winRoot)) {
			return null;
		}
		var win = winRoot as HandleGuildBootyApplyWindow;
		if (NullUtil.IsNull(win)) {
			CDebug.LogError("Open booty apply window error");
		}
		return win;
	}

	/// <summary>
	/// index is a position in the current booty's applicant list. Both indexes are checked, then
	/// the allocation is sent with the applicant's rid. The reply drops that applicant, re-raises
	/// red points and redraws the window.
	/// </summary>
	void OnAllocClicked(int index) {
		if (m_data.m_bootyData.Count <= m_bootyIndex) {
			CDebug.LogError("no this booty " + m_bootyIndex);
			return;
		}
		int itemID = m_data.m_bootyData[m_bootyIndex].itemid;
		if (m_data.m_bootyData[m_bootyIndex].reqRole.Count <= index) {
			CDebug.LogError("no this member " + index);
			return;
		}
		long rid = m_data.m_bootyData[m_bootyIndex].reqRole[index];
		SendGuildBootyFenReq(itemID, (int)rid, (msg)=>{ OnAllocBooty(itemID, rid); CheckBootyRedPoint(); RefreshBootyApplyWindow(); });
	}

	/// <summary>
	/// Only the first booty with this itemID loses the rid.
	/// </summary>
	void OnAllocBooty(int itemID, long rid) {
		for (int i = 0; i < m_data.m_bootyData.Count; ++i) {
			if (m_data.m_bootyData[i].itemid == itemID) {
				m_data.m_bootyData[i].reqRole.Remove(rid);
				return;
			}
		}
	}

	void OnApplyClicked() {
		ApplyBooty(m_bootyIndex);
	}

	void OnIcoClicked(int index, Transform trans, Transform cam) {
		int rid = (int)m_data.m_bootyData[m_bootyIndex].reqRole[index];
		ShowWatchUI(rid, trans, cam);
	}

	public void CheckBootyRedPoint() {
		EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, CheckGuildRedPoint());
		EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui);
	}

	/// <summary>
	/// A player who has already applied gets no booty red point. Otherwise any booty with num above
	/// 0 shows one.
	/// </summary>
	public bool CanBootyRedPoint() {
		if (m_data == null || m_data.m_bootyData == null) {
			return false;
		}
		if (IsSelfAppliedBooty() > 0) {
			return false;
		}
		for (int i = 0; i < m_data.m_bootyData.Count; ++i) {
			var _info = m_data.m_bootyData[i];
			if (_info != null && _info.num > 0) {
				return true;
			}
		}
		return false;
	}
	#endregion

	#region 创建公会
	/// <summary>
	/// When shown, the create window is filled with the gold and diamond costs from constants.
	/// </summary>
	void ShowCreateGuildWindow(bool show = true) {
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_create_ui_window, RessType.RT_Window, show, 0, "", 
			() => {
				var win = GetGuildCreateWindow();
				if (NullUtil.IsNull(win)) {
					CDebug.LogError("open create guild window error");
					return;
				}
				if (show) {
					win.m_onCreateClicked = CreateGuild;
					int goldToCreateGuild = (int)ConstantsData.GetValue(EnumConstants.EC_CreateGuildGold);
					int dmdToCreateGuild = (int)ConstantsData.GetValue(EnumConstants.EC_CreateGuildDiamond);
					win.RefreshWindow(goldToCreateGuild, dmdToCreateGuild);
				}
				else {
					win.ClearDelegate();
				}
			});
	}

	/// <summary>
	/// Name check result 1 is treated as illegal and 2 as too long. A cost check is made only for
	/// type 1 (gold) or type 2 (diamond), and any other type goes straight to the send. On success
	/// the reply runs OnHaveGuild and sets m_needShowCreateSucTips.
	/// </summary>
	void CreateGuild(string name, int type) {
		int eligible = CheckGuildNameIsEligible(name);
		if (eligible == 1) {
			WindowRoot.ShowTips(TextData.GetText(EnumText.ET_CHRNAMEILLEGAL));
			return;
		}
		if (eligible == 2) {
			WindowRoot.ShowTips(TextData.GetText(EnumText.ET_GuildNameTooLong));
			return;
		}
		if (type == 1 && !CheckCreateGuildGoldEnough()) {
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100000);
			return;
		}
		if (type == 2 && !CheckCreateGuildDiamondEnough()) {

			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100030);
			return;
		}

		SendCreateGuild(name, type, (msg) => { OnHaveGuild(); m_needShowCreateSucTips = true; });
	}

	HandleGuildCreateWindow GetGuildCreateWindow() {
		var winRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_create_ui_window);
		if (NullUtil.IsNull(winRoot)) {
			CDebug.LogError("open guild window error");
			return null;
		}
		var createWin = winRoot as HandleGuildCreateWindow;
		if (NullUtil.IsNull(createWin)) {
			CDebug.LogError("open guild window error");
			return null;
		}
		return createWin;
	}
	#endregion

	/// <summary>
	/// Builds the level table and chapters from the map table. Each level is stored under cityIndex
	/// * keyNum + stage. Chapter n groups cities 3n-2 to 3n, and it is created, with the openLevel
	/// and CP of the row that completes it, as soon as its third distinct city is seen; then n
	/// advances. Later rows for a city of the finished chapter get chapterId n-1. For example,
	/// after cities 1, 2 and 3 close chapter 1, another row for city 3 takes the else branch with n
	/// = 2 and gets chapterId 1. A final group with fewer than three cities never becomes a
	/// chapter.
	/// </summary>
	public void InitFuBenStaticData() {
		var _rSys = GameRoot.GetGameSystem<ResourceSys>();
		Dictionary<object, ProtoBuf.IExtensible> _tables = _rSys.GetTable<ResGongHuiMapList>();
		Dictionary<int, Dictionary<int, int>> _chapterCitys = new Dictionary<int, Dictionary<int, int>>();
		// Clearing first lets a second call rebuild without duplicate keys in _levelList.
		_chapterList.Clear();
		_levelList.Clear();

		int _chapterNum = 1;
		foreach (var _item in _tables) {
			var res = _item.Value as ResGongHuiMap;
			var _level = new CGuildFuBenLevel(res);
			_levelList.Add(_level.m_cityIndex * keyNum + _level.m_stage, _level);
			if (_level.m_cityIndex <= _chapterNum * 3 && _level.m_cityIndex > (_chapterNum - 1) * 3) {
				if (!_chapterCitys.ContainsKey(_chapterNum)) {
					Dictionary<int, int> _citys = new Dictionary<int, int>();
					_citys.Add(_level.m_cityIndex, 1);
					_chapterCitys.Add(_chapterNum, _citys);
				}
				else {
					if (!_chapterCitys[_chapterNum].ContainsKey(_level.m_cityIndex)) {
						_chapterCitys[_chapterNum].Add(_level.m_cityIndex, 1);
					}
				}

				_level.m_chapterId = _chapterNum;
				if (_chapterCitys[_chapterNum].Count >= 3) {
					_chapterList.Add(new CGuildFuBenChapter(_chapterNum, _level.m_openLevel, _level.m_CP));
					foreach (var _item1 in _chapterCitys[_chapterNum].Keys) {
						// Indexing by _chapterNum - 1 works because chapters are appended in order
						// starting from 1 into a freshly cleared list.
						_chapterList[_chapterNum - 1].m_cityIndexList.Add(_item1);
						_chapterList[_chapterNum - 1].m_levelStatusList.Add(0);
						_chapterList[_chapterNum - 1].m_cityFinishPercent.Add(0f);
					}
					_chapterNum++;
				}
			}
			else if (_chapterNum > 1 && _level.m_cityIndex > (_chapterNum - 2) * 3 && _level.m_cityIndex <= (_chapterNum - 1) * 3) {
				_level.m_chapterId = _chapterNum - 1;
			}
		}
		_chapterCitys.Clear();

        m_freeTime = (int)ConstantsData.GetValue(220013);
        m_canBuyTime = (int)ConstantsData.GetValue(220014);

		//注册监听 城市进度 消息
		RegisterLevelFinishPercentResponse();
	}

	/// <summary>
	/// Three pushes feed FuBen state: per-map schedule, city reset and a stage started by someone
	/// else.
	/// </summary>
	void RegisterLevelFinishPercentResponse() {

		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_SCHEDULE_PUSH, new NetMsgCallBack(HandleLevelFinishPercentResponse));
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_RESET_CITY_PUSH, new NetMsgCallBack(HandleResetCityResponse));
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_START_PUSH, new NetMsgCallBack(HandleLevelStartByOtherResponse));
	}

	/// <summary>
	/// Schedules arrive scaled by 100; for example, 4550 becomes 45.5. The stage index passed on is
	/// map.ID % m_pullGuildNum, and the city is marked status 1 with its own schedule.
	/// </summary>
	void HandleLevelFinishPercentResponse(tortador.SCPackage msg) {
		if (msg != null && msg.body.guildPworldSchedulePushRsp != null) {
			var body = msg.body.guildPworldSchedulePushRsp;
			var map = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGongHuiMapList>(body.mapID) as ResGongHuiMap;
			var bosshp64 = body.boss_hp64;
			updateGuildFuBenLevel(map.city, (map.ID % m_pullGuildNum), body.curr_map_schedule / 100.0f, bosshp64);
			UpdateCityStatus(map.city, 1, body.curr_city_schedule / 100.0f);
			//震荡关卡状态
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GuildFuBenLevelFresh, map.ID % m_pullGuildNum);
		}
	}

	/// <summary>
	/// Resetting a city marks it status 1 with 0 progress, then restores every stage.
	/// </summary>
	void HandleResetCityResponse(tortador.SCPackage msg) {
		if (msg != null && msg.body.guildPworldResetcityPushRsp != null) {
			UpdateCityStatus(msg.body.guildPworldResetcityPushRsp.cityID, 1);  //震荡副本打开状态
			UpdateToInitCity(msg.body.guildPworldResetcityPushRsp.cityID);  //震荡副本关卡进度
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GuildFuBenOpenCityPush, msg.body.guildPworldResetcityPushRsp.cityID);
		}
	}

	/// <summary>
	/// Marks the stage as started by another player and passes the push info along.
	/// </summary>
	void HandleLevelStartByOtherResponse(tortador.SCPackage msg) {
		if (msg != null && msg.body.guildPworldStartPushRsp != null) {
			var map = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGongHuiMapList>(msg.body.guildPworldStartPushRsp.mapID) as ResGongHuiMap;
			updateGuildFuBenLevel(map.city, (map.ID % m_pullGuildNum), true, msg.body.guildPworldStartPushRsp.info);
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GuildFuBenHaveOtherStart, map.ID % m_pullGuildNum);
		}
	}

	void RefreshFubenOpenLevel() {
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GuildFubenOpenLevelRefresh);
	}

	//设置和获取今天已经打次数
	public int getAlreadyFightTime() {
		return m_alreadyFightTime;
	}

	/// <summary>
	/// Stores the data through the GuildSys instance registered on GameRoot rather than through
	/// this.
	/// </summary>
	public void setFubenData(tortador.SCPackage msg) {
		GameRoot.GetGameSystem<GuildSys>().SaveNetData(msg.body.guildPworldDataRsp);
	}

	/// <summary>
	/// Stores the fight counters and city lists, sets the loaded flag, then recomputes every city
	/// and stage status.
	/// </summary>
	public void SaveNetData(tortador.SCGuildPworldDataRsp msg) {
		m_alreadyFightTime  = msg.times;
		m_TodayFightTime = msg.surplus_times;
		m_capturedCityIDList = msg.captured_cityIDs;
		m_attackCityInfoList = msg.citys;
		m_isRequestNedData = true;
		UpdateLevelStatus();
	}

	public bool CheckIsRequestNetData() {
		return m_isRequestNedData;
	}

	/// <summary>
	/// Captured cities are applied first with status 2 at 100. Attacked cities then get status 1
	/// with their schedule, followed by each of their maps' stage data, so a city in both lists
	/// ends with the attack values.
	/// </summary>
	public void UpdateLevelStatus() {
		var _rSys = GameRoot.GetGameSystem<ResourceSys>();
		foreach (var _item in m_capturedCityIDList) {
			UpdateCityStatus(_item, 2, 100.0f);
		}
		foreach (var _item in m_attackCityInfoList) {
			UpdateCityStatus(_item.cityID, 1, _item.city_schedule / 100.0f);  //震荡副本进度
			foreach (var _item1 in _item.maps) {
				var map = _rSys.GetEntry<ResGongHuiMapList>(_item1.mapID) as ResGongHuiMap;
				updateGuildFuBenLevel(map.city, (map.ID % m_pullGuildNum), _item1);
			}
		}
	}

	/// <summary>
	/// Sets status and progress on every slot holding this city. Progress of 100 or more forces
	/// status 2, so a call with status 1 and 100 still stores 2. A city in no chapter is ignored.
	/// </summary>
	public void UpdateCityStatus(int cityIndex, int status, float finishPercent = 0) { //status 1 未打通  2已打通
		for (int _i = 0; _i < _chapterList.Count; _i++) {
			if (_chapterList[_i].m_cityIndexList.Contains(cityIndex)) {
				for (int _j = 0; _j < _chapterList[_i].m_cityIndexList.Count; _j++) {
					if (_chapterList[_i].m_cityIndexList[_j] == cityIndex) {
						_chapterList[_i].m_levelStatusList[_j] = status;
						_chapterList[_i].m_cityFinishPercent[_j] = finishPercent;
						if (finishPercent >= 100f) {
							_chapterList[_i].m_levelStatusList[_j] = 2;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Resets stages 1 to LEVEL_NUM of the city to 0 progress and the full HP from their map rows.
	/// </summary>
	public void UpdateToInitCity(int cityIndex) {
		for (int _i = 1; _i <= LEVEL_NUM; _i++) {
			var _level = getLevelByCityAndStage(cityIndex, _i);
			var map = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGongHuiMapList>(_level.m_ID) as ResGongHuiMap;
			updateGuildFuBenLevel(cityIndex, _i, 0f, map.HP);
		}
	}

	/// <summary>
	/// Chapter numbers are 1-based (list index + 1), and an unknown city defaults to chapter 1.
	/// </summary>
	public int getChapterByCityIndex(int cityIndex) {
		for (int _i = 0; _i < _chapterList.Count; _i++) {
			if (_chapterList[_i].m_cityIndexList.Contains(cityIndex)) {
				return _i + 1;
			}
		}
		return 1;
	}

	/// <summary>
	/// Counts the cities whose status is 1, the same cities getCurAttackCity lists.
	/// </summary>
	public int getCurAttackCityNum() {
		int _num = 0;
		for (int _i = 0; _i < _chapterList.Count; _i++) {
			for (int _j = 0; _j < _chapterList[_i].m_cityIndexList.Count; ++_j) {
				if (_chapterList[_i].m_levelStatusList[_j] == 1) {
					_num++;
				}
			}
		}
		return _num;
	}

	public List<int> getCurAttackCity() {
		var _cityList = new List<int>();
		for (int _i = 0; _i < _chapterList.Count; _i++) {
			for (int _j = 0; _j < _chapterList[_i].m_cityIndexList.Count; ++_j) {
				if (_chapterList[_i].m_levelStatusList[_j] == 1) {
					_cityList.Add(_chapterList[_i].m_cityIndexList[_j]);
				}
			}
		}
		return _cityList;
	}

	//解析有人征讨的城池单次征讨消息
	public void SaveGuildFuBenRankNetData(tortador.SCGuildPworldRankRsp msg) {
		m_cityIDOfRank = msg.cityID;
		m_guildFuBenRankList = msg.MapRecords;
	}

	//返回战斗记录
	public List<GuildPworldRecord> getGuildFuBenRankNetData() {
		return m_guildFuBenRankList;
	}

	/// <summary>
	/// SaveNetData also overwrites this value with surplus_times.
	/// </summary>
	public void setTodayFightTime(int time) {
		m_TodayFightTime = time;
	}

	public int getTodayFightTime() {
		return m_TodayFightTime;
	}
}
