/*
 * Runs the main lottery window, with gold and diamond draw buttons and an entry to the soul box.
 * Opening fills the layout from LotterySys and the account level, then lets LotterySys process the
 * weekly hot data; closing cancels every repeating countdown. Free-draw events replace a running
 * per-second countdown with a free label, and a refresh event rebuilds the whole layout.
 * Countdowns are started with InvokeRepeating by method name, so UpdateGoldFreeSec and
 * UpdateDiamondFreeSec must keep matching the strings passed to it.
 */
using UnityEngine;

using zenrelin;
using tortador;
using System;

public class HandleLotteryWindow:TopBarRoot
{
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);

		base.InitWindow(open,state);

		// Runs on both open and close: SMT builds hide the title and then destroy it immediately,
		// and the null check covers later calls after it is gone.
		if(MultilingualSys.Instance.IsSMT)
		{
			SetActive("bg_title1",false);
			Transform trans=GetTrans("bg_title1");
			if(trans!=null)
			{
				UnityEngine.Object.DestroyImmediate(trans.gameObject);
			}
		}
		if(open)
		{
			InitWindowDetail();

			// Called only after the layout has been filled.
			LotterySys.Instance.ProcessWeekHotWhenOpenLottery();
		}
		else
		{
			// Stops the repeating countdowns started in InitWindowDetail.
			CancelInvoke();
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();

		// Each free event rechecks LotterySys before switching the label, so an event that arrives
		// when no free draw is available changes nothing.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LotteryGoldFree,
			(EEventType eventId, object p1, object p2) =>
		    {
                if(LotterySys.Instance.CheckGoldFree())
    		    {
    		        HandleGoldFree();
    		    }
			}
			                                                                                );

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LotteryDiamondFree,
            (EEventType eventId, object p1, object p2) =>
            {
                if(LotterySys.Instance.CheckDiamondFree())
                {
                    HandleDiamondFree();
                }
            }
                                                                                        );
        // Full rebuild, including the level gates and the countdowns.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshLottery,
            (EEventType eventId, object p1, object p2) =>
            {
                  InitWindowDetail();
            }
                                                                                        );
      


        SetLabel(GetTrans("btn_gold"), TextData.GetText(1538));            
        SetLabel(GetTrans("btn_diamond"), TextData.GetText(1539));
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb,false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;
        switch (name)
        {
            case "btn_gold":
                // The state argument tells the secondary window which draw to show: 1 for gold, 2
                // for diamond.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_sec_ui_window, true, 1);
                break;

            case "btn_diamond":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_sec_ui_window, true, 2);
                break;
            case "SoulBoxBtn"://灵魂攒
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.soulbox_ui_window, true);
                break;
        }
    }

    protected override void HandleBackBtn()
    {

        base.HandleBackBtn();
    }


    private void InitWindowDetail()
    {
        // Shows every child first, then hides or greys parts according to the current state.
        SetAllActive(m_currentTrans);
        SetActive(GetTrans("SoulBoxBtn"),GameRoot.GetGameSystem<LotterySys>().checkCanOpenSoulBox());
        SetActive(GetTrans("soulBoxMeg"),GameRoot.GetGameSystem<LotterySys>().checkCanOpenSoulBox());
        // Gold has three states: a free draw available now shows the count, no free uses left
        // shows a fixed text, and otherwise a one-second countdown starts at once.
        if(LotterySys.Instance.CheckGoldFree())
        {
            HandleGoldFree();
        }
        else if(LotterySys.Instance.GetGoldFreeNums() == 0)
        {
            SetLabel(GetTrans("goldFreeSec"), TextData.GetText(EnumText.ET_LotteryNoGoldFreeNumbers));
            SetActive(GetTrans("goldFreeIcon"), false);
        }
        else
        {
            InvokeRepeating("UpdateGoldFreeSec", 0.0f, 1.0f);  
            SetActive(GetTrans("goldFreeIcon"), false);
        }              
        // Diamond drawing is gated by the account level for JubaogeDiamond; below that level the
        // button is greyed, unclickable and shows the unlock hint.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeDiamond))
        {
            SetActive(GetTrans("diamondFreeSec"),true);
            SetGray(GetTrans("btn_diamond"), false, false);
            SetClickable(GetTrans("btn_diamond"), true);
            SetActive(GetTrans("label_diamondOpen"), false);
            if (LotterySys.Instance.CheckDiamondFree())
            {
                HandleDiamondFree();
            }
            else
            {
                SetLabel(GetTrans("diamondDrawValue"), LotterySys.Instance.GetDiamondDrawPrice());            
                InvokeRepeating("UpdateDiamondFreeSec", 0.0f, 1.0f);         
                //读取是否有免费抽取的次数
                if(!LotterySys.Instance.CheckHasVouchers()){
                    SetActive(GetTrans("diamondFreeIcon"), false);
                }
                // Checked after the vouchers test, so a first diamond draw shows the free icon
                // even without vouchers.
                if(LotterySys.Instance.CheckFirstDiamondDraw()){
                    SetActive(GetTrans("diamondFreeIcon"), true);
                }
            } 
        }
        else
        {
            SetActive(GetTrans("diamondFreeSec"),false);
            SetGray(GetTrans("btn_diamond"), true, false);
            SetClickable(GetTrans("btn_diamond"), false);
            SetActive(GetTrans("label_diamondOpen"), true);
            SetLabel(GetTrans("btn_diamondOpen"), "[ff0e0e]" + TextData.GetText(1509));
            SetActive(GetTrans("diamondFreeIcon"), false);
        }
        if (LotterySys.Instance.m_hasUsedDiamond)
        {
            SetLabel(GetTrans("label_titletips"), TextData.GetText(EnumText.ET_LotteryTenDiamondTips));
        }
        else
        {
            
            SetLabel(GetTrans("label_titletips"), TextData.GetText(EnumText.ET_LottertCardRate));
        }
        // Below the JubaogeSystem level the right panel is hidden and the left panel moves to x
        // 270; otherwise the left panel sits at x 12.
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeSystem))
        {
            SetActive(GetTrans("right"), false);
            Vector3 pos = GetTrans("left").localPosition;
            pos.x = 270;
            GetTrans("left").localPosition = pos;
        }
        else
        {
            Vector3 pos = GetTrans("left").localPosition;
            pos.x = 12;
            GetTrans("left").localPosition = pos;
        }

        InitTopBar();

        TriggerNewPlayerGuideUIWindow();

    }

    private void HandleGoldFree()
    {
        // Stops the gold countdown so it no longer overwrites the free-count label.
        SetLabel(GetTrans("goldFreeSec"), TextData.GetText(EnumText.ET_LotteryGoldFreeNums, LotterySys.Instance.GetGoldFreeNums().ToString(),
                                                                    LotterySys.Instance.GetGoldTotalNums().ToString()));
        CancelInvoke("UpdateGoldFreeSec");
    }
    private void HandleDiamondFree()
    {
        SetLabel(GetTrans("diamondFreeSec"), "[ffe1ad]" + TextData.GetText(EnumText.ET_LotteryFree));
        CancelInvoke("UpdateDiamondFreeSec");
    }
    private void UpdateGoldFreeSec()
    {
        // Seconds until the next free draw, clamped at zero: a target of 1000 with the clock at
        // 940 gives 60, and with the clock at 1010 the label shows 0.
        int time = LotterySys.Instance.GetGoldFreeSec() - TimerSys.Instance.GetCurrentDateTime();
        time = (time < 0) ? 0 : time;
        SetLabel(GetTrans("goldFreeSec"), TextData.GetText(EnumText.ET_LotteryGoldFreeTime, TortaDorTools.GetSecToStr(time)));
    }
    private void UpdateDiamondFreeSec()
    { 
        int time = LotterySys.Instance.GetDiamondFreeSec() - TimerSys.Instance.GetCurrentDateTime();
        time = (time < 0) ? 0 : time;
        SetLabel(GetTrans("diamondFreeSec"), TextData.GetText(EnumText.ET_LotteryDiamondFreeTime, TortaDorTools.GetSecToStr(time)));
    }
  
}
