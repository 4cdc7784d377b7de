/// <summary>
/// Where a chat input sends.
/// </summary>
public enum TalkTarget
{
    GuildWar,
}
