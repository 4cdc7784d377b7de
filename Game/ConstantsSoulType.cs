/// <summary>
/// Soul types of a card (CCard.m_soulType).
/// </summary>
public static class ConstantsSoulType
{
    public const int XIANHUNSOULTYPE = 1;
    public const int MOHUNSOULTYPE = 2;
}
