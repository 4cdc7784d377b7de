/// <summary>
/// Results of a snatch fight.
/// </summary>
public enum EnumQiangDuoEndType
{
    EQDET_Victory,
}
