// Stand-in for EasyTouch's VirtualScreen (not EasyTouch): keeps the virtual screen size the joystick would use.
using UnityEngine;

public class VirtualScreen : MonoBehaviour
{
    public float virtualWidth = 1024f;
    public float virtualHeight = 768f;
}
