/*
 * Keeps the shop catalogue the server sends, grouped by shop type, and runs purchase requests
 * against it. InitNetData rebuilds the whole cache from a shop-info response, and RefreshMall
 * fetches a new response and passes it to InitNetData. BuyMall checks the time window, role level,
 * VIP level, remaining purchases and currency locally before it sends a buy request. A successful
 * buy raises the cached purchase count. Any failure re-fetches the catalogue so the local counts
 * match the server again. Init must run first because it sets the static Instance.
 */
using System;
using System.Collections.Generic;

using tortador;
using zenrelin;
using UnityEngine;

//商城系统
public class CMallSys : ISystem
{
    /// <summary>
    /// Wraps one server shop entry and joins it to its item table row, whose value is used as the
    /// base price.
    /// </summary>
    public class CMallItem
    {
        public mallItem m_netData;
        public ResItem m_item;
        public int m_limitNum;
        public bool m_isDailyLimit;
        public bool m_allTime;
        public bool m_noLimit;

        public CMallItem(mallItem netData)
        {
            m_netData = netData;
            m_item = ResourceSys.Instance.GetEntry<ResItemsList>(netData.item_id) as ResItem;
            // A positive limit_num marks the entry as limited per day.
            m_isDailyLimit = m_netData.limit_num > 0;
            // The purchase cap is the larger of the daily and lifetime limits. For example,
            // limit_num 5 and all_limit_num -1 give a cap of 5.
            m_limitNum = Mathf.Max(m_netData.limit_num, m_netData.all_limit_num);
            m_allTime = m_netData.time_begin == -1 && m_netData.time_end == -1;
            // An entry has no cap only when the lifetime limit is -1 and the daily limit is 0.
            // Otherwise m_limitNum is enforced.
            m_noLimit = m_netData.all_limit_num == -1 && m_netData.limit_num == 0;
        }

        public string GetDiscount()
        {
            if (m_netData.discount == 1000)
            {
                return "";
            }
            // Discount is in thousandths, and 1000 means full price. A discount of 800 gives
            // (800-1000)/10 = -20, so the text shows -20 followed by %.
            return TortaDorTools.LinkStr((m_netData.discount - 1000f) / 10f, "%");
        }

        public int GetCanBuyTimes()
        {
            // This is not clamped. It can go negative, and it is meaningless when m_noLimit is
            // set.
            return m_limitNum - m_netData.buy_times;
        }

        public int GetCurrentPrice()
        {
            // Rounds up. A discount of 800 on an item value of 99 gives 0.8*99 = 79.2, so the
            // price is 80.
            return Mathf.CeilToInt(m_netData.discount / 1000f * m_item.value);
        }

        public bool CheckCanBuy()
        {
            int currentDate = TimerSys.Instance.GetCurrentDateTime();
            // Buying needs all three checks to pass: inside the time window (or no window at all),
            // the role level reached, and the VIP level reached.
            if (m_allTime || (currentDate >= m_netData.time_begin && currentDate <= m_netData.time_end))
            {
                if (CAccMgr.Instance.Level >= m_netData.role_level)
                {
                    return VipSys.Instance.GetVipLv() >= m_netData.vip_level;
                }
            }

            return false;
        }

        public bool CheckCanShow()
        {
            int currentDate = TimerSys.Instance.GetCurrentDateTime();

            return m_allTime || (currentDate >= m_netData.time_begin && currentDate <= m_netData.time_end);
        }

        /// <summary>
        /// Reports only the VIP or role-level reason, and VIP is checked first. It returns an empty
        /// string when neither blocks, even if the time window or the limit does.
        /// </summary>
        public string GetCanNotBuyStr()
        {
            if (VipSys.Instance.GetVipLv() < m_netData.vip_level)
            {
                return TextData.GetText(530009, m_netData.vip_level.ToString());
            }

            if (CAccMgr.Instance.Level < m_netData.role_level)
            {
                return TextData.GetText(530010, m_netData.role_level.ToString());
            }

            return "";
        }
    }

    public static CMallSys Instance;

    /// <summary>
    /// Maps shop type to its entries, sorted by ascending priority.
    /// </summary>
    private Dictionary<int, List<CMallItem>> m_mallData = new Dictionary<int, List<CMallItem>>();

    /// <summary>
    /// Holds the distinct shop types that have entries, in ascending order.
    /// </summary>
    private List<int> m_hasMallTypeLs = new List<int>();

    /// <summary>
    /// Publishes this instance so the nested items and other systems can reach it through Instance.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;
    }

    /// <summary>
    /// Clears both caches first. A null response therefore leaves the shop empty and does not keep
    /// old data.
    /// </summary>
    public void InitNetData(SCMallInfoRsp netData)
    {
        m_mallData.Clear();
        m_hasMallTypeLs.Clear();

        if (netData != null)
        {
            for (int i = 0; i < netData.items.Count; i++)
            {
                mallItem item = netData.items[i];
                if (m_mallData.ContainsKey(item.type))
                {
                    m_mallData[item.type].Add(new CMallItem(item));
                }
                else
                {
                    List<CMallItem> itemLs = new List<CMallItem>();
                    itemLs.Add(new CMallItem(item));
                    m_mallData.Add(item.type, itemLs);
                    m_hasMallTypeLs.Add(item.type);
                }
            }
        }
        
        // Sorting runs after grouping, so type order and priority order do not depend on the order
        // in which the server sent entries.
        m_hasMallTypeLs.Sort((x, y) => x - y);
        foreach (var dic in m_mallData.Values)
        {
            dic.Sort((x, y) => (x.m_netData.priority - y.m_netData.priority));
        }
    }

    private void RefreshMall()
    {
        // Sends a shop-info request with no body. The reply fully replaces the cached catalogue.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_MALL_INFO, null, (msg) => InitNetData(msg.body.mallInfoRsp));
    }

    /// <summary>
    /// Re-syncs the catalogue before calling the caller's failure callback.
    /// </summary>
    private void HandleFaillCB(NetMsgFailCallBack fallCB)
    {
        RefreshMall();
        if (fallCB != null)
        {
            fallCB();
        }
    }

    /// <summary>
    /// buyType picks the currency checked: 1 compares the cost with GetDiamond and 2 with
    /// GetsuiDiamond. An unknown type or id, or a failed buy check, ends at the final
    /// HandleFaillCB.
    /// </summary>
    public void BuyMall(int type, int mallID, int buyType, int num, Action dCallBack, NetMsgFailCallBack fallCB)
    {
        if (m_mallData.ContainsKey(type))
        {
            for (int i = 0; i < m_mallData[type].Count; i++)
            {
                if (m_mallData[type][i].m_netData.mall_id == mallID)
                {
                    NetMsgCallBack NCB = null;
                    int realCmd;
                    CSPackageBody bodyCmd;
                    {
                        CMallItem item = m_mallData[type][i];
                        // break leaves the search loop, so a blocked purchase reaches the
                        // refresh-and-fail path below.
                        if (!item.CheckCanBuy() || (!item.m_noLimit && num > item.GetCanBuyTimes()))
                        {
                            break;
                        }

                        int restValue = num * item.GetCurrentPrice();
                        // Too little currency shows the shortage prompt and returns without
                        // calling fallCB or refreshing.
                        if ((restValue > PackSys.CreateInstance().GetDiamond() && buyType == 1) || (restValue > PackSys.CreateInstance().GetsuiDiamond() && buyType == 2))
                        {
                            WindowRoot.HandleDiamondNotEngough();
                            return;
                        }

                        CSPackageBody body = new CSPackageBody();
                        body.mallDiamondBuyReq = new CSMallDiamondBuyReq();
                        body.mallDiamondBuyReq.mall_id = mallID;
                        body.mallDiamondBuyReq.item_num = num;
                        body.mallDiamondBuyReq.type = buyType;
                        realCmd = (int) CS_CMD.CS_LOGIC_CMD_MALL_BUY;

                        //商城购买的是钻石 蛋蛋
                        bodyCmd = body;

                        if (NCB == null)
                        {
                            NCB = new NetMsgCallBack(
                                (msg) =>
                                {
                                    // Only the local count is raised, by the quantity bought.
                                    // GetCanBuyTimes reflects the purchase without a refresh.
                                    item.m_netData.buy_times = item.m_netData.buy_times + num;
                                    if (dCallBack != null)
                                    {
                                        dCallBack();
                                    }
                                });
                        }
                    }
                    
                    NetMsgCallBack subCallBack = NCB;

                    //fail CB
                    NetMsgFailCallBack failCB = () => HandleFaillCB(fallCB);

                    // A server-side failure goes through HandleFaillCB, which refreshes and then
                    // calls fallCB.
                    WindowRoot.SendNetRequest((CS_CMD) realCmd,
                        bodyCmd,
                        subCallBack,
                        failCB);

                    return;
                }
            }
        }

        // Reached when the type or mall id is not found, or when the local checks block the
        // purchase.
        HandleFaillCB(fallCB);
    }

    public List<int> GetHasTypeLs()
    {
        return m_hasMallTypeLs;
    }

    /// <summary>
    /// This list is reused by every GetMallItemLs call.
    /// </summary>
    List<CMallItem> returnLs = new List<CMallItem>();

    /// <summary>
    /// Returns null for an unknown type. Otherwise it returns the shared returnLs, filtered to
    /// visible entries, and the next call clears and refills that list.
    /// </summary>
    public List<CMallItem> GetMallItemLs(int type)
    {
        if (m_mallData.ContainsKey(type))
        {
            returnLs.Clear();
            for (int i = 0; i < m_mallData[type].Count; i++)
            {
                if (m_mallData[type][i].CheckCanShow())
                {
                    returnLs.Add(m_mallData[type][i]);
                }
            }

            return returnLs;
        }

        return null;
    }
}
