/// <summary>
/// Runs a time-limited activity level that pushes on before a batch is cleared. Once at most four
/// normal monsters remain, HandleFinishLoad advances m_state without waiting for them to die. The
/// exception is a small batch, which must be emptied first. The time limit and name come from the
/// current CMoneyActivitySys item, and the batch banner is shown with true. The level is won when
/// the last batch of the last pass has no monsters left, or when time runs out with none remaining.
/// </summary>
public class CActivityGoldGameType : CBaseGameType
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
		base.InsceneOver();
		EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit, 0);
		m_levelLimitTime = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "", null);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_name);
		m_finishload = true;
		GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
	}
	protected override void HandleLimitTimeOver()
	{
		if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
		{
			GameState.SetLevelStateType(GameState.ELevelStateType.Level_TimeOver);
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, 0, "", null);
			GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
			EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_TimeOut);
			PlayLoseSounds();
		}
		else
		{
			GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete);
			GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
		}
	}
	protected override void HandleFinishLoad()
	{
		base.HandleFinishLoad();
		// With 4 or fewer normal monsters left the next step is considered. For example, 3
		// survivors from a batch of 10 let batch 2 start while they are still alive.
		if (!m_FinishLoading && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 4 && !m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
		{
			int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
			int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
			if (m_state.batch < maxBatch)
			{
				// A batch of 3 or fewer monsters already meets the threshold above from the moment
				// it appears, so it must be fully cleared before advancing.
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
				// Unlike a batch step, a new pass is set up straight away through initByBatchPass
				// instead of by setting m_ApearNext and m_FinishLoading.
				setCurrentState(1, m_state.pass + 1);
				initByBatchPass(1, m_state.pass);
			}
			else
			{
				// On the last batch of the last pass, victory needs every normal monster to be
				// gone.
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
