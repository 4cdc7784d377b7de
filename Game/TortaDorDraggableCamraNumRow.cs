/*
 * Pages a drag camera through the other active children of its parent, one index at a time.
 * CenterOnChild moves the stored index by step, clamps it to the current sibling count and hands
 * that sibling to JumpTo. CurArrow reads the same index against the same sibling list, which both
 * rebuild on every call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按条目翻页的拖拽相机: CenterOnChild 以当前条目为基准前后移动 (0 为停在当前条目),
/// CurArrow 给左右箭头: 0 两个都显示, 1 在第一个, 2 在最后一个, 3 只有一个条目.
/// 条目是相机同级的激活节点.
/// </summary>
public class TortaDorDraggableCamraNumRow : TortaDorDraggableCamera
{
    public bool m_isCanTouch = true;
    int m_curIndex;

    List<Transform> GetChildren()
    {
        List<Transform> list = new List<Transform>();
        Transform root = transform.parent;
        for (int i = 0; root != null && i < root.childCount; i++)
        {
            Transform t = root.GetChild(i);
            if (t != transform && t.gameObject.activeSelf)
            {
                list.Add(t);
            }
        }
        return list;
    }

    public int CurArrow
    {
        get
        {
            int count = GetChildren().Count;
            if (count <= 1) return 3;
            if (m_curIndex <= 0) return 1;
            return m_curIndex >= count - 1 ? 2 : 0;
        }
    }

    public void CenterOnChild(int step)
    {
        List<Transform> children = GetChildren();
        if (children.Count == 0)
        {
            m_curIndex = 0;
            return;
        }
        // Example: with 4 siblings and the index at 2, step 5 gives 3 and step -9 gives 0. A row
        // with no siblings resets the index to 0.
        m_curIndex = Mathf.Clamp(m_curIndex + step, 0, children.Count - 1);
        JumpTo(children[m_curIndex].gameObject);
    }
}
