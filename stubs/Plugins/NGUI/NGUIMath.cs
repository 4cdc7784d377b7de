// Stand-in for NGUI's NGUIMath (not NGUI): bounds of the widgets under a transform, in another's space.
using UnityEngine;

public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans); }

    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
        {
            Vector3 c = relativeTo.InverseTransformPoint(w.transform.position);
            Bounds wb = new Bounds(c, new Vector3(w.width, w.height, 0f));
            if (any) b.Encapsulate(wb); else b = wb;
            any = true;
        }
        return b;
    }
}
