/// <summary>
/// Item type numbers of the item table (ResItem.type); 9 is the gem.
/// </summary>
public enum GameItemType
{
    TYPE_EQUIP = 1,
    TYPE_CARD = 2,
    TYPE_DEBRIS = 3,
    TYPE_GIFT = 4,
    TYPE_COMPOSE = 6,
    TYPE_GEM = 9,
    TYPE_GEM_PIECE = 12,
    TYPE_GEM_PIECE_BAG = 13,
    TYPE_DAILY_GIFT = 14,
    TYPE_HAND_CARD_BAG = 11,
    TYPE_HANDCARD_DAILY_BAG = 18,
    TYPE_WEAPON_SELECT_BAG = 19,
    TYPE_ATTR_EQUIP = 20,
}
