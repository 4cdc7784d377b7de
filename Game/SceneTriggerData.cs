/*
 * Plain holder for a trigger's id, type, pass, batch and trigger time, stored in SceneTriggerSys's
 * list.
 */
using UnityEngine;

public class SceneTriggerData
{
    public SceneTriggerData(int id, int type, int pass, int batch, int triggerTime)
    {
        m_id = id;
        m_type = type;
        m_pass = pass;
        m_batch = batch;
        m_triggerTime = triggerTime;
    }

    public int m_id;
    public int m_type;
    public int m_pass;
    public int m_batch;
    public int m_triggerTime;
}
