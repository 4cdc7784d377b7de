/// <summary>
/// 收包线程: connects, sends the first packet, then reads packets and hands them to the
/// connection, which gives them to the main thread in Update.
/// </summary>
public class NetRecvThread : NetThread
{
    string[] m_urls;
    byte[] m_firstPack;

    public NetRecvThread(CNetConnection net, NetTcpClient client, int seq, string[] urls, byte[] firstPack)
        : base(net, client, seq)
    {
        m_urls = urls;
        m_firstPack = firstPack;
    }

    protected override void Main()
    {
        bool ok = false;
        for (int i = 0; i < m_urls.Length && !ok; i++)
        {
            ok = m_tcpClient.Connect(m_urls[i]);
        }
        ok = ok && m_tcpClient.Send(m_firstPack);
        m_NetConnection.OnConnected(m_seq, ok);
        while (ok && !IsTerminateFlagSet())
        {
            byte[] pack = m_tcpClient.RecvPack();
            if (pack == null)
            {
                m_NetConnection.OnConnected(m_seq, false);
                return;
            }
            m_NetConnection.OnRecv(m_seq, pack);
        }
    }
}
