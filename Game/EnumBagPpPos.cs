/// <summary>
/// Where an item attribute label is shown.
/// </summary>
public enum EnumBagPpPos
{
    EBPP_Detail,
}
