// Stand-in for the game's server (not the real server): the bag (items and currencies) and the shared
// helper that changes it with the client's bag push.
using System.Collections.Generic;
using tortador;

public static partial class Replies
{
    const int GoldId = 100000;
    const int StaminaId = 100010;
    const int DiamondId = 100030;

    static int Count(Role role, int id)
    {
        int num;
        role.m_bag.TryGetValue(id, out num);
        return num;
    }

    // Changes the bag by (id, delta) pairs, e.g. Change(role, rsp, 809000, -1, GoldId, 50), and pushes
    // the new totals as CS_LOGIC_CMD_BAG_CHANGE_PUSH. When the bag lacks what a negative delta takes,
    // nothing changes, rsp gets the errno of the client's "not enough" window and false comes back.
    static bool Change(Role role, SCPackage rsp, params int[] idDeltas)
    {
        for (int i = 0; i < idDeltas.Length; i += 2)
        {
            if (Count(role, idDeltas[i]) + idDeltas[i + 1] < 0)
            {
                int id = idDeltas[i];
                rsp.head.errno = id == GoldId ? CS_ERRNO.ERRNO_GOLD_LESS : id == DiamondId ? CS_ERRNO.ERRNO_DIAMOND_LESS : CS_ERRNO.ERRNO_ITEM_LESS;
                return false;
            }
        }
        SCPackageBody push = new SCPackageBody();
        push.bagChangePush = new SCBagChangePush();
        for (int i = 0; i < idDeltas.Length; i += 2)
        {
            int id = idDeltas[i];
            int num = Count(role, id) + idDeltas[i + 1];
            if (num == 0) role.m_bag.Remove(id);
            else role.m_bag[id] = num;
            push.bagChangePush.items.Add(new BagItem { id = id, num = num });
        }
        Push(role.m_rid, CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, push);
        return true;
    }

    partial class Session
    {
        // The bag as the client loads it at the main city (Pack.cs LoadItem).
        void CS_LOGIC_CMD_BAG_DATA_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            foreach (KeyValuePair<int, int> item in role.m_bag)
            {
                rsp.body.bagDataRsp.items.Add(new BagItem { id = item.Key, num = item.Value });
            }
        }

        // Selling: the items go, their price (ResItemsList) in gold comes.
        void CS_LOGIC_CMD_BAG_SELL_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            int price;
            ms_prices.TryGetValue(body.bagSellReq.id, out price);
            Change(role, rsp, body.bagSellReq.id, -body.bagSellReq.num, GoldId, price * body.bagSellReq.num);
        }
    }
}
