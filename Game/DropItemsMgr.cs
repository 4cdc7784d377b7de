/*
 * Spawns the pickups that appear when monsters die and keeps a running per-item tally of what has
 * dropped in the current level. computerMonsterNumOfCurMap counts the map's monsters by quality
 * tier and precomputes the per-tier shares that ActivityDrop and ActivityBeautyDrop hand out kill
 * by kill. CheckDrop chooses a drop path by game type: one of those activity paths, or a roll of
 * the monster's rate-drop table (RateDrop, MutexDrop, DoRateDrop) plus any value-drop share queued
 * by InitValueDrop. Each result is tallied in m_dropList and spawned through AddDropItemObj. While
 * main_switch is on, Update advances the spawned DropItems each frame and removes finished ones.
 * The tier counts must be set before kills or value drops are processed, because the per-kill
 * shares divide by them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
using tools.MapData;

public class DropItemsMgr : ISystem
{
    /// <summary>
    /// Running total of dropped items keyed by item id; each drop path adds its amount here, and
    /// getCurrentDropList returns this same dictionary object.
    /// </summary>
    public Dictionary<int,RateDropItem> m_dropList = new Dictionary<int,RateDropItem>();
    public List<int> m_monterIdList = new List<int>();
    /// <summary>
    /// Static, so the spawned DropItems it holds are shared by every instance of this class;
    /// AddDropItemObj fills it and Update drains it.
    /// </summary>
    static List<DropItem> m_dropItemList = new List<DropItem>();

    /// <summary>
    /// Gates Update: SwitchOff clears it, and ClearData sets it again, so spawned items stay frozen
    /// until the next ClearData or Reset.
    /// </summary>
    private bool       main_switch;

    //怪物掉落物容器
    private GameObject m_dropItemRoot;

    //随机数生成器
    private EZRandom   m_random;

    private int m_customNum;//关卡内小怪数
    private int m_advanceNum;//关卡内精英怪数
    private int m_bossNum;//关卡内boss怪数
    private float m_ratioSum;//占比数和

    private List<int> m_CustomDropList = new List<int>();//关卡内普通怪掉落道具列表
    private List<int> m_AdvanceDropList = new List<int>();//关卡内精英怪掉落道具列表
    private List<int> m_BossDropList = new List<int>();//关卡内boss怪掉落道具列表
    private List<int> m_TotalDropIDList = new List<int>();//关卡内的怪物总产出

    /// <summary>
    /// Weighted monster count, each tier's count times its ratio constant; ActivityDrop divides by
    /// it to turn a tier ratio into a per-kill share.
    /// </summary>
    private float m_monsterNum;//关卡内怪物数/权重
    private int m_bossDropNum;//boss独占的产出个数

    private int m_BeautyCustomDropTotalNum;//关卡内普通怪总产出数
    private int m_BeautyAdvanceDropTotalNum;//关卡内精英怪总产出数
    private int m_BeautyBossDropTotalNum;//关卡内boss怪总产出数

    /// <summary>
    /// Number of tiers present on the map (0 to 3); used as the divisor when splitting the activity
    /// item list between tiers.
    /// </summary>
    private int m_BeautyRatioNum;//关卡内怪物类型数

    /// <summary>
    /// Kills seen so far per tier in ActivityBeautyDrop, compared with the tier totals to recognise
    /// the tier's last kill.
    /// </summary>
    private int m_sortCustomNum = 0;
    private int m_sortAdvanceNum = 0;
    private int m_sortBossNum = 0;

    /// <summary>
    /// How many entries of each tier's slice have been handed out; kept as float so it can be
    /// compared with the fractional per-kill quota plus 0.9.
    /// </summary>
    private float m_hasDropNum_c = 0f;
    private float m_hasDropNum_a = 0f;
    private float m_hasDropNum_b = 0f;

    /// <summary>
    /// Scratch list reused by Update so finished items are removed only after the iteration over
    /// m_dropItemList ends.
    /// </summary>
    private List<DropItem> needRemoveKeyList = new List<DropItem>();

    /// <summary>
    /// Uses exactly the first three values of the list; a list with fewer than three throws from
    /// the indexer, and any values past the third are ignored.
    /// </summary>
    public void setRandomSeed(List<int> randomSeed)
    {
        RandomSeed tempSeed = new RandomSeed();
        tempSeed.seed.Add(randomSeed[0]);
        tempSeed.seed.Add(randomSeed[1]);
        tempSeed.seed.Add(randomSeed[2]);
        m_random   = new EZRandom(tempSeed);
    }

    /// <summary>
    /// Reuses a scene object named DropItems if one exists, otherwise creates it under this
    /// system's transform; DropItem.InitColor runs only when the root has to be created.
    /// </summary>
    public override void Init()
    {
        m_dropItemRoot = GameObject.Find("DropItems");
        if (m_dropItemRoot == null)
        {
            m_dropItemRoot = new GameObject();
            m_dropItemRoot.name = "DropItems";
            m_dropItemRoot.transform.parent = transform;
            DropItem.InitColor();
        }

        // Every run starts from the same fixed seed, so table rolls repeat until setRandomSeed
        // replaces the generator.
        RandomSeed seed = new RandomSeed();
        seed.seed.Add(10);
        seed.seed.Add(10);
        seed.seed.Add(10);
        m_random   = new EZRandom(seed);
    }

    /// <summary>
    /// Clears the tally, spawned items, value-drop queues and kill counters, and re-enables Update
    /// through ClearData; tier counts are left until computerMonsterNumOfCurMap runs again.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        ClearData();
        ClearValueDrop();
    }

	
	/// <summary>
	/// Must run before kills are handled, because ActivityDrop, ActivityBeautyDrop and
	/// ProcessValueDrop divide by or loop over the counts it sets; every counter, slice and cursor
	/// is reset first, so it can be called once per level.
	/// </summary>
	public void computerMonsterNumOfCurMap()
	{
        ResourceSys ResSys = GameRoot.GetGameSystem<ResourceSys>();
		m_customNum = 0;
		m_advanceNum = 0;
		m_bossNum = 0;

		m_ratioSum = 0;

        m_BeautyRatioNum = 0;

        m_BeautyCustomDropTotalNum = 0;
        m_BeautyAdvanceDropTotalNum = 0;
        m_BeautyBossDropTotalNum = 0;
		
		m_sortCustomNum = 0;
		m_sortAdvanceNum = 0;
		m_sortBossNum = 0;

		m_CustomDropList.Clear();
		m_AdvanceDropList.Clear();
		m_BossDropList.Clear();

        m_TotalDropIDList.Clear();

        m_hasDropNum_c = 0;
        m_hasDropNum_a = 0;
        m_hasDropNum_b = 0;

        // Only map points whose m_pointType is 1 are classified: quality up to 2 counts as common,
        // 3 and 4 as elite, exactly 5 as boss, and any other quality is not counted at all.
        ReqMap curMap = LoadingState.m_reqmap;

        for (int i = 0; i < curMap.m_mapItemList.Count; i++ )
        {
            ReqMapItem item = curMap.m_mapItemList[i];
            if (item.m_pointType == 1)//如果为怪物
            {
                ResMonster info = (ResMonster)ResSys.GetEntry<ResMonsterList>(item.m_id);
                if (info.quality <= 2)//如果为小怪
                {
                    m_customNum ++;//普通怪数目加1
                }
                else if(info.quality <= 4)
                {
                    m_advanceNum ++ ;
                }
                else if (info.quality == 5)
                {
                    m_bossNum ++ ;
                }
               
            }
        }

        // Each tier that has at least one monster adds its ratio constant to m_ratioSum and one to
        // m_BeautyRatioNum; absent tiers add nothing.
        if (m_customNum != 0)
        {
            m_ratioSum += ConstantsData.GetValue(EnumConstants.EC_ActivityGoldCustomRatio);
            m_BeautyRatioNum ++;
        }

        if (m_advanceNum != 0)
        {
            m_ratioSum += ConstantsData.GetValue(EnumConstants.EC_ActivityGoldAdvanceRatio);
            m_BeautyRatioNum++;
        }

        if (m_bossNum != 0)
        {
            m_ratioSum += ConstantsData.GetValue(EnumConstants.EC_ActivityGoldBossRatio);
            m_BeautyRatioNum++;
        }

        // Example with hypothetical ratios 1, 5 and 10 and 8 common, 2 elite and 1 boss monsters:
        // 8 + 10 + 10 = 28.
        m_monsterNum = ConstantsData.GetValue(EnumConstants.EC_ActivityGoldCustomRatio) * m_customNum + ConstantsData.GetValue(EnumConstants.EC_ActivityGoldAdvanceRatio) * m_advanceNum + ConstantsData.GetValue(EnumConstants.EC_ActivityGoldBossRatio) * m_bossNum;

        #region 美女成长计划物品掉落
        // Only these game or fight types build the per-tier item slices that ActivityBeautyDrop
        // later consumes; for the others the slices stay empty.
        if(GameState.GetGameType() == GameType.TYPE_BeautyGirl1 ||
            GameState.GetGameType() == GameType.TYPE_BeautyGirl2 ||
            CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Equip)
        {
            CMoneyActivitySys.CMoneyActivityItem activityInfo = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();

            int tempTotalNum = 0;

            // Expands the activity list into one id per unit, in list order, so an entry with num
            // 3 contributes three consecutive copies of its id.
            foreach (var item in activityInfo.m_dropList)
            {
                tempTotalNum += item.num;

                for (int i = 0; i < item.num; i++)
                {
                    m_TotalDropIDList.Add(item.id);
                    

                }
            }

            // These divisions are reached only when at least one tier is present, so
            // m_BeautyRatioNum is at least 1 here. Common and elite get an equal truncated share
            // and the boss takes the rest, absorbing the remainder: 10 units with all three tiers
            // give 3, 3 and 4.
            if (m_customNum != 0)
            {
                m_BeautyCustomDropTotalNum = tempTotalNum / m_BeautyRatioNum;
            }

            if (m_advanceNum != 0)
            {
                m_BeautyAdvanceDropTotalNum = tempTotalNum / m_BeautyRatioNum;
            }

            if (m_bossNum != 0)
            {
                m_BeautyBossDropTotalNum = tempTotalNum - m_BeautyCustomDropTotalNum - m_BeautyAdvanceDropTotalNum;
            }


            // The three lists are consecutive slices of the expanded list, so the first ids go to
            // common monsters, the next to elites and all remaining ids to the boss slice.
            for (int i = 0; i < m_BeautyCustomDropTotalNum; i++)
            {
                m_CustomDropList.Add(m_TotalDropIDList[i]);
            }

            for (int i = m_BeautyCustomDropTotalNum ; i < m_BeautyCustomDropTotalNum + m_BeautyAdvanceDropTotalNum; i++)
            {
                m_AdvanceDropList.Add(m_TotalDropIDList[i]);
            }

            for (int i = m_BeautyCustomDropTotalNum + m_BeautyAdvanceDropTotalNum; i < m_TotalDropIDList.Count; i++)
            {
                m_BossDropList.Add(m_TotalDropIDList[i]);
            }



            // The expanded list is only a staging buffer and is emptied once it has been sliced.
            m_TotalDropIDList.Clear();
        }
        #endregion
	}

    /// <summary>
    /// Fetches entry 0 of the rate-drop table and discards the result; its only effect is whatever
    /// that lookup does inside ResourceSys.
    /// </summary>
    public void InitFightAsset()
    {
        ResourceSys xls_mgr = GameRoot.GetGameSystem<ResourceSys>();
        xls_mgr.GetEntry<ResRateDropList>(0);
    }

    /// <summary>
    /// Empties the tally, the monster id list and the static list of spawned items, then turns
    /// main_switch back on.
    /// </summary>
    public void ClearData()
    {
        m_dropList.Clear();
        m_monterIdList.Clear();
		m_dropItemList.Clear();
        if(!main_switch)
        {
            main_switch = true;
        }
    }
	
    /// <summary>
    /// Stops Update from advancing spawned items; they stay frozen until ClearData or Reset sets
    /// the switch again.
    /// </summary>
    public void SwitchOff()
    {
        main_switch = false;
    }

    //投放产出通用问题
    public List<RateDropItem> ActivityDrop(ResMonster monster, CMoneyActivitySys.CMoneyActivityItem activityInfo)
    {
        // Returns at most one entry per kill: the kill's share of activityInfo.m_dropNum is its
        // tier ratio over m_monsterNum, truncated to int. A tier with no monsters logs an error
        // and a quality outside the three tiers gives a share of 0; both return an empty list.
        List<RateDropItem> temp_drop_list = new List<RateDropItem>();

        int temp_num = 0;

        if (monster.quality <= 2)
		{
			if (m_customNum == 0)
			{
				CDebug.LogError("没有品质" + monster.quality +"怪物掉落");
				return temp_drop_list;
			}

            // Example: m_dropNum 100, common ratio 1 and m_monsterNum 28 give (int)3.57 = 3 per
            // common kill.
            temp_num = (int)( activityInfo.m_dropNum * ConstantsData.GetValue(EnumConstants.EC_ActivityGoldCustomRatio) / m_monsterNum );
        }
        else if (monster.quality <= 4)
        {
			if (m_advanceNum == 0)
			{
				CDebug.LogError("没有品质" + monster.quality +"怪物掉落");
				return temp_drop_list;
			}

			temp_num = (int)( activityInfo.m_dropNum * ConstantsData.GetValue(EnumConstants.EC_ActivityGoldAdvanceRatio) / m_monsterNum );
        }
        else if (monster.quality == 5)
        {
			if (m_bossNum == 0)
			{
				CDebug.LogError("没有品质" + monster.quality +"怪物掉落");
				return temp_drop_list;
			}


			// The boss share is what remains after every common and elite share is subtracted,
			// split evenly over the bosses, so truncation losses from the other tiers land on
			// bosses. With m_dropNum 100, ratios 1/5/10 and counts 8/2/1: common 3 × 8 = 24, elite
			// 17 × 2 = 34, boss 100 − 24 − 34 = 42.
			int tempCustomNum = (int)(activityInfo.m_dropNum * ConstantsData.GetValue(EnumConstants.EC_ActivityGoldCustomRatio) / m_monsterNum) * m_customNum ;
			int tempAdnvanceNum = (int)(activityInfo.m_dropNum * ConstantsData.GetValue(EnumConstants.EC_ActivityGoldAdvanceRatio) / m_monsterNum) * m_advanceNum;

			temp_num = (activityInfo.m_dropNum - tempCustomNum - tempAdnvanceNum) / m_bossNum;
         }

        // A zero share yields an empty list; otherwise the single entry's id is chosen by game
        // type.
        if (temp_num != 0)
        {
            if (GameState.GetGameType() == GameType.TYPE_ActivityGold)
            {
                temp_drop_list.Add(NewShowitem(100000,temp_num));
            }
            else if (GameState.GetGameType() == GameType.TYPE_ActivityExp)
            {
                temp_drop_list.Add(NewShowitem(100040,temp_num));
            }
            else
            {
                temp_drop_list.Add(NewShowitem(100180,temp_num));
            }
        }

        return temp_drop_list;
    }

    //投放产出美女计划专用
    public List<RateDropItem> ActivityBeautyDrop(ResMonster monster, CMoneyActivitySys.CMoneyActivityItem activityInfo)
    {
        // Spreads each tier's prepared slice across that tier's kills, one entry per qualifying
        // kill in slice order, and gives the tier's last kill everything still undropped, so the
        // whole slice is paid out by the time every monster of the tier has died.
        List<RateDropItem> temp_drop_list = new List<RateDropItem>();

        int temp_num = 0;

        if(monster.quality <= 2)
        {
			if(m_customNum == 0)
			{
                CDebug.LogError("没有品质" + monster.quality +"怪物掉落");
				return temp_drop_list;
			}
			m_sortCustomNum ++;

            if (m_CustomDropList.Count > 0)
            {
                if (m_sortCustomNum != m_customNum)
                {
                    // A common kill drops one entry once its proportional quota reaches the
                    // handed-out count plus 0.9. With 4 entries over 10 monsters, the quotas reach
                    // 1.2, 2.0 and 3.2 at kills 3, 5 and 8, and kill 10 takes the last remaining
                    // entry.
                    if (m_sortCustomNum * m_CustomDropList.Count * 1.0f / m_customNum >= m_hasDropNum_c + 0.9f)
                    {
                        temp_num = 1;
                    }
                }
                else
                {
                    // On the tier's last kill, the count still undropped is paid out in one go,
                    // starting at the current cursor.
                    temp_num = m_CustomDropList.Count - (int)m_hasDropNum_c;
                }

                if (temp_num != 0)
                {
                    // The break keeps the cursor inside the slice if the count would run past its
                    // end.
                    for (int i = (int)m_hasDropNum_c; i < temp_num + (int)m_hasDropNum_c; i++)
                    {
                        if (i >= m_CustomDropList.Count)
                        {
                            break;
                        }
                        temp_drop_list.Add(NewShowitem(m_CustomDropList[i], 1));
                    }
                    m_hasDropNum_c++;
                }
            }
        }
        else if(monster.quality <= 4)
        {
			if (m_advanceNum == 0)
			{
				CDebug.LogError("没有品质" + monster.quality +"怪物掉落");
				return temp_drop_list;
			}
			m_sortAdvanceNum ++;

            if (m_AdvanceDropList.Count > 0)
            {
                if (m_sortAdvanceNum != m_advanceNum)
                {

                    // Here the quota uses integer division and a strict comparison, so it only
                    // steps in whole units; with 4 entries over 10 elites, drops still land on
                    // kills 3, 5, 8 and 10.
                    if (m_sortAdvanceNum * m_AdvanceDropList.Count / m_advanceNum > m_hasDropNum_a + 0.9)
                    {
                        temp_num = 1;
                    }
                }
                else
                {
                    temp_num = m_AdvanceDropList.Count - (int)m_hasDropNum_a;
                }

                if (temp_num != 0)
                {
                    for (int i = (int)m_hasDropNum_a; i < temp_num + (int)m_hasDropNum_a; i++)
                    {
                        if (i >= m_AdvanceDropList.Count)
                        {
                            break;
                        }
                        temp_drop_list.Add(NewShowitem(m_AdvanceDropList[i], 1));
                    }
                    m_hasDropNum_a += temp_num;
                }
            }
        }
        else if(monster.quality == 5)
        {
			if (m_bossNum == 0)
			{
				CDebug.LogError("没有品质" + monster.quality +"怪物掉落");
				return temp_drop_list;
			}
			m_sortBossNum ++;
            if (m_BossDropList.Count > 0)
            {
                if (m_sortBossNum != m_bossNum)
                {
                    // The boss tier uses the same integer quota and cursor scheme as the elite
                    // branch, over m_BossDropList.
                    if (m_sortBossNum * m_BossDropList.Count / m_bossNum > m_hasDropNum_b + 0.9)
                    {
                        temp_num = 1;
                    }
                }
                else
                {
                    temp_num = m_BossDropList.Count - (int)m_hasDropNum_b;
                }

                if (temp_num != 0)
                {
                    for (int i = (int)m_hasDropNum_b; i < temp_num + (int)m_hasDropNum_b; i++)
                    {
                        if (i >= m_BossDropList.Count)
                        {
                            break;
                        }
                        temp_drop_list.Add(NewShowitem(m_BossDropList[i], 1));
                    }
                    m_hasDropNum_b += temp_num;
                }
            }
        }

        return temp_drop_list;
    }

    /// <summary>
    /// Spawns the reward for the given pass. Each amount is multiplied by m_rewardsTimes and by a
    /// multiple read from the ActivityData Lua system, added to the m_dropList tally, and spawned
    /// at pos.
    /// </summary>
    public void CheckTeamFuBenDrop(int pass, Vector3 pos)
    {
        // 参考活动获得的倍数
        float tStartTime = GameRoot.m_gameTime;
        float tBetween = 0.1f;

        List<RateDropItem> temp_drop_list = new List<RateDropItem>();

        List<zenrelin.Item> rewardList = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurLevelPassReward(pass);

        LuaSystemRoot activityData = GameRoot.Instance.GetLuaSystem("ActivityData");

        // 获取活动中队伍副本奖励物品的倍数
        int ratio = (int)activityData.GetLuaDoubleData("GetMultipleByType", new object[1] { 9 });

        for (int i = 0; i < rewardList.Count; ++i)
        {
            temp_drop_list.Add(NewShowitem(rewardList[i].id, rewardList[i].num * CTeamFuBenSys.Instance.m_rewardsTimes * ratio));
        }

        // index_i counts spawned objects, not list entries, so every piece, including each split
        // piece, gets its own 0.1 s later start time.
        int index = 0;
        int index_i = 0;

        for (; index < temp_drop_list.Count; index++)
        {
            if (m_dropList.ContainsKey(temp_drop_list[index].id))
            {
                m_dropList[temp_drop_list[index].id].num += temp_drop_list[index].num;
            }
            else
            {
                m_dropList.Add(temp_drop_list[index].id, NewShowitem(temp_drop_list[index].id, temp_drop_list[index].num));
            }

            if (temp_drop_list[index].num > 0)
            {
                // Id 100000 is split into three pieces: the first two are each about a third of
                // the amount with ShowGoldFloat's ±5% wobble, and the last takes whatever remains,
                // so the pieces sum exactly to num; 90 might split as 31, 29 and 30.
                if (temp_drop_list[index].id == 100000)
                {
                    int temp = 0;
                    int temp_float = 0;

                    int monterNumOfMap = 3;

                    for (int j = 0; j < monterNumOfMap; j++)
                    {
                        if (j < monterNumOfMap - 1)
                        {
                            temp_float = ShowGoldFloat((temp_drop_list[index].num * 1.0f) / monterNumOfMap);
                        }
                        else
                        {
                            temp_float = temp_drop_list[index].num - temp;
                        }
                        temp += temp_float;


                        AddDropItemObj(NewShowitem(temp_drop_list[index].id, temp_float), pos, tStartTime + tBetween * index_i);
						index_i ++ ;
                    }
                }
                else
                {
                    AddDropItemObj(temp_drop_list[index], pos, tStartTime + tBetween * index_i);
					index_i ++ ;
                }
                
            }
        }


    }

    /// <summary>
    /// The game type chooses the path. Gold or exp activity and BeautyGirl2 use ActivityDrop;
    /// BeautyGirl1 or the equip activity fight use ActivityBeautyDrop; Snatch drops nothing. All
    /// other types roll the monster's rate-drop table and then add any queued value drop. The first
    /// three paths return early, so they never touch the value-drop counters.
    /// </summary>
    public void CheckDrop(int monster_id,int monster_level, Vector3 pos)
    {
        ResourceSys xls_mgr = GameRoot.GetGameSystem<ResourceSys>();

        ResMonster monster = (ResMonster)xls_mgr.GetEntry<ResMonsterList>(monster_id);
        List<RateDropItem> drop_list = new List<RateDropItem>();
         
        // An id missing from the monster table is logged and produces no drop.
        if (monster == null)
        {
            CDebug.LogError("[DROP MGR] check id monster_id in monster.xls");
            return;
        }

        float tStartTime = GameRoot.m_gameTime;
        float tBetween = 0.1f;
        #region 修改活动掉落

        if (GameState.GetGameType() == GameType.TYPE_ActivityGold ||
            GameState.GetGameType() == GameType.TYPE_ActivityExp ||
            GameState.GetGameType() == GameType.TYPE_BeautyGirl2)
        {
            CMoneyActivitySys.CMoneyActivityItem activityInfo = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();

            drop_list = ActivityDrop(monster, activityInfo);

			int index_i = 0;
			int index = 0;

            for (; index < drop_list.Count; index++)
            {
                if (m_dropList.ContainsKey(drop_list[index].id))
                {
                    m_dropList[drop_list[index].id].num += drop_list[index].num;
                }
                else
                {
                    m_dropList.Add(drop_list[index].id, NewShowitem(drop_list[index].id, drop_list[index].num));
                }

                if (drop_list[index].num > 0)
                {
                    // The piece count for id 100000 comes from a per-tier constant; a constant of
                    // 0 spawns no pieces, although the amount is still tallied.
                    if (drop_list[index].id == 100000)
                    {
                        int temp = 0;
                        int temp_float = 0;

                        int monterNumOfMap = 1;

						//定制的金币掉落数

						if(monster.quality <= 2)
						{
                            monterNumOfMap = (int)ConstantsData.GetValue(EnumConstants.EC_ActivityGoldMonsterCustomDropNum);
						}
						else if(monster.quality <= 4)
						{
                            monterNumOfMap = (int)ConstantsData.GetValue(EnumConstants.EC_ActivityGoldMonsterAdvanceDropNum);
						}
						else
						{
                            monterNumOfMap = (int)ConstantsData.GetValue(EnumConstants.EC_ActivityGoldMonsterSuraDropNum);
						}

                        // Monster 14001 overrides the piece count to six and quadruples the amount
                        // of that list entry before it is split.
                        if (monster.ID == 14001)
                        {
                            monterNumOfMap = 6;
                            drop_list[index].num *= 4;
                        }

                        for (int j = 0; j < monterNumOfMap; j++)
                        {
                            if (j < monterNumOfMap - 1)
                            {
                                temp_float = ShowGoldFloat((drop_list[index].num * 1.0f) / monterNumOfMap);
                            }
                            else
                            {
                                temp_float = drop_list[index].num - temp;
                            }
                            
                            temp += temp_float;


                            AddDropItemObj(NewShowitem(drop_list[index].id, temp_float), pos, tStartTime + tBetween * index_i);
							index_i ++ ;
                        }
                    }
					else if(drop_list[index].id == 100040)
					{
						AddDropItemObj(drop_list[index], pos, tStartTime + tBetween * index_i);
						index_i ++ ;
					}
                    else
                    {
                        AddDropItemObj(drop_list[index], pos, tStartTime + tBetween * index_i);
						index_i ++ ;
                    }

                }
            }

            return;
        }

        #endregion

        #region 美女成长掉落
        if (GameState.GetGameType() == GameType.TYPE_BeautyGirl1 || 
            CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Equip)
        {
            CMoneyActivitySys.CMoneyActivityItem activityInfo = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();

            drop_list = ActivityBeautyDrop(monster, activityInfo);

            int index_i = 0;
            int index = 0;

            for (; index < drop_list.Count; index++)
            {
                if (m_dropList.ContainsKey(drop_list[index].id))
                {
                    m_dropList[drop_list[index].id].num += drop_list[index].num;
                }
                else
                {
                    m_dropList.Add(drop_list[index].id, NewShowitem(drop_list[index].id, drop_list[index].num));
                }

                if (drop_list[index].num > 0)
                {
                    if (drop_list[index].id == 100000)
                    {
                        int temp = 0;
                        int temp_float = 0;

                        int monterNumOfMap = 3;

                        for (int j = 0; j < monterNumOfMap; j++)
                        {
                            if (j < monterNumOfMap - 1)
                            {
                                temp_float = ShowGoldFloat((drop_list[index].num * 1.0f) / monterNumOfMap);
                            }
                            else
                            {
                                temp_float = drop_list[index].num - temp;
                            }
                            temp += temp_float;


                            AddDropItemObj(NewShowitem(drop_list[index].id, temp_float), pos, tStartTime + tBetween * index_i);
                            index_i++;
                        }
                    }
                    else
                    {
                        AddDropItemObj(drop_list[index], pos, tStartTime + tBetween * index_i);
                        index_i++;
                    }

                }
            }

            return;
        }
        #endregion

        #region 大乱斗 PK掉落
		
		if (GameState.GetGameType() == GameType.TYPE_Snatch)
		{
			return;
		}

		#endregion

        // A monster with rateDrop 0 falls back to the level table: GetMonsterDropLevel picks the
        // smallest configured level at or above monster_level, and that row's ratedrop becomes the
        // table id; a missing row ends the drop.
        int drop_id = 0;
        if (monster.rateDrop == 0)
        {
            drop_id = GetMonsterDropLevel(monster_level);
            ResMonsterDrop drop_level = (ResMonsterDrop)xls_mgr.GetEntry<ResMonsterDropList>(drop_id);
            if (drop_level == null)
                return;
            drop_id = drop_level.ratedrop;
        }
        else
        {
            drop_id = monster.rateDrop;
        }
        int index_t = 0;
        // drop_table is read only for coinnum, the number of pieces id 100000 is split into, while
        // RateDrop looks up the same id again and performs the actual roll.
        RateDrop drop_table = (RateDrop)xls_mgr.GetEntry<ResRateDropList>(drop_id);
        drop_list = RateDrop(drop_id);

        if (drop_list == null || drop_table == null)
            return;

        for (int i = 0; i < drop_list.Count; i ++ )
        {
            #region 修改假金币掉落
            if (drop_list[i].id == 100000)
            {
                int temp = 0;
                int temp_float = 0;

                // The spawned pieces use the amount scaled by the player's m_dropGoldCoef and
                // truncated, while the m_dropList update below records the rolled amount.
                int tmp_num = (int)(drop_list[i].num * CPlayer.GetSelf().m_dropGoldCoef);

                if (m_dropList.ContainsKey(drop_list[i].id))
                {
                    m_dropList[drop_list[i].id].num += drop_list[i].num;
                }
                else
                {
                    m_dropList.Add(drop_list[i].id, NewShowitem(drop_list[i].id, drop_list[i].num));
                }

                // A coinnum of 0 is raised to 1, so the whole amount spawns as a single piece
                // instead of none.
                if (drop_table.coinnum == 0)
                {
                    drop_table.coinnum = 1;
                }

                // Example: 100 split over 4 pieces gives three pieces of about 24 to 26 each and a
                // last piece holding whatever remains, so the total stays 100.
                for (int j = 0; j < drop_table.coinnum; j++)
                {
                    if (j < drop_table.coinnum - 1)
                    {
                        temp_float = ShowGoldFloat((tmp_num * 1.0f) / drop_table.coinnum);
                    }
                    else
                    {
                        temp_float = tmp_num - temp;
                    }
                    temp += temp_float;

                    AddDropItemObj(NewShowitem(drop_list[i].id, temp_float), pos, tStartTime + tBetween * index_t);
                    index_t++;
                }
                continue;
            }
            #endregion

            if (m_dropList.ContainsKey(drop_list[i].id))
            {
                m_dropList[drop_list[i].id].num += drop_list[i].num;
            }
            else
            {
                m_dropList.Add(drop_list[i].id, NewShowitem(drop_list[i].id, drop_list[i].num));
            }

            AddDropItemObj(drop_list[i], pos, tStartTime + tBetween * index_t);
            index_t ++;
        }

		// After the rolled drops, the value drop queued for this kill is added. The tier's death
		// counter is the dictionary key, so the n-th common kill receives whatever
		// ProcessValueDrop placed at index n. The counter advances on every kill of the tier,
		// whether or not anything was queued for it.
		if (monster.quality <= 2)
        {
            if (m_customValueDropDic.ContainsKey(m_deadCustomMonster))
            {
                foreach (RateDropItem item in m_customValueDropDic[m_deadCustomMonster])
                {
                    if (m_dropList.ContainsKey(item.id))
                    {
                        m_dropList[item.id].num += item.num;
                    }
                    else
                    {
                        m_dropList.Add(item.id, NewShowitem(item.id, item.num));
                    }
                    AddDropItemObj(item, pos, tStartTime + tBetween * (index_t++));
                }
            }
            m_deadCustomMonster++;
        }
        else if (monster.quality <= 4)
        {
            if (m_advanceValueDropDic.ContainsKey(m_deadAdvanceMonster))
            {
                foreach (RateDropItem item in m_advanceValueDropDic[m_deadAdvanceMonster])
                {
                    if (m_dropList.ContainsKey(item.id))
                    {
                        m_dropList[item.id].num += item.num;
                    }
                    else
                    {
                        m_dropList.Add(item.id, NewShowitem(item.id, item.num));
                    }
                    AddDropItemObj(item, pos, tStartTime + tBetween * (index_t++));
                }
            }
            m_deadAdvanceMonster++;
        }
        else if (monster.quality == 5)
        {
            if (m_bossValueDropDic.ContainsKey(m_deadBossMonster))
            {
                foreach (RateDropItem item in m_bossValueDropDic[m_deadBossMonster])
                {
                    if (m_dropList.ContainsKey(item.id))
                    {
                        m_dropList[item.id].num += item.num;
                    }
                    else
                    {
                        m_dropList.Add(item.id, NewShowitem(item.id, item.num));
                    }
                    AddDropItemObj(item, pos, tStartTime + tBetween * (index_t++));
                }
            }
            m_deadBossMonster++;
        }
    }

    /// <summary>
    /// Table keys are unboxed as double, which throws unless each key is a boxed double. Returns
    /// the smallest key at or above monsterLevel, or 0 when none qualifies. Example: with keys 10,
    /// 20 and 30, level 15 gives 20 and level 31 gives 0.
    /// </summary>
    private int GetMonsterDropLevel(int monsterLevel)
    {
        List<int> level_l = new List<int>();
        Dictionary<object, ProtoBuf.IExtensible> dic_tb = ResourceSys.Instance.GetTable<ResMonsterDropList>();
        foreach (var v in dic_tb)
        {
            double level_id = (double)v.Key;
            if (level_id >= monsterLevel)
            {
                level_l.Add((int)(level_id));
            }
        }

        level_l.Sort((int l1, int l2) => { return l1 - l2; });
        if (level_l.Count > 0)
        {
            return level_l[0];
        }
        return 0;
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so callers see later drops and the clearing
    /// done by ClearData.
    /// </summary>
    public Dictionary<int,RateDropItem> getCurrentDropList()
    {
        return m_dropList;
    }

    /// <summary>
    /// Rolls each listed monster's own rateDrop table once with the shared generator and
    /// concatenates the results, without spawning or tallying; monsters whose table id is unknown
    /// contribute nothing.
    /// </summary>
    public List<RateDropItem> ComputeMonsterDrop(List<int> monsterIdList)
    {
        ResourceSys xls_mgr = GameRoot.GetGameSystem<ResourceSys>();

        ResMonster monster;
        List<RateDropItem> dropItemList = new List<RateDropItem>();

        for (int i = 0 ; i < monsterIdList.Count ; i ++)
        {
            monster = (ResMonster)xls_mgr.GetEntry<ResMonsterList>(monsterIdList[i]);
            List<RateDropItem> tempItemList = new List<RateDropItem>();
            tempItemList = RateDrop(monster.rateDrop);
            if (tempItemList != null)
            {
                for (int j = 0 ; j < tempItemList.Count ; j ++)
                {
                    dropItemList.Add(tempItemList[j]); 
                }
            }
        }

        return dropItemList;
    }

    //根据id计算怪物掉落
    private List<RateDropItem> RateDrop(int id)
    {
        // A judge of 1 or more means exactly one entry is picked by weight (MutexDrop); otherwise
        // each entry rolls on its own (DoRateDrop). An unknown id returns null, which callers
        // check.
        ResourceSys xls_mgr = GameRoot.GetGameSystem<ResourceSys>();

        RateDrop drop = (RateDrop)xls_mgr.GetEntry<ResRateDropList>(id);

        if (drop == null)
            return null;

        if (drop.judge >= 1)
            return MutexDrop(drop.items);
        else
            return DoRateDrop(drop.items);
    }

    private RateDropItem NewShowitem(int id, int num)
    {
        RateDropItem item = new RateDropItem();
        item.id = id;
        item.num = num;
        return item;
    }

    /// <summary>
    /// Builds a new item with the same id and the GoldFloat-adjusted amount; the source item is
    /// left as it was.
    /// </summary>
    private RateDropItem NewGoldDropitem(RateDropItem item)
    {
        RateDropItem gold_item = new RateDropItem();
        gold_item.id = item.id;
        gold_item.num = GoldFloat(item.num);
        return gold_item;
    }

    /// <summary>
    /// Weighted pick: the rates are summed, one roll is drawn and shifted up by one, and the first
    /// entry whose running rate total reaches the roll is chosen. With rates 30 and 70, a roll of
    /// 30 picks the first entry and 31 picks the second.
    /// </summary>
    private List<RateDropItem> MutexDrop(List<RateDropItem> drops)
    {

        int rate = 0;

        List<RateDropItem> temp_drop_item = new List<RateDropItem>();

        foreach (RateDropItem item in drops)
        {
            rate += item.rate;
        }

        int _rand = m_random.random(rate) + 1;
        for (int i = 0; i < drops.Count; i++)
        {
            int lastroll = 0;
            // The running total is rebuilt from the start for each i, so the pick costs time
            // quadratic in the number of entries.
            for (int j = 0; j <= i; j++)
            {
                lastroll += drops[j].rate;
            }
            if (_rand <= lastroll)
            {
                RateDropItem item = drops[i];
                // numFix moves the amount up or down by 5% at random. The change is written into a
                // copy, so the table entry keeps its configured amount.
                if (item.numFix > 0)
                {
                    int m = m_random.random(2);
                    float num = (2 * m - 1) * 0.05f * item.num;
                    item = NewShowitem(item.id, item.num + (int)num);
                }

                // The chosen id is checked against the rate-drop table; if it names a table, that
                // table is rolled in its place and its results replace the entry, so tables can
                // nest. Otherwise the entry is kept as it is.
                if (item.id == 100000)
                {
                    temp_drop_item.Add(NewGoldDropitem(item));
                }
                else
                {
                    List<RateDropItem> value_drop_list = new List<RateDropItem>();
                    bool isDrop = false;
                    value_drop_list = CheckIsValueDropOrItem(item.id, ref isDrop);
                    if (isDrop)
                    {
                        if (value_drop_list.Count > 0)
                        {
                            for (int j = 0; j < value_drop_list.Count; j++)
                            {
                                temp_drop_item.Add(value_drop_list[j]);
                            }
                        }
                    }
                    else
                    {
                        temp_drop_item.Add(item);
                    }
                }

                return temp_drop_item;
            }
        }

        // Reached only when no running total reaches the roll; an empty list skips the loop
        // entirely and returns an empty result.
        return temp_drop_item;
    }

    /// <summary>
    /// Each entry rolls on its own: its rate is read per thousand and compared with a fresh
    /// random(), so rate 250 becomes 0.25 and the entry drops whenever the roll is below that.
    /// Several entries, or none, can drop.
    /// </summary>
    private List<RateDropItem> DoRateDrop(List<RateDropItem> items)
    {
        double rate = 0; 
        double rate2 = 0;

        List<RateDropItem> temp_drop_item = new List<RateDropItem>();

        RateDropItem item = null;
        for (int i = 0; i < items.Count; i++)
        {
            item = items[i];
            rate = (double)item.rate/1000;

            rate2 = m_random.random();

            if (rate > rate2)
            {
                // Same ±5% numFix adjustment as in MutexDrop, written into a copy, and nested
                // tables are expanded the same way below.
                if (item.numFix > 0)
                {
                    int m = m_random.random(2);
                    float num = (2 * m - 1) * 0.05f * item.num;
                    item = NewShowitem(item.id, item.num + (int)num);
                }

                if (item.id == 100000)
                {
                    temp_drop_item.Add(NewGoldDropitem(item));
                }
                else
                {
                    List<RateDropItem> value_drop_list = new List<RateDropItem>();
                    bool isDrop = false;
                    value_drop_list = CheckIsValueDropOrItem(item.id, ref isDrop);
                    if (isDrop)
                    {
                        if (value_drop_list.Count > 0)
                        {
                            for (int j = 0; j < value_drop_list.Count; j++)
                            {
                                temp_drop_item.Add(value_drop_list[j]);
                            }
                        }
                    }
                    else
                    {
                        temp_drop_item.Add(item);
                    }
                }
            }
        }

        return temp_drop_item;
    }

    /// <summary>
    /// Sets the flag to whether id names a rate-drop table and, if it does, returns that table's
    /// roll; an empty roll then contributes nothing for the entry.
    /// </summary>
    private List<RateDropItem> CheckIsValueDropOrItem(int id, ref bool isRateDropItem)
    {
        ResourceSys xls_mgr = GameRoot.GetGameSystem<ResourceSys>();
        RateDrop item = (RateDrop)xls_mgr.GetEntry<ResRateDropList>(id);
        if (item != null)
        {
            isRateDropItem = true;
            if (item.judge >= 1)
            {
                return MutexDrop(item.items);
            }
            else
            {
                return DoRateDrop(item.items);
            }

        }
        isRateDropItem = false;
        return new List<RateDropItem>();
    }

    /// <summary>
    /// Scales by a factor between 0.95 and 1.05 drawn from Unity's global Random, not m_random, and
    /// rounds to the nearest int; 100 gives a value from 95 to 105.
    /// </summary>
    private int ShowGoldFloat(float gold)
    {
        return Mathf.RoundToInt((1.0f + UnityEngine.Random.Range(-1f, 1f) * 0.05f) * gold);
    }

    //金币浮动
    private int GoldFloat(int gold)
    {
        // A fresh generator is built from the fixed seed on every call, and this local hides the
        // m_random field, so the sequence restarts each time instead of continuing the shared one;
        // the result is truncated toward zero.
        RandomSeed seed = new RandomSeed();
        seed.seed.Add(10);
        seed.seed.Add(10);
        seed.seed.Add(10);
        EZRandom m_random   = new EZRandom(seed);
        return (int)((1 + (m_random.random()*2 - 1) * (double)0.05f) * gold);
    }

    /// <summary>
    /// A DropItem whose m_gb is null is not tracked, so Update never advances or removes it.
    /// </summary>
    private void AddDropItemObj(RateDropItem item, Vector3 pos, float start_time)
    {
        DropItem drop_item = new DropItem(m_dropItemRoot, item, pos, start_time);

        if(drop_item.m_gb != null)
            m_dropItemList.Add(drop_item);
    }

    /// <summary>
    /// Advances every spawned DropItem each frame; a true return from DropItem.Update marks it
    /// finished. Finished items with m_isItem raise the pickup popup event and the pickup sound.
    /// All finished items are then deactivated and removed after the loop, so the list is not
    /// modified while it is being iterated.
    /// </summary>
    void Update()
    {
        if (!main_switch) return;

        DropItem drop_item = null;

        for (int i = 0; i < m_dropItemList.Count; i++)
        {
            bool isDrop = false;
            drop_item = m_dropItemList[i];
            isDrop = drop_item.Update();

            //添加被移除的物品
            if (isDrop)
            {
                if (drop_item.m_isItem)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePickupPopup,drop_item);
                    SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_PickItem);
                }
                needRemoveKeyList.Add(drop_item);
            }
        }
        int size = needRemoveKeyList.Count;
        for(int i = 0; i < size; ++i)
        {
            if (needRemoveKeyList[i].m_gb != null)
            {
                needRemoveKeyList[i].m_gb.SetActive(false);
            }
            m_dropItemList.Remove(needRemoveKeyList[i]);
        }
        needRemoveKeyList.Clear();
    }
    #region 怪物掉落数值物品投产

    /// <summary>
    /// setValueDrop stores the caller's list itself rather than a copy, so the Clear in
    /// ClearValueDrop empties that same list.
    /// </summary>
    List<CSItem> m_valueDropItems = new List<CSItem>();
    //小怪死亡记数
    int m_deadCustomMonster = 0;
    //精英怪死亡记数
    int m_deadAdvanceMonster = 0;
    //Boss死亡数量
    int m_deadBossMonster = 0;
    //小怪挂机掉落数值物品
    Dictionary<int, List<RateDropItem>> m_customValueDropDic = new Dictionary<int, List<RateDropItem>>();
    //精英怪挂机掉落数值物品
    Dictionary<int, List<RateDropItem>> m_advanceValueDropDic = new Dictionary<int, List<RateDropItem>>();
    //Boss挂机掉落数值物品
    Dictionary<int, List<RateDropItem>> m_bossValueDropDic = new Dictionary<int, List<RateDropItem>>();

    public void setValueDrop(List<CSItem> value_drop)
    {
        m_valueDropItems = value_drop;
    }
         
    /// <summary>
    /// Must run after computerMonsterNumOfCurMap, because the split uses the tier counts; calling
    /// it again without ClearValueDrop appends every share a second time.
    /// </summary>
    public void InitValueDrop()
    {
        if (m_valueDropItems.Count <= 0)
            return;
        for (int i = 0; i < m_valueDropItems.Count; i++)
        {
            HandleValueDrop(m_valueDropItems[i]);
        }
    }

    public void ClearValueDrop()
    {
        m_deadCustomMonster = 0;
        m_deadAdvanceMonster = 0;
        m_deadBossMonster = 0;
        m_valueDropItems.Clear();
        m_customValueDropDic.Clear();
        m_advanceValueDropDic.Clear();
        m_bossValueDropDic.Clear();
    }

    //处理自动化挂机投入到小怪 精英怪、boss掉落比例
    void HandleValueDrop(CSItem item)
    {
        //投入比例 小怪：精英怪：Boss = 1/16：5/16：10/16
        //num==0 自动按比例投入， num>0 自己输入数量 
        int item_num = 0;
        //分配到小怪的数量
        item_num += ProcessValueDrop(item, m_customValueDropDic, m_customNum, 1.0f / 16f);
        //分配到精英怪的数量
        item_num += ProcessValueDrop(item, m_advanceValueDropDic, m_advanceNum, 5.0f / 16f);
        //最后剩余的数量分配到Boss
        ProcessValueDrop(item, m_bossValueDropDic, m_bossNum, 10.0f / 16f, item.num - item_num);

    }

    /// <summary>
    /// HandleValueDrop calls this first for common and then for elite monsters with item_num 0, so
    /// each takes its ratio of item.num rounded; the boss call is given the remainder. Example: num
    /// 160 gives common 10, elite 50, boss 100. A remainder of 0 makes the boss call fall back to
    /// 10/16 of num. A tier with no monsters queues nothing but still returns its share, which is
    /// subtracted from the boss remainder.
    /// </summary>
    int ProcessValueDrop(CSItem item, Dictionary<int, List<RateDropItem>> dic, int num, float ratio, int item_num = 0)
    {
        //某类怪物的总掉落数量
        int real_item_num = 0;
        //分配到每个怪物的数量
        int temp_num = 0;
        //已经分配到的数量 用于Boss自动平分余量
        int temp_sum = 0;

        if (item_num == 0)
        {
            real_item_num = Mathf.RoundToInt(item.num * ratio);
        }
        else
        {
            real_item_num = item_num;
        }

        for (int i = 0; i < num; i++)
        {
            //最后一个怪物剩下的数量全部投入 找出除尽数
            if (i == (num - 1))
            {
                // The last monster of the tier takes whatever is left, so the queued shares sum
                // exactly to real_item_num.
                temp_num = real_item_num - temp_sum;
            }
            else
            {
                // real_item_num / num is integer division, so RoundToInt receives an already
                // truncated value; 50 over 3 elites gives 16, 16 and a last share of 18. For id
                // 100000 the shares before the last get ShowGoldFloat's ±5% wobble.
                temp_num = Mathf.RoundToInt(real_item_num / num);
                if (item.id == 100000)
                {
                    temp_num = ShowGoldFloat(temp_num);

                }
            }

            // Shares of 0 or less are skipped. Each share goes to a random kill index from 0 to
            // num − 1 (Unity's int Range excludes its upper bound), so one kill can collect
            // several shares while others get none; CheckDrop reads them by the tier's death
            // count.
            if (temp_num > 0)
            {
                temp_sum += temp_num;
                int rand = UnityEngine.Random.Range(0, num);
                if (dic.ContainsKey(rand) == true)
                {
                    dic[rand].Add(NewShowitem(item.id, temp_num));
                }
                else
                {
                    List<RateDropItem> tempList = new List<RateDropItem>();
                    tempList.Add(NewShowitem(item.id, temp_num));
                    dic.Add(rand, tempList);
                }
            }
        }

        return real_item_num;

    }

   

    #endregion

}
