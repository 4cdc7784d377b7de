using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ProtoBuf;
using tortador;
using UnityEngine;
using Xunit;

/// <summary>The start-up systems' rules on the login-to-main-city path, on the systems GameRoot builds.</summary>
public class SystemTests
{
    /// <summary>
    /// Starts a GameRoot (persistent data in the given folder, else a fresh one) until its start-up
    /// systems exist, runs the test, then closes its loading thread as OnApplicationQuit does (after
    /// the process's first table load, which builds a LuaScriptMgr on that thread) and destroys the
    /// roots it made.
    /// </summary>
    public static void WithGameRoot(Action test, string persistent = null)
    {
        List<GameObject> before = new List<GameObject>(StandInPlayer.Roots);
        GameRoot root = null;
        try
        {
            StandInPlayer.Setup(persistent ?? Path.Combine(Path.GetTempPath(), "t3sys" + Guid.NewGuid().ToString("N")), HostSession.FindAssets());
            root = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
            for (int i = 0; i < 10 && GameRoot.GetGameSystem<EventSys>() == null; i++) StandInPlayer.RunFrame();
            test();
        }
        finally
        {
            FieldInfo loaded = typeof(CLoadThread).GetField("m_hasInit", BindingFlags.NonPublic | BindingFlags.Static);
            for (DateTime end = DateTime.Now.AddSeconds(10); !(bool)loaded.GetValue(null) && DateTime.Now < end; ) Thread.Sleep(10);
            if (root != null) root.m_loadThrad.Close();
            foreach (GameObject go in StandInPlayer.Roots)
                if (!before.Contains(go)) UnityEngine.Object.DestroyImmediate(go);
        }
    }

    // CAccMgr.InitInfo on the INIT_NET reply: the role's fields, the server clock, and the opening
    // day counted from 1; a reply without account info changes nothing.
    [Fact]
    public void AccountInfoFromLoginReplySetsRoleClockAndOpeningDay()
    {
        WithGameRoot(() =>
        {
            CAccMgr acc = GameRoot.GetGameSystem<CAccMgr>();
            acc.InitInfo(new SCLogicAccInfo { uid = 5, rid = 77, name = "Ana", level = 12, open_date = 1000000, stime = 1000000 + 2 * 86400 + 3600 });
            Assert.Same(acc, CAccMgr.Instance);
            Assert.Equal(77, acc.RID);
            Assert.Equal("Ana", acc.Name);
            Assert.Equal(12, acc.m_lastShowLv);
            Assert.InRange(GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime() - (1000000 + 2 * 86400 + 3600), 0, 2);
            Assert.Equal(3, acc.m_openServerTime);
            acc.InitInfo(null);
            Assert.Equal("Ana", acc.Name);
        });
    }

    // CSvrConfigSys.InitData on the same reply: pay switch and notice; an empty notice keeps the
    // earlier one, a reply without switches keeps every setting, and Reset (log out) stops pay.
    [Fact]
    public void ServerSwitchesFromLoginReplyKeepEarlierNoticeAndResetStopsPay()
    {
        WithGameRoot(() =>
        {
            CSvrConfigSys cfg = GameRoot.GetGameSystem<CSvrConfigSys>();
            SCPackage msg = new SCPackage { head = new SCPackageHead(), body = new SCPackageBody() };
            msg.body.clientSwitch = new SCClientSwitch { hasPay = true, svr_info = "closed on monday" };
            cfg.InitData(msg);
            Assert.True(CSvrConfigSys.Instance.m_canPay);
            Assert.Equal("closed on monday", cfg.m_svrDes);
            msg.body.clientSwitch = new SCClientSwitch { hasPay = false, svr_info = "" };
            cfg.InitData(msg);
            Assert.False(cfg.m_canPay);
            Assert.Equal("closed on monday", cfg.m_svrDes);
            msg.body.clientSwitch = new SCClientSwitch { hasPay = true };
            cfg.InitData(msg);
            cfg.InitData(new SCPackage { head = new SCPackageHead(), body = new SCPackageBody() });
            Assert.True(cfg.m_canPay);
            cfg.Reset();
            Assert.False(cfg.m_canPay);
            Assert.Equal("", cfg.m_svrDes);
        });
    }

    // TaskSys.InitTask on the main city's task reply: a finished task leaves the accepted list,
    // a repeated accepted task keeps its higher progress, repeated finished ids keep one.
    [Fact]
    public void TaskDataDropsFinishedAndKeepsHigherProgressOfRepeats()
    {
        WithGameRoot(() =>
        {
            SCPackage msg = new SCPackage { head = new SCPackageHead(), body = new SCPackageBody() };
            SCTaskInfoRsp info = new SCTaskInfoRsp();
            info.finished.AddRange(new[] { 4, 7, 4 });
            info.accepted.Add(new TaskStat { id = 9, progress = 3 });
            info.accepted.Add(new TaskStat { id = 4, progress = 1 });
            info.accepted.Add(new TaskStat { id = 9, progress = 5 });
            msg.body.taskInfo = info;
            TaskSys tasks = GameRoot.GetGameSystem<TaskSys>();
            tasks.InitTask(msg);
            Assert.Same(tasks, TaskSys.Instance);
            TaskStat left = Assert.Single(info.accepted);
            Assert.Equal(9, left.id);
            Assert.Equal(5, left.progress);
            Assert.Equal(2, info.finished.Count);
            Assert.True(tasks.CheckTaskFinish(7));
            Assert.True(tasks.AcceptTaskContainsID(9));
            Assert.False(tasks.AcceptTaskContainsID(4));
        });
    }

    // A bag push as the main city's PackSys gets it from CNetSys: UI_Msg_PackItemChange carries
    // the signed change per id (new total minus held), the bag takes the new totals, drops an id
    // pushed as zero, adds an id it did not hold, and BagChange is raised.
    [Fact]
    public void BagPushReportsChangePerIdAndUpdatesTheBag()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        SCPackage push = new SCPackage { head = new SCPackageHead { cmd = CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH }, body = new SCPackageBody() };
        push.body.bagChangePush = new SCBagChangePush();
        push.body.bagChangePush.items.Add(new BagItem { id = 2001, num = 2 });
        push.body.bagChangePush.items.Add(new BagItem { id = 2002, num = 0 });
        push.body.bagChangePush.items.Add(new BagItem { id = 2003, num = 4 });
        new Thread(() => { try { ServeLoginThenPush(listener, push); } catch (Exception) { } }) { IsBackground = true }.Start();
        NewPlayerGuideSys guide = NewPlayerGuideSys.Instance;
        VipSys vip = VipSys.Instance;
        try
        {
            WithGameRoot(() =>
            {
                // Main-city systems the bag reads when it grows (the start-up world lacks them).
                GameObject extra = new GameObject("t3systems");
                extra.AddComponent<NewPlayerGuideSys>().Init();
                extra.AddComponent<VipSys>().Init();
                PackSys bag = PackSys.Instance;
                bag.Reset();
                SCBagDataRsp held = new SCBagDataRsp();
                held.items.Add(new BagItem { id = 2001, num = 5 });
                held.items.Add(new BagItem { id = 2002, num = 1 });
                bag.LoadItem(held);
                bag.Init();
                List<BagItem> change = null;
                bool bagChanged = false;
                EventSys.Instance.AddHander(EEventType.UI_Msg_PackItemChange, (id, p1, p2) => change = (List<BagItem>)p1);
                EventSys.Instance.AddHander(EEventType.BagChange, (id, p1, p2) => bagChanged = true);

                CNetSys net = GameRoot.GetGameSystem<CNetSys>();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                net.m_lstServers.Add(new CServerConfigNode("t3", "127.0.0.1", "127.0.0.1", port, "127.0.0.1", "127.0.0.1", port));
                net.setCurServer("t3");
                net.m_Token = new NetToken { m_UID = 1, m_Token = new byte[] { 1 } };
                net.LoginByDebug(1, null, msg => { }, false);
                for (DateTime end = DateTime.Now.AddSeconds(10); !bagChanged && DateTime.Now < end; Thread.Sleep(10))
                    StandInPlayer.RunFrame();
                net.ResetToken();

                Assert.True(bagChanged);
                Assert.Equal(new[] { "2001:-3", "2002:-1", "2003:4" }, change.ConvertAll(i => i.id + ":" + i.num));
                Assert.Equal(new[] { "2001:2", "2003:4" }, bag.GetBagItemList().ConvertAll(i => i.id + ":" + i.num));
                Assert.Equal(0, bag.GetItemByID(2002).num);
            });
        }
        finally
        {
            listener.Stop();
            PackSys.Instance.Reset();
            NewPlayerGuideSys.Instance = guide;
            VipSys.Instance = vip;
        }
    }

    // Answers the connect request (token packet, then CLIENT_INFO) with success, then pushes.
    static void ServeLoginThenPush(TcpListener listener, SCPackage push)
    {
        using (TcpClient c = listener.AcceptTcpClient())
        {
            NetworkStream s = c.GetStream();
            byte[] head = ReadAll(s, 2);
            byte[] pkt = ReadAll(s, (head[0] << 8) | head[1]);
            int off = 18 + ((pkt[16] << 8) | pkt[17]);
            CSPackage req = Serializer.Deserialize<CSPackage>(new MemoryStream(pkt, off, pkt.Length - off));
            Send(s, new SCPackage { head = new SCPackageHead { cmd = req.head.cmd, seq = req.head.seq }, body = new SCPackageBody() });
            Send(s, push);
            while (ReadAll(s, 2) != null) { }
        }
    }

    static void Send(Stream s, SCPackage pkg)
    {
        MemoryStream ms = new MemoryStream();
        Serializer.Serialize(ms, pkg);
        s.Write(new byte[] { (byte)(ms.Length >> 8), (byte)ms.Length }, 0, 2);
        s.Write(ms.ToArray(), 0, (int)ms.Length);
    }

    static byte[] ReadAll(Stream s, int len)
    {
        byte[] buf = new byte[len];
        for (int got = 0, n; got < len; got += n)
            if ((n = s.Read(buf, got, len - got)) <= 0) return null;
        return buf;
    }
}
