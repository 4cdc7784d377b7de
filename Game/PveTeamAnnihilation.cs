/*
 * Keeps two scores for a team PVE war, the team's total and the local player's own, and hands the
 * per-member rows to the base class's member data. Init zeroes both scores and subscribes to the
 * person-sync notify, and each notify then overwrites them. The getters only report the values
 * last synced.
 */
using tortador;

/// <summary>
/// 净世: the team scores by clearing the map; the server's person sync carries the scores.
/// </summary>
public class PveTeamAnnihilation : CPveTeamBaseWar
{
    private static PveTeamAnnihilation _instance;
    public static PveTeamAnnihilation Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = new PveTeamAnnihilation();
            }
            return _instance;
        }
    }

    private int m_totalScore;
    private int m_ownScore;

    public override void Init(int taskID)
    {
        base.Init(taskID);
        // Both scores are reset on every Init, so a new war shows 0 until its first sync arrives.
        m_totalScore = 0;
        m_ownScore = 0;
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_PERSON_SYNC_NOTIFY, (SCPackage msg) =>
        {
            HandlePersonSync(msg.body.teamPVEPresonSyncNotify);
        });
    }

    private void HandlePersonSync(SCTeamPVEPersonSyncNotify info)
    {
        // A notify whose idx differs from this war's m_index (kept by the base class) is dropped,
        // as is one with no body.
        if (info == null || info.idx != m_index)
        {
            return;
        }
        m_totalScore = info.score;
        // The own score comes from the row whose rid matches the account's RID. Rows with no
        // matching entry in m_memberDataList are skipped. UpdateMembersState runs once, after
        // every row has been applied.
        foreach (TeamPVEPersonMember member in info.member)
        {
            if (member.rid == CAccMgr.Instance.RID)
            {
                m_ownScore = member.score;
            }
            CMemberData data = m_memberDataList.Find(m => m.m_data.rid == member.rid);
            if (data != null)
            {
                data.SyncData(member);
            }
        }
        UpdateMembersState();
    }

    public override string GetScoreStr()
    {
        return m_totalScore.ToString();
    }

    public override string GetOwnScore()
    {
        return m_ownScore.ToString();
    }

    public override int GetTotalScore()
    {
        return m_totalScore;
    }
}
