// Stand-in for NGUI's TweenHeight (not NGUI): sets the height of the widget on its object.
using UnityEngine;

public class TweenHeight : UITweener
{
    public int from = 100;
    public int to = 100;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.height = Mathf.RoundToInt(Mathf.Lerp(from, to, factor));
    }
}
