/*
 * Keeps the client-side state of the gold and diamond lottery and of the soul box: when each free
 * draw becomes available, how many free gold draws remain, the diamond draw count, the card rate,
 * and the week and day ids of the soul box. Server info responses feed InitData and
 * InitSoulBoxData, and draw responses feed HandleGoldLottery and HandleDiamondLottery. Each of
 * these updates the fields and schedules TimerSys callbacks that raise UI events when a free draw
 * opens. The Check methods compare TimerSys time with the stored times, combined with level gates,
 * to decide what the UI offers. A weekly tip window is shown by comparing a last-open time stored
 * in server config with the configured refresh period.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using LitJson;

public class LotterySys : ISystem
{

    /// <summary>
    /// Assigned in Init, so it stays null until Init has run.
    /// </summary>
    public static LotterySys Instance;
    bool m_hasInitData = false;
    bool m_hasInitSoulBoxData = false;
    int m_goldFreeNums;
    float m_drawCardRate;
    /// <summary>
    /// int.MaxValue keeps every "now &gt;= free time" comparison false until InitData stores the
    /// server's real destination time; Reset restores it.
    /// </summary>
    int m_goldFreeSec = int.MaxValue;
    int m_diamondFreeSec = int.MaxValue;

    public int m_weekId = 0;//魂匣 主键ID
    public List<int> m_dayIds = null;//魂匣 收件箱ID 列表

    private SCDrawDoRsp m_resultData;
    public bool m_hasNetError;
    public bool m_hasUsedDiamond;
    public int m_hasUsedDiamondTime;
    bool m_isRequstUpdateTime = true;  //魂匣 是否从网络请求更新时间
    public DateTime saveNetTime;

    /// <summary>
    /// The delegates are created lazily through the ?? assignments and then cached, so repeated
    /// init and draw calls reuse the same delegate instance instead of allocating a new lambda each
    /// time.
    /// </summary>
    private static TimerSys.CallBack s_goldFreeTimerCallBack;
    private static TimerSys.CallBack s_diamondFreeTimerCallBack;
    private static TimerSys.CallBack s_goldCdTimerCallBack;
    private static TimerSys.CallBack s_diamondCdTimerCallBack;

    public override void Init()
    {
        base.Init();
        // Registers the draw-push handler on CNetSys before Instance is published.
        RegistNewSoulBox();
        Instance = this;
    }

    public override void Reset()
    {
        base.Reset();
        m_hasInitData = false;
        m_hasInitSoulBoxData = false;
        m_goldFreeSec = int.MaxValue;
        m_diamondFreeSec = int.MaxValue;
        m_goldFreeNums = 0;
        m_drawCardRate = 0;
        // m_dayIds is null until soul box data arrives. Clear empties the referenced list in place
        // rather than dropping the reference.
        if (m_dayIds!=null)
        {
            m_dayIds.Clear();
        }
        
        m_resultData = null;
        m_hasNetError = false;
        m_hasUsedDiamond = false;
        m_hasUsedDiamondTime = 0;
    }

    public bool CheckNeedInitData()
    {

        // True while either init message has not arrived since Reset or the soul box flag was
        // cleared by its timer. It is also true while m_hasNetError is set, until a draw handler
        // clears it.
        return !m_hasInitSoulBoxData || !m_hasInitData || m_hasNetError;
    }



    #region ----------------获取下一次钻石免费的时间---------------------------------

    /// <summary>
    /// Returns -1 before any diamond draw. Otherwise it returns the number of draws left to the
    /// next milestone, which falls at 5 and then every 10 after that. For example, times=3 gives 2,
    /// times=14 gives 10-(9%10)=1, and times=15 gives 10.
    /// </summary>
    public int CheckGetGiftNeedTime()
    {

        // When times is 0 but m_hasUsedDiamond is true, control falls through and the method
        // returns 5.
        if (m_hasUsedDiamondTime == 0 && !m_hasUsedDiamond)
        {
            return -1;
        }
        else
        {

            if (m_hasUsedDiamondTime < 5)
            {
                return 5 - m_hasUsedDiamondTime;
            }
            else
            {
                return 10 - (m_hasUsedDiamondTime - 5) % 10;
            }
        }
    }
    #endregion

    //安魂匣 服务器主动推送
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="data"></param>
    public void InitData(SCDrawInfoRsp data)
    {
        m_goldFreeSec = data.goldFreeSec;
        m_diamondFreeSec = data.diamondFreeSec;
        // Remaining free gold draws equal the configured total minus the count the server reports
        // as used. For example, a total of 5 with 2 used gives 3.
        m_goldFreeNums = GetGoldTotalNums() - data.goldFreeTimes;
        m_drawCardRate = data.cardOdd;
        // m_goldFreeSec is an absolute time on the same scale as TimerSys.GetCurrentDateTime, so
        // the UI event fires when the free gold draw opens.
        TimerSys.Instance.AddTimerEventByDestTime(s_goldFreeTimerCallBack ?? (s_goldFreeTimerCallBack = () => { GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryGoldFree, null, null); }), m_goldFreeSec);
        TimerSys.Instance.AddTimerEventByDestTime(s_diamondFreeTimerCallBack ?? (s_diamondFreeTimerCallBack = () => { GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryDiamondFree, null, null); }), m_diamondFreeSec);
        m_hasUsedDiamond = data.isDiamondDraw == 1;
        m_hasUsedDiamondTime = data.diamondTimes;
        m_hasInitData = true;
    }

    public int GetGoldFreeNums() { return m_goldFreeNums; }
    public int GetGoldFreeSec() { return m_goldFreeSec; }
    public int GetDiamondFreeSec() { return m_diamondFreeSec; }
    public SCDrawDoRsp GetResult() { return m_resultData; }
    public float GetCardRate() { return m_drawCardRate; }
    /// <summary>
    /// A free draw lowers the remaining count, clamped at 0. A new cooldown of now plus
    /// EC_GoldLotteryCD is scheduled only while draws remain; otherwise m_goldFreeNums&gt;0 keeps
    /// CheckGoldFree false.
    /// </summary>
    public void HandleGoldLottery(SCDrawDoRsp body, bool free = false)
    {
        m_resultData = body;
        m_hasNetError = false;
        if (free)
        {
            m_goldFreeNums--;
            m_goldFreeNums = m_goldFreeNums < 0 ? 0 : m_goldFreeNums;
            if (m_goldFreeNums > 0)
            {
                m_goldFreeSec = TimerSys.Instance.GetCurrentDateTime() + (int)ConstantsData.GetValue(EnumConstants.EC_GoldLotteryCD);
                TimerSys.Instance.AddTimerEventByDestTime(s_goldCdTimerCallBack ?? (s_goldCdTimerCallBack = () => { GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryGoldFree, null, null); }), m_goldFreeSec);
            }

            // Fires immediately as well as from the timer, so the UI refreshes right after the
            // draw.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryGoldFree, null, null);
        }

        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module10, false);
    }

    public void HandleDiamondLottery(SCDrawDoRsp body, bool free = false)
    {
        m_resultData = body;
        m_hasNetError = false;
        // Takes the count from every response, so CheckGetGiftNeedTime follows the server's
        // number.
        m_hasUsedDiamondTime = body.diamondTimes;
        // A free draw restarts the diamond cooldown, while a paid draw sets m_hasUsedDiamond,
        // which disables the second branch of CheckFirstDiamondDraw.
        if (free)
        {
            m_diamondFreeSec = TimerSys.Instance.GetCurrentDateTime() + (int)ConstantsData.GetValue(EnumConstants.EC_DiamondLotteryCD);
            TimerSys.Instance.AddTimerEventByDestTime(s_diamondCdTimerCallBack ?? (s_diamondCdTimerCallBack = () => { GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryDiamondFree, null, null); }), m_diamondFreeSec);
        }
        else
        {
            m_hasUsedDiamond = true;
        }

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryDiamondFree, null, null);
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module9, false);
    }

    // 是否需要免费刷新
    public bool CheckHasFree()
    {
        bool res = false;
        // Below the JubaogeSystem unlock level nothing counts and the method returns false. Above
        // it, any one of four conditions makes it true.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeSystem))
        {
            if (TimerSys.Instance.GetCurrentDateTime() >= m_goldFreeSec && m_goldFreeNums > 0)
            {
                res = true;
            }
            if (TimerSys.Instance.GetCurrentDateTime() >= m_diamondFreeSec && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeDiamond))
            {
                res = true;
            }
            if (CheckHasVouchers())
            {
                res = true;
            }
            if (CheckFirstDiamondDraw())
            {
                return true;
            }
        }
        return res;
    }

    public bool CheckGoldFree()
    {
        // The same gold test as in CheckHasFree, with the level gate folded into one expression.
        return TimerSys.Instance.GetCurrentDateTime() >= m_goldFreeSec && m_goldFreeNums > 0 && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeSystem);
    }

    public bool CheckDiamondFree()
    {
        return TimerSys.Instance.GetCurrentDateTime() >= m_diamondFreeSec && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeDiamond);
    }

    public bool CheckFirstDiamondDraw()
    {
        // A result of 1 means the next diamond draw reaches a milestone of CheckGetGiftNeedTime.
        if (CheckGetGiftNeedTime() == 1)
        {
            return true;
        }

        // Otherwise the method returns true only if the player holds at least 288 diamonds, is
        // level 15 or higher, and has never made a paid diamond draw.
        if (PackSys.CreateInstance().GetDiamond() >= 288 && CAccMgr.Instance.Level >= 15 && !m_hasUsedDiamond)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 魂石抽奖价格
    /// </summary>
    public int GetGoldDrawPrice()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_LotteryGoldPrice);
    }

    /// <summary>
    /// 魂石抽奖10连抽价格
    /// </summary>
    public int GetGoldDrawTenPrice()
    {
        int singlePrice = GetGoldDrawPrice();
        float discount = ConstantsData.GetValue(EnumConstants.EC_GoldDrawTenSaleOff);
        // Adding 0.5 before truncating rounds half up for positive prices. For example,
        // 35*10*0.85=297.5 becomes 298.
        return (int)(singlePrice * 10 * discount + 0.5f);
    }

    /// <summary>
    /// 钻石抽奖价格
    /// </summary>
    public int GetDiamondDrawPrice()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_LotteryDiamondPrice);
    }

    /// <summary>
    /// 钻石抽奖10连抽价格
    /// </summary>
    /// <returns></returns>
    public int GetDiamondDrawTenPrice()
    {
        int singlePrice = GetDiamondDrawPrice();
        float discount = ConstantsData.GetValue(EnumConstants.EC_DiamondTenSaleOff);
        return (int)(singlePrice * 10 * discount + 0.5f);
    }

    /// <summary>
    /// 获得魂石抽取总次数
    /// </summary>
    public int GetGoldTotalNums()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_GoldLotteryFreeNums);
    }

    public int GetDrawCardRate()
    {
        // Maps the rate to tier 1, 2 or 3 against the two configured thresholds. With thresholds
        // 0.3 and 0.7, a rate of 0.5 gives 2.
        if (m_drawCardRate < ConstantsData.GetValue(EnumConstants.EC_LotteryCardRateLow))
        {
            return 1;
        }
        else if(m_drawCardRate < ConstantsData.GetValue(EnumConstants.EC_LotteryCardRateHigh))
        {
            return 2;
        }
        return 3;
    }

    public void UpdateDrawCardRate()
    {
        // Each call adds the configured step and caps the result at 1. ResetDrawCardRate restores
        // the configured initial value.
        m_drawCardRate += ConstantsData.GetValue(EnumConstants.EC_DrawCardAddRate);
        m_drawCardRate = m_drawCardRate > 1 ? 1 : m_drawCardRate;
    }

    public void ResetDrawCardRate()
    {
        m_drawCardRate = ConstantsData.GetValue(EnumConstants.EC_DrawCardInitRate);
    }

    public bool CheckHasVouchers()
    {
        // True if the player holds at least one of the two items checked below.
        return CheckHasTongbao() || CheckHasYinPiao();
    }

    public bool CheckHasTongbao()
    {
        int num = PackSys.CreateInstance().GetItemByID(40060).num;
        return num > 0;
    }

    public bool CheckHasYinPiao()
    {
        int num = PackSys.CreateInstance().GetItemByID(40061).num;
        return num > 0;
    }

    //获取玩家铜钱卡券数量
    public int getTongBaoCount()
    {
        // Uses the same item id as CheckHasTongbao, so the count and the check agree.
        return PackSys.CreateInstance().GetItemByID(40060).num;
    }

    //获取玩家银票卡券数量
    public int getYinPiaoCount()
    {
        // Uses the same item id as CheckHasYinPiao.
        return PackSys.CreateInstance().GetItemByID(40061).num;
    }

    public void testData()
    {
        int num = 106;
        int[] array = new int[] { 30111, 30112, 30113 };
        List<int> arrayList = new List<int>();
        for (int i = 0; i < array.Length; i++)
        {
            arrayList.Add(array[i]);
        }
        m_weekId = num;
        m_dayIds = arrayList;
    }


    #region ------------------------新魂匣----------------------------------


    //初始化安魂匣数据
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="data"></param>
    public void InitSoulBoxData(SCCasketInfoRsp data)
    {
        m_weekId = data.weekId;
        m_dayIds = data.dayIds;
        m_hasInitSoulBoxData = true;
        // Clears the init flag at the destination time returned by GetUtcTime, after which
        // CheckNeedInitData reports true again and the soul box data is requested anew.
        TimerSys.Instance.AddTimerEventByDestTime(() =>
        {
            m_hasInitSoulBoxData = false;
        }, TimerSys.Instance.GetUtcTime(false, 5, 0, 0));
    }


    //安魂匣 前端主动请求后端数据
    void RegistNewSoulBox()
    {
        // 监听抽卡
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_DRAW_PUSH, UpdateSoulBoxItem);
    }



    void UpdateSoulBoxItem(SCPackage msg)
    {
        // Pushes without casket info are ignored. The handler replaces the ids and notifies the
        // icon, but it does not touch m_hasInitSoulBoxData.
        if (msg.body != null && msg.body.casketInfo != null)
        {
            m_weekId = msg.body.casketInfo.weekId;
            m_dayIds = msg.body.casketInfo.dayIds;
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ChangeSoulBoxIconId, null, null);
        }
    }

    public int GetWeekId()
    {
        return m_weekId;
    }

    public List<int> GetDayIdList()
    {
        return m_dayIds;
    }


    public int GetDiamondDrawSoulStonePrice()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_LotterySoulBoxPrice);
    }


    //检查是否需要从网络请求
    public bool CheckIsRequstUpdateTimeFromNet()
    {
        return m_isRequstUpdateTime;
    }

    //设置请求状态
    public void SetRequstUpdateTime(bool isRec)
    {
        m_isRequstUpdateTime = isRec;
    }

    public void saveSendReqTime(DateTime Item)
    {
        saveNetTime = Item;
    }

    public DateTime getSendNetTime()
    {
        return saveNetTime;
    }

    public bool checkCanOpenSoulBox()
    {
        // The soul box opens only at or above the VIP level configured in EC_OpenSoulBoxVIPLv.
        if (VipSys.Instance.GetVipLv() >= (int)ConstantsData.GetValue(EnumConstants.EC_OpenSoulBoxVIPLv))
        {
            return true;
        }
        return false;
    }

    public int GetFlushTime()
    {
        // Seconds since the UTC epoch, shifted by Diff_time.
        Int64 retval = Convert.ToInt64((DateTime.UtcNow - UTC_START).TotalSeconds + Diff_time);
        // Gives the seconds left until the next multiple of Refresh_Interval, in the range 1 to
        // Refresh_Interval and never 0. For example, with a 604800 s interval and a remainder of
        // 600000, it returns 4800.
        return Convert.ToInt32(Refresh_Interval - retval % Refresh_Interval);
    }

    public void ProcessWeekHotWhenOpenLottery()
    {
        if (!GameRoot.GetGameSystem<LotterySys>().checkCanOpenSoulBox()) return;
        // Uses DateTime.Now, as SetLastOpenLotteryTime does, so the stored value and this value
        // share the same basis.
        double dNowTime = (DateTime.Now - UTC_START).TotalSeconds;
        CSvrConfigSys.Instance.GetSvrData(CSvrConfigSys.EnumClientStoreType.EST_LastOpenLotteryTime,
            (SCPackage msg) =>
            {
                // When the stored value is empty, the tip is shown without parsing.
                if (msg.body.clientstoreGetRsp.value == "")
                {
                    ShowWeekHotTipWnd();
                    return;
                }
                double dLastOpenLotteryTime = Convert.ToDouble(msg.body.clientstoreGetRsp.value);
                // This is the number of seconds elapsed since the last refresh boundary. If the
                // last open happened at least that long ago, it came before the boundary and the
                // tip is shown. For example, with 600000 s elapsed and a last open 700000 s ago,
                // the tip appears.
                int refreshTime = (int)(Refresh_Interval - GetFlushTime());
                if ((int)(dNowTime - dLastOpenLotteryTime) >= refreshTime)
                {
                    ShowWeekHotTipWnd();
                }
            }, false, (SCPackage msg) =>
            {              
                // A failed read also shows the tip.
                ShowWeekHotTipWnd();
            }, true, false, new CNetSendOption(-1, true, 8000), false, false, null);
        // Called right after issuing the read and not inside its callback; the comparison above
        // uses dNowTime, which was captured before the write.
        SetLastOpenLotteryTime();
    }

    public void SetLastOpenLotteryTime()
    {
        double dNowTime = (DateTime.Now - UTC_START).TotalSeconds;
        CSvrConfigSys.Instance.SetSvrData(CSvrConfigSys.EnumClientStoreType.EST_LastOpenLotteryTime, dNowTime.ToString(), (SCPackage msg) => { }, false, (SCPackage msg) => { }, true, false, null, true, false, null);
    }

    void ShowWeekHotTipWnd()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_weekhot_ui_window, true);
    }
    #endregion

    #region ------------------------新魂匣-------------------------------------
    private DateTime UTC_START = new DateTime(1970, 1, 1, 0, 0, 0, 0);   //起始时间
    /// <summary>
    /// Evaluated once, when the instance is constructed.
    /// </summary>
    private long Refresh_Interval = (long)ConstantsData.GetValue(10026) * 24 * 60 * 60;// 配置天数,转秒
    /// <summary>
    /// Added before the modulo, which moves each boundary 3 hours earlier. With a one-day interval,
    /// boundaries fall at 21:00 UTC.
    /// </summary>
    private long Diff_time = 3 * 60 * 60; // 时区差 : 3小时
    #endregion
}
