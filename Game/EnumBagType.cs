/// <summary>
/// Item bag types (ResItem.type): 8 is what the black store (HandleStorePopupWindow) sells.
/// </summary>
public enum EnumBagType
{
    EBT_BlackMarket = 8,
}
