/*
 * Runs an expedition battle whose buff, time limit, name, and player HP and rage all come from
 * ExpeditionSys. Once the player is set up, a buff is added, and one frame later the stored HP
 * ratio and rage are restored. Two frames after loading, the player-like monsters have their HP
 * and attack rescaled. Batches advance early once three or fewer normal monsters remain, and each
 * pass or batch set up through HandleInitByBatchPass enters Level_MonsterStandBy. Running out of
 * time is a loss unless the expedition reports it has ended.
 */
using System.Collections.Generic;
public class CExceptionGameType : CBaseGameType
{
	/// <summary>
	/// Cached once, so that every later call hands the same delegate to the frame timer instead of
	/// creating a new one.
	/// </summary>
	private static TimerSys.CallBack s_restorePlayerStateCallback;
	protected override void InitGameTypeData()
	{
		base.InitGameTypeData();
		m_finishload = false;
		// Unlike the other timed variants in this document, m_ApearNext starts false here.
		m_ApearNext = false;
		m_FinishLoading = true;
	}
	protected override void InitPlayerDone(CPlayer player)
	{
		base.InitPlayerDone(player);
		CBuffSys.Instance.AddBuffToBuffSys(ExpeditionSys.Instance.GetCurBuff(), player, BuffCauseType.None, 0);
		TimerSys instance = TimerSys.Instance;
		if (s_restorePlayerStateCallback == null)
		{
			s_restorePlayerStateCallback = RestorePlayerState;
		}
		// The restore runs one frame later instead of immediately after the buff is added.
		instance.AddFrameEvtByLeftFrame(s_restorePlayerStateCallback, 1);
	}
	protected override void delayShowBatch()
	{
		base.delayShowBatch();
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, false);
	}
	protected override void InsceneOver()
	{
		base.InsceneOver();
		m_levelLimitTime = ExpeditionSys.Instance.GetBattleTime();
		EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)m_levelLimitTime, 0);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "", null);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, ExpeditionSys.Instance.GetBattleName());
		m_finishload = true;
		// Monster stats are rescaled two frames later instead of during loading.
		TimerSys.Instance.AddFrameEvtByLeftFrame(delegate
		{
			SetPlayerMonsterData();
		}, 2);
	}
	private void SetPlayerMonsterData()
	{
		List<CFightInfoSys.CEnemyMonsterData> playerMonsterNameDatas = ExpeditionSys.Instance.GetPlayerMonsterNameDatas();
		// If there are no player monsters, or no suppression entry exists for the account level,
		// no stats change.
		if (playerMonsterNameDatas.Count <= 0)
		{
			return;
		}
		zenrelin.ResScoreSuppress scoreSuppress = ResourceSys.Instance.GetEntry<zenrelin.ResScoreSuppressList>(CAccMgr.Instance.Level) as zenrelin.ResScoreSuppress;
		if (scoreSuppress == null)
		{
			return;
		}
		for (int i = 0; i < playerMonsterNameDatas.Count; i++)
		{
			CFightInfoSys.CEnemyMonsterData cEnemyMonsterData = playerMonsterNameDatas[i];
			PlayerMonsterData playerMonsterData = cEnemyMonsterData.m_creature.m_creatureData as PlayerMonsterData;
			// HP is multiplied by Hpcoef times the HP ratio constant, and attack is divided by the
			// same product. For example, a product of 2 turns 1000 HP and 100 attack into 2000 HP
			// and 50 attack; current HP is then set to the new maximum.
			playerMonsterData.m_maxHP.m_totalValue = playerMonsterData.m_maxHP.m_totalValue * scoreSuppress.Hpcoef * ConstantsData.GetValue(EnumConstants.EC_PlayerMonsterHPRatio);
			playerMonsterData.m_currentHP = (long)playerMonsterData.m_maxHP.m_totalValue;
			playerMonsterData.m_physicalAttack.m_totalValue = playerMonsterData.m_physicalAttack.m_totalValue / (scoreSuppress.Hpcoef * ConstantsData.GetValue(EnumConstants.EC_PlayerMonsterHPRatio));
			playerMonsterData.m_angerC = ExpeditionSys.Instance.GetBossRageFactor();
		}
	}
	protected override void HandleLimitTimeOver()
	{
		// When the expedition reports it has ended, running out of time does nothing here.
		if (!ExpeditionSys.Instance.CheckIsEnd())
		{
			GameState.SetLevelStateType(GameState.ELevelStateType.Level_TimeOver);
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ExpeditionFinish, false);
			EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_TimeOut);
		}
	}
	protected override void HandleInitByBatchPass(int batch, int pass)
	{
		base.HandleInitByBatchPass(batch, pass);
		// Every pass or batch set up through this path waits in Level_MonsterStandBy.
		GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy);
	}
	protected override void HandleFinishLoad()
	{
		base.HandleFinishLoad();
		// Advances early once 3 or fewer normal monsters remain, but a batch of at most 3 must be
		// emptied first because it meets that threshold from the start.
		if (!m_FinishLoading && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 3 && !m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
		{
			int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
			int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
			if (m_state.batch < maxBatch)
			{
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
				setCurrentState(1, m_state.pass + 1);
				initByBatchPass(1, m_state.pass);
			}
			else
			{
				if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)
				{
					return;
				}
				GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete);
				GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
			}
		}
	}
	private static void RestorePlayerState()
	{
		tortador.ExpeditionData currentMap = ExpeditionSys.Instance.GetCurrentMaps();
		// An HP ratio above 1 is clamped to 1, so current HP is set no higher than max HP. For
		// example, a ratio of 0.4 with max 5000 gives 2000.
		if (currentMap.hp > 1f)
		{
			currentMap.hp = 1f;
		}
		CPlayer.GetSelf().m_currentHP = (long)(currentMap.hp * CPlayer.GetSelf().m_maxHP.m_totalValue);
		// Rage is set from the stored unique value.
		CPlayer.GetSelf().m_rage.SetValue(currentMap.unique);
	}
}
