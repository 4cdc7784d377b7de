/// <summary>
/// Ids of cost and reward values in the constants table.
/// </summary>
public static class CS_Common_CostAndReward
{
    public const int WorldInvateColdTime = 0;
}
