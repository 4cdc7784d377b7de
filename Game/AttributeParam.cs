/// <summary>
/// First and last attribute index of CCommonAttr.
/// </summary>
public enum AttributeParam
{
    attack = 1,
    crit = 7,
}
