/*
 * Confirmation dialog that, when opened, shows a cost built from CFuBenSys's current count and
 * held items, and marks a check box from a flag stored in CFuBenSys. Yes closes it and posts a
 * send-request event, while No or the background only close it.
 */
using UnityEngine;

public class FuBenSaoDangSecWindow : WindowRoot
{
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, -1, false);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail();
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb, false))
		{
			return;
		}

		base.HandleWidgetClick(gb);

		switch (gb.name)
		{
			case "bg_blk":
			case "NoBtn":
				InitWindow(false, 0);
				break;
			case "YesBtn":
				InitWindow(false, 0);
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_SendSaoDangTicketReq, null, null);
				break;
			case "checkbox":
				// The mark is set from the old flag and the flag is then inverted, so the mark
				// always shows the opposite of the stored flag, matching InitWindowDetail.
				bool bNeedSaoDangTicketWindow = GameRoot.GetGameSystem<CFuBenSys>().getNeedSaoDangTicketWindow();
				SetActive(GetTrans("check"), bNeedSaoDangTicketWindow);
				GameRoot.GetGameSystem<CFuBenSys>().setNeedSaoDangTicketWindow(!bNeedSaoDangTicketWindow);
				break;
			default:
				break;
		}
	}

	private void InitWindowDetail()
	{
		int nSaoDangTimes = GameRoot.GetGameSystem<CFuBenSys>().getCurSaoDangTimes();
		int nHaveTicketCount = PackSys.CreateInstance().GetItemByID(100080).num;		//扫荡票
		// Cost is charged per missing item, e.g. times 5, held 3, unit 10 gives (5 - 3) * 10 = 20.
		int nCost = (nSaoDangTimes - nHaveTicketCount) * (int)ConstantsData.GetValue(10024);
		SetLabel(GetTrans("topCotent"), TextData.GetText(61212, new string[] { nCost.ToString() }));

		bool bNeedSaoDangTicketWindow = GameRoot.GetGameSystem<CFuBenSys>().getNeedSaoDangTicketWindow();
		SetActive(GetTrans("check"), !bNeedSaoDangTicketWindow);
	}
}
