// Stand-in for NGUI's NGUITools (not NGUI): activation and layer helpers, font lookup.
using UnityEngine;

public static class NGUITools
{
    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

    public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }

    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null) return;
        go.layer = layer;
        foreach (Transform t in go.transform) SetLayer(t.gameObject, layer);
    }

    public static Font GetFontByName(string fontName) { return Resources.Load<Font>(fontName); }
}
