// Stand-in for the Gamesir gamepad SDK (not the SDK): no gamepad is connected, so axes read 0 and buttons up.
namespace Gamesir
{
    public enum GamepadNumber { First, Second, Third, Fourth }

    public class GamesirInput
    {
        public const string AXIS_X = "AXIS_X", AXIS_Y = "AXIS_Y", AXIS_Z = "AXIS_Z", AXIS_RZ = "AXIS_RZ";
        public const string BTN_A = "BTN_A", BTN_B = "BTN_B", BTN_X = "BTN_X", BTN_Y = "BTN_Y";
        public const string BTN_L1 = "BTN_L1", BTN_L2 = "BTN_L2", BTN_R1 = "BTN_R1", BTN_R2 = "BTN_R2";
        public const string BTN_START = "BTN_START", BTN_SELECT = "BTN_SELECT";

        static readonly GamesirInput s_instance = new GamesirInput();
        public static GamesirInput Instance() { return s_instance; }
        public void onStart() { }
        public void OnQuit() { }
        public float GetAxis(string axis, GamepadNumber pad) { return 0f; }
        public bool GetButton(string button, GamepadNumber pad) { return false; }
    }
}
