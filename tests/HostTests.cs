using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The start as a person runs it: the server stand-in on a free local port, the host's first scene
// and frame loop, the game's pre_config.cf pointing it at that port.
public class HostTests
{
    static int FreePortPair()
    {
        for (int i = 0; ; i++)
        {
            TcpListener a = new TcpListener(IPAddress.Loopback, 0);
            a.Start();
            int port = ((IPEndPoint)a.LocalEndpoint).Port;
            try
            {
                TcpListener b = new TcpListener(IPAddress.Loopback, port + 1);
                b.Start();
                b.Stop();
                return port;
            }
            catch (SocketException) { if (i > 20) throw; }
            finally { a.Stop(); }
        }
    }

    static HostSession StartHost(out int port)
    {
        port = FreePortPair();
        int p = port;
        new Thread(() => GameServer.Main(new[] { p.ToString() })) { IsBackground = true }.Start();
        DestroyScene(); // a new game in this process, as at a player's start
        GameRoot.isLoaded = false;
        HostSession host = new HostSession(Path.Combine(Path.GetTempPath(), "t4host" + Guid.NewGuid().ToString("N")), HostSession.FindAssets());
        host.WritePreConfig(port);
        host.Start();
        for (int i = 0; i < 600 && !(GameRoot.Instance.GetCurStateType() == EGameStateType.LoginState
            && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.login_ui_window)); i++) host.Frames(1);
        return host;
    }

    // A game of its own: the roots of an earlier game (and the prefab copies ResourceMgr keeps as
    // roots, with its cache) are destroyed before the start and after the test.
    static void DestroyScene()
    {
        foreach (GameObject go in new System.Collections.Generic.List<GameObject>(StandInPlayer.Roots))
            if (go != null && (go.name == GameRoot.cRootName || go.name == "UIRoot" || go.name.EndsWith("_window"))) UnityEngine.Object.DestroyImmediate(go);
        ResourceMgr.m_ressDic.Clear();
    }

    // The table-loading thread is left to finish its first pass in the process (aborting it inside
    // protobuf-net throws out of the thread), then closed, and the scene's roots are destroyed.
    static void Stop(HostSession host)
    {
        CLoadThread load = GameRoot.Instance.m_loadThrad;
        bool first = !(bool)typeof(CLoadThread).GetField("m_hasInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        for (int i = 0; i < 600 && first && !load.CheckLoadTableDone(); i++) Thread.Sleep(100);
        load.Close();
        DestroyScene();
    }

    [Fact]
    public void StartReachesLoginWindowForLocalServer()
    {
        int port;
        HostSession host = StartHost(out port);
        try
        {
            Assert.Equal(EGameStateType.LoginState, GameRoot.Instance.GetCurStateType());
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.login_ui_window));
            Assert.IsType<LoginWindow>(TortaDorWindowMgr.Instance.GetCurWindowRoot());
            CServerConfigNode server = GameRoot.GetGameSystem<CNetSys>().getCurServer();
            Assert.Equal("127.0.0.1:" + port, server.loginIP + ":" + server.loginPort);
        }
        finally
        {
            Stop(host);
        }
    }

    static bool Wait(HostSession host, Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            host.Frames(1);
            Thread.Sleep(10);
        }
        return done();
    }

    [Fact]
    public void LoginRefusesEmptyAccountThenLogsInTypedOne()
    {
        int port;
        HostSession host = StartHost(out port);
        try
        {
            StringWriter output = new StringWriter();
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;

            bool refused = false;
            EventSys.Instance.AddHander(EEventType.PlayerLoginFail, delegate(EEventType e, object p1, object p2) { refused = true; });

            host.Run("click UIRoot/login_ui_window/loginBtn", output);
            Assert.True(Wait(host, () => refused), "an empty account is refused");
            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window));
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.login_ui_window));
            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.Logined_ui_window));
            Thread.Sleep(400); // a second click on one button within 0.3 s is dropped as a double click

            host.Run("type UIRoot/login_ui_window/UserName player1", output);
            host.Run("click UIRoot/login_ui_window/loginBtn", output);
            Assert.True(Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.Logined_ui_window)), "login opens the server window");
            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.login_ui_window));
            Assert.Equal("player1", CNetSys.Instance.m_stClientData.name);
            Assert.Equal("", output.ToString());
        }
        finally
        {
            Stop(host);
        }
    }
}
