using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// TCP socket of one connection. A packet on the wire is a big-endian UInt16 body length and the
/// body (see NetBinaryWriter.getBytes).
/// </summary>
public class NetTcpClient : ISocket
{
    TcpClient m_client;
    NetworkStream m_stream;
    object m_sendLock = new object();

    // url is "host:port".
    public bool Connect(string url)
    {
        try
        {
            int i = url.LastIndexOf(':');
            m_client = new TcpClient();
            m_client.NoDelay = true;
            m_client.Connect(url.Substring(0, i), int.Parse(url.Substring(i + 1)));
            m_stream = m_client.GetStream();
            return true;
        }
        catch (Exception e)
        {
            CDebug.LogWarning("NetTcpClient connect " + url + " failed: " + e.Message);
            Close();
            return false;
        }
    }

    public bool Disconnect()
    {
        Close();
        return true;
    }

    public void Close()
    {
        TcpClient c = m_client;
        m_client = null;
        m_stream = null;
        if (c != null)
        {
            c.Close();
        }
    }

    // msg is a whole packet, length prefix included.
    public bool Send(byte[] msg)
    {
        try
        {
            lock (m_sendLock)
            {
                m_stream.Write(msg, 0, msg.Length);
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Blocks until one whole packet has come and returns its body; null once the socket is closed.
    /// </summary>
    public byte[] RecvPack()
    {
        byte[] head = ReadAll(2);
        if (head == null)
        {
            return null;
        }
        return ReadAll((head[0] << 8) | head[1]);
    }

    byte[] ReadAll(int len)
    {
        byte[] buf = new byte[len];
        int got = 0;
        try
        {
            while (got < len)
            {
                int n = m_stream.Read(buf, got, len - got);
                if (n <= 0)
                {
                    return null;
                }
                got += n;
            }
        }
        catch (Exception)
        {
            return null;
        }
        return buf;
    }
}
