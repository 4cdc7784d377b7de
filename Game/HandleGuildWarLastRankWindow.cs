/*
 * Shows the previous guild war duel result as a ranked list, along with the viewer guild's place
 * in it. Opening reads the last duel result from CGuildWarSys, counts the viewer guild's position,
 * and fills a scroll view of rank, guild and leader rows. GetIsISGuildWar selects between the
 * ordinary and cross-server layouts. As rows are filled, their guild-name and leader-name labels
 * are mapped to row indices in two dictionaries, which HandleWidgetClick uses to open guild or
 * player views.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleGuildWarLastRankWindow : WindowRoot
{
	public override void InitWindow(bool open = true, int state = 0)
	{
		this.InitCamera(open, true, true, false, -1);
		base.InitWindow(open, state);
		if (open)
		{
			this.InitWindowDetail();
			return;
		}
		this.CloseWindowDetail();
	}

	private void CloseWindowDetail()
	{
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		this.SetLabelForce(this.GetTrans("tittle_kind"), TextData.GetText(500070), true, new string[0]);
		this.SetLabelForce(this.GetTrans("ordinary/titleGuildName"), TextData.GetText(500071), true, new string[0]);
		this.SetLabelForce(this.GetTrans("ordinary/titleMaster"), TextData.GetText(500073), true, new string[0]);
		this.SetLabelForce(this.GetTrans("btn_lastweek/txt"), TextData.GetText(500074), true, new string[0]);
		this.SetLabelForce(this.GetTrans("interservice/titleGuildName"), TextData.GetText(500071), true, new string[0]);
		this.SetLabelForce(this.GetTrans("interservice/titleMaster"), TextData.GetText(500073), true, new string[0]);
		if (LocalSys.Instance.IsMIRALIO)
		{
			this.SetLabelVN("tittle_kind", 500070, true, new string[0]);
			this.SetLabelVN("titleGuildName", 500071, true, new string[0]);
			this.SetLabelVN("titleMaster", 500073, true, new string[0]);
			this.SetLabelVN("btn_lastweek/txt", 500074, true, new string[0]);
		}
	}

	private void InitWindowDetail()
	{
		// A missing result is replaced by an empty one, so the Count and indexing below see zero
		// rows instead of null.
		this.m_PKWarAllResLast = CGuildWarSys.Instance.m_gwDuelResult_last;
		if (NullUtil.IsNull(this.m_PKWarAllResLast))
		{
			this.m_PKWarAllResLast = new tortador.SCGWarDuelResult();
		}
		// m_myRank becomes the 1-based position of the viewer's guild, or 0 if absent; if the
		// guild id appeared twice, the later position would win.
		this.m_myRank = 0;
		int num = 0;
		foreach (tortador.GWarDuelResultItem gwarDuelResultItem in this.m_PKWarAllResLast.result)
		{
			num++;
			if (GuildSys.Instance.GetSelfGuildID() == gwarDuelResultItem.gid)
			{
				this.m_myRank = num;
			}
		}
		this.RefreshScrollView(true);
		this.SetMyRankInfo();
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			this.ShowChild(this.GetTrans("title_root"), "interservice", true);
			this.SetLabel(this.GetTrans("title_root/interservice/titleService"), "[ffe1ad]" + TextData.GetText(182148));
		}
		else
		{
			this.ShowChild(this.GetTrans("title_root"), "ordinary", true);
		}
	}

	private void SetMyRankInfo()
	{
		this.SetLabel(this.GetTrans("my_rank_num"), this.m_myRank);
	}

	private void RefreshScrollView(bool resetCamera)
	{
		if(this.m_scrollView == null)
		{
			this.m_scrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(this.GetTrans("rankItemScrollView").gameObject);
			GameObject itemPrefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, this.m_itemPrefabName, RessStorgeType.RST_Never);
			this.m_scrollView.Init(this.GetTrans("rankItemScrollView"), itemPrefab, null, null, null, m_vecGab, new Vector2(1f, 5f), LimitScrollViewDirection.SVD_Vertical, false, null);
			this.m_scrollView.SetInitItemCall(new InitItemCall(this.SetItemDataToUI));
		}
		// Both maps are cleared before recounting, since the scroll view reuses row transforms and
		// each filled row registers its labels again.
		this.m_guidNameTransDic.Clear();
		this.m_leaderNameTransDic.Clear();
		this.m_scrollView.InitItemCount(this.m_PKWarAllResLast.result.Count, resetCamera);
	}

	private void SetItemDataToUI(Transform trans, int index)
	{
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			this.ShowChild(trans, "inter_ser", true);
			trans = this.GetTrans(trans, "inter_ser");
			this.SetLabel(this.GetTrans(trans, "label_servename"), this.m_PKWarAllResLast.result[index].leader.zname);
		}
		else
		{
			this.ShowChild(trans, "ordinary", true);
			trans = this.GetTrans(trans, "ordinary");
		}
		int rank = index + 1;
		this.SetActive(this.GetTrans(trans, "label_num"), true);
		this.SetLabel(this.GetTrans(trans, "label_num"), TextData.GetText(171236, new string[]{
			rank.ToString()
		}));
		Transform guildNameTrans = this.GetTrans(trans, "label_guildname");
		this.SetLabel(guildNameTrans, this.m_PKWarAllResLast.result[index].name);
		// A reused label may still map to an older row, so its entry is replaced, because
		// Dictionary.Add throws on a duplicate key.
		if (this.m_guidNameTransDic.ContainsKey(guildNameTrans))
		{
			this.m_guidNameTransDic.Remove(guildNameTrans);
		}
		this.m_guidNameTransDic.Add(guildNameTrans, index);
		Transform leaderNameTrans = this.GetTrans(trans, "label_peoplename");
		this.SetLabel(this.GetTrans(trans, "label_peoplename"), this.m_PKWarAllResLast.result[index].leader.name);
		if (this.m_leaderNameTransDic.ContainsKey(leaderNameTrans))
		{
			this.m_leaderNameTransDic.Remove(leaderNameTrans);
		}
		this.m_leaderNameTransDic.Add(leaderNameTrans, index);
		if (GuildSys.Instance.GetSelfGuildID() == this.m_PKWarAllResLast.result[index].gid)
		{
			this.SetActive(this.GetTrans(trans, "bg_mine"), true);
		}
		else
		{
			this.SetActive(this.GetTrans(trans, "bg_mine"), false);
		}
		// The top three ranks show a badge instead of the number: index 0 gives rank 1, turning on
		// bg_1 and hiding label_num, while index 3 gives rank 4 and keeps the number with every
		// badge off.
		for (int i = 1; i <= 3; i++)
		{
			this.SetActive(this.GetTrans(trans, "bg_" + i), false);
		}
		if (rank >= 1 && rank <= 3)
		{
			this.SetActive(this.GetTrans(trans, "bg_" + rank), true);
			this.SetActive(this.GetTrans(trans, "label_num"), false);
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);
		// Mapped labels are checked before widget names, so clicking a guild or leader name opens
		// its view and stops there.
		if (this.m_guidNameTransDic.ContainsKey(gb.transform))
		{
			int index = this.m_guidNameTransDic[gb.transform];
			CGuildWarSys.Instance.ViewGuid(this.m_PKWarAllResLast.result[index].gid, 0, this.m_PKWarAllResLast.result[index].leader.zid);
			return;
		}
		if (this.m_leaderNameTransDic.ContainsKey(gb.transform))
		{
			int leaderIndex = this.m_leaderNameTransDic[gb.transform];
			CGuildWarSys.Instance.ViewPlayer(gb.transform, this.m_scrollView.getDraggableCamera().transform, (int)this.m_PKWarAllResLast.result[leaderIndex].leader.rid, this.m_PKWarAllResLast.result[leaderIndex].leader.name, this.m_PKWarAllResLast.result[leaderIndex].leader.lev);
			return;
		}
		string widgetName = gb.name;
		if (widgetName == "closeBtn")
		{
			this.InitWindow(false, 0);
			return;
		}
		if (!(widgetName == "btn_lastweek"))
		{
			return;
		}
		// Marks last-round data for display, which HandleGuildWarDamageRankWindow also reads
		// through GetShowType when it opens, then opens the main window.
		HandleGuildWarMainWindow.SetShowType(true);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_main_ui_window, true, 0, "");
	}

	/// <summary>
	/// InitWindowDetail sets this to 0 before counting, so -1 is only seen before the first
	/// opening.
	/// </summary>
	private int m_myRank = -1;

	private TortaDorLimitScrollView m_scrollView;

	private string m_itemPrefabName = "lastGuildWarRankItem";

	private tortador.SCGWarDuelResult m_PKWarAllResLast;

	private Vector2 m_vecGab = new Vector2(720f, 70f);

	private Dictionary<Transform, int> m_guidNameTransDic = new Dictionary<Transform, int>();

	private Dictionary<Transform, int> m_leaderNameTransDic = new Dictionary<Transform, int>();
}
