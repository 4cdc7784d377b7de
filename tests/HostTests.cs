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
    // The server stand-in's settings file: a new role's level and bag.
    internal static readonly string NewRoleSettings = Path.Combine(HostSession.FindAssets(), "../../stubs/GameServer/newrole.txt");

    internal static int FreePortPair()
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

    // With an update server's port (and a data folder to start again in), the update is asked there.
    internal static HostSession StartHost(out int port, int update = 0, string data = null)
    {
        port = FreePortPair();
        int p = port;
        new Thread(() => GameServer.Main(new[] { p.ToString() })) { IsBackground = true }.Start();
        // The login window can be up within milliseconds and a login at once: the server listens first
        // (its logic port is opened after the login port).
        Until(() => UpdateTests.Listening(p + 1), () => Thread.Sleep(10));
        DestroyScene(); // a new game in this process, as at a player's start, loading its tables
        GameRoot.isLoaded = false;
        typeof(CLoadThread).GetField("m_hasInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
        // The bag's singleton outlives a game in this process; the game resets it only on going back to
        // login. Its item-row list is built once, so an earlier game's rows would stand for this bag's.
        PackSys.CreateInstance().Reset();
        // The own fighter's data is made once a process too, at the level of the role then.
        CPlayer.resetInstance();
        HostSession host = new HostSession(data ?? Path.Combine(Path.GetTempPath(), "host" + Guid.NewGuid().ToString("N")), HostSession.FindAssets());
        host.WritePreConfig(port, update);
        // Its tables come from its own folders, as ResourceSys takes them at a player's start.
        ResourceSys.m_basicPath = host.AssetsPath + "/TableData/";
        ResourceSys.m_updatePath = Path.Combine(host.DataPath, "persistent") + "/Table/";
        host.Start();
        // The first scene's update starts the game root when it ends (the update test waits for its questions).
        if (update == 0) Until(() => GameRoot.Instance != null && GameRoot.Instance.GetCurStateType() == EGameStateType.LoginState
            && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.login_ui_window), () => host.Frames(1));
        return host;
    }

    // A game of its own: the roots of an earlier game (and the prefab copies ResourceMgr keeps as
    // roots, with its cache) are destroyed before the start and after the test.
    internal static void DestroyScene()
    {
        foreach (GameObject go in new System.Collections.Generic.List<GameObject>(StandInPlayer.Roots))
            if (go != null && (go.name == GameRoot.cRootName || go.name == "UIRoot" || go.name.EndsWith("_window"))) UnityEngine.Object.DestroyImmediate(go);
        ResourceMgr.m_ressDic.Clear();
        // Game time at its pace again: a game that ends in a kill's slow motion (Creature.StartBoomTime) leaves it at 0.1.
        Time.timeScale = 1;
    }

    // The table-loading thread is left to finish its first pass in the process (aborting it inside
    // protobuf-net throws out of the thread), then closed, and the scene's roots are destroyed.
    internal static void Stop(HostSession host)
    {
        CLoadThread load = GameRoot.Instance.m_loadThrad;
        bool first = !(bool)typeof(CLoadThread).GetField("m_hasInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        Until(() => !first || load.CheckLoadTableDone(), () => Thread.Sleep(10));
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

    // A wait holds for WaitSeconds of the clock (the server stand-in's, the network's and the loading
    // thread's work, which a busy machine makes slower) and three thousand steps (frames: a fight's game
    // time, which a busy machine takes longer to run), whichever ends later; a job that never reaches its
    // result fails then.
    internal const int WaitSeconds = 60;

    internal static bool Until(Func<bool> done, Action step)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(WaitSeconds);
        for (int i = 0; !done() && (i < 3000 || DateTime.UtcNow < end); i++) step();
        return done();
    }

    // Frames, with the other threads' turn between them (a frame at the host's pace has had it).
    internal static bool Wait(HostSession host, Func<bool> done)
    {
        return Until(done, () =>
        {
            host.Frames(1);
            if (!host.RealTime) Thread.Sleep(10);
        });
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

    // The publisher's account login and real-name check carry the password and the ID number: they go
    // to its account server over https (here it is out of reach, so each load fails and says its URL).
    [Fact]
    public void PublisherAccountLoginAndRealNameGoOverHttps()
    {
        int port;
        HostSession host = StartHost(out port);
        StringWriter log = new StringWriter();
        TextWriter stdout = Console.Out;
        try
        {
            bool failed = false;
            EventSys.Instance.AddHander(EEventType.PlayerLoginFail, (e, p1, p2) => failed = true);
            Console.SetOut(log);
            LantaVexSDKSys.Login("player1", "secret1", false);
            LantaVexSDKSys.Certification("Li Lei", "110101199001011234");
            Assert.True(Wait(host, () => failed && log.ToString().Contains("idnum=")), "both loads end");
        }
        finally
        {
            Console.SetOut(stdout);
            Stop(host);
        }
        Assert.Contains("load https://accounts.example/gameapi/api.game.reg.php?", log.ToString());
        Assert.DoesNotContain("http://accounts.example", log.ToString());
    }

    // A new account (the server stand-in keeps its records in the process) logs in, chooses the
    // server from the list when asked (else takes the one shown) and enters it.
    internal static void EnterServer(HostSession host, StringWriter output, bool choose = false)
    {
        TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
        host.Run("type UIRoot/login_ui_window/UserName p" + Guid.NewGuid().ToString("N").Substring(0, 8), output);
        host.Run("click UIRoot/login_ui_window/loginBtn", output);
        Assert.True(Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.Logined_ui_window)), "login opens the server window");
        // A person takes longer than the tables' load; the systems started on entering read them.
        Assert.True(Wait(host, () => GameRoot.Instance.m_loadThrad.CheckLoadTableDone()));
        if (choose)
        {
            host.Run("click UIRoot/Logined_ui_window/btn_change", output);
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.SelectServer_ui_window));
            host.Run("click UIRoot/SelectServer_ui_window/rankItemScrollView/ItemParent/ServerListItem_1", output);
            Assert.True(Wait(host, () => !mgr.CheckWindowOpen(TortaDorWindowEnum.SelectServer_ui_window)
                && mgr.CheckWindowOpen(TortaDorWindowEnum.Logined_ui_window)), "the chosen server goes back to the server window");
        }
        host.Run("click UIRoot/Logined_ui_window/btn_enter", output);
        Assert.True(Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.CreateCharacterState
            && mgr.CheckWindowOpen(TortaDorWindowEnum.hero_creat_ui_window)), "a server without a role opens the create-role screen");
    }

    // Profession 2 with the name the screen offers (returned), until the main city is fully entered.
    internal static string CreateRole(HostSession host, StringWriter output)
    {
        bool entered = false;
        EventSys.Instance.AddHander(EEventType.EnterStateFinish, (e, p1, p2) => entered |= (EGameStateType)p1 == EGameStateType.MainCityState);
        host.Run("click UIRoot/hero_creat_ui_window/head/item2", output);
        host.Frames(2);
        string name = HostSession.Find("UIRoot/hero_creat_ui_window/label_name").GetComponent<UILabel>().text;
        host.Run("click UIRoot/hero_creat_ui_window/chooseRoot/btn_enter", output);
        Assert.True(Wait(host, () => entered), "the new role enters the main city");
        return name;
    }

    // The main city of a new role that starts from the server stand-in's settings file (newrole.txt).
    // Or from the given lines, as a settings file's.
    internal static void InMainCityWithSettings(Action<HostSession, StringWriter> test, string lines = null)
    {
        string settings = lines == null ? NewRoleSettings : Path.GetTempFileName();
        if (lines != null) File.WriteAllText(settings, lines);
        Replies.ReadSettings(settings);
        try
        {
            InMainCity(test);
        }
        finally
        {
            Replies.ReadSettings(null);
            if (lines != null) File.Delete(settings);
        }
    }

    // A new role in the main city, on the server stand-in, for the test.
    internal static void InMainCity(Action<HostSession, StringWriter> test)
    {
        int port;
        HostSession host = StartHost(out port);
        try
        {
            StringWriter output = new StringWriter();
            EnterServer(host, output);
            CreateRole(host, output);
            test(host, output);
        }
        finally
        {
            Stop(host);
        }
    }

    [Fact]
    public void ChosenServerWithoutRoleOpensCreateRole()
    {
        int port;
        HostSession host = StartHost(out port);
        try
        {
            StringWriter output = new StringWriter();
            EnterServer(host, output, true);
            Assert.Equal("127.0.0.1", HostSession.Find("UIRoot/Logined_ui_window/svrItem/name").GetComponent<UILabel>().text);
            Assert.Equal(1, CNetSys.Instance.m_stClientData.zid);
            Assert.True(CNetSys.Instance.CheckConnected());
            Assert.Equal("", output.ToString());
        }
        finally
        {
            Stop(host);
        }
    }

    [Fact]
    public void CreateRoleEntersMainCityShowingItsNameAndLevel()
    {
        int port;
        HostSession host = StartHost(out port);
        try
        {
            StringWriter output = new StringWriter();
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            EnterServer(host, output);
            StringWriter log = new StringWriter();
            TextWriter stdout = Console.Out;
            Console.SetOut(log);
            string name;
            try { name = CreateRole(host, output); } finally { Console.SetOut(stdout); }
            // No system throws on the data sent on entering (the game catches and logs it).
            Assert.DoesNotMatch("Exception|Object reference", log.ToString());
            Assert.Equal(EGameStateType.MainCityState, GameRoot.Instance.GetCurStateType());
            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.loading_ui_window));
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "main_ui_window"));
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.mainCity2D_ui_window));
            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.hero_creat_ui_window), "the create screen closes with its level");
            Assert.Equal(2, CAccMgr.Instance.Model);
            // The role's screen, which the main window's head icon (a Lua script, not in the repository) opens.
            PortraitSys.Instance.ShowPortraitInfoWindow(true);
            host.Frames(1);
            Assert.Equal(name, HostSession.Find("UIRoot/myid_ui_window/player_info/playerNameLabel").GetComponent<UILabel>().text);
            Assert.Equal("1", HostSession.Find("UIRoot/myid_ui_window/player_info/lv_label").GetComponent<UILabel>().text);
            Assert.Equal("", output.ToString());
        }
        finally
        {
            Stop(host);
        }
    }

    [Fact]
    public void LogoutFromMainCityReturnsToLoginWindow()
    {
        int port;
        HostSession host = StartHost(out port);
        try
        {
            StringWriter output = new StringWriter();
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            EnterServer(host, output);
            string account = CNetSys.Instance.m_stClientData.name;
            CreateRole(host, output);
            // The role screen, as the main window's head icon (drawn by its missing Lua script) opens it.
            PortraitSys.Instance.ShowPortraitInfoWindow(true);
            host.Run("click UIRoot/myid_ui_window/btn_quit", output);
            host.Run("click UIRoot/error_ui_window/okbtn", output);
            Assert.True(Wait(host, () => GameRoot.Instance.GetCurStateType() == EGameStateType.LoginState
                && mgr.CheckWindowOpen(TortaDorWindowEnum.login_ui_window)), "logout returns to the login window");
            Assert.False(CNetSys.Instance.CheckConnected());
            Assert.Null(CNetSys.Instance.m_Token);
            // The same account logs in again and its role enters the main city.
            bool entered = false;
            EventSys.Instance.AddHander(EEventType.EnterStateFinish, (e, p1, p2) => entered |= (EGameStateType)p1 == EGameStateType.MainCityState);
            host.Run("type UIRoot/login_ui_window/UserName " + account, output);
            host.Run("click UIRoot/login_ui_window/loginBtn", output);
            Assert.True(Wait(host, () => mgr.CheckWindowOpen(TortaDorWindowEnum.Logined_ui_window)), "the account logs in again");
            host.Run("click UIRoot/Logined_ui_window/btn_enter", output);
            Assert.True(Wait(host, () => entered), "its role enters the main city again");
            Assert.Equal("", output.ToString());
        }
        finally
        {
            Stop(host);
        }
    }
}
