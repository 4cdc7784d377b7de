/// <summary>
/// Kinds of item containers.
/// </summary>
public enum ContainerType
{
    CT_EQUIP,
}
