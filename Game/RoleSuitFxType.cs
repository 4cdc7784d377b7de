/// <summary>
/// Suit effects of a role.
/// </summary>
public enum RoleSuitFxType
{
    FuWenSuitFx,
}
