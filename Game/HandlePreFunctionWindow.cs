/*
 * Shows a popup announcing an upcoming feature. The state picks where the feature record comes
 * from, then its icon, name, description, required level and stage condition are filled into
 * labels. btn_ok closes the popup.
 */
using UnityEngine;
using zenrelin;
using tortador;

/// <summary>
/// 功能开启预告弹窗
/// </summary>
public class HandlePreFunctionWindow : WindowRoot
{
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, -1);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail(state);
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
	}

	/// <summary>
	/// widget点击事件
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb)) return;

		base.HandleWidgetClick(gb);
		switch (gb.name)
		{
			case "btn_ok":
				InitWindow(false);
				break;
		}
	}

	private void InitWindowDetail(int state)
	{
		switch (state)
		{
			case 0: // 游戏内关闭后，下一个功能开启预告
				InitOpenFunction(OpenFunctionAdvanceSys.Instance.GetNextOpenFunciton());
				break;
			case 1: // 强制升级后的功能开启预告
				// State 1 reads the record previously stored in the temp data pool under
				// ETD_OpenNewFunction.
				InitOpenFunction((ResOpenNewFunctionAdvance)UITempDataPool.GetData(EnumUITempData.ETD_OpenNewFunction));
				break;
		}
	}

	private void InitOpenFunction(ResOpenNewFunctionAdvance item)
	{
		LoadIcon(GetTrans("nextFunico"), item.SmallIcon);
		SetLabel(GetTrans("nextFunTip"), item.Function);
		SetLabel(GetTrans("nextOpenText"), item.text);
		// A condition level of 101 shows fixed text 1190 instead of the level-formatted text
		// 100202.
		if (item.ConditionLevel == 101)
		{
			SetLabel(GetTrans("nextOpenLevel"), TextData.GetText(1190));
		}
		else
		{
			SetLabel(GetTrans("nextOpenLevel"), TextData.GetText(100202, item.ConditionLevel.ToString()));
		}
		SetLabel(GetTrans("nextOpenLevelTips"), OpenFunctionAdvanceSys.Instance.GetConditionStageStr(item));
	}

}
