/*
 * Sets up the tiger-vs-dragon arena. The level starts in the wait area, the spawned player is
 * handed to CTigerVsDragonSys, and its position becomes the scene's born point. Entry finishes
 * immediately through the special game-over hook. Monster update spawning, pausing, pets and fabao
 * are all disabled, and attack scaling is delegated to CTigerVsDragonSys.
 */
using UnityEngine;
using System.Collections.Generic;

public class CTigerVsDragonGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();

        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea);
    }

    protected override void InitPlayerDone(CPlayer player)
    {
        base.InitPlayerDone(player);

        CTigerVsDragonSys.Instance.InitSelf(player.gameObject);
        player.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
        SceneManager.Instance.SceneBornPoint = player.transform.position;

        FriendSys.instance.ResetFriendHelp();
    }

    /// <summary>
    /// Always returns true after running InsceneOver and finishing entry in CTigerVsDragonSys; the
    /// base result is ignored.
    /// </summary>
    protected override bool CheckHasSpecailGameOver()
    {
        base.CheckHasSpecailGameOver();

        InsceneOver();
        CTigerVsDragonSys.Instance.HandleEnterDone();
        SoundManager.instance.InitSounds(EnumSceneType.EST_WorldBoss);
        return true;
    }

    protected override void InsceneOver()
    {
        base.InsceneOver();

        // Marks loading finished and parks the level in Level_MonsterStandBy.
        m_finishload = true;

        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy);
    }

    protected override bool CheckNeedUpdateCreateMonster()
    {
        return false;
    }

    public override void Leave()
    {
        base.Leave();

        CTigerVsDragonSys.Instance.Leave();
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
    /// Registers every PT_RTPVPPlayer point with the real-time PVP data before the base picks the
    /// player's spawn item. When the map has no such points, only the base runs.
    /// </summary>
    public override tools.MapData.ReqMapItem GetPlayerMapItem(Dictionary<PointType, List<tools.MapData.ReqMapItem>> reqMapItemDic)
    {
        if (reqMapItemDic.ContainsKey(PointType.PT_RTPVPPlayer))
        {
            List<tools.MapData.ReqMapItem> list = reqMapItemDic[PointType.PT_RTPVPPlayer];
            for (int i = 0; i < list.Count; ++i)
            {
                RealTimePVPSys.Instance.m_data.AddMapPosition(list[i]);
            }
        }

        return base.GetPlayerMapItem(reqMapItemDic);
    }

    /// <summary>
    /// Damage scaling between the two fight values comes entirely from CTigerVsDragonSys.
    /// </summary>
    public override float GetCurrentAttackCoef(int attackerFight, int defenseFight)
    {
        return CTigerVsDragonSys.Instance.GetCoef(attackerFight, defenseFight);
    }

}
