/*
 * Protobuf-net messages for a gift table: a list message holds gift entries. Each entry has an
 * integer ID, a giftname string, the integers taskid, condition and mailid, and a repeated list of
 * AwardItemItem rewards. Integers sit in EvalueInit objects created with each entry. Strings are
 * plain fields that stay null until set or decoded, and fields the message does not recognise go
 * to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResTencentGift")]
	public class ResTencentGift : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		/// <summary>
		/// A plain string with no wrapper, unlike the integers; it is null on a newly built entry.
		/// </summary>
		private string _giftname;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"giftname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string giftname
		{
			get { return _giftname; }
			set { _giftname = value; }
		}

		private EvalueInit _taskid = new EvalueInit();
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int taskid
		{
			get { return _taskid.m_value; }
			set { _taskid.m_value = value; }
		}

		private EvalueInit _condition = new EvalueInit();
		/// <summary>
		/// Required, so it is written even when it holds zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int condition
		{
			get { return _condition.m_value; }
			set { _condition.m_value = value; }
		}

		private EvalueInit _mailid = new EvalueInit();
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"mailid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mailid
		{
			get { return _mailid.m_value; }
			set { _mailid.m_value = value; }
		}
		/// <summary>
		/// Repeated tag 6, not required; an entry with no reward items decodes to an empty list
		/// rather than null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<AwardItemItem> _item = new global::System.Collections.Generic.List<AwardItemItem>();
		[global::ProtoBuf.ProtoMember(6, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AwardItemItem> item
		{
			get { return _item; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResTencentGiftList")]
	public class ResTencentGiftList : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// A get-only readonly list; protobuf-net adds each decoded entry to it, so decoding into
		/// an instance that already has entries appends to them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ResTencentGift> _list = new global::System.Collections.Generic.List<ResTencentGift>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResTencentGift> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
