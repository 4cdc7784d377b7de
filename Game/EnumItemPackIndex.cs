/// <summary>
/// Ways the pack window is opened.
/// </summary>
public enum EnumItemPackIndex
{
    EPI_ForCard = 1,
}
