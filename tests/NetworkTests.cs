/*
 * Runs CNetSys against a one-client logic server on loopback, which runs on a background thread.
 * Login sends the token header together with the first message. Each later SendNetMsg goes out
 * with the next sequence number, and the reply's errno decides whether the success or the failure
 * callback runs. The test calls SysUpdate on its own thread until a callback fires, while the
 * server records every uid and request for a final check of their order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using tortador;
using UnityEngine;
using Xunit;

public class NetworkTests
{
    // A one-client logic server on 127.0.0.1: packets are a 2-byte big-endian length and a body; the
    // first body is NetToken.Pack then a CSPackage. Each request is answered with its cmd and seq;
    // the crash report gets COMMON_ERROR, the rest COMMON_SUCCESS.
    static void Serve(TcpListener listener, List<string> seen)
    {
        using (TcpClient c = listener.AcceptTcpClient())
        {
            NetworkStream s = c.GetStream();
            byte[] pkt = Recv(s);
            ulong uid = 0;
            // The header's first 8 bytes are the uid, most significant first. Hex formatting drops
            // the leading zero, so 0x0102030405060708 is recorded as "102030405060708".
            for (int i = 0; i < 8; i++) uid = (uid << 8) | pkt[i];
            seen.Add("uid " + uid.ToString("x"));
            // The fixed header is 18 bytes and its last two hold the token length, so the
            // three-byte token here puts the message at offset 18 + 3 = 21.
            int off = 18 + ((pkt[16] << 8) | pkt[17]);
            MemoryStream msg = new MemoryStream(pkt, off, pkt.Length - off);
            while (msg != null)
            {
                CSPackage req = Serializer.Deserialize<CSPackage>(msg);
                lock (seen) seen.Add(req.head.cmd + " " + req.head.seq);
                SCPackage rsp = new SCPackage { head = new SCPackageHead { cmd = req.head.cmd, seq = req.head.seq }, body = new SCPackageBody() };
                rsp.head.errno = req.head.cmd == CS_CMD.CS_LOGIC_CMD_CRASH_UPDATE ? CS_ERRNO.COMMON_ERROR : CS_ERRNO.COMMON_SUCCESS;
                MemoryStream ms = new MemoryStream();
                Serializer.Serialize(ms, rsp);
                s.Write(new byte[] { (byte)(ms.Length >> 8), (byte)ms.Length }, 0, 2);
                s.Write(ms.ToArray(), 0, (int)ms.Length);
                pkt = Recv(s);
                // Recv returns null once the client closes, which ends the loop and the
                // connection.
                msg = pkt == null ? null : new MemoryStream(pkt);
            }
        }
    }

    internal static byte[] Recv(Stream s)
    {
        byte[] head = ReadAll(s, 2);
        // Returns null if the stream ends before the two length bytes or the whole body have
        // arrived.
        return head == null ? null : ReadAll(s, (head[0] << 8) | head[1]);
    }

    static byte[] ReadAll(Stream s, int len)
    {
        byte[] buf = new byte[len];
        for (int got = 0, n; got < len; got += n)
            if ((n = s.Read(buf, got, len - got)) <= 0) return null;
        return buf;
    }

    static void Pump(CNetSys net, Func<bool> done)
    {
        // SysUpdate is what hands replies to the callbacks, so it is called repeatedly until done
        // holds.
        HostTests.Until(done, () => { net.SysUpdate(); Thread.Sleep(10); });
    }

    [Fact]
    public void RequestGoesOutWithTokenAndSeqAndReplyReachesCallbackOrFailPath()
    {
        // Port 0 lets the system pick a free port, which is read back on the next line.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        List<string> seen = new List<string>();
        // Errors on the server thread, such as the listener stopping, are swallowed so they stay
        // inside that thread.
        new Thread(() => { try { Serve(listener, seen); } catch (Exception) { } }) { IsBackground = true }.Start();

        CNetSys prev = CNetSys.Instance;
        GameObject go = new GameObject("net");
        CNetSys net = go.AddComponent<CNetSys>();
        try
        {
            net.m_lstServers.Add(new CServerConfigNode("t", "127.0.0.1", "127.0.0.1", port, "127.0.0.1", "127.0.0.1", port));
            net.Init();
            net.m_Token = new NetToken { m_UID = 0x0102030405060708, m_Token = new byte[] { 9, 9, 9 } };
            bool logined = false;
            net.LoginByDebug(1, (ok, uid) => logined = ok, msg => { }, false);
            Pump(net, () => logined);
            Assert.True(logined);

            SCPackage reply = null;
            bool failed = false;
            net.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GET_ACC, new CSPackageBody(), msg => reply = msg, () => failed = true);
            Pump(net, () => reply != null || failed);
            Assert.False(failed);
            Assert.Equal(CS_CMD.CS_LOGIC_CMD_GET_ACC, reply.head.cmd);
            // Login already sent CLIENT_INFO with seq 1, so the first explicit request carries seq
            // 2.
            Assert.Equal(2, reply.head.seq);

            bool okCalled = false, crashFailed = false;
            net.SendNetMsg(CS_CMD.CS_LOGIC_CMD_CRASH_UPDATE, new CSPackageBody(), msg => okCalled = true, () => crashFailed = true, true, false, null, false);
            Pump(net, () => okCalled || crashFailed);
            // The server answers the crash report with COMMON_ERROR, which runs the failure
            // callback and not the success one.
            Assert.True(crashFailed);
            Assert.False(okCalled);
            lock (seen)
                Assert.Equal(new[] { "uid 102030405060708", "CS_LOGIC_CMD_CLIENT_INFO 1", "CS_LOGIC_CMD_GET_ACC 2", "CS_LOGIC_CMD_CRASH_UPDATE 3" }, seen);
        }
        finally
        {
            net.ResetToken();
            listener.Stop();
            UnityEngine.Object.DestroyImmediate(go);
            // The saved singleton is put back so later tests see what was there before this
            // component was added.
            CNetSys.Instance = prev;
        }
    }
}
