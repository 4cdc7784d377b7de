namespace zenrelin
{
    /// <summary>
    /// Item types of the item table (ResItem.type) some systems look for.
    /// </summary>
    public enum ItemType
    {
        ITE_PET_EQUIP = 31,
        IT_GiftBag = 11,
        ITEM_TYPE_COPY_MAT,
        LH,
        LK,
        YLZP,
    }
}
