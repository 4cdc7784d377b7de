/// <summary>
/// VIP levels that unlock something; each value is its level.
/// </summary>
public enum EnumVipLv
{
    Vip3 = 3,
    Vip6 = 6,
    Vip9 = 9,
    Vip10 = 10,
    Vip11 = 11,
    Vip12 = 12,
    Vip13 = 13,
    Vip14 = 14,
    Vip15 = 15,
    Vip20 = 20,
}
