/*
 * A rules-and-rewards help window with four pages: ranked arena, world boss, real-time PVP and
 * 1v1, chosen by the state passed to InitWindow. CreateWindow loads one item template per page,
 * and each page's setter later wraps its template in a lazily built scroll view. The arena page
 * reads rank data from PVPSys, the real-time and 1v1 pages query Lua systems for the player's
 * rank, and all three match that rank against reward tables in ResourceSys to find the reward
 * tier. m_rootTrans is shared state, and a page setter must assign it before the helpers that read
 * it run. CWeaponBagItemViewMgr is a separate static holder for whichever weapon bag view is
 * current.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandlePVPRuleWindow : WindowRoot
{
    private string m_introName = "pvp_introduction";
    /// <summary>
    /// Size argument for the arena page's scroll view; m_rtPvpscale below is also shared by the
    /// real-time and 1v1 views.
    /// </summary>
    private Vector2 m_scale = new Vector2(0, 1130f);
    private TortaDorScollView m_introScrollView;
    private GameObject m_introGB;
    
    private string m_worldBossInfoName = "worldBoss_introduction";
    private Vector2 m_worldBossInfoScale = new Vector2(0f, 214f);
    private TortaDorScollView m_worldInfoScrollView;
    private GameObject m_worldBossInfoGB;


    private string m_rtPvpInfoName = "rtpvp_introduction";
    private Vector2 m_rtPvpscale = new Vector2(0, 2f);
    private TortaDorScollView m_rtPvpIntroScrollView;
    private GameObject m_rtPvpInfoGB;

    private string m_pvp1v1InfoName = "pvp1v1_introduction";
    private TortaDorScollView m_CSpvp1v1ScrollView;
    private GameObject m_pvp1v1InfoGB;
    /// <summary>
    /// Root of the page now shown. The arena, real-time and 1v1 setters assign it, but the world
    /// boss setter does not, so after that page it still points at the previous root.
    /// </summary>
    private Transform m_rootTrans = null; 

    /// <summary>
    /// Opening builds the page for state; closing (open false) skips InitWindowDetail, so no page
    /// content is rebuilt on close.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // The four templates are kept for the window's lifetime and handed to the
        // TortaDorScollView constructors in the page setters as item prototypes.
        m_introGB = ResourceMgr.InitAsset(RessType.RT_UIItem, m_introName, RessStorgeType.RST_Never) as GameObject;
        m_worldBossInfoGB = ResourceMgr.InitAsset(RessType.RT_UIItem, m_worldBossInfoName, RessStorgeType.RST_Never) as GameObject;
        m_rtPvpInfoGB = ResourceMgr.InitAsset(RessType.RT_UIItem, m_rtPvpInfoName, RessStorgeType.RST_Never) as GameObject;
        m_pvp1v1InfoGB = ResourceMgr.InitAsset(RessType.RT_UIItem, m_pvp1v1InfoName, RessStorgeType.RST_Never) as GameObject;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects stop here, before the base handler sees them.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;

        switch (name)
        {
            case "btn_close":
                // Closing goes through InitWindow(false), so the camera and base close logic run
                // and no page is built.
                InitWindow(false);
                break;
        }
    }

    /// <summary>
    /// States 0 to 3 map to arena, world boss, real-time PVP and 1v1. Any other value leaves every
    /// page in whatever state it was last set to.
    /// </summary>
    void InitWindowDetail(int state)
    {
        switch (state)
        {
            case 0:
                InitPvpRule();
                break;
            case 1:
                InitWorldBossRoot();
                break;
            case 2:
                InitRTPVPSVRule();
                break;
            case 3:
                InitCSPVPRoot_1V1();
                break;
        }

    }


    void InitPvpRule()
    {
        SetActive(GetTrans("pvpRoot"), true);
        SetActive(GetTrans("worldBossRoot"), false);
		SetActive(GetTrans("rtpvpRoot"), false);
        SetActive(GetTrans("CSpvp1v1_Root"), false);

        // m_rootTrans must be assigned before SetRankingData and SetAwardData, because both look
        // up their labels under it.
        m_rootTrans = GetTrans("pvpRoot");

        // The scroll view is built once and reused on later opens; only GetScrollView is repeated.
        if (m_introScrollView == null)
        {
            m_introScrollView = new TortaDorScollView(GetTrans(m_rootTrans, "scroll_view_root"), m_introGB, m_scale);
        }
         
        m_introScrollView.GetScrollView(1);

        SetRankingData();
        SetAwardData();

        Transform introPvpTrans = GetTrans("pvp_rule");
        SetLabel(GetTrans(introPvpTrans, "label_introduction"), TextData.GetText(EnumText.ET_PVPIntroduce));

        Transform introRecordTrans = GetTrans("highest_record_rule");
        SetLabel(GetTrans(introRecordTrans, "label_introduction"), TextData.GetText(EnumText.ET_PVPHistory));
    }

    /// <summary>
    /// Shows the world boss page. It does not touch m_rootTrans; its labels are found by name from
    /// the window root or from the first scroll item.
    /// </summary>
    void InitWorldBossRoot()
    {
        SetActive(GetTrans("pvpRoot"), false);
        SetActive(GetTrans("worldBossRoot"), true);
		SetActive(GetTrans("rtpvpRoot"), false);
        SetActive(GetTrans("CSpvp1v1_Root"), false);
        SetLabel(GetTrans("worldBosstitle"), TextData.GetText(EnumText.ET_WB_HelpTipsDesc3));
        SetLabel(GetTrans("worldBossTips1"), TextData.GetText(EnumText.ET_WB_HelpTipsDesc1));
        SetLabel(GetTrans("worldBossTips2"), TextData.GetText(EnumText.ET_WB_HelpTipsDesc2));
        if (m_worldInfoScrollView == null)
        {
            m_worldInfoScrollView = new TortaDorScollView(GetTrans("wordbossScroll_view_root"), m_worldBossInfoGB, m_worldBossInfoScale);
        }
        // Only the first item returned is filled with the secondary title and introduction text.
        Transform worldBossInfoTrans = m_worldInfoScrollView.GetScrollView(1, false)[0];
        SetLabel(GetTrans(worldBossInfoTrans, "label_secondtitle"), TextData.GetText(EnumText.ET_WB_HelpTipsDesc3));
        SetLabel(GetTrans(worldBossInfoTrans, "label_introduction"), TextData.GetText(EnumText.ET_WB_HelpTipsDesc4));
        InitWorldBossPrizeRoot();
    }

    void InitRTPVPSVRule()
    {
        SetActive(GetTrans("rtpvpRoot"), true);
        SetActive(GetTrans("pvpRoot"), false);
        SetActive(GetTrans("worldBossRoot"), false);
        SetActive(GetTrans("CSpvp1v1_Root"), false);

        m_rootTrans = GetTrans("rtpvpRoot");

        if (m_rtPvpIntroScrollView == null)
        {
            // Passing SetRTRankingData as the item callback is what fills the rank, range and
            // reward content for this page.
            m_rtPvpIntroScrollView = new TortaDorScollView(GetTrans(m_rootTrans, "scroll_view_root"), m_rtPvpInfoGB, m_rtPvpscale, ScrollViewDirection.SVD_Vertical, 1, SetRTRankingData);
        }

        m_rtPvpIntroScrollView.GetScrollView(1);
    }

    /// <summary>
    /// Reads the player's real-time rank from Lua and fills the ranking label and rewards. It
    /// returns early with only the two title labels set when Lua gives no table or the table cannot
    /// be read.
    /// </summary>
    void SetRTRankingData(Transform trans, int keyIndex, int index)
    {
        SetLabel(GetTrans(trans, "label_secondtitle"), TextData.GetText(EnumText.ET_RTPVP_InTop1));
        SetLabel(GetTrans(trans, "label_introduction"), TextData.GetText(EnumText.ET_RTPVP_InTop2));
 
        object[] tableData = WindowBaseLua.m_luaMgr.CallLuaFunction("newPvpDataSys.GetCurBasicInfo");
        if (tableData == null || (tableData != null && tableData.Length <= 0))
            return;

        LuaInterface.LuaTable TableData = tableData[0] as LuaInterface.LuaTable;

        if (TableData == null)
            return;

        Hashtable rankInfo = SystemBaseLua.GetLuaTableData(TableData);

        if (rankInfo == null)
            return;

        // The Lua rank arrives as a double and is truncated to int for every comparison below.
        double nowCheckRank = (double)rankInfo["rank"];
		int nowRank = (int)nowCheckRank;

        ResourceSys _resourceSys = GameRoot.GetGameSystem<ResourceSys>();
		Dictionary<object, ProtoBuf.IExtensible> battleList = _resourceSys.GetTable<zenrelin.ResBattlePrizeList>();

		BattlePrizeID useBattleID = new BattlePrizeID();
		ResBattlePrize rankData = null;

		BattlePrizeID topBaeID = new BattlePrizeID();
		topBaeID.type = 1;
		topBaeID.rank = 0;

		BattlePrizeID lowBaeID = new BattlePrizeID();
		lowBaeID.type = 1;
		// Sentinel above any real threshold, so the first type 1 entry at or above the rank always
		// replaces it.
		lowBaeID.rank = 1073741824;

		// Stays true only when no type 1 threshold is at or above nowRank. In that case the reward
		// falls back to the highest threshold below.
		bool upNow = true;

		// With type 1 thresholds 1, 3, 10 and 50 and nowRank 7, the scan finds lowBaeID 10 and
		// topBaeID 3, upNow becomes false and tier 10 is used. With nowRank 60, nothing is at or
		// above it, upNow stays true and tier 50 is used.
		foreach(KeyValuePair<object, ProtoBuf.IExtensible> kvp in battleList)
		{
			ResBattlePrize blData = kvp.Value as ResBattlePrize;

			if(blData.ID.type == 1)
			{
				if(nowRank <= blData.ID.rank)
				{
					if(lowBaeID.rank > blData.ID.rank)
					{
						lowBaeID = blData.ID;
						upNow = false;
					}
				}
				else
				{
					if(topBaeID.rank < blData.ID.rank)
					{
						topBaeID = blData.ID;
					}
				}
			}
		}

		useBattleID = lowBaeID;
		if(upNow)
			useBattleID = topBaeID;

		// A rank of zero or less means unranked, and the tier keyed by type 1, rank 1 is shown as
		// the reward preview.
		if (nowRank <= 0)
		{
			useBattleID.type = 1;
			useBattleID.rank = 1;
		}
			
		rankData = _resourceSys.GetEntry<ResBattlePrizeList>(useBattleID) as ResBattlePrize;

		Transform rewordCountTran =  GetTrans(trans, "rewords");

		int m = 0;
		// Reads at most five prize entries and packs those with a positive num into consecutive
		// slots. For example, if entry 1 has num 0, entry 2 goes into award_icon_1's place as
		// award_icon_1 only after entry 0 took award_icon_0.
		for(int k = 0; k < 5 && rankData != null; k++)
        {
			if(rankData.prizeitem.Count > k && rankData.prizeitem[k].num > 0)
			{
				ResItem res = _resourceSys.GetEntry<ResItemsList>(rankData.prizeitem[k].id) as ResItem;

				Transform item = GetTrans(rewordCountTran, "award_icon_" + m);
				SetActive(item, true);
				LoadIcon(item, res.icon);
				CheckGemIsCanShow(item, res);
				SetQulity(GetTrans(item, "quality"), res.quality);
				// The amount scales with the account level. For example, num 100, efficient 5 and
				// level 20 gives 100 + 5 * 20 = 200.
				int count = rankData.prizeitem[k].num + (rankData.prizeitem[k].efficient * CAccMgr.Instance.Level);
				SetLabel(GetTrans(item, "award_value_" + m), "X" + count);
				InitToolShowItem(item, res, false, m_rtPvpIntroScrollView);
				m++;
			}
        }

		// Hides the leftover slots, from the first unused index up to the child count of
		// "rewords".
		for(; m < rewordCountTran.childCount; m++)
		{
			SetActive(GetTrans(rewordCountTran, "award_icon_" + m), false);
		}

		string myrank = "";

		// Unranked players get only the ET_RTPVP_Rend text, not the formatted rank line.
		if (nowRank <= 0)
		{
			myrank =TextData.GetText(EnumText.ET_RTPVP_Rend);
			SetLabel(GetTrans(trans, "label_top"), myrank);
			return;
		}
		else
		{			
			// When topBaeID and lowBaeID are adjacent thresholds, the single rank lowBaeID.rank is
			// shown. Otherwise a range from topBaeID.rank + 1 to lowBaeID.rank is shown, or only
			// nowRank when no threshold is at or above the rank.
			if(lowBaeID.rank - topBaeID.rank == 1)
			{
				myrank = TextData.GetText(EnumText.ET_RTPVP_DownTip1,lowBaeID.rank.ToString());
			}
			else
			{
				if(upNow)
				{
					myrank = TextData.GetText(EnumText.ET_RTPVP_DownTip1, nowRank.ToString());
				}
				else
				{
					myrank = TextData.GetText(EnumText.ET_RTPVP_DownTip2, (topBaeID.rank+1).ToString(), lowBaeID.rank.ToString());
				}
			}

		}
		SetLabel(GetTrans(trans, "label_top"), TextData.GetText(EnumText.ET_RTPVP_Down, nowRank.ToString(), myrank));
	}

	/// <summary>
	/// Fills the arena page's reward slots for the player's current tier and the fixed daily
	/// rewards for ranks 1 to 3. It expects m_rootTrans to already point at pvpRoot.
	/// </summary>
	void SetAwardData()
    {
        SCArenaDataRsp rspData = GameRoot.GetGameSystem<PVPSys>().m_data[0];

        ResourceSys _resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> battleList = _resourceSys.GetTable<ResArenaprize2List>();

        int topRank = 1073741824;
        Arenaprize2 resData = null;
        int lastRank = 1;

        foreach (KeyValuePair<object, ProtoBuf.IExtensible> kvp in battleList)
        {
            Arenaprize2 prize = kvp.Value as Arenaprize2;

            // topRank becomes the smallest prize ID at or above currRank. lastRank tracks the
            // largest ID, and it starts at 1.
            if (rspData.currRank <= prize.ID)
            {
                if (topRank > prize.ID)
                    topRank = prize.ID;
            }

            if (prize.ID > lastRank)
                lastRank = prize.ID;
        }

        // With IDs 1, 2, 3, 10 and 50: currRank 7 gives topRank 10. currRank 80 leaves topRank at
        // the sentinel, and when that lookup yields null the entry for the largest ID, 50, is used
        // instead.
        resData = _resourceSys.GetEntry<ResArenaprize2List>(topRank) as Arenaprize2;
        if (resData == null)
        {
            resData = _resourceSys.GetEntry<ResArenaprize2List>(lastRank) as Arenaprize2;
            if (resData == null)
                return;
        }

        Transform record = GetTrans(m_rootTrans, "record");

        int index = -1;
        // Like the real-time rewards, up to five entries are packed into consecutive slots,
        // skipping zero amounts, with no level scaling.
        for (int i = 0; i < 5; i++)
        {
            if (resData.prizeitem.Count > i && resData.prizeitem[i].num > 0)
            {
                ResItem res = _resourceSys.GetEntry<ResItemsList>(resData.prizeitem[i].id) as ResItem;
                index++;

                Transform item = GetTrans(record, "award_icon_" + index);
                SetActive(item, true);
                LoadIcon(item, res.icon);
                CheckGemIsCanShow(item, res);
                SetQulity(GetTrans(item, "quality"), res.quality);
                SetLabel(GetTrans(item, "award_value_" + index), "X" + resData.prizeitem[i].num);
            }
        }

        Transform rewardRule = GetTrans(m_rootTrans, "daily_reward_rule");

        // Rows item1 to item3 show the prize entries keyed 1, 2 and 3, the rewards for the top
        // three ranks.
        for (int i = 1; i <= 3; i++)
        {
            Transform byTrans = GetTrans(rewardRule, "item" + i);
            Arenaprize2 dailyRecord = _resourceSys.GetEntry<ResArenaprize2List>(i) as Arenaprize2;
            SetLabel(GetTrans(byTrans, "num"), TextData.GetText(EnumText.ET_PVPIntroduce2_1, i.ToString()) + ":");

            // dailySlot restarts at -1 for each row, so every row packs its items from
            // award_icon_0.
            for(int j = 0, dailySlot = -1; j < 5; j++)
            {
                if (dailyRecord.prizeitem.Count > j && dailyRecord.prizeitem[j].num > 0)
                {
                    ResItem dailyItemRes = _resourceSys.GetEntry<ResItemsList>(dailyRecord.prizeitem[j].id) as ResItem;
                    dailySlot++;

                    Transform item = GetTrans(byTrans, "award_icon_" + dailySlot);
                    SetActive(item, true);
                    LoadIcon(item, dailyItemRes.icon);
                    CheckGemIsCanShow(item, dailyItemRes);
                    SetQulity(GetTrans(item, "quality"), dailyItemRes.quality);
                    SetLabel(GetTrans(item, "award_value_" + dailySlot), "X" + dailyRecord.prizeitem[j].num);
                }
            }
        }
    }

    /// <summary>
    /// Writes the player's arena rank, the bracket that contains it and the best historical rank
    /// into labels under m_rootTrans.
    /// </summary>
    void SetRankingData()
    {
        SCArenaDataRsp rspData = GameRoot.GetGameSystem<PVPSys>().m_data[0];

        string[] d = new string[2];

        string lastStr = "";
        Dictionary<object, ProtoBuf.IExtensible> list_data = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResArenaprize2List>();

        int lowRank = 0;
        int topRank = 1073741824;

        foreach (KeyValuePair<object, ProtoBuf.IExtensible> kvp in list_data)
        {
            Arenaprize2 prize = kvp.Value as Arenaprize2;

            // lowRank becomes the largest prize ID below currRank (0 if there is none). topRank
            // becomes the smallest ID at or above it.
            if (rspData.currRank > prize.ID)
            {
                if (lowRank < prize.ID)
                    lowRank = prize.ID;
            }
            else
            {
                if (topRank > prize.ID)
                    topRank = prize.ID;
            }
        }

        // With IDs 1, 2, 3 and 10: currRank 2 gives low 1 and top 2, which are adjacent, so only
        // "2" is shown. currRank 7 gives low 3 and top 10, so the range text receives 3 and 10.
        if (topRank - lowRank == 1)
            lastStr = TextData.GetText(EnumText.ET_PVPIntroduce2_1,topRank.ToString());
        else
            lastStr = TextData.GetText(EnumText.ET_PVPIntroduce2_2, lowRank.ToString(), topRank.ToString());

        d[0] = rspData.currRank.ToString();
        d[1] = lastStr;
        SetLabel(GetTrans(m_rootTrans, "label_top"), TextData.GetText(EnumText.ET_PVPIntroduce1, d));

        SetLabel(GetTrans(m_rootTrans, "label_value_highest"), rspData.historyRank);
    }

    #region 世界BOSS界面规则设置

    /// <summary>
    /// Fills the first-place and killer reward rows from WorldBossSys.
    /// </summary>
    void InitWorldBossPrizeRoot()
    {
        InitWorldBossPrize(GetTrans("rewordNo1"), WorldBossSys.Instance.GetFirstPrize());
        InitWorldBossPrize(GetTrans("rewordsKiller"), WorldBossSys.Instance.GetKillerPrize());
    }

    /// <summary>
    /// Shows one slot per prize entry, then hides the slots after them up to index 3. The hiding
    /// loop assumes a row has four slots.
    /// </summary>
    void InitWorldBossPrize(Transform trans, List<ResWorldBossPrizeItem> dataLs)
    {
        int i = 0;
        for (; i < dataLs.Count; i++)
        {
            SetActive(GetTrans(trans, "award_icon_" + i), true);
            InitWorldBossPrizeItem(GetTrans(trans, "award_icon_" + i), dataLs[i]);
        }
        for (; i < 4; i++)
        {
            SetActive(GetTrans(trans, "award_icon_" + i), false);
        }
    }

    void InitWorldBossPrizeItem(Transform trans, ResWorldBossPrizeItem data)
    {
        ResItem resItem = PackSys.CreateInstance().GetItem(data.id).m_resItem;
        LoadIcon(trans, resItem.icon);
        InitToolShowItem(trans, resItem);
		CheckGemIsCanShow(trans, resItem);
        // The slot label holds the item name and, on a second line, "x" plus the amount formatted
        // by GetShowNumber.
        SetLabel(trans, resItem.name + "\n" + TortaDorTools.AssembleStr("x", GetShowNumber(data.num)));
    }

    #endregion
    
    void InitCSPVPRoot_1V1()
    {
        SetActive(GetTrans("pvpRoot"), false);
        SetActive(GetTrans("worldBossRoot"), false);
        SetActive(GetTrans("rtpvpRoot"), false);
        SetActive(GetTrans("CSpvp1v1_Root"), true);

        m_rootTrans = GetTrans("CSpvp1v1_Root");

        if (m_CSpvp1v1ScrollView == null)
        {
            // Reuses m_rtPvpscale as its size and passes SetCSPVPRule_1v1 as the item callback
            // that builds this page's content.
            m_CSpvp1v1ScrollView = new TortaDorScollView(GetTrans(m_rootTrans, "scroll_view_root"), m_pvp1v1InfoGB, m_rtPvpscale, ScrollViewDirection.SVD_Vertical, 1, SetCSPVPRule_1v1);
        }

        m_CSpvp1v1ScrollView.GetScrollView(1);
    }

    /// <summary>
    /// Builds the 1v1 page: the rank bracket reward (type 3), the reward for the current stage
    /// (type 4) and a fixed table of stage rewards. Rank and stage come from the "newPvp1v1Sys" Lua
    /// system as doubles and are truncated to int.
    /// </summary>
    void SetCSPVPRule_1v1(Transform trans, int keyIndex, int index)
    {
        SetLabel(GetTrans(trans, "label_secondtitle"), TextData.GetText(EnumText.ET_PVP_1V1_RULE_TITLE));
        SetLabel(GetTrans(trans, "label_introduction"), TextData.GetText(EnumText.ET_PVP_1V1_RULE_DESCRIPTION2));
        SetLabel(GetTrans(trans, "label_thirdtitle"), TextData.GetText(EnumText.ET_PVP_1V1_RULE_TITLE2));

        LuaSystemRoot sys = GameRoot.Instance.GetLuaSystem("newPvp1v1Sys");
        double nowRank = sys.GetLuaDoubleData("GetMyPvp1v1Rank");
        double myStageLevel = sys.GetLuaDoubleData("GetMyPvp1v1StageLevel");
        string strStage = sys.GetLuaStringData("GetMyPvp1v1StageStr");
        int myRank = (int)nowRank;
        int stageLevel = (int)myStageLevel;
        
        ResourceSys _resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> battleList = _resourceSys.GetTable<ResBattlePrizeList>();
        BattlePrizeID useBattleID = new BattlePrizeID();
        useBattleID.type = 3;
        ResBattlePrize rankData = null;

        // Rank 0 is treated as unranked. It gets the ET_PVP_1V1_TOP_RANK text and previews the
        // type 3, rank 1 tier.
        if (myRank == 0)
        {
            SetLabel(GetTrans(trans, "label_top"), TextData.GetText(EnumText.ET_PVP_1V1_TOP_RANK));
            useBattleID.rank = 1;
        }
        else
        {
            int lowRank = 0;
            int topRank = 1073741824;
            ResBattlePrize prize = null;
            // Type 3 thresholds: topRank is the smallest threshold at or above myRank, and
            // lowRank is the largest below it. A rank equal to a threshold counts as top
            // here, like the type 1 scan above.
            foreach (KeyValuePair<object, ProtoBuf.IExtensible> kvp in battleList)
            {
                prize = kvp.Value as ResBattlePrize;
                if (prize.ID.type == 3)
                {
                    if (myRank <= prize.ID.rank)
                    {
                        if (topRank > prize.ID.rank)
                            topRank = prize.ID.rank;
                    }
                    else
                    {
                        if (lowRank < prize.ID.rank)
                            lowRank = prize.ID.rank;
                    }
                }
            }

            useBattleID.type = 3;
            string myrank = "";
            // Adjacent thresholds mean myRank equals topRank, so keying by myRank gives the same
            // tier. With thresholds 1, 3 and 10, myRank 7 gives low 3 and top 10, so the label
            // shows "4-10" and tier 10 is used. myRank 2 gives "2-3".
            if (topRank - lowRank == 1)
            {
                useBattleID.rank = myRank;

                myrank += myRank;
            }
            else
            {
                useBattleID.rank = topRank;

                myrank += (lowRank + 1) + "-" + topRank;
            }

            SetLabel(GetTrans(trans, "label_top"), TextData.GetText(EnumText.ET_PVP_1V1_TOP, myRank.ToString(), myrank));
        }

        rankData = _resourceSys.GetEntry<ResBattlePrizeList>(useBattleID) as ResBattlePrize;

        // The scroll view is passed so the item tooltips are tied to it. The stage reward row
        // below passes none.
        SetRewardItem(GetTrans(trans, "rewords_1"), rankData,m_CSpvp1v1ScrollView);
        SetLabel(GetTrans(trans, "label_middle"), TextData.GetText(EnumText.ET_PVP_1V1_MIDDLE, strStage, strStage));

        // Type 4 entries are keyed by stage level, so this shows the reward for the player's
        // current stage.
        BattlePrizeID prizeID = new BattlePrizeID();
        prizeID.type = 4;
        prizeID.rank = stageLevel;        
        ResBattlePrize _prize = _resourceSys.GetEntry<ResBattlePrizeList>(prizeID) as ResBattlePrize;
        SetRewardItem(GetTrans(trans, "rewords_2"), _prize);

        Transform stageRuleTrans = GetTrans(trans, "stage_reward_rule");
        SetLabel(GetTrans(stageRuleTrans, "label1"), TextData.GetText(EnumText.ET_PVP_1V1_TITLE_1));
        SetLabel(GetTrans(stageRuleTrans, "label2"), TextData.GetText(EnumText.ET_PVP_1V1_TITLE_2));
        SetLabel(GetTrans(stageRuleTrans, "label3"), TextData.GetText(EnumText.ET_PVP_1V1_TITLE_3));
        SetLabel(GetTrans(stageRuleTrans, "label4"), TextData.GetText(EnumText.ET_PVP_1V1_TITLE_4));
        SetLabel(GetTrans(stageRuleTrans, "label5"), TextData.GetText(EnumText.ET_PVP_1V1_TITLE_5));

        BattlePrizeID stagePrizeID = new BattlePrizeID();
        stagePrizeID.type = 4;
        ResBattlePrize stagePrize = null;
        int j = 5;
        // The loop visits stages 5, 10, 15 and 20 and fills item5 down to item2. After it, j is 1,
        // so item1 receives stage 21. Top to bottom, the rows read 21, 20, 15, 10 and 5.
        for (int i = 5; i <= 21; i += 5)
        {
            stagePrizeID.rank = i;
            stagePrize = _resourceSys.GetEntry<ResBattlePrizeList>(stagePrizeID) as ResBattlePrize;
            SetRewardItem(GetTrans(stageRuleTrans, "item" + j), stagePrize,m_CSpvp1v1ScrollView);
            j--;
        }
        stagePrizeID.rank = 21;
        stagePrize = _resourceSys.GetEntry<ResBattlePrizeList>(stagePrizeID) as ResBattlePrize;
        SetRewardItem(GetTrans(stageRuleTrans, "item" + j), stagePrize, m_CSpvp1v1ScrollView);
    }

    /// <summary>
    /// Fills up to three slots from a prize. A slot is shown only when the prize exists, the index
    /// is within prizeitem and the item id is non-zero. Otherwise it is hidden, so a null prize
    /// hides all three. Unlike the other reward fillers, the amount label is "award_value" with no
    /// index suffix.
    /// </summary>
    void SetRewardItem(Transform rootTrans,ResBattlePrize list_prize, TortaDorScollView scroll = null)
    {
        for (int i = 0; i < 3; i++)
        {
            Transform item = GetTrans(rootTrans, "award_icon_" + i);
            if (list_prize != null && i < list_prize.prizeitem.Count && list_prize.prizeitem[i].id != 0)
            {
                SetActive(item,true);
                ResItem res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(list_prize.prizeitem[i].id) as ResItem;
                SetSprite(item, res.icon);
                SetQulity(GetTrans(item, "quality"), res.quality);
                SetLabel(GetTrans(item, "award_value"), TortaDorTools.AssembleStr("x", list_prize.prizeitem[i].num));
				InitToolShowItem(item,res,false,scroll);
            }
            else
            {
                SetActive(item, false);
            }
        }
    }

}

/// <summary>
/// Static holder for whichever CWeaponBagItemView is current. Every caller shares the same
/// m_currentView.
/// </summary>
public static class CWeaponBagItemViewMgr
{
    public static CWeaponBagItemView m_currentView;

    /// <summary>
    /// Returns the current view's m_bagItems list, or null when no view is set.
    /// </summary>
    public static List<WeaponBagItem> GetBagItems()
    {
        if(m_currentView != null)
        {
            return m_currentView.m_bagItems;
        }

        return null;
    }
}
