using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Rules of the framework that the screens and systems wait on: the 5 AM day turn and item tips.</summary>
public class FrameworkRuleTests
{
    // The daily reset handlers (tasks, dungeons, shops, ...) run once when server local time passes 5 AM.
    [Fact]
    public void GameDayTurnsOnceAt5AMServerTime()
    {
        EventSys prevEv = EventSys.Instance;
        TimerSys prevTimer = TimerSys.Instance;
        EventSys ev = new GameObject("ev").AddComponent<EventSys>();
        TimerSys timer = new GameObject("timer").AddComponent<TimerSys>();
        int resets = 0;
        ev.AddHander(EEventType.SysResetEvt5AM, (id, p1, p2) => resets++);
        timer.SetServerTime(timer.GetUtcTime(false, 5, 0, 0) - 1);
        timer.SysUpdate();
        ev.SysUpdate();
        Assert.Equal(0, resets);
        Thread.Sleep(1200);
        timer.SysUpdate();
        ev.SysUpdate();
        timer.SysUpdate();
        ev.SysUpdate();
        Assert.Equal(1, resets);
        UnityEngine.Object.DestroyImmediate(ev.gameObject);
        UnityEngine.Object.DestroyImmediate(timer.gameObject);
        EventSys.Instance = prevEv;
        TimerSys.Instance = prevTimer;
    }

    // An item frame opens the tip window with the item's name, placed by the frame once laid out;
    // an empty slot (isClear) opens nothing.
    [Fact]
    public void ItemFrameClickShowsItsTipAndEmptySlotNone()
    {
        GameRoot game = GameStateTests.StartGame();
        try
        {
            // The tip tints the icon through CGemstoneSys, a main city system: added as InitOhterSys does.
            object systemRoot = typeof(GameRoot).GetField("systemGB", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
            typeof(GameRoot).GetMethod("AddGameSys", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(typeof(CGemstoneSys))
                .Invoke(game, new object[] { ((GameObject)systemRoot).transform });
            GameRoot.GetGameSystem<CGemstoneSys>().Init();
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            mgr.SetWindowStatus(TortaDorWindowEnum.deviceID_ui_window, true);
            WindowRoot win = mgr.GetWindowRoot(TortaDorWindowEnum.deviceID_ui_window);
            GameObject full = win.GetTrans("full").gameObject, empty = win.GetTrans("empty").gameObject;
            win.InitToolShowItem(full.transform, new zenrelin.ResItem { ID = 1, name = "Sword", type = 1 }, false);
            win.InitToolShowItem(empty.transform, null, true);

            UICamera.Notify(empty, "OnClick", null);
            Assert.False(mgr.CheckWindowOpen(TortaDorWindowEnum.ToolTips_ui_window));
            UICamera.Notify(full, "OnClick", null);
            for (int i = 0; i < 5; i++) StandInPlayer.RunFrame();
            WindowRoot tip = mgr.GetWindowRoot(TortaDorWindowEnum.ToolTips_ui_window);
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.ToolTips_ui_window));
            Assert.EndsWith("Sword", tip.GetTrans("txt_name").GetComponent<UILabel>().text);
            // The camera comes on after the tip is placed by the frame; a failed placing leaves it off.
            Assert.True(tip.GetCameraStruct().m_camera.enabled);
        }
        finally
        {
            GameStateTests.Stop(game);
        }
    }

    // The other player's constellation page: every beast before the current one counts at level
    // 100 (its level rows 0..100 summed), the current one at its own level, each times its spiritc.
    [Fact]
    public void OtherPlayersConstellationCountsEarlierBeastsAtLevel100()
    {
        GameRoot game = GameStateTests.StartGame();
        try
        {
            SystemTests.Table("ResConstellationList", "{'ID':0,'spiritc':1},{'ID':1,'spiritc':2}");
            SystemTests.Table("ResConstellationModelList", "{'ID':0,'attack':1,'score':1},{'ID':100,'attack':10,'score':10}");
            AttributeSet set = new AttributeSet();
            Assert.Equal(13, EzRandomRobot.CaculateConstellation(new tortador.ArtifactInfo { id = 1, lev = 0 }, set));
            Assert.Equal(13, set.attack);
            Assert.Equal(13, set.combat);
        }
        finally
        {
            GameStateTests.Stop(game);
        }
    }
}
