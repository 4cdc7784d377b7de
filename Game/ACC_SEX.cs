/// <summary>
/// Sex of a role (1 male).
/// </summary>
public static class ACC_SEX
{
    public const int Female = 2;
}
