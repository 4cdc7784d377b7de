/// <summary>
/// Sides in the PVP window.
/// </summary>
public enum EnumUISideType
{
    EST_EnemyType,
    EST_SelfType = 2,
}
