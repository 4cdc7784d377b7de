/// <summary>
/// Shapes of damage areas.
/// </summary>
public enum DamageScopeType
{
    Rect,
}
