/// <summary>
/// Guild roles.
/// </summary>
public enum EnumGuildManager
{
    Leader,
    Member,
}
