/// <summary>
/// 网络连接基类: a named connection and its state.
/// </summary>
public class NetConnectionBase
{
    public enum NETSTATE
    {
        ns_none,
        ns_Connecting,
        ns_Connected,
        ns_Disconnected,
    }

    protected string m_name;
    protected volatile NETSTATE m_state = NETSTATE.ns_none;

    public NetConnectionBase(string name)
    {
        m_name = name;
    }

    public NETSTATE State
    {
        get { return m_state; }
    }
}
