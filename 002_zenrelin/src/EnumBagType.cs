/// <summary>
/// Item bag types.
/// </summary>
public enum EnumBagType
{
    EBT_BlackMarket,
}
