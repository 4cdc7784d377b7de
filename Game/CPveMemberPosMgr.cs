/*
 * Stores positions and rotations by index and applies them to game objects. AddMemBerPos sends
 * index 100 and up to an NPC table and lower indices to a member table. InitMemberPos and
 * GetMemberPos read only the member table, while the whole NPC table is handed out by
 * GetNpcPosDic. Clear empties both tables.
 */
using System.Collections.Generic;
using UnityEngine;

public class CPveMemberPosMgr
{
    /// <summary>
    /// member的位置
    /// </summary>
    private Dictionary<int, CMembersPos> m_memberPosDic = new Dictionary<int,CMembersPos>();

    private Dictionary<int, CMembersPos> m_npcPosDic = new Dictionary<int, CMembersPos>();
    
    
    public void AddMemBerPos(int index, Vector3 pos, Vector3 euler)
    {
        // The split is at 100, so index 99 lands in m_memberPosDic and 100 in m_npcPosDic. Indexer
        // assignment replaces an entry with the same index instead of throwing.
        if (index >= 100)
        {
            m_npcPosDic[index] = new CMembersPos(pos, euler);
            return;
        }
        m_memberPosDic[index] = new CMembersPos(pos, euler);
    }

    public void InitMemberPos(int index, GameObject gb)
    {
        // NPC indices and unknown indices are ignored here, because only the member table is
        // checked.
        if (m_memberPosDic.ContainsKey(index))
        {
            m_memberPosDic[index].Init(gb);
        }
    }

    /// <summary>
    /// 获得第几个member的位置
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public CMembersPos GetMemberPos(int index)
    {
        if (m_memberPosDic.ContainsKey(index))
        {
            return m_memberPosDic[index];
        }
        // Callers must handle null for NPC indices and for indices never added.
        return null;
    }

    /// <summary>
    /// 清掉所有Member的位置
    /// </summary>
    public void Clear()
    {
        m_memberPosDic.Clear();
        m_npcPosDic.Clear();
    }

    public Dictionary<int, CMembersPos> GetNpcPosDic()
    {
        // Returns the live dictionary, so changes made by the caller also change this manager's
        // table.
        return m_npcPosDic;
    }

    public class CMembersPos
    {
        public Vector3 m_pos = Vector3.zero;
        public Vector3 m_euler = Vector3.zero;

        public CMembersPos(Vector3 pos, Vector3 euler)
        {
            m_pos = pos;
            m_euler = euler;
        }

        public void Init(GameObject gb)
        {
            if (gb != null)
            {
                Transform tran = gb.transform;
                // Position is set in world space, but the rotation is set relative to the object's
                // parent.
                tran.position = m_pos;
                tran.localEulerAngles = m_euler;
            }
        }
    }

}
