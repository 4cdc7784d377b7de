using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The engine as the game rests on it: GameRoot's start-up and frame loop, a game coroutine, transform math.</summary>
public class EngineTests
{
    /// <summary>Names the data folders (a fresh persistent folder) and returns the roots that exist now.</summary>
    public static List<GameObject> SetupWorld()
    {
        StandInPlayer.Setup(Path.Combine(Path.GetTempPath(), "engine" + Guid.NewGuid().ToString("N")), HostSession.FindAssets());
        return new List<GameObject>(StandInPlayer.Roots);
    }

    /// <summary>Destroys every root object made since SetupWorld. That takes the prefab copies that
    /// ResourceMgr keeps as roots (OBContainer.SaveClone), so its static cache is dropped too.</summary>
    public static void DestroyNewRoots(List<GameObject> before)
    {
        foreach (GameObject go in StandInPlayer.Roots)
            if (!before.Contains(go)) UnityEngine.Object.DestroyImmediate(go);
        ResourceMgr.m_ressDic.Clear();
    }

    [Fact]
    public void GameRootBuildsItsSystemsInOrderAfterTheWindowManagerAndUpdatesThemEachFrame()
    {
        List<GameObject> before = SetupWorld();
        GameRoot root = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
        try
        {
            Assert.Same(root, GameRoot.Instance);
            Assert.Null(GameRoot.GetGameSystem<EventSys>());
            // Start waits in a coroutine for the window manager's own Start, then adds the systems.
            for (int i = 0; i < 10 && GameRoot.GetGameSystem<EventSys>() == null; i++) StandInPlayer.RunFrame();
            EventSys events = GameRoot.GetGameSystem<EventSys>();
            Assert.NotNull(events);
            Assert.True(TortaDorWindowMgr.Instance.m_hasInitWinMgrDone);
            Transform systems = root.transform.Find("systemRoot");
            Assert.NotNull(systems.GetChild(0).GetComponent<CDynamicTableSys>());
            Assert.Same(GameRoot.GetGameSystem<ResourceSys>(), systems.GetChild(1).GetComponent<ResourceSys>());
            Assert.Same(events, systems.GetChild(2).GetComponent<EventSys>());
            // In-game systems come only with InitOhterSys.
            Assert.Null(GameRoot.GetGameSystem<CFightInfoSys>());

            // A queued event is delivered by EventSys.SysUpdate, which GameRoot.Update calls each frame.
            int got = 0;
            object mark = new object();
            events.AddHander(EEventType.EnterStateFinish, (id, p1, p2) => { if (p1 == mark) got++; });
            events.AddEvent(EEventType.EnterStateFinish, mark);
            Assert.Equal(0, got);
            StandInPlayer.RunFrame();
            Assert.Equal(1, got);
            events.AddEvent(EEventType.EnterStateFinish, mark);
            StandInPlayer.RunFrame();
            Assert.Equal(2, got);
        }
        finally
        {
            // The table-loading thread that the start-up began finishes its first pass in the
            // process (aborting it inside protobuf-net throws out of the thread), then is closed.
            FieldInfo loaded = typeof(CLoadThread).GetField("m_hasInit", BindingFlags.NonPublic | BindingFlags.Static);
            var thread = (System.Threading.Thread)typeof(CLoadThread).GetField("m_thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(root.m_loadThrad);
            for (int i = 0; i < 600 && thread != null && thread.IsAlive && !(bool)loaded.GetValue(null); i++) System.Threading.Thread.Sleep(100);
            root.m_loadThrad.Close();
            DestroyNewRoots(before);
        }
    }

    [Fact]
    public void LoadUpdateTextureCoroutineResumesAfterTheFileLoad()
    {
        List<GameObject> before = SetupWorld();
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "tex.png"), new byte[] { 1, 2, 3 });
        GameRoot root = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
        root.enabled = false; // no Start and start-up; its coroutines still run, as in Unity
        try
        {
            Texture got = null;
            root.LoadUpdateTexture("tex.png", t => got = t);
            HostTests.Until(() => got != null, () =>
            {
                System.Threading.Thread.Sleep(5);
                StandInPlayer.RunFrame();
            });
            Assert.NotNull(got);
        }
        finally
        {
            DestroyNewRoots(before);
        }
    }

    [Fact]
    public void PvpPositionReadsWorldPositionAndFacingOfAChild()
    {
        List<GameObject> before = SetupWorld();
        GameObject parent = new GameObject("pvpParent");
        try
        {
            parent.transform.position = new Vector3(10, 0, 0);
            parent.transform.rotation = Quaternion.Euler(0, 90, 0);
            Transform child = new GameObject("pvpChild").transform;
            child.parent = parent.transform;
            child.localPosition = new Vector3(0, 1, 5);
            child.localRotation = Quaternion.Euler(0, 30.5f, 0);

            tortador.Possition pos = Vector3Util.PVPPosition(child);
            Assert.True(Vector3Util.EqualsLa(new Vector3(15, 1, 0), Vector3Util.Position(pos), 1e-3f));
            Assert.Equal(120, pos.dir); // world facing 120.5, cut to whole degrees

            // And back: a world position set on the child gives the local position under the turned parent.
            child.position = new Vector3(10, 0, -5);
            Assert.True(Vector3Util.EqualsLa(new Vector3(5, 0, 0), child.localPosition, 1e-3f));
        }
        finally
        {
            DestroyNewRoots(before);
        }
    }
}
