/// <summary>
/// States the equipment tips open in.
/// </summary>
public enum EquipTipsEnumState
{
    FUWEN_SUITVIEW,
}
