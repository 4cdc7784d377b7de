/// <summary>
/// Equipment qualities, lowest first.
/// </summary>
public enum EEquipRageLevel
{
    eQuality_White,
    eQuality_Green,
    eQuality_Blue,
    eQuality_Purple,
}
