/*
 * Holds a position, an index and a nested hole map. The map is stored by reference, so later edits
 * to the caller's dictionary show here.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class CWingSignInfoItem
{
    public int m_pos = 0;
    public int m_index = 0;
    public Dictionary<int, Dictionary<int, CWingSignSysData.CWingSignHole>> m_holeMap;
    public CWingSignInfoItem(int pos, int index, Dictionary<int, Dictionary<int, CWingSignSysData.CWingSignHole>> holeMap)
    {
        m_pos = pos;
        m_index = index;
        m_holeMap = holeMap;
    }
}
