/// <summary>
/// Item kinds.
/// </summary>
public enum EnumItemType
{
    ET_Equip,
}
