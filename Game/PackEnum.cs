/// <summary>
/// Kinds of pack entries.
/// </summary>
public enum PackEnum
{
    EENT_Equip,
}
