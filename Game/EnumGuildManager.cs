/// <summary>
/// Guild roles, by the job number the server gives a member (1 leader, 3 member).
/// </summary>
public enum EnumGuildManager
{
    Leader = 1,
    Member = 3,
}
