/// <summary>
/// Sex of a role (1 male).
/// </summary>
public enum EnumSex
{
    ES_Man = 1,
    ES_Woman = 2,
}
