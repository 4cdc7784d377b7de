/// <summary>
/// Two lottery kinds, gold and diamond, numbered from 1 with no zero member.
/// </summary>
public enum EnumLotteryType
{
    Lottery_Gold = 1,
    Lottery_Diamond = 2,
}
