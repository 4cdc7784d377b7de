using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 缓存资源: a loaded asset, the copies made from it and how long it is kept.
/// </summary>
public class ResourceItem
{
    public OBContainer m_obContainer;
    public List<Object> m_instanceList = new List<Object>();
    public RessStorgeType m_storgeType;
    public RessType m_ressType;

    public ResourceItem(Object ob, RessStorgeType storgeType, RessType ressType)
    {
        m_obContainer = new OBContainer(ob);
        m_storgeType = storgeType;
        m_ressType = ressType;
    }
}
