using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
    List<object> got = new List<object>();

    void OnEvent(EEventType id, object p1, object p2)
    {
        got.Add(p1);
    }

    [Fact]
    public void EventsNowAtOnceQueuedOnUpdateAndRemovedByTarget()
    {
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
    }

    [Fact]
    public void TimersFireWhenDueAndUniqueReplaces()
    {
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
    }

    [Fact]
    public void ToolsVersionsAndBounds()
    {
        Assert.Equal(30201, TortadorVersion.StaticGetVersion("3.2.1"));
        Assert.Equal(ENUM_SDK_PLATFORM.ESP_Debug, TortadorVersion.Instance.GetCurrentSdkPlatform());
        Assert.False(LocalSys.Instance.IsOverSea());
        CommonStringBuilder.Append("a", true);
        CommonStringBuilder.Append(1);
        Assert.Equal("a1", CommonStringBuilder.GetString());
        Assert.Equal("01:01:01", TortaDorTools.GetTimeStrHourMinSec(3661));
        Assert.Equal(3, TortaDorTools.GetCharacterCount("a中"));
        Vector2 size = new Vector2(2, 2);
        Assert.False(Vector2Util.MaxBound(size, new Vector2(3, 1), ref size));
        Assert.Equal(new Vector2(3, 2), size);
        Assert.Equal(5, (int)new EvalueInit(5));
        Assert.Equal(2.5, TortaDorTools.LuaDecryptDES(TortaDorTools.LuaEncryptDES(2.5)));
    }

    [Fact]
    public void UnzipWritesEntriesAndReportsSuccess()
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
        Directory.Delete(dir, true);
    }
}
