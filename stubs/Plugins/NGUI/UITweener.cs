// Stand-in for NGUI's UITweener (not NGUI): a playing tween jumps to its end value on its next
// Update, then (style Once) turns itself off and runs onFinished.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public AnimationCurve animationCurve = new AnimationCurve();
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mForward = true;
    float mFactor;

    public Direction direction { get { return mForward ? Direction.Forward : Direction.Reverse; } }

    void Update()
    {
        // Every frame jumps straight to the end value, whatever the style. NGUI instead advances
        // over duration and eases by method or animationCurve.
        Sample(mForward ? 1f : 0f, true);
        if (style != Style.Once) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    public void Sample(float factor, bool isFinished)
    {
        mFactor = Mathf.Clamp01(factor);
        OnUpdate(mFactor, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void Play(bool forward = true) { mForward = forward; enabled = true; }
    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    public void ResetToBeginning() { Sample(mForward ? 0f : 1f, false); }

    public void SetOnFinished(EventDelegate.Callback del) { onFinished.Clear(); onFinished.Add(new EventDelegate(del)); }
    public void AddOnFinished(EventDelegate.Callback del) { onFinished.Add(new EventDelegate(del)); }

    // Ends a zero-length tween at once, as NGUI does.
    protected void EndIfInstant() { if (duration <= 0f) { Sample(1f, true); enabled = false; } }

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.mForward = true;
        comp.mFactor = 0f;
        comp.enabled = true;
        return comp;
    }
}
