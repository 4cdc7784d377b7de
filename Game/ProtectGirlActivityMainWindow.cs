/*
 * Main window for three activity cards, item1 to item3, which map to Activity_ProectGirlOne to
 * Three. On open, sendTimeCDReq fetches cooldown times from the server once and then calls
 * InitWindowDetail. That method sets the sweep buttons from VIP and level limits and starts the
 * DelayShowWindow coroutine. The coroutine shows the cards, decides from weekday and hour whether
 * each card is open (InitWindowPara), applies level locks (SetOpenLevel) and marks finished cards
 * (SetFinishStatus), then after a short wait builds the top bar. A one-second repeating
 * UpdateCDTime keeps the cooldown labels current until CancelInvoke on close. Clicks either show a
 * reminder tip or open the sweep or detail windows through TortaDorWindowMgr.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;

// 美人圆梦活动界面
public class ProtectGirlActivityMainWindow : TopBarRoot  {

    private int m_remainTime;
    /// <summary>
    /// Countdown labels for the three cards. InitWindowPara fetches them, and UpdateCDTime writes
    /// to them every second.
    /// </summary>
    Transform m_cdTimeTrans1;
    Transform m_cdTimeTrans2;
    Transform m_cdTimeTrans3;

// 美人
    private Transform girlCard_1;
    private Transform girlCard_2;
    private Transform girlCard_3;
	/// <summary>
	/// Entry i is true while card i+1's countdown label is shown, so UpdateCDTime hides that label
	/// only once, when its cooldown ends.
	/// </summary>
	private List<bool> m_InshowCDTimeList = new List<bool>();                  //冷却中得活动的集合
    /// <summary>
    /// Only B1's value (0) is used, as an offset in SetFinishStatus.
    /// </summary>
    enum BeautyType
    {
        B1,
        B2,
        B3,
    }
// Unity Function-------------------------------------------

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open,false,true);
        base.InitWindow (open, state);
		
		// The cards are looked up on every call, so the close branch below can hide them even if
		// the window was never filled.
		girlCard_1 = GetTrans("item1");
        girlCard_2 = GetTrans("item2");
        girlCard_3 = GetTrans("item3");

        // On open, the remaining setup runs through sendTimeCDReq, possibly after a network round
        // trip. On close, CancelInvoke stops the repeating UpdateCDTime and the cards are hidden
        // until DelayShowWindow shows them again.
        if (open)
        {
            sendTimeCDReq();
        }
        else
        {
            CancelInvoke();

            SetActive(girlCard_1, false);
            SetActive(girlCard_2, false);
            SetActive(girlCard_3, false);
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Both handlers act only while a scene object named beauty_ui_window exists and is active.
        // An event carrying activity type p1 refreshes one card, and the other event reruns the
        // whole detail setup.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_BeautyActivityMainWindowRefresh, (eventId,p1,p2)=> {
            if(GameObject.Find("beauty_ui_window") != null && GameObject.Find("beauty_ui_window").activeSelf)
            {
                RefreshMainWindow((int)p1);
            }
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshJiuMeiWindow, (eventId, p1, p2) => {
            if (GameObject.Find("beauty_ui_window") != null && GameObject.Find("beauty_ui_window").activeSelf)
            {
                InitWindowDetail();
            }
        });
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if(!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);

        string s = gb.name;

        // The card buttons go through dealClick. The sweep buttons check for remaining attempts
        // and then open the sweep window.
        switch (s)
        {
            case "btn_protect_girl1":
                dealClick(girlCard_1,ActivityType.Activity_ProectGirlOne);
                break;
            case "btn_protect_girl2":
                dealClick(girlCard_2, ActivityType.Activity_ProectGirlTwo);
                break;
            case "btn_protect_girl3":
                dealClick(girlCard_3, ActivityType.Activity_ProectGirlThree);
                break;
            // HandleErrTipsWindow.m_contentStr is static and must be set before the error window
            // opens, because that window reads it. Setting the sweep type on CMoneyActivitySys
            // likewise has to happen before the sweep window is opened.
            case "btn_saodang1":
                if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_ProectGirlOne) <= 0)
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    return;
                }
                GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_ProectGirlOne);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, true, 0, "");
                break;
            case "btn_saodang2":
                if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_ProectGirlTwo) <= 0)
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    return;
                }
                GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_ProectGirlTwo);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, true, 0, "");
                break;
            case "btn_saodang3":
                if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_ProectGirlThree) <= 0)
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    return;
                }
                GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_ProectGirlThree);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, true, 0, "");
                break;
        }
    }

    // 初始化展开的界面
    void InitWindowPara() 
    {
        m_cdTimeTrans1 = GetTrans("txt_cd_time1");
        m_cdTimeTrans2 = GetTrans("txt_cd_time2");
        m_cdTimeTrans3 = GetTrans("txt_cd_time3");

        m_InshowCDTimeList.Clear();
        // The list is rebuilt with three false entries on every fill, so UpdateCDTime can index 0
        // to 2 safely.
        for (int i = 0; i < 3; i++)
        {
            m_InshowCDTimeList.Add(false);
        }
        
        System.DateTime now = TimerSys.Instance.GetCurrentDate();
        // DayOfWeek gives Sunday as 0, and remapping it to 7 makes days 1 to 7 run Monday to
        // Sunday, matching the digits searched for in m_dayStart.
        int nowDay = (int)now.DayOfWeek;
        int nowHour = now.Hour;
        //在week来说,星期天为0
        if (nowDay == 0)
        {
            nowDay = 7;
        }
       
        CMoneyActivitySys moneySys = GameRoot.GetGameSystem<CMoneyActivitySys>();
        List<Transform> beautyList = new List<Transform>
        {
            GetTrans(transform, "item1"),
            GetTrans(transform, "item2"),
            GetTrans(transform, "item3")
        };

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        string[] titleList = new string[] {((ResText)resSys.GetEntry<ResTextList>(3308)).text,
            ((ResText)resSys.GetEntry<ResTextList>(3309)).text,
            ((ResText)resSys.GetEntry<ResTextList>(3310)).text,
        };
        // Card i uses activity item 3+i and ActivityType i+3, so item1 pairs with type 3.
        for (int i = 0; i < beautyList.Count; i++)
        {
            Transform beautyTrans = beautyList[i];
            CMoneyActivitySys.CMoneyActivityItem activityItem = moneySys.getActivityItem(3 + i, 1);
            Transform cardBtn = GetTrans(beautyTrans, "btn_protect_girl" + (i + 1));
            Transform tipRoot = GetTrans(beautyTrans, "tip_root_girl");

            // A card's day starts at 05:00. It is open if today's digit is in m_dayStart and the
            // hour is 5 or later, or if yesterday's digit is there and the hour is before 5.
            // Example: m_dayStart "135" on Thursday at 03:00 gives nowDay 4 and hour 3; the first
            // test fails, but yesterday (3) is listed, so the card is open.
            if (activityItem.m_dayStart.Contains(nowDay.ToString()) && nowHour >= 5
                || checkLastDayFiveIsArrive(activityItem.m_dayStart,nowDay,nowHour))
            {
                SetActive(tipRoot, false);

                SetActive(GetTrans(beautyTrans, "txt_introduce_title"), true);
                showIntroduceTitle(GetTrans(beautyTrans, "txt_introduce_title"), i);
                Transform tmpNameTrans = GetTrans(GetTrans(beautyTrans, "bg_name"), "label_name");
                string teshuStr = tmpNameTrans.GetComponent<UILabel>().text;
                // An NGUI colour tag is prepended to the label's current text: a warm colour for
                // open cards, grey for closed ones.
                SetLabel(tmpNameTrans, "[ffe1ad]" + teshuStr);

                // An open card in cooldown shows its countdown and is flagged for UpdateCDTime.
                // Otherwise the shadow is removed and the card image is un-greyed.
                if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD((ActivityType)(i + 3)))
                {
                    //在冷却中
                    SetActive(GetTrans("txt_cd_time" + (i + 1)), true);
                    m_InshowCDTimeList[i] = true;
                }
                else
                {
                    //没有冷却时间
                    SetActive(GetTrans(beautyTrans, "ico_shadow"), false);
                    SetGray(GetTrans(GetTrans(cardBtn, "below"), "img"), false, false);
                    SetActive(GetTrans("txt_cd_time" + (i + 1)), false);
                }
            }
            else
            {
                // A closed card shows tip_root_girl, which dealClick later checks, and greys its
                // image.
                SetActive(tipRoot, true);
                SetActive(GetTrans(beautyTrans, "ico_shadow"), true);
                SetActive(GetTrans(beautyTrans, "txt_introduce_title"), false);
                SetActive(GetTrans("txt_cd_time" + (i + 1)), false);

                Transform infoTrans = GetTrans(tipRoot, "txt_info");
                // The open days are turned into text by timeNumberToChinese and wrapped between
                // two text entries.
                string infoStr = TextData.GetText(400237) + timeNumberToChinese(activityItem.m_dayStart) + TextData.GetText(400238);
                SetLabel(infoTrans, infoStr);

                SetGray(GetTrans(GetTrans(cardBtn, "below"), "img"), true, false);

                Transform tmpNameTrans = GetTrans(GetTrans(beautyTrans, "bg_name"), "label_name");
                string teshuStr = tmpNameTrans.GetComponent<UILabel>().text;
                SetLabel(tmpNameTrans, "[a1a1a1]" + teshuStr);
            }
        }
       
        // This starts only after the countdown labels and the flag list are ready, and the first
        // tick runs immediately.
        InvokeRepeating("UpdateCDTime", 0.0f, 1.0f);
    }

    /// <summary>
    /// A sweep button is shown when the VIP level meets that card's constant and the account level
    /// meets the activity's levellimit, or when the account level alone reaches the shared constant
    /// 80045.
    /// </summary>
    void InitWindowDetail() 
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        //战力提升
        if ((VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80028) && CAccMgr.Instance.Level >= ((Activity)resSys.GetEntry<ResActivityList>(10301)).levellimit) || CAccMgr.Instance.Level >= ConstantsData.GetValue(80045))
        {
            SetActive(GetTrans(GetTrans("item1"), "btn_saodang1"), true);
        }
        //职业竞技
        if ((VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80031) && CAccMgr.Instance.Level >= ((Activity)resSys.GetEntry<ResActivityList>(10401)).levellimit) || CAccMgr.Instance.Level >= ConstantsData.GetValue(80045))
        {
            SetActive(GetTrans(GetTrans("item2"), "btn_saodang2"), true);
        }
        //挑战Boss
        if ((VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80034) && CAccMgr.Instance.Level >= ((Activity)resSys.GetEntry<ResActivityList>(10501)).levellimit) || CAccMgr.Instance.Level >= ConstantsData.GetValue(80045))
        {
            SetActive(GetTrans(GetTrans("item3"), "btn_saodang3"), true);
        }

        //战力提升（战力提升） 职业竞技（职业晋级） 挑战BOSS（挑战BOSS）
        int _vipLvLimit = (int)ConstantsData.GetValue(80028);
        // The lock tip uses the first card's VIP constant and the shared level constant. It
        // appears only when both are unmet.
        int _normalLimit = (int)ConstantsData.GetValue(80045);

        if (VipSys.Instance.GetVipLv() < _vipLvLimit && CAccMgr.Instance.Level < _normalLimit)
        {
            SetActive(GetTrans("saoDangLockTips"), true);
            SetLabel(GetTrans("saoDangLockTips"), TextData.GetText(3418, new string[]{"VIP"+_vipLvLimit,_normalLimit+TextData.GetText(400034)}));
        }
        else
        {
            SetActive(GetTrans("saoDangLockTips"), false);
        }
        // StartCoroutine is given the method name as a string, so renaming DelayShowWindow breaks
        // this call without any compile error.
        StartCoroutine("DelayShowWindow");

        // When LocalSys.Instance.IsMIRALIO is set, the title background under background_ui_root
        // is hidden.
        if (LocalSys.Instance.IsMIRALIO)
        {
            SetActive(GetTrans(GetTrans("background_ui_root") , "bg_title"), false);
        }
    }

    /// <summary>
    /// The order matters here: SetOpenLevel runs after InitWindowPara and sets ico_shadow again, so
    /// its level-based state overrides the weekday-based one.
    /// </summary>
    private IEnumerator DelayShowWindow(){
        SetActive(girlCard_1, true);
        SetActive(girlCard_2, true);
        SetActive(girlCard_3, true);

        InitWindowPara();
        SetOpenLevel();

        SetFinishStatus();
        // This waits for a duration of one frame's deltaTime before InitTopBar runs, so the top
        // bar is built after the cards have been laid out.
        yield return new WaitForSeconds(Time.deltaTime);
        InitTopBar();
    }
    /// <summary>
    /// 设置装备密境开放等级
    /// </summary>
    void  SetOpenLevel()
    {
    
        // In each card, ico_shadow and the lock node are children of the card. Their parent is the
        // object made touchable or untouchable below.
        Transform lock_shadow_1 = GetTrans(girlCard_1, "ico_shadow");
        Transform lock_shadow_2 = GetTrans(girlCard_2, "ico_shadow");
        Transform lock_shadow_3 = GetTrans(girlCard_3, "ico_shadow");

        Transform lock1_unlockinfo = GetTrans(girlCard_1, "lock");
		Transform lock2_unlockinfo = GetTrans(girlCard_2, "lock");
		Transform lock3_unlockinfo = GetTrans(girlCard_3, "lock");

        Activity act1 = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(10301);
        Activity act2 = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(10401);
        Activity act3 = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(10501);

		// When the account level is below the activity's levellimit, the card shows the shadow and
		// the lock info with that level as the text parameter, and it stops taking touches.
		if (CAccMgr.Instance.Level < act1.levellimit) 
        {
            SetActive(lock_shadow_1, true);
            SetActive(lock1_unlockinfo, true);

            SetLabel(GetTrans(lock1_unlockinfo, "txt_unlockinfo"), TextData.GetText(103013), new string[] {act1.levellimit.ToString()});
            SetUntouched(lock_shadow_1.parent, false);
        }
        else
        {
            SetActive(lock_shadow_1, false);
            SetActive(lock1_unlockinfo, false);
            Settouched(lock_shadow_1.parent, false);
        }
        if (CAccMgr.Instance.Level < act2.levellimit)
        {
            SetActive(lock_shadow_2, true);
            SetActive(lock2_unlockinfo, true);

            SetLabel(GetTrans(lock2_unlockinfo, "txt_unlockinfo"), TextData.GetText(103013), new string[] { act2.levellimit.ToString()});
            SetUntouched(lock_shadow_2.parent, false);
        }
        else
        {
            SetActive(lock_shadow_2, false);
            SetActive(lock2_unlockinfo, false);
            Settouched(lock_shadow_2.parent, false);
        }
        if (CAccMgr.Instance.Level < act3.levellimit)
        {
            SetActive(lock_shadow_3, true);
            SetActive(lock3_unlockinfo, true);

            SetLabel(GetTrans(lock3_unlockinfo, "txt_unlockinfo"), TextData.GetText(103013), new string[] { act3.levellimit.ToString()});
            SetUntouched(lock_shadow_3.parent, false);
        }
        else
        {
            SetActive(lock_shadow_3, false);
            SetActive(lock3_unlockinfo, false);
            Settouched(lock_shadow_3.parent, false);
        }

    }
//--------------------------------------------------------
    /// <summary>
    /// 判断任务是否完成
    /// </summary>
    void SetFinishStatus() {
        // The start value is ActivityType Activity_ProectGirlOne plus 0, so the loop checks types
        // One, One+1 and One+2 for cards 1 to 3.
        int targetRowAndActivityType = (int)BeautyType.B1 + (int)ActivityType.Activity_ProectGirlOne;
        for (int i = 0; i < 3; i++)
        {
            // With no attempts left, the finished icon shows and the sweep button is greyed and
            // made unclickable. Otherwise both are restored.
            if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType((ActivityType)(targetRowAndActivityType + i)) <= 0)
            {
                SetActive(GetTrans("ico_finish" + (i + 1)), true);
                SetGray(GetTrans("btn_saodang" + (i + 1)), true, false);
                SetClickable(GetTrans("btn_saodang" + (i + 1)), false);
                SetActive(GetTrans("ico_finish" + (i + 1)), true);
            }
            else
            {
                SetActive(GetTrans("ico_finish" + (i + 1)), false);
                SetGray(GetTrans("btn_saodang" + (i + 1)), false, false);
                SetClickable(GetTrans("btn_saodang" + (i + 1)), true);
                SetActive(GetTrans("ico_finish" + (i + 1)), false);
            }
        }
    }

    /// <summary>
    /// Indices 0 to 2 set the title and weapon text for cards 1 to 3. Any other index returns
    /// without changing anything.
    /// </summary>
    void showIntroduceTitle(Transform trans, int type)
    {
        switch (type)
        {
            case 0:
                SetLabel(trans, TextData.GetText(3308));
                SetLabel(GetTrans(trans, "txt_weapon"), TextData.GetText(600017));
                break;
            case 1:
                SetLabel(trans, TextData.GetText(3309));
                SetLabel(GetTrans(trans, "txt_weapon"), TextData.GetText(600018));
                break;
            case 2:
                SetLabel(trans, TextData.GetText(3310));
                SetLabel(GetTrans(trans, "txt_weapon"), TextData.GetText(600019));
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// 刷新列表图片
    /// </summary>
    /// <param name="activityType"></param>
    void RefreshMainWindow(int activityType)
    {
        // An activity type of 3 gives item1 and 5 gives item3. The card's shadow and countdown are
        // hidden and its image is un-greyed, as after a cooldown ends.
        int nIndex = activityType - 2;
        Transform trans = GetTrans("item" + nIndex);
        SetActive(GetTrans(trans,"ico_shadow"), false);
        SetActive(GetTrans("txt_cd_time" + nIndex), false);
        SetGray(GetTrans(GetTrans(trans, "below"), "img"), false, false);
    }

    /// <summary>
    /// This is the before-05:00 half of the open-day rule. Monday (1) looks back to Sunday (7), and
    /// any other day looks back to day-1.
    /// </summary>
    private bool checkLastDayFiveIsArrive(string containDays, int day, int hour)
    {
        int lastDay;
        if (day == 1)
        {
            lastDay = 7;
        }
        else
        {
            lastDay = day - 1;
        }
        return containDays.Contains(lastDay.ToString()) && hour < 5;
    }

    /// <summary>
    /// Remaining attempts are checked before cooldown, so a card with no attempts shows that
    /// message even while it is cooling down.
    /// </summary>
    void sendActivityDataReq(ActivityType type)
    {
        if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(type) <= 0)
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
            return;
        }

        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(type))
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(3409);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
            return;
        }

        // The selected type is stored on CMoneyActivitySys before beauty_second_ui_window opens,
        // so that window can read it.
        GameRoot.GetGameSystem<CMoneyActivitySys>().setSelectActivityType(type);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_second_ui_window, true, 0, "");
    }

    /// <summary>
    /// 更新冷却时间
    /// </summary>
    void UpdateCDTime()
    {
        // Each card is handled the same way: while cooling down, its label shows a text prefix and
        // the remaining time; after that, the label is hidden once and its flag is cleared.
        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_ProectGirlOne))
        {
            SetLabel(m_cdTimeTrans1, TextData.GetText(400211) + ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_ProectGirlOne)));
        }
        else
        {
            if (m_InshowCDTimeList[0] == true)
            {
                SetActive(m_cdTimeTrans1, false);
                m_InshowCDTimeList[0] = false;
            }
        }

        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_ProectGirlTwo))
        {
            SetLabel(m_cdTimeTrans2, TextData.GetText(400211) + ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_ProectGirlTwo)));
        }
        else
        {
            if (m_InshowCDTimeList[1] == true)
            {
                SetActive(m_cdTimeTrans2, false);
                m_InshowCDTimeList[1] = false;
            }
        }

        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_ProectGirlThree))
        {
            SetLabel(m_cdTimeTrans3, TextData.GetText(400211) + ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_ProectGirlThree)));
        }
        else
        {
            if (m_InshowCDTimeList[2] == true)
            {
                SetActive(m_cdTimeTrans3, false);
                m_InshowCDTimeList[2] = false;
            }
        }

    }

    /// <summary>
    /// deltaTime is taken as seconds and split into minutes and zero-padded seconds. For example,
    /// 125 gives 2 and 5, which returns "02:05".
    /// </summary>
    string ComputerTimeStr(int deltaTime)
    {
        int _m = deltaTime / 60;
        int _s = deltaTime % 60;
        string _sStr = "";
        if (_s < 10)
            _sStr = "0" + _s;
        else
            _sStr = _s.ToString();

        return "0" + _m + ":" + _sStr;
    }

    void sendTimeCDReq()
    {
        // CMoneyActivitySys records whether cooldowns were already fetched, so the request is sent
        // only until its first success. Each later open goes straight to InitWindowDetail.
        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckIsRequstCDTimeFromNet() == false)
        {
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GET_ACTIVITY_CDTIME, null, (msg) =>
            {
                GameRoot.GetGameSystem<CMoneyActivitySys>().SaveNetCDTime(msg.body.activityGetCDtimeRsp.CDTimes);
                GameRoot.GetGameSystem<CMoneyActivitySys>().SetRequstCDTime(true);
                InitWindowDetail();
            });
        }
        else
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// The tip joins the card's current txt_info text (the open-days message) with the activity
    /// item's m_mapInformation on a new line.
    /// </summary>
    void setRemindWindow(Transform trans, int type)
    {
        CMoneyActivitySys.CMoneyActivityItem activityItem = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityItem(type, 1);
        string tipsInfo = GetTrans(trans, "txt_info").GetComponent<UILabel>().text + "\n" + activityItem.m_mapInformation;

        HandleErrTipsWindow.m_contentStr = tipsInfo;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
    }

    /// <summary>
    /// An active tip_root_girl means InitWindowPara judged the card closed today, so the click
    /// shows the reminder tip instead of entering the activity.
    /// </summary>
    void dealClick(Transform trans, ActivityType type)
    {
        if (GetTrans(trans, "tip_root_girl").gameObject.activeSelf)
        {
            setRemindWindow(trans, (int)(type));
        }
        else
        {
            sendActivityDataReq(type);
        }
    }

}
