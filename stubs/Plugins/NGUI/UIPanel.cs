// Stand-in for NGUI's UIPanel (not NGUI): keeps alpha, depth and its clip rectangle.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
    public int depth;
    public Vector2 clipOffset;
    public Vector4 baseClipRegion;

    public void SetRect(float x, float y, float width, float height) { baseClipRegion = new Vector4(x, y, width, height); }
}
