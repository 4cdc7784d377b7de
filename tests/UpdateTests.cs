using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The resource update the first scene runs, against the update server as run.sh serves it: python's
// http.server over stubs/UpdateServer on a free local port.
public class UpdateTests
{
    [Fact]
    public void NewerModuleIsDownloadedAndRecordedThenNothingIsNewer()
    {
        int update = HostTests.FreePortPair();
        string dir = Path.GetFullPath(Path.Combine(HostSession.FindAssets(), "../../stubs/UpdateServer"));
        Process server = Process.Start(new ProcessStartInfo("python3", "-m http.server --bind 127.0.0.1 " + update + " --directory \"" + dir + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        string data = Path.Combine(Path.GetTempPath(), "update" + Guid.NewGuid().ToString("N"));
        string persistent = Path.Combine(data, "persistent");
        try
        {
            HostTests.Until(() => Listening(update), () => Thread.Sleep(100));
            StringWriter output = new StringWriter();
            int port;
            HostSession host = HostTests.StartHost(out port, update, data);
            try
            {
                // The Table module 3.2.1 is newer than the resource version 3.2.0: the update asks to fetch it.
                Assert.True(HostTests.Wait(host, () => HandleErrorWindow.m_okCallBack != null), "the update asks to download");
                Assert.Contains("3.2.1", HostSession.Find("UIRoot/error_ui_window/content").GetComponent<UILabel>().text);
                // A forced download (state 109) offers OK only.
                Assert.False(HostSession.Find("UIRoot/error_ui_window/nobtn").activeSelf);
                host.Run("click UIRoot/error_ui_window/okbtn", output);
                Assert.True(HostTests.Wait(host, () => GameRoot.Instance != null
                    && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.login_ui_window)), "the login screen follows the update");
                Assert.True(UpdateSys.m_isUpdateSuc);
                Assert.Equal("3.2.1", TortadorVersion.Instance.GetVersion(VersionType.Resource));
                Assert.Contains("\"3.2.1\"", File.ReadAllText(persistent + "/Table/ResClientImportValueList.json"));
                Assert.Contains("\"3.2.1-Table-\":\"7938C3DFC03B93D5A09DBBDF44D844D9\"", File.ReadAllText(persistent + "/ress.cf"));
                Assert.Equal("", output.ToString());
            }
            finally
            {
                HostTests.Stop(host);
            }

            // A second start finds the module recorded: nothing is fetched, no question, the login screen.
            File.Delete(persistent + "/Table3.2.1_.zip");
            host = HostTests.StartHost(out port, update, data);
            try
            {
                Assert.True(HostTests.Wait(host, () => GameRoot.Instance != null
                    && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.login_ui_window)), "the login screen");
                Assert.True(UpdateSys.m_isUpdateSuc);
                Assert.False(File.Exists(persistent + "/Table3.2.1_.zip"));
                // The login screen shows the downloaded table's version; the "update done" line goes.
                Assert.Equal("ver:3.2.0 3.2.1", HostSession.Find("UIRoot/login_ui_window/VersionLbl").GetComponent<UILabel>().text);
                Assert.True(HostTests.Wait(host, () => !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.error_ui_window)));
            }
            finally
            {
                HostTests.Stop(host);
            }
        }
        finally
        {
            server.Kill();
            server.WaitForExit();
        }
    }

    internal static bool Listening(int port)
    {
        try { using (new TcpClient("127.0.0.1", port)) return true; }
        catch (SocketException) { return false; }
    }
}
