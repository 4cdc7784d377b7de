/// <summary>
/// Camera modes.
/// </summary>
public enum CAMERA_MODE
{
    FOLLOW,
}
