/// <summary>
/// Ids of values in the constants table.
/// </summary>
public enum ConstConstants
{
    FUWEN_QUALITY_CAN_SHOW_PUTONG_FANGGUANG,
}
