// Stand-in for EasyTouch's MovingJoystick (not EasyTouch): the joystick state sent with its events.
using UnityEngine;

public class MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
}
