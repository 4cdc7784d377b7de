/// <summary>
/// Results of a snatch fight: the victory window's state (1 shows the victory; the losses open it with 2).
/// </summary>
public enum EnumQiangDuoEndType
{
    EQDET_Victory = 1,
}
