/// <summary>
/// Runs a guard level that shows the dungeon level's time limit and name. It turns off
/// update-driven monster creation and leaves HandleNewBatch empty. It puts only batch 1 of a pass
/// into Level_MonsterStandBy.
/// </summary>
public class CGuardGameType : CBaseGameType
{
	protected override void InsceneOver()
	{
		base.InsceneOver();
		EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit, 0);
		m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "", null);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_name);
		// Unlike most variants here, InsceneOver does not set the level state to Level_Normal.
		m_finishload = true;
	}
	protected override bool CheckNeedUpdateCreateMonster()
	{
		return false;
	}
	protected override void HandleNewBatch()
	{
	}
	protected override void HandleInitByBatchPass(int batch, int pass)
	{
		base.HandleInitByBatchPass(batch, pass);
		if (batch == 1)
		{
			GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy);
		}
	}
}
