// Stand-in for NGUI's UIGrid (not NGUI): Reposition lays the active children out in cells, in
// child order, row by row (maxPerLine cells a row, 0 = one row).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    public void Reposition()
    {
        int i = 0;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            int a = maxPerLine > 0 ? i % maxPerLine : i;
            int b = maxPerLine > 0 ? i / maxPerLine : 0;
            t.localPosition = new Vector3(cellWidth * a, -cellHeight * b, t.localPosition.z);
            ++i;
        }
    }
}
