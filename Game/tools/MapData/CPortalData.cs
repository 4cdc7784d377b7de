/*
 * Serializes a portal's settings with protobuf-net. The first three fields are required, so they
 * are always written, even when they are 0 or false. Position and rotation are optional nested
 * ReqVector3 messages that are written only when they are not null.
 */
using System;
using ProtoBuf;

namespace tools.MapData
{
	/// <summary>
	/// Portal settings of a map item: its id, whether it plays the UI animation, and where it
	/// sends the player when it has a target.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CPortalData")]
	public class CPortalData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// With IsRequired set to true, an m_id of 0 is still written as the tag byte 0x08 followed
		/// by 0x00.
		/// </summary>
		private int _m_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_id
		{
			get { return _m_id; }
			set { _m_id = value; }
		}
		private bool _m_needShowUIAnim;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"m_needShowUIAnim", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool m_needShowUIAnim
		{
			get { return _m_needShowUIAnim; }
			set { _m_needShowUIAnim = value; }
		}
		/// <summary>
		/// Nothing in this class links this flag to m_portalPos or m_portalRot. Each is set and
		/// serialized independently of the others.
		/// </summary>
		private bool _m_hasPortalTarget;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"m_hasPortalTarget", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool m_hasPortalTarget
		{
			get { return _m_hasPortalTarget; }
			set { _m_hasPortalTarget = value; }
		}
		/// <summary>
		/// This reads back as null when field 4 is absent, so callers must check for null before
		/// using x, y and z.
		/// </summary>
		private ReqVector3 _m_portalPos;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"m_portalPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ReqVector3 m_portalPos
		{
			get { return _m_portalPos; }
			set { _m_portalPos = value; }
		}
		private ReqVector3 _m_portalRot;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"m_portalRot", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ReqVector3 m_portalRot
		{
			get { return _m_portalRot; }
			set { _m_portalRot = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
