/*
 * Runs a guild level of the attack-city kind on top of CBaseGameType. Init marks loading as
 * pending and hides the "cao" child of the "SceneSiege" object, and scene setup calls
 * m_gameTool.initGuildFuBenTouShiChe. When scene entry ends, InsceneOver takes the current guild
 * level's time limit and name from GuildSys, sends them to the UI through EventSys and sets
 * Level_Normal. HandleFinishLoad refills monster groups (1,1) and (1,2) whenever either is empty,
 * until the level is complete or peerless time is on. The level ends when the time limit runs out.
 */
using UnityEngine;

public class CGuildAttackCityGameType : CBaseGameType {
   protected override void InitGameTypeData() {
      base.InitGameTypeData();

      m_finishload = false;
      m_ApearNext = true;
      m_FinishLoading = true;

      DeleteSceneFx();
   }

   private void DeleteSceneFx() {
      // Nothing is hidden if either the scene object or its "cao" child is not found, and
      // GameObject.Find only returns active objects.
      GameObject scene = GameObject.Find("SceneSiege");
      if (null != scene) {
         Transform trans = TortaDorUITools.GetTrans(scene.transform, "cao");
         if (null != trans) {
            NGUITools.SetActive(trans.gameObject, false);
         }
      }

   }

   public override void InitGameScene() {
      base.InitGameScene();
      m_gameTool.initGuildFuBenTouShiChe();
   }

   protected override void delayShowBatch() {
      base.delayShowBatch();
      GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowBatch, false);
   }

   protected override void InsceneOver() {
      base.InsceneOver();
      // The same limit goes to the UI as a float and is also kept in m_levelLimitTime.
      EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_timeLimit, 0);
      m_levelLimitTime = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_timeLimit;
      TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
      EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false, null);
      GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ShowLevelName, GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_name);
      m_finishload = true;
      GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
   }

   protected override void HandleLimitTimeOver() {
      // A player death is kept as the final state, because only otherwise is Level_Complete set,
      // yet the victory handler runs in both cases.
      if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_PlayerDie) {
         GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
      }
      GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
   }

   protected override void HandleAppearNext() {

   }

   protected override void HandleFinishLoad() {
      base.HandleFinishLoad();
      // Each group is checked on its own, so if group (1,2) is cleared while (1,1) still has
      // monsters, only (1,2) is spawned again on this call.
      if (!m_peerlessTime && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete) {
         if (GameTargetManager.CreateInstance().getMonsterNum(PointType.PT_Monster, 1, 1) <= 0) {
            m_gameTool.InitMonster(1, 1);
            m_ApearNext = true;
         }

         if (GameTargetManager.CreateInstance().getMonsterNum(PointType.PT_Monster, 1, 2) <= 0) {
            m_gameTool.InitMonster(1, 2);
            m_ApearNext = true;
         }
      }
   }
}
