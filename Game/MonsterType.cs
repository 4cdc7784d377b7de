/// <summary>
/// Monster kinds (MonsterData.m_type).
/// </summary>
public static class MonsterType
{
    public const int MT_Boss = 1;
    public const int JiNengType = 2;
    public const int MT_Card = 3;
    public const int MT_Plantism = 4;
}
