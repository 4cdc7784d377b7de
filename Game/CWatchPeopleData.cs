/*
 * Bundles a selected CRoleInfo with where it was picked, and m_type records which constructor
 * built it, so readers know which fields were set.
 */
using UnityEngine;

public class CWatchPeopleData
{
    /// <summary>
    /// 0 when built from a touched Transform, 1 from a Vector3 position, otherwise the caller's
    /// type (default 2), where m_3dPos then holds a UI position.
    /// </summary>
    public int m_type;
    public UnityEngine.Vector3 m_3dPos = UnityEngine.Vector3.zero;
    public UnityEngine.Transform m_touchTrans;
    public CRoleInfo m_selectRoleInfo;
    public UnityEngine.Transform m_dragCameraTrans;

    public CWatchPeopleData(UnityEngine.Transform trans, CRoleInfo roleId, UnityEngine.Transform dragCameraTrans = null)
    {
        this.m_type = 0;
        this.m_selectRoleInfo = roleId;
        this.m_touchTrans = trans;
        this.m_dragCameraTrans = dragCameraTrans;
    }

    public CWatchPeopleData(UnityEngine.Vector3 pos, CRoleInfo roleId)
    {
        this.m_type = 1;
        this.m_selectRoleInfo = roleId;
        this.m_3dPos = pos;
    }

    public CWatchPeopleData(CRoleInfo roleId, UnityEngine.Vector3 uiPos, int type = 2)
    {
        this.m_type = type;
        this.m_selectRoleInfo = roleId;
        this.m_3dPos = uiPos;
    }
}
