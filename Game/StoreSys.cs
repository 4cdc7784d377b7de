/*
 * Holds the shops, one Store per type, cached in m_storeDic. OpenStore shows the window at once
 * when the cached Store is usable. Otherwise it asks the server and builds the Store through
 * InitData in the reply before showing it. SetDirty forces that rebuild on the next open, and
 * Reset drops every store and mark. Store answers item, bought-flag and refresh-price queries for
 * the window.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;

/// <summary>
/// Shops: one Store per shop type, built from the shop table row when the server sends the shop.
/// The window state of store_ui_window is the shop type, which is also the shop id.
/// </summary>
public class StoreSys : ISystem
{
    public enum EnumStoreType
    {
        /// <summary>
        /// Values run from 1 and each is used as the shop id and as the window state, so inserting
        /// or reordering members changes which shop opens.
        /// </summary>
        EST_Lv1 = 1,
        EST_Lv2,
        EST_Lv3,
        EST_Lv4,
        EST_Arenal,
        EST_Booty,
        EST_SoulStone,
        EST_Expedtion,
        EST_Flower,
        EST_DuoBaoJiFen,
        EST_ZhuanpanJifen,
        EST_SpeicalOff,
    }

    public class StoreItem
    {
        public int m_index;
        public int m_shopID;
        public ResItem m_item;
        public ResItem m_currencyItem;
        public int m_num;
        public int m_price;
        public float m_discount;
        public bool m_hasBought;
    }

    public class Store
    {
        public ResShop m_shop;
        public ShopInfo m_shopInfo;
        public string m_name = "";
        public string m_nextRefreshTimeStr = "";
        public int m_refreshTime;
        public int m_dispearTime;
        public bool m_hasNetErr;
        public List<StoreItem> m_storeItemList = new List<StoreItem>();

        // index from 1, as the cells are named and m_index counts.
        public StoreItem GetStoreItem(int index)
        {
            // Positions are counted from 1, so index 1 is element 0. Out-of-range indexes give
            // null.
            return index >= 1 && index <= m_storeItemList.Count ? m_storeItemList[index - 1] : null;
        }

        public void HandBuyItem(int index)
        {
            StoreItem item = GetStoreItem(index);
            if (item != null)
            {
                // Marks the item bought on the client only.
                item.m_hasBought = true;
            }
        }

        /// <summary>
        /// The refresh is paid with the shop's refresh currency, at the price of this refresh.
        /// </summary>
        public ResItem GetRefreshItem()
        {
            // A shop with more than one coin pays refreshes with its second coin; otherwise with
            // its first.
            return StoreSys.GetItem(m_shop.coinid.Count > 1 ? m_shop.coinid[1] : m_shop.coinid[0]);
        }

        public int GetRefreshValue()
        {
            List<int> cost = m_shop.changecons;
            if (cost.Count == 0)
            {
                return 0;
            }
            // The refresh count picks the cost and is clamped to the last entry. With costs 10,
            // 20, 50, refresh 0 costs 10, refresh 1 costs 20, and refresh 5 costs 50.
            return cost[m_refreshTime < cost.Count ? m_refreshTime : cost.Count - 1];
        }

        public bool CheckisNoRefreshTimes()
        {
            // True when the row lists no refresh costs.
            return m_shop.changecons.Count == 0;
        }
    }

    public static StoreSys Instance;
    /// <summary>
    /// -1 means no newly opened random shop, which is the value CheckRedPoint tests.
    /// </summary>
    public int m_newOpenRandomType = -1;
    Dictionary<EnumStoreType, Store> m_storeDic = new Dictionary<EnumStoreType, Store>();
    List<EnumStoreType> m_randomStoreLs = new List<EnumStoreType>();
    HashSet<EnumStoreType> m_dirtyDic = new HashSet<EnumStoreType>();
    bool m_needTipSoulShop;

    public override void Init()
    {
        Instance = this;
        base.Init();
    }

    public override void Reset()
    {
        m_storeDic.Clear();
        m_randomStoreLs.Clear();
        m_dirtyDic.Clear();
        m_newOpenRandomType = -1;
    }

    static ResItem GetItem(int id)
    {
        return (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id);
    }

    static ResShop GetShopRow(int shopID)
    {
        // A linear scan that returns the first row whose ID.shop matches.
        foreach (var row in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResShopList>().Values)
        {
            ResShop shop = (ResShop)row;
            if (shop.ID.shop == shopID)
            {
                return shop;
            }
        }
        return null;
    }

    public static float GetVIPDiscount(int shopID)
    {
        return 1f;
    }

    public void InitAllData(SCShopInfoRsp rsp)
    {
        m_storeDic.Clear();
        m_dirtyDic.Clear();
    }

    /// <summary>
    /// Builds the store of the type from its table row: the fixed items, priced in the first coin,
    /// or the items the server chose (info.items); info gives the bought flags, the refreshes made
    /// and the times.
    /// </summary>
    public void InitData(EnumStoreType type, ShopInfo info)
    {
        ResShop row = GetShopRow(GetStoreID(type));
        if (row == null)
        {
            return;
        }
        Store store = new Store();
        store.m_shop = row;
        store.m_shopInfo = info;
        // Server items are used only when the list is non-empty; otherwise the row's fixed items
        // are listed.
        bool fromServer = info != null && info.items.Count > 0;
        int count = fromServer ? info.items.Count : row.fixiterm.Count;
        for (int i = 0; i < count; i++)
        {
            StoreItem item = new StoreItem();
            item.m_index = i + 1;
            item.m_shopID = row.ID.shop;
            item.m_item = GetItem(fromServer ? info.items[i].id : row.fixiterm[i].ID);
            item.m_num = fromServer ? info.items[i].num : row.fixiterm[i].num;
            // Every item is priced in the shop's first coin, or has no currency when the row lists
            // none.
            item.m_currencyItem = row.coinid.Count > 0 ? GetItem(row.coinid[0]) : null;
            // Item price times count: a price of 30 with num 5 gives 150. An unknown item gives 0.
            item.m_price = item.m_item != null ? item.m_item.price * item.m_num : 0;
            // Bought flags go by position, and a missing flag means not bought.
            item.m_hasBought = info != null && i < info.bought.Count && info.bought[i];
            store.m_storeItemList.Add(item);
        }
        if (info != null)
        {
            store.m_refreshTime = info.refresh_times;
            store.m_dispearTime = info.disappear_time;
        }
        // Replaces any earlier store of this type and clears its dirty mark. When the row is
        // missing, the method returns earlier and nothing is stored.
        m_storeDic[type] = store;
        m_dirtyDic.Remove(type);
    }

    public Store GetStoreByType(EnumStoreType type)
    {
        Store store;
        m_storeDic.TryGetValue(type, out store);
        return store;
    }

    public int GetStoreID(EnumStoreType type)
    {
        return (int)type;
    }

    public EnumStoreType GetStoreTypeByID(int id)
    {
        return (EnumStoreType)id;
    }

    public bool CheckNeedInitData(EnumStoreType type)
    {
        return !m_storeDic.ContainsKey(type) || m_dirtyDic.Contains(type);
    }

    public void SetDirty(EnumStoreType type)
    {
        m_dirtyDic.Add(type);
    }

    /// <summary>
    /// Opens the store window on the type, asking the server for the shop first when needed.
    /// </summary>
    public void OpenStore(EnumStoreType type)
    {
        if (!CheckNeedInitData(type))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)type);
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.ShopPayUpdateReq = new CSShopPayUpdateReq();
        body.ShopPayUpdateReq.shopid = GetStoreID(type);
        body.ShopPayUpdateReq.ispay_update = false;
        // A non-paid refresh request. The reply's shop goes through InitData before the window
        // opens.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA, body, (SCPackage msg) =>
        {
            InitData(type, msg.body.ShopPayUpdateRsp.shop);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)type);
        });
    }

    public List<EnumStoreType> GetRandomStoreLs()
    {
        return m_randomStoreLs;
    }

    public bool CheckRedPoint()
    {
        return m_newOpenRandomType != -1;
    }

    public void SetNeedTipSoulShop(bool need)
    {
        m_needTipSoulShop = need;
    }

    public bool GetNeedTipSoulShop()
    {
        return m_needTipSoulShop;
    }

    /// <summary>
    /// The level stores (Lv1 to Lv4) are browsed with the arrows.
    /// </summary>
    public bool CheckCanGoNext()
    {
        return true;
    }

    public int GetCurrentIndex(EnumStoreType type)
    {
        return (int)type;
    }

    public EnumStoreType GetNextType(int index, bool right)
    {
        // Wraps within Lv1 to Lv4: right from 4 gives 5, which wraps to Lv1, and left from 1 gives
        // 0, which wraps to Lv4. A start outside that range can step to a type beyond Lv4 without
        // wrapping.
        int next = index + (right ? 1 : -1);
        if (next > (int)EnumStoreType.EST_Lv4)
        {
            next = (int)EnumStoreType.EST_Lv1;
        }
        else if (next < (int)EnumStoreType.EST_Lv1)
        {
            next = (int)EnumStoreType.EST_Lv4;
        }
        return (EnumStoreType)next;
    }

    public string GetRandomDialogue(EnumStoreType type)
    {
        Store store = GetStoreByType(type);
        return store != null ? store.m_name : "";
    }
}
