// Stand-in for NGUI's UICenterOnChild (not NGUI): remembers the centred child and runs onFinished
// at once (no spring).
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public EventDelegate.Callback onFinished;

    public GameObject centeredObject { get; private set; }

    public void Recenter()
    {
        Transform target = centeredObject != null ? centeredObject.transform : null;
        if (target == null)
            foreach (Transform t in transform)
                if (t.gameObject.activeSelf) { target = t; break; }
        if (target != null) CenterOn(target);
    }

    public void CenterOn(Transform target)
    {
        centeredObject = target != null ? target.gameObject : null;
        if (onFinished != null) onFinished();
    }
}
