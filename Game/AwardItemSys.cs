/*
 * Keeps the player's owned award packs in step with server messages and schedules their expiry.
 * InitSys stores pack definitions in SvrPackageData, adopts the server's owned list, and schedules
 * an expiry timer for each timed pack still in date while dropping the rest. Later pushes add
 * definitions or add and remove owned entries. Owned entries are matched by the pair of id and
 * gettime. Expiry timers call AwardItemTimeOut, which removes the entry and raises UI refresh
 * events. Query methods derive the earliest get time, remaining time and open time, and build bag
 * items. SendOpenPackage asks to open the earliest pack of an id and shows its rewards on success.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;


public class AwardItemSys : ISystem
{
    public static AwardItemSys Instance;
    /// <summary>
    /// Several entries may share an id and differ by gettime. InitSys replaces the whole list.
    /// </summary>
    List<tortador.getPackInfo> m_ownPackList = new List<tortador.getPackInfo>();

    /// <summary>
    /// Makes the start-of-game reminder run only once, on the first entry into the main city.
    /// </summary>
    bool m_isStartGame;

    public override void Init()
    {
        Instance = this;

        base.Init();

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_PACKAGE_PUSH, this.OnAwardItemChange);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_PACKAGE_INFO_PUSH, this.AddPackDic);

        EventSys.Instance.AddHander(EEventType.EnterStateFinish, CheckPopupWindowAtStart);
    }

    public override void Reset()
    {
        base.Reset();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    public void InitSys(tortador.SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.packInfoRsp == null)
        {
            return;
        }

        if(msg.body.packInfoRsp.packs != null)
        {
            foreach(var packInfo in msg.body.packInfoRsp.packs)
            {
                var itemInfo = packInfo;
                SvrPackageData.Instance.AddPackInfoToDic(itemInfo);
            }
        }

        m_ownPackList = msg.body.packInfoRsp.mypacks;

        tortador.packInfo packInfor;
        List<tortador.getPackInfo> removePacks = new List<tortador.getPackInfo>();
        // Each entry is classified. A missing definition is removed. A positive timeout gets a
        // timer at gettime + timeout if that is still ahead, otherwise the entry is removed. A
        // timeout of -1 is kept without a timer. Any other value is removed. For example, with
        // gettime 1000 and timeout 600, the current time 1500 schedules expiry at 1600, while 1700
        // removes the entry.
        for(int i = 0; i < m_ownPackList.Count; i++)
        {
            packInfor = SvrPackageData.Instance.GetPackInfoFromDic(m_ownPackList[i].id);
            if(packInfor != null)
            {
                if(packInfor.timeout > 0)
                {
                    if(m_ownPackList[i].gettime + packInfor.timeout > TimerSys.Instance.GetCurrentDateTime())
                    {
                        // Copying into locals makes the lambda capture this iteration's values
                        // instead of reading the list when the timer fires.
                        int pack_id = m_ownPackList[i].id;
                        int pack_gettime = m_ownPackList[i].gettime;
                        int timeout = m_ownPackList[i].gettime + packInfor.timeout;
                        TimerSys.Instance.AddTimerEventByDestTime(() => { AwardItemTimeOut(pack_id, pack_gettime); }, timeout);
                    }
                    else
                    {
                        removePacks.Add(m_ownPackList[i]);
                    }
                }
                else if(packInfor.timeout != -1)  // -1表示没有时间限制
                {
                    removePacks.Add(m_ownPackList[i]);
                }
            }
            else
            {
                removePacks.Add(m_ownPackList[i]);
            }
        }

        // Removal happens after the loop so removing entries does not shift the indices being
        // iterated.
        foreach(var pack in removePacks)
        {
            RemoveOwnPack(pack.id, pack.gettime);
        }
    }

    void AddPackDic(SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.packInfoPush == null || msg.body.packInfoPush.info == null)
        {
            return;
        }

        SvrPackageData.Instance.AddPackInfoToDic(msg.body.packInfoPush.info);
    }


    //item id 相同的，返回最早的那个包裹
    public int GetAwardItemGetTime(int id)
    {
        // Returns 0 when no entry has this id, so a real gettime of 0 reads the same as not owned.
        // For example, get times 500 and 300 yield 300.
        int get_time = 0;
        for(int i = 0; i < m_ownPackList.Count; i++)
        {
            if(m_ownPackList[i].id == id)
            {
                if(get_time == 0 || m_ownPackList[i].gettime < get_time)
                {
                    get_time = m_ownPackList[i].gettime;
                }
            }
        }
        return get_time;
    }

    /// <summary>
    /// Returns -1 for packs without a time limit. Returns 0 when the definition is missing, nothing
    /// is owned, or the earliest pack has expired. Otherwise returns the remaining time from the
    /// earliest copy. For example, a get time of 1000, a timeout of 600 and a current time of 1300
    /// give 300.
    /// </summary>
    public int GetAwardItemLeftTime(int id)
    {
        tortador.packInfo pack_info = SvrPackageData.Instance.GetPackInfoFromDic(id);
        if(pack_info != null)
        {
            if(pack_info.timeout == -1)
            {
                return -1;
            }
        }
        else
        {
            return 0;
        }

        int get_time = GetAwardItemGetTime(id);
        if(get_time == 0)
        {
            return 0;
        }

        int left_time = get_time + pack_info.timeout - TimerSys.Instance.GetCurrentDateTime();
        return left_time <= 0 ? 0 : left_time;
    }

    //返回0表示没有cd
    public int GetAwardItemCDTime(int id)
    {
        // Returns the opentime of the first matching entry in list order, which is not necessarily
        // the earliest-obtained copy.
        foreach(var pack in m_ownPackList)
        {
            if(pack.id == id)
            {
                return pack.opentime;
            }
        }
        return 0;
    }


    public void CheckPopupWindow(int id, int gettime)
    {
        // A single-count bag item is built so EquipSys can remind the player about this one pack.
        tortador.BagItem bag_item = new tortador.BagItem();
        bag_item.id = id;
        bag_item.gettime = gettime;
        bag_item.num = 1;
        EquipSys.Instance.AddNeedRemindItem(bag_item);
        EquipSys.Instance.CheckHasCanUseItem();
    }

    void CheckPopupWindowAtStart(EEventType eventid, object param1, object param2)
    {
        // param1 is cast to EGameStateType. Only the first owned pack triggers a reminder.
        if(m_isStartGame == false && (EGameStateType)param1 == EGameStateType.MainCityState)
        {
            m_isStartGame = true;
            if(m_ownPackList.Count > 0)
            {
                CheckPopupWindow(m_ownPackList[0].id, m_ownPackList[0].gettime);
            }
        }
    }

    void AwardItemTimeOut(int id, int get_time)
    {
        // Runs from the expiry timer, so the entry may already be gone; RemoveOwnPack then does
        // nothing, but both UI events still fire.
        RemoveOwnPack(id, get_time);

        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshWeaponWindow);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_TimeLimitedItemTimeOut, id, get_time);
    }


    void AddOwnPack(int id, int get_time, int open_time)
    {
        tortador.getPackInfo item = new tortador.getPackInfo();
        item.id = id;
        item.gettime = get_time;
        item.opentime = open_time;

        // Without a definition the pack is not added at all. With one, it is added even when
        // already past its time, and only a future expiry gets a timer.
        var pack_info = SvrPackageData.Instance.GetPackInfoFromDic(id);
        if(pack_info != null)
        {
            //限时包需添加定时器
            if(get_time + pack_info.timeout > TimerSys.Instance.GetCurrentDateTime())
            {
                TimerSys.Instance.AddTimerEventByDestTime(() => { AwardItemTimeOut(id, get_time); }, get_time + pack_info.timeout);
            }
            m_ownPackList.Add(item);
        }
    }

    void RemoveOwnPack(int id, int get_time)
    {
        // Removes only the first entry matching both id and gettime, so exact duplicates need one
        // call each.
        for(int i = 0; i < m_ownPackList.Count; i++)
        {
            if(id == m_ownPackList[i].id && get_time == m_ownPackList[i].gettime)
            {
                m_ownPackList.RemoveAt(i);
                return;
            }
        }
    }

    //物品状态变化（1物品变成可用状态, 2物品变成不可用状态）
    void OnAwardItemChange(tortador.SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.packPush == null)
        {
            return;
        }

        // Command 1 adds the pack, shows the reminder and raises the red-point event. Command 2
        // removes it. Any other command changes nothing, but the activity request flag below is
        // still set.
        if (msg.body.packPush.cmd == 1)
        {
            AddOwnPack(msg.body.packPush.pack.id, msg.body.packPush.pack.gettime, msg.body.packPush.pack.opentime);

            CheckPopupWindow(msg.body.packPush.pack.id, msg.body.packPush.pack.gettime);

            EventSys.Instance.AddEvent(EEventType.UI_Msg_Act20014ShowRedPoint, msg.body.packPush.pack.id, msg.body.packPush.pack.gettime);
        }
        else if (msg.body.packPush.cmd == 2)
        {
            RemoveOwnPack(msg.body.packPush.pack.id, msg.body.packPush.pack.gettime);
        }

        TaskSys.Instance.SetActivityNeedRequest(true);
    }

    public void GetBagItems(ref List<WeaponBagItem> wbis)
    {
        WeaponBagItem wbi;
        zenrelin.ResItem resItem;
        tortador.packInfo pack_info;
        // Entries are skipped when they have no resource item, no definition, a gettime of 0 or
        // less, or have expired. Every listed entry is added to the caller's list with count 1.
        foreach(var item in m_ownPackList)
        {
            wbi = new WeaponBagItem();
            resItem = SvrPackageData.Instance.GetResItem(item.id);
            pack_info = SvrPackageData.Instance.GetPackInfoFromDic(item.id);
            if(resItem != null)
            {
                if(pack_info != null && item.gettime > 0)
                {
                    if(pack_info.timeout == -1 || item.gettime + pack_info.timeout > TimerSys.Instance.GetCurrentDateTime())
                    {
                        wbi.m_item = resItem;
                        wbi.m_icon = wbi.m_item.icon;
                        wbi.m_quality = wbi.m_item.quality;
                        wbi.m_num = 1;
                        wbi.m_type = wbi.m_item.type;
                        wbi.m_gettime = item.gettime;
                        wbi.m_openTime = item.opentime;
                        wbis.Add(wbi);
                    }
                }
            }
        }
    }

    public void SendOpenPackage(int id)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        tortador.CS_CMD cmd = tortador.CS_CMD.CS_LOGIC_CMD_PACKAGE_OPEN;
        tortador.CSpackOpenReq req = new tortador.CSpackOpenReq();
        req.pack = new tortador.getPackInfo();
        req.pack.id = id;
        // Always targets the earliest copy of this id, sending 0 when none is owned.
        req.pack.gettime = this.GetAwardItemGetTime(id);
        body.packOpenReq = req;
        CNetSys.Instance.SendNetMsg(
                     cmd,
                     body,
                     delegate(tortador.SCPackage msg)
                     {
                         // The rewards shown come from the configured award list for this id, not
                         // from the response message.
                         zenrelin.AwardItem pack_info = SvrPackageData.Instance.GetAwardItem(id);

                         if (pack_info == null)
                         {
                             return;
                         }

                         List<RewardItem> reward_items = new List<RewardItem>();
                         RewardItem reward_item;
                         foreach (var item in pack_info.item)
                         {
                             reward_item = new RewardItem(item.id, item.num);
                             reward_items.Add(reward_item);
                         }

                         HandleTaskResultWindow.m_cbk = null;
                         // The completion window is closed, given the new reward data, and then
                         // opened again. Its result callback is cleared first.
                         TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, false);
                         UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", reward_items));
                         TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
                     },
                     false,
                     delegate(tortador.SCPackage msg)
                     {
                         // On failure, the tip text is looked up by the error number in the
                         // response header.
                         WindowRoot.ShowTips(TextData.GetText((int)msg.head.errno));
                     });
    }
}
