/// <summary>
/// Element sets of runes.
/// </summary>
public enum RUNE_SET_TYPE
{
    RUNE_SET_TYPE_METAL = 1,
    RUNE_SET_TYPE_FIRE,
    RUNE_SET_TYPE_WATER,
    RUNE_SET_TYPE_WOOD,
}
