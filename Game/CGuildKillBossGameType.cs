/*
 * Runs a guild boss level as passes of monster batches on top of CBaseGameType. m_isHaveNpc is
 * cleared, and the batch interval comes from the requested map data in LoadingState.m_reqmap.
 * InsceneOver sends the current guild level's time limit and name from GuildSys to the UI and sets
 * Level_Normal, and HandleDelayAppearMonster spawns the batch and pass stored in m_state.
 * HandleFinishLoad advances that state on a timer and declares victory after the final batch is
 * cleared. Running out of time also ends the level.
 */
using UnityEngine;

public class CGuildKillBossGameType : CBaseGameType {
   protected override void InitGameTypeData() {
      base.InitGameTypeData();

      m_isHaveNpc = false;
      // Assigned after base.InitGameTypeData, so this value replaces whatever the base set.
      m_refreshMonsterInterval = LoadingState.m_reqmap.m_refreshMonsterInterval;
   }

   public override void InitGameScene() {
      base.InitGameScene();
   }

   protected override void delayShowBatch() {
      base.delayShowBatch();
      GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, false);
   }

   protected override void InsceneOver() {
      base.InsceneOver();
      EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_timeLimit, 0);
      // The UI gets the limit as a float, and m_levelLimitTime keeps the same value for this
      // object.
      m_levelLimitTime = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_timeLimit;
      TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
      EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false, null);
      GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_name);
      m_finishload = true;
      GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
   }

   protected override void HandleLimitTimeOver() {
      // Level_Complete is set only if the player has not died, but the victory handler below runs
      // either way.
      if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_PlayerDie) {
         GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
      }
      GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
   }

   protected override void HandleDelayAppearMonster() {
      initByBatchPass(m_state.batch, m_state.pass);
   }

   protected override void HandleFinishLoad() {
      base.HandleFinishLoad();
      // Pause freezes all batch and pass progress until the state changes.
      if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause) {
         return;
      }
      // Elapsed game time since the last advance. With m_refreshMonsterInterval 10 and the last
      // batch started at game time 50, the next step happens on the first call with m_gameTime
      // past 60.
      float tick = GameRoot.m_gameTime - m_curMonsterBornTime;
      // Advances only while m_FinishLoading is false, and each advance sets it true again, so one
      // step happens per clearing of that flag.
      if (m_FinishLoading == false && !m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete) {
         int max_pass = GameTargetManager.CreateInstance().GetMaxPass();
         // The batch count is looked up for the current pass, so each pass can hold a different
         // number of batches.
         int max_batch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
         if (m_state.batch < max_batch) {
            if (tick > m_refreshMonsterInterval) {
               setCurrentState(m_state.batch + 1, m_state.pass);
               m_ApearNext = true;
               m_FinishLoading = true;
               m_curMonsterBornTime = GameRoot.m_gameTime;
            }
         } else if (m_state.pass < max_pass) {
            if (tick > m_refreshMonsterInterval) {
               // No new pass starts while a boss is still alive. The state and timer stay
               // unchanged, so this is retried on the next call.
               if (GameTargetManager.CreateInstance().GetBoss().Count > 0) {
                  return;
               }

               int bat = 1;
               GameRoot.GetGameSystem<EventSys>();
               // A new pass always restarts at batch 1.
               setCurrentState(bat, m_state.pass + 1);
               m_ApearNext = true;
               m_FinishLoading = true;
               m_curMonsterBornTime = GameRoot.m_gameTime;
            }
         } else {
            // Reached only at the last batch of the last pass. The win needs every PT_Monster
            // monster to be gone.
            if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0) {
               Debug.LogError("in win");
               // Once GetLastLevelStateType reports Level_Complete, the state change and the
               // victory handler are not repeated.
               if (GameState.GetLastLevelStateType() != GameState.ELevelStateType.Level_Complete) {
                  GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
                  GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
               }
            }
         }
      }
   }

}
