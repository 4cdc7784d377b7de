/// <summary>
/// The tips of the currency tip window (physicPower_ui_window): Kind is its open state.
/// </summary>
public class LazyTipsMgr
{
    public enum Kind
    {
        Diamond,
        Gold,
        PhysicalPower,
        SnatchPower,
        Zhouyao,
    }
}
