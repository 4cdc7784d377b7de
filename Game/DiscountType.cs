/// <summary>
/// Kinds of VIP discounts.
/// </summary>
public enum DiscountType
{
    Envoy,
    HighNumber,
    Veteran,
}
