/*
 * Protobuf-net messages for guild war prizes: a list message holds ResGuildWarPrizet entries. Each
 * entry combines a nested GuildWarPrizetID of rank and type, a repeated list of PrizeItem awards,
 * and a title string. GuildWarPrizetID stores its integers in EvalueInit instances and does not
 * override equality, so comparing two IDs compares references. Each message keeps fields it does
 * not recognise in its extension object so they survive a read and write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"GuildWarPrizetID")]
	public class GuildWarPrizetID : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		
		private EvalueInit _rank = new EvalueInit();
		/// <summary>
		/// TwosComplement writes rank as a plain varint: small non-negative values take one or two
		/// bytes, while any negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank.m_value; }
			set { _rank.m_value = value; }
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
	
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResGuildWarPrizet")]
	public class ResGuildWarPrizet : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Null until assigned or decoded, so code that reads ID.rank must handle an entry that was
		/// built without an ID.
		/// </summary>
		private GuildWarPrizetID _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GuildWarPrizetID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Repeated tag 2 without IsRequired; because the list is created with the object, an entry
		/// without awards decodes to an empty list, not null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PrizeItem> _award = new global::System.Collections.Generic.List<PrizeItem>();
		[global::ProtoBuf.ProtoMember(2, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PrizeItem> award
		{
			get { return _award; }
		}
		private string _title;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResGuildWarPrizetList")]
	public class ResGuildWarPrizetList : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		private readonly global::System.Collections.Generic.List<ResGuildWarPrizet> _list = new global::System.Collections.Generic.List<ResGuildWarPrizet>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResGuildWarPrizet> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
