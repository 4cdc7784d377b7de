/*
 * Lets callers exchange protobuf messages over the byte-level connection. Outgoing CST messages
 * are serialized to byte arrays before they reach the base class. Incoming byte packets are
 * deserialized to SCT before the caller's receive callback sees them.
 */
using System.IO;
using ProtoBuf;

class CProtoNetConnect<CST, SCT> : CNetConnection where CST : IExtensible where SCT : IExtensible
{
	public CProtoNetConnect(string name) : base(name)
	{
	}

	/// <summary>
	/// Reads the whole packet buffer as one SCT message.
	/// </summary>
	SCT unpackMsg(byte[] pkg)
	{
		MemoryStream _s = new MemoryStream(pkg);
		SCT recvpkg = global::ProtoBuf.Serializer.Deserialize<SCT>(_s);
		return recvpkg;
	}

	byte[] packMsg(CST msg)
	{
		if (null == msg)
			return null;
		MemoryStream destination = new MemoryStream();
		global::ProtoBuf.Serializer.Serialize<CST>(destination, msg);
		byte[] destinationBuffer = new byte[destination.Length];
		// GetBuffer can be longer than the bytes actually written, so only the first Length bytes
		// are copied out.
		System.Buffer.BlockCopy(destination.GetBuffer(), 0, destinationBuffer, 0, (int)destination.Length);
		return destinationBuffer;
	}

	public void ConnectServer(string strAddr, string strIp, int nPort, NetToken token, ConnectCallBack ConnetCallback, ConnectRecvProtoMsg<SCT> connectRecvPack, CST cmsg)
	{
		byte[] pkgBuf = null;
		if (null != cmsg)
			pkgBuf = packMsg(cmsg);
		// The receive callback is wrapped so the base class still deals only in raw bytes. A null
		// cmsg passes no initial packet.
		base.ConnectServer(strAddr, strIp, nPort, token, ConnetCallback, delegate (byte[] pack) { var rmsg = unpackMsg(pack); connectRecvPack(rmsg); }, pkgBuf);
	}

	public void SendMsg(CST msg)
	{
		byte[] destinationBuffer = packMsg(msg);
		base.SendMsg(destinationBuffer);
	}
}
