/// <summary>
/// Text-table ids used by code.
/// </summary>
public static class TextForCode
{
    public const int TEXT_FOR_HANDBOOK_TuPuWindow_10 = 0;
}
