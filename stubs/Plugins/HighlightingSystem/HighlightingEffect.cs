// Stand-in for HighlightingSystem's HighlightingEffect (not the plug-in): the camera effect's settings only.
using UnityEngine;

public class HighlightingEffect : MonoBehaviour
{
    public int stencilZBufferDepth;
    public int iterations;
    public float blurMinSpread;
    public float blurSpread;
    public float _blurIntensity;
}
