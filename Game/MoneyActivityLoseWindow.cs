/*
 * Builds the result screen for a lost fight and, where needed, reports the fight to the server
 * first. When opened with state 0, activity fights (money, exp, protect-girl, equip) send an
 * activity-finish request and level fights send a level-finish request; the lose content appears
 * once the request is answered. Expedition, team-level and real-time PVP fights skip the request
 * and show the lose content at once. For non-PVP fights, the player's unlocked growth systems are
 * ranked by combat value and the weakest, up to three, fill the card buttons. A card's go button
 * opens that system's window and returns to the main city. smallIndex carries the ranking from
 * ShowLose to the click handler.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;

public class MoneyActivityLoseWindow : WindowRoot {
	/// <summary>
	/// Number of card buttons, named btn1 to btn3; also the most systems FindLowFightSys may
	/// return.
	/// </summary>
	private const int showNum = 3;

	/// <summary>
	/// EnumSysGroup values stored as ints, weakest first; entry i-1 belongs to button btn i and to
	/// click target go i.
	/// </summary>
	List<int> smallIndex = new List<int>();

	/// <summary>
	/// Layout positions of btn1..btn3, captured on the first ShowLose. Each later call restores
	/// them, because the one- and two-card layouts move the buttons.
	/// </summary>
	Vector3[] m_btnPos;

	/// <summary>
	/// Prefix joined with 1..showNum to build the names btn1, btn2, btn3.
	/// </summary>
	string card = "btn";

	/// <summary>
	/// Set in InitWindowDetail just before sendAcitivityFinishFightReq, which reads its ID and map
	/// name.
	/// </summary>
	CMoneyActivitySys.CMoneyActivityItem m_activityInfo;

	/// <summary>
	/// State 0 means the fight result has not been reported yet. Any other value shows the lose
	/// content at once and resets the fight account.
	/// </summary>
	public override void InitWindow (bool open = true, int state = 0) {
		InitCamera (open);
		base.InitWindow (open);
		if (open) {
			InitWindowDetail (state);
		}
	}

	public override void ClearEventHandler () {
		base.ClearEventHandler ();
	}

	void InitWindowDetail (int state) {
		SetActive (GetTrans ("loseLabel"), false);
		SetActive (GetTrans ("loseLabel"), false);
		if (state == 0) {
			// These fight types send no finish request, so the lose content is built right away.
			if (CFightInfoSys.Instance.getFightType () == FightType.TYPE_Activity_Expedition ||
				CFightInfoSys.Instance.getFightType () == FightType.TYPE_TeamFuBen ||
				RealTimePVPSys.Instance.CheckIsRTPVPState ()) {
				ShowLose ();
			} else {
				// The failure effect stays hidden until ShowLose turns it on after the server
				// reply.
				SetActive (GetTrans ("fx_ui_shibai_01"), false);
				if (GameRoot.GetGameSystem<CFightInfoSys> ().getFightType () == FightType.TYPE_Activity_Money || GameRoot.GetGameSystem<CFightInfoSys> ().getFightType () == FightType.TYPE_Activity_Exp ||
					GameRoot.GetGameSystem<CFightInfoSys> ().getFightType () == FightType.TYPE_Activity_Protect_Girl || GameRoot.GetGameSystem<CFightInfoSys> ().getFightType () == FightType.TYPE_Activity_Equip) {
					// Must be set before the request is built, since the request takes its map ID
					// and hash from this item.
					m_activityInfo = GameRoot.GetGameSystem<CMoneyActivitySys> ().getCurActivityItem ();
					sendAcitivityFinishFightReq ();
				} else if (GameRoot.GetGameSystem<CFightInfoSys> ().getFightType () == FightType.TYPE_Fuben) {
					sendFubenFinishFightReq ();
				}
			}
		} else {			
			// This path skips the server report, then clears the current fight account.
			ShowLose ();
			GameRoot.GetGameSystem<CFightInfoSys> ().resetCurFightAccount ();
		}
		// Runs on every open, whichever branch was taken above.
		SetDataEye ();
	}

	/// <summary>
	/// Maps the selected activity type to one analytics join event. Any type not listed sends
	/// nothing.
	/// </summary>
	void SetDataEye () {
		//DataEye
		ActivityType dataEyeActiveType = GameRoot.GetGameSystem<CMoneyActivitySys> ().getSelectActivityType ();
		if (dataEyeActiveType == ActivityType.Activity_Equip) {
			DataEyeSys.Instance.onEventjoin (DataEyeEvent_Join.DataEye_ActivityEquip);
		} else if (dataEyeActiveType == ActivityType.Activity_Exp) {
			DataEyeSys.Instance.onEventjoin (DataEyeEvent_Join.DataEye_ActivityExp);
		} else if (dataEyeActiveType == ActivityType.Activity_Gold) {
			DataEyeSys.Instance.onEventjoin (DataEyeEvent_Join.DataEye_ActivityMoney);
		} else if (dataEyeActiveType == ActivityType.Activity_ProectGirlOne) {
			DataEyeSys.Instance.onEventjoin (DataEyeEvent_Join.DataEye_ProtectDaQiao);
		} else if (dataEyeActiveType == ActivityType.Activity_ProectGirlTwo) {
			DataEyeSys.Instance.onEventjoin (DataEyeEvent_Join.DataEye_ProtectDiaoChan);
		} else if (dataEyeActiveType == ActivityType.Activity_ProectGirlThree) {
			DataEyeSys.Instance.onEventjoin (DataEyeEvent_Join.DataEye_ProtectZhenJi);
		}
	}

	void ShowLose () {
		// Real-time PVP hides all cards and shows a text naming the invited player. It also closes
		// the real-time PVP window.
		if (RealTimePVPSys.Instance.CheckIsRTPVPState ()) {
			SetActive (GetTrans ("btn1"), false);
			SetActive (GetTrans ("btn2"), false);
			SetActive (GetTrans ("btn3"), false);
			SetActive (GetTrans ("loseLabel"), true);
			SetLabel (GetTrans ("loseLabel"), TextData.GetText (173004, CSoloPvpSys.Instance.m_curInviteName));
			TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.rtpvp_ui_window, false);
		} else {
			SetActive (GetTrans ("btn1"), true);
			SetActive (GetTrans ("btn2"), true);
			SetActive (GetTrans ("btn3"), true);
			SetActive (GetTrans ("loseLabel"), false);
			// Returns between zero and showNum group values, ordered from lowest to highest combat
			// value.
			smallIndex = FindLowFightSys (showNum);
			if (m_btnPos == null) {
				m_btnPos = new Vector3[showNum];
				for (int i = 1; i <= showNum; ++i) {
					m_btnPos [i - 1] = GetTrans (card + i).localPosition;
				}
			}
			// Resetting the positions first keeps repeated calls from adding the half-width shift
			// again.
			for (int i = 1; i <= showNum; ++i) {
				GetTrans (card + i).localPosition = m_btnPos [i - 1];
			}
			// Only as many cards are filled as there are ranked systems; any extra buttons are
			// hidden below.
			for (int i = 1; i <= smallIndex.Count; ++i) {
				string btnPath = card + i;
				InitCard (GetTrans (btnPath), smallIndex [i - 1]);
			}

			// One card: btn1 takes btn2's restored position, the middle slot.
			if (smallIndex.Count == 1) {
				GetTrans ("btn1").localPosition = GetTrans ("btn2").localPosition;
				SetActive (GetTrans ("btn2"), false);
				SetActive (GetTrans ("btn3"), false);
			} else if (smallIndex.Count == 2) {
				// Two cards: btn1 moves right by half its sprite width, and btn2 gets the mirrored
				// x. Example: btn1 at x = -200 with width 160 ends at -120, and btn2 at 120.
				int abs = GetTrans ("btn1").GetComponent<UISprite> ().width / 2;
				GetTrans ("btn1").localPosition += new Vector3 (abs, 0, 0);
				Vector3 temp = GetTrans ("btn1").localPosition;
				temp.x = -temp.x;
				GetTrans ("btn2").localPosition = temp;
				SetActive (GetTrans ("btn3"), false);
			} else if (smallIndex.Count == 0) {
				SetActive (GetTrans ("btn1"), false);
				SetActive (GetTrans ("btn2"), false);
				SetActive (GetTrans ("btn3"), false);
			}

			// Shown only in the non-PVP path.
			SetActive (GetTrans ("fx_ui_shibai_01"), true);
		}
	}

	void Update () {

	}

	protected override void CreateWindow () {
		base.CreateWindow ();

		// The handler stays registered while the window is closed; the m_open check makes it
		// ignore input then.
		EventSys.Instance.AddHander (EEventType.InputController, (eventId, p1, p2) => {
			if (m_open) {
				HandleInputController ((InputControllerSys.OperateItem)p1);
			}
		});
	}

	protected override void HandleWidgetClick (GameObject gb) {

		// CheckBtnCanClick gates the click before the base handler or any case below runs.
		if (!CheckBtnCanClick (gb, false)) {
			return;
		}

		base.HandleWidgetClick (gb);
		var widgetName = gb.name;
		var eventSys = GameRoot.GetGameSystem<EventSys> ();

		switch (widgetName) {
		case "btn_return":
			InitWindow (false);
			// In a team level, leaving goes through the team system's quit request instead of a
			// direct state change.
			if (GameState.GetGameType () == GameType.TYPE_TeamFuBen) {
				GameRoot.GetGameSystem<CTeamFuBenSys> ().SendQuitReq ();
			} else {
				GameRoot.Instance.ChangeState (EGameStateType.MainCityState, false);
			}
			break;
		case "go1":
			// go1..go3 read smallIndex at the same position as the card they sit on.
			DealGOBtnClick (smallIndex [0]);
			break;
		case "go2":
			DealGOBtnClick (smallIndex [1]);
			break;
		case "go3":
			DealGOBtnClick (smallIndex [2]);
			break;
		case "btn_strong":
			// Clears the open-window list, marks the newzdl window to open, then returns to the
			// main city.
			if (GameState.GetGameType () == GameType.TYPE_TeamFuBen) {
				GameRoot.GetGameSystem<CTeamFuBenSys> ().SendQuitToMain ();
			}
			InitWindow (false);
			TortaDorWindowMgr.Instance.ClearOpenedWindowList ();
			TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.newzdl_ui_window, true);
			GameRoot.Instance.ChangeState (EGameStateType.MainCityState, false);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Reports a finished activity fight. It copies the recorded fight statistics into an
	/// activity-finish request and shows the lose content when the server replies.
	/// </summary>
	void sendAcitivityFinishFightReq () {

		var finishData = GameRoot.GetGameSystem<CFightInfoSys> ().m_finishLevelData;

		CSPackageBody pkg = new CSPackageBody ();
		CSActivityFinishReq req = new CSActivityFinishReq ();

		req.mapID = m_activityInfo.m_ID;
		req.hp = finishData.m_HpRatioValue;
		req.hit = finishData.m_heroHurtedTime;
		req.conStrike = finishData.m_conStrikeNum;
		req.cardNum = finishData.m_cardUseNum;
		// Flags are encoded as 2 for true and 1 for false, both here and for unique.
		req.boss = finishData.m_bossIsCollapse ? 2 : 1;
		req.unique = finishData.m_usedPeerless ? 2 : 1;
		req.used_time = finishData.m_costTime;
		foreach (var item in finishData.m_hurtTrapIDList) {
			req.trapIDs.Add (item);
		}
		foreach (var item in finishData.m_useWeaponIDList) {
			req.weaponsets.Add (item);
		}
		foreach (var item in finishData.m_activedTrapIDList) {
			req.triggeredTrapIDs.Add (item);
		}

		// Hash of the activity's map file, taken from the item stored in m_activityInfo.
		req.md5 = TortaDorTools.getFileHash (m_activityInfo.m_mapName);

		// NPC IDs are sent only in defend and convoy game types.
		if ((GameState.GetGameType () == GameType.TYPE_Defend || GameState.GetGameType () == GameType.TYPE_Convoy)) {
			foreach (var item in finishData.m_npcIDList) {
				req.NPCs.Add (item);
			}
		}

		var singleLevelKillMonsterDic = finishData.m_singleLevelKillMonsterIDs;
		// Only the dictionary's values are sent; its keys are dropped.
		foreach (var item in singleLevelKillMonsterDic) {
			req.killMonsterIDs.Add (item.Value);
		}
		// Status is always 0 here, since this window only handles a lost fight.
		req.status = 0;
		pkg.activityFinishReq = req;

		// Passed by reference before sending, so the check system may change the package.
		CAttCheckSys.Instance.HandleBattleOver (ref pkg);
		// No failure callback is given, so the lose content appears only on a response.
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_ACTIVITY_FINISH, pkg, msg => {
			ShowLose ();
		}, null, false, false);
	}

	/// <summary>
	/// Same request as the activity version, but for a level fight. The map ID comes from the level
	/// system, and status is taken from the level state.
	/// </summary>
	void sendFubenFinishFightReq () {

		var player = CPlayer.GetSelf ();
		var finishData = GameRoot.GetGameSystem<CFightInfoSys> ().m_finishLevelData;

		CSPackageBody pkg = new CSPackageBody ();
		CSPworldFinishReq req = new CSPworldFinishReq ();

		req.mapID = GameRoot.GetGameSystem<CFuBenSys> ().getCurFightLevelId ();
		req.hp = finishData.m_HpRatioValue;
		req.hit = finishData.m_heroHurtedTime;
		req.conStrike = finishData.m_conStrikeNum;
		req.cardNum = finishData.m_cardUseNum;
		req.boss = finishData.m_bossIsCollapse ? 2 : 1;
		req.unique = finishData.m_usedPeerless ? 2 : 1;
		req.used_time = finishData.m_costTime;
		foreach (var item in finishData.m_hurtTrapIDList) {
			req.trapIDs.Add (item);
		}
		foreach (var item in finishData.m_useWeaponIDList) {
			req.weaponsets.Add (item);
		}
		foreach (var item in finishData.m_activedTrapIDList) {
			req.triggeredTrapIDs.Add (item);
		}

		// The level data is looked up only to get the map name for the file hash.
		var LData = GameRoot.GetGameSystem<CFuBenSys> ().getLevelDataById (req.mapID);

		req.md5 = TortaDorTools.getFileHash (LData.m_mapName);

		if ((GameState.GetGameType () == GameType.TYPE_Defend || GameState.GetGameType () == GameType.TYPE_Convoy)) {
			foreach (var item in finishData.m_npcIDList) {
				req.NPCs.Add (item);
			}
		}

		var singleLevelKillMonsterDic = finishData.m_singleLevelKillMonsterIDs;
		foreach (var item in singleLevelKillMonsterDic) {
			req.killMonsterIDs.Add (item.Value);
		}
		// Player death, NPC death and timeout give status 0; completion gives 1. Any other state
		// leaves the field at its default.
		if (GameState.GetLevelStateType () == GameState.ELevelStateType.Level_PlayerDie ||
			GameState.GetLevelStateType () == GameState.ELevelStateType.Level_NPCDie ||
			GameState.GetLevelStateType () == GameState.ELevelStateType.Level_TimeOver) {
			req.status = 0;
		} else if (GameState.GetLevelStateType () == GameState.ELevelStateType.Level_Complete) {
			req.status = 1;
		}
		pkg.pworldFinishReq = req;
		CAttCheckSys.Instance.HandleBattleOver (ref pkg);
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_PWORLD_FINISH, pkg, msg => {
				// On success, the lose content is shown only if the level state is still a losing
				// one. The failure callback below shows it unconditionally.
				if (GameState.GetLevelStateType () == GameState.ELevelStateType.Level_PlayerDie ||
					GameState.GetLevelStateType () == GameState.ELevelStateType.Level_NPCDie ||
					GameState.GetLevelStateType () == GameState.ELevelStateType.Level_TimeOver) {
					ShowLose ();
				}
			},
			() => {
				ShowLose ();
			}, false, false);
	}

	/// <summary>
	/// Pairs a combat value with its EnumSysGroup stored as an int, so ranking can be done by
	/// value.
	/// </summary>
	class FightInfo {
		public int fightPower;
		public int sysIndex;

		public FightInfo (int fightPower, int sysIndex) {
			this.fightPower = fightPower;
			this.sysIndex = sysIndex;
		}
	}

	/// <summary>
	/// Orders by combat value in ascending order, so the weakest system comes first.
	/// </summary>
	private int CompareF (FightInfo info_1, FightInfo info_2) {
		return info_1.fightPower.CompareTo (info_2.fightPower);
	}

	/// <summary>
	/// Scores each unlocked group with its combat value, sorts, and keeps the first num. Example:
	/// Equip 500, Skill 300, Gem 800 with num 3 gives [2, 0, 4]. With only two unlocked, two are
	/// returned.
	/// </summary>
	List<int> FindLowFightSys (int num) {
		List<EnumSysGroup> groupList = SplitOpenedSys ();
		List<FightInfo> fightInfoList = new List<FightInfo> ();
		for (int i = 0; i < groupList.Count; ++i) {
			EnumSysGroup enumGroup = groupList[i];
			switch (enumGroup) {
				case EnumSysGroup.EBG_Equip:
					fightInfoList.Add (new FightInfo (CombatValue.GetTotalNewEquipCombat (), (int) enumGroup));
					break;
				case EnumSysGroup.EBG_Weapon:
					fightInfoList.Add (new FightInfo (CombatValue.GetTotalEquipCombat (), (int) enumGroup));
					break;
				case EnumSysGroup.EBG_Skill:
					fightInfoList.Add (new FightInfo (CombatValue.GetTotalAttSkillCombatValue (CombatValue.CombatValueType.AttackCombat), (int) enumGroup));
					break;
				case EnumSysGroup.EBG_MingJang:
					fightInfoList.Add (new FightInfo (CombatValue.GetCurrentUseCardTeamCombat (CombatValue.CombatValueType.AttackCombat), (int) enumGroup));
					break;
				case EnumSysGroup.EBG_Gem:
					fightInfoList.Add (new FightInfo (CombatValue.GetTotalGemCombat (), (int) enumGroup));
					break;
				case EnumSysGroup.EBG_HolyMonster:
					fightInfoList.Add (new FightInfo (CombatValue.GetConstellationCombatValue (), (int) enumGroup));
					break;
				default:
					break;
			}
		}
		// 排序
		List<int> ret = new List<int> ();
		// List.Sort is not stable, so systems with equal values may appear in either order.
		fightInfoList.Sort (this.CompareF);
		for (int i = 0; i < num && i < fightInfoList.Count; ++i) {
			ret.Add (fightInfoList[i].sysIndex);
		}
		return ret;
	}

	/// <summary>
	/// Fills one card with the grade badge, name text and icon for its system group. A value
	/// outside the enum leaves the card unchanged.
	/// </summary>
	void InitCard (Transform card, int sysType) {
		var go = GetTrans (card, "go");

		EnumSysGroup enumGroup = (EnumSysGroup) (sysType);
		switch (enumGroup) {
			case EnumSysGroup.EBG_Equip:
				{
					SetScoreLevel (GetTrans (card, "zdl"), CombatValue.GetNewEquipCombatGrade ());
					SetLabel (GetTrans (card, "label"), TextData.GetText (EnumText.ET_CVWEquipSys));
					SetSprite (GetTrans (card, "pic"), "jiesuan_zhuangbei");
				}
				break;
			case EnumSysGroup.EBG_Weapon:
				{
					SetScoreLevel (GetTrans (card, "zdl"), CombatValue.GetEquipmentsCombatGrade ());
					SetLabel (GetTrans (card, "label"), TextData.GetText (400105));
					SetSprite (GetTrans (card, "pic"), "jiesuan_zhuangbei");
				}
				break;
			case EnumSysGroup.EBG_Skill:
				{
					SetScoreLevel (GetTrans (card, "zdl"), CombatValue.GetSkillCombatGrade ());
					SetLabel (GetTrans (card, "label"), TextData.GetText (EnumText.ET_CVWSkillSys));
					SetSprite (GetTrans (card, "pic"), "jiesuan_jineng");
				}
				break;
			case EnumSysGroup.EBG_MingJang:
				{
					SetScoreLevel (GetTrans (card, "zdl"), CombatValue.GetCardCombatGrade ());
					SetLabel (GetTrans (card, "label"), TextData.GetText (EnumText.ET_CVWCardSys));
					SetSprite (GetTrans (card, "pic"), "jiesuan_mingjiang");
				}
				break;
			case EnumSysGroup.EBG_Gem:
				{
					SetScoreLevel (GetTrans (card, "zdl"), CombatValue.GetGemCombatGrade ());
					SetLabel (GetTrans (card, "label"), TextData.GetText (1625));
					SetSprite (GetTrans (card, "pic"), "jiesuan_baoshi");
				}
				break;
			case EnumSysGroup.EBG_HolyMonster:
				{
					SetScoreLevel (GetTrans (card, "zdl"), CombatValue.GetHolyMonsterCombatGrade ());
					SetLabel (GetTrans (card, "label"), TextData.GetText (1629));
					SetSprite (GetTrans (card, "pic"), "jiesuan_shengshou");
				}
				break;
			default:
				break;
		}
	}

	//设置评分
	void SetScoreLevel (Transform trans, CombatValue.EnumCombatGrade enumGrade) {
		switch (enumGrade) {
			case CombatValue.EnumCombatGrade.ECG_SSS:
				SetActive (GetTrans (trans, "zdl_SSS"), true);
				break;

			case CombatValue.EnumCombatGrade.ECG_S:
				SetActive (GetTrans (trans, "zdl_S"), true);
				break;
			case CombatValue.EnumCombatGrade.ECG_A:
				SetActive (GetTrans (trans, "zdl_A"), true);
				break;
			case CombatValue.EnumCombatGrade.ECG_B:
				SetActive (GetTrans (trans, "zdl_B"), true);
				break;
			case CombatValue.EnumCombatGrade.ECG_C:
				SetActive (GetTrans (trans, "zdl_C"), true);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Values are cast to and from int through smallIndex, FightInfo and the switches. The numbers
	/// must stay the same in all of them.
	/// </summary>
	private enum EnumSysGroup {
		EBG_Equip = 0, //装备
		EBG_Weapon = 1, //武器
		EBG_Skill = 2, //技能
		EBG_MingJang = 3, //名将
		EBG_Gem = 4, //宝石
		EBG_HolyMonster = 5, //圣兽
	}

	// 将功能分成几组
	List<EnumSysGroup> SplitOpenedSys () {
		List<EnumSysGroup> openedList = new List<EnumSysGroup> ();
		int playerLevel = (int) CAccMgr.Instance.Level;

		if (playerLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction (EnumFunctionID.WeaponSystem)) {
			openedList.Add (EnumSysGroup.EBG_Equip);
		}
		if (playerLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction (EnumFunctionID.EquipSystem)) {
			openedList.Add (EnumSysGroup.EBG_Weapon);
		}
		if (playerLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction (EnumFunctionID.SkillSystem)) {
			openedList.Add (EnumSysGroup.EBG_Skill);
		}
		if (playerLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction (EnumFunctionID.Fujiang1System)) {
			openedList.Add (EnumSysGroup.EBG_MingJang);
		}
		if (playerLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction (EnumFunctionID.BaoShi)) {
			openedList.Add (EnumSysGroup.EBG_Gem);
		}
		if (playerLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction (EnumFunctionID.ShenShou)) {
			openedList.Add (EnumSysGroup.EBG_HolyMonster);
		}
		return openedList;
	}

	/// <summary>
	/// Closes this window and clears the open-window list, then queues the chosen system's window.
	/// In a team level it also sends the quit-to-main request before switching to the main city.
	/// </summary>
	void DealGOBtnClick (int sysType) {
		InitWindow (false);
		TortaDorWindowMgr.Instance.ClearOpenedWindowList ();
		EnumSysGroup enumGroup = (EnumSysGroup) (sysType);
		switch (enumGroup) {
			case EnumSysGroup.EBG_Equip:
				{
					TortaDorWindowMgr.Instance.InsertOpenWindow (TortaDorWindowEnum.weapon_main_ui_window, 1);
				}
				break;
			case EnumSysGroup.EBG_Weapon:
				{
					TortaDorWindowMgr.Instance.InsertOpenWindow (TortaDorWindowEnum.ornament_main_ui_window, 0);
				}
				break;
			case EnumSysGroup.EBG_Skill:
				{
					TortaDorWindowMgr.Instance.InsertOpenWindow (TortaDorWindowEnum.first_skill_ui_window);
				}
				break;
			case EnumSysGroup.EBG_MingJang:
				{
					TortaDorWindowMgr.Instance.InsertOpenWindow (TortaDorWindowEnum.CardSys_ui_window);
				}
				break;
			case EnumSysGroup.EBG_Gem:
				{
					TortaDorWindowMgr.Instance.InsertOpenWindow (TortaDorWindowEnum.gem_main_ui_window);
				}
				break;
			case EnumSysGroup.EBG_HolyMonster:
				{
					TortaDorWindowMgr.Instance.InsertOpenWindow (TortaDorWindowEnum.constellation_main_ui_window);
				}
				break;
			default:
				break;
		}
		if (GameState.GetGameType () == GameType.TYPE_TeamFuBen) {
			GameRoot.GetGameSystem<CTeamFuBenSys> ().SendQuitToMain ();
		}
		GameRoot.Instance.ChangeState (EGameStateType.MainCityState, false);
	}
}
