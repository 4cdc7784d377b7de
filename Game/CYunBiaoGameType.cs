/*
 * Runs a level made of passes and batches. Entering the scene posts the time-limit message, opens
 * the fight window and sets monster standby. Each finished load then moves to the next batch, then
 * the next pass, and finally marks the level complete, but only once no monsters counted under
 * PT_PlayerMonster remain. Running out of time sets the time-over state and opens the lose window
 * instead. Leave clears enemy cards.
 */
using UnityEngine;

public class CYunBiaoGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();
        // Stays false until InsceneOver has set the time limit and opened the fight window.
        m_finishload = false;
        m_ApearNext = false;
        m_FinishLoading = true;
    }

    protected override void InitPlayerDone(CPlayer player)
    {
        base.InitPlayerDone(player);
    }

    protected override void InsceneOver()
    {
        base.InsceneOver();
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, ConstantsData.GetValue(80116), 0);
        m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "", null);
        m_finishload = true;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
    }

    protected override void HandleInitByBatchPass(int batch, int pass)
    {
        base.HandleInitByBatchPass(batch, pass);
        // Only the first batch of a pass re-enters monster standby, matching what InsceneOver does
        // on scene entry.
        if (batch == 1)
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
    }

    protected override void HandleDelayAppearMonster()
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBatch, true, null);
    }

    public override void Leave()
    {
        base.Leave();
        CCardSys.Instance.ClearEnemyCard();
    }

    protected override void HandleLimitTimeOver()
    {
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_TimeOver, true);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI, null, null);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, 1, "", null);
        PlayLoseSounds();
        // The completion branch of HandleFinishLoad also calls this.
        GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();

    }

    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();
        
        // Nothing advances while m_peerlessTime is true or the level is already complete.
        if (m_peerlessTime != true && (GameState.ELevelStateType.Level_Complete != GameState.GetLevelStateType()))
        {            
            int maxpass = GameTargetManager.CreateInstance().GetMaxPass();
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);

            // Batches are checked before passes. Example: at batch 2 of 3 in pass 1, the state
            // becomes batch 3, pass 1. At batch 3 of 3 in pass 1 of 2, it becomes batch 1, pass 2.
            if (m_state.batch < maxBatch)
            {
                if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_PlayerMonster) > 0)
                    return;
                setCurrentState(m_state.batch + 1, m_state.pass);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true, null);
                m_ApearNext = true;
                m_FinishLoading = true;
            }
            else if (m_state.pass < maxpass)
            {
                if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_PlayerMonster) > 0)
                    return;
                setCurrentState(1, m_state.pass + 1);
                // This call reads m_state.pass after setCurrentState has updated it, so it gets
                // the new pass number.
                initByBatchPass(1, m_state.pass);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true, null);
            }
            else
            {
                if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_PlayerMonster) > 0)
                    return;
                // Checking the last state keeps the victory handling from running again once
                // Level_Complete was already recorded.
                if (GameState.ELevelStateType.Level_Complete != GameState.GetLastLevelStateType())
                {
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
                    GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
                }
            }
        }
    }
}
