/*
 * Holds one real-time PVP player's scoreboard row and can be built from either challenge-object
 * message type. Both constructors copy the same stat fields and then call InitByRID. InitByRID
 * looks up the name, team, index and zone name in RealTimePVPSys data. The local player's name
 * comes from the account rather than from the battle data.
 */
using UnityEngine;
using tortador;

public class RealTimePvpSysPlayerUIInfo
{
    public string m_name                                                //姓名
    {
        get;
        private set;
    }

    public long   m_rid                                                //rid
    {
        get;
        private set;
    }

    public int    m_team                                               //队伍
    {
        get;
        private set;
    }

    public int    m_index                                              //序号
    {
        get;
        private set;
    }

    public int    m_kills                                              //击杀数
    {
        get;
        private set;
    }

    public int    m_beKil                                              //被杀数
    {
        get;
        private set;
    }
    
    public int    m_assist                                             //助攻数
    {
        get;
        private set;
    }

    public int    m_score                                              //积分
    {
        get;
        private set;
    }

    public string m_zname
    {
        get;
        private set;
    }

    private void InitByRID()
    {
        // Needs m_rid set first. If the rid is not found, name, team, index and zone name keep
        // their defaults of null or 0.
        CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
        if(playerData != null)
        {
            if(m_rid == CAccMgr.Instance.RID)
            {
                m_name = CAccMgr.Instance.Name;
            }
            else
            {
                m_name = playerData.m_basicInfo.name;
            }

            // The group value is stored as its integer form for display.
            m_team        = (int)playerData.m_group;
            m_index       = playerData.m_index;
            m_zname = playerData.m_zname;
        }
    }

    public RealTimePvpSysPlayerUIInfo(tortador.ChanllengeObject data)
    {
        m_rid     =  data.rid;
        m_kills   =  data.kill_num;
        m_beKil   =  data.dead_num;
        m_assist  =  data.assist_num;
        m_score   =  data.score;

        // Runs after the stats are copied, so a failed lookup still leaves the kill, death, assist
        // and score values filled.
        InitByRID();
    }

    public RealTimePvpSysPlayerUIInfo(tortador.ChanllengeObjectScore data)
    {
        m_rid    =  data.rid;
        m_kills  =  data.kill_num;
        m_beKil  =  data.dead_num;
        m_assist =  data.assist_num;
        m_score  =  data.score;

        InitByRID();
    }
}
