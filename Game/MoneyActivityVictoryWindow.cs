/*
 * Shows the result screen after a money-activity fight (gold or exp mode) and animates it in timed
 * steps. InitWindowDetail reads the finished fight's account through HandleFinishFightAccount; on
 * a successful response ShowVictory queues the steps by delay (stars at 0s, conditions from 0.6s,
 * left panel at 2.5s, reward totals at 3s, VIP bonus and multiplier seal at 4s). The steps share
 * state in fields: the stored response, the condition reward total, and the roll values that
 * Update reads every frame to count the reward label upward. Failed or missing responses close the
 * window and return to the main city state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using LuaInterface;
using UnityEngine;

public class MoneyActivityVictoryWindow : WindowRoot
{
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, -1, false);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail();
		}
	}

	public override void ClearEventHandler()
	{
		base.ClearEventHandler();
	}

	public void itemShow_result(Transform trans)
	{
	}

	/// <summary>
	/// m_activityInfo must be set before any later step indexes m_levelCondition. The drop total is
	/// reset after HandleFinishFightAccount, but that is still in time because the conditions are
	/// first counted by a coroutine that starts 0.6s later.
	/// </summary>
	private void InitWindowDetail()
	{
		m_activityInfo = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
		SetActive(GetTrans("victory"), false);
		HandleFinishFightAccount();
		SetDataEye();
		m_conditionDropNum = 0;
	}

	private void SetDataEye()
	{
		ActivityType selectActivityType = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
		if (selectActivityType == ActivityType.Activity_Equip)
		{
			DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ActivityEquip);
		}
		else if (selectActivityType == ActivityType.Activity_Exp)
		{
			DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ActivityExp);
		}
		else if (selectActivityType == ActivityType.Activity_Gold)
		{
			DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ActivityMoney);
		}
	}

	/// <summary>
	/// currdropItems is read here, so a null list would throw.
	/// </summary>
	private void SaveDropData(SCActivityFinishRsp msg)
	{
		for (int i = 0; i < msg.currdropItems.Count; i++)
		{
		}
		List<CSItem> dropItems = msg.dropItems;
		if (msg.hideMonsterItem != null)
		{
			for (int j = 0; j < msg.hideMonsterItem.Count; j++)
			{
				int id = msg.hideMonsterItem[j].id;
			}
		}
		for (int k = 0; k < dropItems.Count; k++)
		{
			int id2 = dropItems[k].id;
		}
	}

	/// <summary>
	/// The delays set the order the later steps rely on. With three conditions the condition
	/// coroutine updates them at 0.6s, 1.1s and 1.6s, so m_conditionDropNum is complete before
	/// showThreeAction reads it at 3s. With six or more conditions, the last updates would land
	/// after 3s.
	/// </summary>
	private void ShowVictory(SCActivityFinishRsp msg)
	{
		SetActive(GetTrans("seal"), false);
		EventSys.Instance.AddEventNow(EEventType.LevelComplete, null, null);
		SoundManager.instance.PlaySounds(EnumCommonSounds.ES_LevelEndVictory);
		m_recVictoryMsg = msg;
		SetActive(GetTrans("victory"), true);
		SetActive(GetTrans("mission_right"), false);
		SetActive(GetTrans("btn_return"), false);
		SetActive(GetTrans("VIP_root"), false);
		showVictoryFirstAction(msg);
		Invoke("showVictoryStarAction", 0f);
		Invoke("delayShowConditionFinishAction", 0.6f);
		Invoke("showSecondAction", 2.5f);
		Invoke("showThreeAction", 3f);
		Invoke("showFourthAction", 4f);
	}

	/// <summary>
	/// Counts conditions whose status is 1 into m_starNum, which showVictoryStarAction uses. It
	/// also resets each row to the plain, unearned look. The response's starCond and the activity's
	/// m_levelCondition are read with the same index, so the activity needs at least as many
	/// conditions as the response.
	/// </summary>
	private void showVictoryFirstAction(SCActivityFinishRsp msg)
	{
		CMoneyActivitySys.CMoneyActivityItem curActivityItem = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
		m_starNum = 0;
		for (int i = 0; i < msg.starCond.Count; i++)
		{
			if (msg.starCond[i].status == 1)
			{
				m_starNum++;
			}
			SetActive(GetTrans(GetTrans("condition" + (i + 1)), "ico_finish"), false);
			SetActive(GetTrans(GetTrans("condition" + (i + 1)), "ico_diamond"), false);
			SetLabel(GetTrans(GetTrans("condition" + (i + 1)), "txt_get_info"), "[FFD47F]" + curActivityItem.m_levelCondition[i].information);
		}
	}

	private void delayShowConditionFinishAction()
	{
		StartCoroutine("showConditionFinishAction");
	}

	/// <summary>
	/// Walks the conditions one every 0.5s. A met row turns green and shows its icon and amount,
	/// and its amount is added to m_conditionDropNum. A missed row shows the not-got label instead.
	/// </summary>
	private IEnumerator showConditionFinishAction()
	{
		SCActivityFinishRsp scActivityFinishRsp = m_recVictoryMsg;
		CMoneyActivitySys.CMoneyActivityItem moneyAinfo = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
		int i = 0;
		while (i < scActivityFinishRsp.starCond.Count)
		{
			if (scActivityFinishRsp.starCond[i].status == 1)
			{
				Transform refTrans = GetTrans("condition" + (i + 1));
				Transform infoTrans = GetTrans(refTrans, "txt_get_info");
				SetLabel(infoTrans, "[00FF00]" + moneyAinfo.m_levelCondition[i].information);
				UILabel infoLabel = infoTrans.GetComponent<UILabel>();
				int labelWidth = infoLabel.width;
				Transform diaTrans = GetTrans(refTrans, "ico_diamond");
				SetActive(diaTrans, true);
				// When the condition's item id is 100040 and the level before the fight is at
				// least playerLevelLimit, the amount is shown multiplied by ratioExpToGold with
				// the money sprite. For example, 50 with a ratio of 10 shows 500.
				// m_conditionDropNum still gets the unscaled 50.
				if (m_activityInfo.m_levelCondition[i].id == 100040 && CFuBenSys.Instance.getPlayerLevelBeforeFight() >= playerLevelLimit)
				{
					SetSprite(diaTrans, "ico_hud_money");
					SetLabel(GetTrans(refTrans, "txt_num"), moneyAinfo.m_levelCondition[i].num * ratioExpToGold);
				}
				else
				{
					ResItem entry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_activityInfo.m_levelCondition[i].id) as ResItem;
					SetSprite(diaTrans, entry.icon1);
					SetLabel(GetTrans(refTrans, "txt_num"), moneyAinfo.m_levelCondition[i].num);
				}
				SetActive(GetTrans(refTrans, "ico_finish"), true);
				SetActive(GetTrans(refTrans, "txt_num"), true);
				m_conditionDropNum += moneyAinfo.m_levelCondition[i].num;
			}
			else
			{
				Transform refTrans = GetTrans("condition" + (i + 1));
				Transform infoTrans = GetTrans(refTrans, "txt_get_info");
				SetLabel(infoTrans, "[ffda99]" + moneyAinfo.m_levelCondition[i].information);
				UILabel infoLabel = infoTrans.GetComponent<UILabel>();
				int width = infoLabel.width;
				Transform notGetTrans = GetTrans(refTrans, "txt_not_get");
				SetActive(notGetTrans, true);
				// Places the not-got label 60 units to the right of the info text's end, using the
				// label width just measured after the text was set.
				notGetTrans.localPosition = new Vector3(infoTrans.localPosition.x + width + 60f, infoTrans.localPosition.y, infoTrans.localPosition.z);
				SetActive(GetTrans(refTrans, "ico_diamond"), false);
				SetActive(GetTrans(refTrans, "txt_num"), false);
				SetActive(GetTrans(refTrans, "ico_finish"), false);
			}
			yield return new WaitForSeconds(0.5f);
			i++;
		}
		yield break;
	}

	/// <summary>
	/// Star sounds are staggered by 0.5s from 1s, so three stars play at 1s, 1.5s and 2s.
	/// </summary>
	private void showVictoryStarAction()
	{
		SetActive(GetTrans("fx_ui_shengli_01"), true);
		for (int i = 1; i <= m_starNum; i++)
		{
			SetActive(GetTrans(i + "star"), true);
			Invoke("PlayStarFall", 1f + 0.5f * (i - 1));
		}
	}

	private void PlayStarFall()
	{
		PlayUISound(EnumCommonSounds.ES_StarFall);
	}

	/// <summary>
	/// Hides the finish icons of rows 1 to 3 whatever the actual condition count.
	/// </summary>
	private void showSecondAction()
	{
		PlayTweensInChildren(GetTrans("mission_left"), true);
		for (int i = 1; i <= 3; i++)
		{
			SetActive(GetTrans(GetTrans("condition" + i), "ico_finish"), false);
		}
	}

	/// <summary>
	/// Sets up the reward roll: m_lastNum is 0 and m_costTime is now, so Update counts the label
	/// from 0 up to m_addNum over one second.
	/// </summary>
	private void showThreeAction()
	{
		SCActivityFinishRsp recVictoryMsg = m_recVictoryMsg;
		SetActive(GetTrans("mission_right"), true);
		GameState gameState = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
		CBaseGameType.state currentState = gameState.getCurrentState();
		m_costTime = GameRoot.m_gameTime;
		m_vipAddNum = 0;
		m_lastNum = 0;
		if (GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType() == ActivityType.Activity_Gold)
		{
			SetActive(GetTrans("txt_finish_pass"), true);
			SetLabel(GetTrans(GetTrans("txt_finish_pass"), "txt_num"), currentState.batch + "/" + GameTargetManager._instance.GetMaxBatch(currentState.pass));
			SetActive(GetTrans("txt_get_gold"), true);
			SetLabel(GetTrans(GetTrans("txt_get_gold"), "txt_title"), TextData.GetText(400225));
			for (int i = 0; i < recVictoryMsg.currdropItems.Count; i++)
			{
				// Only the first drop with id 100000 is used, because of the break. Additional and
				// VIP items are summed across all entries with that id.
				if (recVictoryMsg.currdropItems[i].id == 100000)
				{
					int additionalNum = 0;
					for (int j = 0; j < recVictoryMsg.additionalItems.Count; j++)
					{
						if (recVictoryMsg.additionalItems[j].id == 100000)
						{
							additionalNum += recVictoryMsg.additionalItems[j].num;
						}
					}
					for (int k = 0; k < recVictoryMsg.vipawardItems.Count; k++)
					{
						if (recVictoryMsg.vipawardItems[k].id == 100000)
						{
							m_vipAddNum += recVictoryMsg.vipawardItems[k].num;
						}
					}
					// Example: a drop of 1000, conditions worth 200 and additional items worth 50
					// give m_addNum 1250.
					m_addNum = recVictoryMsg.currdropItems[i].num + m_conditionDropNum + additionalNum;
					CDebug.LogError("vip_addNum = " + m_vipAddNum);
					SetLabel(GetTrans(GetTrans("txt_get_gold"), "txt_num"), 0);
					ResItem entry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(recVictoryMsg.currdropItems[i].id) as ResItem;
					SetSprite(GetTrans(GetTrans("txt_get_gold"), "ico_money"), entry.icon);
					break;
				}
			}
			PlayUISound(EnumFightCommonSounds.ES_GoldRoll);
		}
		else if (GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType() == ActivityType.Activity_Exp)
		{
			SetActive(GetTrans("txt_finish_pass"), true);
			SetLabel(GetTrans(GetTrans("txt_finish_pass"), "txt_num"), currentState.batch + "/" + GameTargetManager._instance.GetMaxBatch(currentState.pass));
			SetActive(GetTrans("txt_get_gold"), true);
			SetLabel(GetTrans(GetTrans("txt_get_gold"), "txt_title"), TextData.GetText(400226));
			int expDropNum = 0;
			for (int l = 0; l < recVictoryMsg.currdropItems.Count; l++)
			{
				// Takes only the first matching exp drop.
				if (recVictoryMsg.currdropItems[l].id == 100040)
				{
					expDropNum += recVictoryMsg.currdropItems[l].num;
					break;
				}
			}
			for (int m = 0; m < recVictoryMsg.vipawardItems.Count; m++)
			{
				if (recVictoryMsg.vipawardItems[m].id == 100040)
				{
					m_vipAddNum += recVictoryMsg.vipawardItems[m].num;
				}
			}
			m_addNum = expDropNum + m_conditionDropNum;
			ResItem resItem = null;
			// Here the check is equality with playerLevelLimit. In that case both the base total
			// and the VIP bonus are scaled: 400 with a ratio of 10 becomes 4000, and the gold icon
			// and title are shown.
			if (CFuBenSys.Instance.getPlayerLevelBeforeFight() == playerLevelLimit)
			{
				SetLabel(GetTrans(GetTrans("txt_get_gold"), "txt_title"), TextData.GetText(170011));
				resItem = (ResourceSys.Instance.GetEntry<ResItemsList>(100000) as ResItem);
				m_addNum *= ratioExpToGold;
				m_vipAddNum *= ratioExpToGold;
			}
			else
			{
				SetLabel(GetTrans(GetTrans("txt_get_gold"), "txt_title"), TextData.GetText(400226));
				resItem = (ResourceSys.Instance.GetEntry<ResItemsList>(100040) as ResItem);
			}
			SetLabel(GetTrans(GetTrans("txt_get_gold"), "txt_num"), 0);
			SetSprite(GetTrans(GetTrans("txt_get_gold"), "ico_money"), resItem.icon);
			PlayUISound(EnumFightCommonSounds.ES_GoldRoll);
		}
		// With no VIP bonus there is nothing left to roll, so the return button appears now rather
		// than at the fourth step.
		if (m_vipAddNum == 0)
		{
			SetActive(GetTrans("btn_return"), true);
		}
	}

	/// <summary>
	/// sysEnum is 1 for gold, 2 for exp and 0 otherwise, and it selects the VIP award row. The
	/// bonus only rolls in when the player's VIP level reaches the award's required level;
	/// otherwise the row is grayed and the grey label shown.
	/// </summary>
	private void showFourthAction()
	{
		int sysEnum = 0;
		if (GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType() == ActivityType.Activity_Gold)
		{
			sysEnum = 1;
		}
		else if (GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType() == ActivityType.Activity_Exp)
		{
			sysEnum = 2;
		}
		Transform trans = GetTrans("VIP_root");
		SetActive(trans, true);
		int vipLv = VipSys.Instance.GetVipLv();
		BonusItem awardBaseBySysEnum = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(sysEnum);
		Transform vipTrans = trans.Find("vip");
		object[] vipParts = new object[2];
		vipParts[0] = "v";
		vipParts[1] = awardBaseBySysEnum.vip.ToString();
		SetLabel(vipTrans, TortaDorTools.AssembleStr(vipParts));
		Transform numTrans = trans.Find("num");
		object[] bonusParts = new object[2];
		bonusParts[0] = "+";
		bonusParts[1] = awardBaseBySysEnum.bonusValue.ToString() + "%";
		SetLabel(numTrans, TortaDorTools.AssembleStr(bonusParts));
		if (awardBaseBySysEnum.vip <= vipLv)
		{
			SetGray(trans.Find("vip"), false, false);
			SetGray(trans.Find("num"), false, false);
			SetActive(trans.Find("greylabel"), false);
			StartCoroutine("doVipAddNumRoll");
		}
		else
		{
			SetGray(trans.Find("vip"), true, false);
			SetGray(trans.Find("num"), true, false);
			SetActive(trans.Find("greylabel"), true);
		}
		// The seal shows the reward multiple from the activity's Lua data, as "x" plus the value,
		// only when it is above 1.
		if (multTime > 1)
		{
			SetActive(GetTrans("seal"), true);
			Transform sealLabelTrans = GetTrans(GetTrans("seal"), "label");
			object[] multParts = new object[2];
			multParts[0] = "x";
			multParts[1] = multTime;
			SetLabel(sealLabelTrans, TortaDorTools.AssembleStr(multParts));
			PlayTweensInChildren(GetTrans("seal"), true);
		}
		else
		{
			SetActive(GetTrans("seal"), false);
		}
		SetActive(GetTrans("btn_return"), true);
	}

	/// <summary>
	/// After 0.5s, moves the finished base total into m_lastNum and rolls the VIP bonus on top of
	/// it. For example, 1250 plus a bonus of 125 counts from 1250 to 1375 over the next second.
	/// </summary>
	private IEnumerator doVipAddNumRoll()
	{
		yield return new WaitForSeconds(0.5f);
		m_costTime = GameRoot.m_gameTime;
		m_lastNum = m_addNum;
		m_addNum = m_vipAddNum;
		PlayUISound(EnumFightCommonSounds.ES_GoldRoll);
		yield break;
	}

	/// <summary>
	/// Runs every frame. Elapsed time since m_costTime, divided by one second, gives the share of
	/// m_addNum shown: 0.4s into a roll of 500 from 0 shows 200. From one second on, the label
	/// holds the full m_lastNum + m_addNum.
	/// </summary>
	private void Update()
	{
		if (GameRoot.m_gameTime - m_costTime >= 1f)
		{
			SetLabel(GetTrans(GetTrans("txt_get_gold"), "txt_num"), m_lastNum + m_addNum);
			return;
		}
		SetLabel(GetTrans(GetTrans("txt_get_gold"), "txt_num"), ((int)(m_lastNum + (GameRoot.m_gameTime - m_costTime) / 1f * m_addNum)).ToString());
	}

	/// <summary>
	/// Reads the level threshold and the exp-to-gold ratio once, when the window is created, for
	/// use by the condition and total steps.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
		playerLevelLimit = (int)ConstantsData.GetValue(EnumRewardConfigId.GONTGOLD_PLAEYER_RATIO);
		ratioExpToGold = (int)ConstantsData.GetValue(EnumRewardConfigId.EXP_TO_GOLD_RATIO);
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb, false))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		string name = gb.name;
		GameRoot.GetGameSystem<EventSys>();
		if (name == "btn_return")
		{
			// Hides the three star objects under the victory effect before closing, so they do not
			// stay on if the window opens again.
			Transform trans = GetTrans("fx_ui_shengli_01");
			for (int i = 1; i <= 3; i++)
			{
				SetActive(GetTrans(trans, i + "star"), false);
			}
			SetActive(trans, false);
			InitWindow(false, 0);
			GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
			GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
		}
	}

	private void ShowStars(string ob_name)
	{
		Transform refChild = GetTrans(ob_name);
		SetActive(refChild, true);
		PlayTweensInChildren(refChild, true);
		PlayUISound(EnumCommonSounds.ES_StarFall);
	}

	/// <summary>
	/// The multiple is asked from the Lua ActivityData system with argument 3 and truncated to int.
	/// The current fight account is reset on both paths after it has been read.
	/// </summary>
	private void HandleFinishFightAccount()
	{
		multTime = 1;
		if (GameRoot.GetGameSystem<CFightInfoSys>().isCurFightAccountSuccess())
		{
			LuaSystemRoot luaSystem = GameRoot.Instance.GetLuaSystem("ActivityData");
			multTime = (int)luaSystem.GetLuaDoubleData("GetMultipleByType", new object[]
			{
				3
			});
			onReqActivityFinishSuc(GameRoot.GetGameSystem<CFightInfoSys>().getCurFightAccountInfo());
		}
		else
		{
			InitWindow(false, 0);
			GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
		}
		GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
	}

	/// <summary>
	/// A null message closes the window. If the level state is not Level_Complete, the method
	/// returns and leaves the window open with nothing shown. A body with status 0 shows the
	/// victory. Any other status, or a missing body, opens the error window, whose OK callback
	/// closes this window.
	/// </summary>
	private void onReqActivityFinishSuc(SCPackage msg)
	{
		if (msg == null)
		{
			InitWindow(false, 0);
			GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
			return;
		}
		if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
		{
			return;
		}
		if (msg.body != null)
		{
			if (msg.body.activityFinishRsp.status == 0)
			{
				ShowVictory(msg.body.activityFinishRsp);
				return;
			}
			HandleErrorWindow.m_contentStr = TextData.GetText(61211);
			HandleErrorWindow.m_okCallBack = new HandleErrorWindow.CallBack(OnFalutCallBack);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, "");
			return;
		}
		HandleErrorWindow.m_contentStr = TextData.GetText(61211);
		HandleErrorWindow.m_okCallBack = new HandleErrorWindow.CallBack(OnFalutCallBack);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, "");
	}

	private void OnFalutCallBack(object param1 = null, object param2 = null)
	{
		InitWindow(false, 0);
		GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
	}

	private Vector2 m_infoScrollViewScale = new Vector2(105f, 100f);

	private GameObject m_saoDangResultItem;

	private int showCustomResultIndex;

	private TortaDorScollView m_scrollView;

	private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

	/// <summary>
	/// Sum of the amounts of met conditions, built up by showConditionFinishAction and added to the
	/// total in showThreeAction.
	/// </summary>
	private int m_conditionDropNum;

	private CMoneyActivitySys.CMoneyActivityItem m_activityInfo;

	private int playerLevelLimit;

	private int ratioExpToGold;

	private SCActivityFinishRsp m_recVictoryMsg;

	private int m_starNum;

	/// <summary>
	/// Value already shown under the roll; Update adds the rolling share of m_addNum to it.
	/// </summary>
	private int m_lastNum;

	private int m_addNum;

	/// <summary>
	/// Reward multiple shown on the seal; starts at 1 each time the fight account is handled.
	/// </summary>
	private int multTime = 1;

	private int m_vipAddNum;

	/// <summary>
	/// Game time at which the current roll started; Update measures the one-second roll from it.
	/// </summary>
	private float m_costTime;

	private const float TOTAL_WINDOW_SHOW_TIME = 1f;
}
