/*
 * Opening the window closes the wait window, and the Facebook or Game Center button starts that
 * overseas SDK login.
 */
using UnityEngine;
using tortador;

//授权
public class HandleDevIDWindow : WindowRoot
{
	public override void InitWindow (bool open=true,int state = 0)
	{
		InitCamera(open,false);
		base.InitWindow (open,state);
		if (open)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus (
				TortaDorWindowEnum.wait_ui_window,RessType.RT_CommonWindow,false,0);
		}
	}

	// 按钮
	protected override void HandleWidgetClick (GameObject gb)
	{
		base.HandleWidgetClick (gb);
		switch (gb.name)
		{
		case "facebookBtn":
			OverSeaSDKSys.Instance.PlayerLogin (OverSeaLoginType.Facebook);
			break;
		case "gamecenterBtn":
			OverSeaSDKSys.Instance.PlayerLogin (OverSeaLoginType.GameCenter);
			break;
		default:
			break;
		}
		// Any click, on whichever button, closes the window.
		InitWindow(false,0);
	}
}
