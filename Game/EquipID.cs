/// <summary>
/// Ids of built-in equipment.
/// </summary>
public enum EquipID
{
    EI_FIST,
}
