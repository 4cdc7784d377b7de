/// <summary>
/// Kinds of barriers placed in a map.
/// </summary>
public enum DynamicBarrierType
{
    normal,
    box,
    bridge,
    caoduo,
    junmalan,
    mutong,
    poche,
}
