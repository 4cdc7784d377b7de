/// <summary>
/// 待加载资源: one asset for CABLoadSys.StartLoadAync.
/// </summary>
public class CABItemLoad
{
    public RessKey m_ressKey;
    public RessStorgeType m_ressStore;

    public CABItemLoad(RessKey ressKey, RessStorgeType ressStore)
    {
        m_ressKey = ressKey;
        m_ressStore = ressStore;
    }
}
