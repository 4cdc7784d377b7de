// Stand-in for NGUI's TweenScale (not NGUI): scales its object between from and to.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = Vector3.Lerp(from, to, factor); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        Vector3 start = go.transform.localScale;
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = start;
        comp.to = scale;
        comp.EndIfInstant();
        return comp;
    }
}
