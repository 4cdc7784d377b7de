/// <summary>
/// Ids of the snatch and fight values in the constants table (ConstantsData).
/// </summary>
public enum GlobalID
{
    BezierTypeHigh,
    BezierTypeMiddle,
    FightDiffLowLvl,
    FightPowerDiff,
    SnatchAvoidCost,
    SnatchAvoidDelta,
    SnatchAvoidLimit,
    SnatchNow,
    SnatchProbType,
    SnatchRefresh,
    SnatchTimesCoefficient,
    SnatchTimesCoefficientMax,
    SnatchTimesCoefficientMin,
    SnatchTimesLvlRange,
}
