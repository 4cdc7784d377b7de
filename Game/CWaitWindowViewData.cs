using System.Collections.Generic;
using tortador;

/// <summary>
/// What the waiting window of a team match shows: times, round, layer, ready state and results.
/// </summary>
public class CWaitWindowViewData
{
    public int m_warBeginTime;
    public int m_warEndTime;
    public int m_joinTime;
    public int m_matchStartTime;
    public int m_matchBeginTime;
    public int m_overEndTime;
    public int m_curTurn;
    public int m_curLayer;
    public int m_hasReady;
    public int m_stat;
    public int m_win_num;
    public int m_lose_num;
    public int m_con_win_num;
    public List<TeamPvpMatchInfo> m_selfTeam;
}
