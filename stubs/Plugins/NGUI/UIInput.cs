// Stand-in for NGUI's UIInput (not NGUI): keeps its value (shown on its label), runs onChange when
// it changes and onSubmit on Submit; no keyboard, so onValidate is only kept.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    public static UIInput current;

    public UILabel label;
    public int characterLimit;
    public OnValidate onValidate;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    string mValue = "";
    string mDefaultText = "";

    public string defaultText
    {
        get { return mDefaultText; }
        set { mDefaultText = value ?? ""; UpdateLabel(); }
    }

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? "";
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            Fire(onChange);
        }
    }

    void Awake() { if (label == null) label = GetComponentInChildren<UILabel>(); }

    void UpdateLabel() { if (label != null) label.text = mValue.Length > 0 ? mValue : mDefaultText; }

    public void Submit() { Fire(onSubmit); }

    void Fire(List<EventDelegate> list)
    {
        UIInput prev = current;
        current = this;
        EventDelegate.Execute(list);
        current = prev;
    }
}
