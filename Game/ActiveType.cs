/// <summary>
/// Kinds of activities.
/// </summary>
public enum ActiveType
{
    Expedition = 6, // the expedition's VIP bonus (VipActivityAward key 6, as ExpeditionSaoDangWindow asks it)
}
