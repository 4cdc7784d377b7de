/*
 * Shows a voice recording status indicator with a horizontal progress bar. Callers use
 * SetWindowType to switch between the two status icons, set their label text, or close the window,
 * and use SetProgress to resize the bar. Closing the window resets window_type and cur_time so
 * that the next open repaints. CreateWindow looks up the transforms and publishes the window
 * through the static Instance.
 */
using UnityEngine;

public class ChatRecordShowWindow : WindowRoot
{
	//=========================================================================
	public enum RecordShowType
	{
		RECORD_1 = 0,										//按住即可说话
		RECORD_2 = 1,										//松开结束
		INITWINDOWFALSE = 2,								
		NONE,
	}
	
	/// <summary>
	/// NONE as the starting value means the first RECORD_1 or RECORD_2 request always gets past the
	/// equality guard in SetWindowType.
	/// </summary>
	RecordShowType window_type = RecordShowType.NONE;	

	Transform stat_1;
	Transform stat_2;
	UISprite progress_bar;
	
	/// <summary>
	/// Bar width in pixels when time reaches time_limit; the height stays fixed at 6.
	/// </summary>
	const int progress_dimensions_x = 180;
	const int progress_dimensions_y = 6;
	/// <summary>
	/// Starts at -1 so the first SetProgress call, even with time 0, resizes the bar.
	/// </summary>
	int cur_time = -1;

	public static ChatRecordShowWindow Instance;

	//============================================================================
	// -------------------------------------------------------------------------
	public override void InitWindow(bool open=true, int state=0)
	{
		InitCamera(open, false,-1,false);
		base.InitWindow(open,state);

		if(open)
		{
			InitWindowDetail();
		}
		else
		{
            // Clearing the cached type and time lets a reopened window accept the same type and
            // time again instead of skipping them.
            window_type = RecordShowType.NONE;
			cur_time = -1;
		}
	}
	// -------------------------------------------------------------------------
	protected override void CreateWindow()
	{		
		base.CreateWindow();
		InitTransform();
		InitConstant();
		InitVariable();
		AddWindowEvent();
	}
	// -------------------------------------------------------------------------
	private void InitTransform()
	{
		stat_1 = GetTrans("ico_stat1");
		stat_2 = GetTrans("ico_stat2");
		progress_bar = GetTrans("progress").GetComponent<UISprite>();
	}
	// -------------------------------------------------------------------------
	private void InitConstant()
	{
	}
	// -------------------------------------------------------------------------
	private void InitVariable()
	{
		Instance = this;
	}
	// -------------------------------------------------------------------------
	private void AddWindowEvent()
	{
		EventSys es = EventSys.Instance;
	}
	// -------------------------------------------------------------------------
	protected override void HandleWidgetClick(GameObject gb)
	{
		if(!CheckBtnCanClick(gb)) return;
		
		base.HandleWidgetClick (gb);

		string nameStr = gb.name;

		switch( nameStr )
		{
		}
	}
	// -------------------------------------------------------------------------
	private void InitWindowDetail()
	{	
	}
	// -------------------------------------------------------------------------
	public void SetWindowType( RecordShowType type )
	{
		// Repeated calls with the current type do nothing.
		if( window_type == type )
			return;

		window_type = type;

		switch( window_type )
		{
		case RecordShowType.RECORD_1:
			SetActive(stat_1,true);
			SetActive(stat_2,false);
			SetLabel(stat_1,TextData.GetText(302605));
			break;
		case RecordShowType.RECORD_2:
			SetActive(stat_1,false);
			SetActive(stat_2,true);
			SetLabel(stat_2,TextData.GetText(302606));
			break;
		case RecordShowType.INITWINDOWFALSE:
			// Closing the window through InitWindow also sets window_type back to NONE.
			InitWindow(false,0);
			break;
		default:
			break;
		}

	}

	// -------------------------------------------------------------------------
	public void SetProgress( int time, int time_limit )
	{
		if( cur_time == time )
			return;
		cur_time = time;

		// Integer math multiplies first, so time 3 of limit 10 gives 180*3/10 = 54 pixels;
		// dividing first would give 0.
		progress_bar.SetDimensions(progress_dimensions_x*cur_time/time_limit,progress_dimensions_y);
	}
}
