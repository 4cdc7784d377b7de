using System.IO;
using System.Threading;
using tortador;
using Xunit;

// The server stand-in's role record: a new role's start from its settings file, the bag on the wire.
public class ServerRecordTests
{
    static string Settings
    {
        get { return Path.Combine(HostSession.FindAssets(), "../../stubs/GameServer/newrole.txt"); }
    }

    [Fact]
    public void SellingFromTheBagTakesTheItemAndGivesItsPrice()
    {
        Replies.ReadSettings(Settings);
        int port;
        HostSession host = HostTests.StartHost(out port);
        try
        {
            StringWriter output = new StringWriter();
            HostTests.EnterServer(host, output);
            HostTests.CreateRole(host, output);
            Assert.Equal(21, CAccMgr.Instance.Level);
            PackSys pack = PackSys.Instance;
            Assert.Equal(5, pack.GetItemByID(600001).num);
            Assert.Equal(50000, pack.GetMoney());
            Assert.Equal(2000, pack.GetDiamond());

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true);
            host.Frames(5);
            host.Run("click UIRoot/pack_ui_window/max_btn_sell", output);
            host.Frames(5);
            Thread.Sleep(400);
            host.Run("click UIRoot/SaleItem__ui_window/btn_sell", output);
            Assert.True(HostTests.Wait(host, () => pack.GetMoney() == 50050), output.ToString());
            Assert.Equal(4, pack.GetItemByID(600001).num);
        }
        finally
        {
            HostTests.Stop(host);
            Replies.ReadSettings(null);
        }
    }
}
