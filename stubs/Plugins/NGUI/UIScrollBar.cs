// Stand-in for NGUI's UIScrollBar (not NGUI): a slider that also keeps its bar size.
using UnityEngine;

public class UIScrollBar : UISlider
{
    float mSize = 1f;

    public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}
