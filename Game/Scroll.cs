/*
 * Two holders bundle call arguments: one takes a GameObject, scale, side count and item-show
 * callback, the other an index, count and batch callback; each constructor only copies its
 * parameters into public fields.
 */
using UnityEngine;
using zenrelin;

//首次
public class CScrollConstruct
{
    //预设
    public GameObject m_gb;
    //缩放
    public Vector2 m_scale;
    //侧边的数量
    public int m_sideNumbers;
    public ItemShowCallBack m_itemShowFunc;

    public CScrollConstruct(GameObject gb, Vector2 scale, int sideNumbers = 1, ItemShowCallBack itemShowFunc = null)
    {
        m_gb = gb;
        m_scale = scale;
        m_sideNumbers = sideNumbers;
        m_itemShowFunc = itemShowFunc;
    }
}
//滚动
public class CScrollGet
{
    public int m_index;
    public int m_count;
    public InitBatchCallBack m_callBack;

    /// <summary>
    /// With no arguments the request starts at index 0 with count 0 and a null callback.
    /// </summary>
    public CScrollGet(int index = 0, int count = 0, InitBatchCallBack callBack = null)
    {
        m_index = index;
        m_count = count;
        m_callBack = callBack;
    }
}
