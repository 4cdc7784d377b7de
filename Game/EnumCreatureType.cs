/// <summary>
/// Special creature kinds.
/// </summary>
public enum EnumCreatureType
{
    T_SealTomb,
    T_Trap,
}
