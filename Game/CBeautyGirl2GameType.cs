/*
 * Sets up an NPC level that places tombstones through m_gameTool after the base scene setup. It
 * takes its time limit and name from the current CMoneyActivitySys item. It returns false from
 * CheckNeedUpdateCreateMonster, which turns off the creation check for this mode.
 */
using UnityEngine;
using tortador;
using zenrelin;
public class CBeautyGirl2GameType : CBaseGameType
{
	protected override void InitGameTypeData()
	{
		base.InitGameTypeData();
		m_isHaveNpc = true;
		// The refresh interval is copied from the map request held by LoadingState.
		m_refreshMonsterInterval = LoadingState.m_reqmap.m_refreshMonsterInterval;
	}
	public override void InitGameScene()
	{
		base.InitGameScene();
		m_gameTool.initBeautyGirlTombStone();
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
	protected override bool CheckNeedUpdateCreateMonster()
	{
		return false;
	}
}
