using System;
using UnityEngine;

public class CRoleInfo
{
    /// <summary> 角色id  </summary>
    public Int64 m_roleId;
    /// <summary> 角色名称 </summary>
    public string m_roleName = "";
    /// <summary> 角色等级 </summary>
    public int m_roleLevel;
    /// <summary> 角色头像 </summary>
    public int m_roleIco;
    /// <summary> 角色区号 </summary>
    public int m_zid = -1;

    /// <summary> 角色显示类型 </summary>
    public int m_watchType;
    /// <summary> vip等级 </summary>
    public int m_vipLevel;

    /// <summary>
    /// m_zid stays -1 here, so code reading the zone must handle -1.
    /// </summary>
    public CRoleInfo(long roleId, string roleName, int level, int ico, int type, int vip)
    {
        this.m_roleId = roleId;
        this.m_roleName = roleName;
        this.m_roleLevel = level;
        this.m_roleIco = ico;
        this.m_watchType = type;
        this.m_vipLevel = vip;
    }

    /// <summary>
    /// Only this overload sets m_zid; the other constructors leave it at -1.
    /// </summary>
    public CRoleInfo(long roleId, string roleName, int level, int ico, int type, int vip, int zid)
    {
        this.m_roleId = roleId;
        this.m_roleName = roleName;
        this.m_roleLevel = level;
        this.m_roleIco = ico;
        this.m_watchType = type;
        this.m_vipLevel = vip;
        this.m_zid = zid;
    }

    /// <summary>
    /// With no arguments, m_roleName stays an empty string rather than null, m_zid stays -1, and
    /// every other number is zero.
    /// </summary>
    public CRoleInfo() { }
}
