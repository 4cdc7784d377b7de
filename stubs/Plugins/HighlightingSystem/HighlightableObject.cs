// Stand-in for HighlightingSystem's HighlightableObject (not the plug-in): keeps its highlight state; draws nothing.
using UnityEngine;

public class HighlightableObject : MonoBehaviour
{
    public bool occluder;
    public bool flashing;
    public bool constant;

    public void OccluderOn() { occluder = true; }
    public void OccluderOff() { occluder = false; }
    public void FlashingOn(Color color1, Color color2, float freq) { flashing = true; }
    public void FlashingOff() { flashing = false; }
    public void ConstantSwitch() { constant = !constant; }
    public void ConstantSwitchImmediate() { constant = !constant; }
    public void Off() { flashing = false; constant = false; }
}
