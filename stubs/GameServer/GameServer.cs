// Stand-in for the game's server (not the real server): listeners on 127.0.0.1 and the client's framing.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;

// Usage: GameServer PORT [SETTINGS]. PORT: login server, PORT+1: logic server (see CNetSys.Init).
// SETTINGS: a new role's start (newrole.txt, see Replies.ReadSettings).
public static class GameServer
{
    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8000;
        if (args.Length > 1) Replies.ReadSettings(args[1]);
        Listen(port, ServeLogin);
        Listen(port + 1, ServeLogic);
        Replies.BattlePort = Listen(0, Replies.Session.ServeBattle);
        Console.WriteLine("listening on " + port);
        Console.Out.Flush();
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    // Returns the port listened on (a free one for 0).
    static int Listen(int port, Action<NetworkStream> serve)
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient c = l.AcceptTcpClient();
                c.NoDelay = true;
                new Thread(() =>
                {
                    try { serve(c.GetStream()); }
                    catch (Exception e) { Console.WriteLine("connection closed: " + e.Message); }
                    c.Close();
                }) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
        return ((IPEndPoint)l.LocalEndpoint).Port;
    }

    // A packet: big-endian UInt16 body length, then the body (NetTcpClient/NetBinaryWriter).
    internal static byte[] Recv(Stream s)
    {
        byte[] head = ReadAll(s, 2);
        return head == null ? null : ReadAll(s, (head[0] << 8) | head[1]);
    }

    static byte[] ReadAll(Stream s, int len)
    {
        byte[] buf = new byte[len];
        for (int got = 0, n; got < len; got += n)
        {
            if ((n = s.Read(buf, got, len - got)) <= 0) return null;
        }
        return buf;
    }

    internal static void Send(Stream s, object msg)
    {
        MemoryStream ms = new MemoryStream();
        Serializer.NonGeneric.Serialize(ms, msg);
        int len = (int)ms.Length;
        byte[] pkt = new byte[len + 2];
        pkt[0] = (byte)(len >> 8);
        pkt[1] = (byte)len;
        Buffer.BlockCopy(ms.GetBuffer(), 0, pkt, 2, len);
        s.Write(pkt, 0, pkt.Length);
    }

    // The first packet: NetToken.Pack (uid 8, ts 4, ver 2, index 2, token length 2 + bytes), then the first message.
    internal static MemoryStream FirstPacket(byte[] pkt, out ulong uid)
    {
        uid = 0;
        for (int i = 0; i < 8; i++) uid = (uid << 8) | pkt[i];
        int off = 18 + ((pkt[16] << 8) | pkt[17]);
        return new MemoryStream(pkt, off, pkt.Length - off);
    }

    static void ServeLogin(NetworkStream s)
    {
        ulong uid;
        byte[] pkt = Recv(s);
        if (pkt == null) return;
        login.CSPackage req = Serializer.Deserialize<login.CSPackage>(FirstPacket(pkt, out uid));
        Send(s, Replies.Login(req));
        while (Recv(s) != null) { }
    }

    static void ServeLogic(NetworkStream s)
    {
        ulong uid;
        byte[] pkt = Recv(s);
        if (pkt == null) return;
        MemoryStream msg = FirstPacket(pkt, out uid);
        Replies.Session session = new Replies.Session(uid, s);
        try { Serve(session, uid, msg, s); }
        finally { session.Close(); }
    }

    internal static void Serve(Replies.Session session, ulong uid, MemoryStream msg, NetworkStream s)
    {
        byte[] pkt;
        while (msg != null)
        {
            try
            {
                tortador.CSPackage req = Serializer.Deserialize<tortador.CSPackage>(msg);
                Console.WriteLine("uid " + uid + " <- " + req.head.cmd + " seq " + req.head.seq);
                tortador.SCPackage rsp = session.Reply(req);
                if (rsp.body != null) session.Send(rsp); // a handler sets no body for a request the client sends without awaiting a reply
            }
            catch (Exception e)
            {
                Console.WriteLine("uid " + uid + " bad packet: " + e.Message);
            }
            pkt = Recv(s);
            msg = pkt == null ? null : new MemoryStream(pkt);
        }
    }
}
