/// <summary>
/// Ids of camera values in the constants table.
/// </summary>
public enum ConstantBase
{
    CAMERA_3V3,
    CAMERA_JUXIAN,
    CAM_EULER_X,
    CAM_EULER_Y,
    CAM_EULER_Z,
    CAM_OFF_X,
    CAM_OFF_Y,
    CAM_OFF_Z,
}
