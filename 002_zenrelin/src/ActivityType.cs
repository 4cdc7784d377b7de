public enum ActivityType
{
    Activity_Gold = 1,
    Activity_Exp,
    Activity_ProectGirlOne,
    Activity_ProectGirlTwo,
    Activity_ProectGirlThree,
    /// <summary>
    /// The explicit 7 leaves 6 unused; the members above take 1 to 5.
    /// </summary>
    Activity_Equip = 7,
}
