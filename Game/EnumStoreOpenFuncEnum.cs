/// <summary>
/// Tabs the store opens in.
/// </summary>
public enum EnumStoreOpenFuncEnum
{
    SoulStoreGO,
}
