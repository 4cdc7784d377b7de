/*
 * Runs a guild-war battle on top of the real-time PVP game type, in two stages: a waiting area,
 * then the fight scene. InitGameTypeData collects the map's birth and real-time PVP player points
 * into paired position and rotation lists. InitPlayerDone registers entry 0 or 1 of those lists as
 * the team's born point. When the GuildWar_PlayerInFightScene event fires, the handler closes the
 * waiting and chat windows and moves the player to entry 2 or 3. It then opens the fight windows
 * and switches the sync state to Fight. Entries are indexed in map order, so the map must list at
 * least four such points.
 */
using System.Collections.Generic;
using tools.MapData;
using UnityEngine;
public class CGuildWarBattleGameType : CRTPVPGameType
{
    /// <summary>
    /// Holds the enemy's Transform; no method here reads or writes it.
    /// </summary>
    private Transform m_enemyTrans;
    /// <summary>
    /// Player positions taken from the map: entries 0 and 1 are the waiting-area spawns for team
    /// one and the other team, entries 2 and 3 the fight-scene spawns.
    /// </summary>
    private List<Vector3> m_playerInScenePos = new List<Vector3>();

    /// <summary>
    /// Euler rotations paired index for index with m_playerInScenePos.
    /// </summary>
    private List<Vector3> m_playerInSceneRotate = new List<Vector3>();

    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();
        // Filled here so that InitPlayerDone and the fight-scene handler can index the lists.
        this.GetPlayerInScenePosList();
        // The battle opens in the waiting area, not in normal play.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea, true);
    }

    protected override void AddEvtHander()
    {
        base.AddEvtHander();
        // These two events get handlers with empty bodies, so raising them does nothing in this
        // game type.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_BattleSyncStatus, (eventId, p1, p2) =>
        {
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_BossBattleFinish, (eventId, p1, p2) =>
        {
        });
        // Moves the player from the waiting area into the fight and turns the PVP logic on.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_PlayerInFightScene, delegate (EEventType eventId, object p1, object p2)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_wait_ui_window, false, 0, "");

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, false, 0, "");
            if (ChatRecordShowWindow.Instance != null)
            {
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, false, 0, "");

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_report_ui_window, false, 0, "");

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, false, 0, "");

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "main_ui_window");
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, false, 0, "");
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false, 0, "");
            // Both lists need at least four entries (indices 2 and 3). With fewer, the player
            // keeps its current place and its creature state is left unchanged.
            if (m_playerInScenePos.Count > 3 && m_playerInSceneRotate.Count > 3)
            {
                if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
                {
                    GameTargetManager.CreateInstance().GetPlayer().transform.position = m_playerInScenePos[2];
                    GameTargetManager.CreateInstance().GetPlayer().transform.eulerAngles = m_playerInSceneRotate[2];
                }
                else
                {
                    GameTargetManager.CreateInstance().GetPlayer().transform.position = m_playerInScenePos[3];
                    GameTargetManager.CreateInstance().GetPlayer().transform.eulerAngles = m_playerInSceneRotate[3];
                }
                // Marked in-scene only after the fight position and rotation are applied.
                GameTargetManager.CreateInstance().GetPlayer().CreatureState = Creature.CreatureGameState.CGS_InScene;
            }
            // The level timer runs 5 units shorter than the guild-war turn time, e.g. a turn time
            // of 180 gives 175.
            m_levelLimitTime = CGuildWarSys.Instance.GetISGWPkWarATurnTime() - 5;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rtpvp_ui_window, RessType.RT_FightWindow, true, 0, "", null);
            // The false argument goes with the level-time pause event as the fight begins.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false, null);
            RealTimePVPSys.Instance.InitSelf(false);
            EventSys.Instance.AddEventNow(EEventType.RecoveryExtraJostickTrans, null, null);
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
            EventSys.Instance.AddEvent(EEventType.RTPVP_SelfReady, null, null);
            // Sends false for the camera setup, where InsceneOver sends true for the waiting area.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSetCamera, false, null);

            CGuildWarSys.Instance.ChangeSyncGameState(CGuildWarSys.SyncGameState.Fight);
            // Refreshes the real-time PVP data from the player's current object and controller
            // after the move.
            RealTimePVPSys.Instance.m_data.UpdateSelfData(RealTimePVPSys.Instance.m_player, RealTimePVPSys.Instance.m_player.GetComponent<PlayerController>(), RealTimePVPSys.Instance.m_player.gameObject);
            EventSys.Instance.AddEvent(EEventType.PetResetPos, null, null);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, true, 0, "", null);

            Application.targetFrameRate = 60;
            if (Camera.main != null)
            {
                // The bitwise OR adds the Weapon and SkillIngoreBlock layers to the main camera's
                // culling mask and keeps every layer it already renders.
                Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("Weapon")) | (1 << LayerMask.NameToLayer("SkillIngoreBlock"));
            }
        });
    }

    protected override void InitPlayerDone(CPlayer player)
    {
        base.InitPlayerDone(player);
        // Puts the player on the SkillIngoreBlock layer.
        player.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");

        // Any team other than ES_TeamOne is registered under ES_TeamSec with entry 1.
        if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
        {
            player.transform.position = m_playerInScenePos[0];
            CGuildWarSys.Instance.AddBattleBornPos(CGuildWarSys.BattleBornType.ES_TeamOne, m_playerInScenePos[0]);
        }
        else
        {
            player.transform.position = m_playerInScenePos[1];
            CGuildWarSys.Instance.AddBattleBornPos(CGuildWarSys.BattleBornType.ES_TeamSec, m_playerInScenePos[1]);
        }
        // The final spawn is whatever CGuildWarSys returns for the own team, read after the born
        // point above is registered; it replaces the position just set.
        player.transform.position = CGuildWarSys.Instance.GetBattleOwnBornPosByType();
        // Recorded as the scene's born point so that the scene manager uses the final spawn.
        SceneManager.Instance.SceneBornPoint = player.transform.position;
        FriendSys.instance.ResetFriendHelp();
    }

    public override void InitGameScene()
    {
        base.InitGameScene();
    }

    /// <summary>
    /// Ignores the base result and always returns true. The load finishes through InsceneOver, then
    /// the GuildWar_Battle scene is entered.
    /// </summary>
    protected override bool CheckHasSpecailGameOver()
    {
        base.CheckHasSpecailGameOver();
        this.InsceneOver();
        SceneManager.Instance.Enter(SceneType.GuildWar_Battle, true, null);
        SoundManager.instance.InitSounds(EnumSceneType.EST_WorldBoss);
        return true;
    }

    /// <summary>
    /// Ends loading into the waiting area: opens the play window, marks loading finished and sets
    /// monster stand-by.
    /// </summary>
    protected override void InsceneOver()
    {
        base.InsceneOver();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 3, "", null);
        m_finishload = true;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSetCamera, true, null);
    }

    /// <summary>
    /// No monsters are created by the update loop in this battle.
    /// </summary>
    protected override bool CheckNeedUpdateCreateMonster()
    {
        return false;
    }

    /// <summary>
    /// The empty body replaces the base handling, so time running out does nothing here.
    /// </summary>
    protected override void HandleLimitTimeOver()
    {
    }

    /// <summary>
    /// The empty body replaces the base per-frame update.
    /// </summary>
    public override void GameUpate()
    {
    }

    /// <summary>
    /// Rebuilds both lists from LoadingState.m_reqmap and keeps only birth points and real-time PVP
    /// player points, in the order the map lists them. Position and rotation are appended together,
    /// so their indices always match.
    /// </summary>
    public void GetPlayerInScenePosList()
    {
        m_playerInScenePos.Clear();
        m_playerInSceneRotate.Clear();
        ReqMap reqMap = LoadingState.m_reqmap;
        for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
        {
            ReqMapItem reqMapItem = reqMap.m_mapItemList[i];
            if ((PointType)reqMapItem.m_pointType == PointType.PT_BirthPoint || (PointType)reqMapItem.m_pointType == PointType.PT_RTPVPPlayer)
            {
                m_playerInScenePos.Add(new Vector3(reqMapItem.m_position.x, reqMapItem.m_position.y, reqMapItem.m_position.z));
                m_playerInSceneRotate.Add(new Vector3(reqMapItem.m_rotation.x, reqMapItem.m_rotation.y, reqMapItem.m_rotation.z));
            }
        }
    }

    public override void Leave()
    {
        base.Leave();
    }

    /// <summary>
    /// Registers every real-time PVP player point with the PVP data and returns the first one. It
    /// returns null when that point type is absent or its list is empty.
    /// </summary>
    public override ReqMapItem GetPlayerMapItem(Dictionary<PointType, List<ReqMapItem>> reqMapItemDic)
    {
        if (reqMapItemDic.ContainsKey(PointType.PT_RTPVPPlayer))
        {
            List<ReqMapItem> reqMapItemList = reqMapItemDic[PointType.PT_RTPVPPlayer];
            for (int i = 0; i < reqMapItemList.Count; i++)
            {
                RealTimePVPSys.Instance.m_data.AddMapPosition(reqMapItemList[i]);
            }
            if (reqMapItemList.Count > 0)
            {
                return reqMapItemList[0];
            }
        }
        return null;
    }
}
