/// <summary>
/// Text-table ids of the PVP window texts.
/// </summary>
public static class TextDataEnum
{
    public const int ci_jijinzhen_12 = 0;
    public const int ci_jijinzhen_13 = 1;
    public const int ci_jijinzhen_3 = 2;
}
