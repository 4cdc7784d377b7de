/*
 * Runs a snatch level against the current enemy record, with enemy cards set up on entry and
 * cleared on leave. When the player is set up, its HP and attack scales are adjusted from how far
 * its combat value is from the enemy's. The fight ends as a victory either when the time limit
 * runs out or when the last batch of the last pass is cleared. HandleFinishLoad moves through
 * batches and passes: it advances the batch, then the pass, and completes the level once no
 * monsters remain.
 */
using UnityEngine;

public class CSnatchGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();
        m_finishload = false;
        m_ApearNext = false;
        // Loading is marked finished from the start, while m_finishload stays false until
        // InsceneOver.
        m_FinishLoading = true;
        CCardSys.Instance.InitSnatchEnemyCard();
    }

    protected override void InitPlayerDone(CPlayer player)
    {
        base.InitPlayerDone(player);
        // Without a current enemy, the player's stats are left unscaled.
        if (SnatchSys.Instance.CurEnemy != null)
        {
            // This is the relative gap between the enemy's fight value and the player's total
            // attack combat, e.g. enemy 1200 against player 1000 gives 0.2.
            float hpScale = (float)(SnatchSys.Instance.CurEnemy.record.fight - CombatValue.GetCurrentTotalAttackCombat()) / CombatValue.GetCurrentTotalAttackCombat();
            float hpAttr = 1f;
            float atkAttr = 1f;
            // Scaling applies only when the gap, in either direction, exceeds constant 800133. HP
            // becomes (player/enemy) raised to constant 800127, capped above by 800129 and below
            // by 800130. Attack uses 800128, 800131 and 800132 the same way.
            if (Mathf.Abs(hpScale) > ConstantsData.GetValue(800133))
            {
                hpAttr *= Mathf.Pow((float)CombatValue.GetCurrentTotalAttackCombat() / SnatchSys.Instance.CurEnemy.record.fight, ConstantsData.GetValue(800127));
                hpAttr = Mathf.Min(hpAttr, ConstantsData.GetValue(800129));
                hpAttr = Mathf.Max(hpAttr, ConstantsData.GetValue(800130));

                atkAttr *= Mathf.Pow((float)CombatValue.GetCurrentTotalAttackCombat() / SnatchSys.Instance.CurEnemy.record.fight, ConstantsData.GetValue(800128));
                atkAttr = Mathf.Min(atkAttr, ConstantsData.GetValue(800131));
                atkAttr = Mathf.Max(atkAttr, ConstantsData.GetValue(800132));
            }
            // The HP factor is always multiplied by PlayerAndEnemyHpScale, even below the
            // threshold; attack gets no such factor.
            hpAttr *= SnatchSys.Instance.PlayerAndEnemyHpScale;
            player.m_creatureData.m_maxHP.m_totalScale = hpAttr;
            player.m_creatureData.m_physicalAttack.m_totalScale = atkAttr;
            // Current HP is set to the max-HP total value read after the scales are assigned.
            player.m_creatureData.m_currentHP = (long)player.m_creatureData.m_maxHP.m_totalValue;
        }
    }

    protected override void InsceneOver()
    {
        base.InsceneOver();
        // The current fight level's time limit is sent to the UI and stored in the shared static
        // level timer.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)(GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit), 0);
        CBaseGameType.m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "", null);
        m_finishload = true;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
    }

    protected override void HandleInitByBatchPass(int batch, int pass)
    {
        base.HandleInitByBatchPass(batch, pass);
        // Only the first batch puts the level back into monster stand-by.
        if (batch == 1)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        }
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

    /// <summary>
    /// Running out of time calls the same victory handler used when the last batch is cleared.
    /// </summary>
    protected override void HandleLimitTimeOver()
    {
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_TimeOver, true);
        GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
    }

    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();
        // Skipped while m_peerlessTime is set or once the level is complete.
        if (!base.m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {
            int maxpass = GameTargetManager.CreateInstance().GetMaxPass();
            int maxbatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
            int monsterOfCurrBatch = GameTargetManager.CreateInstance().getMosnterNumOfOneBatch(m_state.pass, m_state.batch);
            int redMonsterNum = GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster);
            if (m_state.batch < maxbatch)
            {
                // A batch with three or fewer monsters waits until every PT_Monster is gone, e.g.
                // 2 monsters alive keeps it waiting. A batch with more than three advances on the
                // next call even while its monsters remain.
                if (monsterOfCurrBatch <= 3 && redMonsterNum > 0)
                {
                    return;
                }
                this.setCurrentState(m_state.batch + 1, m_state.pass);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true, null);
                m_ApearNext = true;
                m_FinishLoading = true;
            }
            else if (m_state.pass < maxpass)
            {
                if (monsterOfCurrBatch <= 3 && redMonsterNum > 0)
                {
                    return;
                }
                this.setCurrentState(1, m_state.pass + 1);
                // Called after setCurrentState, so it receives the pass value that call stored
                // into m_state.
                this.initByBatchPass(1, m_state.pass);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true, null);
            }
            else
            {
                // On the final batch of the final pass, player-monster points count as well, and
                // the level completes only when both counts are zero.
                int redMonsterNumAll = redMonsterNum + GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_PlayerMonster);
                if (redMonsterNumAll > 0)
                {
                    return;
                }
                // Checking the last state keeps the completion and the victory call from running
                // twice.
                if (GameState.ELevelStateType.Level_Complete != GameState.GetLastLevelStateType())
                {
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
                    GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
                }
            }
        }
    }

    /// <summary>
    /// Pausing is disabled in snatch levels.
    /// </summary>
    public override bool CheckCanPause()
    {
        return false;
    }
}
