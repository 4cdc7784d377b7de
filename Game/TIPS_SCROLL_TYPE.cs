/// <summary>
/// Kinds of the rows the item tips window scrolls through.
/// </summary>
public enum TIPS_SCROLL_TYPE
{
    ATTR,
    AWAKE,
    AWAKEATTR,
    DESCRIPTION,
    EQUIPICON,
    EQUIPSUITBUFF,
    EQUIP_WASH_ATTR,
    EQUIP_WASH_GRADE,
    FUWENATTR,
    FUWENTAOZHUANGITEM,
    ITEMICON,
    MWPART,
    MWPARTADV,
    ORANGEATTR,
    REFINE,
}
