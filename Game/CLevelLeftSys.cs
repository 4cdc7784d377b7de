/*
 * Caches two things at Init: a map from VIP ID to a purchase cap, and the cost rows whose ID.sys
 * is 18. The queries read only these caches. One returns the cap for the player's current VIP
 * level, the other the cost of the next purchase given buy_time. Only Init fills the caches, so
 * Init must run first, and Reset leaves them untouched.
 */
using System.Collections.Generic;
using NewResourceSolution;
using zenrelin;
public class CLevelLeftSys : ISystem  {
    public static CLevelLeftSys Instance;
    private Dictionary<int, int> Vip_PhysicalBuyTimes =new Dictionary<int, int>();
    private List<zenrelin.Buytimes> BuyTime_cost =new List<zenrelin.Buytimes>();

    private int buy_time;//已经买过几次了
    public int BUY_TIME
    {
        get { return buy_time; }
        set { buy_time = value; }
    }


    public override void Init()
    {
        base.Init();
        Instance = GameRoot.GetGameSystem<CLevelLeftSys>();
        InitDic_VIPBuyTimes();
        InitList_Cost();
    }
    public override void Reset()
    {

        base.Reset();
    }


    private void InitDic_VIPBuyTimes()//获得每个vip等级的体力购买次数上限字典
    {
        var tables = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResVIPList>();
        foreach (var item in tables)
        {
            VIP table = (VIP)item.Value;
            // Dictionary.Add throws on a repeated VIP ID, so each table row needs a distinct ID.
            Vip_PhysicalBuyTimes.Add(table.ID, table.physicallimitquick);
        }
    }

    private void InitList_Cost() //不同购买次数需要花费的钻石
    {
        var Tables = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResBuytimesList>();
        foreach (var item in Tables)
        {
            Buytimes table = (zenrelin.Buytimes)item.Value;
            if (table.ID.sys == 18) //18是快速通关次数
            {
                BuyTime_cost.Add(table);   
            }
            
        }
    }

    public int GetTotalTimes()
    {
        // A VIP level missing from the cached map makes the indexer throw KeyNotFoundException.
        return Vip_PhysicalBuyTimes[VipSys.Instance.GetVipLv()];
    }

    public int GetNeedDiamond()
    {
        // Costs are keyed by purchase number, so after two purchases (buy_time 2) the row with
        // ID.num 3 is wanted. When no row matches, int.MaxValue is returned as the cost.
        int buytime = buy_time + 1;
        for (int i = 0; i < BuyTime_cost.Count; i++)
        {
            if (buytime == BuyTime_cost[i].ID.num)
            {
                return BuyTime_cost[i].coinnum;
            }
        }
        return int.MaxValue;
    }
    
	
	
	
}
