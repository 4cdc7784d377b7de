/*
 * Keeps a pool of copies of one prefab under a root and lays the first count of them out on a
 * grid, reusing copies across calls and hiding the extra ones. Init must run first: it stores the
 * root, prefab, callbacks, cell size, grid and direction, and hides the prefab itself.
 * InitItemCount creates missing copies, then names, places and fills each shown one by index. A
 * click on a copy sets SelectIndex, which unselects the old index before selecting the new one.
 * FocusIndex only moves an attached scroll bar.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of m_itemCount items in a grid of (columns, rows) cells of m_itemSize: each item is a
/// copy of the prefab filled by the InitItemCall; a click selects it (SelectItemCall) and
/// unselects the one before (UnSelectItemCall).
/// </summary>
public class TortaDorLimitScrollView : MonoBehaviour
{
    public int m_layerGetType = 0;
    // Centre of the shown area, in the list's space.
    public Vector3 m_center = Vector3.zero;

    Transform m_rootTrans;
    GameObject m_itemPrefab;
    InitItemCall m_initItemCall;
    SelectItemCall m_selectCall;
    UnSelectItemCall m_unSelectCall;
    Vector2 m_itemSize;
    Vector2 m_grid;
    LimitScrollViewDirection m_direction;
    List<Transform> m_itemList = new List<Transform>();
    int m_selectIndex = -1;
    // Set while the select calls run: a call that selects again only keeps the index.
    bool m_selecting;
    int m_focusIndex;
    UIScrollBar m_scrollBar;
    UIDraggableCamera m_dragCamera;

    public void Init(Transform root, GameObject itemPrefab, InitItemCall initItemCall, SelectItemCall selectCall, UnSelectItemCall unSelectCall, Vector2 itemSize, Vector2 grid, LimitScrollViewDirection direction = LimitScrollViewDirection.SVD_Vertical, bool flag = false, ScrItemDrag dragCall = null)
    {
        m_rootTrans = root;
        m_itemPrefab = itemPrefab;
        m_initItemCall = initItemCall;
        m_selectCall = selectCall;
        m_unSelectCall = unSelectCall;
        m_itemSize = itemSize;
        m_grid = grid;
        m_direction = direction;
        if (itemPrefab != null)
        {
            itemPrefab.SetActive(false);
        }
    }

    public void SetInitItemCall(InitItemCall call)
    {
        m_initItemCall = call;
    }

    public void InitScrollBar(UIScrollBar bar)
    {
        m_scrollBar = bar;
    }

    /// <summary>
    /// Shows count items, each filled again by the InitItemCall.
    /// </summary>
    public void InitItemCount(int count, bool refreshFocus = true)
    {
        // side is how many items share one line: the column count for a vertical list, the row
        // count otherwise. It is at least 1, so the division below is never by zero.
        int side = Mathf.Max(1, (int)(m_direction == LimitScrollViewDirection.SVD_Vertical ? m_grid.x : m_grid.y));
        // Runs over the larger of count and the pool, so copies beyond count are hidden rather
        // than destroyed; the pool never shrinks.
        for (int i = 0; i < Mathf.Max(count, m_itemList.Count); i++)
        {
            if (i >= m_itemList.Count)
            {
                GameObject go = (GameObject)Instantiate(m_itemPrefab);
                go.transform.parent = m_rootTrans;
                go.transform.localScale = Vector3.one;
                // Copied on each pass so every click handler keeps its own index and not the
                // shared loop variable's last value.
                int index = i;
                UIEventListener.Get(go).onClick = delegate(GameObject gb) { SelectIndex = index; };
                m_itemList.Add(go.transform);
            }
            Transform t = m_itemList[i];
            t.gameObject.SetActive(i < count);
            if (i >= count)
            {
                continue;
            }
            t.name = i.ToString();
            int line = i / side, cell = i % side;
            t.localPosition = m_direction == LimitScrollViewDirection.SVD_Vertical
                ? new Vector3(cell * m_itemSize.x, -line * m_itemSize.y, 0)
                : new Vector3(line * m_itemSize.x, -cell * m_itemSize.y, 0);
            if (m_initItemCall != null)
            {
                m_initItemCall(t, i);
            }
        }
        if (refreshFocus)
        {
            FocusIndex = 0;
        }
    }

    public LimitScrollViewDirection Direction
    {
        get { return m_direction; }
    }

    public int SelectIndex
    {
        get { return m_selectIndex; }
        set
        {
            // A select or unselect callback that sets SelectIndex again only records the new
            // index, so the callbacks never recurse.
            if (m_selecting)
            {
                m_selectIndex = value;
                return;
            }
            m_selecting = true;
            // The old index is unselected first even when it equals the new one, so clicking the
            // selected item again runs both callbacks. An index outside the pool is stored but
            // runs no callback.
            if (m_selectIndex >= 0 && m_selectIndex < m_itemList.Count && m_unSelectCall != null)
            {
                m_unSelectCall(m_itemList[m_selectIndex], m_selectIndex);
            }
            m_selectIndex = value;
            if (value >= 0 && value < m_itemList.Count && m_selectCall != null)
            {
                m_selectCall(m_itemList[value], value);
            }
            m_selecting = false;
        }
    }

    public int FocusIndex
    {
        get { return m_focusIndex; }
        set
        {
            m_focusIndex = value;
            if (m_scrollBar != null && m_itemList.Count > 1)
            {
                // Maps the index onto 0..1 over the pool: with 5 copies, index 2 gives 0.5. The
                // pool also counts hidden copies, so the divisor is the largest count ever shown,
                // not the current one.
                m_scrollBar.value = Mathf.Clamp01((float)value / (m_itemList.Count - 1));
            }
        }
    }

    public void SetCanDrag(bool canDrag)
    {
        Collider col = m_rootTrans == null ? null : m_rootTrans.GetComponent<Collider>();
        if (col != null)
        {
            col.enabled = canDrag;
        }
    }

    public UIDraggableCamera getDraggableCamera()
    {
        // Made once, as a child object carrying its own Camera; later calls return the same
        // component.
        if (m_dragCamera == null)
        {
            GameObject go = new GameObject("DragCamera");
            go.transform.parent = transform;
            go.AddComponent<Camera>();
            m_dragCamera = go.AddComponent<TortaDorDraggableCamera>();
        }
        return m_dragCamera;
    }

    /// <summary>
    /// Fills the shown items again (those of a shown list), after their data changed.
    /// </summary>
    public void ChecEventVersion()
    {
        // Only copies active in the hierarchy are refilled, so hidden pool entries, and every copy
        // of a hidden list, skip the callback.
        for (int i = 0; i < m_itemList.Count && m_initItemCall != null; i++)
        {
            if (m_itemList[i].gameObject.activeInHierarchy)
            {
                m_initItemCall(m_itemList[i], i);
            }
        }
    }
}
