/*
 * Shows the contents of a reward bag in a popup and, depending on the mode it was opened in,
 * claims it, sends the player to charge, or just closes. Callers fill the static fields through
 * InitData or InitDataRMBGift (plus m_actID, m_actIndex, m_multiple and m_openCB) before the
 * window manager opens it with a WindowType as the state. InitWindow then resolves the award
 * definition into m_pBag, lets a per-mode method set labels and buttons, and fills the item grid.
 * Button clicks go through OnClickOkBtn, which sends a network or Lua request or closes the
 * window. Per-second ticks and two event handlers keep timers current and close the window when
 * the bag expires or the online-gift reply arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandlePriceBagWindow : WindowRoot
{
    public enum WindowType
    {
        Normal = 0,         //普通界面
        Pack,               //背包中打开的界面
        LevelGift,          //培养礼包界面
        OnlineGift,         //在线时长达成界面
        ShowCCPack,         //近期连续充值礼包展示界面
        PickCCPack,         //近期连续充值礼包领取界面
        ShowOlderCCPack,    //收潜用户连续充值礼包展示界面
        PickOlderCCPack,    //收潜用户连续充值礼包领取界面
        RMBReward,          //人民币福利接受界面
    }

    public delegate void CB();

    /// <summary>
    /// Registers the four claim/charge buttons as mutex widgets with the base window, so the base
    /// click handling can keep them apart.
    /// </summary>
    public HandlePriceBagWindow()
    {
        AddMutexWidget("costbtn");
        AddMutexWidget("okbtn");
        AddMutexWidget("goCharge");
        AddMutexWidget("costItemBtn");
    }

    /// <summary>
    /// The static fields below outlive any single window instance, so their values stay in place
    /// until a caller overwrites them or InitWindow(false) resets part of them.
    /// </summary>
    private static ResItem m_bagData = null;
    /// <summary>
    /// Time the bag was obtained, in the same clock as TimerSys.GetCurrentDateTime; it identifies
    /// one timed copy in expiry events and open requests.
    /// </summary>
    private static int m_gettime = 0;
    /// <summary>
    /// Absolute time until which the bag is on cooldown; zero or less means no cooldown label.
    /// </summary>
    private static int m_can_use_time = 0;

    /// <summary>
    /// m_actID and m_actIndex are only acted on after a successful open when both are non-zero;
    /// m_actIndex also keys the Lua queries for the continuous-charge modes.
    /// </summary>
    public static int m_actID = 0;
    public static int m_actIndex = 0;
    /// <summary>
    /// Factor applied only to plain item counts in the grid, e.g. 10 × 1.5 shows X15; the cast
    /// truncates, so 3 × 1.5 shows X4.
    /// </summary>
    public static double m_multiple = 1;
    /// <summary>
    /// One-shot callback for the PickCCPack modes; it is run once on OK and cleared again on close.
    /// </summary>
    public static Action m_openCB = null;

    /// <summary>
    /// Must run before opening any mode except RMBReward, because InitWindowDetail closes the
    /// window at once when m_bagData is null.
    /// </summary>
    public static void InitData(ResItem bagData, CB succCb = null, bool bCanClose = true, int gettime = 0, bool is_tips = false)
    {
        m_bagData = bagData;
        m_succCb = succCb;
        m_bCloseBtn = bCanClose;
        m_isTips = is_tips;
        // The cooldown is looked up per bag ID on every InitData call, so reopening a bag picks up
        // its current cooldown.
        m_can_use_time = AwardItemSys.Instance.GetAwardItemCDTime(bagData.ID);
        // In tips mode the previous m_gettime is kept, so the title and expiry event still match
        // the last bag set without tips.
        if (is_tips == false)
        {
            m_gettime = gettime;
        }
    }

    private static List<int> m_awardIDS = new List<int>();
    private static List<int> m_awardNums = new List<int>();
    private static string m_title = "";
    private static string m_subTitle = "";

    /// <summary>
    /// Prepares the RMBReward mode, which needs no bag config: InitWindowCommon later builds m_pBag
    /// from these titles and lists.
    /// </summary>
    public static void InitDataRMBGift(string title, string subtitle, List<int> ids, List<int> nums)
    {
        m_title = title;
        m_subTitle = subtitle;

        // The lists are stored as references, not copied, so later changes by the caller show up
        // on the next refresh.
        m_awardIDS = ids;
        m_awardNums = nums;

        // Replaces any success callback left by InitData.
        m_succCb = () =>
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, false);
        };
    }

    /// <summary>
    /// The handlers below are added when the window is created, not on each open, so they read
    /// whatever static state is current when the event fires.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();

        // Expiry of a timed item closes this window only when both the item ID and the obtain time
        // match the open bag, so another copy of the same bag expiring leaves it open.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_TimeLimitedItemTimeOut, (eventId, p1, p2) =>
        {
            int itemID = (int)p1;
            int gettime = (int)p2;

            if (null != m_bagData
            && itemID == m_bagData.ID
            && gettime == m_gettime)
            {
                InitWindow(false);
            }
        });

        // Reply to SendPickNewComerOnlineGift from OnOnlineGiftOkClick: the rewards are shown only
        // when p1 is true, and the window closes either way.
        EventSys.Instance.AddHander(EEventType.UI_Msg_OnlineGiftReq, (eventId, p1, p2) => 
        { 
            if ((bool)p1)
            {
                ShowPriceResultWindow();
            }

            InitWindow(false);
        });
    }

    /// <summary>
    /// The state argument is the WindowType as an int; on close, the activity fields, multiplier,
    /// pick callback, countdown flag and cooldown return to defaults, but m_bagData and m_succCb
    /// stay set.
    /// </summary>
    public override void InitWindow(bool open = true, int state = (int)WindowType.Normal)
    {
        // The camera is set up before the base open/close logic runs.
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            m_state = (WindowType)state;

            InitWindowDetail();
        }
        else
        {
            m_actID = 0;
            m_actIndex = 0;
            m_multiple = 1;
            m_openCB = null;
            m_showCountDownFlag = false;
            m_can_use_time = 0;
        }
    }

    /// <summary>
    /// For type 19 bags with an obtain time, the text is time left, computed as obtain time +
    /// m_pBag.timelimit − now; e.g. 1000 + 3600 − 2000 gives 2600 seconds. Otherwise a fixed text
    /// is used.
    /// </summary>
    private string GetTitle3Str()
    {
        if (null != m_bagData && m_bagData.type == 19 && m_gettime > 0)
        {
            return TortaDorTools.GetLeftTimeStr(m_gettime + m_pBag.timelimit - TimerSys.Instance.GetCurrentDateTime(), true);
        }
        else
        {
            return TextData.GetText(7211);
        }
    }

    /// <summary>
    /// Runs every second and only rewrites title3 while the computed time left is zero or more, so
    /// an expired bag keeps its last shown value.
    /// </summary>
    private void UpdateTitle3()
    {
        if (m_bagData == null || m_pBag == null)
        {
            return;
        }

        if (m_bagData.type == 19 && m_gettime > 0
        && m_gettime + m_pBag.timelimit - TimerSys.Instance.GetCurrentDateTime() >= 0)
        {
            SetLabel(GetTrans("title3"), GetTitle3Str());
        }
    }

    /// <summary>
    /// Returns an empty string when there is no cooldown or it has already passed; otherwise whole
    /// hours left, plus one. For example 5400 s gives 2 and 3599 s gives 1.
    /// </summary>
    private string GetCDTimeStr()
    {
        if (m_can_use_time <= 0 || m_can_use_time < TimerSys.Instance.GetCurrentDateTime())
        {
            return "";
        }
        int delta = m_can_use_time - TimerSys.Instance.GetCurrentDateTime();
        return TextData.GetText(186020, (delta / 3600 + 1).ToString());
    }

    //界面内容显示
    private void InitWindowDetail()
    {
        // Every mode except RMBReward needs bag data; without it the window closes before any
        // widget is touched.
        if (m_state != WindowType.RMBReward)
        {
            if (m_bagData == null)
            {
                InitWindow(false);
                return;
            }
        }

        InitWindowCommon();

        // A missing award definition only logs and returns, leaving the window open with the
        // common widgets set.
        if (m_pBag == null
        && m_state != WindowType.RMBReward)
        {
            CDebug.LogError(" can not get gift in awardItem.xls ID == " + m_bagData.ID);
            return;
        }

        InitWindowDifByType();

        RefreshItemList();
    }

    /// <summary>
    /// Resets state shared by all modes and fills m_pBag, which every later Init* method and the
    /// grid callback read.
    /// </summary>
    private void InitWindowCommon()
    {
        // Stops an UpdateOnlineGiftCDTime repeat left from an earlier OnlineGift open before the
        // new mode is set up.
        CancelInvoke();
        SetActive(GetTrans("closebtn"), m_bCloseBtn);
        SetActive(GetTrans("countdown_time"), false);

        // RMBReward builds an in-memory award definition from the fields set by InitDataRMBGift
        // instead of looking one up.
        if (m_state == WindowType.RMBReward)
        {
            m_pBag = new zenrelin.AwardItem();
            m_pBag.maintitle = m_title;
            m_pBag.subtitle = m_subTitle;

            // Entries are built for each ID; an ID without a matching count keeps the new entry's
            // default values.
            for (int i = 0;
                 i < m_awardIDS.Count;
                 ++i)
            {
                zenrelin.AwardItemItem newItem = new zenrelin.AwardItemItem();
                if (i < m_awardNums.Count)
                {
                    newItem.id = m_awardIDS[i];
                    newItem.num = m_awardNums[i];
                }

                m_pBag.item.Add(newItem);
            }
        }
        else
        {
            // Other modes look the award definition up by the bag's item ID.
            m_pBag = (zenrelin.AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(m_bagData.ID);
        }
    }

    /// <summary>
    /// Pack and Normal share one layout; RMBReward reaches InitNormalType through the default
    /// branch.
    /// </summary>
    private void InitWindowDifByType()
    {
        switch(m_state)
        {
            case WindowType.Pack:
            case WindowType.Normal:
                InitNormalType();
                break;

            case WindowType.LevelGift:
                InitLevelGiftType();
                break;

            case WindowType.OnlineGift:
                InitOnlineGiftType();
                break;

            case WindowType.ShowCCPack:
                InitShowCCPack(false);
                break;

            case WindowType.ShowOlderCCPack:
                InitShowCCPack(true);
                break;

            case WindowType.PickCCPack:
            case WindowType.PickOlderCCPack:
                InitPickCCPack();
                break;

            default:
                InitNormalType();
                break;
        }
    }

    /// <summary>
    /// Builds the countdown text to the next 05:00 on the TimerSys clock. At 03:20:10 the target is
    /// today's 05:00, 5990 s away, shown as 01:39:50; at 05:00:00 or later it is tomorrow's 05:00,
    /// so exactly 05:00:00 shows 24:00:00.
    /// </summary>
    private string GetCCPackResetTime()
    {
        DateTime now = TimerSys.Instance.GetCurrentDate();
        DateTime tomorrow = now.AddDays(1);

        DateTime resetTime = new DateTime(now.Year,
                                          now.Month,
                                          now.Day,
                                          5,
                                          0,
                                          0,
                                          0);

        // Today's 05:00 has already passed from hour 5 onward, so the target moves to the next
        // day.
        if (now.Hour >= 5)    //到第二天时间
        {
            resetTime = new DateTime(tomorrow.Year,
                                     tomorrow.Month,
                                     tomorrow.Day,
                                     5,
                                     0,
                                     0,
                                     0);
        }

        // Hours are not capped at 24 and each part is padded to two digits by D2.
        TimeSpan spanTime = resetTime - now;
        int totalSec = (int)(spanTime.TotalSeconds);    //剩余的秒数
        int hours = totalSec / 3600;
        int dividehours = totalSec % 3600;
        int minute = dividehours / 60;
        int sec = dividehours % 60;

        return TextData.GetText(192506) + string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minute, sec);
    }

    /// <summary>
    /// Display mode for the continuous-charge bag. The flag selects the older-player data set in
    /// the Lua ActivityData queries, and m_actIndex picks the activity entry.
    /// </summary>
    private void InitShowCCPack(bool isOlderPlayer)
    {
        SetLabel(GetTrans("title2"), m_pBag.maintitle);
        SetActive(GetTrans("title"), true);
        SetLabel(GetTrans("title"), m_pBag.subtitle);
        SetActive(GetTrans("txt_online_time"), false);
        SetActive(GetTrans("colddown_time"), false);

        SetActive(GetTrans("title3"), false);
        // The three Lua calls use the same index and flag, so they describe the same activity
        // entry.
        LuaSystemRoot activityLuaInterface = (LuaSystemRoot)GameRoot.Instance.GetLuaSystem("ActivityData");
        bool isChargeSucc = activityLuaInterface.GetLuaBoolData("CheckContinuousChargeCharged", m_actIndex, isOlderPlayer);
        int chargeNum = (int)activityLuaInterface.GetLuaDoubleData("GetContinuousChargeChargedNum", m_actIndex, isOlderPlayer);
        bool isPickSucc = activityLuaInterface.GetLuaBoolData("CheckContinuousChargePicked", m_actIndex, isOlderPlayer);
        
        // When the charge is done, the OK button closes the window (see OnClickOkBtn) and title3
        // shows the bag's time text.
        if (isChargeSucc)   //已充值
        {
            SetActive(GetTrans("okbtn"), true);

            SetGray(GetTrans("okbtn"), false, true);
            SetLabel(GetTrans("okbtn"), TextData.GetText(192503));

            SetActive(GetTrans("title3"), true);
            SetLabel(GetTrans("title3"), GetTitle3Str());
        }
        else
        {
            SetActive(GetTrans("goCharge"), true);
            SetGray(GetTrans("goCharge"), false, true);

            // When the charge is not done but the charged count is above zero, the reset countdown
            // replaces title3, and the flag makes UpdateCDTime refresh it every second.
            if (chargeNum > 0)  //已经领取过
            {
                SetActive(GetTrans("countdown_time"), true);
                m_showCountDownFlag = true;
                SetLabel(GetTrans("countdown_time"), GetCCPackResetTime());
            }
            else
            {
                SetActive(GetTrans("title3"), true);
                SetLabel(GetTrans("title3"), GetTitle3Str());
            }
        }
    }

    /// <summary>
    /// In the pick modes the OK button runs m_openCB and then closes the window.
    /// </summary>
    private void InitPickCCPack()
    {    
        SetLabel(GetTrans("title2"), m_pBag.maintitle);
        SetActive(GetTrans("title"), true);
        SetLabel(GetTrans("title"), m_pBag.subtitle);
        SetActive(GetTrans("txt_online_time"), false);
        SetActive(GetTrans("colddown_time"), false);

        SetActive(GetTrans("title3"), true);
        SetLabel(GetTrans("title3"), GetTitle3Str());

        SetActive(GetTrans("okbtn"), true);
        SetGray(GetTrans("okbtn"), false, true);
        SetLabel(GetTrans("okbtn"), TextData.GetText(400229));
    }

    /// <summary>
    /// Layout for Normal, Pack, RMBReward and any unlisted state; fills the cooldown label, titles
    /// and then picks one of okbtn, costbtn or costItemBtn.
    /// </summary>
    private void InitNormalType()
    {
        SetLabel(GetTrans("colddown_time"), GetCDTimeStr());
        SetActive(GetTrans("title3"), true);
        SetLabel(GetTrans("title3"), GetTitle3Str());
        SetLabel(GetTrans("title2"), m_pBag.maintitle);
        SetActive(GetTrans("title"), true);
        SetLabel(GetTrans("title"), m_pBag.subtitle);
        SetActive(GetTrans("txt_online_time"), false);

        // RMBReward falls through to here from the default branch. It gets its own button text and
        // stops here.
        if (m_state == WindowType.RMBReward)
        {
            SetActive(GetTrans("okbtn"), true);
            SetLabel(GetTrans("okbtn"), TextData.GetText(7213));
            return;
        }

        // Reached only if a non-RMBReward state has no bag data, which InitWindowDetail already
        // prevents.
        if (m_bagData == null)
        {
            return;
        }

        // A non-negative result means the bag is in the VIP bag list, and the same index is used
        // to remove it after a successful open.
        int nVipGiftIndex = PackSys.CreateInstance().IsVipPriceBag(m_bagData.ID);
        if (nVipGiftIndex >= 0)
        {
            //VIP礼包
            SetLabel(GetTrans("okbtn"), TextData.GetText(7212));
        }
        else
        {
            SetLabel(GetTrans("okbtn"), TextData.GetText(400229));
        }
        // The claim button depends on needitem: a count of zero or less shows the OK button, IDs
        // 100030 and 100000 use costbtn with the item's icon and amount, and any other ID uses
        // costItemBtn. In tips mode each of these buttons is grayed.
        if (m_bagData.type == 19)//礼包
        {
            SetActive(GetTrans("goCharge"), false);
            if (m_pBag.needitem.num <= 0)
            {
                //免费
                SetActive(GetTrans("okbtn"), true);
                SetGray(GetTrans("okbtn"), m_isTips, true);
            }
            else
            {
                //原价
                if (100030 == m_pBag.needitem.id || 100000 == m_pBag.needitem.id)
                {
                    // The icon and amount are only set when the cost item is found in the items
                    // table.
                    SetActive(GetTrans("costbtn"), true);
                    SetGray(GetTrans("costbtn"), m_isTips, true);
                    ResItem rcsi = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_pBag.needitem.id);
                    if (null != rcsi)
                    {
                        SetLabel(GetTrans(GetTrans("costbtn"), "cost_value"), m_pBag.needitem.num);
                        SetSprite(GetTrans(GetTrans("costbtn"), "cost"), rcsi.icon1);
                    }
                }
                else
                {
                    // Clicks on this button arrive as costItemBkg and go through a confirmation
                    // dialog first (see OnClickCostItemBtn).
                    SetActive(GetTrans("costItemBtn"), true);
                    SetGray(GetTrans("costItemBtn"), m_isTips, true);
                    ResItem rcsi = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_pBag.needitem.id);
                    if (null != rcsi)
                    {
                        SetLabel(GetTrans(GetTrans("costItemBtn"), "btnLabel"), TextData.GetText(192201, rcsi.name, m_pBag.needitem.num.ToString()));
                        // Resizes the button background around the label text, with the given
                        // Vector4 as padding, so long item names fit.
                        AutoSetBgScale(GetTrans(GetTrans("costItemBtn"), "costItemBkg"), GetTrans(GetTrans("costItemBtn"), "btnLabel"), new Vector4(65, 25, 65, 25));
                    }
                }
            }
        }
        else
        {
            // Bags that are not type 19 always get an active OK button that is not grayed.
            SetActive(GetTrans("okbtn"), true);
            SetGray(GetTrans("okbtn"), false, true);
        }
    }

    //普通任务过关礼包
    private void InitLevelGiftType()
    {
        // Title2 and the OK button text depend on whether the current level task is finished; with
        // no current task, only the fixed labels above are set.
        SetActive(GetTrans("okbtn"), true);
        SetLabel(GetTrans("colddown_time"), "");
        SetLabel(GetTrans("title3"), GetTitle3Str());
        SetActive(GetTrans("title"), true);
        SetActive(GetTrans("txt_online_time"), false);
        // The same current-task check runs again on click, so the task's state can change while
        // the window is open.
        zenrelin.Task task = TaskSys.Instance.GetCurLevelTask();
        if (task != null)
        {
            if (TaskSys.Instance.CheckTaskFinish(task.ID))
            {
                SetLabel(GetTrans("title2"), m_pBag.maintitle);
                SetLabel(GetTrans("title"), m_pBag.subtitle);
                SetLabel(GetTrans("okbtn"), TextData.GetText(7212));
            }
            else
            {
                SetLabel(GetTrans("title2"), m_pBag.maintitle);
                SetLabel(GetTrans("title"), TextData.GetText(189403, task.completeTimes.ToString()));
                SetLabel(GetTrans("okbtn"), TextData.GetText(189404));
            }
        }
    }

    /// <summary>
    /// Shows the online-gift countdown in place of the subtitle and starts a repeat every second
    /// that updates it until it runs out.
    /// </summary>
    private void InitOnlineGiftType()
    {
        SetActive(GetTrans("okbtn"), true);
        SetLabel(GetTrans("colddown_time"), "");
        SetLabel(GetTrans("title3"), GetTitle3Str());
        SetLabel(GetTrans("title2"), m_pBag.maintitle);
        SetActive(GetTrans("title"), false);
        SetActive(GetTrans("txt_online_time"), true);
        // The repeat is stopped by UpdateOnlineGiftCDTime when time runs out, or by CancelInvoke
        // on the next open.
        InvokeRepeating("UpdateOnlineGiftCDTime", 0, 1);
    }

    //更新mm:ss格式的剩余时间
    private void UpdateOnlineGiftCDTime()
    {
        // A positive value shows mm:ss and the waiting button text; zero or less shows the
        // finished texts and cancels the repeat, so later ticks do not run.
        int remainTime = CheckRemainTime();
        if (remainTime > 0)
        {
            SetLabel(GetTrans("txt_online_time"), "[05d300]" + TortaDorTools.GetSecToMSStr(remainTime));
            SetLabel(GetTrans("okbtn"), TextData.GetText(189404));
        }
        else
        {
            SetLabel(GetTrans("txt_online_time"), "[05d300]" + TextData.GetText(189405));
            SetLabel(GetTrans("okbtn"), TextData.GetText(7212));
            CancelInvoke("UpdateOnlineGiftCDTime");
        }
    }

    /// <summary>
    /// 检查新手福利剩余时间
    /// </summary>
    private int CheckRemainTime()
    {
        // Reads a double from Lua's GetNewComerOnlineGiftEndTime and truncates it to int. Callers
        // treat a positive result as time still to wait and zero or less as finished.
        LuaSystemRoot activityLuaInterface = (LuaSystemRoot)GameRoot.Instance.GetLuaSystem("ActivityData");
        double doubleData = (double)activityLuaInterface.GetLuaDoubleData("GetNewComerOnlineGiftEndTime");
        int remainTime = (int)doubleData;
        return remainTime;
    }

    List<RewardItem> m_listAwardItem = new List<RewardItem>();
    string m_priceItem = "priceItem";
    Vector2 m_vec = new Vector2(200f, 90f);

    //礼包所有物品
    private void RefreshItemList()
    {
        // Builds m_listAwardItem, which ShowPriceResultWindow passes on, and then sizes the grid,
        // whose cells are filled from m_pBag.item.
        if (m_pBag == null)
        {
            CDebug.LogError(" can not get gift in awardItem.xls ID == " + m_bagData.ID);
            return;
        }
        // The list is rebuilt from scratch on every open, so it always matches the current bag.
        m_listAwardItem.Clear();

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        foreach (AwardItemItem item in m_pBag.item)
        {
            RewardItem rewardItem = new RewardItem(item.id, item.num);
            ResAvatar resAvatar = resourceSys.GetEntry<ResAvatarList>(item.id) as ResAvatar;
            // The adjusted ID feeds only CheckAvatarDepart; rewardItem keeps the original ID
            // unless a substitute is applied.
            int iAvatorID = item.id;											// 给时装ID赋值(礼包中都是男衣服)
            // Example: ID 5000 for a Sex 2 player whose ID is found in the avatar table becomes
            // 6000, or 6001 when Model is 4. The Model 3 branch adds one, giving 5001, and runs
            // whenever the first condition fails, including a Sex 2 ID that is not an avatar.
            if (CAccMgr.Instance.Sex == 2
            && null != resAvatar)
            {
                iAvatorID += 1000;                      // 由男衣服换成女衣服ID
                if (CAccMgr.Instance.Model == 4)
                {                        // 如果有"纱"模式转换
                    iAvatorID++;                      // 换成对应"纱"模式
                }
            }
            else if (CAccMgr.Instance.Model == 3)
            {                   // 有"半裸"模式转换
                iAvatorID++;                        // 换成对应"半裸"模式
            }

            // When the check passes, the entry is swapped for the substitute item and count from
            // the constants table. If the substitute item is missing, the original ID and count
            // are kept.
            if (CClothesSys.Instance.CheckAvatarDepart(iAvatorID))
            {                    //判断如果是“半裸”或者“纱”且设置为不是这种样子 最后转化为空位置
                ResItem shiZhongItem = resourceSys.GetEntry<ResItemsList>((int)ConstantsData.GetValue(80059)) as ResItem;// 获取替代的物品
                int shiZhongItemNum = (int)ConstantsData.GetValue(80060);                                                // 获取替代的物品数量
                if (null != shiZhongItem)
                {
                    rewardItem.m_id = shiZhongItem.ID;                              // 把原物品ID换成替代物品ID
                    rewardItem.m_num = shiZhongItemNum;                             // 把原物品数量换成替代物品数量
                }
            }
          
            m_listAwardItem.Add(rewardItem);
        }

        // The scroll view and its callback are created once per window instance; later opens only
        // reset the item count, and the callback reads m_pBag each time it runs.
        if (null == m_scrollView)
        {
            m_scrollView = GetTrans("itemScrollRoot").gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            GameObject resPrefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_priceItem, RessStorgeType.RST_Never);

            m_scrollView.Init(GetTrans("itemScrollRoot"), resPrefab, null/* initParms */, null/* clickCallback */, null/* itemInitCallBack */, m_vec, new Vector2(3, 2), LimitScrollViewDirection.SVD_Vertical, false, null);
            // Each cell is looked up in this order: items, card states, equipment, then avatars
            // with the sex/model offset. The first match fills the cell, and an ID matching none
            // leaves it unchanged. Cells show m_pBag.item, so the substitutions made above do not
            // appear in the grid.
            m_scrollView.SetInitItemCall((trans, index) =>
            {
                ResItem rcsi = (ResItem)m_resourceSys.GetEntry<ResItemsList>(m_pBag.item[index].id);

                if (null != rcsi)
                {
                    SetItemDataToUI(trans, rcsi, m_pBag.item[index].num);
                    return;
                }

                // Card cells always show a count of one, whatever the configured number.
                CardState cardState = (CardState)m_resourceSys.GetEntry<ResCardStateList>(m_pBag.item[index].id);

                if (null != cardState)
                {
                    SetCardItemToUI(trans, cardState);
                    return;
                }

                // Equipment config comes from EquipSys rather than the items table, so an ID
                // absent there can still match here.
                ResItem equip = EquipSys.GetEquipConfig(m_pBag.item[index].id);
                if (null != equip)
                {
                    SetEquipDataToUI(trans, equip, m_pBag.item[index].num);
                    return;
                }
                //减去性别偏移
                int tempID = m_pBag.item[index].id;
                // Same offsets as in the loop above, but applied without the avatar-table and
                // CheckAvatarDepart checks.
                if (CAccMgr.Instance.Sex == 2)
                {
                    tempID += 1000;												// 由男衣服换成女衣服ID
                    if (CAccMgr.Instance.Model == 4)
                    {				// 如果有"纱"模式转换
                        tempID++;													// 换成对应"纱"模式
                    }
                }
                else if (CAccMgr.Instance.Model == 3)
                {			// 有"半裸"模式转换
                    tempID++;													// 换成对应"半裸"模式
                }
                ResAvatar resAvatar = (ResAvatar)m_resourceSys.GetEntry<ResAvatarList>(tempID);
                if (null != resAvatar)
                {
                    SetAvatarDataToUI(trans, resAvatar, m_pBag.item[index].num);
                    return;
                }
            });
        }
        // The second argument is passed on every open along with the new count, so the grid
        // reflects the current bag.
        m_scrollView.InitItemCount(m_pBag.item.Count, true);
    }

    /// <summary>
    /// Only this cell type applies m_multiple to its count; it also registers the frame for item
    /// tips and runs the gem display check.
    /// </summary>
    private void SetItemDataToUI(Transform trans, ResItem item, int num)
    {
        InitToolShowItemClick(trans.Find("frame"), item, null, false, null, TipsEnum.TE_Item, m_scrollView);
        SetSprite(trans.Find("ico"), item.icon);
        SetItemQulity(trans.Find("quality"), item);
        SetLabel(trans.Find("name"), item.name);
        SetLabel(trans.Find("num"), "[0b7200]" + TortaDorTools.AssembleStr("X", GetShowNumber((int)(num * m_multiple))));
        CheckGemIsCanShow(trans, item, true, GetTrans(trans, "ico"));
    }

    /// <summary>
    /// The icon comes from the item the card state points to, and the card's tip is attached to the
    /// frame.
    /// </summary>
    private void SetCardItemToUI(Transform trans, CardState cardState)
    {
        ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(cardState.itermid);
        SetLabel(GetTrans(trans, "name"), cardState.name);
        LoadIcon(GetTrans(trans, "ico"), item.icon);
        CheckGemIsCanShow(trans, null, true, GetTrans(trans, "ico"));
        SetLabel(GetTrans(trans, "num"), "[0b7200]" + TortaDorTools.AssembleStr("X", 1));

        SetQulity(GetTrans(trans, "quality"), 0);

        InitToolShowCardItem(trans.Find("frame"), cardState, false, null, null);
    }

    /// <summary>
    /// Counts here ignore m_multiple, unlike plain items.
    /// </summary>
    private void SetEquipDataToUI(Transform trans, ResItem equip, int num)
    {
        SetSprite(trans.Find("ico"), equip.icon);
        SetQulity(trans.Find("quality"), equip.quality);
        SetLabel(trans.Find("name"), equip.name);
        SetLabel(trans.Find("num"), "[0b7200]" + TortaDorTools.AssembleStr("X", GetShowNumber(num)));
        InitToolShowItemClick(trans.Find("frame"), equip, equip == null, null, m_scrollView);
    }

    /// <summary>
    /// A temporary Avatar with pos_lev 0 is built only to drive the avatar tip on the frame.
    /// </summary>
    private void SetAvatarDataToUI(Transform trans, ResAvatar avatar, int num)
    {
        SetSprite(trans.Find("ico"), avatar.icon);
        SetQulity(trans.Find("quality"), avatar.quality);
        SetLabel(trans.Find("name"), avatar.name);
        SetLabel(trans.Find("num"), "[0b7200]" + TortaDorTools.AssembleStr("X", GetShowNumber(num)));

        tortador.Avatar temp = new tortador.Avatar();
        temp.id = avatar.ID;
        temp.pos_lev = 0;
        InitAvatarTipsItem(trans.Find("frame"), temp, false);
    }


    /// <summary>
    /// Clicks that fail CheckBtnCanClick are dropped before the base handler runs.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        // costbtn and okbtn share the claim path; costItemBkg first asks for confirmation.
        switch (gb.name)
        {
            case "closebtn":
                {
                    InitWindow(false);
                    break;
                }
            case "costbtn":
            case "okbtn":
                {
                    OnClickOkBtn();
                    break;
                }
            // Opens the charge window and closes this one.
            case "goCharge":
                {
                    DiamondChargeWindow.OpenDiamondChargeWindow();
                    InitWindow(false);
                    break;

                }
            case "costItemBkg":
                {
                    OnClickCostItemBtn();
                    break;
                }
        }
    }

    /// <summary>
    /// Confirmation for paying with a non-currency item: the dialog's yes callback runs the same
    /// path as okbtn.
    /// </summary>
    private void OnClickCostItemBtn()
    {
        ResItem rcsi = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_pBag.needitem.id);
        HandleErrorWindow.m_contentStr = TextData.GetText(192202, rcsi.name, m_pBag.needitem.num.ToString());
        HandleErrorWindow.m_yesTextID = 192203;
        HandleErrorWindow.m_okCallBack = (p1, p2) =>
        {
            OnClickOkBtn();
        };

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
    }

    /// <summary>
    /// Closes the result window, stores the reward list in the temp pool, then reopens the window,
    /// so the reopened window can read the new data.
    /// </summary>
    private void ShowPriceResultWindow()
    {
        HandleTaskResultWindow.m_cbk = null;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, false);

        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", m_listAwardItem));

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
    }

    //点击领取按钮
    private void OnClickOkBtn()
    {
        // Only RMBReward may proceed without bag data.
        if (m_bagData == null
        && m_state != WindowType.RMBReward)
        {
            return;
        }

        // The display and RMBReward modes only close; Normal, Pack and any state without a case
        // send the open request.
        switch (m_state)
        {
            case WindowType.LevelGift:
                {
                    OnLevelGiftOKClick();
                    break;
                }

            case WindowType.OnlineGift:
                {
                    OnOnlineGiftOkClick();
                    break;
                }

            case WindowType.ShowCCPack:
            case WindowType.ShowOlderCCPack:
                {
                    InitWindow(false);
                    break;
                }

            case WindowType.PickCCPack:
            case WindowType.PickOlderCCPack:
                {
                    // The callback is cleared before the window closes, so a repeated click cannot
                    // run it twice.
                    if (null != m_openCB)
                    {
                        m_openCB();
                        m_openCB = null;
                    }

                    InitWindow(false);
                    break;
                }
            case WindowType.RMBReward:
                {
                    InitWindow(false);
                    break;
                }
                

            default:
                {
                    SendBagGiftUseReq();
                    break;
                }
        }
    }

    /// <summary>
    /// With a finished task, the reward request is sent and the button is grayed until either reply
    /// arrives; otherwise the window just closes.
    /// </summary>
    private void OnLevelGiftOKClick()
    {
        zenrelin.Task task = TaskSys.Instance.GetCurLevelTask(); 
        if (task != null && TaskSys.Instance.CheckTaskFinish(task.ID))
        {
            SetGray(GetTrans("okbtn"), true, true);
            TaskSys.Instance.SendReceiveTaskReward(task.ID, delegate ()
            {
                SetGray(GetTrans("okbtn"), false, true);
                if (m_succCb != null) { m_succCb(); }
                // Only types 11 and 19 show results; either way the bag data is cleared and the
                // window closes.
                if (m_bagData.type == 11 || m_bagData.type == 19)
                {
                    ShowPriceResultWindow();
                }
                else
                {
                    CDebug.LogError("Error pricebag type");
                }
                m_bagData = null;
                InitWindow(false);
            },
           delegate (SCPackage msg){
               SetGray(GetTrans("okbtn"), false, true);
           });
        }
        else
        {
            InitWindow(false);
        }
    }

    /// <summary>
    /// Closes the window while time remains; otherwise the claim goes through Lua and the window
    /// waits for the UI_Msg_OnlineGiftReq event registered in CreateWindow to show the results and
    /// close it.
    /// </summary>
    private void OnOnlineGiftOkClick()
    {
        int remainTime = CheckRemainTime();
        if (remainTime > 0)
        {
            InitWindow(false);
        }
        else  //如果时间到了，只是UI状态未变，可以发送领取请求再关闭界面
        {
            LuaSystemRoot activityLuaInterface = (LuaSystemRoot)GameRoot.Instance.GetLuaSystem("ActivityData");
            activityLuaInterface.CallLuaFunc("SendPickNewComerOnlineGift");
        }
    }

    /// <summary>
    /// Type 19 bags are opened as a timed package identified by ID and obtain time; any other type
    /// uses a single bag-gift use of count one.
    /// </summary>
    private void SendBagGiftUseReq()
    {
        CSPackageBody bdy = new CSPackageBody();
        tortador.CS_CMD cmd;
        if (m_bagData.type == 19)
        {
            cmd = CS_CMD.CS_LOGIC_CMD_PACKAGE_OPEN;
            CSpackOpenReq req = new CSpackOpenReq();
            req.pack = new getPackInfo();
            req.pack.id = m_bagData.ID;
            req.pack.gettime = m_gettime;
            bdy.packOpenReq = req;
        }
        else
        {
            cmd = CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE;
            CSBagGiftUseReq req = new CSBagGiftUseReq();
            req.id = m_bagData.ID;
            req.num = 1;
            bdy.bagGiftUseReq = req;
        }

        // The success and failure callbacks both read m_bagData and m_state when the reply
        // arrives, so these must not change while the request is pending.
        NetRequest(cmd, bdy, delegate (SCPackage msg)
        {
            // When opened from the pack window, that window is reopened in its own state if it is
            // still open.
            if (WindowType.Pack == m_state)
            {
                WindowRoot windowPack = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
                if (windowPack != null && windowPack.m_open)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, windowPack.m_selfOpenState);
                }
            }
            AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);

            // VIP bags are removed from the VIP list by the index found again here, and the main
            // VIP button is refreshed.
            int nVipGiftIndex = PackSys.CreateInstance().IsVipPriceBag(m_bagData.ID);
            if (nVipGiftIndex >= 0)
            {
                VipSys.Instance.RemoveVipPriceBag(nVipGiftIndex);
                VipSys.Instance.RefreshMainVipGiftBtn();
            }

            // The success callback runs at most once per InitData, because it is cleared here.
            if (null != m_succCb)
            {
                m_succCb();
                m_succCb = null;
            }

            // The activity event is only raised while the Lua activity window is open; the
            // activity IDs are cleared either way.
            if (m_actID != 0
            && m_actIndex != 0)
            {
                if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "activity_ui_window"))
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_OpenPackageSucc,
                                                  m_actID,
                                                  m_actIndex);
                }
                
                m_actID = 0;
                m_actIndex = 0;
            }
            
            if (m_bagData.type == 11     //打开普通礼包立刻把得到的物品显示出来
                || m_bagData.type == 19)//打开时效礼包立刻把得到的物品显示出来
            {
                ShowPriceResultWindow();
            }
            else
            {
                CDebug.LogError("Error pricebag type");
            }
            // The bag data is cleared before closing, so a later OK click without a new InitData
            // does nothing.
            m_bagData = null;
            InitWindow(false);
        }, false, delegate (SCPackage msg)
        {
            // On failure the window closes first, and then the error number is shown as a text
            // tip.
            InitWindow(false);
            HandleMsgError(msg);
        });
    }

    private void HandleMsgError(SCPackage msg)
    {
        ShowTips(TextData.GetText((int)msg.head.errno));
    }

    void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Every second: refreshes the type 19 time left, the cooldown label, and the continuous-charge
    /// reset countdown when its flag is set.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();

        UpdateTitle3();

        UpdateCDTime();
    }

    void UpdateCDTime()
    {
        // Skipped when there is no cooldown; once the cooldown has passed, GetCDTimeStr clears the
        // label.
        if (m_can_use_time > 0)
        {
            SetLabel(GetTrans("colddown_time"), GetCDTimeStr());
        }

        if (m_showCountDownFlag)
        {
            SetLabel(GetTrans("countdown_time"), GetCCPackResetTime());
        }
    }

    /// <summary>
    /// Shows only the button whose name equals the argument among m_listEnterBtn and hides the
    /// rest.
    /// </summary>
    void ActiveEnterBtn(string strActiveBtn)
    {
        foreach (string strEnterBtn in m_listEnterBtn)
        {
            SetActive(GetTrans(strEnterBtn), strEnterBtn.Equals(strActiveBtn));
        }
    }

    /// <summary>
    /// Whether the close button is shown; set by InitData and applied on each open.
    /// </summary>
    private static bool m_bCloseBtn = true;
    private static bool m_isTips = false;
    /// <summary>
    /// Success callback set by InitData or InitDataRMBGift.
    /// </summary>
    private static CB m_succCb = null;
    /// <summary>
    /// The award definition for the current open, found by lookup or built for RMBReward; the grid
    /// callback reads it on every cell refresh.
    /// </summary>
    private zenrelin.AwardItem m_pBag;
    private WindowType m_state;
    private TortaDorLimitScrollView m_scrollView;

    List<string> m_listEnterBtn = new List<string>();
    /// <summary>
    /// Set only by InitShowCCPack when the reset countdown is shown, and cleared on close.
    /// </summary>
    private bool m_showCountDownFlag = false;       //近期连续充值礼包倒计时标志
}
