/*
 * Shows a generic popup: on open it puts the title and content strings from UITempDataPool into
 * their labels, and the close button hides it.
 */
using UnityEngine;
using zenrelin;

public class HandlePopInfoWindow : WindowRoot
{
	public override void InitWindow(bool open = true, int state = 0)
	{		
		InitCamera(open, false);

		base.InitWindow(open, state);
		
		if (open) {
			InitWindowDetail();
		} 
	}
	
	protected override void CreateWindow()
	{
		base.CreateWindow();
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{		
		if (!CheckBtnCanClick(gb)) {
			return;
		}
		
		base.HandleWidgetClick(gb);
		
		switch(gb.name) {
			case "closeBtn":
			InitWindow(false, 0);
			break;
		}
	}
	
	void InitWindowDetail()
	{
		object title = UITempDataPool.GetData(EnumUITempData.ETD_PopWindowTitle);
		
		// A missing or non-string entry leaves the label's previous text in place.
		if (title != null && title is string) {
			SetLabel(GetTrans("title"), title as string);
		}
		
		object content = UITempDataPool.GetData(EnumUITempData.ETD_PopWindowContent);
		
		if (content != null && content is string) {
			SetLabel(GetTrans("content"), content as string);
		}

		// Resets the scroll view's position after the content is set.
		UIScrollView tmpScrollView = GetTrans("content_scrollview").GetComponent<UIScrollView>();
		if (tmpScrollView != null) {
			tmpScrollView.ResetPosition();
		}
	}
}
