/*
 * Shows refining for the equipment selected in LSharpRefineSys: the exp ball fill, the
 * refine-stone and gem costs, and a countdown until the exp expires. It also sends single or
 * automatic refine requests through that system. Handlers registered at creation only record
 * events or update the UI; results are then taken from the system on every fifth frame in Update.
 * A result with is_success 0 flies a pooled particle into the ball before adding exp. A successful
 * result waits in m_successResult until no particle is in flight, then updates the equipment and
 * opens the level-up window. The static m_disableOtherAutoBtn blocks clicks while requests or
 * animations are pending, and Update copies it into QiangHuaNewUIWindow.
 */
using tortador;
using zenrelin;
using UnityEngine;
using System;
using System.Collections.Generic;


public class HandleRefineWindow : WindowRoot
{
	/// <summary>
	/// Idle particle transforms kept for reuse; ShowResult takes one from here for each flight and
	/// the flight's completion callback returns it.
	/// </summary>
	List<Transform> m_fxList = new List<Transform>();

	/// <summary>
	/// Particles in flight. While this list is not empty, the success sequence is deferred and
	/// clicks stay disabled.
	/// </summary>
	List<Transform> m_aliveFxList = new List<Transform>();

	LSharpRefineSys m_sys;

	Transform m_onUseGem;

	Transform m_costGem;

	Transform m_refineValue;

	Transform m_countDown;

	Transform m_refineStoneCost;

	Transform m_fxTrans;

	Transform m_ballTrans;

	/// <summary>
	/// Distance from bottom to top marker, set in CreateWindow. For example, top y 100 and bottom y
	/// -100 give 200, and m_ballR becomes 100.
	/// </summary>
	float m_ballHeight;

	Transform m_strarTrans;

	Transform m_fxRoot;

	Transform m_top;

	Transform m_bottom;

	float m_ballR;

	/// <summary>
	/// Passed with m_totalTime to BezierObject.Create for each particle flight.
	/// </summary>
	readonly int m_section = 100;

	readonly float m_totalTime = 1f;

	readonly float m_fixBallValue = -35f;

	/// <summary>
	/// Multiplier on the ball effect's scale in SetBallFxScale, so a full chord gives 0.85 rather
	/// than 1.
	/// </summary>
	readonly float m_ballFxFixValue = 0.85f;

	/// <summary>
	/// Successful response held until all flights land; while it is non-null, OnFucus keeps other
	/// buttons disabled.
	/// </summary>
	SCEquipRefineRsp m_successResult = null;

	Transform m_expGetFx;

	Transform m_fxSuccess;

	Transform m_fxBallFull;

	Transform m_fxRefineBtn;

	Transform m_fxAutoRefineBtn;

	Transform m_fxCancelBtn;

	/// <summary>
	/// Set by the result event and cleared only when the system has no further result, so queued
	/// results drain one per poll.
	/// </summary>
	private bool m_bHasResult = false;

	/// <summary>
	/// Static, so it is shared across instances and copied into QiangHuaNewUIWindow on each poll.
	/// </summary>
	public static bool m_disableOtherAutoBtn = false;

	Transform m_block;

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_refineValue = GetTrans("processLabel");
        m_refineStoneCost = GetTrans("matrialLabel");
        m_onUseGem = GetTrans(GetTrans("autoDiamond"), "on");
        m_costGem = GetTrans("diamondCost");
        m_countDown = GetTrans("countDown");
        m_fxTrans = GetTrans("fx_soul");
        m_ballTrans = GetTrans("bar");
        m_fxRoot = GetTrans(GetTrans("soulball"), "fxroot");
        m_strarTrans = GetTrans(m_fxRoot, "start");
        m_top = GetTrans("top");
        m_bottom = GetTrans("bottom");
        m_ballHeight = m_top.localPosition.y - m_bottom.localPosition.y;
        m_ballR = m_ballHeight * 0.5f;
        m_expGetFx = GetTrans("fx_jinglianfanying");
        m_fxSuccess = GetTrans("fx_ui_jinglianchenggong");
        m_fxBallFull = GetTrans("fx_jinglian_xueqiuman");
        m_fxRefineBtn = GetTrans(GetTrans("refineBtn"), "fx_jinglian_dianji");
        m_fxAutoRefineBtn = GetTrans(GetTrans("autoRefineBtn"), "fx_jinglian_dianji");
        m_fxCancelBtn = GetTrans(GetTrans("cancelAutoRefineBtn"), "fx_jinglian_dianji");

        // Handlers are added once per window creation. The stop-auto event carries an error flag
        // as a bool in o1, and the tips event carries a text id as an int.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefineResult, delegate(EEventType eventId, object o1, object o2)
        {
            OnRevResult();
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_RefineStopAuto, delegate(EEventType eventId, object o1, object o2)
        {
            OnClickCancelAutoRefine(false, (bool)o1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_RefineShowTips, delegate(EEventType eventId, object o1, object o2)
        {
            ShowTopTips((int)o1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_RefineLackOfGem, delegate(EEventType eventId, object o1, object o2)
        {
            HandleLackOfGem();
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshRefineStone, delegate(EEventType eventId, object o1, object o2)
        {
            RefreshCost();
        });

        SetLabelForce("bg_title/txt_num_title", 500091, true);
        SetLabelForce("processTitle", 500092, true);
        SetLabelForce("xiaohao/Label", 172023, true);
        SetLabelForce("cailiao/Label", 303438, true);
        SetLabelForce("autoRefineBtn/Label", 500093, true);
        SetLabelVN("cailiao/Label", 500127, true);
        SetLabelVN("refineBtn/Label", 500085, true);
    }

	public override void InitWindow(bool open, int state = 0)
	{
		InitCamera(open, false);

		base.InitWindow(open, state);
		m_sys = LSharpRefineSys.Instance;

		if (open)
		{
			InitWindowDetail();
		}
		else
		{
			// On close, every effect is switched off so none replays when the window reopens, and
			// the weapon window is told to refresh.
			SetActive(m_fxSuccess, false);

			SetActive(m_expGetFx, false);
			SetActive(m_fxBallFull, false);

			SetActive(m_fxRefineBtn, false);
			SetActive(m_fxAutoRefineBtn, false);
			SetActive(m_fxCancelBtn, false);

			EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
		}
	}

	void Update()
	{
		base.Update();

		// Throttle: the rest runs only when frameCount is a multiple of 5.
		if (Time.frameCount % 5 != 0)
		{
			return;
		}

		SetTimeCoutDown();

		if (m_bHasResult)
		{
			ShowResult();
		}

		QiangHuaNewUIWindow.m_disableAllBtn = m_disableOtherAutoBtn;

		// The toggle object's active state is the source for gem use; any change to it is copied
		// into the system.
		if (m_sys.m_isUseGem != m_onUseGem.gameObject.activeSelf)
		{
			m_sys.m_isUseGem = m_onUseGem.gameObject.activeSelf;
		}
	}

	void SetTimeCoutDown()
	{
		if (m_sys == null)
		{
			return;
		}

		EquipData a_selEquip = LSharpRefineSys.m_selectItem;
		if (a_selEquip == null)
		{
			return;
		}

		EquipData a_equip = a_selEquip;

		// With no exp there is nothing to expire, so the countdown label is left as it is.
		if (a_equip.m_refine_exp <= 0)
		{
			return;
		}

		int a_currTime = TimerSys.Instance.GetCurrentDateTime();
		int a_leftTime = a_equip.m_refine_timeout - a_currTime;
		if (a_leftTime > 0)
		{
			TimeSpan aTime = new TimeSpan(0, 0, a_leftTime);
			// Days are folded into the hours. For example, 90061 seconds is 1 day 1:01:01, so the
			// label shows 25:01:01.
			int aHou = aTime.Days != 0 ? aTime.Days * 24 + aTime.Hours : aTime.Hours;
			string aTimerStr = string.Concat(TextData.GetText(192007), aHou.ToString("00"), ":", aTime.Minutes.ToString("00"), ":", aTime.Seconds.ToString("00"));
			SetLabel(GetTrans("countDown"), aTimerStr);
		}
		else
		{
			// On expiry, the selected item's exp is cleared locally and the ball redraws as empty.
			SetLabel(GetTrans("countDown"), TextData.GetText(192001));

			LSharpRefineSys.m_selectItem.m_refine_exp = 0;
			RefreshRefineBall();
		}
	}

	void InitWindowDetail()
	{
		// Starts the ball effect at zero scale before the refresh redraws it from the current exp.
		SetBallFxScale(0f);

		RefreshRefineCtrlUI();
		RefreshEquUI();
	}

	void RefreshEquUI()
	{
		EquipData aEquipData = LSharpRefineSys.m_selectItem;
		Transform equWindow = GetTrans("icon_equip");
		Transform iconTrans = GetTrans(equWindow, "icon");
		Transform qulityTrans = GetTrans(equWindow, "quality");

		Transform aStotTrans = GetTrans(equWindow, "label_star");
		LoadIcon(iconTrans, aEquipData.m_tableData.icon);
		SetQulity(qulityTrans, aEquipData.m_tableData.quality);
		if (aEquipData.m_tableData.star > 0)
		{
			SetActive(aStotTrans, true);
			SetLabel(aStotTrans, GetEquipStarText(aEquipData.m_tableData.star));
		}
		else
		{
			SetActive(aStotTrans, false);
		}
		string aName = "";
		// The "+level" suffix is added only when the strengthen level is above zero.
		if (aEquipData.m_strengthLv > 0)
		{
            string aSt = GetqulityColor(aEquipData.m_tableData.quality);
			aName = aSt + TortaDorTools.AssembleStr(aEquipData.m_tableData.name, "+", aEquipData.m_strengthLv);
		}
		else
		{
			aName = GetqulityColor(aEquipData.m_tableData.quality) + aEquipData.m_tableData.name;
		}
		SetLabel(GetTrans("equ_name"), aName);

		RefreshEquValue();
		RefreshPageButton();
		SetGemCostColor();
	}

	void RefreshPageButton()
	{
		EquipData aEquipData = LSharpRefineSys.m_selectItem;
		// Page arrows appear only for equipment that is on the body, and each arrow appears only
		// if FindNextEquip finds an item in that direction.
		bool aBelongToOur = m_sys.IsOnBody(aEquipData);
		Transform aPageRoot = GetTrans("pageroot");
		SetActive(aPageRoot, aBelongToOur);
		Transform aPageBtn = GetTrans(aPageRoot, "pagePrevBtn");
		Transform aNextBtn = GetTrans(aPageRoot, "pageNextBtn");

		SetActive(aPageBtn, m_sys.FindNextEquip(-1) != null);
		SetActive(aNextBtn, m_sys.FindNextEquip(1) != null);
	}

	void RefreshEquValue()
	{
		EquipData aEquipData = LSharpRefineSys.m_selectItem;

		Transform equQulity = GetTrans("equ_refine");
		ResRefine aRefineData = m_sys.GetRefineData(aEquipData.m_refine_level);
		string aSt = GetqulityColor(aRefineData.color);
		aSt += aRefineData.name;
		SetLabel(equQulity, aSt);

		int aCurrEquRefineLv = aEquipData.m_refine_level;
		int aUpPercent = m_sys.GetPercent(aCurrEquRefineLv + 1); // 是升级后的值
		Transform aEquUpRoot = GetTrans("icon_up_root");

		// A zero percent for the next level hides both the up icon and the value.
		if (aUpPercent != 0)
		{
			// The same percent is shown on two lines under a green color tag.
			string aAddSt = "[05d300]" + aUpPercent + "%\n" + aUpPercent + "%";
			SetActive(aEquUpRoot, true);
			SetActive(GetTrans("refine_value"),true);
			SetLabel(GetTrans("refine_value"), aAddSt);
		}
		else
		{
			SetActive(GetTrans("refine_value"),false);
			SetActive(aEquUpRoot, false);
		}

		SetLabel(GetTrans("equ_attr"), m_sys.GetCurrentRefineText());
	}

	void RefreshRefineCtrlUI()
	{
		LoadIcon(GetTrans("cailiaoIcon"), PackSys.CreateInstance().GetItem(LSharpRefineSys.m_refineStoneID).m_resItem.icon);

		RefreshRefineBall();
		RefreshCost();
		SetLabel(GetTrans("countDown"), TextData.GetText(192001));
		m_sys.m_isUseGem = m_onUseGem.gameObject.activeSelf;
		SetLabel(GetTrans("refineBtn"), TextData.GetText(500085));
	}

	void RefreshRefineBall(SCEquipRefineRsp result = null)
	{
		EquipData aEquipData = LSharpRefineSys.m_selectItem;
		int aMaxExp = m_sys.GetMaxExp(aEquipData.m_refine_level);
		// The response's exp takes precedence, so the ball can show the new value before
		// RefreshWeapon updates the equipment.
		int aExp = result != null ? result.exp : aEquipData.m_refine_exp;

		SetLabel(m_refineValue, aExp + "/" + aMaxExp);
		// For example, exp 30 with max 120 gives 0.25, which places the marker a quarter of the
		// height above the bottom. A max of 0 gives 0 instead of dividing by zero.
		float aPercent = aMaxExp > 0 ? (float)aExp / aMaxExp : 0;

		float aHeight = m_ballHeight * aPercent;
		float aHeiPos = m_bottom.localPosition.y + aHeight;
		m_fxTrans.localPosition = new Vector3(m_fxTrans.localPosition.x, aHeiPos, m_fxTrans.localPosition.z);

		SetActive(m_fxTrans, aPercent > 0);

		SetBallFxScale(aPercent);
		SetFillSprite(m_ballTrans, aPercent);
	}

	void RefreshCost()
	{
		int aPackNum = m_sys.GetPackRefineStoneNum();
		int aCostA = (int)m_sys.GetRefineStoneCost();

		string aSt = "";
		if (aPackNum >= aCostA)
		{
			aSt = "[f6b202]" + aPackNum + "/" + aCostA;
		}
		else
		{
			// When the pack holds too few, only the owned count turns red. For example, 3 owned
			// against a cost of 5 gives "[FF0000]3[f6b202]/5".
			aSt = "[FF0000]" + aPackNum + "[f6b202]/" + aCostA;
		}
		SetLabel(m_refineStoneCost, aSt);


		// Shows 0 while gem use is off.
		string aCost = m_sys.m_isUseGem ? m_sys.GetCurrentGemCost().ToString() : "0";
		SetLabel(m_costGem, aCost);
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		string aClickName = gb.name;
		if (aClickName == "refineBtn")
		{
			OnClickStartRefine();

		}
		else if (aClickName == "autoRefineBtn")
		{
			OnClickStartRefine(true);
		}
		else if (aClickName == "cancelAutoRefineBtn")
		{
			OnClickCancelAutoRefine(true);
		}
		else if (aClickName == "btn_plus")
		{
			OnClickPlus();
		}
		else if (aClickName == "autoDiamond")
		{
			OnClickUseGem();
		}
		else if (aClickName.Contains("page"))
		{
			// Any name containing "page" counts as a page button; only pageNextBtn moves forward,
			// and every other such name moves back.
			int aPageDire = aClickName == "pageNextBtn" ? 1 : -1;
			OnClickPageButton(aPageDire);
		}
	}

	/// <summary>
	/// Returns true to block the click. Otherwise it stops auto refining, so any allowed click ends
	/// an auto run before its own action runs.
	/// </summary>
	bool CheckDisableClick()
	{
		if (m_disableOtherAutoBtn)
		{
			return true;
		}

		LSharpRefineSys.Instance.StopAuto();

		return false;
	}


    //使用元宝
    void OnClickUseGem()
	{
		if (CheckDisableClick())
		{
			return;
		}

		m_sys.m_isUseGem = !m_sys.m_isUseGem;

		SetActive(m_onUseGem, m_sys.m_isUseGem);
		SetActive(GetTrans("diamondCost"), m_sys.m_isUseGem);

		if (m_sys.m_isUseGem)
		{
			SetLabel(m_costGem, (int)m_sys.GetCurrentGemCost());
			SetGemCostColor();
		}
		else
		{
			SetLabel(m_costGem, 0);
		}
	}

	void SetGemCostColor()
	{
		Color aColor = m_sys.DidHasEnoughGem() ? Color.green : Color.red;
		SetColor(m_costGem, aColor);
		SetColor(GetTrans(m_costGem, "arrow"), Color.white);
	}

	void OnClickStartRefine(bool isAuto = false)
	{
		if (CheckDisableClick())
		{
			return;
		}

		if (isAuto)
		{
			// Turning the effect off and then on restarts it from the beginning.
			SetActive(m_fxAutoRefineBtn, false);
			SetActive(m_fxAutoRefineBtn, true);

			// Clicks are disabled only when a refine can actually start; the flag is cleared later
			// by SuccessDelayRefresh or by an error stop.
			if (m_sys.CanRefine())
			{
				m_disableOtherAutoBtn = true;

				SetGray(GetTrans("refineBtn"), true, false);
				SetActive(GetTrans("autoRefineBtn"), false);
				SetActive(GetTrans("cancelAutoRefineBtn"), true);

				m_sys.StartAutoRefine();
			}
		}
		else
		{
			// A single refine is ignored while auto refining is running.
			if (!m_sys.m_isAuto)
			{
				SetActive(m_fxRefineBtn, false);

				SetActive(m_fxRefineBtn, true);

				if (m_sys.CanRefine())
				{
					m_disableOtherAutoBtn = true;
					m_sys.RequestRefine();
				}
			}
		}
	}

	protected override void OnFucus()
	{
		base.OnFucus();
		m_disableOtherAutoBtn = m_aliveFxList.Count > 0 || m_successResult != null;
	}

	void OnClickCancelAutoRefine(bool isClicked = false, bool isError = false)
	{
		// True only for the cancel button, which replays its effect. The stop-auto event passes
		// false and only hides the effect.
		if (isClicked)
		{
			m_disableOtherAutoBtn = m_aliveFxList.Count > 0 && m_successResult != null;

			SetActive(m_fxCancelBtn, false);

			SetActive(m_fxCancelBtn, true);
		}
		else
		{
			SetActive(m_fxCancelBtn, false);
		}

		// An error stop re-enables clicks at once, whatever the animation state.
		if (isError)
		{
			m_disableOtherAutoBtn = false;
		}

		SetActive(m_fxAutoRefineBtn, false);
		SetGray(GetTrans("refineBtn"), false, false);
		SetActive(GetTrans("autoRefineBtn"), true);
		SetActive(GetTrans("cancelAutoRefineBtn"), false);
		m_sys.m_isAuto = false;
	}

	// 物资包使用
	void OnClickPlus()
	{
		if (CheckDisableClick())
		{
			return;
		}

		PackInfoWindow.InitWithId(LSharpRefineSys.m_refineStoneID, (int)EInforWeight.knapack);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_information_ui_window, true, (int)EnumPackTaskState.Open_UI_Pack);
	}

	void OnRevResult()
	{
		m_bHasResult = true;
	}

	void ShowResult()
	{
		// A null result means the queue has drained; any non-null result keeps m_bHasResult set,
		// so the next poll takes another result.
		SCEquipRefineRsp result = m_sys.GetResult();
		if (result != null)
		{
			RefreshCost();

			if (result.is_success == 0) //失败
			{
				// Reuses a pooled particle if one is idle; otherwise it instantiates a new one.
				Transform fx = null;
				if (m_fxList.Count > 0)
				{
					fx = m_fxList[0];
					m_fxList.RemoveAt(0);
				}
				else
				{
					fx = InstantiateAsset(RessType.RT_UIItem, "fx_jinglianguangdian");
				}

				// The particle flies from the start marker to the current height of the exp
				// marker.
				BezierObject tBezierObj = BezierObject.Create(fx, m_fxRoot, m_strarTrans.localPosition, m_fxTrans.localPosition, m_section, m_totalTime);
				m_aliveFxList.Add(fx);

				// On landing, the ball is redrawn from this response and the particle returns to
				// the pool. The weapon is then refreshed, a tip follows after 0.5s, and the exp
				// label pulses. The last particle to land starts SuccessDelayRefresh.
				tBezierObj.Begin(delegate()
				{
					RefreshRefineBall(result);
					
					m_aliveFxList.Remove(fx);
					m_fxList.Add(fx);

					m_sys.RefreshWeapon(result, false);

					TimerSys.Instance.AddTimerEventByLeftTime(delegate()
					{
						GenTipsIndependently(TextData.GetText(192006));
					}, 0.5f);

					SetActive(m_expGetFx, false);
					SetActive(m_expGetFx, true);

					TweenScale tween = m_refineValue.GetComponent<TweenScale>();
					if (tween != null)
					{
						tween.ResetToBeginning();
						tween.PlayForward();
					}

					if (m_aliveFxList.Count <= 0)
					{
						SuccessDelayRefresh();
					}

					m_disableOtherAutoBtn = m_aliveFxList.Count > 0 || m_successResult != null;
				});
			}
			else //成功
			{
				// If particles are still flying, the success is finished by the last landing
				// callback instead.
				m_successResult = result;
				if (m_aliveFxList.Count <= 0)
				{
					SuccessDelayRefresh();
				}
			}

			RefreshCost();
			return;
		}
		m_bHasResult = false;
	}


	void SuccessDelayRefresh()
	{
		if (m_successResult != null)
		{
			SetActive(m_fxBallFull, false);
			SetActive(m_fxBallFull, true);
			// Resets the surface effect while the full-ball effect plays.
			SetBallFxScale(0);

			// After 0.8s, the success is applied to the equipment and the ball is redrawn from the
			// response's exp. The level-up window then opens for the selected item, and clicks are
			// re-enabled.
			TimerSys.Instance.AddTimerEventByLeftTime(delegate()
			{
				m_sys.RefreshWeapon(m_successResult);

				RefreshEquValue();

				RefreshRefineBall(m_successResult);
				RefreshCost();

				SetLabel(GetTrans("countDown"), TextData.GetText(192001));
				m_successResult = null;

				HandleRefineLvUpWindow.m_equip = LSharpRefineSys.m_selectItem;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tip_refine_ui_window, true);

				TweenScale qu = GetTrans("equ_refine").GetComponent<TweenScale>();
				qu.ResetToBeginning();
				qu.PlayForward();


				m_disableOtherAutoBtn = false;

				SetActive(m_fxBallFull, false);
			}, 0.8f);
		}
		else
		{
			// With no success pending, the only thing left to do is re-enable clicks after the
			// same delay.
			TimerSys.Instance.AddTimerEventByLeftTime(delegate()
			{
				m_disableOtherAutoBtn = false;
			}, 0.8f);
		}
	}

	void SetBallFxScale(float percent)
	{
		// Scale is sqrt(R² − h²)/R × 0.85 with h = R(1 − percent). Percent 0 gives 0, percent 0.5
		// gives about 0.74, and percent 1 gives 0.85.
		float aHeight = m_ballR * (1 - percent);
		float aPercent = Mathf.Sqrt(m_ballR * m_ballR - aHeight * aHeight) / m_ballR * m_ballFxFixValue;
		ScaleParticle(m_fxTrans.gameObject, new Vector3(0, aPercent, 0));
	}

	void OnClickPageButton(int direct)
	{
		if (CheckDisableClick())
		{
			return;
		}

		EquipData aEquipData = m_sys.FindNextEquip(direct);
		if (aEquipData != null)
		{
			// Switches the selection, redraws the window, and moves the QiangHuaNewUIWindow
			// selection to the same item if that window exists.
			LSharpRefineSys.m_selectItem = aEquipData;
			InitWindowDetail();

			QiangHuaNewUIWindow aWin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.qianghua_new_ui_window) as QiangHuaNewUIWindow;
			if (!NullUtil.IsNull(aWin))
			{
				aWin.SetSelEquip(aEquipData);
			}
		}
	}

	void ShowTopTips(int textID)
	{
		GenTipsIndependently(TextData.GetText(textID));
	}

    void HandleLackOfGem()
	{
	    // While particles are flying, only a tip is shown instead of the full gem-shortage
	    // handling. The cost color is refreshed in either case.
	    if (m_aliveFxList.Count <= 0)
		{
            HandleDiamondNotEngough();
        }
		else
		{
			GenTipsIndependently(TextData.GetText(182115));
		}
		SetGemCostColor();
    }
}
