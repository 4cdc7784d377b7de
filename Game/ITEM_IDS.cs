/// <summary>
/// Ids of items the snatch window counts.
/// </summary>
public enum ITEM_IDS
{
    ITEM_BIAOJU,
    ITEM_YONGHENGSHI,
}
