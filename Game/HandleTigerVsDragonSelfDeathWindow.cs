/*
 * Shows a self-death notice whose message and confirm labels are set once at creation; clicking
 * ContinueButton closes it.
 */
using UnityEngine;
using tortador;

public class HandleTigerVsDragonSelfDeathWindow : WindowRoot
{
	#region override
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera (open, true, false, false, -1);

		base.InitWindow(open, state);
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);
		switch (gb.name) 
		{
		case "ContinueButton":
		{
			InitWindow(false);
		}
		break;
		}
	}

	protected override void CreateWindow ()
	{
		base.CreateWindow ();
		SetLabel (GetTrans ("Label"), TextData.GetText(193601));
		SetLabel (GetTrans ("confirm"), TextData.GetText(EnumText.ET_OK));
	}
	#endregion
}
