/*
 * A protobuf-net message with two required integer fields, id and type. Each value is held in the
 * m_value of its own EvalueInit, and any fields the message does not recognise are kept in
 * extensionObject so they survive a read and write.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"GoStrongerID")]
	public class GoStrongerID : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Created along with the object, so the id accessors can read and write m_value before any
		/// deserialization runs.
		/// </summary>
		private EvalueInit _id = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		private EvalueInit _type = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
