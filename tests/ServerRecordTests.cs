using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using tortador;
using Xunit;

// The server stand-in's role record: a new role's start from its settings file, the bag on the wire,
// pushes passed between connections.
public class ServerRecordTests
{
    [Fact]
    public void SellingFromTheBagTakesTheItemAndGivesItsPrice()
    {
        HostTests.InMainCityWithSettings((host, output) =>
        {
            // Start values from the settings file: level 25, five of item 600001, 50000 money and
            // 2000 diamonds.
            Assert.Equal(25, CAccMgr.Instance.Level);
            PackSys pack = PackSys.Instance;
            Assert.Equal(5, pack.GetItemByID(600001).num);
            Assert.Equal(50000, pack.GetMoney());
            Assert.Equal(2000, pack.GetDiamond());

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true);
            host.Frames(5);
            // The stone's cell, as a person picks it among the start's items.
            System.Collections.Generic.List<zenrelin.ResItem> shown = (System.Collections.Generic.List<zenrelin.ResItem>)typeof(PackWindow).GetField("fillList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window));
            // Cells are named packItem_ plus their index in fillList, so the index found there
            // picks the stone's cell.
            host.Run("click UIRoot/pack_ui_window/ScrollView/packItem_" + shown.FindIndex(item => item.ID == 600001), output);
            host.Run("click UIRoot/pack_ui_window/max_btn_sell", output);
            host.Frames(5);
            Thread.Sleep(400);
            host.Run("click UIRoot/SaleItem__ui_window/btn_sell", output);
            // Selling one stone raises money by 50, from 50000 to 50050, and leaves four.
            Assert.True(HostTests.Wait(host, () => pack.GetMoney() == 50050), output.ToString());
            Assert.Equal(4, pack.GetItemByID(600001).num);

            // The last cell of all the items chosen, the equipment tab, with fewer, shows its first.
            System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
            int all = ((System.Collections.Generic.List<zenrelin.ResItem>)typeof(PackWindow).GetField("fillList", field).GetValue(window)).Count;
            // The last cell is chosen first, so its index does not exist in the equipment tab's
            // shorter list; the window must then move the choice to that list's first item.
            host.Run("click UIRoot/pack_ui_window/ScrollView/packItem_" + (all - 1), output);
            host.Run("click UIRoot/pack_ui_window/Container/tab/tab2/btn", output);
            host.Frames(5);
            System.Collections.Generic.List<zenrelin.ResItem> gear = (System.Collections.Generic.List<zenrelin.ResItem>)typeof(PackWindow).GetField("fillList", field).GetValue(window);
            // At least one item but fewer than the full count shows that the tab filtered the
            // list.
            Assert.InRange(gear.Count, 1, all - 1);
            Assert.Same(gear[0], typeof(PackWindow).GetField("m_ChooseItem", field).GetValue(window));
        });
    }

    // A request on a raw logic connection; the first carries NetToken's header (uid 8, ts 4, ver 2,
    // index 2, token length 2) before the message, as CNetConnection sends it.
    internal static void Send(Stream s, CS_CMD cmd, CSPackageBody body, ulong uid)
    {
        MemoryStream ms = new MemoryStream();
        // Only the first request on a connection passes a uid; later ones pass 0 and go out
        // without the header.
        if (uid != 0)
        {
            // Writes the uid most significant byte first: 99001 is 0x182B9, giving 00 00 00 00 00
            // 01 82 B9.
            for (int i = 7; i >= 0; i--) ms.WriteByte((byte)(uid >> (8 * i)));
            // The ten zero bytes fill ts, ver and index and give a token length of 0, so no token
            // bytes follow.
            ms.Write(new byte[10], 0, 10);
        }
        // seq is always 1 here, since these raw connections never match replies to requests.
        Serializer.Serialize(ms, new CSPackage { head = new CSPackageHead { cmd = cmd, seq = 1 }, body = body });
        // A two-byte big-endian length, then the body, the same framing NetworkTests.Recv reads.
        s.Write(new[] { (byte)(ms.Length >> 8), (byte)ms.Length }, 0, 2);
        s.Write(ms.ToArray(), 0, (int)ms.Length);
    }

    [Fact]
    public void WorldChatOfAnotherConnectionReachesTheHostsChat()
    {
        HostTests.InMainCity((host, output) =>
        {
            // The logic port is the one after the login port of the current server.
            using (TcpClient other = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1))
            {
                Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = "other", model = 1 } }, 99001);
                // Passes uid 0 because the header went out with the first request on this
                // connection.
                Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_CHAT_WORLD, new CSPackageBody { chatWorld = new CSChatWorldReq { type = 1, msg = "hello" } }, 0);
                // Waits until a world line from "other" reading "hello" has reached the host's
                // chat data.
                Assert.True(HostTests.Wait(host, () => CChatSys.Instance.GetChatDataList(ChatMessageType.World).Exists(m => m.m_senderName == "other" && m.m_content == "hello")));
            }
        });
    }
}
