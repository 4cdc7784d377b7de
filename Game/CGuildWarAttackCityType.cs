/*
 * Sets up the guild-war attack-city scene on top of CBaseGameType. The level starts in
 * Level_InWaitArea and InsceneOver returns it there. When the player is created, it is registered
 * with CGuildWarSys, moved to the "SkillIngoreBlock" layer, and its position becomes the scene's
 * born point. CheckHasSpecailGameOver enters the GuildWar_AttackCity scene, starts the
 * EST_WorldBoss sounds and runs InsceneOver itself. Monsters come only from the InitMonster call
 * during scene setup, since no update-time creation is requested.
 */
using UnityEngine;
using scene_to_client = GameCmd.scene_to_client;

public class CGuildWarAttackCityType : CBaseGameType {
   protected override void InitGameTypeData() {
      base.InitGameTypeData();
      GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea, true);
   }

   protected override void InitPlayerDone(CPlayer player) {
      base.InitPlayerDone(player);
      CGuildWarSys.Instance.InitHeroGB(player.gameObject);

      player.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
      // Taken after base.InitPlayerDone, from wherever the player stands at that moment.
      SceneManager.Instance.SceneBornPoint = player.transform.position;
      FriendSys.instance.ResetFriendHelp();
   }

   public override void InitGameScene() {
      base.InitGameScene();
      m_gameTool.InitMonster();
   }

   protected override bool CheckHasSpecailGameOver() {
      base.CheckHasSpecailGameOver();
      SceneManager.Instance.Enter(SceneType.GuildWar_AttackCity, true, null);
      SoundManager.instance.InitSounds(EnumSceneType.EST_WorldBoss);
      // Scene entry is finished here, inside the check, and the check always reports true.
      InsceneOver();
      return true;
   }

   protected override void InsceneOver() {
      base.InsceneOver();
      TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 2);

      m_finishload = true;
      GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea, true);
      // Sent right after the state change so the camera is set for the wait area.
      EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCitySetCamera, true);
   }

   protected override void HandleLimitTimeOver() {

   }

   protected override bool CheckNeedUpdateCreateMonster() {
      // Always false, so this scene type never asks for monsters to be created during updates.
      return false;
   }

   public override void Leave() {
      base.Leave();
   }
}
