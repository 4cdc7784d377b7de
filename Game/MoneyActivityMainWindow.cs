/*
 * Shows the three money activities (gold, exp, equip) and sends the player into their fight or
 * sweep windows. Opening the window runs sendTimeCDReq, which fetches cooldown data from the
 * server only on the first open and reuses the stored data after that. Both paths then call
 * InitWindowDetail, which builds each activity item, sets the sweep lock tip and the red points,
 * and starts a once-per-second UpdateCDTime timer. A refresh event rebuilds the items only while
 * the window is active. m_InshowCDTimeList is shared by InitActivityItem and UpdateCDTime and is
 * indexed 0 gold, 1 exp, 2 equip.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using tortador;


public class MoneyActivityMainWindow : TopBarRoot
{
	/// <summary>
	/// Per-activity flag for a visible cooldown label, in the order gold, exp, equip.
	/// initWindowPara refills it with three falses before InitActivityItem and UpdateCDTime write
	/// by index, so it must hold three entries before either runs.
	/// </summary>
	private List<bool> m_InshowCDTimeList = new List<bool>();
	private int m_remainTime;
	/// <summary>
	/// These three labels are cached in initWindowPara before the timer starts, because
	/// UpdateCDTime writes through them on every tick.
	/// </summary>
	private Transform m_goldTrans;		//金币活动的时间
	private Transform m_expTrans;		//经验活动的时间
	private Transform m_equipTrans;		//装备活动的时间
	
	
	//初始化界面
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera (open, false, true, false);
		base.InitWindow(open, state);
		// Opening does not build the items directly: they are built only after the cooldown data
		// is available, which may mean after a server reply.
		if(open)
		{
			//这里需要主动去请求服务器的数据
			sendTimeCDReq();
		}
		else
		{
			// Stops the repeating UpdateCDTime calls scheduled in initWindowPara, so no cooldown
			// refresh runs while the window is closed.
			CancelInvoke();
			SetActive(GetTrans("btn_gold"),false);
			SetActive(GetTrans("btn_exp"),false);
			SetActive(GetTrans("btn_equip"),false);
		}
	}
	
	public override void ClearEventHandler()
	{
		base.ClearEventHandler();
	}
	
	//这里只会被执行一次
	protected override void CreateWindow()
	{
		base.CreateWindow();
		//添加界面刷新事件，这里只能小刷，大刷型的数据不能添加
		GameRoot.GetGameSystem<EventSys>().AddHander (EEventType.UI_Msg_MoneyActivityMainWindowRefresh, (eventId,p1,p2)=>{
			// The handler is registered once in CreateWindow, so this check stops events that
			// arrive while the window is hidden from rebuilding it.
			if(GameObject.Find("money_main_ui_window")!=null&&GameObject.Find("money_main_ui_window").activeSelf)
			{
				InitWindowDetail();
			}
		});


	}
	
	//按钮点击处理
	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks rejected by CheckBtnCanClick return before the base handler or any dispatch runs.
		if (!CheckBtnCanClick(gb)) 
		{return;}
		
		base.HandleWidgetClick(gb);
		
		string name = gb.name;
		// Dispatch is by GameObject name. Sweep buttons are all named "saoDang" and sit under
		// their activity button, so HandleSaoDang tells them apart by the parent's name.
		switch(name)
		{
			case "btn_gold":
				sendActivityDataReq(ActivityType.Activity_Gold);
				break;
			case "btn_exp":
				sendActivityDataReq(ActivityType.Activity_Exp);
				break;
			case "btn_equip":
				sendActivityDataReq(ActivityType.Activity_Equip);
				break;
			case "btn_back":
				// Closing through InitWindow(false) also cancels the timer and hides the activity
				// buttons.
				InitWindow(false, 0);
				break;
			case "saoDang":
				HandleSaoDang(gb.transform);
				break;
			default:break;
		}
	}
	
	//开始启动界面
	void InitWindowDetail()
	{
		DelayShowWindow();
	}
	
	//处理扫荡
	void HandleSaoDang(Transform trans)
	{
		// A "saoDang" under any other parent does nothing. In each branch, zero or fewer remaining
		// fights shows error text 3410 and stops; otherwise the activity type is stored on
		// CMoneyActivitySys before the sweep window opens.
		switch(trans.parent.name)
		{
		case "btn_gold":
			//检测次数
			if(GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_Gold)<=0){
				HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,RessType.RT_CommonWindow,true,0,"",null);
				return;
			}
			
			GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_Gold);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window,true,0,"");
			break;
		case "btn_exp":
			//检测次数
			if(GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_Exp)<=0){
				HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,RessType.RT_CommonWindow,true,0,"",null);
				return;
			}
			
			GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_Exp);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window,true,0,"");
			break;
		case "btn_equip":
			//检测次数
			if(GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_Equip)<=0){
				HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,RessType.RT_CommonWindow,true,0,"",null);
				return;
			}
			
			GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_Equip);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window,true,0,"");
			break;
		}
	}
	
	//开始初始化界面
	private void DelayShowWindow()
	{
		// The buttons are re-shown here because closing the window hides them.
		SetActive(GetTrans ("btn_gold"), true);
		SetActive(GetTrans ("btn_exp"), true);
		SetActive(GetTrans ("btn_equip"), true);
		
		initWindowPara();
		InitTopBar ();
		SetPagePos();

		//隐藏标题
		if (LocalSys.Instance.IsMIRALIO) {
			SetActive (GetTrans (GetTrans("background_ui_root"), "txt_title"), false);
		}
	}
	/// <summary>
	/// Reads the local positions of the three buttons, sorts them by x ascending and hands them
	/// back in list order btn_equip, btn_exp, btn_gold. Whatever the prefab layout, equip ends up
	/// leftmost and gold rightmost. For example, gold at x=-200, exp at 0 and equip at 200 become
	/// equip -200, exp 0, gold 200. The cooldown labels are reordered the same way, and repeated
	/// calls reuse the same set of positions.
	/// </summary>
	private void SetPagePos()
	{
		Transform trans_gold = GetTrans ("btn_equip");
		Transform trans_gold_time = GetTrans("txt_cd_time_equip");
		
		Transform trans_silver = GetTrans("btn_gold");
		Transform trans_silver_time = GetTrans("txt_cd_time_gold");
		
		Transform trans_copper = GetTrans ("btn_exp");
		Transform trans_copper_time = GetTrans("txt_cd_time_exp");
		
		List<Transform>  transList = new List<Transform>{trans_gold, trans_copper, trans_silver};
		List<Transform>  timeTransList = new List<Transform>{trans_gold_time, trans_copper_time, trans_silver_time};
		
		var firstInitPosList =  new List<Vector3>();
		for(int i = 0; i < transList.Count; i++)
		{
			firstInitPosList.Add (transList[i].localPosition);
		}
		firstInitPosList.Sort ((va, vb) => va.x.CompareTo (vb.x));
		
		var firstInitTimePosList =  new List<Vector3>();
		for(int i = 0; i < timeTransList.Count; i++)
		{
			firstInitTimePosList.Add (timeTransList[i].localPosition);
		}
		firstInitTimePosList.Sort ((va, vb) => va.x.CompareTo (vb.x));
		
		for(int i = 0; i < transList.Count; i++)
		{
			transList[i].localPosition = firstInitPosList[i];
		}
		
		for(int i = 0; i < timeTransList.Count; i++)
		{
			timeTransList[i].localPosition = firstInitTimePosList[i];
		}
		
	}
	////初始化界面的变量
	private void initWindowPara()
	{
		//活动时间cd
		m_goldTrans = GetTrans("txt_cd_time_gold");
		m_expTrans = GetTrans("txt_cd_time_exp");
		m_equipTrans = GetTrans("txt_cd_time_equip");
		SetActive(m_goldTrans, false);
		SetActive(m_expTrans, false);
		SetActive(m_equipTrans, false);
		m_InshowCDTimeList.Clear();
		for(int i=0;i<3;i++)
		{
			m_InshowCDTimeList.Add(false);
		}
		
		//构造节点
		InitActivityItem(GetTrans("btn_gold"), ActivityType.Activity_Gold);
		InitActivityItem(GetTrans("btn_exp"), ActivityType.Activity_Exp);
		InitActivityItem(GetTrans("btn_equip"), ActivityType.Activity_Equip);

		//设置扫荡Lock
		int viplimit = (int)ConstantsData.GetValue(80022);
		int levellimit = (int)ConstantsData.GetValue(80044);
		if(VipSys.Instance.GetVipLv()< viplimit && GameRoot.GetGameSystem<CAccMgr>().Level < levellimit)
		{
			SetActive(GetTrans("saoDangLockTips"),true);
			// English and Turkish place text 400034 before the level number with a space between
			// them. Other languages append the text after the number.
			if(MultilingualSys.Instance.GetLang().Equals(LangEnum.EN) || MultilingualSys.Instance.GetLang().Equals(LangEnum.TR))
			{
				SetLabel(GetTrans("saoDangLockTips"),TextData.GetText(3418, new string[]{TortaDorTools.AssembleStr(new string[]{"VIP",viplimit+""}),TextData.GetText(400034) +" "+levellimit+""}));
			}else{
				SetLabel(GetTrans("saoDangLockTips"),TextData.GetText(3418, new string[]{TortaDorTools.AssembleStr(new string[]{"VIP",viplimit+""}),levellimit+TextData.GetText(400034)}));
			}
		}else{
			SetActive(GetTrans("saoDangLockTips"),false);
		}

		//构造红点
		SetActive(GetTrans("btn_gold").Find("redPoint"),GameRoot.GetGameSystem<CMoneyActivitySys>().checkRedPointOfGoldActivity());
		SetActive(GetTrans("btn_exp").Find("redPoint"),GameRoot.GetGameSystem<CMoneyActivitySys>().checkRedPointOfExpActivity());
		SetActive(GetTrans("btn_equip").Find("redPoint"),GameRoot.GetGameSystem<CMoneyActivitySys>().checkRedPointOfEquipActivity());

		//开始计时器,隔1s刷新更新一次,肯定刷小界面
		InvokeRepeating ("UpdateCDTime", 0, 1);
	}
	
	//负责生成每个活动
	private void InitActivityItem(Transform trans, ActivityType type)
	{
		//获取活动数据
		CMoneyActivitySys.CMoneyActivityItem data = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityItem((int)type,1);	//这里取第一个阶段的数据，然后再判断各自限制条件开启
		System.DateTime time = TimerSys.Instance.GetCurrentDate();
		int nowDay = (int)time.DayOfWeek;	//如果是0那么为周日，周一到周六为1,2,..,6
		int nowHour = (int)time.Hour;
		// Mapping Sunday from 0 to 7 gives days 1 to 7, the numbering that the m_dayStart digits
		// and checkLastDayFiveIsArrive compare against.
		if(nowDay == 0)
		{//成功转换0为7
			nowDay = 7;
		}
		//活动扫荡按钮
		switch(type)
		{
			case ActivityType.Activity_Gold:
				SetLabel(GetTrans(trans, "tipDesc"), "[ffe1ad]"+TextData.GetText(3318));
				// && binds tighter than ||, so the sweep button shows when (VIP >= 80022 and level
				// >= the levellimit of activity entry 10101) or when level >= 80044 alone. Exp and
				// equip use the same shape with their own constants and entries.
				SetActive(GetTrans(trans, "saoDang"), VipSys.Instance.GetVipLv()>=ConstantsData.GetValue(80022) && GameRoot.GetGameSystem<CAccMgr>().Level >= ((Activity)(object)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(10101)).levellimit || GameRoot.GetGameSystem<CAccMgr>().Level >= ConstantsData.GetValue(80044));
				break;
			
			case ActivityType.Activity_Exp:
				SetLabel(GetTrans(trans, "tipDesc"), "[ffe1ad]"+TextData.GetText(3319));
				SetActive(GetTrans(trans, "saoDang"),VipSys.Instance.GetVipLv()>=ConstantsData.GetValue(80025) && GameRoot.GetGameSystem<CAccMgr>().Level >= ((Activity)(object)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(10201)).levellimit  || GameRoot.GetGameSystem<CAccMgr>().Level >= ConstantsData.GetValue(80044));
				break;
			
			case ActivityType.Activity_Equip:
				SetLabel(GetTrans(trans, "tipDesc"), "[ffe1ad]"+TextData.GetText(3417));
				SetActive(GetTrans(trans, "saoDang"), VipSys.Instance.GetVipLv()>=ConstantsData.GetValue(80053) && GameRoot.GetGameSystem<CAccMgr>().Level >= ((Activity)(object)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(10701)).levellimit  || GameRoot.GetGameSystem<CAccMgr>().Level >= ConstantsData.GetValue(80056));
				break;
		}
		
		//未达到条件的
		var conditionTrans = GetTrans(trans, "lock");
		// Below the level limit the item is locked: the lock text is shown, the item is grayed and
		// made unclickable, and the method returns early, so tipOpenDesc is left unchanged.
		if(GameRoot.GetGameSystem<CAccMgr>().Level < data.m_levelLimit)
		{
			
			SetActive(conditionTrans, true);
			if(MultilingualSys.Instance.GetLang().Equals(LangEnum.EN)  || MultilingualSys.Instance.GetLang().Equals(LangEnum.TR) || LocalSys.Instance.IsArab || LocalSys.Instance.IsChinaChannel())
			{
				SetLabel(GetTrans(conditionTrans, "txt_info"), TextData.GetText(400208, new string[]{data.m_levelLimit.ToString()}));
			}
			else
			{
				SetLabel(GetTrans(conditionTrans, "txt_info"), data.m_levelLimit.ToString() + TextData.GetText(400208));
			}
			//转为灰色并且还不能点击
			SetGray(trans, true);
			// The whole item is grayed first, then the lock text is un-grayed so it stays
			// readable.
			SetGray(GetTrans(conditionTrans, "txt_info"),false);
			SetClickable(trans , false);
			SetClickable(GetTrans(trans, "saoDang"), false);
			SetActive(GetTrans(trans, "finishRoot"), false);
			return;
		}
		else
		{
			SetActive(conditionTrans, false);
		}
		
		//开启时间
		//先考虑过了第五小时
		if (data.m_dayStart.Contains(nowDay.ToString()) && nowHour>=5 || checkLastDayFiveIsArrive(data.m_dayStart, nowDay, nowHour))		//如果在挑战时间内而且小时刚过5点，那么也要开启活动
		{
			bool inCD = GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD((ActivityType)data.m_type);
			// The cooldown label and its flag use fixed indices here, which UpdateCDTime later
			// clears.
			switch(type)
			{
				case ActivityType.Activity_Gold:
					SetActive(GetTrans("txt_cd_time_gold"),inCD);
					m_InshowCDTimeList[0] = inCD;
					break;
				
				case ActivityType.Activity_Exp:
					SetActive(GetTrans("txt_cd_time_exp"),inCD);
					m_InshowCDTimeList[1] = inCD;
					break;
				
				case ActivityType.Activity_Equip:
					SetActive(GetTrans("txt_cd_time_equip"),inCD);
					m_InshowCDTimeList[2] = inCD;
					break;
			}
			
			//是否处于cd时间
			if(!inCD)
			{
				SetClickable(trans, true);
				SetGray(trans, false);
			}else{
				SetClickable(trans, false);
				SetGray(trans, true);
			}
			//服务器次数是否为0
			bool lostTimes = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(type)<=0;
			SetActive(GetTrans(trans, "finishRoot"), lostTimes);
			SetGray(GetTrans(trans, "saoDang"), lostTimes);
			SetClickable(GetTrans(trans, "saoDang"), !lostTimes);
		}
		else
		{
			// Outside the open hours both buttons are disabled and grayed, and the cooldown labels
			// stay hidden from initWindowPara.
			SetClickable(trans, false);
			SetClickable(GetTrans(trans, "saoDang"), false);
			SetGray(trans, true);
		}
		
		//开启时间描述
		SetLabel(GetTrans(trans, "tipOpenDesc"), string.Concat("[ffe1ad]", string.Format("{0}\n{1}{2}{3}", TextData.GetText(3319),TextData.GetText(400209),timeNumberToChinese(data.m_dayStart),TextData.GetText(400210))));
	}
	
	/// <summary>
	/// Returns true when the previous day is listed and the hour is before 5, with Monday (1)
	/// wrapping back to Sunday (7). For example, day 1, hour 4 and "7" gives true.
	/// </summary>
	bool checkLastDayFiveIsArrive(string containDays, int day, int hour)
	{
		int targetDay = 0;
		if(day==1)
		{
			targetDay = 7;
		}else{
			targetDay = day-1;
		}
		return containDays.Contains(targetDay.ToString()) && hour<5;
	}
	
	//向服务器请求数据
	private void sendActivityDataReq(ActivityType type)
	{
		//检测次数
		if(GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(type)<=0){
			HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,RessType.RT_CommonWindow,true,0,"",null);
			return;
		}
		
		bool isInCD = GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(type);
		if(isInCD)
		{
			HandleErrTipsWindow.m_contentStr = TextData.GetText(3409);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,RessType.RT_CommonWindow,true,0,"",null);
			return;
		}
		else
		{
			//设置到逻辑系统
			GameRoot.GetGameSystem<CMoneyActivitySys>().setSelectActivityType(type);
		}
		// Equip opens beauty_second_ui_window; gold and exp open money_second_ui_window. The
		// selected type is stored beforehand in every case.
		if (type==ActivityType.Activity_Equip) {
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_second_ui_window,true,0,"");
			return;
		}
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_second_ui_window,true,0,"");
	}
	
	/*计时器，刷新CD时间 刷新频率为每秒一次***/
	void UpdateCDTime()
	{
		// An activity in cooldown gets text 400211 plus its remaining time on each tick. Once the
		// cooldown ends, its label is hidden and its flag cleared. This method never re-shows a
		// label; that is done by InitActivityItem.
		if(GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_Gold)){
			GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_Gold);
			SetLabel(m_goldTrans, TortaDorTools.AssembleStr(new string[]{TextData.GetText(400211), ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_Gold))}));
		}else{
			SetActive(m_goldTrans, false);
			m_InshowCDTimeList[0] = false;
		}

		if(GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_Exp)){
			SetLabel(m_expTrans, TortaDorTools.AssembleStr(new string[]{TextData.GetText(400211), ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_Exp))}));
		}else{
			SetActive(m_expTrans,false);       
			m_InshowCDTimeList[1] = false;
		}

		if(GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_Equip)){
			SetLabel(m_equipTrans, TortaDorTools.AssembleStr(new string[]{TextData.GetText(400211), ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_Equip))}));
		}else{
			SetActive(m_equipTrans, false);
			m_InshowCDTimeList[2] = false;
		}
	}
	
	//根据后台数据转换时间，即00:00格式
	private string ComputerTimeStr(int deltaTime)
	{
		//分不需要特别处理
		int minus = deltaTime/60;
		//秒需要特别处理
		int second = deltaTime%60;
		// The value is split into minutes and seconds, and seconds below ten get a leading zero.
		// For example, 75 gives minus 1 and second 15, producing "01:15"; 65 gives "01:05".
		string secondStr = "";
		//小于十秒时
		if(second<10){
			secondStr = "0"+second;
		}else{
			secondStr = second.ToString();
		}
		
		// A "0" is always placed before the minutes.
		return "0"+minus+":"+ secondStr;
	}
	
	//请求cd
	private void sendTimeCDReq()
	{
		//如果被请求过了，那么久从系统直接中丢进去
		if(!GameRoot.GetGameSystem<CMoneyActivitySys>().CheckIsRequstCDTimeFromNet())
		{
			//如果没有请求过，那么久先发包请求
			NetMsgCallBack getmailCallBack = new NetMsgCallBack((SCPackage msg)=>
			           {
				GameRoot.GetGameSystem<CMoneyActivitySys>().SaveNetCDTime(msg.body.activityGetCDtimeRsp.CDTimes);
				GameRoot.GetGameSystem<CMoneyActivitySys>().SetRequstCDTime(true);
				InitWindowDetail();
			});
			//发送请求,获取cd数据
			CS_CMD protoCmd = CS_CMD._MID_CS_ACTIVITY_GET_CD_TIME;
			WindowRoot.SendNetRequest(protoCmd,null,getmailCallBack,null,true,false,true);
		}
		else{
			InitWindowDetail();
			return;
		}
	}
}
