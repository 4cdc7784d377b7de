/// <summary>
/// Lottery draw types sent to the server.
/// </summary>
public enum DrawType
{
    Gold = 1,
    Diamond = 2,
    DiamondBut10CardInfo = 3,
    DiamondBut10Equip = 4,
}
