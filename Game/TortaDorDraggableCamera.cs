using UnityEngine;

/// <summary>
/// The camera of a scroll list; JumpTo centres it on an item.
/// </summary>
public class TortaDorDraggableCamera : UIDraggableCamera
{
    public TortaDorScollView m_scrollView;

    public void JumpTo(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        Vector3 p = transform.parent == null ? target.transform.position : transform.parent.InverseTransformPoint(target.transform.position);
        transform.localPosition = new Vector3(p.x, p.y, transform.localPosition.z);
        if (m_scrollView != null)
        {
            m_scrollView.OnItemLanded(target.transform);
        }
    }
}
