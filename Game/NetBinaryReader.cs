/*
 * Reads fields from a received byte buffer in the order they were written, converting multi-byte
 * integers from network (big-endian) order to host order.
 */
using System;
using System.IO;
using System.Net;

public class NetBinaryReader
{
	BinaryReader m_br;

	public NetBinaryReader(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		m_br = new BinaryReader(ms);
	}

	public byte PopByte()
	{
		return m_br.ReadByte();
	}

	public bool popBool()	//type=1
	{
		return m_br.ReadBoolean();
	}
	public UInt16 popUInt16()	//type=2
	{
		return (UInt16)(IPAddress.NetworkToHostOrder((Int16)m_br.ReadUInt16()));
	}
	public UInt32 popUInt32()	//type=4
	{
		return (UInt32)(IPAddress.NetworkToHostOrder((Int32)m_br.ReadUInt32()));
	}
	public UInt64 popUInt64()	//type=8
	{
		return (UInt64)(IPAddress.NetworkToHostOrder((Int64)m_br.ReadUInt64()));
	}
	//type=sizeof(type(size))+sizeof(data)									
	public byte[] popString()
	{
		// Reads a big-endian 16-bit length prefix, then that many bytes, mirroring
		// NetBinaryWriter.PushString.
		UInt16 length = this.popUInt16();
		return m_br.ReadBytes(length);
	}
	//pop the data that had not been poped from buffer === PopString only once!!!
	public byte[] popData(UInt16 len)
	{
		return m_br.ReadBytes(len);
	}

	public byte[] popLastData()
	{
		// Returns every byte left after the current position, capped at 65535.
		return m_br.ReadBytes(ushort.MaxValue);
	}
}
