/*
 * Drives a running game session through text commands, as the HostTests helpers provide them: a
 * host is started and the server entered, then click, type and lua lines go through host.Run,
 * which writes their results to output. While the game runs, Console output goes to a separate
 * log, so the tests can check the log for exceptions and keep output for command results alone.
 * Frames advances the game loop, and every test stops its host in a finally block. The prefab test
 * instead sets up StandInPlayer directly and instantiates prefabs from Resources, with no host.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// What every area stands on: the main menu's Lua calls (the host's lua command), window views and
// level scenes from the game's view data (views.txt), and taps as a device gives them.
public class CommonGroundTests
{
    // A new account in the main city, its role named as typed on the create screen; the game's log kept.
    static HostSession EnterMainCity(StringWriter output, StringWriter log, string name)
    {
        int port;
        HostSession host = HostTests.StartHost(out port);
        HostTests.EnterServer(host, output);
        bool entered = false;
        // Subscribed before the clicks so the main city's state event cannot be missed; the |=
        // keeps entered true once set.
        EventSys.Instance.AddHander(EEventType.EnterStateFinish, (e, p1, p2) => entered |= (EGameStateType)p1 == EGameStateType.MainCityState);
        TextWriter stdout = Console.Out;
        // Game console output during creation goes to log, and the finally puts the old writer
        // back even if the wait assertion fails.
        Console.SetOut(log);
        try
        {
            // Clicks item2 under head, types the name, then clicks btn_enter, in the order the
            // create screen takes them.
            host.Run("click UIRoot/hero_creat_ui_window/head/item2", output);
            host.Run("type UIRoot/hero_creat_ui_window/input_name " + name, output);
            host.Run("click UIRoot/hero_creat_ui_window/chooseRoot/btn_enter", output);
            Assert.True(HostTests.Wait(host, () => entered), "the new role enters the main city");
        }
        finally { Console.SetOut(stdout); }
        return host;
    }

    /// <summary>
    /// One host command with the game's console output sent to log, so only the command's own
    /// results land in output.
    /// </summary>
    static void Run(HostSession host, StringWriter output, StringWriter log, string line)
    {
        TextWriter stdout = Console.Out;
        Console.SetOut(log);
        try { host.Run(line, output); } finally { Console.SetOut(stdout); }
    }

    [Fact]
    public void LuaOpensTheBagAndTheChatThroughTheWraps()
    {
        StringWriter output = new StringWriter(), log = new StringWriter();
        HostSession host = EnterMainCity(output, log, "Bagger");
        try
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            // Asked before any opening, this returns false; it is the only lua line here with a
            // result, which is why output is exactly "False\n" at the end.
            Run(host, output, log, "lua return WrapSys.Instance:TortaDorWindowMgr_CheckWindowOpen(TortaDorWindowEnum.pack_ui_window, \"\")");
            Run(host, output, log, "lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, 0, \"\")");
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.pack_ui_window));
            Run(host, output, log, "lua WrapSys.Instance:TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true, 0, \"\")");
            host.Frames(5);
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.chat_ui_window));
            // Exception text in the game's log fails the test even when both windows opened.
            Assert.DoesNotMatch("Exception|Object reference", log.ToString());
            Assert.Equal("False\n", output.ToString().Replace("\r", ""));
        }
        finally
        {
            HostTests.Stop(host);
        }
    }

    [Fact]
    public void TypedRoleNameReachesTheServerAndTheRoleScreen()
    {
        StringWriter output = new StringWriter(), log = new StringWriter();
        HostSession host = EnterMainCity(output, log, "Aldric");
        try
        {
            Assert.Equal("Aldric", CAccMgr.Instance.Name);
            Run(host, output, log, "lua PortraitSys.Instance:ShowPortraitInfoWindow(true)");
            Assert.Equal("Aldric", HostSession.Find("UIRoot/myid_ui_window/player_info/playerNameLabel").GetComponent<UILabel>().text);
            // The lua call returns nothing and none of the earlier commands printed, so output
            // stays empty.
            Assert.Equal("", output.ToString());
        }
        finally
        {
            HostTests.Stop(host);
        }
    }

    // The parts the code reaches other than by Find (a search of existing children, a component the
    // prefab carries), as the view data gives them.
    [Fact]
    public void PrefabViewsGiveWhatTheCodeSearchesFor()
    {
        // A new, uniquely named temp folder with the found assets; no host is started, so only
        // prefabs are loaded here.
        StandInPlayer.Setup(Path.Combine(Path.GetTempPath(), "commonground" + Guid.NewGuid().ToString("N")), HostSession.FindAssets());
        string[] lookups =
        {
            "chat_ui_window:chat_root/msg_input_root/msg_input/txt_content", "chat_ui_window:chat_root/btn_record",
            "chat_ui_window:chat_root/record_root", "guildwar_lastweek_ui_window:scene_root/third_root",
            "title_main_ui_window:main_root/ico_main_title/sprite", "play_ui_window:chat_root/chat_item/emotion_root",
            "juxianzhuang_ui_window:Move Joystick", "pve_team_wait_ui_window:virtualScreen", "pve_team_wait_ui_window:joystickBtn/btn_bg",
            "juxianzhuang_ui_window:dirRoot", "male@male_mo_02:MeshRenderer",
            "sendflowers_record_ui_window:move_root",
        };
        foreach (string lookup in lookups)
        {
            // Prefab name, a colon, then a slash-separated path; e.g.
            // "pve_team_wait_ui_window:joystickBtn/btn_bg" loads that prefab, finds joystickBtn,
            // then btn_bg under it.
            string[] parts = lookup.Split(':');
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(parts[0], typeof(GameObject)));
            try
            {
                Transform t = go.transform;
                // Each step searches under the previous step's result; the assert message names
                // the whole lookup when the final transform is null.
                foreach (string part in parts[1].Split('/')) t = TortaDorUITools.GetTrans(t, part);
                Assert.True(t != null, lookup);
                if (parts[0] == "sendflowers_record_ui_window") Assert.NotEmpty(t.GetComponentsInChildren<UITweener>());
            }
            finally { UnityEngine.Object.DestroyImmediate(go); }
        }
    }

    [Fact]
    public void LevelScenesComeFromTheViewData()
    {
        StringWriter output = new StringWriter(), log = new StringWriter();
        HostSession host = EnterMainCity(output, log, "Scener");
        try
        {
            // The main city's camera, built from its level entry.
            Assert.Equal("DragCamera", GameObject.FindWithTag("MainCamera").name);
            // LoadLevel takes effect on a later frame, so frames run before the new camera is
            // looked up.
            Application.LoadLevel("Scenepaihangbang");
            host.Frames(2);
            GameObject camera = GameObject.FindWithTag("MainCamera");
            Assert.Equal("MainCameraGB", camera.transform.parent.name);
            Assert.NotNull(camera.GetComponents<Camera>()[0]);
            Assert.NotNull(TortaDorUITools.GetTrans(GameObject.Find("root").transform, "second_root"));
            Application.LoadLevel("zhucheng_02"); // back to the level the main city state is in
            host.Frames(2);
        }
        finally
        {
            HostTests.Stop(host);
        }
    }

    [Fact]
    public void ClickIsATapHeldSomeFrames()
    {
        int port;
        HostSession host = HostTests.StartHost(out port);
        try
        {
            StringWriter output = new StringWriter();
            // No account is needed: the login button is already there once the host starts.
            GameObject button = HostSession.Find("UIRoot/login_ui_window/loginBtn");
            int pressed = -1, released = -1, clicked = -1;
            UIEventListener listener = UIEventListener.Get(button);
            listener.onPress += (go, down) => { if (down) pressed = Time.frameCount; else released = Time.frameCount; };
            listener.onClick += go => clicked = Time.frameCount;
            host.Run("click UIRoot/login_ui_window/loginBtn", output);
            // A click is a press held for TapFrames frames, then release and click on one frame;
            // e.g. with TapFrames 3, a press at frame 10 gives release and click at 13.
            Assert.Equal(HostSession.TapFrames, released - pressed);
            Assert.Equal(released, clicked);
        }
        finally
        {
            HostTests.Stop(host);
        }
    }
}
