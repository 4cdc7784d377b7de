// Stand-in for NGUI's UIScrollView (not NGUI): nothing scrolls; ResetPosition puts the panel back at its start.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset = Vector2.zero;
    }
}
