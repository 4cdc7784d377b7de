/*
 * Adapts CBaseGameType to real-time PVP and related modes, and most steps branch on
 * RealTimePVPSys.Instance.m_currentRTPTPType. Player init registers the local player with
 * RealTimePVPSys, turns off the auto attack type and creates the items each mode needs.
 * InitGameOver skips the base path when the player's server position is already known. InsceneOver
 * opens the mode's windows and sets its time limit, and it shows stored battlefield or PVE
 * results. Every mode except ERPT_RTGuildWar then readies the player. The other overrides choose
 * pet, fabao, quit text and damage coefficient by mode, forbid pausing, and read transfer and
 * spawn points from map data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using scene_to_client = GameCmd.scene_to_client;

public class CRTPVPGameType : CBaseGameType {
   protected override void InitGameTypeData() {
      base.InitGameTypeData();

      m_finishload = false;
      m_ApearNext = false;
      m_FinishLoading = true;
   }

   public override void InitGameScene() {
      base.InitGameScene();

      m_gameTool.InitRTPVPSafeAreaDoor();
   }

   protected override void InitPlayerDone(CPlayer player) {
      base.InitPlayerDone(player);
      RealTimePVPSys.Instance.InitSelf(player);
      EventSys.Instance.AddEventNow(EEventType.ChangeAutoAttackType, false);

      // Only in TianTi, and only when the player object exists, is the layer switched to "Player".
      if (RealTimePVPSys.Instance.CheckIsTianTi() && player != null && player.gameObject != null) {
         player.gameObject.layer = LayerMask.NameToLayer("Player");
      }

      CreateSceneItem();
   }

   private void CreateSceneItem() {
      // Only battlefield and PVE create anything here; other modes fall through with no action.
      switch (RealTimePVPSys.Instance.m_currentRTPTPType) {
      case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
         CBattlePVPSys.Instance.InitOtherPlayer();
         break;
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE:
         CPVESys.Instance.CreateSceneItem();
         break;
      }
   }

   public override void InitGameOver() {
      // The camera culling mask is replaced only in battle-war mode with a main camera present.
      if (RealTimePVPSys.Instance.CheckIsBattleWar() && Camera.main != null) {
         Camera.main.cullingMask = -2146435073;
      }
      var selfPos = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
      // When the local player has a non-zero server position outside guild war, base.InitGameOver
      // is skipped. The battle sounds start after a 0.3 timer and PlayerInSceneOver is raised
      // directly.
      if (!RealTimePVPSys.Instance.CheckIsRTGuildWar() && selfPos != null && selfPos.m_svrPos != Vector3.zero) {
         TimerSys.Instance.AddTimerEventByLeftTime(() => {
            SoundManager.instance.InitSounds(EnumSceneType.EST_BattleScene);
         }, 0.3f);
         GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.PlayerInSceneOver);
         return;
      }
      base.InitGameOver();
   }

   protected override void InsceneOver() {
      base.InsceneOver();
      m_finishload = true;
      TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
      // Only ERPT_Solo and ERPT_TianTi set m_levelLimitTime here, and other modes keep their
      // earlier value.
      switch (RealTimePVPSys.Instance.m_currentRTPTPType) {
      case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
         m_levelLimitTime = CSoloPvpSys.Instance.GetSingleChallengeTime();
         TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rtpvp_ui_window, RessType.RT_FightWindow, true, 0);
         GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSetCamera, false);
         break;
      case RealTimePVPSys.EnumRTPVPType.ERPT_TianTi:
         // When RealTimePVPSys is not in war, HandleNetFailed runs if CTianTiSys is still in war
         // or if the lua fight-end window is not open. It is skipped only when CTianTiSys is out
         // of war and that window is open.
         if (RealTimePVPSys.Instance.m_isInWar) {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rtpvp_ui_window, RessType.RT_FightWindow, true, 0);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, true, 0);
         } else {
            if (CTianTiSys.Instance.m_isInWar) {
               CTianTiSys.Instance.HandleNetFailed();
            } else {
               if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "new_pvp_fightend_ui_window")) {
                  CTianTiSys.Instance.HandleNetFailed();
               }
            }
         }
         m_levelLimitTime = CTianTiSys.Instance.GetSingleChallengeTime();
         break;
      case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
         TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true, 0, "new_pvp_play_ui_window");
         // A stored battle result is shown at once and the connection closed. Without one,
         // m_GameOver is reset so play continues.
         if (CBattlePVPSys.Instance.m_BattleResult != null) {
            EventSys.Instance.AddEventNow(EEventType.RTBattle_Result, CBattlePVPSys.Instance.m_BattleResult, null);
            RealTimePVPSys.Instance.CloseConnect();
         } else {
            CBattlePVPSys.Instance.m_GameOver = false;
         }
         break;
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE:
         TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_sec_ui_window, RessType.RT_FightWindow, true, 1);
         // An m_gameResult of 0 or more counts as finished and drops the PVP server connection. A
         // negative value clears m_bGameOver instead.
         if (CPVESys.Instance.m_dataManager.m_gameResult >= 0) {
            CPVESys.Instance.m_dataManager.m_isConnectPvpSvr = false;
            RealTimePVPSys.Instance.CloseConnect();
         } else {
            CPVESys.Instance.m_dataManager.m_bGameOver = false;
         }
         break;
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar:
         break;
      }
      // Guild war skips the unpause, Level_Normal, the ready event, the weapon check and the frame
      // rate change.
      if (RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar) {
         EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false, null);
         GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
         EventSys.Instance.AddEvent(EEventType.RTPVP_SelfReady, null);
         var self = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
         // A status value of 1 for EPS_WeaponChange swaps the weapon in battle and sends
         // ChangeWeaponBtnBg with 0.
         if (self != null && self.GetPlayerStatus(RealTimePVPSys.EnumPlayerStatus.EPS_WeaponChange) == 1) {
            EventSys.Instance.AddEventNow(EEventType.ChangeWeaponBtnBg, 0);
            EquipSys.Instance.SwitchWeaponInBattle();
         }
         Application.targetFrameRate = 60;
      }
   }

   protected override void HandleLimitTimeOver() {

   }

   protected override void HandleFinishLoad() {
      base.HandleFinishLoad();
   }

   public override Boolean CheckNeedInitPet() {
      // Battlefield and PVE get no pet, Solo and guild war always get one, and TianTi and other
      // modes follow the base rule.
      switch (RealTimePVPSys.Instance.m_currentRTPTPType) {
      case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE:
         return false;
      case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar:
         return true;
      default:
         return base.CheckNeedInitPet();
      }
   }

   public override Boolean CheckNeedInitFabao() {
      // Same split as for pets: battlefield and PVE return false, Solo and guild war return true,
      // and any other mode uses the base.
      switch (RealTimePVPSys.Instance.m_currentRTPTPType) {
      case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE:
         return false;
      case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar:
         return true;
      default:
         return base.CheckNeedInitFabao();
      }
   }

   public override int GetQuitTextID() {
      // Battlefield and PVE use text ID 182036, and every other mode uses the base ID.
      switch (RealTimePVPSys.Instance.m_currentRTPTPType) {
      case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar:
         return base.GetQuitTextID();
      case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE:
         return 182036;
      default:
         return base.GetQuitTextID();
      }
   }

   public override void GameUpate() {
      base.GameUpate();
   }

   public override void Leave() {
      base.Leave();
   }

   public override bool CheckCanPause() {
      // Pausing is refused in every mode this type handles.
      return false;
   }

   public override float GetCurrentAttackCoef(int attackerFight, int defenseFight) {
      // Each listed mode asks its own system for the coefficient. Any unlisted mode keeps 1.0.
      float coef = 1.0f;
      switch (RealTimePVPSys.Instance.m_currentRTPTPType) {
      case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
         coef = CSoloPvpSys.Instance.GetCoef(attackerFight, defenseFight);
         break;
      case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
         coef = CBattlePVPSys.Instance.GetCoef(attackerFight, defenseFight);
         break;
      case RealTimePVPSys.EnumRTPVPType.ERPT_TianTi:
         coef = CTianTiSys.Instance.GetCoef(attackerFight, defenseFight);
         break;
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE:
         coef = CPVESys.Instance.GetCoef(attackerFight, defenseFight);
         break;
      case RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar:
         coef = CGuildWarSys.Instance.GetCoef(attackerFight, defenseFight);
         break;
      case RealTimePVPSys.EnumRTPVPType.EPPT_PveTeamBoss:
         coef = PveTeamBoss.GetCoef(attackerFight, defenseFight);
         break;
      }
      return coef;
   }

   public override tools.MapData.ReqMapItem GetPlayerMapItem(Dictionary<PointType, List<tools.MapData.ReqMapItem>> reqMapItemDic) {
      // Every transfer point is handed to RealTimePVPSys before the spawn points are read.
      if (reqMapItemDic.ContainsKey(PointType.PT_RTPVPTransferPoint)) {
         var rtpvpTranserPoint = reqMapItemDic[PointType.PT_RTPVPTransferPoint];
         for (int i = 0; i < rtpvpTranserPoint.Count; ++i)
            RealTimePVPSys.Instance.m_data.AddTransferPoint(rtpvpTranserPoint[i]);
      }
      if (reqMapItemDic.ContainsKey(PointType.PT_RTPVPPlayer)) {
         var rtpvpPlayers = reqMapItemDic[PointType.PT_RTPVPPlayer];
         for (int i = 0; i < rtpvpPlayers.Count; ++i)
            RealTimePVPSys.Instance.m_data.AddMapPosition(rtpvpPlayers[i]);
         // All PVP spawn points are registered, but only the first is returned as the player's map
         // item. The result is null when there is no PT_RTPVPPlayer entry or the list is empty.
         if (rtpvpPlayers.Count > 0) {
            return rtpvpPlayers[0];
         }
      }
      return null;
   }
}
