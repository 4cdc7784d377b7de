/*
 * Keeps the client's copy of the player's bag as a list of id/count entries, loaded whole by
 * LoadItem and then patched by server change pushes that arrive through onBagChange. Each push
 * first raises a per-item delta event, then is either applied at once by showBagChange or queued
 * while the delay flag is on, to be replayed later by showDelayBagChangeData or the flag's setter.
 * Applying a push runs ResetItemList, which writes absolute counts into the list, routes card ids
 * and some special ids to other systems, fires currency and guide events, and bumps the Seq
 * version counter. Query helpers read counts, map ids to config rows and test compose recipes
 * against bag counts. Item pairs a count with its config row, and PhalanxAttribute sums a
 * formation's own stats with per-slot card bonuses.
 */
using System.Collections.Generic;
using tortador;
using UnityEngine;
using zenrelin;
using System;


/// <summary>
/// Shared instance reached through Instance or CreateInstance. Change pushes are not handled until
/// Init has registered onBagChange with the network system.
/// </summary>
public class PackSys
{
	/// <summary>
	/// Replaced by LoadItem with the message's own list object and then edited in place by
	/// ResetItemList and ReduceItem; GetBagItemList returns this same reference, so holders of it
	/// see every later change.
	/// </summary>
	public List<BagItem> m_packItemList = new List<BagItem>();    // 类内部数据的引用
	/// <summary>
	/// Bag version: raised by each non-empty LoadItem and each applied push, read through Seq.
	/// </summary>
	private int m_seq = 0;
	
	
	/// <summary>
	/// Lazy cache filled by GetResItemList; ResetItemList clears it after every applied push so the
	/// next call rebuilds it from the updated bag.
	/// </summary>
	public List<ResItem> Resitemlist = new List<ResItem>(); //类内部数据的引用
	
	/// <summary>
	/// Static, so it is shared by every PackSys; while true, onBagChange queues a weapon window
	/// refresh after every push, whether the push was applied or deferred.
	/// </summary>
	public static bool DidNeedRefreshWeaponWindow = true;
	
	public bool _m_isNeedDelayRefresh = false;
	/// <summary>
	/// Setting this to either value replays every queued push through showBagChange but leaves the
	/// queue filled; showDelayBagChangeData is the path that replays and then clears it.
	/// </summary>
	public bool m_isNeedDelayRefresh
	{
		get{ return _m_isNeedDelayRefresh; }
		set 
		{
			_m_isNeedDelayRefresh = value;
			for (int i = 0; i < m_saveBagChangeDataList.Count; i++)
				showBagChange(m_saveBagChangeDataList[i]);
		}
	}
	/// <summary>
	/// Pushes received while the delay flag is on, kept in arrival order until they are replayed.
	/// </summary>
	private List<SCBagChangePush> m_saveBagChangeDataList = new List<SCBagChangePush>();
	private static PackSys _instance = null;
	public void Init()
	{
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH,onBagChange);
	}
	/// <summary>
	/// The first call creates the shared instance; every later call returns that same object.
	/// </summary>
	public static PackSys CreateInstance()
	{
		if (_instance == null)
		{
			_instance = new PackSys();
			return _instance;
		}
		return _instance;
	}
	public static PackSys Instance
	{
		get { return CreateInstance(); }
	}
	/// <summary>
	/// Returns the state a fresh instance has. The delay flag is cleared through its backing field
	/// so the setter does not replay the queue, and the queue is emptied afterwards.
	/// </summary>
	public void Reset()
	{
		m_packItemList.Clear();
		Resitemlist.Clear();
		_m_isNeedDelayRefresh = false;	
		m_saveBagChangeDataList.Clear();
		DidNeedRefreshWeaponWindow = true;
		m_seq = 0;
	}
	/// <summary>
	/// Static handler that LoadItem subscribes to the relationship update event; it fires the
	/// ObtainItem guide trigger with no arguments when the guide asks for it.
	/// </summary>
	private static void EventFunCallBackNum(EEventType eventId, object p1, object p2)
	{
		if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainItem))
			NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainItem, new string[0]);
	}
	//初始化背包
	public void LoadItem(SCBagDataRsp packMsg)
	{
		// An empty message leaves the previous bag and Seq untouched.
		if (packMsg.items.Count == 0)
			return;

		m_seq++;
		
		m_packItemList = packMsg.items;
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.EET_ON_RelationShipDataUpdate, EventFunCallBackNum);
	}
	
	/// <summary>
	/// Returns the cache when it already holds rows; otherwise builds it from the bag, skipping ids
	/// with no item config and items of type 6. Example: bag A (type 1), B (type 6), C (no config)
	/// gives [A]. A bag holding only skipped ids leaves the cache empty, so it is rebuilt on every
	/// call.
	/// </summary>
	public List<ResItem> GetResItemList()
	{
		if (Resitemlist == null  || Resitemlist.Count == 0)
			Resitemlist = new List<ResItem>();
		else
			return Resitemlist;
		for (int i = 0;  i < m_packItemList.Count; ++i)
		{
			ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>( m_packItemList[i].id);
			if (resItem != null && resItem.type != 6)    //技能不再列表中显示
			{
				Resitemlist.Add(resItem);
			}
		}
		return Resitemlist;
	}
	
	public int GetItemCount()
	{
		return m_packItemList.Count;
	}
	
	public List<tortador.BagItem> GetBagItemList()
	{
		return m_packItemList;
	}
	
	/// <summary>
	/// 根据id获取背包中的数据
	/// </summary>
	public BagItem GetItemByID(int Id)
	{
		foreach (BagItem item in m_packItemList)
		{
			if (item.id == Id)
			{
				return item;
			}
		}

		BagItem localItem = new BagItem();
		localItem.id = Id;
		localItem.num = 0;
		return localItem;
	}
	
	public int GetSPItemCountByID(int Id)
	{
		return GetItemByID(Id).num;
	}
	/// <summary>
	/// Count of the first entry with id 100000, or 0 when there is none.
	/// </summary>
	public int GetMoney()
	{
		foreach (tortador.BagItem item in m_packItemList)
		{
			if (item.id == 100000) 
				return item.num;
		}
		return 0;
	}
	/// <summary>
	/// Count of the first entry with id 100030, or 0 when there is none.
	/// </summary>
	public int GetDiamond()
	{
		foreach (tortador.BagItem item in m_packItemList)
		{
			if (item.id == 100030)
				return item.num;
		}
		return 0;
	}
	//碎钻
	public int GetsuiDiamond()
	{
		return GetSPItemCountByID(100020);
	}
	//扣除钻石
	public bool SubDiamond(int subNum)
	{
		foreach (tortador.BagItem item in m_packItemList)
		{
			if (item.id == 100030) 
			{
				if (item.num >= subNum)
				{
					item.num -= subNum;
					GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ChangeMoneyAnim, 2, null);				 
					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null, null);						 
					return true;			
				}
				else
					return false;
			}
		}
		
		return false;
	}
	
	//按类型查道具
	public List<ResItem> GetItemByType(int type)
	{
		List<ResItem> itemLs = new List<ResItem>();
		ResourceSys resSys =GameRoot.GetGameSystem<ResourceSys>();
		foreach (tortador.BagItem item in m_packItemList)
		{
            ResItem resItem = (ResItem)resSys.GetEntry<ResItemsList>(item.id);
			if (resItem != null && resItem.type == type)
			{
				itemLs.Add(resItem);
			}
		}

		return itemLs;
	}

	/// <summary>
	/// Buffer reused by GetItemLsByType: each call clears and refills it, so a list returned
	/// earlier changes under whoever still holds it.
	/// </summary>
	private List<Item> m_tempItemLs = new List<Item>();

	public List<Item> GetItemLsByType(int type)
	{
		m_tempItemLs.Clear();
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		for (int i = 0;  i < m_packItemList.Count; i++)
		{
            ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_packItemList[i].id);
			if (resItem != null && resItem.type == type)
			{
				m_tempItemLs.Add(new Item(m_packItemList[i].num, resItem));
			}
		}
		
		return m_tempItemLs;
	}

	/// <summary>
	/// Returns null.
	/// </summary>
	public BagItem AddItemById(int id , int num)
	{
		return null;
	}
	//使用道具
	public bool ReduceItem(int id,int num)
	{
		for (int i = 0;i < m_packItemList.Count;i++)
		{
			BagItem item = m_packItemList[i];
			if (item.id == id)
			{
				item.num -= num;
				if (item.num <= 0)
				{
					m_packItemList.RemoveAt(i);
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Returns null.
	/// </summary>
	public BagItem AddDiamond(int num)
	{
		return null;
	}


	//item 是否 能合成出来
	public bool CheckCanCombain(int itemID)
	{
		bool bRet = true;
        zenrelin.Compose com = (zenrelin.Compose)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(itemID);

		if (com == null)
			return false;
		for (int i = 0; i < com.cost.Count; i++)
		{
			BagItem pItem = PackSys.CreateInstance().GetItemByID(com.cost[i].id);
            if (com.cost[i].id != (int)ConstantsData.GetValue(EnumConstants.EC_CoinID) && com.cost[i].num > pItem.num)
			{
				bRet = false;
				break;
			}
		}
		return bRet;
	}

	/// <summary>
	/// How many times the target can be made: for each non-coin cost, (owned + how many of that
	/// material can itself be made) / amount needed, keeping the smallest. Example: need A x3, own
	/// 7 A, A has no recipe: (7+0)/3 = 2. Ids with no recipe return 0, which ends the recursion.
	/// </summary>
	public int CheckCanCombainNum(int itemID)
	{
		Compose com = (Compose)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(itemID);
        
        if (com == null)
            return 0;

        // Starts at the maximum so the first cost lowers it; a recipe whose costs are all coin
        // returns int.MaxValue.
        int nNum = int.MaxValue;
        
        for (int i = 0; i < com.cost.Count; i++)
        {
            BagItem pItem = PackSys.CreateInstance().GetItemByID(com.cost[i].id);

            if (com.cost[i].id != (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
            {
                int n = (pItem.num + CheckCanCombainNum(com.cost[i].id)) / com.cost[i].num;

                if (n < nNum)
                {
                    nNum = n;
                }
            }
        }

		return nNum;
	}



	/// <summary>
	/// Like CheckCanCombain, but a short material still passes when it can itself be made, checked
	/// recursively. Only short materials recurse, and the test is whether the material can be made
	/// at all, not how many times.
	/// </summary>
	public bool CheckCanCombain_Recurs(int itemID)
	{
		bool bRet = true;
		zenrelin.Compose com = (zenrelin.Compose)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(itemID);
		
		if (com == null)
			return false;
		for (int i = 0; i < com.cost.Count; i++)
		{
			BagItem pItem = PackSys.CreateInstance().GetItemByID(com.cost[i].id);
            if (com.cost[i].id != (int)ConstantsData.GetValue(EnumConstants.EC_CoinID) && com.cost[i].num > pItem.num && !CheckCanCombain_Recurs(com.cost[i].id))
			{
				bRet = false;
				break;
			}
		}
		return bRet;
	}	

	/// <summary>
	/// Replays queued pushes in arrival order, then clears the queue and turns the delay flag off
	/// through the backing field so the setter does not replay them a second time.
	/// </summary>
	public void showDelayBagChangeData()
	{
        if (m_saveBagChangeDataList.Count != 0)
        {
            for (int i = 0; i < m_saveBagChangeDataList.Count; ++i)
                showBagChange(m_saveBagChangeDataList[i]);
            m_saveBagChangeDataList.Clear();
        }
        _m_isNeedDelayRefresh = false;
	}

    /// <summary>
    /// ResetItemList runs before Seq is raised and before the events are queued, so listeners
    /// reading the bag see the new counts.
    /// </summary>
    private void showBagChange(SCBagChangePush saveBagChangeData)
    {
        SetEquipComposeState();
        //PackList
        ResetItemList(saveBagChangeData);
        m_seq++;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.BagChange, MessageFrom.TypeBag, null);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null, null);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshQianghuaTip, null, null);
    }

    private void SetEquipComposeState()
    {
    }

	//获取背包变化的版本
	public int Seq
	{
		get 
		{
			return m_seq;
		}
	}
	
	// 回调背包改变的信息
	private  void onBagChange(SCPackage msg)
	{
        OnPackItemChange(msg.body.bagChangePush);
        if (m_isNeedDelayRefresh == false)  
            showBagChange(msg.body.bagChangePush);
        else
            m_saveBagChangeDataList.Add(msg.body.bagChangePush);
        //必须先执行上面的代码才能走下面的
        if (DidNeedRefreshWeaponWindow == true)
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
        }
	}

    /// <summary>
    /// Pushes carry absolute counts, so each reported entry holds new count minus current count.
    /// Example: current 10, pushed 14 gives +4; an absent id pushed at 3 gives +3; a count of 8
    /// pushed at 0 gives -8.
    /// </summary>
    private void OnPackItemChange( SCBagChangePush data)
    {
       List<BagItem> callList = new List<BagItem>();
       BagItem tempItem = null;
       for (int i = 0; i < data.items.Count; i++)
       {
            tempItem = new BagItem();
            BagItem item = data.items[i];
            tempItem.id = item.id;
            Item itemInfo = GetItem(tempItem.id);
            tempItem.num = item.num - itemInfo.m_own;
            callList.Add(tempItem);
       }
       EventSys.Instance.AddEvent(EEventType.UI_Msg_PackItemChange, callList, null);
    }

    /// <summary>
    /// Acts only when the count really changed, then raises events chosen by id. A drop in 100030
    /// also marks activity data as needing a request, and 110000 writes the new value into the
    /// skill system's remaining points.
    /// </summary>
    private void CheckChangeMoney(int id, int prev_num, int next_num)
    {
        bool bChanged = false;
        if (prev_num != next_num)
        {
            bChanged = true;
        }
        if (bChanged == true)
        {
            if (id == 100000)
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ChangeMoneyAnim, 1, null);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ConstellationMoneyChange, null, null);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ConstellationCheckIfNeedRefreshTips, null, null);
            }
            else if (id == 100030)
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ChangeMoneyAnim, 2, null);
                if (prev_num > next_num)
                {
                    TaskSys.Instance.SetActivityNeedRequest(true);
                }
            }
            else if (id == 100120) //精炼值修改飘出文字
            {
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ConstellationCheckIfNeedRefreshTips, null, null);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ChangeRefiningStone, prev_num, next_num);
            }
            else if (id == 110000) //技能点数修改，飘出文字
            {
                if(PSkillSys.Instance != null )
                {
                    PSkillSys.Instance.m_remainSkillPoint = next_num;                
                }              
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OnSkillPointChange, next_num, null);
            }
            else if (id == 40060) //抽奖标记，触发免费抽卡
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_LotteryDiamondFree, null, null);
            }
        }
    }

	/// <summary>
	/// Applies one push. Ids with card state config go to CCardSys.AddCard and never enter the bag
	/// list. Other ids first raise their special side effects, then update the matching entry, or
	/// append the pushed entry when absent and non-zero. A pushed count of 0 removes the entry, and
	/// an absent id pushed at 0 is ignored. Gains are collected for EquipSys, which is told once at
	/// the end.
	/// </summary>
	private void ResetItemList(SCBagChangePush PackList) 
    {
        List<BagItem> reminLs = new List<BagItem>();
        for (int i = 0; i < PackList.items.Count; i++)
        {
            BagItem newItem = PackList.items[i];
            BagItem remBagItem = null;
            // Counts entries scanned before a match; the break skips j++, so j equals the list
            // count only when no entry matched.
            int j = 0;
            if (ResourceSys.Instance.GetEntry<ResCardStateList>(PackList.items[i].id) != null)
            {
                CCardSys.Instance.AddCard(PackList.items[i].id);                                
            } 
            else
            {
                if(PackList.items[i].id == 100010)
                {
                    // Adds the difference between the pushed value and the current one, which
                    // leaves the pushed value in place. Example: current 40, pushed 60 calls
                    // Add(20). The id still goes on to update the bag list below.
                    PhysicalPower.instance.Add(PackList.items[i].num - (int)PhysicalPower.instance.getPhysical());
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainWindow, null, null);
                }
                else if (PackList.items[i].id == 100030) //钻石添加
                {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_LotteryDiamondFree, null, null);
                }
                else if (PackList.items[i].id == 110000) //技能点数修改，飘出文字
                {
                    if(PSkillSys.Instance != null )
                    {
                        // Skill points are written here and, when the count changed, again in
                        // CheckChangeMoney.
                        PSkillSys.Instance.m_remainSkillPoint = PackList.items[i].num;                
                    }
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OnSkillPointChange, PackList.items[i].num, null);
                }
                
                else
                {
                    if(checkIsCardByID(PackList.items[i].id))
                    {
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_CardHunShiUpdate, null, null);
                    }
                }

                for (int k = 0; k < m_packItemList.Count; k++)
                {
                    if (m_packItemList[k].id == newItem.id)
                    {
                        // Equal counts fire nothing; only a rise triggers the guide, with [id,
                        // gain, "1", gain], and the remind list.
                        if (m_packItemList[k].num <= newItem.num )
						{
							if(m_packItemList[k].num < newItem.num)
							{
								if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainItem))
									NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainItem, new string[] {newItem.id.ToString(),(newItem.num - m_packItemList[k].num).ToString(),"1",(newItem.num - m_packItemList[k].num).ToString()});

                                if (EquipSys.CheckCanAddToRemindItems(newItem))
                                {
                                    BagItem remindItem = new BagItem();
                                    remindItem.id = newItem.id;
                                    remindItem.num = newItem.num - m_packItemList[k].num;
                                    reminLs.Add(remindItem);
                                }
							}
						}

                        int prev_num = m_packItemList[k].num;
                        m_packItemList[k].num = newItem.num;
                        CheckChangeMoney(newItem.id, prev_num, newItem.num);

                        if (newItem.id == (int)ConstantsData.GetValue(EnumConstants.EC_VIPPointsID))
                        {
                            CDebug.LogError(" vipPoint change oldNum = " + prev_num + " newNum = " + newItem.num);
							GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.VipPoints_Change, prev_num, newItem.num);
                        }

                        // A zero count marks the entry so it is removed after the scan has ended.
                        if (newItem.num == 0)
                        {
                            remBagItem = m_packItemList[k];
                            break;
                        }
                        break;
                    }
                    j++;
                }
                // No match was found and the pushed count is non-zero, so the pushed object itself
                // joins the bag.
                if (j == m_packItemList.Count && newItem.num != 0)
                {
                    m_packItemList.Add(newItem);
                    CheckChangeMoney(newItem.id, 0, newItem.num);
                    if (newItem.id == (int)ConstantsData.GetValue(EnumConstants.EC_VIPPointsID))
                    {
                        CDebug.LogError(" vipPoint change oldNum = 0 newNum = " + newItem.num);
						GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.VipPoints_Change, 0, newItem.num);
                    }

                    if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainItem))
                        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainItem, new string[] {newItem.id.ToString(),newItem.num.ToString(),"1",newItem.num.ToString()} );

                    // IsVipPriceBag returns a VIP id, or -1 when the id is not a VIP gift.
                    int vipPriceId = IsVipPriceBag(newItem.id);
                    if (vipPriceId >= 0)
                        VipSys.Instance.AddVipPriceBag(vipPriceId);

                    if (EquipSys.CheckCanAddToRemindItems(newItem))
                    {
                        reminLs.Add(newItem);
                    }
                }
                if (remBagItem != null)
                {
                    m_packItemList.Remove(remBagItem);
                }
            }
        }

        // Cleared so GetResItemList rebuilds from the updated bag.
        Resitemlist.Clear();    //清空物品  重新刷新

        if (reminLs.Count > 0)
        {
            EquipSys.Instance.OnGetNewItem(reminLs);
        }

    }

    /// <summary>
    /// True only for ids with item config of type 3, the same type GetItemPPbyID gives the 魂石
    /// frame.
    /// </summary>
    private bool checkIsCardByID(int id)
    {
        ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id) as ResItem;
        if (resItem == null)
        {
            return false;
        }

       return resItem.type == 3;
    }

	/// <summary>
	/// First element of GetItemPPbyID: the kind code, 0 when no table knows the id.
	/// </summary>
	public int GetItemTypeByID(int id)
	{
		return (int)GetItemPPbyID(id)[0];
	}

	/// <summary>
	/// Always returns five elements: kind code, config row, icon, frame sprite name, display name.
	/// Tables are tried in order avatar (3), card state (2), item (1), pet (4), magic weapon (5),
	/// so an id present in several takes the first. Unknown ids give [0, null, "", "", ""]. Frame
	/// names are a prefix plus the x of GetQualityByAdvLevel(quality).
	/// </summary>
	public List<System.Object> GetItemPPbyID(int id)
	{
		List<System.Object> ls = new List<object>();

		if (ResourceSys.Instance.GetEntry<ResAvatarList>(id) != null)
		{
            ResAvatar resAvar = ResourceSys.Instance.GetEntry<ResAvatarList>(id) as ResAvatar;
            ls.Add(3);
            ls.Add(resAvar);
            ls.Add(resAvar.icon);
            ls.Add("frame_common_level"+ TortaDorUITools.GetQualityByAdvLevel(resAvar.quality).x);
			ls.Add(resAvar.name);
		}
        else if (ResourceSys.Instance.GetEntry<ResCardStateList>(id) != null)
		{
            CardState cardSate = ResourceSys.Instance.GetEntry<ResCardStateList>(id) as CardState;
            ls.Add(2);
            ls.Add(cardSate);
            ls.Add(cardSate.icon);
            ls.Add("frame_common_level" + TortaDorUITools.GetQualityByAdvLevel(cardSate.quality).x);
            ls.Add(cardSate.name);
		}
        else if (ResourceSys.Instance.GetEntry<ResItemsList>(id) != null)
		{
            ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;

            ls.Add(1);
            ls.Add(resItem);            
			
            // Items show icon1 when it is set and fall back to icon otherwise.
            if(string.IsNullOrEmpty(resItem.icon1))
            {
                ls.Add(resItem.icon);
            }
            else
            {
                ls.Add(resItem.icon1);
            }
			
			if(resItem.type == 3)    //魂石
			{
				ls.Add("frame_common_hunshi"+TortaDorUITools.GetQualityByAdvLevel(resItem.quality).x);
			}
			else if(resItem.type == 5 || resItem.type == 16 || resItem.type == 10 || resItem.type == 17 || resItem.type == 22 || resItem.type == 26)  //符石碎片
			{           
				ls.Add("frame_common_suipian" + TortaDorUITools.GetQualityByAdvLevel(resItem.quality).x);
			}
			else
			{   
				ls.Add("frame_common_level"+TortaDorUITools.GetQualityByAdvLevel(resItem.quality).x);
			}
            ls.Add(resItem.name);
		}
		else if (ResourceSys.Instance.GetEntry<ResPetList>(id) != null)
		{
			 ResPet resPet =  ResourceSys.Instance.GetEntry<ResPetList>(id) as ResPet;

             ls.Add(4);
             ls.Add(resPet);
			 ls.Add(resPet.head);
				
			 ls.Add("frame_common_level"+TortaDorUITools.GetQualityByAdvLevel(resPet.quality).x);
             ls.Add(resPet.name);

		}
        else if (ResourceSys.Instance.GetEntry<ResMagicWeaponList>(id) != null)
        {
            ResMagicWeapon magicweapon =  ResourceSys.Instance.GetEntry<ResMagicWeaponList>(id) as ResMagicWeapon;

            ls.Add(5);
            ls.Add(magicweapon);
            ls.Add(magicweapon.icon);


            ls.Add("frame_common_level" + TortaDorUITools.GetQualityByAdvLevel(magicweapon.quality).x);
            ls.Add(magicweapon.name);
        }
		else
		{
			ls.Add(0);
			ls.Add(null);
			ls.Add("");
			ls.Add("");
			ls.Add("");
		}
		return ls;
	}

	/// <summary>
	/// The config row is null when the id has no item config; the count is 0 when the id is not in
	/// the bag.
	/// </summary>
	public Item GetItem(int ID){

        ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(ID) as ResItem;

		int num = GetItemByID(ID).num;
		Item item = new Item (num, resItem);
		return item;
    }
    /// <summary>
    /// Null when the id has no card state row.
    /// </summary>
    public CardState GetCardState(int ID)
    {
        CardState resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(ID) as CardState;
        
        return resItem;
    }
    public ResAvatar GetAvatar(int ID)
    {
        ResAvatar resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(ID) as ResAvatar;

        return resItem;
    }
	public AwardItem GetItemPackage(int id){
		AwardItem res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(id) as AwardItem;

		return res;
	}

	//根据不同宠物根骨 取不同道具需要的副本掉落
	public List<int> GetCopyLsByItem(ResItem item)
	{		
		List<int> copyLs = new List<int>();

		for(int i = 0; i < item.CopyId.Count; i++)
		{
			if(item.CopyId[i] != 0)
				copyLs.Add(item.CopyId[i]);
		}
		
		return copyLs;
	}

	/// <summary>
	/// Returns 0 for the FF price bag id before scanning. Otherwise returns the ID of the first VIP
	/// row, in table enumeration order, whose vipgift equals id; id 0 never matches, and no match
	/// gives -1.
	/// </summary>
	public int IsVipPriceBag(int id)
	{
		if (id == VipSys.Instance.FFPriceBagId)
			return 0;
        Dictionary<object, ProtoBuf.IExtensible> vipTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResVIPList>();
		foreach(KeyValuePair<object, ProtoBuf.IExtensible> element in vipTable)
		{
            zenrelin.VIP vipdata = (zenrelin.VIP)element.Value;
			if (id != 0 && id == vipdata.vipgift)
			{
				return vipdata.ID;
			}
		}

		return -1;
	}

    /// <summary>
    /// True when any recipe that uses itemID as a material has every cost covered by bag counts.
    /// Cost ids 0 and 100000 are skipped, unlike CheckCanCombain, which skips the configured coin
    /// id.
    /// </summary>
    public bool CheckCanCompose(int itemID)
    {
        List<Compose> ComposeLs = CombainWindow.GetComposeLsByMatID(itemID);
        if (ComposeLs != null)
        {      
            for (int i = 0; i < ComposeLs.Count; i++)
            {
                bool bCan = true;
                for (int j = 0; j < ComposeLs[i].cost.Count && bCan != false; j++)
                {
                    if (ComposeLs[i].cost[j].id != 0 && ComposeLs[i].cost[j].id != 100000 && GetItemByID(ComposeLs[i].cost[j].id).num < ComposeLs[i].cost[j].num)
                    {
                        bCan = false;
                    }
                }
                if (bCan)
                    return true;
            }
            
        }
        return false;
    }

	/// <summary>
	/// Tests every pet equipment entry in the bag through CheckCanCompose and stops at the first
	/// one that can be composed.
	/// </summary>
	public bool CheckHasPetEquipCanCompose()
	{
		List<Item> pItemList = GetItemLsByType((int)ItemType.ITE_PET_EQUIP);//宠物装备
		for(int i = 0; i < pItemList.Count; i++)
		{
			if(CheckCanCompose(pItemList[i].m_resItem.ID))
				return true;
		}

		return false;
	}
}

public class Item
{
	public ResItem m_resItem;
	public int m_own;

	public Item(int own, ResItem resItem)
	{
		m_own = own;
		m_resItem = resItem;
	}
}

/// <summary>
/// Each stat is held in an EvalueInit, and the properties read and write its m_value.
/// </summary>
public class PhalanxAttribute
{
    private EvalueInit _m_hp = new EvalueInit(0);
    private EvalueInit _m_attack = new EvalueInit(0);
    private EvalueInit _m_defense = new EvalueInit(0);
    private EvalueInit _m_magicDefense = new EvalueInit(0);
    private EvalueInit _m_crit = new EvalueInit(0);
    private EvalueInit _m_hit = new EvalueInit(0);
    private EvalueInit _m_dodge = new EvalueInit(0);

    public int hp 
    {
        get { return _m_hp.m_value; }
        set { _m_hp.m_value = value; }
    }

    public int attack
    {
        get { return _m_attack.m_value; }
        set { _m_attack.m_value = value; }
    }

    public int defense
    {
        get { return _m_defense.m_value; }
        set { _m_defense.m_value = value; }
    }

    public int magicDefense
    {
        get { return _m_magicDefense.m_value; }
        set { _m_magicDefense.m_value = value; }
    }

    public int crit
    {
        get { return _m_crit.m_value; }
        set { _m_crit.m_value = value; }
    }

    public int hit
    {
        get { return _m_hit.m_value; }
        set { _m_hit.m_value = value; }
    }

    public int dodge
    {
        get { return _m_dodge.m_value; }
        set { _m_dodge.m_value = value; }
    }

	/// <summary>
	/// Uses the current phalanx level as the id when PhalanxSys reports eligibility, otherwise 0.
	/// </summary>
	public PhalanxAttribute ()
	{
        int curPhalanxId = 0;

        if (PhalanxSys.Instance.IsEligible())
        {
            curPhalanxId = PhalanxSys.Instance.GetCurPhalanxLevel();
        }

		RefreshAttr(curPhalanxId);
	}

    public PhalanxAttribute(int phalanxID)
    {
        RefreshAttr(phalanxID);
    }

	/// <summary>
	/// Zeroes every stat, copies the base values from config when there is a row, then adds card
	/// bonuses. Slot data always comes from PhalanxSys's current formation, whatever phalanxID was
	/// passed.
	/// </summary>
	public void RefreshAttr(int phalanxID)
	{
        hp = 0;
        attack = 0;
        defense = 0;
        magicDefense = 0;
        crit = 0;
        hit = 0;
        dodge = 0;

		//计算阵法本身加成
		ResPhalanx resPhalanx = PhalanxSys.GetPhalanxConfig(phalanxID);
        if (resPhalanx != null)
        {
            // The config array order differs from the property order: index 0 is attack, 1 is hp,
            // then defense, magic defense, crit, hit and dodge.
            hp = resPhalanx.attr[1];
            attack = resPhalanx.attr[0];
            defense = resPhalanx.attr[2];
            magicDefense = resPhalanx.attr[3];
            crit = resPhalanx.attr[4];
            hit = resPhalanx.attr[5];
            dodge = resPhalanx.attr[6];
        }


		//计算卡牌加成
		int posCount = PhalanxSys.Instance.GetCurPhalanxPosCount();
		for(int i = 0; i < posCount; i ++)
		{
			// Slot numbers start at 1.
			phalanxSpace posInfo = PhalanxSys.Instance.GetPhalanxPos(i + 1);
			if(posInfo == null)
			{
				CDebug.LogError("no phalanx pos data " + i);
				continue;
			}

			if(posInfo.card == null || posInfo.card.id == 0)
				continue;

			CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(posInfo.card.id);

			if(card == null) {
				CDebug.LogError("no this card "+posInfo.card.id);
				continue;
			}

			ResPhalanxSpace resPhalanxPos = PhalanxSys.GetPhalanxPosConfig(posInfo.level);

			if (resPhalanxPos != null)
			{
                // Addition is in thousandths and each stat is truncated on its own. Example:
                // addition 150 and card attack 2000 add (int)(2000 * 0.15) = 300.
                hp += (int)(card.m_maxHP.m_totalValue * (resPhalanxPos.addition * 0.001f));
                attack += (int)(card.m_attack.m_totalValue * (resPhalanxPos.addition * 0.001f));
                defense += (int)(card.m_defense.m_totalValue * (resPhalanxPos.addition * 0.001f));
                magicDefense += (int)(card.m_magicDefense.m_totalValue * (resPhalanxPos.addition * 0.001f));
                crit += (int)(card.m_crit.m_totalValue * (resPhalanxPos.addition * 0.001f));
                hit += (int)(card.m_hit.m_totalValue * (resPhalanxPos.addition * 0.001f));
                dodge += (int)(card.m_dodge.m_totalValue * (resPhalanxPos.addition * 0.001f));
			
			}
		}
	}
}
