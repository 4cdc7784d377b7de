// Stand-in for EasyTouch's EasyJoystick (not EasyTouch): keeps its settings; with no touch input it never
// raises its static joystick events.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public delegate void JoystickTouchUpHandler(MovingJoystick move);
    public delegate void JoystickTapHandler(MovingJoystick move);

    public static JoystickMoveHandler On_JoystickMove;
    public static JoystickTouchUpHandler On_JoystickTouchUp;
    public static JoystickTapHandler On_JoystickTap;

    public bool enable = true;
    public Texture touchTexture;
    public Color touchColor = Color.white;
    public Vector2 JoystickPositionOffset;
}
