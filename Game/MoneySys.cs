/// <summary>
/// Systems a money id belongs to.
/// </summary>
public enum MoneySys
{
    SYS_FISHING,
}
