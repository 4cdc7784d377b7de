/*
 * Holds one buff area: a center, a type, and a two-value list turned into a Vector2 scaled by
 * Constants.VALUE_RATIO.
 */
using System.Collections.Generic;
using UnityEngine;

public class CBuffArea
{
    public int m_center;
    public int m_type;
    public Vector2 m_areaattr;

    public CBuffArea(int center, int type, List<int> areaattr)
    {
        m_center = center;
        m_type = type;
        m_areaattr = TortaDorTools.ListToVect2(areaattr) * Constants.VALUE_RATIO;
    }

    public CBuffArea()
    {
    }
}
