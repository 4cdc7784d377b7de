/// <summary>
/// Runs a time-limited activity level whose limit and name come from the current CMoneyActivitySys
/// item, and moves through batches and passes only once the current batch has no monsters left.
/// InitGameTypeData starts with m_ApearNext and m_FinishLoading set to true. HandleFinishLoad steps
/// m_state forward and sets both flags again. HandleAppearNext clears m_ApearNext and schedules
/// HandleDelayApearDefendMonster after a short delay. The level ends either in HandleLimitTimeOver
/// or in the last-batch check of HandleFinishLoad.
/// </summary>
public class CActivityExpGameType : CBaseGameType
{
	protected override void InitGameTypeData()
	{
		base.InitGameTypeData();
		m_isHaveNpc = false;
		m_refreshMonsterInterval = LoadingState.m_reqmap.m_refreshMonsterInterval;
		m_finishload = false;
		m_ApearNext = true;
		m_FinishLoading = true;
	}
	protected override void delayShowBatch()
	{
		base.delayShowBatch();
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, false);
	}
	protected override void InsceneOver()
	{
		base.InsceneOver();
		// The limit goes to the UI as a float with 0 as the second argument and is also kept in
		// m_levelLimitTime; both read the same activity item.
		EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit, 0);
		m_levelLimitTime = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "", null);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_name);
		// InitGameTypeData sets m_finishload to false, and it only becomes true here, after the
		// fight window and level name are shown.
		m_finishload = true;
		GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
	}
	protected override void HandleLimitTimeOver()
	{
		// Running out of time is a loss only while normal monsters remain; with none left, the
		// level counts as won at once.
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
	protected override void HandleAppearNext()
	{
		m_newBatch = true;
		m_ApearNext = false;
		float delay = 1f;
		EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBatch, false);
		// Only the first batch of the first pass uses the shorter delay. For example, batch 1 of
		// pass 1 waits 0.1 seconds, while batch 2 of pass 1 waits 1 second.
		if (m_state.batch == 1 && m_state.pass == 1)
		{
			delay = 0.1f;
		}
		TimerSys.Instance.AddTimerEventByLeftTime(delegate
		{
			HandleDelayApearDefendMonster(0.7f);
		}, delay);
	}
	protected override void HandleFinishLoad()
	{
		base.HandleFinishLoad();
		if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause)
		{
			// monsterNum counts monsters for the current pass and batch; the state moves on only
			// when it is zero.
			int monsterNum = GameTargetManager.CreateInstance().getMonsterNum(PointType.PT_Monster, m_state.pass, m_state.batch);
			// Nothing advances while m_FinishLoading is true, and each advance below sets it back
			// to true, so only one step is taken each time the flag is cleared.
			if (!m_FinishLoading && !m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
			{
				int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
				int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
				if (m_state.batch < maxBatch)
				{
					if (monsterNum == 0)
					{
						setCurrentState(m_state.batch + 1, m_state.pass);
						m_ApearNext = true;
						m_FinishLoading = true;
						m_curMonsterBornTime = GameRoot.m_gameTime;
					}
				}
				else if (m_state.pass < maxPass)
				{
					if (monsterNum == 0)
					{
						// The move to the next pass waits while any boss is alive, even when the
						// batch count is already zero.
						if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
						{
							return;
						}
						GameRoot.GetGameSystem<EventSys>();
						setCurrentState(1, m_state.pass + 1);
						m_ApearNext = true;
						m_FinishLoading = true;
						m_curMonsterBornTime = GameRoot.m_gameTime;
					}
				}
				else if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0)
				{
					UnityEngine.Debug.LogError((object)"in win");
					// Victory is reported only if the previous level state was not already
					// Level_Complete.
					if (GameState.GetLastLevelStateType() != GameState.ELevelStateType.Level_Complete)
					{
						GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete);
						GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
					}
				}
			}
		}
	}
}
