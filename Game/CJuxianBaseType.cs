/*
 * Base for scene setups: Init refills m_reqMapItemDic with map points grouped by point type for
 * subclasses to read, and Clear removes GameRoot handles registered for this object.
 */
using tools;
using System.Collections.Generic;
using UnityEngine;

public class CJuxianBaseType
{
    public virtual void Init()
    {      
        m_reqMapItemDic.Clear();
        GameState.instance.m_currentGame.m_gameTool.InitReqMapItem(LoadingState.m_reqmap, ref m_reqMapItemDic);       
    }

    public virtual void Clear()
    {
        GameRoot.RemoveHandle((object)this);
    }

    protected Dictionary<PointType, List<tools.MapData.ReqMapItem>> m_reqMapItemDic = new Dictionary<PointType, List<tools.MapData.ReqMapItem>>();
}
