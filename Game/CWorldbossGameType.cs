/*
 * Sets up the world boss scene. The player starts in the wait area, is handed to WorldBossSys, and
 * its position is saved as the born point; monsters and the boss NPC are created when the scene
 * initializes. Entry completes immediately through the special game-over hook, which also enters
 * the WorldBoss scene and loads its sounds. The time limit comes from the current CFuBenSys level
 * data, and update spawning and pausing are disabled.
 */
using UnityEngine;



public class CWorldbossGameType : CBaseGameType
{
    protected override void InitGameTypeData()
    {
        base.InitGameTypeData();

        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea);
    }

    protected override void InitPlayerDone(CPlayer player)
    {
        base.InitPlayerDone(player);

        WorldBossSys.Instance.InitHeroGB(player.gameObject);
        player.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
        SceneManager.Instance.SceneBornPoint = player.transform.position;

        FriendSys.instance.ResetFriendHelp();
    }

    public override void InitGameScene()
    {
        base.InitGameScene();

        m_gameTool.InitMonster();
        m_gameTool.InitWorldBossNPC();
    }

    /// <summary>
    /// Always returns true, after running entry and entering the WorldBoss scene; the base result
    /// is ignored.
    /// </summary>
    protected override bool CheckHasSpecailGameOver()
    {
        base.CheckHasSpecailGameOver();

        InsceneOver();
        SceneManager.Instance.Enter(SceneType.WorldBoss);

        SoundManager.instance.InitSounds(EnumSceneType.EST_WorldBoss);
        return true;
    }

    protected override void InsceneOver()
    {
        base.InsceneOver();

        // The UI timer and m_levelLimitTime read the same level data, so both use one limit.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit, 0);
        CBaseGameType.m_levelLimitTime = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit;

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 1);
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

        WorldBossSys.Instance.ClearThisWarData();
    }

    public override bool CheckCanPause()
    {
        return false;
    }
}
