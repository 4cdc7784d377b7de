/*
 * Lists the guild-war reward table as rows grouped by rank and tab kind, each row showing three
 * reward sets. GenerateWarAwardDatas builds a dictionary from the ResGuildWarPrizetList table on
 * first use, keyed by rank and kind, and assigns each table entry to the master, general or member
 * slot of its row. Each tab change then filters the rows matching m_selectTab into m_awardWarList
 * and tells the limited scroll view the new count. The scroll view calls SetAwardItemData for each
 * visible row, which merges and draws the rewards. State 1 hides the tabs and forces kind 3.
 */
using zenrelin;
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 协会战攻防战奖励菜单
/// </summary>
class HandleGuildWarAwardWindow : WindowRoot
{
	/// <summary>
	/// Dictionary key pairing a rank with a tab kind. The overridden Equals and GetHashCode make
	/// two separately built keys with the same values find the same row.
	/// </summary>
	private class ShowItemKey
	{
		public int IDrank;
		public int kind ;

		override public int GetHashCode()
		{
			// For example, rank 2 and kind 1 hash to 2001.
			return this.IDrank * 1000 + this.kind;
		}

		public bool Equals(ShowItemKey obj)
		{
			return obj.IDrank == this.IDrank && obj.kind == this.kind;
		}
		public override bool Equals(object obj)
		{
			if (null == obj)
				return false;

			ShowItemKey otherKey = obj as ShowItemKey;
			if (null == otherKey)
				return false;

			return this.Equals(otherKey);
		}
	}

	private class AwardShowItem
	{
		public ResGuildWarPrizet masterAward;
		public ResGuildWarPrizet generalAward;
		public ResGuildWarPrizet memberAward;
		/// <summary>
		/// ID and title are both read from masterAward, so a row needs its master entry before
		/// these are used.
		/// </summary>
		public GuildWarPrizetID ID
		{
			get { return this.masterAward.ID; }
		}
		public string title
		{
			get { return this.masterAward.title; }
		}
	}

	string m_prefabName = "GuildWarAwardItem";
	Vector2 m_vecGab = new Vector2(810.0f, 130.0f);
	TortaDorLimitScrollView m_awardScr;
	List<AwardShowItem> m_awardWarList = new List<AwardShowItem>();
	/// <summary>
	/// Built only once, on the first GenerateWarAwardDatas call, and reused for every later tab
	/// filter.
	/// </summary>
	Dictionary<ShowItemKey, AwardShowItem> m_awardDic;
	/// <summary>
	/// 1 and 2 are the two tabs; 3 is forced when the window opens with state 1.
	/// </summary>
	int m_selectTab = 1;

	public override void InitWindow(bool open = true, int state = 0)
	{
		this.InitCamera(open);
		base.InitWindow(open, state);
		if (open == true)
		{
			this.InitWindowDetail(state);
		}
		else
		{
			// Closing resets the tab, so the next non-state-1 opening starts on tab 1.
			m_selectTab = 1;
		}
	}

	//游戏开始只执行一次
	protected override void CreateWindow()
	{
		base.CreateWindow();
		// Stored here because SetAwardConfigs looks up item entries through it, and CreateWindow
		// runs before any row is drawn.
		m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();

		SetLabel("head/list2/txt_title", TextData.GetText(500062));
		SetLabel("head/list3/txt_title", TextData.GetText(500063));
		SetLabel("head/list4/txt_title", TextData.GetText(500064));
		// For this locale, the three column titles just set are written again through SetLabelVN.
		if (LocalSys.Instance.IsMIRALIO)
		{
			SetLabelVN("head/list2/txt_title", 500062, true);
			SetLabelVN("head/list3/txt_title", 500063, true);
			SetLabelVN("head/list4/txt_title", 500064, true);

		}
	}

	private void InitWindowDetail(int state)
	{
		if (state == 1)
		{
			SetLabel(GetTrans("txt_title"), TextData.GetText(190067));
		}
		else
		{
			SetLabel(GetTrans("txt_title"), TextData.GetText(190073));
		}

		// Fills the list with the remembered tab, or with kind 3 when state is 1.
		HandleTabClick(m_selectTab,state);
	}

	void GenerateWarAwardDatas()
	{
		if(null==m_awardDic)
		{
			m_awardDic = new Dictionary<ShowItemKey, AwardShowItem>();
			Dictionary<object, IExtensible > dicItem = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResGuildWarPrizetList>();
			foreach ( KeyValuePair<object, IExtensible > dicval in dicItem )
			{
				ResGuildWarPrizet resItem = (ResGuildWarPrizet)dicval.Value;
				GuildWarPrizetID ID =  (GuildWarPrizetID)dicval.Key;
				int rank = ID.rank;
				int type = ID.type;

				ShowItemKey showKey = new ShowItemKey();
				// Types 1, 3 and 5 go to kind 1, and 2, 4 and 6 to kind 2. Every other type,
				// including 7, 8 and 9, goes to kind 3.
				if (1 == type || 3 == type || 5 == type)
				{
					showKey.IDrank = rank;
					showKey.kind = 1;
				}
				else if ( 2 == type || 4 == type || 6 == type )
				{
					showKey.IDrank = rank;
					showKey.kind = 2;
				}
				else
				{
					showKey.IDrank = rank;
					showKey.kind = 3;
				}

				if (!m_awardDic.ContainsKey(showKey))
				{
					m_awardDic.Add(showKey, new AwardShowItem());
				}
				AwardShowItem item = m_awardDic[showKey];

				// Slots within a row: types 1, 2 and 9 fill member, 3, 4 and 7 fill master, and 5,
				// 6 and 8 fill general. A type not listed creates a row key but fills no slot.
				switch (type)
				{
					case 1:
					case 2:
					case 9:
						{
							item.memberAward = resItem;
							break;
						}
					case 3:
					case 4:
					case 7:
						{
							item.masterAward = resItem;
							break;
						}
					case 5:
					case 6:
					case 8:
						{
							item.generalAward = resItem;
							break;
						}
				}
			}
		}

		// The list is rebuilt on every call, keeping only rows whose kind matches m_selectTab.
		m_awardWarList.Clear();
		foreach(KeyValuePair<ShowItemKey,AwardShowItem> showItem in m_awardDic)
		{
			ShowItemKey sKey = showItem.Key;
			if(CheckType(sKey))
				m_awardWarList.Add(showItem.Value);
		}
	}

	private bool CheckType(ShowItemKey sKey)
	{
		if(sKey.kind == m_selectTab)
		{
			return true;
		}

		return false;
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);
		string name = gb.name;
		switch (name)
		{
			case "tab1":
				m_selectTab = 1;
				HandleTabClick(1);
				break;
			case "tab2":
				m_selectTab = 2;
				HandleTabClick(2);
				break;
			case "closebtn":
				InitWindow(false);
				break;

		}
	}

	private void HandleTabClick(int tab, int state = 0)
	{
		// In state 1 only kind 3 exists, so both tabs are hidden. Otherwise the tab's "selected"
		// marker is switched to match the chosen tab.
		if (state == 1)
		{
			//协会战本来就只有一个,没有切换
			SetActive(GetTrans("tab1"), false);
			SetActive(GetTrans("tab2"), false);
			m_selectTab = 3;
			
		}
		else
		{
			SetActive(GetTrans("tab1"), true);
			SetActive(GetTrans("tab2"), true);
			Transform tabSelfButton = GetTrans(GetTrans("tab1"), "selected");
			Transform tabGuildButton = GetTrans(GetTrans("tab2"), "selected");

			m_selectTab = tab;
			if (1 == m_selectTab)
			{
				SetActive(tabSelfButton, true);
				SetActive(tabGuildButton, false);
			}
			else
			{
				SetActive(tabSelfButton, false);
				SetActive(tabGuildButton, true);
			}
		}

		// The list is regenerated and the scroll view refreshed on every tab change; true asks the
		// scroll view to reset its position.
		GenerateWarAwardDatas();
		RefershScrollView(true);
	}

	void RefershScrollView(bool needResPos = false)
	{
		// The scroll view is created on first use with the row prefab, spacing m_vecGab and a 1 by
		// 4 layout. Its item callback is SetAwardItemData.
		if (null == m_awardScr)
		{
			m_awardScr = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("scroll_view_root").gameObject);
			GameObject cloneObj = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_prefabName, RessStorgeType.RST_Never);
			m_awardScr.Init(GetTrans("scroll_view_root"), cloneObj, null, null, null, m_vecGab, new Vector2(1, 4), LimitScrollViewDirection.SVD_Vertical);
			m_awardScr.SetInitItemCall(SetAwardItemData);
		}
		m_awardScr.InitItemCount(m_awardWarList.Count, needResPos);
	}
	//如果成为公用借口需要传入参数
	string GetChineseNum(int num)
	{
		List<int> numberLs = new List<int>();

		if (num > 0 && num <= 10)
		{
			numberLs.Add(num - 1);
		}
		else if (num < 100)
		{

			int unit = num % 10;
			num /= 10;
			if (num != 1)
			{
				numberLs.Add(num - 1);
			}

			numberLs.Add(9);

			if (unit != 0)
			{
				numberLs.Add(unit - 1);
			}
		}

		string ret = "";
		for (int i = 0; i < numberLs.Count; ++i)
		{
			ret += TextData.GetText(171045 + numberLs[i]);
		}

		return ret;
	}
	void SetAwardItemData(Transform trans, int index)
	{
		// Rows are reused, so the name is reset to the prefab name plus the index, and all four
		// name nodes are hidden before one is chosen.
		trans.name = m_prefabName + index;
		int rank = m_awardWarList[index].ID.rank;
		string rankName="";

		for(int i = 1;i <= 4;++i)
		{
			SetActive(GetTrans(trans, "name" + i), false);
		}

		Transform rankTran;
		// Ranks 1 to 3 show their own node "name1" to "name3" with an empty label. Higher ranks
		// use "name4" with the row's title.
		if (rank <= 3)
		{
			rankTran = GetTrans(trans, "name" + rank);
			SetActive(rankTran, true);
		}
		else
		{
			rankTran = GetTrans(trans, "name4");
			rankName = m_awardWarList[index].title;
			SetActive(rankTran, true);
		}

		SetLabel(rankTran, rankName);

		// reward1 is member plus master, reward2 is member plus general, and reward3 is member
		// alone. This needs memberAward on every row, and masterAward and generalAward for the
		// merged sets.
		SetAwardConfigs(GetTrans(trans, "reward1"), MergeAwardData(m_awardWarList[index].memberAward, m_awardWarList[index].masterAward));
		SetAwardConfigs(GetTrans(trans, "reward2"), MergeAwardData(m_awardWarList[index].memberAward, m_awardWarList[index].generalAward));
		SetAwardConfigs(GetTrans(trans, "reward3"), m_awardWarList[index].memberAward.award);
	}

	List<PrizeItem> MergeAwardData(ResGuildWarPrizet mainLs, ResGuildWarPrizet addLs)
	{
		// Sums counts by item id into new PrizeItem objects, so the table entries are never
		// modified. For example, main {101:5} and add {101:3, 102:1} give 101:8 and 102:1.
		List<PrizeItem> retMergeAward = new List<PrizeItem>();
		Dictionary<int, PrizeItem> dicMergeAward = new Dictionary<int, PrizeItem>();
		foreach(PrizeItem item in mainLs.award)
		{
			if (!dicMergeAward.ContainsKey(item.id))
			{
				PrizeItem newItem = new PrizeItem();
				newItem.id = item.id;
				newItem.num = item.num;
				dicMergeAward.Add(item.id, newItem);
			}
			else
			{
				dicMergeAward[item.id].num += item.num;
			}
		}
		foreach (PrizeItem item in addLs.award)
		{
			if (!dicMergeAward.ContainsKey(item.id))
			{
				PrizeItem newItem = new PrizeItem();
				newItem.id = item.id;
				newItem.num = item.num;
				dicMergeAward.Add(item.id, newItem);
			}
			else
			{
				dicMergeAward[item.id].num += item.num;
			}
		}
		//取得字典中比,将PrizeItem提取出来
		foreach (PrizeItem item in dicMergeAward.Values)
		{
			retMergeAward.Add(item);
		}

		dicMergeAward.Clear();
		return retMergeAward;
	}
	void SetAwardConfigs(Transform trans, List<PrizeItem> award)
	{
		// One slot "article1", "article2" and so on for each child of trans. The i-th award fills
		// slot i+1, later slots are hidden, and awards beyond the child count are not drawn.
		for (int i = 0; i < trans.childCount; ++i)
		{
			int index = i + 1;
			Transform btmTrans = GetTrans(trans, "article" + index);
			if (i < award.Count)
			{
				ResItem resItem = (ResItem)m_resourceSys.GetEntry<ResItemsList>(award[i].id);
				SetActive(btmTrans, true);
				SetQulity(GetTrans(btmTrans, "frame_quality"), resItem.quality);
				SetSprite(GetTrans(btmTrans, "icon"), resItem.icon);
				SetLabel(GetTrans(btmTrans, "num"), GetShowNumber(award[i].num));
				CheckGemIsCanShow( btmTrans, resItem, true, GetTrans(btmTrans, "icon"));
				InitToolShowItem( btmTrans, resItem, false, null, m_awardScr);
			}
			else
			{
				SetActive(btmTrans, false);
			}
		}
	}
}
