/*
 * Carries a function ID, a target transform and an in-building flag as the payload of the
 * new-function effect event.
 */
using UnityEngine;

public class OpenFunctionEffectData
{
    public int m_funcID;
    public Transform m_targetTrans;
    public bool m_isInBuilding;

    public OpenFunctionEffectData(int funcID,Transform targetTrans,bool isInBuilding)
    {
        m_funcID = funcID;
        m_targetTrans = targetTrans;
        m_isInBuilding = isInBuilding;
    }
}
