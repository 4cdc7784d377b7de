/// <summary>
/// Item quality levels.
/// </summary>
public enum ItemQultyType
{
    PURPLE = 5,
}
