/// <summary>
/// Attribute indexes of CCommonAttr.
/// </summary>
public enum EAttrType
{
    INALID,
    MaxHp,
    Attack,
    Defense,
    MagicDefense,
    Crit,
    Hit,
    Dodge,
}
