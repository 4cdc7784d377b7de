/// <summary>
/// Runs a blood level that takes its time limit and name from either the current activity item or
/// the current dungeon level, depending on the fight type. Batches advance early once three or
/// fewer normal monsters remain. HandleNewBatch is overridden with an empty body, so nothing
/// happens on a new batch here. The level is won when the last batch of the last pass has no normal
/// monsters left.
/// </summary>
public class CBloodGameType : CBaseGameType
{
	protected override void InitGameTypeData()
	{
		base.InitGameTypeData();
		m_finishload = false;
		m_ApearNext = true;
		m_FinishLoading = true;
	}
	protected override void delayShowBatch()
	{
		base.delayShowBatch();
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, true);
	}
	protected override void InsceneOver()
	{
		// Loading only completes when the current game type is TYPE_Blood; otherwise nothing runs,
		// not even the base step.
		if (GameState.GetGameType() != GameType.TYPE_Blood)
		{
			return;
		}
		base.InsceneOver();
		string str = "";
		// TYPE_Activity_Equip fights read from CMoneyActivitySys, and every other fight type reads
		// the current level data of CFuBenSys.
		if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Equip)
		{
			str = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_name;
			m_levelLimitTime = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit;
		}
		else
		{
			str = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_name;
			m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
		}
		EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)m_levelLimitTime, 0);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "", null);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, str);
		m_finishload = true;
		GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
	}
	protected override void HandleNewBatch()
	{
	}
	protected override void HandleFinishLoad()
	{
		base.HandleFinishLoad();
		// The early-advance threshold is 3 remaining. For example, with 3 left out of 8, the next
		// batch may begin.
		if (!m_FinishLoading && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 3 && !m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
		{
			int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
			int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
			if (m_state.batch < maxBatch)
			{
				// A batch of at most 3 meets the threshold from the start, so it must be fully
				// cleared first.
				if (GameTargetManager.CreateInstance().getMosnterNumOfOneBatch(m_state.pass, m_state.batch) <= 3)
				{
					if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
					{
						return;
					}
				}
				setCurrentState(m_state.batch + 1, m_state.pass);
				m_ApearNext = true;
				m_FinishLoading = true;
			}
			else if (m_state.pass < maxPass)
			{
				if (GameTargetManager.CreateInstance().getMosnterNumOfOneBatch(m_state.pass, m_state.batch) <= 3)
				{
					if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
					{
						return;
					}
				}
				// A living boss blocks the move to the next pass.
				if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
				{
					return;
				}
				GameRoot.GetGameSystem<EventSys>();
				setCurrentState(1, m_state.pass + 1);
				initByBatchPass(1, m_state.pass);
			}
			else
			{
				// On the last batch of the last pass, the level is won only when no normal monster
				// remains.
				if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
				{
					return;
				}
				GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete);
				GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
			}
		}
	}
}
