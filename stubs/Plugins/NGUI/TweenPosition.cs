// Stand-in for NGUI's TweenPosition (not NGUI): moves its object between from and to.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localPosition = Vector3.Lerp(from, to, factor); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        Vector3 start = go.transform.localPosition;
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = start;
        comp.to = pos;
        comp.EndIfInstant();
        return comp;
    }
}
