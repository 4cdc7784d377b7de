// Stand-in for the game's variant of NGUI's UIButtonMessage (not NGUI): on click (or press) calls
// functionName with the pressed object on target, or on the nearest object up the tree that has such a
// method (a window's HandleWidgetClick); a button set to fire on press or release (a long press, a voice
// button) also sends its presses and releases to HandleWidgetPressed/HandleWidgetRelease.
using System.Reflection;
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

    public class PressObject
    {
        public GameObject m_GameObject;
    }

    public GameObject target;
    public string functionName = "HandleWidgetClick";
    public Trigger trigger = Trigger.OnClick;
    public bool mTweenScaleOpen = true;

    void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(functionName, gameObject); }

    void OnPress(bool isPressed)
    {
        if (!enabled || trigger == Trigger.OnClick) return;
        Send(isPressed ? "HandleWidgetPressed" : "HandleWidgetRelease", new PressObject { m_GameObject = gameObject });
        if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send(functionName, gameObject);
    }

    void Send(string method, object arg)
    {
        if (string.IsNullOrEmpty(method)) return;
        if (target != null) { target.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver); return; }
        for (Transform t = transform; t != null; t = t.parent)
        {
            if (!Receives(t.gameObject, method)) continue;
            t.gameObject.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
            return;
        }
    }

    static bool Receives(GameObject go, string method)
    {
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            for (System.Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == 1) return true;
        return false;
    }
}
