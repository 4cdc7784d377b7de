/// <summary>
/// Holds the tooltip the tooltip window shows next.
/// </summary>
public class CItemTipMgr
{
    /// <summary>
    /// Created on first access to Instance and never replaced, so every caller reads and writes
    /// this one object; nothing locks the check.
    /// </summary>
    static CItemTipMgr ms_instance;
    CToolTipsItem m_toolTipsItem;

    public static CItemTipMgr Instance
    {
        get
        {
            if (ms_instance == null)
            {
                ms_instance = new CItemTipMgr();
            }
            return ms_instance;
        }
    }

    public void SetToolTipsItem(CToolTipsItem item)
    {
        m_toolTipsItem = item;
    }

    /// <summary>
    /// Returns whatever SetToolTipsItem stored last, or null before the first call.
    /// </summary>
    public CToolTipsItem getToolTipsItem()
    {
        return m_toolTipsItem;
    }
}
