/*
 * Keeps the client-side state for the money-tree feature: remaining and total shake counts, a list
 * of ints from the server, a request flag, and a table of per-shake price rows. Init loads the
 * Buytimes table, keeping only rows whose sys is YaoQianShu. It also registers handlers so a VIP
 * level-up or the SysResetEvt5AM event clears the request flag and raises a window refresh.
 * Callers store server values through the setters, and getTotalShakeMoney combines the remaining
 * count, the VIP total and the price rows to price a batch of shakes.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

public class CGoldTreeSys: ISystem {
    public static CGoldTreeSys Instance;

    private bool m_isRequested = false;

    private List<int> m_shakeCrit = new List<int>();
    /// <summary>
    /// Filled once by ReadStaticData; Dictionary.Add throws on a duplicate key, so reading the
    /// table again into the same instance would fail.
    /// </summary>
    private Dictionary<BuytimesID, CGoldBuyTimeData> m_buyTimeList = new Dictionary<BuytimesID, CGoldBuyTimeData>();
    private int m_Apara;
    private int m_remainTime = 0;
    private int m_totalTime;
    public int m_curVipLevel;

    public override void Init(){
        Instance = GameRoot.GetGameSystem<CGoldTreeSys>();
        ReadStaticData();
        base.Init();

        m_curVipLevel = 0;

        //vip升级时需要刷新
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_VipLvUp, (EEventType eventId, object p1, object p2) => {
            // Clearing the flag makes getRequestedFlag report false before the window is told to
            // refresh.
            m_isRequested = false;
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshGoldTreeWindow);
        });

        // 5点清空摇钱树抽取面板
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SysResetEvt5AM, (EEventType eventId, object p1, object p2) =>{
            m_isRequested = false;

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshGoldTreeWindow);
		});
    }

    public override void Reset()
    {
        base.Reset();

        m_isRequested = false;
        m_Apara = 0;
        m_remainTime = 0;
        // Placeholder until getTotalTime overwrites it from the VIP table.
        m_totalTime = 30;
        m_curVipLevel = 0;

        m_shakeCrit.Clear();
    }
    //摇钱树前强化金币
    public void ReadStaticData()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        Dictionary<object, ProtoBuf.IExtensible> dict = resSys.GetTable<ResBuytimesList>();
        foreach(KeyValuePair<object, ProtoBuf.IExtensible> kv in dict) {
            CGoldBuyTimeData buyTime = new CGoldBuyTimeData((Buytimes)kv.Value);
            if(buyTime.m_key.sys == (int)FuncEnum.YaoQianShu) {
                m_buyTimeList.Add(buyTime.m_key, buyTime);
            }
        }

        m_totalTime = 30;
    }

    //为摇钱树UI提供数据
    public CGoldBuyTimeData getGoldBuyTimeSingle(BuytimesID buyTimeId)
    {
        CGoldBuyTimeData buyTimeDataTemp = null;

        // Linear scan comparing sys and num fields rather than a keyed lookup. buyTimeDataTemp
        // tracks the last entry visited, so the error below is logged only when the table is
        // empty.
        foreach(KeyValuePair<BuytimesID, CGoldBuyTimeData> kv in m_buyTimeList)
        {
            buyTimeDataTemp = m_buyTimeList[kv.Key];
            if(kv.Key.sys == buyTimeId.sys && kv.Key.num == buyTimeId.num)
            {
                var buyTimeData = m_buyTimeList[kv.Key];
                return buyTimeData;
            }
        }

        if(buyTimeDataTemp==null)
        {
            CDebug.LogError(" getGoldBuyTimeSingle error");
        }    

        return  buyTimeDataTemp;
    }

    //摇钱前强化金币结构
    public class CGoldBuyTimeData
    {
        public BuytimesID m_key;
        public int m_cost;
        public int m_vipNeed;
        public int m_outPutNum;
        public int m_coinNum;

        public CGoldBuyTimeData(Buytimes buyTime)
        {
            this.m_key = buyTime.ID;
            this.m_cost = buyTime.coinnum;
            this.m_vipNeed = buyTime.vipneed;
            this.m_outPutNum = buyTime.outputnum;
            this.m_coinNum = buyTime.coinnum;
        }
    }

    public void SaveShakeTime(int remainTime)
    {
        m_remainTime = remainTime;      
    }

    //摇前强化，减少摇钱次数接口
    public void SubShakeTime(int time)
    {
        // Not clamped, so repeated calls can push the count below zero.
        m_remainTime -= time;
    }

    public int getShakeTime() //获得剩余可摇钱次数
    {
         return m_remainTime; 
    }

    public void saveShakeCrit(List<int> critList)
    {
        m_shakeCrit.Clear();
        // Copies the entries so later changes to the caller's list do not affect m_shakeCrit.
        for(int i=0; i<critList.Count; i++)
        {
           m_shakeCrit.Add(critList[i]);
        }
    }

    public List<int> getShakeCrit()
    {
        return m_shakeCrit;
    }

    //获得总共可摇钱次数
    public int getTotalTime()
    {
        int vipLevel = GameRoot.GetGameSystem<VipSys>().GetVipLv();
        ResourceSys resource = GameRoot.GetGameSystem<ResourceSys>();
        var vipTime = (VIP)resource.GetEntry<ResVIPList>(vipLevel);
        // Reads goldentimes for the current VIP level each call and caches it in m_totalTime.
        m_totalTime = vipTime.goldentimes;
        return m_totalTime;
    }

    //摇钱树服务器发包标识符
    public void setRequestedFlag(bool flag)
    {
        m_isRequested = flag;        
    }

    public bool getRequestedFlag()
    {
        return m_isRequested;
    }

    //获得可摇钱次数据，m_remainTime >= 10时，进入强化模式，最多可以摇10
    public int GetYaoqianTimes()
    {
        int YaoqianTimes = 0;
        // Remaining 7 returns 7, while remaining 25 is capped at 10.
        if(m_remainTime <= 10 && m_remainTime >= 1)
        {
            YaoqianTimes = m_remainTime;
        }
        else
        {
            YaoqianTimes = 10;
        }

        return YaoqianTimes;
    }

    public int[] GetNewIntStr(int[] array,int length)
    {
        // Seeds Unity's generator from the current time before the null check, so it is reseeded
        // even when null is returned.
        Random.seed = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime();

        if(array == null || length == 0)
        {
            return null;
        }

        for(int i = 0 ;i < length;i++)
        {
            // Swaps position i with a random index from i to length-1, shuffling in place. For
            // length 4 and i=0, j is 0 to 3. The same array is returned, now reordered.
            int j = i + Random.Range(1,1000)%(length - i);
            int temp = array[i];
            array[i]=array[j];
            array[j]=temp;            
        }
        return array;
    }

    public int getTotalShakeMoney(List<int> shakeList)
    {
        // Remaining plus batch size. With total 20, remaining 15 and 3 entries, vipTime is 18, so
        // the rows looked up are num 3, 4 and 5.
        int vipTime = GameRoot.GetGameSystem<CGoldTreeSys>().getShakeTime() + shakeList.Count;

        var shakeMoney = 0;
        var allShakeMoney = 0;
        for(int i=1; i<=shakeList.Count; i++)
        {
            BuytimesID buyTimeId = new BuytimesID();
            buyTimeId.sys = (int)FuncEnum.YaoQianShu;
            buyTimeId.num = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalTime() - vipTime + i;

            var buyTimeData = GameRoot.GetGameSystem<CGoldTreeSys>().getGoldBuyTimeSingle(buyTimeId);

            // Each entry is multiplied by that row's outputnum, and the products are summed.
            shakeMoney = shakeList[i - 1] * buyTimeData.m_outPutNum;
            allShakeMoney += shakeMoney;
        }

        return allShakeMoney;
    }
}
