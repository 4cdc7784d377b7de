// Stand-in for NGUI's UIToggle (not NGUI): a check box or, with a group number, a radio button;
// a click toggles it (a checked radio button stays on) and onChange runs with UIToggle.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> list = new List<UIToggle>();

    public static UIToggle current;

    public int group;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mValue;

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void OnClick() { if (enabled && (group == 0 || !mValue)) value = !mValue; }

    public bool value
    {
        get { return mValue; }
        set { if (mValue != value) Set(value); }
    }

    void Set(bool v)
    {
        mValue = v;
        if (v && group != 0)
            foreach (UIToggle t in list.ToArray())
                if (t != this && t.group == group && t.mValue) t.Set(false);
        UIToggle prev = current;
        current = this;
        EventDelegate.Execute(onChange);
        current = prev;
    }
}
