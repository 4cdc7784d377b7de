/// <summary>
/// Values run 1 to 7 in declaration order; Activity_Equip's explicit 7 follows Activity_Team's
/// implicit 6.
/// </summary>
public enum ActivityType
{
    Activity_Gold = 1,
    Activity_Exp,
    Activity_ProectGirlOne,
    Activity_ProectGirlTwo,
    Activity_ProectGirlThree,
    Activity_Team,
    Activity_Equip = 7,
}
