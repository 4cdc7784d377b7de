/// <summary>
/// 功能开关ID
/// </summary>
public enum EnumFunctionSwitchID
{
    /// <summary>
    /// 地域塔开关
    /// </summary>
    Tower_DiYu = 1,
    /// <summary>
    /// Values are explicit and gapped, so new switches need an unused number, not the next in
    /// sequence.
    /// </summary>
    GetResBack = 7,
}
