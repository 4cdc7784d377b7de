using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
    List<object> got = new List<object>();

    class Listener : MonoBehaviour
    {
        public int calls;
        public void OnEvent(EEventType id, object p1, object p2) { calls++; }
    }

    void OnEvent(EEventType id, object p1, object p2)
    {
        got.Add(p1);
    }

    [Fact]
    public void EventsNowAtOnceQueuedOnUpdateAndRemovedByTargetOrDestruction()
    {
        EventSys prev = EventSys.Instance;
        EventSys sys = new GameObject("ev").AddComponent<EventSys>();
        sys.AddHander(EEventType.EnterStateFinish, OnEvent);
        sys.AddEventNow(EEventType.EnterStateFinish, 1);
        sys.AddEvent(EEventType.EnterStateFinish, 2);
        Assert.Equal(new object[] { 1 }, got);
        sys.SysUpdate();
        Assert.Equal(new object[] { 1, 2 }, got);
        sys.RemoveHander(this);
        sys.AddEventNow(EEventType.EnterStateFinish, 3);
        Assert.Equal(2, got.Count);
        // A destroyed behaviour that kept its handler (as a level's MoveCameraEvent does) is not called.
        Listener listener = new GameObject("listener").AddComponent<Listener>();
        sys.AddHander(EEventType.MoveCamera, listener.OnEvent);
        UnityEngine.Object.DestroyImmediate(listener.gameObject);
        sys.AddEventNow(EEventType.MoveCamera, "idle", false);
        Assert.Equal(0, listener.calls);
        UnityEngine.Object.DestroyImmediate(sys.gameObject);
        EventSys.Instance = prev;
    }

    [Fact]
    public void TimersFireWhenDueAndUniqueReplaces()
    {
        TimerSys prev = TimerSys.Instance;
        TimerSys timer = new GameObject("timer").AddComponent<TimerSys>();
        int fired = 0, frames = 0;
        TimerSys.CallBack cb = () => fired++;
        timer.AddUniqueTimerEventByLeftTime(cb, 0f);
        timer.AddUniqueTimerEventByLeftTime(cb, 0f);
        timer.AddTimerEventByDestTime(() => fired += 10, timer.GetCurrentDateTime() + 100);
        timer.AddFrameEvtByLeftFrame(() => frames++, 2);
        timer.SysUpdate();
        Assert.Equal(1, fired);
        Assert.Equal(0, frames);
        timer.SysUpdate();
        Assert.Equal(1, frames);
        timer.SetServerTime(1000);
        Assert.Equal(1000, timer.GetCurrentDateTime());
        UnityEngine.Object.DestroyImmediate(timer.gameObject);
        TimerSys.Instance = prev;
    }

    [Fact]
    public void UnzipWritesEntriesOrReportsFailure()
    {
        string dir = Path.Combine(Path.GetTempPath(), "f1unzip" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string zip = Path.Combine(dir, "p.zip");
        using (var zs = new ZipOutputStream(File.Create(zip)))
        {
            zs.PutNextEntry(new ZipEntry("a/b.txt"));
            zs.Write(new byte[] { 1, 2, 3 }, 0, 3);
        }
        var unzip = new CUnzipFile(Path.Combine(dir, "out"), zip);
        unzip.BeginUnzip();
        Assert.Equal(CUnzipFile.EnumUnzipStatus.EUS_SUCCESS, unzip.m_unzipState);
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(dir, "out/a/b.txt")));
        // A broken package must end the update coroutine's wait with a failure, not leave it polling.
        File.WriteAllBytes(zip, new byte[] { 1, 2, 3 });
        unzip = new CUnzipFile(Path.Combine(dir, "out"), zip);
        unzip.BeginUnzip();
        Assert.Equal(CUnzipFile.EnumUnzipStatus.EUS_FAIL, unzip.m_unzipState);
        Directory.Delete(dir, true);
    }
}

// The game's own start, as the first scene holds it (_GameRoot with GameRoot), driven by frames.
public class GameStateTests
{
    internal static GameRoot StartGame()
    {
        foreach (GameObject root in StandInPlayer.Roots)
            if (root.name == GameRoot.cRootName) UnityEngine.Object.DestroyImmediate(root);
        string assets = HostSession.FindAssets();
        s_persistent = Application.persistentDataPath;
        s_assets = Application.streamingAssetsPath;
        s_tables = ResourceSys.m_basicPath;
        s_updates = ResourceSys.m_updatePath;
        s_loaded = (bool)s_hasInit.GetValue(null);
        StandInPlayer.Setup(Path.Combine(Path.GetTempPath(), "framework" + Guid.NewGuid().ToString("N")), assets);
        // The table folders are fixed when ResourceSys is first touched; this process may have had
        // other data folders then (outside SMT the game does not set them again).
        ResourceSys.SetTablePath(LangEnum.None, "", false);
        GameRoot.isLoaded = false;
        GameRoot game = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
        Frames(game, EGameStateType.LoginState);
        Assert.Equal(EGameStateType.LoginState, game.GetCurStateType());
        // The other systems come with InitOhterSys only as login is left; the two systems these
        // paths read are made here.
        GameObject extra = new GameObject("systems");
        extra.transform.parent = game.transform;
        CChatSys.Instance = extra.AddComponent<CChatSys>();
        extra.AddComponent<CPreloadSys>().Init();
        return game;
    }

    // Leaves the static world as it was found: no GameRoot, not loaded, the earlier data folders.
    // The table load runs only for the first game of a process (CLoadThread.m_hasInit); the flag is
    // put back so a later test's game loads its tables as a first one.
    static string s_persistent, s_assets, s_tables, s_updates;
    static bool s_loaded;
    static System.Reflection.FieldInfo s_hasInit = typeof(CLoadThread).GetField("m_hasInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

    internal static void Stop(GameRoot game)
    {
        // The table-loading thread is let finish its first pass in the process (an abort inside
        // protobuf-net throws out of the thread), then closed, as the game does on quit.
        for (int i = 0; i < 600 && !s_loaded && !game.m_loadThrad.CheckLoadTableDone(); i++) System.Threading.Thread.Sleep(100);
        game.m_loadThrad.Close();
        s_hasInit.SetValue(null, s_loaded);
        UnityEngine.Object.DestroyImmediate(game.gameObject);
        GameRoot.isLoaded = false;
        if (s_assets != null) StandInPlayer.Setup(s_persistent, s_assets);
        ResourceSys.m_basicPath = s_tables;
        ResourceSys.m_updatePath = s_updates;
    }

    static void Frames(GameRoot game, EGameStateType until)
    {
        HostTests.Until(() => game.GetCurStateType() == until, StandInPlayer.RunFrame);
    }

    // Character creation as the login flow opens it: the event builds AuthCharacter, which reads the
    // random-name tables and switches to CreateCharacterState through LoadingState.
    [Fact]
    public void CreateCharacterEntersThroughLoadingAndDrawsNamesFromTables()
    {
        GameRoot game = StartGame();
        try
        {
            List<object> entered = new List<object>();
            EventSys.Instance.AddHander(EEventType.EnterStateFinish, (id, p1, p2) => entered.Add(p1));
            CABLoadSys.Instance.OpenCreateCharacterWindow();
            Assert.Equal(EGameStateType.LoadingState, game.GetCurStateType());
            Assert.Equal(EGameStateType.CreateCharacterState, game.GetWillStateType());

            string name = null;
            EventSys.Instance.AddEventNow(EEventType.RandChrName, new Action<string>(n => name = n));
            Assert.Equal(3, ResourceSys.Instance.GetTable<zenrelin.ResRandomNameList>().Count);
            Assert.Matches("^(Li|Wang|Zhao)(Ming|Xiao|Jia)(Hao|Yu|Lin)$", name);

            Frames(game, EGameStateType.CreateCharacterState);
            Assert.Equal(EGameStateType.CreateCharacterState, game.GetCurStateType());
            StandInPlayer.RunFrame();
            Assert.Equal(new object[] { EGameStateType.LoadingState, EGameStateType.CreateCharacterState }, entered);
        }
        finally
        {
            Stop(game);
        }
    }

    // ChangeState drops a request for the current or the pending state; ChangeStateForce while
    // loading ignores its argument and enters the pending state.
    [Fact]
    public void ChangeWhileLoadingIsDroppedAndForceEntersThePendingState()
    {
        GameRoot game = StartGame();
        try
        {
            game.ChangeState(EGameStateType.LoginState);
            Assert.Equal(EGameStateType.LoginState, game.GetCurStateType());
            game.ChangeState(EGameStateType.CreateCharacterState);
            game.ChangeState(EGameStateType.CreateCharacterState);
            Assert.Equal(EGameStateType.LoadingState, game.GetCurStateType());
            game.ChangeStateForce(EGameStateType.MainCityState);
            Assert.Equal(EGameStateType.CreateCharacterState, game.GetCurStateType());
            Assert.Equal(EGameStateType.CreateCharacterState, game.GetWillStateType());
        }
        finally
        {
            Stop(game);
        }
    }

    // Tables: a downloaded table under persistent Table/ wins over the shipped one, a missing file
    // gives an empty table, and row keys of any integer width (uint, long, enum) find int IDs.
    [Fact]
    public void TablesPreferUpdatedFileAllowMissingAndTakeAnyIntegerKey()
    {
        GameRoot game = StartGame();
        try
        {
            string updated = Application.persistentDataPath + "/Table/";
            Directory.CreateDirectory(updated);
            File.WriteAllText(updated + "ResRandomNameList.json", "{\"list\":[{\"ID\":1,\"element\":[\"Upd\"]}]}");
            ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
            Assert.Equal("Upd", ((zenrelin.ResRandomName)res.GetEntry<zenrelin.ResRandomNameList>(1)).element[0]);
            Assert.Empty(res.GetTable<zenrelin.ResBannedChatWordsList>());
            Assert.Equal(2, ((zenrelin.ResRandomNameRule)res.GetEntry<zenrelin.ResRandomNameRuleList>(2u)).type);
            Assert.Equal(1, ((zenrelin.ResRandomNameRule)res.GetEntry<zenrelin.ResRandomNameRuleList>(1L)).type);
        }
        finally
        {
            Stop(game);
        }
    }
}
