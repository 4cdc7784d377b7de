// Stand-in for the game's server (not the real server): the stores, the lottery and the charge page's info.
// The goods, prices and free-draw times are the stand-in's own, the same as the client's tables
// (ResShopList, ResItemsList prices, ResConstantList); no odds: a draw gives a fixed item.
using System.Collections.Generic;
using tortador;

public static partial class Replies
{
    // Each store's goods (id, num pairs), priced in its coin at the item's price times the number.
    static Dictionary<int, int[]> ms_shopGoods = new Dictionary<int, int[]>
    {
        { 1, new[] { 610001, 1, 610001, 5, 700001, 1, 700002, 1 } },
        { 2, new[] { 610001, 200 } },
        { 6, new[] { 610001, 1 } },
    };
    static Dictionary<int, int> ms_shopCoin = new Dictionary<int, int> { { 1, GoldId }, { 2, DiamondId }, { 6, GoldId } };
    // A gift's contents (id, num), as ResAwarditemList gives them.
    static Dictionary<int, int[]> ms_giftContents = new Dictionary<int, int[]> { { 700001, new[] { 600001, 3 } }, { 950002, new[] { 600001, 2 } } };
    // A paid refresh costs the next of these (the shop row's changecons), in the store's coin.
    static int[] ms_refreshCost = { 10, 20, 50 };

    // The lottery (ResConstantList 10010, 10011, 10003/10005 for ten, 10001 free gold draws, 10002/10004 their cooldowns).
    const int GoldDrawPrice = 1000;
    const int DiamondDrawPrice = 100;
    const int GoldFreeDraws = 5;
    const int GoldDrawCD = 600;
    const int DiamondDrawCD = 86400;
    const int DrawItemId = 600001;

    // The time-limited pack a new role holds (the server's package list, AwardItemSys: shown in the role
    // screen's gear bag, opened by CS_LOGIC_CMD_PACKAGE_OPEN): no time limit, two stones.
    const int TimePackId = 700003;
    static packInfo TimePack()
    {
        packInfo pack = new packInfo { id = TimePackId, maintitle = "pack", timeout = -1 };
        pack.item.Add(new CSItem { id = DrawItemId, num = 2 });
        return pack;
    }

    partial class Role
    {
        // The time-limited packs held (id, get time); the start's one is made at the first main info.
        public List<getPackInfo> m_packs;
        // Shop id to its bought flags and refreshes made.
        public Dictionary<int, List<bool>> m_shopBought = new Dictionary<int, List<bool>>();
        public Dictionary<int, int> m_shopRefreshes = new Dictionary<int, int>();
        public int m_goldFreeTimes;
        public int m_goldFreeSec;
        public int m_diamondFreeSec;
        public int m_diamondTimes;
    }

    static ShopInfo Shop(Role role, int shopid)
    {
        ShopInfo shop = new ShopInfo();
        int[] goods;
        if (!ms_shopGoods.TryGetValue(shopid, out goods)) return shop;
        if (!role.m_shopBought.ContainsKey(shopid)) role.m_shopBought[shopid] = new List<bool>(new bool[goods.Length / 2]);
        for (int i = 0; i < goods.Length; i += 2)
        {
            shop.items.Add(new CSItem { id = goods[i], num = goods[i + 1] });
        }
        shop.bought.AddRange(role.m_shopBought[shopid]);
        int times;
        role.m_shopRefreshes.TryGetValue(shopid, out times);
        shop.refresh_times = times;
        return shop;
    }

    static SCDrawInfoRsp DrawInfo(Role role)
    {
        return new SCDrawInfoRsp { goldFreeSec = role.m_goldFreeSec, diamondFreeSec = role.m_diamondFreeSec, goldFreeTimes = role.m_goldFreeTimes,
            isDiamondDraw = role.m_diamondTimes > 0 ? 1 : 0, diamondTimes = role.m_diamondTimes };
    }

    partial class Session
    {
        // The store's goods; a paid refresh (ispay_update) takes its cost and offers the goods again.
        void CS_LOGIC_CMD_SHOP_PAYUPDATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            int shopid = body.ShopPayUpdateReq.shopid;
            if (body.ShopPayUpdateReq.ispay_update && ms_shopCoin.ContainsKey(shopid))
            {
                int times;
                role.m_shopRefreshes.TryGetValue(shopid, out times);
                if (!Change(role, rsp, ms_shopCoin[shopid], -ms_refreshCost[System.Math.Min(times, ms_refreshCost.Length - 1)])) return;
                role.m_shopRefreshes[shopid] = times + 1;
                role.m_shopBought.Remove(shopid);
            }
            rsp.body.ShopPayUpdateRsp = new SCShopPayUpdateRsp { shop = Shop(role, shopid) };
        }

        // Buying goods number index (from 1): its price goes, the goods come; goods already bought are refused.
        void CS_LOGIC_CMD_SHOP_BUYITEM(Role role, CSPackageBody body, SCPackage rsp)
        {
            int shopid = body.ShopBuyItemReq.shopid, i = body.ShopBuyItemReq.index - 1;
            int[] goods = ms_shopGoods[shopid];
            int id = goods[i * 2], num = goods[i * 2 + 1], price;
            ms_prices.TryGetValue(id, out price);
            Shop(role, shopid);
            if (role.m_shopBought[shopid][i])
            {
                rsp.head.errno = CS_ERRNO.ERRNO_ITEM_BUYTIMES_LIMIT;
                return;
            }
            if (Change(role, rsp, ms_shopCoin[shopid], -price * num, id, num)) role.m_shopBought[shopid][i] = true;
        }

        // The black store's sale: the items go, their price (ResItemsList) times their number in gold comes.
        void CS_LOGIC_CMD_BAG_BATCH_SELL_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            List<int> idDeltas = new List<int>();
            int gold = 0, price;
            foreach (BagItem item in body.bagBatchSellReq.items)
            {
                ms_prices.TryGetValue(item.id, out price);
                gold += price * item.num;
                idDeltas.Add(item.id);
                idDeltas.Add(-item.num);
            }
            idDeltas.Add(GoldId);
            idDeltas.Add(gold);
            Change(role, rsp, idDeltas.ToArray());
        }

        void CS_LOGIC_CMD_DRAW_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.drawInfo = DrawInfo(role);
            // The soul box's week-hot: pet 1 (ResPetList), with the stone as the day's item.
            rsp.body.casketInfo = new SCCasketInfoRsp { weekId = 1 };
            rsp.body.casketInfo.dayIds.Add(DrawItemId);
        }

        // The charge page: no pack bought yet, no month cards.
        void CS_LOGIC_CMD_CHARGEINFO_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.DiamondUIinfoRsp = new SCDiamondUIinfoRsp();
        }

        // Opening a gift from the bag: one gift goes, its contents (ResAwarditemList) come; a weapon bag
        // (price_select_ui_window) gives the chosen weapon to the gear, pushed as a new piece.
        void CS_LOGIC_CMD_BAG_GIFT_USE(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSBagGiftUseReq req = body.bagGiftUseReq;
            if (req.weapon != 0)
            {
                if (!Change(role, rsp, req.id, -req.num)) return;
                SCPackageBody push = new SCPackageBody { equipGetPush = new SCEquipGetPush() };
                for (int i = 0; i < req.num; i++)
                {
                    UEquip ue = NewGear(role, req.weapon);
                    role.m_gear.Add(ue);
                    push.equipGetPush.items.Add(new EquipItem { equip_id = ue.equip_id, case_id = ue.case_id });
                }
                Push(role.m_rid, CS_CMD.SC_LOGIC_CMD_EQUIP_GET_PUSH, push);
                return;
            }
            int[] content = ms_giftContents[body.bagGiftUseReq.id];
            if (!Change(role, rsp, body.bagGiftUseReq.id, -body.bagGiftUseReq.num, content[0], content[1] * body.bagGiftUseReq.num)) return;
            rsp.body.bagGiftUseRsp = new SCBagGiftUseRsp();
            rsp.body.bagGiftUseRsp.items.Add(new CSItem { id = content[0], num = content[1] * body.bagGiftUseReq.num });
        }

        void CS_LOGIC_CMD_INFO__Shops(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role == null) return;
            CS_LOGIC_CMD_DRAW_INFO(role, body, rsp);
            if (role.m_packs == null) role.m_packs = new List<getPackInfo> { new getPackInfo { id = TimePackId, gettime = Now() } };
            rsp.body.packInfoRsp = new SCpackInfoRsp();
            rsp.body.packInfoRsp.packs.Add(TimePack());
            rsp.body.packInfoRsp.mypacks.AddRange(role.m_packs);
        }

        // Opening a time-limited pack (by id and get time): it leaves the list (SC_LOGIC_CMD_PACKAGE_PUSH cmd 2),
        // its contents come.
        void CS_LOGIC_CMD_PACKAGE_OPEN(Role role, CSPackageBody body, SCPackage rsp)
        {
            getPackInfo own = role.m_packs == null ? null : role.m_packs.Find(p => p.id == body.packOpenReq.pack.id && p.gettime == body.packOpenReq.pack.gettime);
            if (own == null)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_ITEM_LESS;
                return;
            }
            role.m_packs.Remove(own);
            foreach (CSItem item in TimePack().item) Change(role, rsp, item.id, item.num);
            Push(role.m_rid, CS_CMD.SC_LOGIC_CMD_PACKAGE_PUSH, new SCPackageBody { packPush = new SCpackPush { cmd = 2, pack = own } });
        }

        // A draw: free when its cooldown is over (gold: while free draws remain), else paid, ten at 0.9 of
        // ten prices, with a ticket (40060 one, 40061 ten) instead of diamonds when isQuan; gives DrawItemId.
        void CS_LOGIC_CMD_DRAW_DO(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSDrawDoReq req = body.drawDo;
            bool gold = req.type == (int)DrawType.Gold;
            int n = req.isBatch == 1 ? 10 : 1, now = Now();
            bool free = req.isFree == 1 && req.isBatch == 0 && now >= (gold ? role.m_goldFreeSec : role.m_diamondFreeSec)
                && (!gold || role.m_goldFreeTimes < GoldFreeDraws);
            int price = free ? 0 : (gold ? GoldDrawPrice : DiamondDrawPrice) * n * (n == 10 ? 9 : 10) / 10;
            int coin = gold ? GoldId : req.isQuan == 1 ? (n == 10 ? 40061 : 40060) : DiamondId;
            if (coin != GoldId && coin != DiamondId) price = 1;
            if (!Change(role, rsp, coin, -price, DrawItemId, n)) return;
            if (free && gold)
            {
                role.m_goldFreeTimes++;
                role.m_goldFreeSec = now + GoldDrawCD;
            }
            else if (free) role.m_diamondFreeSec = now + DiamondDrawCD;
            if (!gold) role.m_diamondTimes++;
            rsp.body.drawDo = new SCDrawDoRsp { diamondTimes = role.m_diamondTimes };
        }
    }
}
