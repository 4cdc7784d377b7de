/*
 * Shows a guild war damage ranking in one scrolling list that switches between guild rows and
 * member rows. On opening it reads HandleGuildWarMainWindow's show type to choose current or
 * last-round data from CGuildWarSys. It copies that data into two lists of row objects with
 * 1-based ranks and records the viewer's own positions. It then picks a tab and sizes the scroll
 * view, which calls SetItemDataToUI for each row it fills. Row icon clicks map back to a list
 * index through the row's object name.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandleGuildWarDamageRankWindow : WindowRoot
{
	/// <summary>
	/// Data is built before the tab and scroll view are set up, because RefreshRankScrollview reads
	/// the list counts; closing skips both steps.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		this.InitCamera(open, true, false, false, -1);
		base.InitWindow(open, state);
		if (open)
		{
			this.InitDataDetail();
			this.InitWindowDetail();
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		base.SetLabelVN("ReturnBtn/txt_title", 1202, true, new string[0]);
	}

	private void InitDataDetail()
	{
		// True selects the _last snapshots in both generators below; it is read once per opening.
		this.m_bShowLast = HandleGuildWarMainWindow.GetShowType();
		this.GenerateGuildRankList();
		this.GeneratePersonRankList();
	}

	/// <summary>
	/// Rebuilds m_listSelfRank from the chosen person rank, giving each row rank i + 1, and sets
	/// m_mineRank to the viewer's rank, or 0 when the viewer is absent or there is no data.
	/// </summary>
	private void GeneratePersonRankList()
	{
		tortador.SCGWarSiegeRank sccgwarSiegeRank = CGuildWarSys.Instance.m_cityWarPersonRank;
		if (NullUtil.IsNull(this.m_listSelfRank))
		{
			this.m_listSelfRank = new List<HandleGuildWarDamageRankWindow.SCRSelfItem>();
		}
		if (this.m_bShowLast)
		{
			sccgwarSiegeRank = CGuildWarSys.Instance.m_cityWarPersonRank_last;
		}
		// The list and own rank are reset before the null check, so a missing snapshot leaves an
		// empty list instead of rows from an earlier opening.
		this.m_listSelfRank.Clear();
		this.m_mineRank = 0;
		if (NullUtil.IsNull(sccgwarSiegeRank))
		{
			return;
		}
		for (int i = 0; i < sccgwarSiegeRank.items.Count; i++)
		{
			tortador.GWarSiegeRankItem gwarSiegeRankItem = sccgwarSiegeRank.items[i];
			// Level, VIP, name and job come from the viewer's guild member record for this rid;
			// only damage comes from the rank item, and job is passed as the position argument.
			tortador.GuildMember myGuildMemberByRid = GuildSys.Instance.GetMyGuildMemberByRid(gwarSiegeRankItem.rid);
			this.m_listSelfRank.Add(new HandleGuildWarDamageRankWindow.SCRSelfItem(myGuildMemberByRid.rid, myGuildMemberByRid.level, i + 1, gwarSiegeRankItem.harm, myGuildMemberByRid.vip, myGuildMemberByRid.name, myGuildMemberByRid.job));
			if (CAccMgr.Instance.RID == gwarSiegeRankItem.rid)
			{
				this.m_mineRank = i + 1;
			}
		}
	}

	/// <summary>
	/// Same pattern for guilds: row i gets rank i + 1, and m_mineGuildRank holds the viewer guild's
	/// rank, 0 if it is not listed.
	/// </summary>
	private void GenerateGuildRankList()
	{
		tortador.SCGWarSiegeGRank sccgwarSiegeGRank = CGuildWarSys.Instance.m_cityWarGuildRank;
		if (this.m_bShowLast)
		{
			sccgwarSiegeGRank = CGuildWarSys.Instance.m_cityWarGuildRank_last;
		}
		if (NullUtil.IsNull(this.m_listGuildRank))
		{
			this.m_listGuildRank = new List<HandleGuildWarDamageRankWindow.SCRGuildItem>();
		}
		this.m_listGuildRank.Clear();
		this.m_mineGuildRank = 0;
		if (NullUtil.IsNull(sccgwarSiegeGRank))
		{
			return;
		}
		for (int i = 0; i < sccgwarSiegeGRank.items.Count; i++)
		{
			tortador.GWarSiegeGRankItem gwarSiegeGRankItem = sccgwarSiegeGRank.items[i];
			this.m_listGuildRank.Add(new HandleGuildWarDamageRankWindow.SCRGuildItem(gwarSiegeGRankItem.gid, i + 1, gwarSiegeGRankItem.mnum, gwarSiegeGRankItem.harm, gwarSiegeGRankItem.name));
			if (GuildSys.Instance.GetSelfGuildID() == gwarSiegeGRankItem.gid)
			{
				this.m_mineGuildRank = i + 1;
			}
		}
	}

	/// <summary>
	/// A m_selfOpenState of 1 opens on tab 3, the member list with both tab buttons hidden; any
	/// other value opens the guild tab 1.
	/// </summary>
	private void InitWindowDetail()
	{
		if (this.m_selfOpenState == 1)
		{
			this.SwitchTab(3);
		}
		else
		{
			this.SwitchTab(1);
		}
		this.RefreshRankScrollview(true);
	}

	/// <summary>
	/// The scroll view, prefab and item callback are created on first use and then reused; each
	/// call resets the item count from the list for the current tab, guild count for tab 1 and
	/// member count for tabs 2 and 3.
	/// </summary>
	private void RefreshRankScrollview(bool needRefresh = false)
	{
		if(this.m_rankScrollview == null)
		{
			this.m_rankScrollview = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(this.GetTrans("rankScrRoot").gameObject);
			this.m_ItemPrefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, this.m_ItemPrefabName, RessStorgeType.RST_Never);
			this.m_rankScrollview.Init(this.GetTrans("rankScrRoot"), this.m_ItemPrefab, null, null, null, m_vecGab, new Vector2(1f, 5f), LimitScrollViewDirection.SVD_Vertical, false, null);
			this.m_rankScrollview.SetInitItemCall(new InitItemCall(this.SetItemDataToUI));
		}
		int count = 0;
		if (1 == this.m_selectTab)
		{
			count = this.m_listGuildRank.Count;
		}
		else
		{
			count = this.m_listSelfRank.Count;
		}
		this.m_rankScrollview.InitItemCount(count, needRefresh);
	}

	private void SetItemDataToUI(Transform trans, int index)
	{
		// The index is appended to the prefab name, e.g. GuildWarDamageItem7 for index 7;
		// HandleIconClick strips that prefix to find the row, so the two must stay in step.
		trans.name = this.m_ItemPrefabName + index.ToString();
		if (1 == this.m_selectTab)
		{
			this.SetLabel(this.GetTrans(trans, "rank"), this.m_listGuildRank[index].rank);
			this.SetLabel(this.GetTrans(trans, "name"), this.m_listGuildRank[index].guildName);
			this.SetLabel(this.GetTrans(trans, "numOrPos"), this.m_listGuildRank[index].participateNum);
			this.SetLabel(this.GetTrans(trans, "damage"), this.m_listGuildRank[index].damage.ToString());
			this.SetActive(this.GetTrans(trans, "head"), false);
			// Ranks are index + 1, so the highlight lands on the row matching the saved own rank;
			// an own rank of 0 matches no row.
			if (index + 1 == this.m_mineGuildRank)
			{
				this.SetActive(trans.Find("bg_mine"), true);
			}
			else
			{
				this.SetActive(trans.Find("bg_mine"), false);
			}
		}
		else if (2 == this.m_selectTab || 3 == this.m_selectTab)
		{
			this.SetLabel(this.GetTrans(trans, "rank"), this.m_listSelfRank[index].rank);
			this.SetLabel(this.GetTrans(trans, "name"), this.m_listSelfRank[index].roleName);
			this.SetLabel(this.GetTrans(trans, "numOrPos"), this.m_listSelfRank[index].position);
			this.SetLabel(this.GetTrans(trans, "damage"), this.m_listSelfRank[index].damage.ToString());
			if (this.m_listSelfRank[index].vipLevel > 0)
			{
				this.SetActive(this.GetTrans(trans, "head"), true);
				this.SetVipLevelUI(this.GetTrans(trans, "vipbg"), this.GetTrans(trans, "vipnum"), this.m_listSelfRank[index].vipLevel);
			}
			else
			{
				this.SetActive(this.GetTrans(trans, "head"), false);
			}
			if (index + 1 == this.m_mineRank)
			{
				this.SetActive(trans.Find("bg_mine"), true);
			}
			else
			{
				this.SetActive(trans.Find("bg_mine"), false);
			}
		}
	}

	/// <summary>
	/// Returns early when the tab is unchanged, so headers and button states are written only on a
	/// real change; m_selectTab starts at 0, so the first call always applies.
	/// </summary>
	private void SwitchTab(int tab)
	{
		if (this.m_selectTab == tab)
		{
			return;
		}
		this.m_selectTab = tab;
		if (1 == tab)
		{
			this.SetActive(this.GetTrans(this.GetTrans("GuildRankBtn"), "btn_press"), true);
			this.SetActive(this.GetTrans(this.GetTrans("SelfRankBtn"), "btn_press"), false);
			this.SetLabel(this.GetTrans("titles").Find("title2"), TextData.GetText(400183));
			this.SetLabel(this.GetTrans("titles").Find("title3"), TextData.GetText(400184));
			this.SetLabel(this.GetTrans("titles").Find("title4"), TextData.GetText(400185));
		}
		else
		{
			this.SetActive(this.GetTrans(this.GetTrans("GuildRankBtn"), "btn_press"), false);
			this.SetActive(this.GetTrans(this.GetTrans("SelfRankBtn"), "btn_press"), true);
			this.SetLabel(this.GetTrans("titles").Find("title2"), TextData.GetText(400186));
			this.SetLabel(this.GetTrans("titles").Find("title3"), TextData.GetText(400187));
			this.SetLabel(this.GetTrans("titles").Find("title4"), TextData.GetText(400188));
		}
		// Tab 3 hides both tab buttons, leaving the member list as the only view.
		if (3 == tab)
		{
			this.SetActive(this.GetTrans("GuildRankBtn"), false);
			this.SetActive(this.GetTrans("SelfRankBtn"), false);
		}
		else
		{
			this.SetActive(this.GetTrans("GuildRankBtn"), true);
			this.SetActive(this.GetTrans("SelfRankBtn"), true);
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);
		string name = gb.name;
		if (name == "demageItemFrame")
		{
			this.HandleIconClick(gb);
			return;
		}
		if (!(name == "GuildRankBtn"))
		{
			if (!(name == "SelfRankBtn"))
			{
				if (name == "ReturnBtn")
				{
						this.InitWindow(false, 0);
				}
				else if (name == "bg_blk" || name == "closebtn")
				{
					this.InitWindow(false, 0);
				}
			}
			else
			{
				// Tab buttons refill with needRefresh true, since both the row count and the row
				// contents change.
				this.SwitchTab(2);
				this.RefreshRankScrollview(true);
			}
		}
		else
		{
			this.SwitchTab(1);
			this.RefreshRankScrollview(true);
		}
	}

	private void HandleIconClick(GameObject gb)
	{
		string name = gb.transform.parent.name;
		// Recovers the row index from the parent name set in SetItemDataToUI: a parent named
		// GuildWarDamageItem12 yields 12.
		string s = name.Substring(this.m_ItemPrefabName.Length, name.Length - this.m_ItemPrefabName.Length);
		if (1 == this.m_selectTab)
		{
			// Guild rows pass the guild id and its city rank to ViewGuid; member rows open the
			// player view anchored to the clicked icon and the scroll view's camera.
			int guildID = this.m_listGuildRank[int.Parse(s)].guildID;
			int cityRankByGid = CGuildWarSys.Instance.GetCityRankByGid(guildID);
			CGuildWarSys.Instance.ViewGuid(guildID, cityRankByGid, 0);
		}
		else
		{
			int index = int.Parse(s);
			CGuildWarSys.Instance.ViewPlayer(gb.transform, this.m_rankScrollview.getDraggableCamera().transform, this.m_listSelfRank[index].rid, this.m_listSelfRank[index].roleName, this.m_listSelfRank[index].level);
		}
	}

	/// <summary>
	/// 1-based positions of the viewer and the viewer's guild in the current lists, 0 when not
	/// present.
	/// </summary>
	private int m_mineRank;

	private int m_mineGuildRank;

	private TortaDorLimitScrollView m_rankScrollview;

	private GameObject m_ItemPrefab;

	/// <summary>
	/// Used both to load the row prefab and as the prefix of every row object name.
	/// </summary>
	private string m_ItemPrefabName = "GuildWarDamageItem";

	private Vector2 m_vecGab = new Vector2(635f, 60f);

	private List<HandleGuildWarDamageRankWindow.SCRGuildItem> m_listGuildRank;

	private List<HandleGuildWarDamageRankWindow.SCRSelfItem> m_listSelfRank;

	/// <summary>
	/// 1 is the guild tab, 2 the member tab with tab buttons, 3 the member tab without them.
	/// </summary>
	private int m_selectTab;

	private bool m_bShowLast;

	public class SCRGuildItem
	{
		public SCRGuildItem()
		{
		}

		public SCRGuildItem(int _gid, int _rank, int _participateNum, long _damage, string _guildName)
		{
			this.guildID = _gid;
			this.rank = _rank;
			this.participateNum = _participateNum;
			this.damage = _damage;
			this.guildName = _guildName;
			this.icon = "";
		}

		public int guildID;

		public int rank;

		public int participateNum;

		public long damage;

		public string guildName;

		public string icon;
	}

	public class SCRSelfItem
	{
		public SCRSelfItem()
		{
		}

		public SCRSelfItem(long _rid, int _level, int _rank, long _damage, int _vip, string _roleName, int _position)
		{
			this.rid = _rid;
			this.level = _level;
			this.rank = _rank;
			this.damage = _damage;
			this.roleName = _roleName;
			this.vipLevel = _vip;
			// Position text is set only when the title map holds this value; otherwise position
			// stays null.
			if (GuildSys.m_titleTextMap.ContainsKey((GuildTitleType)_position))
			{
				this.position = TextData.GetText(GuildSys.m_titleTextMap[(GuildTitleType)_position]);
			}
		}

		public long rid;

		public int level;

		public int rank;

		public int avatar;

		public int vipLevel;

		public long damage;

		public string roleName;

		public string position;
	}
}
