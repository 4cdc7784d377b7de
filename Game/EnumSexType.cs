/// <summary>
/// Sex of a role (1 boy).
/// </summary>
public enum EnumSexType
{
    EST_Girl = 2,
}
