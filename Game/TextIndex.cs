/// <summary>
/// Text-table ids of the guild dungeon texts.
/// </summary>
public enum TextIndex
{
    BuyOneGuildFubenTime,
    GUILD_FUBEN_NUM_TITLE,
    GUILD_FUBEN_SUG_ATTACK_POWER,
    GUILD_FUBEN_UNLOCK_LABEL,
    GuildCanEarnExpLabel,
    GuildCanNotPanDuan,
    GuildCanOnlyOpenTowOuBen,
    GuildFuBenTipsCannt,
    GuildFubenCanNotOpenTips,
    GuildFubenDailyFightTimes,
    GuildFubenFightingTips,
    GuildFubenOpenCityText,
    GuildFubenOpenCityTips,
    GuildLimitLabel,
}
