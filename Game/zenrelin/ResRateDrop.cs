/*
 * Defines the protobuf-net messages for a drop table: ResRateDropList holds RateDrop rows. Each
 * row has an ID, a judge value, a list of RateDropItem messages and a coinnum count. The scalar
 * ints pass through EvalueInit wrappers. The items list is stored and returned directly, with no
 * wrapper.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RateDrop")]
	public partial class RateDrop : global::ProtoBuf.IExtensible
	{
		
		private EvalueInit _ID = new EvalueInit();
        private EvalueInit _judge = new EvalueInit();
        /// <summary>
        /// Unlike the int lists elsewhere in this namespace, the nested-message list has no Evalue
        /// counterpart.
        /// </summary>
        private readonly global::System.Collections.Generic.List<zenrelin.RateDropItem> _items = new global::System.Collections.Generic.List<zenrelin.RateDropItem>();
        private EvalueInit _coinnum = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"judge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int judge
        {
            get { return _judge.m_value; }
            set { _judge.m_value = value; }
        }
        /// <summary>
        /// The property is get-only, and deserialization appends one RateDropItem per encoded entry
        /// to this same list instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<zenrelin.RateDropItem> items
        {
            get { return _items; }
        }

        /// <summary>
        /// IsRequired, so coinnum is written even when it is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"coinnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coinnum
        {
            get { return _coinnum.m_value; }
            set { _coinnum.m_value = value; }
        }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRateDropList")]
	public partial class ResRateDropList : global::ProtoBuf.IExtensible
	{
        /// <summary>
        /// Each RateDrop appears here in the order it was encoded.
        /// </summary>
        private readonly global::System.Collections.Generic.List<zenrelin.RateDrop> _list = new global::System.Collections.Generic.List<zenrelin.RateDrop>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<zenrelin.RateDrop> list
		{
			get { return _list; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
