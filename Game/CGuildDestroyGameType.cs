/*
 * Runs a guild level of the destroy kind as passes, each made of batches of monsters, on top of
 * CBaseGameType. Scene setup places the city door through m_gameTool, and InsceneOver sends the
 * current guild level's time limit and name from GuildSys to the UI and sets Level_Normal.
 * HandleDelayAppearMonster spawns whatever batch and pass m_state holds. HandleFinishLoad moves
 * m_state forward on a timer, and once the last batch of the last pass is cleared it declares
 * victory. Running out of time also ends the level.
 */
using UnityEngine;

public class CGuildDestroyGameType : CBaseGameType {
   protected override void InitGameTypeData() {
      base.InitGameTypeData();

      m_finishload = false;
      m_ApearNext = true;
      m_FinishLoading = true;
   }

   public override void InitGameScene() {
      base.InitGameScene();
      m_gameTool.initGuildFuBenCityDoor();
   }

   protected override void delayShowBatch() {
      base.delayShowBatch();
      GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, false);
   }

   protected override void InsceneOver() {
      base.InsceneOver();
      EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_timeLimit, 0);
      m_levelLimitTime = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_timeLimit;
      TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
      EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false, null);
      GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_name);
      m_finishload = true;
      GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
   }

   protected override void HandleLimitTimeOver() {
      if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_PlayerDie) {
         GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
      }
      // Called whether or not the player died; only the state change above depends on it.
      GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
   }

   protected override void HandleDelayAppearMonster() {
      // Spawns the batch and pass already stored in m_state, which HandleFinishLoad advances
      // through setCurrentState.
      initByBatchPass(m_state.batch, m_state.pass);
   }

   protected override void HandleFinishLoad() {
      base.HandleFinishLoad();
      // A paused level makes no wave progress. The next check also stops progress while peerless
      // time is on or the level is complete.
      if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause) {
         return;
      }
      // Game time elapsed since the current batch started, since m_curMonsterBornTime is reset on
      // every advance.
      float tick = GameRoot.m_gameTime - m_curMonsterBornTime;
      // Progress only happens while m_FinishLoading is false. Each advance sets it back to true
      // together with m_ApearNext, so the following step waits until the flag is cleared again.
      if (m_FinishLoading == false && !m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete) {
         int max_pass = GameTargetManager.CreateInstance().GetMaxPass();
         int max_batch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
         // With max_pass 2 and 3 batches in each pass, the state goes
         // (1,1)→(2,1)→(3,1)→(1,2)→(2,2)→(3,2), each step only once tick exceeds
         // m_refreshMonsterInterval. At (3,2) the last branch waits for the monsters to be
         // cleared.
         if (m_state.batch < max_batch) {
            if (tick > m_refreshMonsterInterval) {
               setCurrentState(m_state.batch + 1, m_state.pass);
               m_ApearNext = true;
               m_FinishLoading = true;
               m_curMonsterBornTime = GameRoot.m_gameTime;
            }
         } else if (m_state.pass < max_pass) {
            if (tick > m_refreshMonsterInterval) {
               // The move to a new pass is held back while any boss is alive. Returning here
               // leaves the state and timer as they are, so the same check repeats on the next
               // call.
               if (GameTargetManager.CreateInstance().GetBoss().Count > 0) {
                  return;
               }

               int bat = 1;
               GameRoot.GetGameSystem<EventSys>();
               setCurrentState(bat, m_state.pass + 1);
               m_ApearNext = true;
               m_FinishLoading = true;
               m_curMonsterBornTime = GameRoot.m_gameTime;
            }
         } else {
            // Victory is only considered at the last batch of the last pass, once no PT_Monster
            // monsters remain.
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
