/*
 * Drives the soul box lottery window. When opened, it fills the price, labels and the weekly and
 * daily reward icons from LotterySys and ResourceSys, then records the open time. Each frame,
 * Update rewrites the refresh countdown, either from LotterySys's flush time or from a local
 * modulo calculation, depending on region and language. A registered event redraws the icons only
 * while the object named soulbox_ui_window is active. The draw button sends a network request
 * whose callback hands the reply to LotterySys, stores the request body in the temp data pool and
 * opens the result window.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using tortador;
using zenrelin;

public class HandleLotterySoulBoxWindow:TopBarRoot
{
    private DateTime UTC_START = new DateTime(1970, 1, 1, 0, 0, 0, 0);							//标准UTC日期时间起算点  

    /// <summary>
    /// Refresh period in seconds: the configured day count times 86400, so a value of 1 gives 86400
    /// and a value of 7 gives 604800.
    /// </summary>
    private long Refresh_Interval = (long)ConstantsData.GetValue(10026) * 24 * 60 * 60;			//刷新间隔

    /// <summary>
    /// Added to the current time in Update so the modulo boundary falls at the shifted midnight
    /// rather than at UTC midnight.
    /// </summary>
    private long Diff_time = -4 * 3600;							//UTC-4相差的时间

    /// <summary>
    /// Localized prefix for the countdown label, read once when the object is constructed.
    /// </summary>
    private string update_str = TextData.GetText(110007);

    private Transform tran_timer;


    //local test
    private bool isTest = false;

    /// <summary>
    /// Sets up the camera before the base window init. On open, SMT builds hide the title
    /// background, and then all content is filled.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open,state);
        if(open)
        {
            if(MultilingualSys.Instance.IsSMT)
            {
                SetActive("bg0_title",false);

            }
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Cached so Update can write the countdown every frame without looking the transform up
        // again.
        tran_timer = GetTrans(GetTrans("right_root"), "timer");

        // Pins the two side anchors to the left and right screen edges and keeps their y and z
        // values.
        float screenWidth = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        GetTrans("left_root").localPosition = new Vector3(-screenWidth / 2.0f, GetTrans("left_root").localPosition.y, GetTrans("left_root").localPosition.z);
        GetTrans("right_root").localPosition = new Vector3(screenWidth / 2.0f, GetTrans("right_root").localPosition.y, GetTrans("right_root").localPosition.z);


        // Icon changes can arrive while the window is hidden, so the active check limits redraws
        // to when it is showing.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ChangeSoulBoxIconId,
            (EEventType eventId, object p1, object p2) =>
            {
                if (GameObject.Find("soulbox_ui_window") != null && GameObject.Find("soulbox_ui_window").activeSelf==true)
                {
                    refreshSoulBoxIconId();
                }
            }
        	                                                                              );
        SetLabel(GetTrans("startBtn"), TextData.GetText(1505));
        SetLabel("tips",TextData.GetText(1544));

    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick never reach the base handler or the switch.
        if (!CheckBtnCanClick(gb,false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "startBtn":
                HandleClickDraw();
                break;
            case "jubaopenBtn"://跳回聚宝盆主页面
                // Closes this window rather than opening another one.
                InitWindow(false);
                break;
        }

    }

    protected override void HandleBackBtn()
    {

        base.HandleBackBtn();
    }

    /// <summary>
    /// Fills the top bar first, then the static texts and price, then the icons.
    /// </summary>
    private void InitWindowDetail()
    {
        InitTopBar();

        InitWindowPara();
        InitWindowIcon();
    }

    
    private void InitWindowPara()
    {
        Transform diamondRoot = GetTrans("diamond_root");
        SetSprite(GetTrans(diamondRoot, "ico_diamond"),"ico_hud_diamond");
        SetLabel(GetTrans(diamondRoot, "label_spenddiamond"), LotterySys.Instance.GetDiamondDrawSoulStonePrice().ToString());
        SetLabel(GetTrans("label_explain"), TextData.GetText(110003));
        Transform weekHotRoot=GetTrans("weekHot");
        Transform todayFujiangRoot=GetTrans("todayFujiang");
        SetLabel(GetTrans(GetTrans(weekHotRoot,"title"),"label"), TextData.GetText(400203));
        SetLabel(GetTrans(GetTrans(todayFujiangRoot,"title"),"label"), TextData.GetText(110002));
        SetLabel(GetTrans("note"), TextData.GetText(110004));
    }

    /// <summary>
    /// The weekly id is first looked up as a card state; if that lookup does not yield a CardState,
    /// it is treated as a pet id. Each day id at index i fills the child named item(i+1), so the
    /// first id goes to item1.
    /// </summary>
    private void InitWindowIcon()
    {
    	// Local test data is injected before any id is read.
    	if (isTest==true)
    	{
    		GameRoot.GetGameSystem<LotterySys>().testData();
    	}
        int weekId = GameRoot.GetGameSystem<LotterySys>().GetWeekId();
        List<int> dayIdList=new List<int>();
        dayIdList = GameRoot.GetGameSystem<LotterySys>().GetDayIdList();
        Transform weekHotRoot=GetTrans("weekHot");

        CardState curCardState = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(weekId) 
        as CardState;
        if(curCardState!=null)
        {
            SetSprite(GetTrans(GetTrans(weekHotRoot,"item"), "ico"), curCardState.icon);
            InitToolShowCardItem(GetTrans(GetTrans(weekHotRoot,"item"), "frame"),curCardState,false);
        }
        else
        {
            zenrelin.ResPet curPet=(zenrelin.ResPet)ResourceSys.Instance.GetEntry<ResPetList>(weekId);
            SetSprite(GetTrans(GetTrans(weekHotRoot,"item"), "ico"), curPet.head);
            InitToolShowPet(GetTrans(GetTrans(weekHotRoot,"item"), "frame"), new CPetInfoItem(curPet),false,null,null);
        }
        Transform todayFujiangRoot = GetTrans(GetTrans("todayFujiang"),"item");
        for (int i = 0; i < dayIdList.Count; i++)
        {
            ResItem curres = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(dayIdList[i]);
            SetSprite(GetTrans(GetTrans(todayFujiangRoot, "item" + (i + 1)), "ico"), curres.icon);
            InitToolShowItem(GetTrans(GetTrans(todayFujiangRoot, "item" + (i + 1)), "frame"), curres,false);
            SetItemQulity(GetTrans(GetTrans(todayFujiangRoot, "item" + (i + 1)), "quality"), curres);
        }

        // Runs after the icons are drawn, so the stored time is also updated on event-driven
        // redraws.
        LotterySys.Instance.SetLastOpenLotteryTime();

    }
    private void refreshSoulBoxIconId()
    {
        InitWindowIcon();
    }

    /// <summary>
    /// Runs every frame. SMT builds in English or Thai put the flush time on a new line, and Arabic
    /// builds splice it into the text. All other builds compute the remaining seconds from the
    /// shifted clock.
    /// </summary>
    private void Update()
    {
        string txt = update_str;
        if(LocalSys.Instance.IsSMT() &&
           (LocalSys.Instance.Language==EnumLocalLanguage.en||
            LocalSys.Instance.Language==EnumLocalLanguage.th))
        {
            txt += "\n" + TortaDorTools.GetSecToStr(LotterySys.Instance.GetFlushTime());
        }
        else
        {

             if(LocalSys.Instance.IsArab)
            {
                int time=LotterySys.Instance.GetFlushTime();
                txt=TortaDorTools.AssembleStr(update_str,TortaDorTools.GetSecToStr(time));
            }
            else
            {


                // Example with a one-day interval: if the shifted time d leaves d % 86400 = 82800,
                // the label shows 86400 - 82800 = 3600 seconds left.
                long d = TimerSys.Instance.GetCurrentDateTimeLong() + Diff_time;
                txt = TortaDorTools.AssembleStr(update_str,TortaDorTools.GetSecToStr(Convert.ToInt32(Refresh_Interval-(d%Refresh_Interval))));
            }
          
        }
      
        SetLabel(tran_timer,txt);
    }

    /// <summary>
    /// Static failure callback that only sets the error flag on LotterySys.
    /// </summary>
    private static void _OnNetFail()
    {
        LotterySys.Instance.m_hasNetError =true;
    }

    private void HandleClickDraw()//钻石抽奖
    {
        // The request fields are fixed: type 3, isFree 0 and isBatch 1.
        CSPackageBody body = new CSPackageBody();
        body.drawDo = new CSDrawDoReq();
        body.drawDo.type = 3;
        body.drawDo.isFree = 0;
        body.drawDo.isBatch = 1;
        int retUICode = (int)CS_CMD.CS_CMD_DRAW_DO;

        // On reply, LotterySys processes the draw result first, then the request body is stored
        // for the result window, and only after that is the window opened.
        NetMsgCallBack callBack =
                (SCPackage msg) =>
                {
                    LotterySys.Instance.HandleDiamondLottery(msg.body.drawDo, false);
                    UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData, body);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true);
                    return;
                };
        WindowRoot.SendNetRequest((CS_CMD)retUICode, body,callBack,_OnNetFail);
        
    }                                    
    
    }
