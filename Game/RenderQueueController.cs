/*
 * Sets this renderer's material queue once, in Start, so later changes to m_rendererQueue have no
 * effect.
 */
using UnityEngine;

/// <summary>
/// 让特效排在界面之上: 渲染队列取透明队列 (3000) 加 m_rendererQueue
/// </summary>
public class RenderQueueController : MonoBehaviour
{
    public int m_rendererQueue;

    void Start()
    {
        Renderer r = GetComponent<Renderer>();
        if (r != null)
        {
            r.material.renderQueue = 3000 + m_rendererQueue;
        }
    }
}
