/*
 * Shows the tiger-vs-dragon battle result: a win or fail banner, a notice built from the current
 * round and floor, and two scrolled lists of left and right team members, all read from
 * CTigerVsDragonSys. The window runs in two stages held in m_state. Stage 0 lists the results with
 * OkBtn hidden. The HideExtraJostickTrans event moves an open stage-0 window to stage 1, which
 * shows OkBtn with a per-second countdown. Clicking OkBtn or letting the countdown reach zero
 * closes the window and opens the award window, or failing that the end window.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandleTigerVsDragonResult : WindowRoot
{
	#region override
	const string m_leftScrollViewItemName = "tiger_vs_dragon_result_left_member_item";
	const string m_rightScrollViewItemName = "tiger_vs_dragon_result_right_member_item";

	public override void InitWindow(bool open = true, int state = 0)
    {
		// The state is stored before base.InitWindow runs. Closing passes the default 0, which
		// also stops the countdown in UpdatePerSecond.
		m_state = state;

        InitCamera(open, true, false, false, 50);
        base.InitWindow(open, state);
		if (open) {
			InitWindowDetail (state);
		} else {

			// Closing only clears the rows. The scroll view objects are kept, and InitMembers
			// reuses them on the next open.
			if (m_leftScrollView != null) {
				m_leftScrollView.Clear ();
			}
			if (m_rightScrollView != null) {
				m_rightScrollView.Clear ();
			}
		}
    }

	protected override void CreateWindow ()
	{
		base.CreateWindow ();
		m_leftScrollViewItem = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_leftScrollViewItemName);
		m_rightScrollViewItem = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_rightScrollViewItemName);
		// A handler is added each time CreateWindow runs. It acts only through
		// HandleEnterWaitSceneDone, which ignores the event unless the window is open in stage 0.
		EventSys.Instance.AddHander (EEventType.HideExtraJostickTrans, (EEventType eventid, object o1, object o2) => {
			HandleEnterWaitSceneDone();
		});
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks rejected by CheckBtnCanClick skip the base handler as well.
		if (!CheckBtnCanClick (gb)) {
			return;
		}
		base.HandleWidgetClick(gb);
		switch (gb.name) 
        {
		case "OkBtn":
			{
				HandleClickOkBtn ();
			}
			break;
		}
	}
	#endregion

	#region init ui window
	TortaDorScollView m_leftScrollView;
	TortaDorScollView m_rightScrollView;
	GameObject m_leftScrollViewItem;
	GameObject m_rightScrollViewItem;
	/// <summary>
	/// Starts at int.MaxValue and gets a real value only in InitResult, so a window opened straight
	/// into stage 1 counts down from int.MaxValue.
	/// </summary>
	int m_clickLeftTime = int.MaxValue;
	int m_state;

	Vector2 m_scrollViewScale = new Vector2 (392, 105);

	void InitWindowDetail(int state)
	{
		m_state = state;
		// Any state other than 0 or 1 sets m_state without building anything, but state 2 still
		// runs the countdown in UpdatePerSecond.
		switch (m_state) {
		case 0:
			{
				InitResultInfo ();
			}
			break;
		case 1:
			{
				InitLoadDone ();
			}
			break;
		}
	}

	void InitResult()
	{
		SetActive (GetTrans ("winRoot"), CTigerVsDragonSys.Instance.m_BattleResult.m_win);
		SetActive (GetTrans ("failRoot"), !CTigerVsDragonSys.Instance.m_BattleResult.m_win);

		// The countdown length is loaded here, in stage 0, so it is ready when stage 1 shows it on
		// OkBtn.
		m_clickLeftTime = (int)ConstantsData.GetValue (811321);
		SetLabel (GetTrans("notice"), TortaDorTools.LinkStr (TextData.GetText (193562, CTigerVsDragonSys.Instance.m_currentRound.ToString()),
			TextData.GetText (193556, CTigerVsDragonSys.Instance.m_currentFloors.ToString ())));
	}

	void InitResultInfo()
	{
		InitResult ();
		SetActive (GetTrans ("OkBtn"), false);
		InitMembers (ref m_leftScrollView, m_leftScrollViewItem, GetTrans ("leftScrollRoot"), CTigerVsDragonSys.Instance.m_BattleResult.m_leftMembers);
		InitMembers (ref m_rightScrollView, m_rightScrollViewItem, GetTrans ("rightScrollRoot"), CTigerVsDragonSys.Instance.m_BattleResult.m_rightMembers);
	}


	void InitLoadDone()
	{
		SetActive (GetTrans ("OkBtn"), true);
		SetLabel (GetTrans ("OkBtn"), TextData.GetText (193561, new string[] {m_clickLeftTime.ToString()}));
	}

	void InitMembers(ref TortaDorScollView scrollView, GameObject scrollItem, Transform scrollRoot, List<CTigerVsDragonSys.CTVDResultItem> members)
	{
		// Each side's scroll view is created once and written back through ref into
		// m_leftScrollView or m_rightScrollView.
		if (scrollView == null) {
			scrollView = new TortaDorScollView (scrollRoot, scrollItem, m_scrollViewScale);
			scrollView.m_hasShowd = false;
			scrollView.getDraggableCamera ().scale = Vector2.zero;
		}

		// One row is requested per member, and each returned row is filled from the member at the
		// same index.
		List<Transform> datas = scrollView.GetScrollView (members.Count, false);

		for (int i = 0; i < datas.Count; i++) {
			//Init player info
			InitMemberItem (datas [i], members [i]);
		}


	}

	void InitMemberItem(Transform trans, CTigerVsDragonSys.CTVDResultItem member)
	{
		// The local player's row comes from the account and the current zone instead of the
		// member's basic info, and uses a different name colour. Its icon comes from
		// GetHeadByAvatar(-1).
		if (member.m_playerInfo.m_isSelf) {
			SetLabel (GetTrans(trans, "name"), TortaDorTools.LinkStr ("[ffdc1d]", GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name, "-", CAccMgr.Instance.Name));
			SetLabel (GetTrans (trans, "fight"), CombatValue.GetCurrentTotalAttackCombat ());
			LoadIcon (GetTrans (trans, "heroIcon"), GetHeadByAvatar (-1));
			SetLabel (GetTrans (trans, "level"), CAccMgr.Instance.Level);
		} else {
			SetLabel (GetTrans(trans, "name"), TortaDorTools.LinkStr ("[ffe1ad]", member.m_playerInfo.m_basicInfo.zname, "-", member.m_playerInfo.m_basicInfo.name));
			SetLabel (GetTrans(trans, "fight"), member.m_playerInfo.m_basicInfo.fight);
			LoadIcon (GetTrans (trans, "heroIcon"), GetHeadByAvatar (member.m_playerInfo.m_basicInfo.avtar));
			SetLabel (GetTrans (trans, "level"), member.m_playerInfo.m_basicInfo.level);
		}

		SetActive (GetTrans (trans, "mvpRoot"), member.m_mvp);

		SetLabel (GetTrans (trans, "killNum"), TextData.GetText(193553, new string[]{member.m_resultInfo.kill.ToString()}));

		SetLabel (GetTrans (trans, "assistNum"), TextData.GetText(193554, new string[]{member.m_resultInfo.assist.ToString()}));

	}
	#endregion

	protected override void UpdatePerSecond ()
	{
		base.UpdatePerSecond ();
		if (m_state == 1 || m_state == 2) {
			// Counts down once per second and relabels OkBtn. For example, starting from 5 the
			// label reads 4, 3, 2, 1, 0, and at 0 the window closes itself as if OkBtn were
			// clicked.
			m_clickLeftTime--;
			SetLabel (GetTrans ("OkBtn"), TextData.GetText (193561, new string[] {m_clickLeftTime.ToString()}));

			if (m_clickLeftTime <= 0) {
				HandleClickOkBtn ();
			}
		}
	}

	void HandleEnterWaitSceneDone()
	{
		// Only the move out of stage 0 happens here, so repeated events in stage 1 are ignored.
		if (m_open && m_state == 0) {
			InitWindowDetail (1);
		}
	}

	void HandleClickOkBtn()
	{
		// Closing first resets m_state to 0, so the countdown cannot fire this method again.
		InitWindow (false);

		// A reward takes priority. The end window opens only when there is no reward and end data
		// exists; otherwise no follow-up window opens.
		if (CTigerVsDragonSys.Instance.m_BattleResult.m_reward != null) {
			TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.tiger_vs_dragon_award_ui_window, RessType.RT_FightWindow, true);
		} else {
			if (CTigerVsDragonSys.Instance.m_eventEndData != null) {
				TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.tiger_vs_dragon_end_ui_window, RessType.RT_FightWindow, true);
			}
		}

	}
}
