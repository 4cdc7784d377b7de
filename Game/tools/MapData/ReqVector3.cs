/*
 * Serializes three floats in fixed 32-bit form. All three are required, so each is always written,
 * even when it is 0. A full message is exactly 15 bytes, with one tag byte and four data bytes per
 * field.
 */
using System;
using ProtoBuf;

namespace tools.MapData
{
	/// <summary>
	/// Three floats of a level layout: a position, rotation or scale.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqVector3")]
	public class ReqVector3 : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// FixedSize writes the float's four IEEE 754 bytes under wire type 5, so x gets tag (1
		/// &lt;&lt; 3) | 5 = 0x0D, y gets 0x15 and z gets 0x1D.
		/// </summary>
		private float _x;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}
		private float _y;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}
		private float _z;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float z
		{
			get { return _z; }
			set { _z = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
