/// <summary>
/// Item ids of system currencies.
/// </summary>
public static class EnumItemSysType
{
    public const int EIST_Honor = 0;
}
