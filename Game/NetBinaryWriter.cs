/*
 * Builds an outgoing packet. Values are appended to an in-memory stream in network byte order, and
 * getBytes prefixes the result with its length.
 */
using System;
using System.IO;
using System.Net;

public class NetBinaryWriter
{
	private BinaryWriter m_bw;
	private MemoryStream m_ms;

	public NetBinaryWriter()
	{
		m_ms = new MemoryStream();
		m_bw = new BinaryWriter(m_ms);
	}

	public void PushByte(byte value)	//type=1
	{
		m_bw.Write(value);
	}
	public void PushBool(bool value)	//type=1
	{
		m_bw.Write(value);
	}
	public void PushUInt16(UInt16 value)	//type=2
	{
		m_bw.Write(IPAddress.HostToNetworkOrder((Int16)value));
	}
	public void PushUInt32(UInt32 value)	//type=4
	{
		m_bw.Write(IPAddress.HostToNetworkOrder((Int32)value));
	}
	public void PushUInt64(UInt64 value)	//type=8
	{
		m_bw.Write(IPAddress.HostToNetworkOrder((Int64)value));
	}
	//type=sizeof(type(size))+sizeof(data)
	public void PushString(byte[] value)
	{
		// A null array is written as a zero length with no bytes, so the reader gets back an empty
		// array.
		if (value != null)
		{
			this.PushUInt16((UInt16)value.Length);
			m_bw.Write(value);
		}
		else
			this.PushUInt16(0);
	}
	//push the data that had been pushed into buffer, otherwise you should rewrite recv packt process
	public void PushData(byte[] value)
	{
		m_bw.Write(value);
	}

	public byte[] getBytes()
	{
		// The payload length goes into a 2-byte big-endian header, so the body must be at most
		// 65535 bytes. For example, 5 written bytes give 00 05 followed by those 5 bytes.
		UInt16 datalen = (UInt16)m_bw.BaseStream.Length;
		byte[] msg = new byte[datalen + 2];
		UInt16 nDataLen = (UInt16)IPAddress.HostToNetworkOrder((Int16)datalen);
		Buffer.BlockCopy(BitConverter.GetBytes(nDataLen), 0, msg, 0, 2);
		Buffer.BlockCopy(m_ms.GetBuffer(), 0, msg, 2, datalen);

		return msg;
	}
}
