/// <summary>
/// States the sale window opens in.
/// </summary>
public enum ESaleItemWindowStatus
{
    ESIWS_Total,
}
