using System;
using System.Collections.Generic;

/// <summary>
/// 长连接. ConnectServer starts a receive thread; the connect result and the packets it gets are
/// queued and handed to the callbacks by Update, on the caller's (main) thread.
/// The first packet sent is the token (NetToken.Pack) followed by the caller's first message.
/// </summary>
public class CNetConnection : NetConnectionBase
{
    NetTcpClient m_tcpClient;
    NetRecvThread m_thread;
    int m_seq;
    ConnectCallBack m_connectCB;
    ConnectRecvPack m_recvCB;
    // bool: a connect result, byte[]: a received packet body.
    Queue<object> m_queue = new Queue<object>();
    object m_lock = new object();

    public CNetConnection(string name) : base(name)
    {
    }

    public void ConnectServer(string strAddr, string strIp, int nPort, NetToken token, ConnectCallBack ConnetCallback, ConnectRecvPack connectRecvPack, byte[] pkgBuf)
    {
        Disconnect(false);
        m_connectCB = ConnetCallback;
        m_recvCB = connectRecvPack;
        NetBinaryWriter bw = new NetBinaryWriter();
        (token ?? new NetToken()).Pack(bw);
        if (pkgBuf != null)
        {
            bw.PushData(pkgBuf);
        }
        m_tcpClient = new NetTcpClient();
        m_state = NETSTATE.ns_Connecting;
        string[] urls = { strIp + ":" + nPort, strAddr + ":" + nPort };
        m_thread = new NetRecvThread(this, m_tcpClient, ++m_seq, urls, bw.getBytes());
        m_thread.Run();
    }

    public void SendMsg(byte[] msg)
    {
        if (msg == null || m_state != NETSTATE.ns_Connected)
        {
            return;
        }
        NetBinaryWriter bw = new NetBinaryWriter();
        bw.PushData(msg);
        if (!m_tcpClient.Send(bw.getBytes()))
        {
            OnConnected(m_seq, false);
        }
    }

    // Receive thread: the connect result, or false when the connection is lost.
    public void OnConnected(int seq, bool ok)
    {
        lock (m_lock)
        {
            if (seq != m_seq)
            {
                return;
            }
            m_state = ok ? NETSTATE.ns_Connected : NETSTATE.ns_Disconnected;
            m_queue.Enqueue(ok);
        }
    }

    public void OnRecv(int seq, byte[] pack)
    {
        lock (m_lock)
        {
            if (seq == m_seq)
            {
                m_queue.Enqueue(pack);
            }
        }
    }

    public void Update()
    {
        while (true)
        {
            object item;
            lock (m_lock)
            {
                if (m_queue.Count == 0)
                {
                    return;
                }
                item = m_queue.Dequeue();
            }
            try
            {
                if (item is byte[])
                {
                    if (m_recvCB != null)
                    {
                        m_recvCB((byte[])item);
                    }
                }
                else if (m_connectCB != null)
                {
                    m_connectCB((bool)item);
                }
            }
            catch (Exception e)
            {
                CDebug.LogError("[" + m_name + "] " + e);
            }
        }
    }

    /// <summary>
    /// Closes the socket; nothing already queued or still to come from it is handed over.
    /// wait: also wait for the receive thread to end.
    /// </summary>
    public void Disconnect(bool wait)
    {
        lock (m_lock)
        {
            m_seq++;
            m_queue.Clear();
        }
        if (m_tcpClient != null)
        {
            m_tcpClient.Close();
        }
        if (m_thread != null)
        {
            m_thread.SetTerminateFlag();
            if (wait)
            {
                m_thread.WaitTermination();
            }
        }
        m_tcpClient = null;
        m_thread = null;
        m_state = NETSTATE.ns_none;
    }

    public void CloseThread()
    {
        NetRecvThread t = m_thread;
        Disconnect(false);
        if (t != null)
        {
            t.Close();
        }
    }
}
