/// <summary>
/// Runs a defend level where batches advance on a timer instead of by being cleared.
/// HandleFinishLoad moves to the next batch once more than m_refreshMonsterInterval seconds have
/// passed since the last spawn, and HandleAppearNext restarts the UI countdown for each batch. Only
/// after the last batch of the last pass does victory wait for the remaining monsters to die.
/// </summary>
public class CDefendGameType : CBaseGameType
{
	protected override void InitGameTypeData()
	{
		base.InitGameTypeData();
		m_isHaveNpc = true;
		m_refreshMonsterInterval = LoadingState.m_reqmap.m_refreshMonsterInterval;
	}
	protected override void InsceneOver()
	{
		// Loading only completes here when the game type is TYPE_Defend.
		if (GameState.GetGameType() != GameType.TYPE_Defend)
		{
			return;
		}
		base.InsceneOver();
		m_finishload = false;
		m_ApearNext = true;
		m_FinishLoading = true;
		// The opening countdown is 5 seconds and is sent with 1 as the second argument, while the
		// level-wide limit later uses 0.
		EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, 5f, 1);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "", null);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, TextData.GetText(400463));
		m_finishload = true;
		GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
	}
	protected override void HandleAppearNext()
	{
		// A new batch is ignored unless the level is in Level_Normal.
		if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal)
		{
			return;
		}
		m_newBatch = true;
		m_ApearNext = false;
		float delay = 1f;
		EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBatch, false);
		// The first batch of any pass appears at once; the others appear after 1 second.
		if (m_state.batch == 1)
		{
			delay = 0f;
		}
		TimerSys.Instance.AddTimerEventByLeftTime(delegate
		{
			m_curMonsterBornTime = GameRoot.m_gameTime;
			GameTargetManager.CreateInstance().GetMaxPass();
			// Before the last batch, the countdown shows one refresh interval. On the last batch
			// it shows what is left of the level limit. For example, a limit of 120, batch 5 and
			// an interval of 20 give 120 - 100 = 20 seconds.
			if (GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass) != m_state.batch)
			{
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LevelLimitTime, m_refreshMonsterInterval, 1);
			}
			else
			{
				int timeLimit = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)(timeLimit - m_state.batch * m_refreshMonsterInterval), 0);
			}
			HandleDelayApearDefendMonster(delay);
		}, delay);
	}
	protected override void HandleFinishLoad()
	{
		base.HandleFinishLoad();
		if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause)
		{
			// Seconds since the current batch spawned; m_curMonsterBornTime is reset on every
			// advance below.
			float elapsed = GameRoot.m_gameTime - m_curMonsterBornTime;
			if (!m_FinishLoading && !m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
			{
				int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
				int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
				if (m_state.batch < maxBatch)
				{
					// The state advances only after strictly more than one refresh interval has
					// passed.
					if (!(elapsed > m_refreshMonsterInterval))
					{
						return;
					}
					setCurrentState(m_state.batch + 1, m_state.pass);
					m_ApearNext = true;
					m_FinishLoading = true;
					m_curMonsterBornTime = GameRoot.m_gameTime;
					return;
				}
				if (m_state.pass < maxPass)
				{
					if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
					{
						return;
					}
					GameRoot.GetGameSystem<EventSys>();
					setCurrentState(1, m_state.pass + 1);
					m_ApearNext = true;
					m_FinishLoading = true;
					m_curMonsterBornTime = GameRoot.m_gameTime;
					return;
				}
				if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0)
				{
					UnityEngine.Debug.LogError((object)"in win");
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
