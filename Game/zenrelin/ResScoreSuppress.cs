/*
 * A protobuf-net message holding one row identified by an integer ID, with four float values and
 * two integer values. Floats are kept in EvalueFloat and integers in EvalueInit, each created with
 * the object, and the properties only pass values through their m_value. All seven fields are
 * marked required, so the serializer writes them even when they are zero.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResScoreSuppress")]
	public class ResScoreSuppress : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;

		private EvalueInit _ID = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		private EvalueFloat _red = new EvalueFloat();
		/// <summary>
		/// FixedSize encodes each float as four bytes whatever its value, so red, green,
		/// firstunpress and firstpress always take the same space on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"red", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float red
		{
			get { return _red.m_value; }
			set { _red.m_value = value; }
		}

		private EvalueFloat _green = new EvalueFloat();
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"green", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float green
		{
			get { return _green.m_value; }
			set { _green.m_value = value; }
		}

		private EvalueFloat _firstunpress = new EvalueFloat();
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"firstunpress", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float firstunpress
		{
			get { return _firstunpress.m_value; }
			set { _firstunpress.m_value = value; }
		}

		private EvalueFloat _firstpress = new EvalueFloat();
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"firstpress", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float firstpress
		{
			get { return _firstpress.m_value; }
			set { _firstpress.m_value = value; }
		}

		private EvalueInit _Hpcoef = new EvalueInit();
		/// <summary>
		/// Hpcoef and Carddamage are integers in varint form, unlike the four float fields before
		/// them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Hpcoef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Hpcoef
		{
			get { return _Hpcoef.m_value; }
			set { _Hpcoef.m_value = value; }
		}
		private EvalueInit _Carddamage = new EvalueInit();
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Carddamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Carddamage
		{
			get { return _Carddamage.m_value; }
			set { _Carddamage.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
