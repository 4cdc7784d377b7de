/*
 * Captures one kill push from a battle for UI display: killer and victim ids, the killer's combo
 * count from the new score list, and the local time at construction. Null data leaves every value
 * at its default.
 */
using UnityEngine;
using tortador;

public class RealTimePvpSysKillUIInfo
{
    public long m_killer                                                  //killer
    {
        get;
        private set;
    }

    public long m_beKill                                                  //beKill
    {
        get;
        private set;
    }

    public int  m_combo_kill                                              //killNum
    {
        get;
        private set;
    }

    public int  m_time                                                    //time
    {
        get;
        private set;
    }

    public RealTimePvpSysKillUIInfo(tortador.SCBattleKillPush data)
    {
        if(data != null)
        {
            m_killer = data.killer;
            m_beKill = data.be_kill;

            if(data.new_scores != null)
            {
                // The combo count stays 0 when the killer is not in the score list.
                ChanllengeObjectScore temp = data.new_scores.Find(findValue => findValue.rid == m_killer);

                if(temp != null)
                {
                    m_combo_kill = temp.combo_kill;
                }
            }

            m_time = TimerSys.Instance.GetCurrentDateTime();
        }
    }
}
