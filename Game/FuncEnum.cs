/// <summary>
/// Game functions.
/// </summary>
public enum FuncEnum
{
    YaoQianShu,
}
