/// <summary>
/// Text-table ids of chat, shop and activity texts.
/// </summary>
public static class TEXT
{
    /// <summary>
    /// Consecutive ids from 0 in name order; they are int text ids of the kind that SetLabel(path,
    /// textId) and ShowTips(textId) look up through TextData.GetText.
    /// </summary>
    public const int ARENA_125 = 0;
    public const int BEAUTYACTIVITY_THIRD_2 = 1;
    public const int BEURTI_STRING_54 = 2;
    public const int BEURTI_STRING_69 = 3;
    public const int BEURTI_STRING_70 = 4;
    public const int GUILD_44 = 5;
    public const int OWN_TIMES = 6;
    public const int PVETEAM_CREATE_18 = 7;
    public const int PVETEAM_CREATE_19 = 8;
    public const int PVE_FAIR_OWN_TIME = 9;
    public const int REMAIN_TIMES = 10;
    public const int SHOP = 11;
}
