/// <summary>
/// Ids of open-by-level functions.
/// </summary>
public enum EnumFunction
{
    ExpeditionOpenType = 29, // EnumFunctionID.Guoguanzhanjiang
}
