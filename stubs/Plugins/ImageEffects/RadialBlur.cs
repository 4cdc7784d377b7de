// Stand-in for a radial blur camera effect (not the plug-in): keeps whether the blur is on.
using UnityEngine;

public class RadialBlur : MonoBehaviour
{
    public bool blurOn;

    public void SetBlurState(bool on) { blurOn = on; }
}
