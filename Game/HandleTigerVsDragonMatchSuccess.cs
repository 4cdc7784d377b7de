/*
 * Shows the two matched teams before a tiger-vs-dragon fight, then counts down to closing itself.
 * It runs in two states. State 0 lists the left and right members from CTigerVsDragonSys in two
 * vertical scroll views. State 1 plays the VS scale tween and, once the tween's duration has
 * passed, shows the OK button with a countdown. The move from state 0 to state 1 comes from the
 * RTPVP_SelfReadSuc event registered in CreateWindow, or from opening with state 1. In state 1,
 * UpdatePerSecond ticks the countdown down and closes the window at zero; closing clears both
 * member lists.
 */
using System.Collections.Generic;
using tortador;
using UnityEngine;

/// <summary>
/// 挑战虎龙匹配到的对手
/// </summary>
public class HandleTigerVsDragonMatchSuccess : WindowRoot
{
	private const string m_leftScrollViewItemName = "tiger_vs_dragon_match_left_member_item";
	private const string m_rightScrollViewItemName = "tiger_vs_dragon_match_right_member_item";
	private Vector2 m_scrollViewScale = new Vector2(392f, 105);
	private TortaDorScollView m_leftScrollView;
	private TortaDorScollView m_rightScrollView;
	private GameObject m_leftScrollViewItem;
	private GameObject m_rightScrollViewItem;
	/// <summary>
	/// Starts at int.MaxValue, so if state 1 is entered without going through match info first, the
	/// per-second tick cannot reach zero before the tween timer sets a real value.
	/// </summary>
	private int m_clickLeftTime = int.MaxValue;
	private int m_state;
	private TweenScale m_vsTweenScale;

	public override void InitWindow(bool open = true, int state = 0)
	{
		m_state = state;
		InitCamera(open, true, false, false, 50);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail(state);
		}
		else
		{
			if (m_leftScrollView != null)
			{
				m_leftScrollView.Clear();
			}
			if (m_rightScrollView != null)
			{
				m_rightScrollView.Clear();
			}
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		m_leftScrollViewItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_leftScrollViewItemName, RessStorgeType.RST_Never);
		m_rightScrollViewItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_rightScrollViewItemName, RessStorgeType.RST_Never);

		m_vsTweenScale = GetTrans("vsRoot").GetComponent<TweenScale>();
		EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadSuc, (e, o1, o2) =>
		{
			HandleSelfReady();
		});
	}

	private void InitWindowDetail(int state)
	{
		m_state = state;
		if (m_state == 0)//匹配信息
		{
			InitMatchInfo();
		}
		else if (m_state == 1)//加载成功
		{
			InitLoadDone();
		}
	}

	/// <summary>
	/// 初始化匹配信息
	/// </summary>
	private void InitMatchInfo()
	{
		SetActive(GetTrans("vsRoot"), false);
		SetActive(GetTrans("OkBtn"), false);
		SetLabel(GetTrans("roundTitle"), TextData.GetText(193562, CTigerVsDragonSys.Instance.m_currentRound.ToString()));
		SetLabel(GetTrans("notice"), TextData.GetText(193556, CTigerVsDragonSys.Instance.m_currentFloors.ToString()));
		InitMatchMembers(ref m_leftScrollView, m_leftScrollViewItem, GetTrans("leftScrollRoot"), CTigerVsDragonSys.Instance.m_leftMembers);
		InitMatchMembers(ref m_rightScrollView, m_rightScrollViewItem, GetTrans("rightScrollRoot"), CTigerVsDragonSys.Instance.m_rightMembers);
		// Presets the countdown to the configured cap; state 1 ticks down from this value until
		// the tween timer replaces it.
		m_clickLeftTime = (int) ConstantsData.GetValue(811321);
	}

	/// <summary>
	/// 初始化加载完成
	/// </summary>
	private void InitLoadDone()
	{
		SetActive(GetTrans("vsRoot"), true);
		m_vsTweenScale.enabled = false;
		m_vsTweenScale.ResetToBeginning();
		m_vsTweenScale.enabled = true;
		TimerSys.Instance.AddUniqueTimerEventByLeftTime(() =>
		{
			SetActive(GetTrans("OkBtn"), true);
			// Three seconds are held back from the war begin time, and the result is then capped
			// by the same constant. For example, a war beginning in 20 s with a cap of 10 gives
			// min(17, 10) = 10 seconds on the button.
			m_clickLeftTime = CTigerVsDragonSys.Instance.m_warBeginTime - TimerSys.Instance.GetCurrentDateTime() - 3;
			m_clickLeftTime = Mathf.Min(m_clickLeftTime, (int) ConstantsData.GetValue(811321));
			SetLabel(GetTrans("OkBtn"), TextData.GetText(193561, m_clickLeftTime.ToString()));	
		}, m_vsTweenScale.duration);
	}
	/// <summary>
	/// 设置具体信息
	/// </summary>
	private void InitMatchMembers(ref TortaDorScollView scrollView, GameObject scrollItem, Transform scrollRoot, List<TeamPvpMatchInfo> members)
	{
		if (scrollView == null)
		{
			scrollView = new TortaDorScollView(scrollRoot, scrollItem, m_scrollViewScale, ScrollViewDirection.SVD_Vertical, 1, 0);
			scrollView.m_hasShowd = false;
			scrollView.getDraggableCamera().scale = Vector2.zero;
		}

		// Cells are filled by index from members, so the view must return one cell per member.
		List<Transform> itemLs = scrollView.GetScrollView(members.Count);
		for (int i = 0; i < itemLs.Count; i++)
		{
			InitMemberItem(itemLs[i], members[i]);
		}
	}

	private void InitMemberItem(Transform trans, TeamPvpMatchInfo member)
	{
		//自己比较特殊 用特殊的颜色显示
		if (member.rid == CAccMgr.Instance.RID)
		{
			SetLabel(GetTrans(trans, "name"), TortaDorTools.LinkStr("[ffdc1d]", member.zname, "-", member.name));
		}
		else
		{
			SetLabel(GetTrans(trans, "name"), TortaDorTools.LinkStr("[ffe1ad]", member.zname, "-", member.name));
		}
		SetLabel(GetTrans(trans, "fight"), member.fight);
		LoadIcon(GetTrans(trans, "heroIcon"), GetHeadByAvatar(member.avatar));
		SetLabel(GetTrans(trans, "level"), member.level);
		TortaDorUITools.ResetLoacalAtlas(GetTrans(trans, "fightbg"));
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
			case "OkBtn":
				HandleClickOkBtn();
				break;
		}
	}

	protected override void UpdatePerSecond()
	{
		base.UpdatePerSecond();
		// Only the loaded state counts down; in state 0 the OK button is hidden and the value is
		// not ticked.
		if (m_state == 1)
		{
			m_clickLeftTime--;
			SetLabel(GetTrans("OkBtn"), TextData.GetText(193561, m_clickLeftTime.ToString()));
			if (m_clickLeftTime <= 0)
			{
				HandleClickOkBtn();
			}
		}
	}
	/// <summary>
	/// 处理确定按钮的点击事件
	/// </summary>
	private void HandleClickOkBtn()
	{
		InitWindow(false);
	}

	/// <summary>
	/// 处理自己已经准备好的通知
	/// </summary>
	private void HandleSelfReady()
	{
		// Ignored unless the window is open and still showing match info, so a repeated or late
		// event does not restart the tween.
		if (m_open && m_state == 0)
		{
			InitWindowDetail(1);
		}
	}
}
