using System.IO;
using ProtoBuf;
using tortador;
using Xunit;

public class ProtocolTests
{
    [Fact]
    public void PacketIsBigEndianLengthThenBodyAndReadsBack()
    {
        var w = new NetBinaryWriter();
        w.PushUInt16(0x0102);
        w.PushUInt32(0x03040506);
        w.PushString(new byte[] { 7, 8 });
        w.PushString(null);
        byte[] msg = w.getBytes();
        Assert.Equal(new byte[] { 0, 12, 1, 2, 3, 4, 5, 6, 0, 2, 7, 8, 0, 0 }, msg);

        var r = new NetBinaryReader(msg);
        Assert.Equal(12, r.popUInt16());
        Assert.Equal(0x0102, r.popUInt16());
        Assert.Equal(0x03040506u, r.popUInt32());
        Assert.Equal(new byte[] { 7, 8 }, r.popString());
        Assert.Empty(r.popString());
    }

    [Fact]
    public void MessageRoundTripKeepsRequiredZeroAndRepeatedRecords()
    {
        var rsp = new SCTowerDataRsp { curr_layer = 3, free_times = 0 };
        rsp.info.Add(new TowerInfo());
        var ms = new MemoryStream();
        Serializer.Serialize(ms, rsp);
        ms.Position = 0;
        var back = Serializer.Deserialize<SCTowerDataRsp>(ms);
        Assert.Equal(3, back.curr_layer);
        Assert.Equal(0, back.free_times);
        Assert.Single(back.info);
    }
}
