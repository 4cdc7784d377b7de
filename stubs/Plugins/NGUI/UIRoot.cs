// Stand-in for NGUI's UIRoot (not NGUI): a fixed-height UI root.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;

    public int activeHeight { get { return manualHeight; } }

    public float GetPixelSizeAdjustment(int height) { return height > 0 ? (float)activeHeight / height : 1f; }
}
