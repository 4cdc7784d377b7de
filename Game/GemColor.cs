/// <summary>
/// Gem colours of magic weapon parts.
/// </summary>
public enum GemColor
{
    None,
}
