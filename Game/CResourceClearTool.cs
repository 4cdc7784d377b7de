using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源清理: between Init and Clear, records every copy ResourceMgr hands out
/// (ResourcesMgrGetAssets) and destroys them all in Clear.
/// </summary>
public class CResourceClearTool
{
    List<Object> m_obs = new List<Object>();

    public void Init()
    {
        m_obs.Clear();
        EventSys.Instance.AddHander(EEventType.ResourcesMgrGetAssets, OnGetAsset);
    }

    void OnGetAsset(EEventType eventId, object p1, object p2)
    {
        Object ob = p1 as Object;
        if (ob != null)
        {
            m_obs.Add(ob);
        }
    }

    public void Clear()
    {
        EventSys.Instance.RemoveHander(EEventType.ResourcesMgrGetAssets, OnGetAsset);
        foreach (Object ob in m_obs)
        {
            if (ob != null)
            {
                Object.Destroy(ob);
            }
        }
        m_obs.Clear();
    }
}
