/*
 * Lists open PVE teams for one difficulty and lets the player create a team, auto-match or join a
 * listed team. Difficulty buttons in a button group are named by a fixed prefix plus an index, and
 * that index is both the selected difficulty and the value sent with list and join requests. The
 * team list comes from PveTeamDataMgr; it is requested on each difficulty click, every two seconds
 * of game time through UpdatePerSecond, and at once whenever the refresh event arrives while the
 * window is open. Each response is drawn into a lazily built limited scroll view, and an item's
 * index is written into its object name so that a join click can map back to the team.
 */
using tortador;
using zenrelin;
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandlePveTeamTeamMainWindow : WindowRoot
{
	private enum PveDiffcultType
	{
		PDT_All,
		PDT_Simple,
		PDT_Normal,
		PDT_Hard,
		PDT_Sura,
		PDT_Fire,
		PDT_WuShuang
	}

	private const string Str_Diff_Pre = "btn_diffcult";

	private const string Str_TeamItem = "pve_team_member_item";

	/// <summary>
	/// Minimum game-time gap, in the units of GameRoot.m_gameTime, between polled list requests.
	/// </summary>
	private const float M_UPDATE_DELTA_TIME = 2f;

	private TortaDorButtonGroup m_btnDiffcults;

	private int m_nSelDiffcult;

	private TortaDorLimitScrollView m_teamScrollView;

	private float m_lastUpdateTime;

	private List<Transform> m_trans;

	public override void InitWindow(bool open = true, int state = 0)
	{
		base.InitCamera(open, false, -1, false);
		base.InitWindow(open, state);
		// For the TH language, the first difficulty button's label resizes freely instead of using
		// its default overflow.
		if (MultilingualSys.Instance.GetLang() == LangEnum.TH)
		{
			Transform trans = base.GetTrans("btn_diffcult0/btn_title");
			if (trans != null)
			{
				trans.GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeFreely;
			}
		}
		if (open)
		{
			// The scroll view is drawn from whatever list is cached before the new difficulty is
			// applied; the button click that follows then requests the list for the state.
			this.InitWindowDetail();
			this.m_nSelDiffcult = state;
			this.m_btnDiffcults.ClickButton(base.GetTrans("btn_diffcult" + this.m_nSelDiffcult.ToString()), true);
		}
	}

	private void InitWindowDetail()
	{
		this.RefreshScrollView(true);
		this.SetLabel(base.GetTrans("title"), "Rule the World");
		this.SetLabel(base.GetTrans("btn_matching/btn_title"), TextData.GetText(193104));
		this.SetLabel(base.GetTrans("btn_diffcult1/btn_title"), TextData.GetText(100203));
		this.SetLabel(base.GetTrans("btn_diffcult3/btn_title"), TextData.GetText(100205));
		this.SetLabel(base.GetTrans("btn_diffcult5/btn_title"), TextData.GetText(100207));
		this.SetLabel(base.GetTrans("btn_diffcult6/btn_title"), TextData.GetText(108205));
		// Turkey and Arab return right after setting their title, so for them the Russia check is
		// never reached.
		if (LocalSys.Instance.IsOverSeaEnglish())
		{
			this.SetLabel(base.GetTrans("title"), "Rule the World");
		}
		if (LocalSys.Instance.IsTurkey)
		{
			this.SetLabel(base.GetTrans("title"), "Dünyayı Yönet");
			return;
		}
		if (LocalSys.Instance.IsArab)
		{
			this.SetLabel(base.GetTrans("title"), "احكم العالم");
			return;
		}
		if (LocalSys.Instance.IsRussia())
		{
			this.SetLabel(base.GetTrans("title"), "Править Миром");
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		this.m_btnDiffcults = new TortaDorButtonGroup(base.GetTrans("diffcult_root"), true, false);
		// Forces a refresh, skipping the two-second gap, but only while the window is open.
		EventSys.Instance.AddHander(EEventType.PveTeamSys_RefreshPveList, delegate(EEventType eventid, object o1, object o2)
		{
			if (this.m_open)
			{
				this.UpdateTeamInfo(true);
			}
		});
		this.SetLabelVN("title", 510004, true, new string[0]);
		this.SetLabelVN("btn_matching/btn_title", 193104, true, new string[0]);
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// A click on the difficulty button that is already selected is ignored before even the
		// base handler runs.
		if (this.m_btnDiffcults.GetLastClick() == gb.transform)
		{
			return;
		}
		base.HandleWidgetClick(gb);
		string name = gb.name;
		if (name.Contains("btn_diffcult"))
		{
			// Takes the digits after the prefix, e.g. "btn_diffcult3" gives difficulty 3.
			string s = name.Substring("btn_diffcult".Length);
			this.HandleBtnGroupClick(int.Parse(s));
		}
		string text;
		// A difficulty button matches none of these names and falls out through the final return.
		if ((text = name) != null)
		{
			if (!(text == "btn_close"))
			{
				if (!(text == "btn_creat"))
				{
					if (!(text == "btn_matching"))
					{
						if (!(text == "btn_join"))
						{
							return;
						}
						this.ClickJoinBtn(gb);
					}
					else
					{
						this.ClickAutoMatch();
					}
				}
				else
				{
					// The create window receives the current difficulty as its state.
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_creatteam_ui_window, true, this.m_nSelDiffcult, "");
				}
			}
			else
			{
				this.InitWindow(false, 0);
			}
		}
	}

	private void ClickAutoMatch()
	{
		// Team id 0 is passed with the selected difficulty, unlike a direct join, which passes a
		// real team id.
		PveTeamDataMgr.Instance.ReqJoinTeam(0, this.m_nSelDiffcult, 0);
	}

	private void ClickJoinBtn(GameObject gb)
	{
		string name = gb.transform.parent.gameObject.name;
		// The parent item was renamed in the scroll view callback, e.g. "pve_team_member_item4"
		// gives index 4 into the cached team list.
		int index = int.Parse(name.Substring(HandlePveTeamTeamMainWindow.Str_TeamItem.Length));
		List<TeamPVETeamAbsInfo> pveTeamList = PveTeamDataMgr.Instance.PveTeamList;
		if (index >= pveTeamList.Count)
		{
			Debug.LogError("ClickJoinBtn index overflow");
			return;
		}
		ResPve resPve = ResourceSys.Instance.GetEntry<ResPveList>(pveTeamList[index].difficul) as ResPve;
		if (resPve == null)
		{
			return;
		}
		// Before requesting a join, checks that the player holds enough of the cost item for the
		// team's own difficulty; if not, shows a tip naming the item.
		Item item = PackSys.CreateInstance().GetItem(resPve.cost.id);
		if (item.m_own < resPve.cost.num)
		{
			WindowRoot.ShowTips(TextData.GetText(193107, new string[]
			{
				item.m_resItem.name
			}));
			return;
		}
		int teamID = pveTeamList[index].teamID;
		PveTeamDataMgr.Instance.ReqJoinTeam(teamID, pveTeamList[index].difficul, 0);
	}

	protected new void OnDestroy()
	{
		base.OnDestroy();
	}

	private void HandleBtnGroupClick(int nState)
	{
		if (this.m_btnDiffcults.ClickButton(base.GetTrans(HandlePveTeamTeamMainWindow.Str_Diff_Pre + nState.ToString()), false))
		{
			PveTeamDataMgr instance = PveTeamDataMgr.Instance;
			int diffcultState = nState;
			// The selected difficulty changes only when the list response arrives, so until then
			// polls and joins still use the old one.
			instance.ReqTeamList(diffcultState, delegate
			{
				this.RefreshScrollView(true);
				this.m_nSelDiffcult = nState;
			});
		}
	}

	private void RefreshScrollView(bool isResetPosition = true)
	{
		// Resets the poll timer, so drawing a list also delays the next timed request.
		this.UpdateUpTime();
		List<TeamPVETeamAbsInfo> teamList = PveTeamDataMgr.Instance.PveTeamList;
		// An empty or null list shows the "no team" label and hides the scroll view if one was
		// built.
		if (teamList == null || teamList.Count == 0)
		{
			this.SetActive(base.GetTrans("nopo_label"), true);
			if (this.m_teamScrollView != null)
			{
				this.SetActive(this.m_teamScrollView.transform, false);
			}
			return;
		}
		if (this.m_teamScrollView == null)
		{
			this.m_teamScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(base.GetTrans("scroll_view_root").gameObject);
			this.m_teamScrollView.Init(base.GetTrans("scroll_view_root"), ResourceMgr.InitAsset(RessType.RT_UIItem, HandlePveTeamTeamMainWindow.Str_TeamItem, RessStorgeType.RST_Never) as GameObject, null, null, null, new Vector2(772f, 110f), new Vector2(1f, 5f), LimitScrollViewDirection.SVD_Vertical, true, null);
		}
		this.SetActive(this.m_teamScrollView.transform, true);
		this.SetActive(base.GetTrans("nopo_label"), false);
		// The callback captures this call's list, so items map to the list current at this
		// refresh.
		this.m_teamScrollView.SetInitItemCall(delegate(Transform trans, int index)
		{
			if (index > teamList.Count)
			{
				return;
			}
			trans.name = HandlePveTeamTeamMainWindow.Str_TeamItem + index.ToString();
			this.SetLabelVN(base.GetTrans(trans, "btn_join/Label"), 193106, true, new string[0]);
			this.SetLabelVN(base.GetTrans(trans, "fighting"), 982002, true, new string[0]);
			TeamPVETeamAbsInfo teamPVETeamAbsInfo = teamList[index];
			this.SetSprite(base.GetTrans(trans, "headico"), GetHeadByAvatar(teamPVETeamAbsInfo.leader.avatar));
			this.SetLabel(base.GetTrans(base.GetTrans(trans, "zdl"), "value"), TextData.GetText(3182) + ":" + teamPVETeamAbsInfo.leader.fight);
			this.SetLabel(base.GetTrans(trans, "btn_join/Label"), TextData.GetText(193106));
			ResPve resPve = (ResPve)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPveList>(teamList[index].difficul);
			this.SetLabel(base.GetTrans(trans, "diffcult_label"), resPve.name);
			string text = "";
			if (teamPVETeamAbsInfo.leader.zname != null)
			{
				// Keeps only the first word of the zone name, e.g. leader "Kai" with zone "East
				// Gate" shows "Kai-East".
				text = "-" + teamPVETeamAbsInfo.leader.zname.Replace(' ', '-').Split(new char[]
				{
					'-'
				})[0];
			}
			this.SetLabel(base.GetTrans(trans, "name"), teamPVETeamAbsInfo.leader.name + text);
			this.SetLabel(base.GetTrans(trans, "level"), teamPVETeamAbsInfo.leader.level);
			this.SetLabel(base.GetTrans(trans, "fighting"), TextData.GetText(400491));
			// Status 1 shows only the fighting label. Otherwise a count of 5 shows the full mark
			// without a join button, and any other count shows the join button with a count such
			// as "3/5".
			if (teamPVETeamAbsInfo.status == 1)
			{
				this.SetActive(base.GetTrans(trans, "num"), false);
				this.SetActive(base.GetTrans(trans, "full"), false);
				this.SetActive(base.GetTrans(trans, "btn_join"), false);
				this.SetActive(base.GetTrans(trans, "fighting"), true);
			}
			else if (teamPVETeamAbsInfo.memberNum == 5)
			{
				this.SetActive(base.GetTrans(trans, "full"), true);
				this.SetActive(base.GetTrans(trans, "num"), true);
				this.SetLabel(base.GetTrans(trans, "num"), teamPVETeamAbsInfo.memberNum + "/" + 5);
				this.SetActive(base.GetTrans(trans, "btn_join"), false);
				this.SetActive(base.GetTrans(trans, "fighting"), false);
			}
			else
			{
				this.SetActive(base.GetTrans(trans, "full"), false);
				this.SetActive(base.GetTrans(trans, "btn_join"), true);
				this.SetActive(base.GetTrans(trans, "num"), true);
				this.SetActive(base.GetTrans(trans, "fighting"), false);
				this.SetLabel(base.GetTrans(trans, "num"), teamPVETeamAbsInfo.memberNum + "/" + 5);
			}
		});
		this.m_teamScrollView.InitItemCount(teamList.Count, isResetPosition);
	}

	protected override void UpdatePerSecond()
	{
		base.UpdatePerSecond();
		this.UpdateTeamInfo(false);
	}

	private void UpdateTeamInfo(bool force)
	{
		// With a last update at 10 and game time 11.5 nothing is sent; at 12 or later a request
		// goes out.
		if (GameRoot.m_gameTime - this.m_lastUpdateTime >= M_UPDATE_DELTA_TIME || force)
		{
			this.UpdateUpTime();
			// Captures the difficulty at request time; a response that arrives after the player
			// switched difficulty or closed the window is dropped.
			int nstate = this.m_nSelDiffcult;
			PveTeamDataMgr.Instance.ReqTeamList(this.m_nSelDiffcult, delegate
			{
				if (this.m_open && nstate == this.m_nSelDiffcult)
				{
					this.RefreshScrollView(false);
				}
			});
		}
	}

	private void UpdateUpTime()
	{
		this.m_lastUpdateTime = GameRoot.m_gameTime;
	}
}
