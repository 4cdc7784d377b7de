// Stand-in for NGUI's SpringPosition (not NGUI): jumps to its target on its next Update, then turns off.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target = Vector3.zero;

    void Update()
    {
        transform.localPosition = target;
        enabled = false;
    }
}
