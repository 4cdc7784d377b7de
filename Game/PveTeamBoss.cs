/*
 * Remembers the boss id from the leader's task-start notify. With it, the war can tell whether an
 * rid is the boss and look up the boss's monster row for its name. Damage coefficients are taken
 * unchanged from CPVESys.
 */
using tortador;

/// <summary>
/// 布袋，魔怪首脑: the team fights the boss named by the task start notify.
/// </summary>
public class PveTeamBoss : CPveTeamBaseWar
{
    private static PveTeamBoss _instance;
    public static PveTeamBoss Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = new PveTeamBoss();
            }
            return _instance;
        }
    }

    private int m_bossID;

    //伤害参数与实时PVE相同
    public static float GetCoef(int attackerFight, int defenserFight)
    {
        return CPVESys.Instance.GetCoef(attackerFight, defenserFight);
    }

    protected override void HandleLeaderStartNotify(SCTeamPVETaskStartNotify info)
    {
        base.HandleLeaderStartNotify(info);
        // A start notify that names no boss leaves m_bossID as it was, which is 0 on a fresh
        // instance or the previous boss otherwise.
        if (info.boss != null)
        {
            m_bossID = info.boss.bossid;
        }
    }

    public override bool CheckisBoos(int rid)
    {
        return rid == m_bossID;
    }

    public override string GetBossName()
    {
        zenrelin.ResMonster res = ResourceSys.Instance.GetEntry<zenrelin.ResMonsterList>(m_bossID) as zenrelin.ResMonster;
        // An id with no monster row gives an empty name rather than null.
        return res == null ? "" : res.name;
    }
}
