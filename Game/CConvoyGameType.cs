/*
 * Runs an escort level. InitBroken places the NPC pass doors and returns no transforms.
 * InsceneOver signals NPCMoveIsReady before showing the dungeon level's time limit and name.
 * CheckNeedUpdateCreateMonster returns false for this mode.
 */
using System.Collections.Generic;
public class CConvoyGameType : CBaseGameType
{
	protected override void InitGameTypeData()
	{
		base.InitGameTypeData();
		m_isHaveNpc = true;
		m_refreshMonsterInterval = LoadingState.m_reqmap.m_refreshMonsterInterval;
	}
	protected override List<UnityEngine.Transform> InitBroken()
	{
		m_gameTool.initNPCPassDoor();
		return null;
	}
	protected override void InsceneOver()
	{
		base.InsceneOver();
		// The NPC move signal is queued before the time limit and fight window are set up.
		EventSys.Instance.AddEvent(EEventType.NPCMoveIsReady, true, null);
		EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit, 0);
		m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "", null);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_name);
		m_finishload = true;
		GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
	}
	protected override bool CheckNeedUpdateCreateMonster()
	{
		return false;
	}
}
