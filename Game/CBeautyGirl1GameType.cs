/*
 * Sets up an NPC level whose broken points are built by m_gameTool. Its final boss batch is
 * reached through checkIsTimeToBossBorn instead of by clearing batches. The time limit and level
 * name come from the current CMoneyActivitySys item.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;
public class CBeautyGirl1GameType : CBaseGameType
{
	protected override void InitGameTypeData()
	{
		base.InitGameTypeData();
		m_isHaveNpc = true;
		m_refreshMonsterInterval = LoadingState.m_reqmap.m_refreshMonsterInterval;
	}
	protected override List<Transform> InitBroken()
	{
		// No transforms are returned. The broken points are created by m_gameTool, and
		// m_initBeautyGirlSuccess records that this step ran.
		m_gameTool.initBeautyGirlLevelBroken();
		m_initBeautyGirlSuccess = true;
		return null;
	}
	protected override void delayShowBatch()
	{
		base.delayShowBatch();
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, false);
	}
	protected override void InsceneOver()
	{
		base.InsceneOver();
		EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit, 0);
		m_levelLimitTime = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "", null);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_name);
		GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
	}
	protected override void checkIsTimeToBossBorn()
	{
		List<CBeautyGrilBroken> beautyGirlBroken = GameTargetManager.CreateInstance().getBeautyGirlBroken();
		int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
		int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(maxPass);
		// The boss stage waits while any broken entry still sits at the last pass and the batch
		// just before the last one. For example, with maxPass 2 and maxBatch 5, an entry at pass
		// 2, batch 4 blocks it.
		for (int i = 0; i < beautyGirlBroken.Count; i++)
		{
			if (beautyGirlBroken[i].m_pass == maxPass && beautyGirlBroken[i].m_batch == maxBatch - 1)
			{
				return;
			}
		}
		// Jumps straight to the last batch of the last pass and sets it up.
		setCurrentState(maxBatch, maxPass);
		initByBatchPass(maxBatch, maxPass);
		List<Creature> boss = GameTargetManager.CreateInstance().GetBoss();
		// QTE stays off while a boss exists and is switched on when no boss was created.
		if (boss.Count != 0)
		{
			CQTESys.Instance.SetQTEState(false);
		}
		else
		{
			CQTESys.Instance.SetQTEState(true);
		}
		m_beautyGirlBossBorn = true;
	}
}
