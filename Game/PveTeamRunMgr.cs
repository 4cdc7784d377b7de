/*
 * Tracks teams in a running map with three maps: team to leader rid, team to member rids in order
 * of entry, and rid to team. Enter and leave events from the scene fill these maps. Handlers are
 * attached only when Instance is first read, so events raised before that are not recorded. Init
 * and Clear empty all three maps but keep the handlers.
 */
using System.Collections.Generic;

/// <summary>
/// The teams seen in a team dungeon running map: each leader and its members in order, from the
/// enter and leave events the scene raises. Members follow their leader in that order.
/// </summary>
public class PveTeamRunMgr
{
    static PveTeamRunMgr m_instance;
    public static PveTeamRunMgr Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new PveTeamRunMgr();
                // The event carries the rid in p1 as a long and the team id in p2 as an int. Any
                // other payload type makes these casts throw.
                EventSys.Instance.AddHander(EEventType.PveTeamSys_LeaderEnter, (id, p1, p2) => m_instance.AddLeader((long)p1, (int)p2));
                EventSys.Instance.AddHander(EEventType.PveTeamSys_PlayerEnter, (id, p1, p2) => m_instance.AddMember((long)p1, (int)p2));
                EventSys.Instance.AddHander(EEventType.PveTeamSys_MemberLeave, (id, p1, p2) => m_instance.RemoveMember((long)p1));
            }
            return m_instance;
        }
    }

    Dictionary<int, long> m_leaderDic = new Dictionary<int, long>();
    Dictionary<int, List<long>> m_memberDic = new Dictionary<int, List<long>>();
    Dictionary<long, int> m_teamOfRid = new Dictionary<long, int>();

    public void Init()
    {
        m_leaderDic.Clear();
        m_memberDic.Clear();
        m_teamOfRid.Clear();
    }

    void AddLeader(long rid, int teamID)
    {
        // A team has one leader, and a later leader event for the same team replaces it. The
        // leader is not put in the member list.
        m_leaderDic[teamID] = rid;
        m_teamOfRid[rid] = teamID;
    }

    void AddMember(long rid, int teamID)
    {
        List<long> members;
        if (!m_memberDic.TryGetValue(teamID, out members))
        {
            members = new List<long>();
            m_memberDic[teamID] = members;
        }
        // A repeated entry keeps the member's first place, so the order stays that of first
        // arrival. The rid's team is always set to the latest one given.
        if (!members.Contains(rid))
        {
            members.Add(rid);
        }
        m_teamOfRid[rid] = teamID;
    }

    void RemoveMember(long rid)
    {
        int teamID;
        // Only the member list and the rid's team entry are touched. m_leaderDic is not changed
        // here.
        if (m_teamOfRid.TryGetValue(rid, out teamID) && m_memberDic.ContainsKey(teamID))
        {
            m_memberDic[teamID].Remove(rid);
        }
        m_teamOfRid.Remove(rid);
    }

    public bool CheckiSLeader(long rid)
    {
        int teamID;
        // An rid with no known team counts as a leader. An rid in a team counts only if it is that
        // team's recorded leader, so a member, or a rid whose team has no leader yet, gives false.
        return !m_teamOfRid.TryGetValue(rid, out teamID) || (m_leaderDic.ContainsKey(teamID) && m_leaderDic[teamID] == rid);
    }

    public long GetLeaderID(long rid)
    {
        int teamID;
        long leader;
        if (m_teamOfRid.TryGetValue(rid, out teamID) && m_leaderDic.TryGetValue(teamID, out leader))
        {
            return leader;
        }
        return 0;
    }

    /// <summary>
    /// The member's place in its team (0 for the first member).
    /// </summary>
    public int GetIndexByRid(long rid)
    {
        int teamID;
        if (m_teamOfRid.TryGetValue(rid, out teamID) && m_memberDic.ContainsKey(teamID))
        {
            // A leader is not in the member list, so IndexOf gives -1 and is raised to 0. A
            // leader, an unknown rid and the first member therefore all return 0.
            return System.Math.Max(0, m_memberDic[teamID].IndexOf(rid));
        }
        return 0;
    }

    public void Clear()
    {
        Init();
    }

    /// <summary>
    /// The members of the team this rid leads; null when it leads none.
    /// </summary>
    public List<long> GetMembersByLeaderRid(long rid)
    {
        int teamID;
        long leader;
        if (m_teamOfRid.TryGetValue(rid, out teamID) && m_leaderDic.TryGetValue(teamID, out leader) && leader == rid)
        {
            // The list returned is the manager's own, so later enters and leaves show up in it and
            // changes made by callers change the manager.
            return GetMembersByTeamID(teamID);
        }
        return null;
    }

    public List<long> GetMembersByTeamID(int teamID)
    {
        List<long> members;
        // Null until some member has entered that team.
        m_memberDic.TryGetValue(teamID, out members);
        return members;
    }
}
