/*
 * Shows a team-PVE revive prompt with an auto-revive countdown and a manual revive button.
 * CreateWindow loads the countdown length and gem cost from constants, and each open reads the
 * revives left from the UI temp data pool. When revives remain, the countdown starts and the
 * button is enabled; otherwise the button is grayed and unclickable. The window itself does not
 * revive anyone: both paths only raise an event for the PVE team system.
 */
using UnityEngine;

public class HandlePveTeamReviveWindow : WindowRoot
{
	private int m_autoReviveTime;

	private int m_autoReviveLeftTime;

	private int m_manualReviveNecessaryGemNum;

	private int m_leftReviveTimes;

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, false, false, -1);
		base.InitWindow(open, state);
		if (open)
		{
			this.InitWindowDetail();
		}
	}

	private void InitWindowDetail()
	{
		this.m_leftReviveTimes = (int)UITempDataPool.GetData(EnumUITempData.ETD_PveTeamLeftRevivesTimes);
		if (this.m_leftReviveTimes > 0)
		{
			// Copies the countdown length loaded in CreateWindow, so CreateWindow must already
			// have run or the countdown starts from 0.
			this.m_autoReviveLeftTime = this.m_autoReviveTime;
			this.SetLabel(base.GetTrans("txt_time"), TextData.GetText(193144, new string[]
			{
				this.m_autoReviveLeftTime.ToString()
			}));
			this.SetGray(base.GetTrans("btn_revive"), false, false);
			this.SetClickable(base.GetTrans("btn_revive"), true);
			this.SetLabel(base.GetTrans("txt_remain_revivetime"), TextData.GetText(193145, new string[]
			{
				this.m_leftReviveTimes.ToString()
			}));
		}
		else
		{
			this.SetLabel(base.GetTrans("txt_time"), TextData.GetText(193169, new string[0]));
			this.SetGray(base.GetTrans("btn_revive"), true, false);
			this.SetClickable(base.GetTrans("btn_revive"), false);
			this.SetLabel(base.GetTrans("txt_remain_revivetime"), TextData.GetText(193174, new string[]
			{
				this.m_leftReviveTimes.ToString()
			}));
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		// Both values are cast from constant entries and kept for the life of the window; later
		// opens reuse them without reloading.
		this.m_autoReviveTime = (int)ConstantsData.GetValue(810914);
		this.m_manualReviveNecessaryGemNum = (int)ConstantsData.GetValue(810915);
		this.SetLabel(base.GetTrans("txt_num"), TextData.GetText(193146, new string[]
		{
			this.m_manualReviveNecessaryGemNum.ToString()
		}));
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);
		string name;
		// Any other widget name only reaches the base handler.
		if ((name = gb.name) != null && name == "btn_revive")
		{
			this.ReviveManually();
		}
	}

	private void ReviveAutomatically()
	{
		EventSys.Instance.AddEventNow(EEventType.PveTeamSys_ReviveAutomatically, null, null);
	}

	private void ReviveManually()
	{
		EventSys.Instance.AddEventNow(EEventType.PveTeamSys_ReviveManually, null, null);
	}

	protected override void UpdatePerSecond()
	{
		base.UpdatePerSecond();
		// With no revives left the countdown never runs, so no automatic revive event is raised.
		if (this.m_leftReviveTimes > 0)
		{
			// The label is drawn before the decrement, so it trails the counter by one tick. With
			// a length of 5, the ticks show 5, 4, 3, 2, 1, and the tick that shows 1 drops the
			// counter to 0 and raises the event.
			this.SetLabel(base.GetTrans("txt_time"), TextData.GetText(193144, new string[]
			{
				this.m_autoReviveLeftTime.ToString()
			}));
			this.m_autoReviveLeftTime--;
			// Clamps the counter so it cannot go below 0 once it has reached it.
			if (this.m_autoReviveLeftTime <= 0)
			{
				this.m_autoReviveLeftTime = 0;
			}
			if (this.m_autoReviveLeftTime <= 0)
			{
				this.ReviveAutomatically();
			}
		}
	}
}
