/*
 * Holds the client-side state for giving flowers: a config table of flower kinds, the list of
 * received flowers, a sorted display view of that list, the daily send allowance, charm and rank,
 * and the flags behind the red-point and effect prompts. Init loads two config tables and
 * subscribes to the server's receive push and to the 5 AM reset event. A full snapshot arrives
 * through SaveNetFlowersData and single receipts through AddNewflowersItem. Both end by rebuilding
 * m_sortFlowersItemList with sortFlowersItemListByTime. UI code reads and writes the remaining
 * fields through plain getters and setters.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

public class CSendFlowersSys : ISystem
{
    /// <summary>
    /// Config row for one flower kind, copied from a ResSendFlower table entry and stored in
    /// _flowerDataList under key 100 + m_ID.
    /// </summary>
    public class CFlowerItem
    {
        public int m_ID; //ID
        public int m_costId; //消耗的道具ID
        public int m_costNum; //消耗的道具的个数
        public List<zenrelin.FlowerItem> m_reward;//奖励
        public int m_VipLevel; //vip限制
        public int m_charmValue; //好感度
        public CFlowerItem(zenrelin.ResSendFlower flowerInfo)
        {
            this.m_ID = flowerInfo.ID;
            this.m_costId = flowerInfo.costid;
            this.m_costNum = flowerInfo.costnum;
            this.m_reward = flowerInfo.item;
            this.m_VipLevel = flowerInfo.VIPneed;
            this.m_charmValue = flowerInfo.CharmValue;
        }
    }

    /// <summary>
    /// Second condition for the main-city red point in checkNeedRedPoint, alongside m_newComing;
    /// set again on every pushed flower.
    /// </summary>
    private bool m_hasNotSeeFlower = true;
    private string m_sendName = "";
    /// <summary>
    /// Snapshot of one pushed receipt; m_recTime is the client clock at construction, and the
    /// constructor leaves m_curRank unset.
    /// </summary>
    public class RecvFlowerData
    {
        public long m_rid;
        public string m_name;
        public int m_flowerId;
        public int m_curRank;
        public int m_avatar;
        public DateTime m_recTime;
        public RecvFlowerData(tortador.SCSendflowersReceivePushRsp flowerInfo)
        {
            m_rid = flowerInfo.rid;
            m_name = flowerInfo.name;
            m_flowerId = flowerInfo.flower_id;
            m_avatar = flowerInfo.avatar;
            m_recTime = TimerSys.Instance.GetCurrentDate();
        }
    }

    /// <summary>
    /// Target of SaveNetData, which writes into its fields and so needs it non-null; Reset sets it
    /// back to null.
    /// </summary>
    private RecvFlowerData singleFlowerInfo;

    /// <summary>
    /// Set by a pushed flower with id 3 or by the snapshot's receive_new99 field; IsPlayFlower99FX
    /// reads it and ResetPlayFlower99FX overwrites it.
    /// </summary>
    private bool isNewFlowerHas99 = false;

    /// <summary>
    /// Works with m_hasNetErr in checkNeedReq; in this class only SaveNetFlowersData sets it to
    /// true.
    /// </summary>
    private bool m_hasRequest = false;        //是否已经请求过了
    private bool m_hasNetErr = false;  //网络是否有异常
    private bool m_newComing = false;       //是否有新的的花
    public bool m_IsRetreat = false;      //处理撤回的花

    private long m_curSendRoleID;  //回复花送过去的ID

    private int m_senderLevel; //送花者的等级
    private int m_avatarId; //头像Id
    private int m_sendFlowerId; //送出花束id
    private int m_new_flower_tip; //是否有新鲜花的提示

    private int m_charm;  //魅力值
    private int m_myCharm; //自己长期拥有的魅力
    private int m_curRank;  //魅力排名

    /// <summary>
    /// Daily allowance of 5: Reset5AMData restores it, SaveNetFlowersData derives it from
    /// used_times, and subRemainTimes lowers it.
    /// </summary>
    private int m_remainReward_time; //每天剩余奖励次数
    private int m_nineNineFlowersSendTimes; //99花送出次数

    /// <summary>
    /// Keyed by 100 + table ID; getFlowerMesById applies the same offset to server flower ids.
    /// </summary>
    private Dictionary<int, CSendFlowersSys.CFlowerItem> _flowerDataList = new Dictionary<int, CFlowerItem>();//花的数据列表
    private List<tortador.FlowerRecvInfo> m_recv_flower_Info = new List<tortador.FlowerRecvInfo>();//收到的花的数据列表
    /// <summary>
    /// SaveNetFlowersData can replace this with the server's list, which is why CheckIsSend and
    /// addRoleId test for null.
    /// </summary>
    private List<long> m_curday_sendList = new List<long>();   //当天已经送过花的玩家的RoleId列表
    /// <summary>
    /// Capped at 30 entries by addShowFlowers; setShowDataList replaces it with the caller's list.
    /// </summary>
    private List<tortador.OppFlowerRecvInfo> m_showFlowersDataList = new List<tortador.OppFlowerRecvInfo>();            //列表显示信息
    private List<int> flowerPrizeIds = new List<int>();                                //排行奖励

    /// <summary>
    /// Derived view of m_recv_flower_Info that sortFlowersItemListByTime rebuilds; it holds the
    /// same entry objects rather than copies.
    /// </summary>
    private List<tortador.FlowerRecvInfo> m_sortFlowersItemList = new List<tortador.FlowerRecvInfo>();


    public static CSendFlowersSys Instance;


	public override void Init()
	{
        base.Init();
        // Instance points at the registered system object, so static callers and GetGameSystem
        // callers share the same state.
        Instance = GameRoot.GetGameSystem<CSendFlowersSys>();
        // Tables load before the push handler is registered, because AddNewflowersItem looks
        // flowers up in _flowerDataList.
        InitSendFlowersData();
        saveFlowerPrizeIds();
        RegistNewFlowersItem();
        // Daily rollover: the handler refills the send allowance and clears the per-day lists.
        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, delegate(EEventType eventid, object p1, object p2) { this.Reset5AMData(); });
    }


    /// <summary>
    /// Clears per-session values; the config tables loaded in Init stay in place.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_hasRequest = false;
        m_hasNetErr = false;
        m_newComing = false;
        m_IsRetreat = false;
        m_curSendRoleID = 0;
        m_sendName = "";
        m_senderLevel = 0;
        m_avatarId = 0;
        m_sendFlowerId = 0;
        m_new_flower_tip = 0;
        m_charm = 0;
        m_myCharm = 0;
        m_curRank = 0;
        m_remainReward_time = 0;
        m_nineNineFlowersSendTimes = 0;
        m_recv_flower_Info.Clear();
        m_curday_sendList.Clear();
        m_showFlowersDataList.Clear();
        singleFlowerInfo = null;
    }

    private void Reset5AMData()
    {
        this.m_sortFlowersItemList.Clear();
        // Restores the daily allowance of 5, the same limit SaveNetFlowersData uses.
        this.m_remainReward_time = 5;
        this.m_curday_sendList.Clear();
        this.m_showFlowersDataList.Clear();
    }

    /// <summary>
    /// 初始化送花信息表
    /// </summary>
    public void InitSendFlowersData()
    {
        // Clearing first lets this run again without Add throwing on duplicate keys.
        _flowerDataList.Clear();
        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
        var dic = rs.GetTable<zenrelin.ResSendFlowersList>();
        foreach (var kvp in dic)
        {
            CFlowerItem flowerItem = new CFlowerItem((zenrelin.ResSendFlower)kvp.Value);
            // Example: table row ID 2 is stored under key 102, and getFlowerMesById(2) reads it
            // back.
            int flower_id = 100 + flowerItem.m_ID;
            _flowerDataList.Add(flower_id, flowerItem);
        }
    }

    /// <summary>
    /// 注册监听新鲜花事件
    /// </summary>
    private void RegistNewFlowersItem()
    {
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_RECEIVE_PUSH, this.AddNewflowersItem);
    }

    /// <summary>
    /// 有新鲜花的处理类
    /// </summary>
    /// <param name="msg"></param>
    private void AddNewflowersItem(tortador.SCPackage msg)
    {
        // Pushes without a body or without the receive payload are ignored.
        if (msg.body == null || msg.body.sendflowersReceivePushRsp == null)
        {
            return;
        }
        RecvFlowerData flowerData = new RecvFlowerData(msg.body.sendflowersReceivePushRsp);
        tortador.FlowerRecvInfo flowInfo = new tortador.FlowerRecvInfo();
        flowInfo.name = flowerData.m_name;
        flowInfo.rid = flowerData.m_rid;
        flowInfo.flower_id = flowerData.m_flowerId;
        // Flower id 3 raises the flag that IsPlayFlower99FX reports.
        if (flowerData.m_flowerId == 3)
        {
            isNewFlowerHas99 = true;
        }
        // The current time from TimerSys is narrowed to Int32 to fit FlowerRecvInfo.time.
        flowInfo.time = (Int32)GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
        flowInfo.avatar = flowerData.m_avatar;
        // The pushed flower id must exist in the config table; otherwise the dictionary indexer in
        // getFlowerMesById throws KeyNotFoundException.
        CFlowerItem flowerItem = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerMesById(flowerData.m_flowerId);
        // Receiving raises the player's own charm by the charm value of that flower kind.
        addMyCharmValue(flowerItem.m_charmValue);
        m_recv_flower_Info.Add(flowInfo);
        // Re-sorting right after the append brings m_sortFlowersItemList up to date before the UI
        // events fire.
        sortFlowersItemListByTime();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_FlowerNewMsg, 0, 0);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.SendFlower, true);
        // Both flags feed checkNeedRedPoint.
        setNewComing(true);
        setNotSeeFlower(true);
    }
    /// <summary>
    /// 获得花的数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, CFlowerItem> getDatalist()
    {
        // Returns the live dictionary, so any change a caller makes affects later lookups.
        return _flowerDataList;
    }
    /// <summary>
    /// 获得送花的剩余次数
    /// </summary>
    /// <returns></returns>
    public int getRemainTimes()
    {
        return m_remainReward_time;
    }
    /// <summary>
    /// 获得列表显示信息
    /// </summary>
    public List<tortador.OppFlowerRecvInfo> getShowFlowersInfo()
    {
        return this.m_showFlowersDataList;
    }
    /// <summary>
    /// 获得列表显示信息的数量
    /// </summary>
    public int getShowFlowersInfoCount()
    {
        return this.m_showFlowersDataList.Count;
    }
    /// <summary>
    /// 获得收到的花的数据信息
    /// </summary>
    /// <returns></returns>
    public List<tortador.FlowerRecvInfo> getRecvInfo()
    {
        return m_recv_flower_Info;
    }
    /// <summary>
    /// 获得魅力值
    /// </summary>
    /// <returns></returns>
    public int getCharmValue()
    {
        return m_charm;
    }
    /// <summary>
    /// 获得自己魅力值
    /// </summary>
    /// <returns></returns>
    public int getMyCharm()
    {
        return this.m_myCharm;
    }
    /// <summary>
    /// 获得魅力排名
    /// </summary>
    /// <returns></returns>
    public int getCurRank()
    {
        return m_curRank;
    }
    /// <summary>
    /// 获得回复对方时送达的RoleId
    /// </summary>
    /// <returns></returns>
    public long getRetCurRoleId()
    {
        return m_curSendRoleID;
    }
    /// <summary>
    /// 获得赠送者的昵称
    /// </summary>
    /// <returns></returns>
    public string getSendName()
    {
        return m_sendName;
    }
    /// <summary>
    /// 获得赠送者的等级
    /// </summary>
    /// <returns></returns>
    public int getSenderLevel()
    {
        return m_senderLevel;
    }
    /// <summary>
    /// 获得赠送者的头像Id
    /// </summary>
    /// <returns></returns>
    public int getRetAvatarId()
    {
        return m_avatarId;
    }
    /// <summary>
    /// 获得赠送者的送出的花种类Id
    /// </summary>
    /// <returns></returns>
    public int getSendFlowerId()
    {
        return m_sendFlowerId;
    }
    /// <summary>
    /// 通过服务器的花ID，从数据表中获取花的数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public CFlowerItem getFlowerMesById(int type)
    {
        // Adds the same 100 offset as InitSendFlowersData; for example, server id 3 reads key 103.
        return _flowerDataList[100 + type];
    }
    /// <summary>
    /// 获得是否已经撤回
    /// </summary>
    /// <returns></returns>
    public bool getIsRetreat()
    {
        return m_IsRetreat;
    }

    /// <summary>
    /// 获得用于判断是否有新信息的布尔
    /// </summary>
    public bool getNewComing()
    {
        return m_newComing;
    }
    /// <summary>
    /// 查看99送花是否是第一次送
    /// </summary>
    /// <returns></returns>
    public bool IsSendNineNineFlowerFirst()
    {
        // Counter comes from flowerid99_times in the snapshot and is raised by
        // addNineNineFlowerSendTimes.
        return this.m_nineNineFlowersSendTimes == 0;
    }
    /// <summary>
    /// 判断是否需要重新获取花的信息
    /// </summary>
    /// <returns></returns>
    public bool checkNeedReq()
    {
        // A request is needed when no snapshot has arrived yet or when setNetErr was called; in
        // this class only Reset clears the error flag.
        if (!m_hasRequest)
        {
            return true;
        }
        return m_hasNetErr;
    }
    /// <summary>
    /// 检查当前的人是否已经送过了花
    /// </summary>
    /// <returns></returns>
    public bool CheckIsSend(long roleId)
    {
        // Linear scan of today's recipients; a null list counts as nobody sent to.
        if (m_curday_sendList != null)
        {
            foreach (long temp in m_curday_sendList)
            {
                if (temp == roleId)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 设置获取网络信息失败
    /// </summary>
    public void setNetErr()
    {
        this.m_hasNetErr = true;
    }
    /// <summary>
    /// 设置判断是否有新信息的布尔
    /// </summary>
    /// <param name="index"></param>
    public void setNewComing(bool index)
    {
        this.m_newComing = index;
    }
    /// <summary>
    /// 设置列表显示信息
    /// </summary>
    /// <param name="Info"></param>
    public void setShowDataList(List<tortador.OppFlowerRecvInfo> Info)
    {
        // Stores the caller's list reference, so later addShowFlowers calls modify that same list.
        this.m_showFlowersDataList = Info;
    }
    /// <summary>
    /// 传入获得回复时候需要的ID
    /// </summary>
    /// <param name="ID"></param>
    public void setRetCurRoleId(long ID)
    {
        m_curSendRoleID = ID;
    }
    /// <summary>
    /// 传入赠送者的头像Id
    /// </summary>
    /// <param name="avId"></param>
    public void setRetAvatarId(int avId)
    {
        this.m_avatarId = avId;
    }
    /// <summary>
    /// 传入获得的魅力值
    /// </summary>
    /// <param name="value"></param>
    public void setCharmValue(int value)
    {
        m_charm = value;
    }
    /// <summary>
    /// 设置赠送者的昵称
    /// </summary>
    /// <param name="name"></param>
    public void setSendName(string name)
    {
        m_sendName = name;
    }
    /// <summary>
    /// 设置赠送者的等级
    /// </summary>
    /// <param name="level"></param>
    public void setSenderLevel(int level)
    {
        m_senderLevel = level;
    }
    /// <summary>
    /// 传入当前玩家送出花束的种类id
    /// </summary>
    /// <param name="ID"></param>
    public void setSendFlowerId(int ID)
    {
        m_sendFlowerId = ID;
    }
    /// <summary>
    /// 设置魅力排行
    /// </summary>
    /// <param name="index"></param>
    public void setCurRank(int index)
    {
        this.m_curRank = index;
    }
    /// <summary>
    /// 传入是否已经撤回的布尔
    /// </summary>
    /// <param name="index"></param>
    public void setIsRetreat(bool index)
    {
        this.m_IsRetreat = index;
    }

    /// <summary>
    /// 保存从服务器收到的花的数据
    /// </summary>
    /// <param name="msg"></param>
    public void SaveNetFlowersData(tortador.SCSendflowersDataRsp msg)
    {
        // A null message leaves all state unchanged.
        if (msg == null)
            return;
        // The message's lists are stored by reference, not copied.
        this.m_recv_flower_Info = msg.recv_flowers;
        // Remaining sends are 5 minus used, floored at 0: used 2 gives 3, and used 7 gives 0.
        if (msg.used_times >= 5)
        {
            this.m_remainReward_time = 0;
        }
        else
        {
            this.m_remainReward_time = 5 - msg.used_times;
        }
        this.m_newComing = msg.newComming;
        this.m_myCharm = msg.curcharm_value;
        this.m_curRank = msg.cur_rank;
        this.m_curday_sendList = msg.curday_sendlist;
        // Marks the snapshot as loaded, so checkNeedReq returns false unless a network error is
        // flagged.
        this.m_hasRequest = true;
        m_nineNineFlowersSendTimes = msg.flowerid99_times;
        isNewFlowerHas99 = msg.receive_new99;
        // Rebuilds the sorted view from the list just stored.
        sortFlowersItemListByTime();
    }
    /// <summary>
    /// 用收到一条新的的花的数据，更新单条信息
    /// </summary>
    /// <param name="msg"></param>
    public void SaveNetData(tortador.SCSendflowersReceivePushRsp msg)
    {
        // singleFlowerInfo must already exist; this only overwrites its fields.
        this.singleFlowerInfo.m_avatar = msg.avatar;
        this.singleFlowerInfo.m_name = msg.name;
        this.singleFlowerInfo.m_rid = msg.rid;
        this.singleFlowerInfo.m_flowerId = msg.flower_id;
    }
    /// <summary>
    /// 排行奖励的顺序
    /// </summary>
    public void saveFlowerPrizeIds()
    {
        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
        var dic = rs.GetTable<zenrelin.ResFlowersPrizeList>();
        foreach (var kvp in dic)
        {
            // Ids keep the table's enumeration order, and both getFlowerPrize lookups scan them in
            // that order.
            this.flowerPrizeIds.Add(((zenrelin.ResFlowersPrize)kvp.Value).ID);
        }
    }
    /// <summary>
    /// 添加新的RoleId
    /// </summary>
    /// <param name="IdIndex"></param>
    public void addRoleId(long IdIndex)
    {
        // A null list, which SaveNetFlowersData can leave behind, is created before the add;
        // duplicate ids are not checked.
        if (this.m_curday_sendList == null)
        {
            this.m_curday_sendList = new List<long>();
            this.m_curday_sendList.Add(IdIndex);
        }
        else
        {
            m_curday_sendList.Add(IdIndex);
        }
    }
    /// <summary>
    /// 添加魅力值
    /// </summary>
    /// <param name="index"></param>
    public void addCharmValue(int index)
    {
        // Changes m_charm only; received pushes go to m_myCharm through addMyCharmValue instead.
        this.m_charm += index;
    }
    /// <summary>
    /// 添加自己的魅力值
    /// </summary>
    /// <param name="index"></param>
    public void addMyCharmValue(int index)
    {
        this.m_myCharm += index;
    }
    /// <summary>
    /// 添加新鲜花到列表末尾
    /// </summary>
    /// <param name="Item"></param>
    public void addShowFlowers(tortador.OppFlowerRecvInfo Item)
    {
        this.m_showFlowersDataList.Add(Item);
        // Keeps at most 30 entries by dropping the oldest: the 31st add removes index 0.
        if (this.m_showFlowersDataList.Count > 30)
        {
            this.m_showFlowersDataList.RemoveAt(0);
        }
    }
    /// <summary>
    /// 添加新的99送花次数
    /// </summary>
    /// <param name="index"></param>
    public void addNineNineFlowerSendTimes(int index)
    {
        m_nineNineFlowersSendTimes += index;
    }
    /// <summary>
    /// 剩余礼物次数减少
    /// </summary>
    /// <param name="times"></param>
    public void subRemainTimes(int times)
    {
        // A positive allowance has the given amount subtracted; a zero or lower one is pinned at
        // 0.
        if (this.m_remainReward_time > 0)
        {
            this.m_remainReward_time -= times;
        }
        else
        {
            this.m_remainReward_time = 0;
        }
    }
    /// <summary>
    /// 获得表中的对应的数量
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int getFlowerPrizeNumByIndex(int index)
    {
        // Returns the first position whose id is at least index, else the last position. With ids
        // 1, 3, 10: index 2 gives 1, index 5 gives 2, and index 20 gives 2. An empty list gives
        // -1.
        int last = flowerPrizeIds.Count - 1;
        for (int i = 0; i < flowerPrizeIds.Count; i++)
        {
            if (index <= flowerPrizeIds[i])
            {
                return i;
            }
        }
        return last;
    }
    /// <summary>
    /// 通过表中的对应的数量获取列表中的id
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int getFlowerPrizeRankIdByIndex(int index)
    {
        // Same scan as getFlowerPrizeNumByIndex, but returns the id itself: with ids 1, 3, 10,
        // index 2 gives 3 and index 20 gives 10.
        int last = flowerPrizeIds.Count - 1;
        for (int i = 0; i < flowerPrizeIds.Count; i++)
        {
            if (index <= flowerPrizeIds[i])
            {
                return flowerPrizeIds[i];
            }
        }
        return flowerPrizeIds[last];
    }
    /// <summary>
    /// 给客户端排行列表
    /// </summary>
    public List<int> getFlowerListIds()
    {
        return flowerPrizeIds;
    }
    /// <summary>
    /// 设置主界面是否有显示红点的信号
    /// </summary>
    /// <param name="index"></param>
    public void setNotSeeFlower(bool index)
    {
        this.m_hasNotSeeFlower = index;
    }

    /// <summary>
    /// 主界面是否有显示红点的信号
    /// </summary>
    public bool checkNeedRedPoint()
    {
        // All three must hold: the player's level meets the SendFlower unlock level, a new flower
        // has been flagged, and it has not yet been seen.
        if(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower) && this.m_newComing && this.m_hasNotSeeFlower)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 按是否撤回分组，再按花的种类和时间排序
    /// </summary>
    public void sortFlowersItemListByTime()
    {
        // Result: entries with rebase 0 come first, then the rest, and each group is ordered by
        // FlowerItemSortRule.
        m_sortFlowersItemList.Clear();
        List<tortador.FlowerRecvInfo> saveRebaseList = new List<tortador.FlowerRecvInfo>();
        List<tortador.FlowerRecvInfo> saveNoRebaseList = new List<tortador.FlowerRecvInfo>();
        for(int i = 0; i < m_recv_flower_Info.Count; i ++)
        {
            if (m_recv_flower_Info[i].rebase == 0)
            {
                saveNoRebaseList.Add(m_recv_flower_Info[i]);
            }
            else
            {
                saveRebaseList.Add(m_recv_flower_Info[i]);
            }
        }
        saveNoRebaseList.Sort(delegate (tortador.FlowerRecvInfo x, tortador.FlowerRecvInfo y)
        {
            return FlowerItemSortRule(x, y);
        });
        saveRebaseList.Sort(delegate (tortador.FlowerRecvInfo x, tortador.FlowerRecvInfo y)
        {
            return FlowerItemSortRule(x, y);
        });
        for (int i = 0; i < saveNoRebaseList.Count; i++)
        {
            m_sortFlowersItemList.Add(saveNoRebaseList[i]);
        }
        for (int i = 0; i < saveRebaseList.Count; i++)
        {
            m_sortFlowersItemList.Add(saveRebaseList[i]);
        }


        // Above 30 entries, one entry is removed. With both groups present, the time of the last
        // non-retreated entry is compared with the last retreated one. If the non-retreated tail
        // is newer, index 29 goes; otherwise the last non-retreated entry, at
        // saveNoRebaseList.Count - 1, goes.
        if (m_sortFlowersItemList.Count > 30)
        {
            if (saveRebaseList.Count > 0 && saveNoRebaseList.Count > 0)
            {
                if (saveNoRebaseList[saveNoRebaseList.Count - 1].time > saveRebaseList[saveRebaseList.Count - 1].time)
                {
                    m_sortFlowersItemList.RemoveAt(29);
                }
                else
                {
                    m_sortFlowersItemList.RemoveAt(saveNoRebaseList.Count - 1);
                }
            }
            else
            {
                m_sortFlowersItemList.RemoveAt(29);
            }
        }
    }
    /// <summary>
    /// 按照flowerId排序，相同时按时间排序
    /// </summary>
    /// <param name="f_1"></param>
    /// <param name="f_2"></param>
    /// <returns></returns>
    private int FlowerItemSortRule(tortador.FlowerRecvInfo f_1, tortador.FlowerRecvInfo f_2)
    {
        if (f_1.flower_id != f_2.flower_id)
        {
            // The arguments are swapped, so a higher flower_id comes first and, within one id, a
            // larger time comes first.
            return f_2.flower_id.CompareTo(f_1.flower_id);
        }
        else
        {
            return f_2.time.CompareTo(f_1.time);
        }

    }

    public List<tortador.FlowerRecvInfo> getSortFlowerItemList()
    {
        return this.m_sortFlowersItemList;
    }
    /// <summary>
    /// 更新单条信息
    /// </summary>
    /// <param name="ID"></param>
    /// <param name="isRetreat"></param>
    public void updateSingleFlowerByIndex(long ID, int isRetreat)
    {
        // Every entry from that sender rid gets the new rebase value; the sorted view changes only
        // when sortFlowersItemListByTime runs next.
        for (int i = 0; i < m_recv_flower_Info.Count; i++)
        {
            if (m_recv_flower_Info[i].rid == ID)
            {
                m_recv_flower_Info[i].rebase = isRetreat;
            }
        }
    }
    /// <summary>
    /// 计算已经过了多少时间
    /// </summary>
    /// <param name="nowTime"></param>
    /// <param name="showTime"></param>
    /// <returns></returns>
    public string calculateHasUsedTime(int nowTime, int showTime)
    {
        // A month is counted as 28 days (4 × 604800). The first unit that fits at least once wins:
        // subTime 90000 is under a week, and 90000 / 86400 = 1, which gives "1" plus text 400271.
        int second_month = 2419200;
        int second_week = 604800;
        int second_day = 86400;
        int second_hour = 3600;
        int second_minuate = 60;
        string reTimeStr = "";
        int subTime = nowTime - showTime;
        if (subTime / second_month >= 1)
        {
            int month = subTime / second_month;
            reTimeStr = month.ToString() + TextData.GetText(400269);
        }
        else if (subTime / second_week >= 1)
        {
            int week = subTime / second_week;
            reTimeStr = week.ToString() + TextData.GetText(400270);
        }
        else if (subTime / second_day >= 1)
        {
            int day = subTime / second_day;
            reTimeStr = day.ToString() + TextData.GetText(400271);
        }
        else if (subTime / second_hour >= 1)
        {
            int hour = subTime / second_hour;
            reTimeStr = hour.ToString() + TextData.GetText(400272);
        }
        else if (subTime / second_minuate >= 1)
        {
            reTimeStr = (subTime / second_minuate).ToString() + TextData.GetText(400273);
        }
        else if (subTime == 0)
        {
            reTimeStr = TextData.GetText(400274);
        }
        else
        {
            reTimeStr = subTime.ToString() + TextData.GetText(400275);
        }
        return reTimeStr;
    }

    /// <summary>
    /// 是否播放99特效
    /// </summary>
    /// <returns></returns>
    public bool IsPlayFlower99FX()
    {
        return isNewFlowerHas99;
    }

    /// <summary>
    /// Passing false clears the effect flag once the effect has played.
    /// </summary>
    public void ResetPlayFlower99FX(bool reset)
    {
        isNewFlowerHas99 = reset;
    }
}
