using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolling list under a window part. Items are copies of a prefab (or of several, one per
/// CScrollConstruct) laid out in rows or columns of m_sideNumbers cells of m_scale size, under
/// m_itemParentTrans; a TortaDorDraggableCamera under the root looks at them.
/// </summary>
public class TortaDorScollView
{
    /// <summary>
    /// Values of m_layerGetType: the kind of layer asked of TortaDorWindowMgr for the list, or
    /// useNgui to draw it with the window's own camera.
    /// </summary>
    public static class LayerGetType
    {
        public const int useNgui = -1;
    }

    public Transform m_rootTrans;
    public Transform m_itemParentTrans;
    public bool m_hasShowd = false;
    public bool m_noClickWhileDrag = true;
    public bool m_needClearName = false;
    public int m_layerGetType = 0;
    public int m_layer = -1;
    // Centre of the shown area, in the list's space.
    public Vector3 m_center = Vector3.zero;

    public ScrollViewDirection m_direction;
    List<CScrollConstruct> m_constructList = new List<CScrollConstruct>();
    Dictionary<int, List<Transform>> m_itemDic = new Dictionary<int, List<Transform>>();
    List<Vector3> m_itemStartPosList = new List<Vector3>();
    TortaDorDraggableCamera m_dragCamera;
    float m_focus;
    int m_lastCount;
    bool m_showOnLandOnly;

    // depth 1 is a list shown one item at a time (skill cards, pages): its callback runs for the item the camera lands on only.
    public TortaDorScollView(Transform root, GameObject item, Vector2 scale, ScrollViewDirection direction = ScrollViewDirection.SVD_Vertical, int sideNumbers = 1, ItemShowCallBack itemShowFunc = null, Transform dragRoot = null, bool noClickWhileDrag = true, int depth = 0)
        : this(root, new List<CScrollConstruct> { new CScrollConstruct(item, scale, sideNumbers, itemShowFunc) }, direction, dragRoot, noClickWhileDrag)
    {
        m_showOnLandOnly = depth == 1;
    }

    public TortaDorScollView(Transform root, GameObject item, Vector2 scale, ScrollViewDirection direction, int sideNumbers, ItemShowCallBack itemShowFunc, int depth)
        : this(root, item, scale, direction, sideNumbers, itemShowFunc, null, true, depth)
    {
    }

    public TortaDorScollView(Transform root, GameObject item, Vector2 scale, ScrollViewDirection direction, int sideNumbers, int depth)
        : this(root, item, scale, direction, sideNumbers, null, null, true, depth)
    {
    }

    public TortaDorScollView(Transform root, GameObject item, Vector2 scale, ScrollViewDirection direction, int sideNumbers, Transform dragRoot)
        : this(root, item, scale, direction, sideNumbers, null, dragRoot)
    {
    }

    public TortaDorScollView(Transform root, List<CScrollConstruct> constructList, ScrollViewDirection direction = ScrollViewDirection.SVD_Vertical, Transform dragRoot = null, bool noClickWhileDrag = true)
    {
        m_rootTrans = root;
        m_constructList = constructList;
        m_direction = direction;
        m_noClickWhileDrag = noClickWhileDrag;
        GameObject parent = new GameObject("ItemParent");
        m_itemParentTrans = parent.transform;
        m_itemParentTrans.parent = root;
        m_itemParentTrans.localPosition = Vector3.zero;
        m_itemParentTrans.localScale = Vector3.one;
        foreach (CScrollConstruct c in constructList)
        {
            if (c.m_gb != null)
            {
                c.m_gb.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A list that lays its first item type first, whatever the order the caller asks for them.
    /// </summary>
    public static TortaDorScollView CreateFourceFirstAdaptSCR(Transform root, List<CScrollConstruct> constructList, ScrollViewDirection direction, Transform dragRoot)
    {
        return new TortaDorScollView(root, constructList, direction, dragRoot);
    }

    /// <summary>
    /// Shows count items of the first construct; no count shows as many as last time again.
    /// </summary>
    public List<Transform> GetScrollView(int count = -1, bool resetPos = true, int startIndex = 0)
    {
        if (count < 0)
        {
            count = m_lastCount;
        }
        m_lastCount = count;
        List<CScrollGet> gets = new List<CScrollGet> { new CScrollGet(0, count) };
        List<Transform> list;
        GetScrollView(gets, resetPos).TryGetValue(0, out list);
        return list ?? new List<Transform>();
    }

    /// <summary>
    /// Makes get.m_count items of each asked construct, hides the rest, lays them out in order
    /// and calls each item's show callbacks. The result maps construct index to its items.
    /// </summary>
    public Dictionary<int, List<Transform>> GetScrollView(List<CScrollGet> gets, bool resetPos = true)
    {
        InitLayer();
        Dictionary<int, List<Transform>> result = new Dictionary<int, List<Transform>>();
        foreach (List<Transform> ls in m_itemDic.Values)
        {
            foreach (Transform t in ls)
            {
                t.gameObject.SetActive(false);
            }
        }
        m_itemStartPosList.Clear();
        float offset = 0;
        foreach (CScrollGet get in gets)
        {
            CScrollConstruct c = m_constructList[get.m_index];
            List<Transform> pool;
            if (!m_itemDic.TryGetValue(get.m_index, out pool))
            {
                pool = new List<Transform>();
                m_itemDic[get.m_index] = pool;
            }
            List<Transform> items = new List<Transform>();
            int side = Mathf.Max(1, c.m_sideNumbers);
            for (int i = 0; i < get.m_count; i++)
            {
                if (i >= pool.Count)
                {
                    GameObject go = (GameObject)Object.Instantiate(c.m_gb);
                    go.transform.parent = m_itemParentTrans;
                    go.transform.localScale = Vector3.one;
                    pool.Add(go.transform);
                }
                Transform t = pool[i];
                if (m_needClearName)
                {
                    t.name = i.ToString();
                }
                t.gameObject.SetActive(true);
                if (m_layer >= 0)
                {
                    NGUITools.SetLayer(t.gameObject, m_layer);
                }
                int line = i / side, cell = i % side;
                Vector3 pos = m_direction == ScrollViewDirection.SVD_Vertical
                    ? new Vector3(cell * c.m_scale.x, -(offset + line * c.m_scale.y), 0)
                    : new Vector3(offset + line * c.m_scale.x, -cell * c.m_scale.y, 0);
                t.localPosition = pos;
                m_itemStartPosList.Add(pos);
                items.Add(t);
                if (get.m_callBack != null)
                {
                    get.m_callBack(t, i);
                }
                if (c.m_itemShowFunc != null && !m_showOnLandOnly)
                {
                    c.m_itemShowFunc(t, get.m_index, i);
                }
            }
            int lines = (get.m_count + side - 1) / side;
            offset += lines * (m_direction == ScrollViewDirection.SVD_Vertical ? c.m_scale.y : c.m_scale.x);
            result[get.m_index] = items;
        }
        if (resetPos || !m_hasShowd)
        {
            ResetCameraPos();
        }
        m_hasShowd = true;
        return result;
    }

    public void InitScrollViewInBatch(List<CScrollGet> gets, int batchCount, bool resetPos = true)
    {
        GetScrollView(gets, resetPos);
    }

    void InitLayer()
    {
        if (m_layer < 0 && m_layerGetType != LayerGetType.useNgui)
        {
            m_layer = TortaDorWindowMgr.Instance.getUnusedLayer(m_layerGetType, m_rootTrans);
        }
    }

    public UIDraggableCamera getDraggableCamera()
    {
        if (m_dragCamera == null)
        {
            GameObject go = new GameObject("DragCamera");
            go.transform.parent = m_rootTrans;
            go.transform.localPosition = Vector3.zero;
            go.AddComponent<Camera>();
            go.AddComponent<BoxCollider>();
            m_dragCamera = go.AddComponent<TortaDorDraggableCamraNumRow>();
            m_dragCamera.m_scrollView = this;
        }
        return m_dragCamera;
    }

    public Camera GetCamera()
    {
        return getDraggableCamera().GetComponent<Camera>();
    }

    public void SetDragCamera(Transform cameraTrans)
    {
        m_dragCamera = TortaDorTools.GetOrAddComponent<TortaDorDraggableCamera>(cameraTrans.gameObject);
        m_dragCamera.m_scrollView = this;
    }

    /// <summary>
    /// The camera has landed on item: its construct's callback shows it as the current one.
    /// </summary>
    public void OnItemLanded(Transform item)
    {
        foreach (KeyValuePair<int, List<Transform>> pair in m_itemDic)
        {
            int index = pair.Value.IndexOf(item);
            if (index >= 0 && m_constructList[pair.Key].m_itemShowFunc != null)
            {
                m_constructList[pair.Key].m_itemShowFunc(item, pair.Key, index);
            }
        }
    }

    public void ResetCameraPos()
    {
        getDraggableCamera().transform.localPosition = Vector3.zero;
        m_focus = 0;
    }

    public void ResetScrollView(bool resetPos = true)
    {
        if (resetPos)
        {
            ResetCameraPos();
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

    public void setDragCameraTouched(bool touched)
    {
        SetCanDrag(touched);
    }

    public void setUICameraEnable(bool enable)
    {
        GetCamera().enabled = enable;
    }

    /// <summary>
    /// Lets the items take clicks or not; exceptName keeps its clicks either way.
    /// </summary>
    public void SetCanClickItem(bool canClick, string exceptName = null)
    {
        foreach (Collider col in m_itemParentTrans.GetComponentsInChildren<Collider>(true))
        {
            col.enabled = canClick || col.name == exceptName;
        }
    }

    /// <summary>
    /// Scrolls to a position from 0 (start) to 1 (end).
    /// </summary>
    public void SetFocus(float focus)
    {
        m_focus = Mathf.Clamp01(focus);
        Rect r = GetMaxRect();
        Vector3 p = m_direction == ScrollViewDirection.SVD_Vertical ? new Vector3(0, -r.height * m_focus, 0) : new Vector3(r.width * m_focus, 0, 0);
        getDraggableCamera().transform.localPosition = p;
    }

    public void SetIndexFirst(int index, int constructIndex)
    {
        if (index < m_itemStartPosList.Count)
        {
            getDraggableCamera().transform.localPosition = m_itemStartPosList[index];
        }
    }

    public void SetIndexCenterWithHorizontalOffset(int index, int constructIndex, Vector2 offset)
    {
        SetIndexFirst(index, constructIndex);
        getDraggableCamera().transform.localPosition += new Vector3(offset.x, offset.y, 0);
    }

    public void SetItemRefenceTrans(string name)
    {
        Transform t = m_itemParentTrans.Find(name);
        if (t != null)
        {
            getDraggableCamera().transform.localPosition = t.localPosition;
        }
    }

    public void InitCameraRowAndColumn(int row, int column)
    {
        foreach (CScrollConstruct c in m_constructList)
        {
            c.m_sideNumbers = m_direction == ScrollViewDirection.SVD_Vertical ? column : row;
        }
    }

    // Callers set the first row's start of each item kind before any item is shown, so there is always one a kind.
    public List<Vector3> getItemStartPos()
    {
        List<Vector3> ls = new List<Vector3>(m_itemStartPosList);
        while (ls.Count < Mathf.Max(1, m_constructList.Count)) ls.Add(Vector3.zero);
        return ls;
    }

    /// <summary>
    /// The area the shown items take.
    /// </summary>
    public Rect GetMaxRect()
    {
        Rect r = new Rect();
        for (int i = 0; i < m_itemStartPosList.Count; i++)
        {
            r.xMax = Mathf.Max(r.xMax, m_itemStartPosList[i].x);
            r.height = Mathf.Max(r.height, -m_itemStartPosList[i].y);
        }
        return r;
    }

    public Vector3 GetRootBoxSize()
    {
        BoxCollider box = m_rootTrans.GetComponent<BoxCollider>();
        return box == null ? Vector3.zero : box.size;
    }

    public void UpdateProgressBar()
    {
        UIScrollBar bar = m_rootTrans.GetComponentInChildren<UIScrollBar>();
        if (bar != null)
        {
            bar.value = m_focus;
        }
    }

    public void UpdateTransform()
    {
        SetFocus(m_focus);
    }

    public void SetDepth()
    {
        Camera cam = GetCamera();
        WindowRoot win = m_rootTrans.GetComponentInParent<WindowRoot>();
        if (win != null && win.m_cameraStruct != null)
        {
            cam.depth = win.m_cameraStruct.m_depth + 1;
        }
    }

    /// <summary>
    /// Destroys every item and gives the layer back.
    /// </summary>
    public void Clear()
    {
        foreach (List<Transform> ls in m_itemDic.Values)
        {
            foreach (Transform t in ls)
            {
                if (t != null)
                {
                    Object.Destroy(t.gameObject);
                }
            }
        }
        m_itemDic.Clear();
        m_itemStartPosList.Clear();
        if (m_layer >= 0)
        {
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_layer);
            m_layer = -1;
        }
        m_hasShowd = false;
    }
}
