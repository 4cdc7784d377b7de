/*
 * Drives the arena main screen: it shows the player's rank, remaining duels, cooldown or buy-more
 * controls, up to three opponents, the arena card team and PVP weapons, and routes each button
 * click to a server request or another window. CreateWindow binds m_enemyList and m_data to the
 * arrays held by PVPSys, so writes here and in PVPSys reach the same elements, and only m_data[0]
 * is used. InitWindow on open calls InitWindowDetail, which resets cached enemy details and then
 * RefreshData redraws everything. The cooldown countdown is kept alive by Update calling RefreshCD
 * about once per second until ClearCD stops it. Server replies from the duel, reset, buy and
 * refresh requests update the shared data and redraw only the affected panels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;

using PVPEnemyInfo = PVPSys.EnemyInfo;

// 竞技场主界面
public class HandlePVPMainWindow : TopBarRoot
{
    /// <summary>
    /// How long a fetched opponent detail stays reusable, in the same units as GameRoot.m_gameTime;
    /// SendGetEnemyInfo compares the time since the last fetch against it.
    /// </summary>
    private const float enemy_info_request_cd = 300.0f;

    /// <summary>
    /// Taken once when the window object is built; other code here also looks PVPSys up again
    /// through GameRoot.
    /// </summary>
    private PVPSys pvp_sys = GameRoot.GetGameSystem<PVPSys>();

    /// <summary>
    /// The same array object as PVPSys.m_enemyList; RefreshEnemyInfo writes the sorted opponents
    /// into slots 0 to 2, matching the three hero_card slots.
    /// </summary>
    private PVPEnemyInfo[] m_enemyList = null;
    /// <summary>
    /// Only element 0 is read; SendRefreshData replaces that element with the newest arena data
    /// reply.
    /// </summary>
    private SCArenaDataRsp[] m_data = null;
    /// <summary>
    /// Opponent slot picked by the last accepted duel click; SendRequestDuel and CheckHistoryRank
    /// read it.
    /// </summary>
    private int m_duelIndex = 0;

    /// <summary>
    /// Game time of the last countdown redraw; 0 means the countdown is stopped, which Update
    /// relies on.
    /// </summary>
    private float m_lastRefreshCDTime = 0.0f;
    /// <summary>
    /// Absolute game time at which the duel cooldown ends, set in RefreshSelfInfo as now plus the
    /// server's CDTime.
    /// </summary>
    private float m_duelCDTime = 0.0f;
    /// <summary>
    /// True once RefreshCD has switched the panel into cooldown mode; while set, duel clicks only
    /// show a tip.
    /// </summary>
    private bool m_isDuelCD = false;
    /// <summary>
    /// Cost of the next duel purchase, written as a side effect of CheckBuyTimes and shown or
    /// quoted by ShowBuyTimes and HandleMultiBtn.
    /// </summary>
    private int m_cost = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base window opens or closes.
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            InitTopBar();
            InitWindowDetail();
            // Tells the main city whether to show the arena red point, using PVPSys availability,
            // then asks the PVP red point to recheck.
            EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ArenaSystem, GameRoot.GetGameSystem<PVPSys>().IsAvailable());
            EventSys.Instance.AddEvent(EEventType.UI_Msg_checkPvpRedPoint);
        }
        else
            ClearWindowDetail();
    }

    // 检查是打破历史排行
    public bool CheckHistoryRank()
    {
        // A numerically smaller rank is a better place, so a true result means the opponent chosen
        // for the duel ranks above the player's best recorded rank.
        if (m_enemyList[m_duelIndex].base_data.rank < m_data[0].historyRank)
            return true;
        return false;
    }


    private void ClearWindowDetail()
    {
        // Closing stops the countdown, because Update only ticks while this is above 0.
        m_lastRefreshCDTime = 0.0f;

		SetHelpBtnLabel(GetTrans(GetTrans("helpBtn"), "label"), new Vector2(12f, 0f), TextData.GetText(TextDataEnum.ci_jijinzhen_3));
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Array references are bound here once, so later replacements of whole arrays inside
        // PVPSys would not be seen, but element writes are.
        m_enemyList = GameRoot.GetGameSystem<PVPSys>().m_enemyList;
        m_data = GameRoot.GetGameSystem<PVPSys>().m_data;

		// param1 is passed on as the refresh type: 0 redraws cards, 1 only weapons, higher values
		// both.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshPVPCardAndWeapon,
			(eventId, param1, param2) => 
			{
			RefreshCardOrWeapon((int)param1);
		}
		);
		EventSys.Instance.AddHander(EEventType.SwapWeapon, (eventId, param1, param2) => { RefreshWeapon(); });

        // Registers how the arena window is opened through the window manager, routing the open
        // through PVPSys.OpenPvpWin.
        TortaDorWindowMgr.Instance.AddOpenWinFunction(TortaDorWindowEnum.pky_pvp_ui_window, m_luaWindowName, () =>
        {
            GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
        });
    }

    public override void InitDic()
    {
        // CreateWindow must run only once, otherwise the event handlers above would be added
        // again.
        if (!m_hasCreated)
            CreateWindow();
    }

    private void SelectedCardCbk()
    {
        // Runs after card selection confirms, or directly when selection is not allowed; it closes
        // the selector and redraws the team cards.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false);
        RefreshCardOrWeapon();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by the shared gate skip both the base handling and every case below.
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        string widgetName = gb.name;
        bool duel = false;
        bool hero = false;
        int index = 0;

        // Hero and duel buttons only record a flag and slot index here; the actual work runs after
        // the switch.
        switch (widgetName)
        {
            case "hero_pic_0":
                hero = true;
                index = 0;
                break;
            case "hero_pic_1":
                hero = true;
                index = 1;
                break;
            case "hero_pic_2":
                hero = true;
                index = 2;
                break;
            case "duel_btn_0":
                duel = true;
                index = 0;
                break;
            case "duel_btn_1":
                duel = true;
                index = 1;
                break;
            case "duel_btn_2":
                duel = true;
                index = 2;
                break;

            case "helpBtn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_rule_ui_window, true);
                break;
            case "ranking":
                RankSys.Instance.OpenRankWindow(tortador.RankEnum.TYPE_ARENA);
                break;
            case "record":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_record_ui_window, true);
                break;
            case "shop":
                OpenArenaWindow();
                break;
			case "weapon2":
 				// The weapon window opens from the secondary slot only once a secondary weapon may
 				// be worn.
 				if (!EquipSys.CheckCanWearSecondaryWeapon())
					break;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true);
				break;
			case "weapon1":
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true);
				break;
            case "hero1":
            case "hero2":
            case "hero3":
            case "team_btn":
                // Team buttons open card selection for team 7, the same team RefreshCardOrWeapon
                // shows; if selection is not allowed the callback runs at once.
                if (CCardSys.Instance.CheckCanSelectCard())
                {
                    HandleCardSelectWindow.m_okBtnFunc = SelectedCardCbk;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 7);
                }
                else
                    SelectedCardCbk();
                break;
            case "multi_btn":
                HandleMultiBtn();
                break;
			case "swapweapon_btn":
				OnSwapWeaponClicked();
				break;
            case "back_btn":
                // Leaving the window resets the mount follow system and, through Lua, the magic
                // weapon system's current system ID to 0.
                MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_NONE);
                var magicWeaponSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
                magicWeaponSys.CallLuaFunc("SetCurUseSysID", 0);
                break;
        }

        if (duel)
        {
            // With no duels left an error window is shown instead; the cooldown check is not
            // reached.
            if (m_data[0].times <= 0)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_PVPOutOfChance);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
            }
            else
            {
                if (m_isDuelCD)
                {
                    WindowRoot.ShowTips(TextData.GetText(EnumText.ET_PVPCDing));
                    return;
                }

                // The index is stored both here and in PVPSys before the request, because
                // SendRequestDuel and the fight state read it later.
                m_duelIndex = index;
                pvp_sys.SetDuelIndex(index);

                // When card selection is allowed the duel request waits for the selector's OK
                // button; otherwise it is sent at once.
                if (CCardSys.Instance.CheckCanSelectCard())
                {
                    HandleCardSelectWindow.m_okBtnFunc = SendRequestDuel;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 5);
                }
                else
                    SendRequestDuel();
            }
        }

        if (hero)
            SendGetEnemyInfo(index);
    }

	private void OnSwapWeaponClicked()
	{
		EquipSys.Instance.SwapWeapon(WeaponSwapType.PVP);
	}

    // 检查购买次数
    private bool CheckBuyTimes()
    {
        var resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        // Looks up the cost table entry keyed by 1 and the next purchase number, for example
        // buy_times 2 looks up entry 3.
        zenrelin.Buytimes s =
            (zenrelin.Buytimes)resourceSys.GetEntry<zenrelin.ResBuytimesList>(new zenrelin.BuytimesID(1, m_data[0].buy_times + 1));
        // Buying fails when the next entry is missing or the current VIP level allows fewer
        // purchases; with buy_times 2 and arenatimes 2, purchase 3 exceeds the allowance.
        if (s == null || VipSys.Instance.GetCurrentVip().arenatimes < m_data[0].buy_times + 1)
        {
            // Even on failure m_cost is filled for display: the next entry's price if it exists,
            // else the current entry's price, else 0.
            if (s != null) m_cost = s.coinnum;
            else
            {
                s = (zenrelin.Buytimes)resourceSys.GetEntry<zenrelin.ResBuytimesList>(new zenrelin.BuytimesID(1, m_data[0].buy_times));
                m_cost = s == null ? 0 : s.coinnum;
            }
            return false;
        }

        m_cost = s.coinnum;
        return true;
    }

    private void InitWindowDetail()
    {
        SetStaticData();

        // Without arena data nothing is drawn; only an error is logged.
        if (m_data[0] != null)
        {
            // Cached opponent details are invalidated first, so the next portrait click restarts
            // the fetch timer.
            ClearEnemyDetailData();
            RefreshData();
        }
        else
            CDebug.LogError("HandlePVPMainWindow m_data[0] is null!!!!");
    }

    private void SetStaticData()
    {
        Transform shishen = null;
        // Team slots hero1 to hero3 get the same default caption text.
        for (int pos = 1; pos <= 3; ++pos)
        {
            shishen = GetTrans("hero" + pos);
            SetLabel(GetTrans(shishen, "text"), TextData.GetText(EnumText.ET_WEISHANGZHEN));
        }

        SetHelpBtnLabel(GetTrans(GetTrans("helpBtn"), "label"), Vector2.zero, TextData.GetText(EnumText.ET_Ask));

		SetLabel(GetTrans(GetTrans("weapon1"), "name"), TextData.GetText(EnumText.ET_PrimaryWeapon));
		SetLabel(GetTrans(GetTrans("weapon2"), "name"), TextData.GetText(EnumText.ET_SecondaryWeapon));
    }

    private void SetHelpBtnLabel(Transform trans, Vector2 spacing, string tittle)
    {
        SetLabelSpace(trans, spacing);
        SetLabel(trans, tittle);
    }
    private void SetLabelSpace(Transform trans, Vector2 spacing)
    {
        // Missing transforms or labels are ignored; when present, the label's horizontal spacing
        // is set to 0.
        if (trans != null)
        {
            UILabel label = trans.GetComponent<UILabel>();
            if (label != null)
                label.spacingX = 0;
        }
    }

    private void RefreshData()
    {
        // RefreshSelfInfo runs before RefreshEnemyInfo, and the two RefreshCardOrWeapon calls draw
        // cards (type 0) then weapons (type 1).
        RefreshSelfInfo();
        RefreshEnemyInfo();
        RefreshCardOrWeapon();
        RefreshCardOrWeapon(1);
    }

	/// <summary>
	/// 刷新武器
	/// </summary>
	private void RefreshWeapon()
	{
		Transform weapon = GetTrans("weapon1");
		// The returned system is not used.
		GameRoot.GetGameSystem<ResourceSys>();
		EquipData mainWeapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.PVP);
		// The main weapon's icon and quality frame show only for an available item; the level is
		// set in every case.
		if (EquipSys.CheckEquipAvailable(mainWeapon))
		{
			SetActive(GetTrans(weapon, "icon"), true);
			SetSprite(GetTrans(weapon, "icon"), mainWeapon.m_tableData.icon);
			SetActive(GetTrans(weapon, "frame"), true);
			SetQulity(GetTrans(weapon, "frame"), mainWeapon.m_tableData.quality);
		}
		else
		{
			SetActive(GetTrans(weapon, "icon"), false);
			SetActive(GetTrans(weapon, "frame"), false);
		}
		SetWeaponLevel(mainWeapon, weapon);

		weapon = GetTrans("weapon2");
		EquipData oppWeapon = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.PVP);
		// When the secondary slot is still locked, the lock and the required level from the
		// function-open table are shown and every item visual is hidden.
		if (!EquipSys.CheckCanWearSecondaryWeapon())
		{
			SetActive(GetTrans(weapon, "lock"), true);
			SetLabel(GetTrans(weapon, "lock_level"), "lv" + OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SecondWeapon));
			SetActive(GetTrans(weapon, "icon"), false);
			SetActive(GetTrans(weapon, "frame"), false);
			SetActive(GetTrans(weapon, "no_equip"), false);
		}
		else
		{
			SetActive(GetTrans(weapon, "lock"), false);
			// With the slot open, an empty slot shows the no_equip marker; otherwise the icon and
			// quality frame replace it.
			if (!EquipSys.CheckEquipAvailable(oppWeapon))
			{
				SetActive(GetTrans(weapon, "icon"), false);
				SetActive(GetTrans(weapon, "frame"), false);
				SetActive(GetTrans(weapon, "no_equip"), true);
			}
			else
			{
				SetActive(GetTrans(weapon, "no_equip"), false);
				SetActive(GetTrans(weapon, "icon"), true);
				SetActive(GetTrans(weapon, "frame"), true);
				SetSprite(GetTrans(weapon, "icon"), oppWeapon.m_tableData.icon);
				SetQulity(GetTrans(weapon, "frame"), oppWeapon.m_tableData.quality);
			}
		}
		SetWeaponLevel(oppWeapon, weapon);
	}
	/// <summary>
	/// 刷新卡牌或武器
	/// </summary>
	/// <param name="type"></param>
	private void RefreshCardOrWeapon(int type = 0)
	{
		// The combat power label is refreshed on every call, whatever the type.
		SetLabel(GetTrans(GetTrans("power_root"), "value"), CombatValue.GetCurrentTotalDefCombat());

		// For the listed regional builds, the extra power caption is hidden when the language is
		// Thai and shown otherwise.
		if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea()) {
			LangEnum lang = MultilingualSys.Instance.GetLang();
			if (lang == LangEnum.TH)
			{
				SetActive(GetTrans("power_root/text/text1"), false);
			}else{
				SetActive(GetTrans("power_root/text/text1"), true);
			}
		}
		// Type 1 stops after weapons; any higher type also continues into the card section; type 0
		// skips weapons.
		if (type > 0) 
		{
			RefreshWeapon ();
			if (type == 1) {
				return;
			}
		}
		Transform cardRoot = GetTrans("card_root");
		Transform t = null;

		List<int> l = new List<int>();
		// Team 7's card list is used when present; otherwise an empty list leaves all three slots
		// empty.
		if (CCardSys.Instance.m_cardTeamList.ContainsKey(7))
			l = CCardSys.Instance.m_cardTeamList[7];
		for (int i = 1; i < 4; ++i)
		{
			t = GetTrans(cardRoot, "hero" + i);
			// Slot i shows the card at list index i - 1 when the team has at least i cards, for
			// example a 2-card team fills slots 1 and 2 and draws slot 3 with card ID 0.
			if (l.Count >= i)
				InitCard(t, l[i - 1], i, 15);
			else
				InitCard(t, 0, i, 1);

			SetActive(GetTrans(t, "name"), false);
		}

		cardRoot = GetTrans("card_team_root");
		// When a better team is possible the team title switches text and a marker appears:
		// Chinese uses the effect object, other languages use better_redpot.
		if (NeedTipChangeCard())
		{
			var multilingualSys = MultilingualSys.Instance;
			var lang = multilingualSys.GetLang();
			SetActive(GetTrans(cardRoot, "redpot"), true);
			SetLabel(GetTrans(cardRoot, "card_tittle"), TextData.GetText(TextDataEnum.ci_jijinzhen_13));

			if (lang == LangEnum.ZN)
			{
				SetActive(GetTrans("fx_genghao_ui_card"), true);
				SetActive(GetTrans("better_redpot"), false);
			}
			else{
				SetActive(GetTrans("fx_genghao_ui_card"), false);
				SetActive(GetTrans("better_redpot"), true);
			}
		}
		else
		{
			SetActive(GetTrans(cardRoot, "redpot"), false);
			SetActive(GetTrans("better_redpot"), false);
			SetLabel(GetTrans(cardRoot, "card_tittle"), TextData.GetText(TextDataEnum.ci_jijinzhen_12));
			SetActive(GetTrans("fx_genghao_ui_card"), false);
		}
	}

    // 是否需要提示更换卡牌搭配
    private bool NeedTipChangeCard()
    {
        // From the level in constant 190023 upwards the tip is never shown.
        if (CAccMgr.Instance.Level >= ConstantsData.GetValue(190023))
            return false;

        int teamCount = 0;
        int alreadyHaveCardNum = 0;
        int enableCardCount = 0;

        // Open team slots come from three level thresholds, checked from highest to lowest, so the
        // first one met wins; below all of them teamCount stays 0.
        if (CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount3Lv))
            teamCount = 3;
        else if (CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount2Lv))
            teamCount = 2;
        else if (CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv))
            teamCount = 1;

        if (CCardSys.Instance.m_cardTeamList.ContainsKey(7))
            alreadyHaveCardNum = CCardSys.Instance.m_cardTeamList[7].Count;

        enableCardCount = CCardSys.Instance.GetEnableCardList(0, false).Count;
        // The tip shows only when there are more usable cards than placed cards and more open
        // slots than placed cards; level with 2 slots, 1 placed card and 4 usable cards gives
        // true.
        if (enableCardCount > alreadyHaveCardNum && teamCount > alreadyHaveCardNum)
            return true;
        return false;
    }

    // 清除CD
    private void ClearCD()
    {
        m_lastRefreshCDTime = 0.0f;

        m_duelCDTime = 0.0f;
        m_isDuelCD = false;

        // PVPSys keeps its own cooldown, which GetMultiBtnState reads, so it is reset along with
        // the local fields.
        pvp_sys.ResetCDTime();

        // The main city red point follows whether any duels remain.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ArenaSystem, m_data[0].times > 0);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkPvpRedPoint);

        SetActive(GetTrans("title_cd"), false);
        SetActive(GetTrans("cost_root"), false);
        SetActive(GetTrans("refresh_enemy_label"), true);
        SetLabel(GetTrans("refresh_enemy_label"), TextData.GetText(EnumText.ET_Refresh));
    }

    // 刷新CD
    private void RefreshCD()
    {
        // Remaining cooldown; when it reaches 0 or below ClearCD restores the refresh button and
        // stops the countdown.
        float lastCdTime = m_duelCDTime - GameRoot.m_gameTime;
        if (lastCdTime <= 0)
        {
            ClearCD();
            return;
        }

        // The integer cast happens before the division, so 125.7 seconds left becomes 125, giving
        // "02" minutes and "05" seconds, shown as 02:05.
        string enemyTips = string.Format("{0:D2}", (int)lastCdTime / 60);
        enemyTips = enemyTips + ":" + string.Format("{0:D2}", (int)lastCdTime % 60);

        // Switching into cooldown mode happens only on the first tick; later ticks just update the
        // time text.
        if (!m_isDuelCD)
        {
            m_isDuelCD = true;

            EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ArenaSystem, false);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_checkPvpRedPoint);

            SetActive(GetTrans("title_cd"), true);
            SetActive(GetTrans("cost_root"), true);
            SetActive(GetTrans("refresh_enemy_label"), false);

            // The cost shown while cooling down is the fixed value 10, not m_cost.
            SetLabel(GetTrans("cost_value"), 10);
            SetLabel(GetTrans("multi_btn_label"), TextData.GetText(EnumText.ET_DuelImme));
        }

        SetLabel(GetTrans("title_cd"), TextData.GetText(EnumText.ET_CDtime) + enemyTips + "）");
        // Stamping the time keeps Update calling this about once per second.
        m_lastRefreshCDTime = GameRoot.m_gameTime;
    }

    // 对战CD
    private void Update()
    {
        base.Update();
        // Runs only while a countdown is active; the more-than-one-second gap limits redraws to
        // roughly once per second.
        if (m_lastRefreshCDTime > 0.0f && GameRoot.m_gameTime - m_lastRefreshCDTime > 1.0f)
            RefreshCD();
    }

    private void ShowBuyTimes()
    {
        // Switches the bottom-right button into purchase mode, showing m_cost, which CheckBuyTimes
        // must have set before.
        SetActive(GetTrans("multi_btn"), true);
        SetActive(GetTrans("title_cd"), false);
        SetActive(GetTrans("cost_root"), true);
        SetActive(GetTrans("refresh_enemy_label"), false);

        SetLabel(GetTrans("cost_value"), m_cost);
        SetLabel(GetTrans("multi_btn_label"), TextData.GetText(EnumText.ET_Buy));
    }

    // 获取右下方按钮状态
    // 1.有次数并且对战CD中 2.有次数无对战CD 3.无次数vip<18 4.无次数vip>=18 5.无次数无VIP
    private int GetMultiBtnState()
    {
        // Remaining duels are checked first; only with none left does CheckBuyTimes decide, and it
        // also updates m_cost as a side effect.
        if (m_data[0].times > 0)
        {
            if (pvp_sys.IsCD())
                return 1;
            else
                return 2;
        }
        else
        {
            // A possible purchase gives state 4; otherwise the VIP level splits the rest, below 18
            // giving 3 and 18 or above giving 5.
            if (CheckBuyTimes())
                return 4;
            else
            {
                if (VipSys.Instance.GetVipLv() < 18)
                    return 3;
                else
                    return 5;
            }
        }
    }

    private void HandleMultiBtn()
    {
        // State 5 matches no case below, so the click does nothing then.
        int state = GetMultiBtnState();
        switch (state)
        {
            case 1:
                {
                    HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_PVPResetCD);

                    // The reset request is sent only if the player confirms in the dialog.
                    HandleErrorWindow.m_okCallBack = (p1, p2) => SendResetCD();

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
                    break;
                }
            case 2:
                SendRefreshData();
                break;
            case 3:
                BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_PVPCantBuy, 0, null);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
                break;
            case 4:
                // The confirmation text quotes m_cost, which GetMultiBtnState just refreshed
                // through CheckBuyTimes.
                HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_PVPBux, m_cost.ToString());

                HandleErrorWindow.m_okCallBack = (p1, p2) => SendBuyTimes();

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
                break;
        }
    }

    private void RefreshSelfInfo()
    {
        Transform t = GetTrans("self_info");
        SetLabel(GetTrans(t, "cur_value"), m_data[0].currRank);
        // Remaining duels are shown against a fixed total of 5.
        SetLabel(GetTrans(t, "times_value"), m_data[0].times + "/" + "5");

        int state = GetMultiBtnState();
        switch (state)
        {
            case 1:
            {
                SetActive(GetTrans("multi_btn"), true);
                // The server gives the remaining cooldown, so it is turned into an absolute end
                // time before RefreshCD starts counting.
                m_duelCDTime = GameRoot.m_gameTime + m_data[0].CDTime;
                RefreshCD();
                break;
            }
            case 2:
            {
                SetActive(GetTrans("multi_btn"), true);
                // With duels left and no cooldown the panel shows the refresh button and any
                // running countdown stops.
                ClearCD();
                break;
            }
            case 3:
            case 4:
            {
                ShowBuyTimes();
                break;
            }
            // 无次数无线VIP
            case 5:
            {
                SetActive(GetTrans("title_cd"), false);
                SetActive(GetTrans("multi_btn"), false);
                SetActive(GetTrans("cost_root"), false);
                break;
            }
        }
    }

    private void RefreshEnemyInfo()
    {
        string slotName = null;
        Transform t = null;
        ResourceSys resoureSys = GameRoot.GetGameSystem<ResourceSys>();

        var opponentLst = m_data[0].opponent;
        if (opponentLst == null)
            return;

        // Opponents are sorted in place by ascending rank number, so slot 0 holds the best-ranked
        // one.
        if (opponentLst.Count > 1)
            opponentLst.Sort((x, y) => x.rank - y.rank);

        bool haveEnemy = false;
        for (int i = 0; i < 3; ++i)
        {
            slotName = "hero_card_" + i;
            t = GetTrans(slotName);
            // Slots beyond the number of opponents are hidden; each filled slot also copies its
            // opponent into the shared enemy list.
            if (i >= opponentLst.Count)
                SetActive(t, false);
            else
            {
                SetActive(t, true);
                haveEnemy = true;
                SetSprite(GetTrans(t, "hero_pic"), GetHeadByAvatar(opponentLst[i].avtar));
                SetLabel(GetTrans(t, "level_value"), opponentLst[i].level);
                SetLabel(GetTrans(t, "name"), opponentLst[i].name);
                SetLabel(GetTrans(t, "ranking_value"), opponentLst[i].rank);
                SetLabel(GetTrans(t, "strength_value"), opponentLst[i].fight);
                m_enemyList[i].base_data = opponentLst[i];
            }
        }

        // When no opponent was shown, a label saying there is no enemy appears instead.
        if (!haveEnemy)
        {
            SetActive(GetTrans("rank_1_label"), true);
            SetLabel(GetTrans("rank_1_label"), TextData.GetText(EnumText.ET_NoEnemy));
        }
        else
            SetActive(GetTrans("rank_1_label"), false);
    }

    private void GoFight()
    {
        GameRoot.Instance.ChangeState(EGameStateType.PVPState);
    }

    private void ClearEnemyDetailData()
    {
        // A start_time of 0 makes the next SendGetEnemyInfo for that slot take the fetch branch.
        foreach (var item in m_enemyList)
            item.start_time = 0.0f;
    }

    // 获取对手信息
    private void SendGetEnemyInfo(int index)
    {
        GameRoot.GetGameSystem<PVPSys>().SetObserveIndex(index);

        int dataType = (int)EnumUISideType.EST_SelfType;
        // A slot never fetched, or fetched at least 300 time units ago, restarts its timer and
        // opens with EST_SelfType; for example start_time 100 and now 250 means 150 elapsed, so
        // the cached branch is taken.
        if (m_enemyList[index].start_time <= 0.0f ||
            GameRoot.m_gameTime - m_enemyList[index].start_time >= enemy_info_request_cd)
        {
            m_enemyList[index].start_time = GameRoot.m_gameTime;
        }
        else
        {
            // Within the time limit the cached detail is required; it is filled by
            // SendRequestDuel's reply, and without it the window is not opened.
            if(m_enemyList[index].data == null)
            {
                CDebug.LogError("[server] Enemy info is null!!!");
                return;
            }
            else
                dataType = (int)EnumUISideType.EST_EnemyType;
        }

        GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(dataType);
    }

    private void SendRequestDuel()
    {
        CSPackageBody body = new CSPackageBody();
        body.arenaStartReq = new CSArenaStartReq();
        // The duel request names the chosen opponent by its rid and rank from the data copied in
        // RefreshEnemyInfo.
        body.arenaStartReq.rid = m_enemyList[m_duelIndex].base_data.rid;
        body.arenaStartReq.rank = m_enemyList[m_duelIndex].base_data.rank;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ARENA_START, body, (SCPackage msg) =>
        {
            if (msg.body != null && msg.body.arenaStartRsp != null)
            {
                // The reply's detail is cached on the opponent before switching to the fight
                // state, which also makes it reusable in SendGetEnemyInfo.
                m_enemyList[m_duelIndex].data = msg.body.arenaStartRsp.detailInfo;
                SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
                GoFight();
                DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_jinjichang_Ex);
            }
        }, SendRefreshData);
    }

    private void SendResetCD()
    {
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ARENA_RESET_CD, null, (SCPackage msg) =>
        {
            PlayerDelayUISound(EnumUISounds.UI_Arena_Reset_1);
            ClearCD();
        });
    }

    private void SendBuyTimes()
    {
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ARENA_BUY_TIMES, null, (SCPackage msg) =>
        {
            // The purchase is applied locally, one more buy and one more duel, before the self
            // panel is redrawn.
            m_data[0].buy_times += 1;
            m_data[0].times += 1;
            RefreshSelfInfo();

            EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ArenaSystem, true);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_checkPvpRedPoint);
        });
    }

    private void SendRefreshData()
    {
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ARENA_DATA, null, (SCPackage msg) =>
        {
            if (msg.body != null && msg.body.arenaDataRsp != null)
            {
                // Replaces the shared arena data, then invalidates cached opponent details before
                // redrawing the opponents.
                m_data[0] = msg.body.arenaDataRsp;
                ClearEnemyDetailData();
                RefreshEnemyInfo();
				PlayUISound(EnumUISounds.ES_Read);
            }
        });
    }

    /// <summary>
    /// 开启竞技场商店
    /// </summary>
    private void OpenArenaWindow()
    {
        // Store data is fetched first when the arena store still needs it; the window opens only
        // after a reply with error number 0.
        if (StoreSys.Instance.CheckNeedInitData(StoreSys.EnumStoreType.EST_Arenal))
        {
            CSPackageBody body = new CSPackageBody();
            body.ShopPayUpdateReq = new CSShopPayUpdateReq();
            body.ShopPayUpdateReq.shopid = StoreSys.Instance.GetStoreID(StoreSys.EnumStoreType.EST_Arenal);
            // Requested as a normal update, not a paid refresh.
            body.ShopPayUpdateReq.ispay_update = false;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SHOP_PAY_UPDATE, body, msg =>
            {
                if ((int)msg.head.errno == 0)
                {
                    StoreSys.Instance.InitData(StoreSys.EnumStoreType.EST_Arenal, msg.body.ShopPayUpdateRsp.shop);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, 4);
                }
            });
        }
        else
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, 4);
    }
}
