/*
 * Shows the season summary from CTigerVsDragonSys.m_eventEndData: the layer reached, the win and
 * loss counts, the longest win streak, and the end-of-season reward items in a horizontal scroll
 * list. The item template is loaded once in CreateWindow. The scroll view is built on the first
 * open, then reused and refilled on each later open. Pressing the return button closes the window,
 * sets the stored end data to null and calls InitWaitWinData; that null is what keeps the reward
 * window from routing here again.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

/// <summary>
/// 挑战虎龙赛季结束窗口
/// </summary>
public class HandleTigerVsDragonEndWindow : WindowRoot
{
	private const string m_scrollViewItemName = "player_drop_item";
	private Vector2 m_scrollViewScale = new Vector2(80f, 74f);
	private TortaDorScollView m_scrollView;
	private GameObject m_scrollViewItem;
	private int m_state;

	public override void InitWindow(bool open = true, int state = 0)
	{
		m_state = state;
		InitCamera(open, true, false, false);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail(state);
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		m_scrollViewItem = (GameObject) ResourceMgr.InitAsset(RessType.RT_UIItem, m_scrollViewItemName, RessStorgeType.RST_Never);
		SetLabel(GetTrans("title"), TextData.GetText(193571));
		SetLabel(GetTrans("get_rewards_in_mailbox_please"), TextData.GetText(193595));
		SetLabel(GetTrans("rewards_title"), TextData.GetText(193594));
		SetLabel(GetTrans("btn_return"), TextData.GetText(EnumText.ET_OK));
	}

	private void InitWindowDetail(int state)
	{
		m_state = state;
		if (m_scrollView == null)
		{
			// Built only once; later opens refill this same view instead of creating a new one.
			m_scrollView = new TortaDorScollView(GetTrans("drop_root"), m_scrollViewItem, m_scrollViewScale, ScrollViewDirection.SVD_Horizontal, 1, 0);
			m_scrollView.m_hasShowd = false;
			m_scrollView.getDraggableCamera().scale = Vector2.zero;
		}
		List<Item> rewardItemLs = CTigerVsDragonSys.Instance.GetEventEndReward();
		// Asks for one cell per reward and fills the cells by the same index, so this relies on
		// the list returning at least rewardItemLs.Count cells.
		List<Transform> itemLs = m_scrollView.GetScrollView(rewardItemLs.Count);
		for (int i = 0; i < rewardItemLs.Count; i++)
		{
			InitRewardItem(itemLs[i], rewardItemLs[i]);
		}
		//如果除不尽  那么0.5也算一个半图   所以不是(itemLs.Count+1)%2
		m_scrollView.SetFocus((itemLs.Count + 1)/2f);
		SetLabel(GetTrans("cengshu"), TextData.GetText(193591, CTigerVsDragonSys.Instance.m_eventEndData.layer.ToString()));
		SetLabel(GetTrans("shengfu"), TextData.GetText(193592, CTigerVsDragonSys.Instance.m_eventEndData.win_num.ToString(),
														     CTigerVsDragonSys.Instance.m_eventEndData.lose_num.ToString()));
		SetLabel(GetTrans("lianshen"), TextData.GetText(193593, CTigerVsDragonSys.Instance.m_eventEndData.max_con_win_num.ToString()));
	}
	private void InitRewardItem(Transform trans, Item rewardItem)
	{
		// A null entry leaves its cell untouched instead of failing on m_resItem.
		if (rewardItem == null)
		{
			return;
		}
		LoadIcon(GetTrans(trans, "ico_pic"), rewardItem.m_resItem.icon);
		SetLabel(GetTrans(trans, "txt_num"), rewardItem.m_own);
		SetItemQulity(GetTrans(trans, "quality"), rewardItem.m_resItem);
		SetActive(trans, false);
		SetActive(trans, true);
		InitToolShowItem(GetTrans(trans, "frame"), rewardItem.m_resItem, false, m_scrollView);
	}

	/// <summary>
	/// 处理窗口关闭
	/// </summary>    
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb, false))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		string widgetName = gb.name;
		switch (widgetName)
		{
			case "btn_return":
				HandleClickOkBtn();
				break;
		}
	}

	private void HandleClickOkBtn()
	{
		InitWindow(false);
		//终将服务器返回的消息释放掉
		CTigerVsDragonSys.Instance.m_eventEndData = null;
		CTigerVsDragonSys.Instance.InitWaitWinData();
	}
}
