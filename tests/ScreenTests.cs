using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Screens opened and closed through TortaDorWindowMgr, and NGUI clicks sent as the host sends them.</summary>
public class ScreenTests
{
    List<string> changes = new List<string>();

    /// <summary>A fresh window manager that has read windows.txt from the shipped data.</summary>
    TortaDorWindowMgr FreshManager()
    {
        UnityEngine.Object.DestroyImmediate(TortaDorWindowMgr.Instance.gameObject);
        TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
        mgr.WindowStateListener = (w, open, state) => changes.Add(w + (open ? " open" : " close"));
        return mgr;
    }

    [Fact]
    public void DevIdScreenOpensAsItsClassAndAButtonClickClosesIt()
    {
        List<GameObject> before = EngineTests.SetupWorld();
        TortaDorWindowMgr mgr = FreshManager();
        try
        {
            mgr.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true);
            mgr.SetWindowStatus(TortaDorWindowEnum.deviceID_ui_window, true);
            WindowRoot win = mgr.GetWindowRoot(TortaDorWindowEnum.deviceID_ui_window);
            Assert.IsType<HandleDevIDWindow>(win);
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.deviceID_ui_window));
            Assert.True(win.gameObject.activeInHierarchy);
            // HandleDevIDWindow.InitWindow gives the screen its camera and closes the wait screen.
            Assert.True(win.GetCameraStruct().m_camera.enabled);
            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window));
            changes.Clear();

            // The prefab's button carries the game's UIButtonMessage, which routes the click to HandleWidgetClick.
            GameObject btn = win.transform.Find("closeBtn").gameObject;
            btn.AddComponent<UIButtonMessage>();
            UICamera.Notify(btn, "OnClick", null);

            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.deviceID_ui_window));
            Assert.False(win.gameObject.activeSelf);
            Assert.False(win.GetCameraStruct().m_camera.enabled);
            Assert.Equal(new[] { "deviceID_ui_window close" }, changes);
        }
        finally
        {
            EngineTests.DestroyNewRoots(before);
        }
    }

    // The second message box's No closes it, as the team dungeon's revive question does: its own
    // callbacks leave the queues and the next dialog's, queued behind them, stay for that dialog.
    // So does a box with only OK that closes.
    [Fact]
    public void SecondBoxNoThatClosesTheBoxKeepsTheNextDialogsCallbacks()
    {
        SystemTests.WithGameRoot(() =>
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            HandleSecErrorWindow.m_okCallBack = (p1, p2) => { };
            HandleSecErrorWindow.m_noCallBack = (p1, p2) => mgr.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, false);
            HandleSecErrorWindow.CallBack nextOk = (p1, p2) => { }, nextNo = (p1, p2) => { };
            HandleSecErrorWindow.m_okCallBack = nextOk;
            HandleSecErrorWindow.m_noCallBack = nextNo;
            mgr.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, true, 1);
            GameObject no = mgr.GetWindowRoot(TortaDorWindowEnum.error_sec_ui_window).transform.Find("NoBtn").gameObject;
            no.AddComponent<UIButtonMessage>();
            UICamera.Notify(no, "OnClick", null);

            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.error_sec_ui_window));
            Assert.Same(nextOk, HandleSecErrorWindow.m_okCallBack);
            Assert.Same(nextNo, HandleSecErrorWindow.m_noCallBack);
            HandleSecErrorWindow.m_okCallBack = null;
            HandleSecErrorWindow.m_noCallBack = null;

            HandleSecErrorWindow.m_okCallBack = (p1, p2) => { };
            HandleSecErrorWindow.m_okCallBack = nextOk;
            HandleSecErrorWindow.m_noCallBack = nextNo;
            mgr.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, true, 0);
            mgr.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, false);
            Assert.Same(nextOk, HandleSecErrorWindow.m_okCallBack);
            Assert.Same(nextNo, HandleSecErrorWindow.m_noCallBack);
            HandleSecErrorWindow.m_okCallBack = null;
            HandleSecErrorWindow.m_noCallBack = null;
        });
    }

    [Fact]
    public void ManagerKeepsTheTopWindowReportsOnlyRealClosesAndRebuildsADestroyedWindow()
    {
        List<GameObject> before = EngineTests.SetupWorld();
        TortaDorWindowMgr mgr = FreshManager();
        try
        {
            // Closing a window never opened does nothing.
            mgr.SetWindowStatus(TortaDorWindowEnum.tips_ui_window, false);
            Assert.Null(mgr.GetWindowRoot(TortaDorWindowEnum.tips_ui_window));

            // A window not in windows.txt gets a plain WindowRoot; the last opened is the current one.
            mgr.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, true);
            WindowRoot plain = mgr.GetWindowRoot(TortaDorWindowEnum.yaoqianshu_ui_window);
            Assert.Equal(typeof(WindowRoot), plain.GetType());
            mgr.SetWindowStatus(TortaDorWindowEnum.deviceID_ui_window, true);
            Assert.Equal(TortaDorWindowEnum.deviceID_ui_window, mgr.GetCurWindowRoot().m_currentWindowEnum);
            mgr.SetWindowStatus(TortaDorWindowEnum.deviceID_ui_window, false);
            Assert.Same(plain, mgr.GetCurWindowRoot());

            mgr.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, false);
            mgr.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, false);
            Assert.Equal(new[] { "yaoqianshu_ui_window open", "deviceID_ui_window open", "deviceID_ui_window close", "yaoqianshu_ui_window close" }, changes);
            Assert.Null(mgr.GetCurWindowRoot());

            // A destroyed window reads as gone (Unity's null rule) and is built anew on the next open.
            UnityEngine.Object.DestroyImmediate(plain.gameObject);
            Assert.Null(mgr.GetWindowRoot(TortaDorWindowEnum.yaoqianshu_ui_window));
            mgr.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, true);
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.yaoqianshu_ui_window));
            Assert.NotSame(plain, mgr.GetWindowRoot(TortaDorWindowEnum.yaoqianshu_ui_window));
        }
        finally
        {
            EngineTests.DestroyNewRoots(before);
        }
    }

    [Fact]
    public void WaitScreenOpenedForSecondsClosesItselfAndLevelLeaveKeepsOnlyAlwaysStoredWindows()
    {
        List<GameObject> before = EngineTests.SetupWorld();
        TortaDorWindowMgr mgr = FreshManager();
        try
        {
            // Made RST_Always as LoginState makes it, then opened for 3 seconds as the login paths
            // open it: it closes itself then.
            mgr.InitWaitWindow();
            mgr.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            for (int i = 0; i < 80; i++) StandInPlayer.RunFrame();
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window));
            for (int i = 0; i < 20; i++) StandInPlayer.RunFrame();
            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window));
            // Opened with no time, as for a blocked request, it stays.
            mgr.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true);
            for (int i = 0; i < 150; i++) StandInPlayer.RunFrame();
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window));

            // Leaving a level closes the windows opened plainly (RST_Never), not the RST_Always ones.
            mgr.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, true);
            mgr.CloseLevelWindows();
            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.yaoqianshu_ui_window));
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window));
        }
        finally
        {
            EngineTests.DestroyNewRoots(before);
        }
    }
}
