// Stand-in for NGUI's UICamera (not NGUI): no ray casts; the host's input arrives through Notify,
// which sends the event message to the object as NGUI does.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum EventType { World_3D, UI_3D, World_2D, UI_2D }

    static readonly List<UICamera> list = new List<UICamera>();

    public static Camera currentCamera;
    public static GameObject hoveredObject;

    public EventType eventType = EventType.UI_3D;
    public LayerMask eventReceiverMask = -1;
    public bool allowMultiTouch = true;

    void OnEnable() { list.Add(this); if (currentCamera == null) currentCamera = GetComponent<Camera>(); }

    void OnDisable() { list.Remove(this); }

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        hoveredObject = go;
        foreach (UICamera cam in list)
            if ((cam.eventReceiverMask & (1 << go.layer)) != 0) { currentCamera = cam.GetComponent<Camera>(); break; }
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
