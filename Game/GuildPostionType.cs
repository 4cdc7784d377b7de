/// <summary>
/// Guild posts.
/// </summary>
public enum GuildPostionType
{
    GPT_Leader = 1,
    GPT_ViceLeader,
}
