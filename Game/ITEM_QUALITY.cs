/// <summary>
/// Item qualities; the number in a name is its value.
/// </summary>
public enum ITEM_QUALITY
{
    ITEM_QUALITY_Normal = 0,
    ITEM_QUALITY_1_Green = 1,
    ITEM_QUALITY_2_Green = 2,
    ITEM_QUALITY_3_Blue = 3,
    ITEM_QUALITY_4_Blue = 4,
    ITEM_QUALITY_5_Purple = 5,
    ITEM_QUALITY_6_Purple = 6,
    ITEM_QUALITY_7_Orange = 7,
    ITEM_QUALITY_8_Orange = 8,
    ITEM_QUALITY_9_Orange = 9,
    ITEM_QUALITY_Red = 10,
}
