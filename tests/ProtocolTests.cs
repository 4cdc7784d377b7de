/*
 * Checks the wire formats on their own, without a server. It covers NetBinaryWriter's big-endian
 * integers and length-prefixed byte strings. It also checks protobuf round trips of tower data and
 * of the crash report request with its failed reply.
 */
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
        // getBytes puts the body length first: 2 + 4 + (2 + 2) + (2 + 0) = 12 bytes, so 14 bytes
        // in all. A null string is written as a zero length.
        Assert.Equal(new byte[] { 0, 12, 1, 2, 3, 4, 5, 6, 0, 2, 7, 8, 0, 0 }, msg);

        var r = new NetBinaryReader(msg);
        // The reader starts at the length prefix, so the first pop returns 12.
        Assert.Equal(12, r.popUInt16());
        Assert.Equal(0x0102, r.popUInt16());
        Assert.Equal(0x03040506u, r.popUInt32());
        Assert.Equal(new byte[] { 7, 8 }, r.popString());
        // The zero-length string reads back as an empty array, not null.
        Assert.Empty(r.popString());
    }

    [Fact]
    public void MessageRoundTripKeepsRequiredZeroAndRepeatedRecords()
    {
        var rsp = new SCTowerDataRsp { curr_layer = 3, free_times = 0 };
        rsp.info.Add(new TowerInfo());
        var ms = new MemoryStream();
        Serializer.Serialize(ms, rsp);
        // Rewinding is needed because Deserialize reads from the stream's current position.
        ms.Position = 0;
        var back = Serializer.Deserialize<SCTowerDataRsp>(ms);
        Assert.Equal(3, back.curr_layer);
        // A zero in free_times must still come back as 0, and a default TowerInfo still counts as
        // one record.
        Assert.Equal(0, back.free_times);
        Assert.Single(back.info);
    }

    [Fact]
    public void CrashReportRequestAndErrorReplyRoundTrip()
    {
        // The request GameRoot.ReportIfCrashed sends, and a failed reply (errno -1 is a ten-byte varint).
        var req = new CSPackage { head = new CSPackageHead { cmd = CS_CMD.CS_LOGIC_CMD_CRASH_UPDATE, seq = 7 }, body = new CSPackageBody() };
        req.body.crashUpdateReq = new CSCrashUpdateReq { serverId = 1, time = 86430, gameVersion = "1.0.0", lastStack = "NullReferenceException", OsVersion = "NullReferenceException\n  at A.B()" };
        var ms = new MemoryStream();
        Serializer.Serialize(ms, req);
        ms.Position = 0;
        var backReq = Serializer.Deserialize<CSPackage>(ms);
        // Pins the wire number of CS_LOGIC_CMD_CRASH_UPDATE to 180001.
        Assert.Equal((CS_CMD)180001, backReq.head.cmd);
        Assert.Equal(7, backReq.head.seq);
        Assert.Equal(86430, backReq.body.crashUpdateReq.time);
        Assert.Equal("NullReferenceException\n  at A.B()", backReq.body.crashUpdateReq.OsVersion);
        Assert.Equal("1.0.0", backReq.body.crashUpdateReq.gameVersion);

        ms = new MemoryStream();
        Serializer.Serialize(ms, new SCPackage { head = new SCPackageHead { cmd = CS_CMD.CS_LOGIC_CMD_CRASH_UPDATE, seq = 7, errno = CS_ERRNO.COMMON_ERROR }, body = new SCPackageBody() });
        ms.Position = 0;
        // The reply carries the same seq as the request, which is how a reply is matched to its
        // callback.
        var rsp = Serializer.Deserialize<SCPackage>(ms);
        Assert.Equal(CS_ERRNO.COMMON_ERROR, rsp.head.errno);
        Assert.NotEqual(ezfunerr.generr.APP_ERR_OK, rsp.head.errno);
        Assert.Equal(7, rsp.head.seq);
    }
}
