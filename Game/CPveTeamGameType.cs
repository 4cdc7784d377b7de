/*
 * Runs a team PVE level in which each member's place comes from CPveTeamRuningMap's
 * member-position manager. GetPlayerMapItem feeds every real-time PVP player point, with its id,
 * position and rotation, into that manager. InitPlayerDone places the player by the team index
 * from PveTeamDataMgr and keeps its GameObject, which CheckHasSpecailGameOver later uses to reset
 * the position and set the scene born point. Leaving clears the running map. Pausing, pets and
 * fabao are turned off for this mode.
 */
using System.Collections.Generic;
using tools;
using UnityEngine;

public class CPveTeamGameType : CBaseGameType
{
    /// <summary>
    /// Set in InitPlayerDone; CheckHasSpecailGameOver reads its transform and needs it set first.
    /// </summary>
    private GameObject m_playerGB;

    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
    }

    protected override void InitPlayerDone(CPlayer player)
    {
        base.InitPlayerDone(player);
        player.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
        // The member's place is picked by the team index PveTeamDataMgr.Instance.m_index among the
        // positions the manager holds.
        CPveTeamRuningMap.Instance.m_memberPosMgr.InitMemberPos(PveTeamDataMgr.Instance.m_index, player.gameObject);
        m_playerGB = player.gameObject;
        CPveTeamRuningMap.Instance.ReplaceShadow(m_playerGB);
        PveTeamSys.Instance.InitPlayer(player);
    }

    public override void InitGameScene()
    {
        base.InitGameScene();
    }

    /// <summary>
    /// Ignores the base result and always returns true. The position is checked and reset before it
    /// is stored as the born point, then the scene-entry handling runs.
    /// </summary>
    protected override bool CheckHasSpecailGameOver()
    {
        base.CheckHasSpecailGameOver();
        this.InsceneOver();
        CPveTeamRuningMap.Instance.CheckResetPosition(m_playerGB);
        SceneManager.Instance.SceneBornPoint = m_playerGB.transform.position;
        CPveTeamRuningMap.Instance.HandleEnterScene();
        return true;
    }

    /// <summary>
    /// Finishes loading in normal state, hides the extra joystick and opens the main, chat and team
    /// waiting windows.
    /// </summary>
    protected override void InsceneOver()
    {
        base.InsceneOver();

        m_finishload = true;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);

        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null, null);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window, true, 0, "");

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 1, "main_ui_window");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 1, "");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_wait_ui_window, true, 1, "");
    }



    protected override bool CheckNeedUpdateCreateMonster()
    {
        return false;
    }

    public override void Leave()
    {
        base.Leave();
        // Clears the running-map state left by this level.
        CPveTeamRuningMap.Instance.clear();
    }



    public override bool CheckCanPause()
    {
        return false;
    }

    public override bool CheckNeedInitPet()
    {
        return false;
    }

    public override bool CheckNeedInitFabao()
    {
        return false;
    }

    /// <summary>
    /// Adds each real-time PVP player point to the member-position manager by id and returns the
    /// first point, or null when that type is absent or has no entries.
    /// </summary>
    public override tools.MapData.ReqMapItem GetPlayerMapItem(Dictionary<PointType, List<tools.MapData.ReqMapItem>> reqMapItemDic)
    {
        if (reqMapItemDic.ContainsKey(PointType.PT_RTPVPPlayer))
        {
            List<tools.MapData.ReqMapItem> reqMapItemList = reqMapItemDic[PointType.PT_RTPVPPlayer];
            for (int i = 0; i < reqMapItemList.Count; i++)
            {
                CPveTeamRuningMap.Instance.m_memberPosMgr.AddMemBerPos(reqMapItemList[i].m_id, Vector3Util.Vector3(reqMapItemList[i].m_position), Vector3Util.Vector3(reqMapItemList[i].m_rotation));
            }
            if (reqMapItemList.Count > 0)
            {
                return reqMapItemList[0];
            }
        }
        return null;
    }
}
